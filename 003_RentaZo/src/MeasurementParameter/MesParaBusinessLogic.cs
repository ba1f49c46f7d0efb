/*
 * Handles the measurement parameters. It sets up and upgrades their database objects through
 * MesParaDataAccess, saves and loads the parameter record, and defines the enums that choose how
 * measurements, columns and sensors are limited.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using RentaZo.Base_Classes;

namespace RentaZo.MeasurementParameter
{
    public class MesParaBusinessLogic
    {
        #region Members
        private MesParaDataAccess _DataAccess = new MesParaDataAccess();
        #endregion

        #region Public Functions
        /// <summary>
        /// The defaults are inserted only after the database objects have been created. Any
        /// exception from either step is rethrown to the caller.
        /// </summary>
        public bool InitializeMeasurePara()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                _DataAccess.InsertDefaultParameters();                
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }        

        /// <summary>
        /// Static, so it runs without an instance. Any failure is rethrown as GARRALIAException carrying
        /// the original message.
        /// </summary>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // A new data-access object is created on each call, because the static method
                // cannot use the instance field _DataAccess.
                MesParaDataAccess _daMesPara = new MesParaDataAccess();
                return _daMesPara.VersionUpdate(CurrentVersion);
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Measurement views are refreshed only after a successful save. A failed save leaves them
        /// as they were and returns false.
        /// </summary>
        public bool SaveMeasurementParameter(MeasurementParameter CurrentParameter)
        {
            bool mRet = false;            
            if (_DataAccess.SaveMeasureParameter(CurrentParameter))
            {
                Measurement.MeasurementBusinessLogic.RefershMeasurementViews();
                mRet = true;
            }
            return mRet;
        }

        public MeasurementParameter RetrieveMeasurementParameter()
        {
            return _DataAccess.GetMeasureParameter();
        }

        #endregion

        #region Public Statics
        public enum ParameterTypes { MeasureLimit, StaticUSColumnLimit, SensorLimit, DynamicUSColumnLimit, StaticVibrationColumnLimit, StaticHumidityColumnLimit, DynamicVibrationColumnLimit, RPMColumnLimit, MFLColumnLimit, TemperatureColumnLimit }
        public enum MeasurementLimits { All, Most_Recent, Date_Range, From_Event }
        public enum ColumnLimits { All, Selected }
        public enum SensorLimits { All, Selected }
        #endregion
    }
}
