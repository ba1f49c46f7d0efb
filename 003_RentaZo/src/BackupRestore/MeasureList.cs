/*
 * Groups measurements into one typed list per sensor kind, which makes it a single container for
 * backup and restore. Every list starts empty, so callers can add to it without a null check. Each
 * property returns the stored list itself, so changes made through a getter change this object. A
 * setter replaces the list outright and accepts any value, including null.
 */
using System.Collections.Generic;
using RentaZo.Sensor;

namespace RentaZo.BackupRestore
{
    public class MeasureList
    {

        /// <summary>
        /// Ultrasound basic and acoustic basic measurements share the type BasicMeasurement but are
        /// kept in separate lists. Code that reads them must pick the property, because the type
        /// alone does not tell the sensor kind apart.
        /// </summary>
        private List<RentaZo.Measurement.BasicMeasurement> _UltrsoundBasic = new List<RentaZo.Measurement.BasicMeasurement>();
        public List<RentaZo.Measurement.BasicMeasurement> UltrsoundBasicMeasurements
        {
            get { return _UltrsoundBasic; }
            set { _UltrsoundBasic = value; }
        }

        /// <summary>
        /// The field name differs from its property: _AcceleroBasic backs
        /// AccelerometerStaticMeasurements and holds AcceleroStaticMeasurement items.
        /// </summary>
        private List<RentaZo.Measurement.AcceleroStaticMeasurement> _AcceleroBasic = new List<RentaZo.Measurement.AcceleroStaticMeasurement>();
        public List<RentaZo.Measurement.AcceleroStaticMeasurement> AccelerometerStaticMeasurements
        {
            get { return _AcceleroBasic; }
            set { _AcceleroBasic = value; }
        }

        /// <summary>
        /// Ultrasound extended and acoustic extended both use ExtendedMeasurement. Only the list
        /// they sit in tells them apart.
        /// </summary>
        private List<RentaZo.Measurement.ExtendedMeasurement> _UltrasoundExtended = new List<RentaZo.Measurement.ExtendedMeasurement>();
        public List<RentaZo.Measurement.ExtendedMeasurement> UltrasoundExtendedMeasurements
        {
            get { return _UltrasoundExtended; }
            set { _UltrasoundExtended = value; }
        }

        /// <summary>
        /// _AcceleroExtended backs AccelerometerDynamicMeasurements and holds
        /// AcceleroDynamicMeasurement items.
        /// </summary>
        private List<RentaZo.Measurement.AcceleroDynamicMeasurement> _AcceleroExtended = new List<RentaZo.Measurement.AcceleroDynamicMeasurement>();
        public List<RentaZo.Measurement.AcceleroDynamicMeasurement> AccelerometerDynamicMeasurements
        {
            get { return _AcceleroExtended; }
            set { _AcceleroExtended = value; }
        }

        private List<RentaZo.Measurement.BasicMeasurement> _AcousticBasic= new List<RentaZo.Measurement.BasicMeasurement>();
        public List<RentaZo.Measurement.BasicMeasurement> AcousticBasicMeasurements
        {
            get { return _AcousticBasic; }
            set { _AcousticBasic = value; }
        }

        private List<RentaZo.Measurement.HumidityMeasurement> _Humidity= new List<RentaZo.Measurement.HumidityMeasurement>();
        public List<RentaZo.Measurement.HumidityMeasurement> HumidityMeasurements
        {
            get { return _Humidity; }
            set { _Humidity = value; }
        }


        private List<RentaZo.Measurement.ExtendedMeasurement> _AcousticExtended = new List<RentaZo.Measurement.ExtendedMeasurement>();
        public List<RentaZo.Measurement.ExtendedMeasurement> AcousticExtendedMeasurements
        {
            get { return _AcousticExtended; }
            set { _AcousticExtended = value; }
        }

        /// <summary>
        /// RPM measurements are stored as the base type MeasurementBase. Any data held only by
        /// derived types needs a cast when read back.
        /// </summary>
        private List<RentaZo.Measurement.MeasurementBase> _RPM = new List<RentaZo.Measurement.MeasurementBase>();
        public List<RentaZo.Measurement.MeasurementBase> RPMMeasurements
        {
            get { return _RPM; }
            set { _RPM = value; }
        }

        /// <summary>
        /// Field and property keep the spelling "Tempreture". Renaming the property would change
        /// how callers refer to it.
        /// </summary>
        private List<RentaZo.Measurement.TemperatureMeasurement> _Tempreture = new List<RentaZo.Measurement.TemperatureMeasurement>();
        public List<RentaZo.Measurement.TemperatureMeasurement> TempretureMeasurements
        {
            get { return _Tempreture; }
            set { _Tempreture = value; }
        }

        /// <summary>
        /// Mass-flow measurements, like RPM, use the base type MeasurementBase.
        /// </summary>
        private List<RentaZo.Measurement.MeasurementBase> _MassFlow = new List<RentaZo.Measurement.MeasurementBase>();
        public List<RentaZo.Measurement.MeasurementBase> MassFlowMeasurements
        {
            get { return _MassFlow; }
            set { _MassFlow = value; }
        }



    }
}
