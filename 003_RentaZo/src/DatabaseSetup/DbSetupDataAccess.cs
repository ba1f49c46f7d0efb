/*
 * Prepares the application database: one constructor creates it through DAShared,
 * CheckDatabaseConnection tests the connection, InitializeDatabaseNeeded decides whether
 * first-time setup is due, CreateDatabaseObjects runs each module's initializer in a fixed
 * sequence, and the static VersionUpdate upgrades an existing database from its current version to
 * the latest one inside a single transaction. Apart from DBUsedException, failures in these
 * methods leave as GARRALIAException carrying only the original message plus labels naming this
 * class and a method, so the original exception type and stack trace are not passed on.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using RentaZo.DatabaseSetup;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.XML;
using RentaZo.Database;

namespace RentaZo.DatabaseSetup
{
    /// <summary>
    /// Creates, checks and upgrades the application database.
    /// </summary>
    public class DbSetupDataAccess
    {
        #region DbSetupDataAccess
        /// <summary>
        /// Creates no database, unlike the constructor taking a connection; the class keeps no
        /// instance state, and the other methods work through DAShared and the module classes.
        /// </summary>
        public DbSetupDataAccess()
        {
        }
         /// <summary>
         /// Creates the database through DAShared during construction. Any failure surfaces as an
         /// GARRALIAException that carries only the original message.
         /// </summary>
         public DbSetupDataAccess(DBConnection Connection)
        {
            try
            {
                DAShared.CreateDatabase(Connection);
            }
            catch (Exception error)
            {
                GARRALIAException uasException = new GARRALIAException(error.Message, "DbSetupDataAccess", "DbSetupDataAccess(Base_Classes.DBConnection Connection)");
                throw uasException;
            }
        }
        #endregion

        #region CheckDatabaseConnection
        public bool CheckDatabaseConnection()
        {
            try
            {
            // DAShared's result is returned directly; a false return is passed on as is, not
            // turned into an exception.
            return DAShared.CheckDatabaseConnection();
            }
            catch (DBUsedException ex2)
            {
                // DBUsedException is rethrown without wrapping, so callers can still catch that
                // type. Every other exception becomes an GARRALIAException.
                throw ex2;
            }
            catch (Exception error)
            {
                GARRALIAException uasException = new GARRALIAException(error.Message, "DbSetupDataAccess", "CheckDatabaseConnection()");
                throw uasException;
            }
            
        }
        #endregion
        #region CreateDatabaseObjects
        public bool CreateDatabaseObjects()
        {
            try
            {
                RentaZo.SystemReference.SysRefBusinessLogic sysRefBL = new RentaZo.SystemReference.SysRefBusinessLogic();
                // The schema step runs first, and a false result stops the sequence before
                // references or any module initializer run, returning false to the caller.
                if (!sysRefBL.InitializeDatabaseSchema()) return false;
                sysRefBL.InitializeReferences();
                sysRefBL = null;

                // From here each module initializer runs in turn; the first exception aborts the
                // rest and reaches the catch below, and nothing in this method undoes steps
                // already done because no transaction is opened here.
                RentaZo.Login.LoginUserManager UserBL = new RentaZo.Login.LoginUserManager();
                UserBL.InitializeLoginUser();
                UserBL = null;

                RentaZo.SystemImage.ImageBusinessLogic ImageBL = new RentaZo.SystemImage.ImageBusinessLogic();
                ImageBL.InitializeSysImage();
                ImageBL = null; 
                
                RentaZo.SystemConfig.SysConfigBusinessLogic sysConfigBL = new RentaZo.SystemConfig.SysConfigBusinessLogic();
                sysConfigBL.InitializeSysConfig();
                sysConfigBL = null;

                RentaZo.Sensor.SensorBusinessLogic sensorBL = new RentaZo.Sensor.SensorBusinessLogic();
                sensorBL.InitializeSensor();
                sensorBL = null;

                RentaZo.Alarm.AlarmBusinessLogic AlarmBL = new RentaZo.Alarm.AlarmBusinessLogic();
                AlarmBL.InitializeAlarm();
                AlarmBL = null; 

                RentaZo.Node.NodeBusinessLogic nodeBL = new RentaZo.Node.NodeBusinessLogic();
                nodeBL.InitializeNode();
                nodeBL = null;

                RentaZo.Operator.OperatorBusinessLogic OperatorBL = new RentaZo.Operator.OperatorBusinessLogic();
                OperatorBL.InitializeOperator();
                OperatorBL = null; 

                RentaZo.Measurement.MeasurementBusinessLogic measurementBL = new RentaZo.Measurement.MeasurementBusinessLogic();
                measurementBL.InitializeMeasurement();
                measurementBL = null;

                RentaZo.SurveyList.SurveyListBusinessLogic surveyListBL5 = null;
                // The survey-list initializer runs once per list type, IXVILIO then GARRALIA270, and
                // both reuse one variable.
                surveyListBL5 = new SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                surveyListBL5.InitializeSurveyList();
                surveyListBL5 = new SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                surveyListBL5.InitializeSurveyList();
                surveyListBL5 = null;

                RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic garralia170BL = new SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic();
                garralia170BL.InitializeGARRALIA170Log();
                garralia170BL = null;

                RentaZo.Event.EventBusinessLogic EventBL = new RentaZo.Event.EventBusinessLogic();
                EventBL.InitializeEvent();
                EventBL = null; 
                
                RentaZo.MeasurementParameter.MesParaBusinessLogic MesParaBL = new MeasurementParameter.MesParaBusinessLogic();
                MesParaBL.InitializeMeasurePara();
                MesParaBL = null;

                RentaZo.DomainGraphs.DomainGraphBusinessLogic domaingraphBL = new RentaZo.DomainGraphs.DomainGraphBusinessLogic();
                domaingraphBL.InitializeCursorCordinate();
                domaingraphBL = null; 

                RentaZo.Narration.NarrativeBusinessLogic NarrationBL = new RentaZo.Narration.NarrativeBusinessLogic();
                NarrationBL.InitializeNarrative();
                NarrationBL = null; 
                
                RentaZo.Navigation.NaviBusinessLogic NavigationBL = new RentaZo.Navigation.NaviBusinessLogic();
                NavigationBL.InitializeNavigation();
                NavigationBL = null; 
                // True is reached only when every initializer returned without throwing.
                return true;
            }
            catch (Exception error)
            {
                GARRALIAException uasException = new GARRALIAException(error.Message, "DbSetupDataAccess", "CreateDatabaseObjects()");
                throw uasException;
            }
        }
        #endregion
        #region InitializeDatabaseNeeded
        public bool InitializeDatabaseNeeded()
        {
            try
            {
                RentaZo.SystemConfig.SysConfigDataAccess sysConfigDA = new RentaZo.SystemConfig.SysConfigDataAccess();
                // Setup counts as needed exactly when no configuration object exists yet; an
                // existing one, whatever its contents, gives false.
                if (sysConfigDA.IsConfigurationObjectExists()) return false;
                return true;
            }
            catch (Exception error)
            {
                // A failed existence check is not taken to mean that setup is needed; it surfaces
                // as an exception instead of a true result.
                GARRALIAException uasException = new GARRALIAException(error.Message, "DbSetupDataAccess", "CreateDatabaseObjects()");
                throw uasException;
            }
        }
        #endregion
        #region VersionUpdate
        /// <summary>
        /// Version update if database is outdated.
        /// Runs the update steps for every version after the current one up to the latest one.
        /// </summary>
        /// <returns></returns>
        public static bool VersionUpdate()
        {
            bool returnvalue = false;
            try
            {
                // Versions are compared as integers through GetHashCode. Example: current 4 and
                // latest 6 give start 5 and end 6, so steps 5 and 6 run; current 6 gives start 7,
                // the test fails, nothing runs and false is returned.
                int startVersionID = BLShared.CurrentVersion.GetHashCode() + 1;
                int endVersionID = BLShared.LatestVersion.GetHashCode();
                if (endVersionID >= startVersionID)
                {
                    // The splash text comes from the class's resource manager in the current UI
                    // culture; the transaction begins only after this, and every step below plus
                    // the version record share it.
                    Log.Instance.LogMsg(_ResManager.GetString("String6", BLShared.CurrentUICulture), Log.Level.SplashMessage);
                    DAShared.GetDatabase().BeginTransaction();
                    for (int i = startVersionID; i <= endVersionID; i++)
                    {
                        // Reaching the UBS_Sensor_Type step deletes the dock configuration file;
                        // File.Delete does not throw when the file itself is already absent.
                        if (i == BLShared.UASVersions.UBS_Sensor_Type.GetHashCode())
                        {
                            System.IO.File.Delete(BLShared.DockConfigFileName);
                        }
                        // Reaching the ADC_column_in_WaveformTable step clears the saved layout
                        // settings; neither this nor the file deletion above belongs to the
                        // database transaction, so a later rollback does not bring them back.
                        if (i == BLShared.UASVersions.ADC_column_in_WaveformTable.GetHashCode())
                        {
                            BLShared.RemoveLayoutSettings();
                        }
                        #region VersionUpdate
                        // Every module receives every version number in the range, in this fixed
                        // order, and decides itself whether that version needs work; any exception
                        // from any module for any version rolls back the whole upgrade.
                        Node.NodeBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        MeasurementParameter.MesParaBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        DomainGraphs.DomainGraphBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        SystemConfig.SysConfigBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        Alarm.AlarmBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        Narration.NarrativeBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        Navigation.NaviBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        Measurement.MeasurementBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        SystemImage.ImageBusinessLogic.VersionUpdate((BLShared.UASVersions)i);
                        // As in CreateDatabaseObjects, both survey-list types are updated for each
                        // version, IXVILIO first and then GARRALIA270.
                        SurveyList.SurveyListBusinessLogic surveyListBL5 = null;
                        surveyListBL5 = new SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                        surveyListBL5.VersionUpdate((BLShared.UASVersions)i);
                        {
                            surveyListBL5 = new SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                            surveyListBL5.VersionUpdate((BLShared.UASVersions)i);
                        } 
                        // Sensor and login updates are instance methods, so new objects are
                        // created for each version.
                        Sensor.SensorBusinessLogic sensorBL = new Sensor.SensorBusinessLogic();
                        sensorBL.VersionUpdate((BLShared.UASVersions)i);
                        Login.LoginUserManager userBL = new Login.LoginUserManager();
                        userBL.VersionUpdate((BLShared.UASVersions)i);
                        #endregion VersionUpdate
                    }
                    //update database version after update
                    SystemConfig.SysConfig dbversion = new SystemConfig.SysConfig(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseVersion, endVersionID.ToString());
                    SystemConfig.SysConfigBusinessLogic m_sysConfigBL = new SystemConfig.SysConfigBusinessLogic();
                    m_sysConfigBL.UpdateSystemSetting(dbversion, DAShared.GetDatabase().CurrentTransaction);
                    DAShared.GetDatabase().CommitTransaction();
                    returnvalue = true;
                }
            }
            catch (Exception error)
            {
                // The rollback undoes the database changes of the failed upgrade before the error
                // is wrapped and rethrown.
                DAShared.GetDatabase().RollBackTransaction();
                GARRALIAException uasException = new GARRALIAException(error.Message, "DbSetupDataAccess", "VersionUpdate()");
                throw uasException;
            }
            // False means the database was already at the latest version and nothing ran; a failed
            // upgrade never returns a value, it throws.
            return returnvalue;
        }
        #endregion VersionUpdate

        #region private
        /// <summary>
        /// Static and created once per type; VersionUpdate reads its splash text from the
        /// DbSetupStrings resources of this assembly.
        /// </summary>
        private static System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.DatabaseSetup.DbSetupStrings"
                                                                                            , System.Reflection.Assembly.GetExecutingAssembly());

        
        #endregion
    }
}
