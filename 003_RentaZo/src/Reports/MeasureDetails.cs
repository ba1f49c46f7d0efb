/*
 * Holds one measurement's details for a report as plain settable properties. These are the
 * category path and alarm levels, the timestamp as a DateTime and again as separate date and time
 * strings, four values with their units, and sensor and instrument identifiers. No property checks
 * or derives another, so callers must keep the DateTime and the date and time strings consistent
 * themselves.
 */
using System;

namespace RentaZo.Reports
{
    /// <summary>
    /// Every value except the timestamp is kept as text, so any numeric formatting happens before
    /// assignment.
    /// </summary>
    public class MeasureDetails
    {
        private string _CategoryPath = string.Empty;
        public string CategoryPath
        {
            get { return _CategoryPath; }
            set { _CategoryPath = value; }
        }

        private string _CategoryAlarmLevel = string.Empty;
        public string CategoryAlarmLevel 
        { 
            get { return _CategoryAlarmLevel; }
            set { _CategoryAlarmLevel = value; }
        }

        private string _AlarmLevel = string.Empty;
        public string AlarmLevel
        {
            get { return _AlarmLevel; }
            set { _AlarmLevel = value; }
        }

        /// <summary>
        /// Has no initializer, so it reads as DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _MesDateTime;
        public DateTime MeasurementDateTime
        {
            get { return _MesDateTime; }
            set { _MesDateTime = value; }
        }

        private string _MesDate = string.Empty;
        public string MeasureDate
        {
            get { return _MesDate; }
            set { _MesDate = value; }
        }

        private string _MesTime = string.Empty;
        public string MeasureTime
        {
            get { return _MesTime; }
            set { _MesTime = value; }
        }

        private string _MesPrimeUnit = string.Empty;
        public string MeasurementPrimeUnit
        {
            get { return _MesPrimeUnit; }
            set { _MesPrimeUnit = value; }
        }

        private string _MesSecondUnit = string.Empty;
        public string MeasurementSecondUnit
        {
            get { return _MesSecondUnit; }
            set { _MesSecondUnit = value; }
        }

        private string _MesThirdUnit = string.Empty;
        public string MeasurementThirdUnit
        {
            get { return _MesThirdUnit; }
            set { _MesThirdUnit = value; }
        }

        private string _MesFourthUnit = string.Empty;
        public string MeasurementFourthUnit
        {
            get { return _MesFourthUnit; }
            set { _MesFourthUnit = value; }
        }

        /// <summary>
        /// Values are strings, so an unset value reads as empty rather than zero.
        /// </summary>
        private string _PrimeValue = string.Empty;
        public string PrimeValue 
        { 
            get { return _PrimeValue; }
            set { _PrimeValue = value; }
        }

        private string _SecondValue = string.Empty;
        public string SecondValue
        {
            get { return _SecondValue; }
            set { _SecondValue = value; }
        }

        private string _ThirdValue = string.Empty;
        public string ThirdValue
        {
            get { return _ThirdValue; }
            set { _ThirdValue = value; }
        }

        private string _FourthValue = string.Empty;
        public string FourthValue
        {
            get { return _FourthValue; }
            set { _FourthValue = value; }
        }

        /// <summary>
        /// The only field with a non-empty default; a detail that never sets Group reports "Basic".
        /// </summary>
        private string _Group = "Basic";
        public string Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        private string _SensorName = string.Empty;
        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        private string _SensorSerial = string.Empty;
        public string SensorSerial
        {
            get { return _SensorSerial; }
            set { _SensorSerial = value; }
        }

        /// <summary>
        /// GARRALIA270Serial reads and writes _InstSerial.
        /// </summary>
        private string _InstSerial = string.Empty;
        public string GARRALIA270Serial
        {
            get { return _InstSerial; }
            set { _InstSerial = value; }
        }
    }
}
