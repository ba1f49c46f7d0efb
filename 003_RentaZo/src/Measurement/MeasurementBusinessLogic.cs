using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Sensor;
using RentaZo.Alarm;
using RentaZo.Node;
using RentaZo.Operator;
using RentaZo.Views.TreeView;
using RentaZo.Event;
using RentaZo.Views.Measurement;
using System.Resources;
using RentaZo.SystemConfig;
using RentaZo.MeasurementParameter;

namespace RentaZo.Measurement
{
    public class MeasurementBusinessLogic
    {
        /// <summary>
        /// One data-access object per instance. Every instance method that touches storage goes
        /// through it and passes _CurrentType along, so the data layer can pick the query that fits
        /// the sensor group.
        /// </summary>
        MeasurementDataAccess _DataAccess = new MeasurementDataAccess();		
        /// <summary>
        /// Sensor group that selects measurement subtypes, unit conversions and data-access
        /// variants throughout the class. The default constructor sets it to None; the other
        /// constructors take it from the argument or from the category's sensor.
        /// RetrieveAllMeasurements(int) also overwrites it for each category it walks.
        /// </summary>
        SensorBusinessLogic.SensorGroups _CurrentType;
        /// <summary>
        /// Loaded category node, set only by the constructors that take a category ID alone or a
        /// MeasurementNode. SaveMeasurement(DateTime, ...) returns false while it is null, so
        /// instances built any other way cannot use that overload.
        /// </summary>
        MeasurementNode _Category;
        /// <summary>
        /// Category whose measurements are read and written. Most calls pass it through
        /// Convert.ToInt32, which turns null into 0, so an instance without a category queries
        /// category 0. ReferencedMeasurements casts it directly instead and throws when it is null.
        /// </summary>
        int? _CategoryID = null;

        /// <summary>
        /// Static and shared by every instance, because the static view builders use it to
        /// translate a stored alarm level name into the current UI culture.
        /// </summary>
        static ResourceManager _ResManagerAlarmStrings = new ResourceManager("RentaZo.Alarm.AlarmStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Per-instance resource manager for the dialog texts and for the error raised when a
        /// category has no sensor.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.Measurement.MeasurementStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Process-wide cache of every loaded measurement; null means not loaded. The static
        /// readers either load it on demand through a throwaway instance or expect it to be present
        /// already.
        /// </summary>
        static List<MeasurementBase> _Measurements = null;
        /// <summary>
        /// View rows built from the cached measurements, one MeasurementView per category. A full
        /// load replaces this list together with _Measurements, and RefershMeasurementViews(int)
        /// patches it per node.
        /// </summary>
        static List<MeasurementView> _MeasurementViews = null;

        public MeasurementBusinessLogic()
        {
            // No category is set, which suits the cache loaders that assign category and group per
            // category themselves.
            _CurrentType = SensorBusinessLogic.SensorGroups.None;
        }

        public MeasurementBusinessLogic(SensorBusinessLogic.SensorGroups MeasurementType)
        {
            // Only the group is set. _CategoryID stays null, so category-based queries run against
            // category 0.
            _CurrentType = MeasurementType;
        }

        /// <summary>
        /// Loads the category through NodeBusinessLogic and takes the group from its attached
        /// sensor. Every instance built here therefore has a group that matches its category.
        /// </summary>
        public MeasurementBusinessLogic(int CategoryID)
        {
            NodeBusinessLogic NodeBL = new NodeBusinessLogic();

            _Category = NodeBL.RetrieveCategory(CategoryID, false);
            // A category without a sensor is rejected with a GARRALIAException carrying a
            // localized text, because neither the group nor the measurement's Sensor could be
            // filled without it.
            if (_Category.CategoryDetail.CategorySensor == null)
            {
                throw new GARRALIAException(_ResManager.GetString("String17", BLShared.CurrentUICulture), "MeasurementBusinessLogic", "MeasurementBusinessLogic(int CategoryID)");
            }
            _CurrentType = _Category.CategoryDetail.CategorySensor.SensorGroupType;
            _CategoryID = CategoryID;
        }

        /// <summary>
        /// Same rules as the CategoryID constructor, but it uses a node the caller has already
        /// loaded and takes the category ID from its NodeID.
        /// </summary>
        public MeasurementBusinessLogic(MeasurementNode CurrentCategory)
        {
            _Category = CurrentCategory;
            if (_Category.CategoryDetail.CategorySensor == null)
            {
                throw new GARRALIAException(_ResManager.GetString("String17", BLShared.CurrentUICulture), "MeasurementBusinessLogic", "MeasurementBusinessLogic(int CategoryID)");
            }
            _CurrentType = CurrentCategory.CategoryDetail.CategorySensor.SensorGroupType;
            _CategoryID = CurrentCategory.NodeID;
        }

        /// <summary>
        /// Sets category and group directly without loading the node. No sensor check runs and
        /// _Category stays null.
        /// </summary>
        public MeasurementBusinessLogic(int CategoryID, SensorBusinessLogic.SensorGroups MeasurementType)
        {
            _CategoryID = CategoryID;
            _CurrentType = MeasurementType;
        }
       
        /// <summary>
        /// Returns false only for extended acoustic, ultrasound or accelerometer groups whose
        /// attached wave file exists and reports itself invalid; an error dialog is shown first.
        /// Any other group, an object of another subtype, or a missing wave file passes. The save
        /// and update paths skip storage when this returns false.
        /// </summary>
        private bool ValidateMeasurement(MeasurementBase CurrentMeasurement)
        {
            try
            {
                bool IsValid = true;

                // Validate the attached wave file for extended Ultrasound and Acoustic measurements
                if (_CurrentType == SensorBusinessLogic.SensorGroups.Acoustic_Extended ||
                    _CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                {
                    // This measurement will be using ExtendedMeasurement object
                    ExtendedMeasurement CurrentExtendedMeasurement = CurrentMeasurement as ExtendedMeasurement;
                    // The as cast gives null when the object is not an ExtendedMeasurement, and
                    // that case counts as valid.
                    if (CurrentExtendedMeasurement != null && CurrentExtendedMeasurement.AttachedWaveFile != null &&
                        !CurrentExtendedMeasurement.AttachedWaveFile.IsValid())
                    {
                        MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture), _ResManager.GetString("String12", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        IsValid = false;
                    }
                }
                else if (_CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                {
                    // This measurement will be using AcceleroDynamic measurement object
                    AcceleroDynamicMeasurement CurrentAcceleroDynamic = CurrentMeasurement as AcceleroDynamicMeasurement;
                    // Same wave-file test for dynamic accelerometer measurements, using the same
                    // two dialog texts.
                    if (CurrentAcceleroDynamic != null && CurrentAcceleroDynamic.AttachedWaveFile != null &&
                        !CurrentAcceleroDynamic.AttachedWaveFile.IsValid())
                    {
                        MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture), _ResManager.GetString("String12", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        IsValid = false;
                    }
                }

                return IsValid;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }

        /// <summary>
        /// Initializes the Database Objects to which we will be making the future sql calls.
        /// </summary>
        /// <returns></returns>
        public bool InitializeMeasurement()
        {
            // Asks the data layer to create its database objects and reports true when that
            // returns. Any error reaches the caller unchanged.
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }

        /// <summary>
        /// Static so it can run without a category. It builds its own data-access object and passes
        /// the version on; errors return as a GARRALIAException that keeps the original message.
        /// </summary>
        public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                MeasurementDataAccess DataAccess = new MeasurementDataAccess();
                return DataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Checks if the measurement is manully entered or not.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public bool IsManualMeasurement(int MeasurementID)
        {
            try
            {
                // Answer comes from the data layer for the current group. Any error is wrapped in
                // a GARRALIAException.
                return _DataAccess.IsManualMeasurement(MeasurementID, _CurrentType);
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "IsManualMeasurement(int MeasurementID)");
            }
        }
        /// <summary>
        /// Sensitivity held by the data layer for this measurement in the current group, or null
        /// when it holds none. Errors are wrapped in a GARRALIAException.
        /// </summary>
        public double? RetrieveSensitivity(int MeasurementID)
        {
            try
            {
                return _DataAccess.RetrieveSensitivity(MeasurementID, _CurrentType);
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "RetrieveSensitivity(int MeasurementID)");
            }
        }
        
        /// <summary>
        /// This function saves the measurement inside the Measurement database.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <returns></returns>
        public bool SaveMeasurement(MeasurementBase CurrentMeasurement)
        {
            // Plain save without attaching, so the data layer's SaveMeasurement path is used.
            return SaveMeasurement(CurrentMeasurement, false);
        }

        /// <summary>
        /// This function saves the measurement inside the Measurement database.
        /// </summary>
        /// <param name="MeasureDate"></param>
        /// <param name="MeasureValue"></param>
        /// <param name="IsAttach"></param>
        /// <param name="IsManual"></param>
        /// <param name="instSerial"></param>
        /// <returns></returns>
        public bool SaveMeasurement(DateTime MeasureDate, double MeasureValue, bool IsAttach, bool IsManual, int? instSerial)
        {
            // The loaded category is needed because both the subtype and the sensor come from it.
            // Without it nothing is saved and false is returned.
            if (_Category == null)
            {
                return false;
            }
            else if (!_DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), MeasureValue, MeasureDate, _CurrentType))
            {
                // Reached only when no stored measurement matches this category, prime value, date
                // and group. Saving the same reading twice therefore writes it once.
                MeasurementBase Measurement = null;

                // Create Measurement
                switch (_Category.CategoryDetail.CategorySensor.SensorGroupType)
                {
                    // The subtype follows the category sensor's group, not _CurrentType; the two
                    // agree for instances built from a category. Basic ultrasound and acoustic
                    // share BasicMeasurement, extended ones share ExtendedMeasurement, and any
                    // unlisted group gets a plain MeasurementBase.
                    case SensorBusinessLogic.SensorGroups.RPM:
                        Measurement = new RPMMeasurement();
                        break;

                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        Measurement = new MFLMeasurement();
                        break;

                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        Measurement = new TemperatureMeasurement();
                        break;

                    case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                        Measurement = new BasicMeasurement();
                        break;

                    case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        Measurement = new HumidityMeasurement();
                        break;

                    case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                        Measurement = new AcceleroStaticMeasurement();
                        break;

                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                        Measurement = new ExtendedMeasurement();
                        break;

                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        Measurement = new AcceleroDynamicMeasurement();
                        break;

                    default:
                        Measurement = new MeasurementBase();
                        break;
                }

                // Only the shared fields and the prime value are filled here; fields specific to
                // the subtype keep their defaults.
                OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();

                // Set common values
                Measurement.CategoryID = _CategoryID;
                // Category, sensor and time come from the instance and the arguments. The operator
                // is the configured default operator, so this overload records readings without an
                // explicit operator.
                Measurement.IsManuallyEntered = IsManual;
                Measurement.Sensor = _Category.CategoryDetail.CategorySensor;
                Measurement.MeasuredDateTime = MeasureDate;
                Measurement.MeasuredPrimeValue = MeasureValue;
                Measurement.Operator = OperatorBL.RetrieveDefaultOperator();
                // Nullable instrument serial is stored as given; null leaves it empty.
                Measurement.InstrumentSerial = instSerial;

                // Continues through validation, unit conversion and the attach or plain save path,
                // like any other save.
                return SaveMeasurement(Measurement, IsAttach);
            }
            else
            {
                // A matching measurement already exists, so success is reported even though
                // nothing was written.
                return true;
            }
        }

        /// <summary>
        /// This function saves the measurement inside the Measurement database.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <param name="IsAttach"></param>
        /// <returns></returns>
        public bool SaveMeasurement(MeasurementBase CurrentMeasurement, bool IsAttach)
        {
            // Success is judged only by whether an ID came back. Failed validation and data-layer
            // errors both end as false.
            int? CurrentMeasurementID = null;

            try
            {
                CurrentMeasurementID = SaveMeasurementAndRetrieveLastID(CurrentMeasurement, IsAttach);
                if (CurrentMeasurementID != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // Errors raised outside the inner method are logged at Error level instead of
                // shown. The inner method already shows its own errors and returns null.
                Log.Instance.LogMsg(Ex.Message, Log.Level.Error);
                return false;
            }
        }

        /// <summary>
        /// This function saves the measurement inside the Measurement database.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <param name="IsAttach"></param>
        /// <returns></returns>
        public int? SaveMeasurementAndRetrieveLastID(MeasurementBase CurrentMeasurement, bool IsAttach)
        {
            // Stays null unless validation passes and the data layer returns an ID; that null is
            // how every caller detects failure.
            int? CurrentMeasurementID = null;

            try
            {
                // Converts the passed object in place from display units to storage units before
                // saving. After the call the caller's object holds storage values, so saving the
                // same object again would convert it a second time.
                if (ValidateMeasurement(CurrentMeasurement))
                {
                    // Convert values if needed

                    // Tempreture depends on configuaration value
                    if (_CurrentType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        // InsertToDB true means toward storage. The value changes only when
                        // Fahrenheit is the configured temperature unit.
                        ConvertTemperatureValue(CurrentMeasurement, true);
                    }
                    else if (_CurrentType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                    {
                        // For humidity only the prime value, the dry temperature, is converted;
                        // relative humidity is stored as given.
                        HumidityMeasurement HumMeasure = CurrentMeasurement as HumidityMeasurement;

                        if (HumMeasure.MeasuredPrimeValue.HasValue)
                        {
                            HumMeasure.MeasuredPrimeValue = ConvertTemperatureValue((double)HumMeasure.MeasuredPrimeValue, true);
                        }
                    }
                    // Acceleration and Velocity depends on configuration value
                    else if (_CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                            _CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        // Acceleration conversion covers the prime and real peak values, and
                        // velocity conversion covers Speed. Both helpers do nothing when the cast
                        // gives null.
                        ConvertAccelerationValue(CurrentMeasurement as AcceleroStaticMeasurement, true);
                        ConvertVelocityValue(CurrentMeasurement as AcceleroStaticMeasurement, true);
                    }
                    if (IsAttach)
                    {
                        // The caller's flag chooses the attach variant; the data layer decides
                        // what attaching involves. Either call returns the new ID or null.
                        CurrentMeasurementID = _DataAccess.AttachAndSaveMeasurement(CurrentMeasurement, _CurrentType);
                    }
                    else
                    {
                        CurrentMeasurementID = _DataAccess.SaveMeasurement(CurrentMeasurement, _CurrentType);
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any error, whether from validation, conversion or storage, is shown with its
                // full text, and the null ID is returned.
                MessageBox.Show(Ex.ToString());
            }
            return CurrentMeasurementID;
        }

        public bool UpdateMeasurementParent(int NewParentID,int OldParentID, List<string> MeasureIDs)
        {
            try
            {
                // Moves the listed measurement IDs, given as strings, from OldParentID to
                // NewParentID for the current group. Errors become a GARRALIAException.
                return _DataAccess.UpdateMeasurementParent(NewParentID, OldParentID, MeasureIDs, _CurrentType);
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "UpdateMeasurementParent(int ParentID, List<string> MeasureIDs)");
            }
        }
        /// <summary>
        /// This function updates a measurement according to the PK passed by CurrentMeasurement measurement.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <returns></returns>
        public bool UpdateMeasurement(MeasurementBase CurrentMeasurement)
        {
            // Plain update without attaching.
            return UpdateMeasurement(CurrentMeasurement, false);
        }

        /// <summary>
        /// This function updates a measurement according to the PK passed by CurrentMeasurement measurement.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <param name="IsAttach"></param>
        /// <returns></returns>
        public bool UpdateMeasurement(MeasurementBase CurrentMeasurement, bool IsAttach)
        {
            // Follows the save path: validate, convert the object in place to storage units, then
            // update the row whose primary key the object carries. Returns false when validation
            // fails or on any error, which is shown in a dialog.
            bool result = false;

            try
            {
                if (ValidateMeasurement(CurrentMeasurement))
                {
                    // Convert values if needed
                    if (_CurrentType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        // Same conversion rules as on save, so stored values keep a single unit
                        // whatever the display setting.
                        ConvertTemperatureValue(CurrentMeasurement, true);
                    }
                    else if (_CurrentType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                    {
                        HumidityMeasurement HumMeasure = CurrentMeasurement as HumidityMeasurement;

                        if (HumMeasure.MeasuredPrimeValue.HasValue)
                        {
                            HumMeasure.MeasuredPrimeValue = ConvertTemperatureValue((double)HumMeasure.MeasuredPrimeValue, true);
                        }
                    }
                    // Acceleration and Velocity depends on configuration value
                    else if (_CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                            _CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        // The same in-place acceleration and velocity conversion as on save; a
                        // non-static object makes both helpers do nothing.
                        ConvertAccelerationValue(CurrentMeasurement as AcceleroStaticMeasurement, true);
                        ConvertVelocityValue(CurrentMeasurement as AcceleroStaticMeasurement, true);
                    }
                    if (IsAttach)
                    {
                        result= _DataAccess.AttachAndUpdateMeasurement(CurrentMeasurement, _CurrentType);
                    }
                    else
                    {
                        result = _DataAccess.UpdateMeasurement(CurrentMeasurement, _CurrentType);
                    }
                }
            }
            catch (Exception Ex)
            {
                // The dialog shows the full exception text, and false is returned whatever the
                // data layer would have reported.
                MessageBox.Show(Ex.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Duplicate test on category, prime value, date and group. The same test guards
        /// SaveMeasurement(DateTime, ...) and the restore methods.
        /// </summary>
        public bool IsMeasurementExists(double PrimeValue, DateTime MeasureDate)
        {
            return _DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), PrimeValue, MeasureDate, _CurrentType);
        }
        /// <summary>
        /// Restores one measurement without validation or unit conversion, unlike the save path. It
        /// inserts when no duplicate exists; with UpdateIfExists it looks up the matching row's ID
        /// and updates that row. Returns true once an ID was obtained by either branch. Returns
        /// false for a null input, for an existing row when no update was requested, and on any
        /// error; each outcome is logged.
        /// </summary>
        public bool RestoreMeasurement(MeasurementBase CurrentMeasurement, bool UpdateIfExists)
        {
            int? CurrentMeasurementID = null;

            try
            {
                if (CurrentMeasurement != null)
                {
                    string LogMessage;

                    if (!_DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), CurrentMeasurement.MeasuredDateTime, _CurrentType))
                    {
                        LogMessage = "Measurement does not exist. Inserting measurement \n" + CurrentMeasurement.ToString();
                        Log.Instance.LogMsg(LogMessage, Log.Level.Verbose);
                        // New rows go through the attach path, the same one the bulk restore
                        // overload uses.
                        CurrentMeasurementID = _DataAccess.AttachAndSaveMeasurement(CurrentMeasurement, _CurrentType);
                    }
                    else if (UpdateIfExists)
                    {
                        // The existing row's ID is written into the object so the attach update
                        // targets that row.
                        CurrentMeasurementID = _DataAccess.GetMeasurementID(Convert.ToInt32(_CategoryID), Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), CurrentMeasurement.MeasuredDateTime, _CurrentType);

                        if (CurrentMeasurementID != null)
                        {
                            LogMessage = "Measurement exists with ID - " + CurrentMeasurementID.ToString() + ". Updating measurement \n" + CurrentMeasurement.ToString();
                            Log.Instance.LogMsg(LogMessage, Log.Level.Verbose);

                            CurrentMeasurement.MeasurementID = CurrentMeasurementID;
                            // The update's own result is not checked; the method reports true once
                            // the ID is known.
                            _DataAccess.AttachAndUpdateMeasurement(CurrentMeasurement, _CurrentType);
                        }
                        else
                        {
                            LogMessage = "Measurement exists but ID returns as null. Insert/Update failed. \n" + CurrentMeasurement.ToString();
                            Log.Instance.LogMsg(LogMessage, Log.Level.Verbose);
                        }
                    }
                    else
                    {
                        LogMessage = "Measurement exists. Ignore update, since update is not requested. \n" + CurrentMeasurement.ToString();
                        Log.Instance.LogMsg(LogMessage, Log.Level.Verbose);
                    }

                    // Only the insert and update branches set an ID. A skipped update or a failed
                    // ID lookup leaves it null, and false is returned.
                    if (CurrentMeasurementID != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    string LogMessage = "Measurement passed to restore is null. Skip restore.";
                    Log.Instance.LogMsg(LogMessage, Log.Level.Error);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                string LogMessage = "Error occured while trying to restore measurement \n" + CurrentMeasurement.ToString() + "\n";
                LogMessage = "Error - " + Ex.Message;
                Log.Instance.LogMsg(LogMessage, Log.Level.Error);
                return false;
            }
        }

        /// <summary>
        /// This function inserts the measurement if it does not exist yet, or updates it when requested.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        /// <param name="UpdateIfExists"></param>
        /// <param name="Counter"></param>
        /// <returns></returns>
        public bool RestoreMeasurement(MeasurementBase CurrentMeasurement, bool UpdateIfExists, Statistics Counter)
        {
            // Bulk-restore variant that counts inserts in the caller's Statistics object. It does
            // not write a looked-up ID into the object before updating, so the update uses
            // whatever ID the measurement already carries. A null measurement throws inside the
            // try and ends as false after a dialog.
            bool result = false;

            try
            {

                if (!_DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), CurrentMeasurement.MeasuredDateTime, _CurrentType))
                {
                    int? CurrentMeasurementID = _DataAccess.AttachAndSaveMeasurement(CurrentMeasurement, _CurrentType);
                    // Counted before the ID is checked, so an insert that returns no ID is still
                    // counted as new.
                    Counter.NewMeasurements++;
                    if (CurrentMeasurementID != null)
                    {
                        return true;
                    }
                }
                else if (UpdateIfExists)
                {
                    // The data layer's update result is returned. An existing row without
                    // UpdateIfExists leaves result false.
                    result = _DataAccess.AttachAndUpdateMeasurement(CurrentMeasurement, _CurrentType);
                }

                return result;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Inserts when no duplicate exists and returns the new ID. When a duplicate exists it
        /// returns the ID already held by the passed object, which may be null, without looking it
        /// up. Errors are shown, and whatever ID had been set is returned.
        /// </summary>
        public int? RestoreMeasurementAndRetrieveLastID(MeasurementBase CurrentMeasurement)
        {
            int? CurrentMeasurementID = null;

            try
            {
                Double? PrimaryMeasured = null;
                PrimaryMeasured = CurrentMeasurement.MeasuredPrimeValue;

                if (!_DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), Convert.ToDouble(PrimaryMeasured), CurrentMeasurement.MeasuredDateTime, _CurrentType))
                {
                    CurrentMeasurementID = _DataAccess.AttachAndSaveMeasurement(CurrentMeasurement, _CurrentType);
                }
                else
                {
                    CurrentMeasurementID = CurrentMeasurement.MeasurementID;
                }
                return CurrentMeasurementID;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString());
                return CurrentMeasurementID;
            }
        }

        /// <summary>
        /// This function deletes a measurement. Also it deletes the WaveFile in case the Measurement is of Ultrasound type
        /// </summary>
        /// <param name="MeasurementID">Primary Key which translates to a measurement</param>
        /// <param name="NodeID">Needed to identify the ParentID</param>
        /// <returns></returns>
        public bool DeleteMeasurement(int MeasurementID, int NodeID)
        {
            // Show Measurement Deletion Dialog
            DialogResult Confirmation = MessageBox.Show(_ResManager.GetString("String18", BLShared.CurrentUICulture), _ResManager.GetString("String19", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Any answer other than Yes, including closing the dialog, cancels and returns false
            // without touching storage.
            if (Confirmation == DialogResult.Yes)
                return DeleteMeasurementWithoutConfirmation(MeasurementID, NodeID);
            else
                return false;
        }

        /// <summary>
        /// This function deletes a measurement. Also it deletes the WaveFile in case the Measurement is of Ultrasound type
        /// </summary>
        /// <param name="MeasurementID">Primary Key which translates to a measurement</param>
        /// <param name="NodeID">Needed to identify the ParentID</param>
        /// <returns></returns>
        public bool DeleteMeasurementWithoutConfirmation(int MeasurementID, int NodeID)
        {
            // Wave-file and reference clean-up run only after the measurement row was deleted, and
            // their results are ignored. The return value reflects the row deletion alone.
            bool result = false;

            if (_DataAccess.DeleteMeasurement(MeasurementID, _CurrentType))
            {
                // NodeID is passed to the data layer together with the measurement ID to identify
                // the stored wave file.
                _DataAccess.DeleteWaveFile(MeasurementID, NodeID);
                // Also removes alarm references tied to this measurement; that call does nothing
                // when the measurement is not a reference.
                DeleteMeasurementReference(MeasurementID);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// This function retrieves the measurement date for the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public DateTime RetrieveMeasurementDateTime(int MeasurementID)
        {
            // Date-time comes from the data layer for the current group.
            return _DataAccess.GetMeasurementDateTime(MeasurementID, _CurrentType);
        }

        /// <summary>
        /// This function retrieves a measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public MeasurementBase RetrieveMeasurement(int MeasurementID)
        {
            MeasurementBase Measurement;
            // The data layer chooses what to load from _CurrentType; the result is typed as the
            // base class.
            Measurement = _DataAccess.GetMeasurement(MeasurementID, _CurrentType);
            return Measurement;
        }
        public MeasurementBase RetrieveMeasurementBasicDetails(int MeasurementID)
        {
            MeasurementBase Measurement;
            // Fetches only the basic details of the measurement for the current group.
            Measurement = _DataAccess.GetBasicDetailsOfMeasurement(MeasurementID, _CurrentType);
            return Measurement;
        }
        /// <summary>
        /// This function retrieves a UltrasoundBasic measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public BasicMeasurement RetrieveUltrasoundBasicMeasurement(int MeasurementID)
        {
            // These typed fetches ignore _CurrentType; the method name fixes the subtype that is
            // requested.
            return _DataAccess.GetUltrasoundBasicMeasurement(MeasurementID);
        }

        public AcceleroStaticMeasurement RetrieveAcceleroStaticMeasurement(int MeasurementID)
        {
            // Static accelerometer measurement by ID, independent of the instance's category.
            return _DataAccess.GetAcceleroStaticMeasurement(MeasurementID);
        }

        /// <summary>
        /// This function retrieves a UltrasoundExtended measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public ExtendedMeasurement RetrieveUltrasoundExtendedMeasurement(int MeasurementID)
        {
            return _DataAccess.GetUltrasoundExtendedMeasurement(MeasurementID);
        }

        /// <summary>
        /// This function retrieves a AcceleroDynamic measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public AcceleroDynamicMeasurement RetrieveAcceleroDynamicMeasurement(int MeasurementID)
        {
            // Dynamic accelerometer measurement by ID.
            return _DataAccess.GetAcceleroDynamicMeasurement(MeasurementID);
        }

        /// <summary>
        /// This function retrieves a AcousticBasic measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public BasicMeasurement RetrieveAcousticBasicMeasurement(int MeasurementID)
        {
            return _DataAccess.GetAcousticBasicMeasurement(MeasurementID);
        }

        /// <summary>
        /// This function retrieves a Humidity measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public HumidityMeasurement RetrieveHumidityMeasurement(int MeasurementID)
        {
            // Humidity measurement by ID.
            return _DataAccess.GetHumidityMeasurement(MeasurementID);
        }


        /// <summary>
        /// This function retrieves a AcousticExtended measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public ExtendedMeasurement RetrieveAcousticExtendedMeasurement(int MeasurementID)
        {
            return _DataAccess.GetAcousticExtendedMeasurement(MeasurementID);
        }

        /// <summary>
        /// This function retrieves a RPM measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public RPMMeasurement RetrieveRPMMeasurement(int MeasurementID)
        {
            return _DataAccess.GetRPMMeasurement(MeasurementID);
        }

        /// <summary>
        /// This function retrieves a Temperature measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public TemperatureMeasurement RetrieveTempretureMeasurement(int MeasurementID)
        {
            return _DataAccess.GetTemperatureMeasurement(MeasurementID);
        }

        /// <summary>
        /// This function retrieves the Last measurement detail according to the current type.
        /// </summary>
        /// <returns></returns>
        public MeasurementBase RetrieveLastFullMeasurement()
        {
            // Works in two steps: the basic record of the newest measurement supplies its ID, then
            // the typed fetch for _CurrentType loads the full object. Returns null when the
            // category has no measurements or the group is not one of the listed ones.
            MeasurementBase Measurement = null;
            MeasurementBase LastMeasurement = RetrieveLastMeasurement();

            if (LastMeasurement != null)
            {
                switch (_CurrentType)
                {
                    case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                        // Acoustic and ultrasound subtypes use separate fetches even when they
                        // share a class.
                        Measurement = RetrieveAcousticBasicMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                        Measurement = RetrieveUltrasoundBasicMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                        Measurement = RetrieveAcceleroStaticMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        Measurement = RetrieveHumidityMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                        Measurement = RetrieveAcousticExtendedMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        Measurement = RetrieveUltrasoundExtendedMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        Measurement = RetrieveAcceleroDynamicMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.RPM:
                        Measurement = RetrieveRPMMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        Measurement = RetrieveTempretureMeasurement((int)LastMeasurement.MeasurementID);
                        break;

                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        Measurement = RetrieveMassFlowMeasurement((int)LastMeasurement.MeasurementID);
                        break;
                }
            }
            return Measurement;
        }

        /// <summary>
        /// This function retrieves all the measurements of the current category according to the current type.
        /// </summary>
        /// <param name="WithOperator"></param>
        /// <param name="WithAlarmLevel"></param>
        /// <param name="WithWaveFile"></param>
        /// <param name="WithWaveFileDate"></param>
        /// <returns></returns>
        public List<MeasurementBase> RetrieveMeasurements(bool WithOperator, bool WithAlarmLevel, bool WithWaveFile, bool WithWaveFileDate)
        {
            // Merges the typed list for the current category into one base-typed list; an unlisted
            // group gives an empty list. The wave-cache switch is static, so it affects every
            // data-access object while this method runs. It is switched back on only when the
            // switch completes without an exception.
            List<MeasurementBase> MeasurementList = new List<MeasurementBase>();

            //wave file caching not to be used here. because it will cause new data access connection. that might holdup on smaller devices
            MeasurementDataAccess.IsWaveCacheActive = false;

            // Call specific data class and populate the list
            switch (_CurrentType)
            {
                // Basic, static accelerometer, RPM, temperature, mass-flow and humidity fetches
                // take the alarm-level flag. Extended and dynamic fetches take the two wave-file
                // flags instead.
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    List<BasicMeasurement> AcousticBasicMeasureList = RetrieveAcousticBasicMeasurements(WithOperator, WithAlarmLevel);
                    for (int Count = 0; Count < AcousticBasicMeasureList.Count; Count++)
                    {
                        MeasurementList.Add(AcousticBasicMeasureList[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    List<BasicMeasurement> UltrasoundBasicMeasureList = RetrieveUltrasoundBasicMeasurements(WithOperator, WithAlarmLevel);
                    for (int Count = 0; Count < UltrasoundBasicMeasureList.Count; Count++)
                    {
                        MeasurementList.Add(UltrasoundBasicMeasureList[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    List<AcceleroStaticMeasurement> AcceleroStaticMeasureList = RetrieveAcceleroStaticMeasurements(WithOperator, WithAlarmLevel);
                    for (int Count = 0; Count < AcceleroStaticMeasureList.Count; Count++)
                    {
                        MeasurementList.Add(AcceleroStaticMeasureList[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    // Both wave flags are passed on unchanged; the alarm-level flag plays no part
                    // for extended groups.
                    List<ExtendedMeasurement> AcousticExtendedMeasureList = RetrieveAcousticExtendedMeasurements(WithOperator, WithWaveFile, WithWaveFileDate);
                    for (int Count = 0; Count < AcousticExtendedMeasureList.Count; Count++)
                    {
                        MeasurementList.Add(AcousticExtendedMeasureList[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    List<ExtendedMeasurement> UltrasoundExtendedMeasureList = RetrieveUltrasoundExtendedMeasurements(WithOperator, WithWaveFile, WithWaveFileDate);
                    for (int Count = 0; Count < UltrasoundExtendedMeasureList.Count; Count++)
                    {
                        MeasurementList.Add(UltrasoundExtendedMeasureList[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    List<AcceleroDynamicMeasurement> AcceleroDynamicMeasurementList = RetrieveAcceleroDynamicMeasurements(WithOperator, WithWaveFile, WithWaveFileDate);
                    for (int Count = 0; Count < AcceleroDynamicMeasurementList.Count; Count++)
                    {
                        MeasurementList.Add(AcceleroDynamicMeasurementList[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.RPM:
                    List<RPMMeasurement> RPMMeasurementList = RetrieveRPMMeasurements(WithOperator, WithAlarmLevel);
                    for (int Count = 0; Count < RPMMeasurementList.Count; Count++)
                    {
                        MeasurementList.Add(RPMMeasurementList[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.Tempreture:
                    List<TemperatureMeasurement> TemperatureMeasurementList = RetrieveTemperatureMeasurements(WithOperator, WithAlarmLevel);
                    for (int Count = 0; Count < TemperatureMeasurementList.Count; Count++)
                    {
                        MeasurementList.Add(TemperatureMeasurementList[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.MassFlow:
                    // Mass-flow measurements use the MFL subtype and data-access calls.
                    List<MFLMeasurement> MassFlowMeasurement = RetrieveMassFlowMeasurements(WithOperator, WithAlarmLevel);
                    for (int Count = 0; Count < MassFlowMeasurement.Count; Count++)
                    {
                        MeasurementList.Add(MassFlowMeasurement[Count]);
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    List<HumidityMeasurement> HumidtyMeasureList = RetrieveHumidityMeasurements(WithOperator, WithAlarmLevel);
                    for (int Count = 0; Count < HumidtyMeasureList.Count; Count++)
                    {
                        MeasurementList.Add(HumidtyMeasureList[Count]);
                    }
                    break;
            }

            MeasurementDataAccess.IsWaveCacheActive = true;
            return MeasurementList;
        }

        /// <summary>
        /// This function retrieves a MFL measurement according to the MeasurementID.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public MFLMeasurement RetrieveMassFlowMeasurement(int MeasurementID)
        {
            // Typed fetch by ID; it does not depend on _CurrentType.
            return _DataAccess.GetMFLMeasurement(MeasurementID);
        }

        /// <summary>
        /// This function retrieves all the Basic Ultrasound measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<BasicMeasurement> RetrieveUltrasoundBasicMeasurements()
        {
            // The overloads without arguments use the data layer's short form for the category.
            return _DataAccess.GetUltrasoundBasicMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the Basic Ultrasound measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<BasicMeasurement> RetrieveUltrasoundBasicMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            // Flagged overloads pass string.Empty as the condition. The string parameter carries
            // query text, as GetLastMeasurements shows by passing an order-by and limit clause
            // through it.
            return _DataAccess.GetUltrasoundBasicMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithAlarmLevel, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the Basic Ultrasound measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<BasicMeasurement> RetrieveUltrasoundBasicMeasurements(string FilterCondition)
        {
            // Overloads that take a FilterCondition request every detail by passing true for each
            // flag, and hand the condition to the data layer as text.
            return _DataAccess.GetUltrasoundBasicMeasurements(Convert.ToInt32(_CategoryID), true, true, true, FilterCondition);
        }

        /// <summary>
        /// This function retrieves all the Accelero Static measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<AcceleroStaticMeasurement> RetrieveAcceleroStaticMeasurements()
        {
            // Static accelerometer list for the category in its short form.
            return _DataAccess.GetAcceleroStaticMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the Accelero Static measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<AcceleroStaticMeasurement> RetrieveAcceleroStaticMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            // Operator and alarm-level flags are forwarded; no extra condition is added.
            return _DataAccess.GetAcceleroStaticMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithAlarmLevel, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the Extended Ultrasound measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<ExtendedMeasurement> RetrieveUltrasoundExtendedMeasurements()
        {
            return _DataAccess.GetUltrasoundExtendedMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the Extended Ultrasound measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<ExtendedMeasurement> RetrieveUltrasoundExtendedMeasurements(bool WithOperator, bool WithWaveFile, bool WithWaveFileData)
        {
            // Extended ultrasound list with the operator and both wave flags forwarded, and no
            // extra condition.
            return _DataAccess.GetUltrasoundExtendedMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithWaveFile, WithWaveFileData, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the Accelero Static measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<AcceleroStaticMeasurement> RetrieveAcceleroStaticMeasurements(string FilterCondition)
        {
            // Every detail requested, with the caller's condition passed through as text.
            return _DataAccess.GetAcceleroStaticMeasurements(Convert.ToInt32(_CategoryID), true, true, true, FilterCondition);
        }

        /// <summary>
        /// This function retrieves all the Accelero Dynamic measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<AcceleroDynamicMeasurement> RetrieveAcceleroDynamicMeasurements()
        {
            return _DataAccess.GetAcceleroDynamicMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the Accelero Dynamic measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<AcceleroDynamicMeasurement> RetrieveAcceleroDynamicMeasurements(bool WithOperator, bool WithWaveFile, bool WithWaveFileData)
        {
            // Dynamic accelerometer list with the same flag layout as the extended lists.
            return _DataAccess.GetAcceleroDynamicMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithWaveFile, WithWaveFileData, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the Basic Acoustic measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<BasicMeasurement> RetrieveAcousticBasicMeasurements()
        {
            return _DataAccess.GetAcousticBasicMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the Basic Acoustic measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<BasicMeasurement> RetrieveAcousticBasicMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            // Basic acoustic list with the operator and alarm-level flags forwarded.
            return _DataAccess.GetAcousticBasicMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithAlarmLevel, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the Basic Acoustic measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<BasicMeasurement> RetrieveAcousticBasicMeasurements(string FilterCondition)
        {
            return _DataAccess.GetAcousticBasicMeasurements(Convert.ToInt32(_CategoryID), true, true, true, FilterCondition);
        }        

        /// <summary>
        /// This function retrieves all the Humidity measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<HumidityMeasurement> RetrieveHumidityMeasurements()
        {
            return _DataAccess.GetHumidityMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the Humidity measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<HumidityMeasurement> RetrieveHumidityMeasurements(string FilterCondition)
        {
            // Humidity list with every detail requested and the caller's condition passed through.
            return _DataAccess.GetHumidityMeasurements(Convert.ToInt32(_CategoryID), true, true, true, FilterCondition);
        }

        /// <summary>
        /// This function retrieves all the Humidity measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<HumidityMeasurement> RetrieveHumidityMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            return _DataAccess.GetHumidityMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithAlarmLevel, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the Extended Acoustic measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<ExtendedMeasurement> RetrieveAcousticExtendedMeasurements()
        {
            return _DataAccess.GetAcousticExtendedMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the Extended Acoustic measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<ExtendedMeasurement> RetrieveAcousticExtendedMeasurements(bool WithOperator, bool WithWaveFile, bool WithWaveFileData)
        {
            // Extended acoustic list with the operator and both wave flags forwarded.
            return _DataAccess.GetAcousticExtendedMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithWaveFile, WithWaveFileData, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the Base measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<MeasurementBase> RetrieveBasicMeasurements()
        {
            // Base-typed list for the current group, built by the data layer from the category and
            // group.
            List<MeasurementBase> MeasureList = _DataAccess.GetBasicMeasurements(Convert.ToInt32(_CategoryID), _CurrentType);
            return MeasureList;
        }

        /// <summary>
        /// This function retrieves all the Base measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<MeasurementBase> RetrieveBasicMeasurements(string FilterCondition)
        {
            // Same list with every detail requested and the caller's condition passed through.
            List<MeasurementBase> MeasureList = _DataAccess.GetBasicMeasurements(Convert.ToInt32(_CategoryID), _CurrentType, true, true, true, FilterCondition);
            return MeasureList;
        }

        /// <summary>
        /// This function retrieves all the RPM measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<RPMMeasurement> RetrieveRPMMeasurements()
        {
            return _DataAccess.GetRPMMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the RPM measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<RPMMeasurement> RetrieveRPMMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            // RPM list with the operator and alarm-level flags forwarded.
            return _DataAccess.GetRPMMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithAlarmLevel, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the RPM measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<RPMMeasurement> RetrieveRPMMeasurements(string FilterCondition)
        {
            return _DataAccess.GetRPMMeasurements(Convert.ToInt32(_CategoryID), true, true, true, FilterCondition);
        }

        /// <summary>
        /// This function retrieves all the Temperature measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<TemperatureMeasurement> RetrieveTemperatureMeasurements()
        {
            return _DataAccess.GetTemperatureMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the Temperature measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<TemperatureMeasurement> RetrieveTemperatureMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            // Temperature list as stored; it is not converted to display units here.
            return _DataAccess.GetTemperatureMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithAlarmLevel, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the Temperature measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<TemperatureMeasurement> RetrieveTemperatureMeasurements(string FilterCondition)
        {
            return _DataAccess.GetTemperatureMeasurements(Convert.ToInt32(_CategoryID), true, true, true, FilterCondition);
        }

        /// <summary>
        /// This function retrieves all the MFL measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<MFLMeasurement> RetrieveMassFlowMeasurements()
        {
            return _DataAccess.GetMFLMeasurements(Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves all the MFL measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<MFLMeasurement> RetrieveMassFlowMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            // Mass-flow list with the operator and alarm-level flags forwarded.
            return _DataAccess.GetMFLMeasurements(Convert.ToInt32(_CategoryID), true, WithOperator, WithAlarmLevel, string.Empty);
        }

        /// <summary>
        /// This function retrieves all the MFL measurements according to the CategoryID and SensorSoftID.
        /// </summary>
        /// <returns></returns>
        public List<MFLMeasurement> RetrieveMassFlowMeasurements(string FilterCondition)
        {
            return _DataAccess.GetMFLMeasurements(Convert.ToInt32(_CategoryID), true, true, true, FilterCondition);
        }

        /// <summary>
        /// This function tells if already a measurements is available for the current category and sensorid.
        /// </summary>
        /// <returns></returns>
        public bool IsMeasurementAvailable()
        {
            // True when the data layer finds at least one measurement of the current group in the
            // category.
            return _DataAccess.IsMeasurementAvailable(Convert.ToInt32(_CategoryID), _CurrentType);
        }
        /// <summary>
        /// This function retrieves the maximum measurement value  according to the CategoryID, SensorSoftID, Checking Field, Checking Record Count.
        /// </summary>
        /// <param name="CheckingField"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public double? RetrieveMaximumMeasurementValue(AlarmBusinessLogic.FieldsOnTrigger CheckingField, int? RecordCount)
        {
            // RecordCount goes to the data layer unchanged. The static MaximumMeasurementValue
            // applies the same selection to the cache.
            double? Measurement = _DataAccess.GetMaximumMeasurementValue(Convert.ToInt32(_CategoryID), CheckingField, RecordCount, _CurrentType);
            return Measurement;
        }

        /// <summary>
        /// This function retrieves the previous measurement prime value according to the CategoryID, SensorSoftID, Checking Field.
        /// </summary>
        /// <param name="CheckingField"></param>
        /// <returns></returns>
        public double? RetrieveOneBeforeLastMeasurementValue(AlarmBusinessLogic.FieldsOnTrigger CheckingField)
        {
            double? Measurement = null;
            // The newest measurement anchors the query, and the data layer returns the checked
            // field's value from the measurement before that date-time. Without measurements the
            // result stays null.
            MeasurementBase LastMeasurement = _DataAccess.GetBasicDetailsOfLastMeasurement(Convert.ToInt32(_CategoryID), _CurrentType);

            if (LastMeasurement != null)
                Measurement = _DataAccess.GetPreviousMeasurementValue(Convert.ToInt32(_CategoryID), CheckingField, LastMeasurement.MeasuredDateTime, _CurrentType);

            return Measurement;
        }

        /// <summary>
        /// This function retrieves the previous measurement prime value according to the CategoryID, SensorSoftID, Checking Field, CurrentMeasureDate.
        /// </summary>
        /// <param name="CurrentMeasureDate"></param>
        /// <param name="CheckingField"></param>
        /// <returns></returns>
        public double? RetrieveOneBeforeLastMeasurementValue(DateTime CurrentMeasureDate, AlarmBusinessLogic.FieldsOnTrigger CheckingField)
        {
            double? Measurement = null;
            // Same query as above, but anchored at the given date-time instead of the newest
            // measurement.
            Measurement = _DataAccess.GetPreviousMeasurementValue(Convert.ToInt32(_CategoryID), CheckingField, CurrentMeasureDate, _CurrentType);
            return Measurement;
        }

        /// <summary>
        /// This function retrieves the Date-Time value of the last measurement according to the current type.
        /// </summary>
        /// <returns></returns>
        public DateTime RetrieveLastMeasurementDateTime()
        {
            // Date-time of the newest measurement of the current group in the category.
            return _DataAccess.GetDateTimeOfLastMeasurement(Convert.ToInt32(_CategoryID), _CurrentType);
        }

        /// <summary>
        /// This function retrieves the basic details of the last measurement according to the current type.
        /// </summary>
        /// <returns></returns>
        public MeasurementBase RetrieveLastMeasurement()
        {
            // Returns only the basic details; RetrieveLastFullMeasurement uses it to find the ID
            // before loading the full object.
            MeasurementBase Measurement = _DataAccess.GetBasicDetailsOfLastMeasurement(Convert.ToInt32(_CategoryID), _CurrentType);
            return Measurement;
        }

        /// <summary>
        /// This function retrieves the Wavefile detail according to the current type.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <param name="withData"></param>
        /// <returns></returns>
        public WaveFile RetrieveMeasurementWaveFile(int MeasurementID, bool withData)
        {
            // The withData flag is passed to the data layer; the wave file is looked up by
            // measurement ID and category.
            return _DataAccess.GetWaveFile(MeasurementID, Convert.ToInt32(_CategoryID),withData);
        }

        /// <summary>
        /// This function retrieves the Wavefile detail according to the current type.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public WaveFile RetrieveMeasurementWaveFile(int MeasurementID)
        {
            // Short form that leaves the data flag to the data layer's default.
            return _DataAccess.GetWaveFile(MeasurementID, Convert.ToInt32(_CategoryID));
        }

        /// <summary>
        /// This function retrieves the Wavefile detail of the latest measurement according to the current type.
        /// </summary>
        /// <returns></returns>
        public WaveFile RetrieveLastMeasurementWaveFile()
        {
            // Wave file of the newest measurement of the current group in the category.
            return _DataAccess.GetLastMeasurementWaveFile(Convert.ToInt32(_CategoryID), _CurrentType);
        }

        /// <summary>
        /// This function Saves measurement reference in the database
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <param name="SoftID"></param>
        /// <returns></returns>
        public bool SaveMeasurementReference(int MeasurementID, string SoftID)
        {
            // Saves only when the measurement is not yet a reference in this category. An existing
            // reference leaves result null, so the method returns false both for it and for a save
            // that returned no ID.
            int? result = null;
            if (!_DataAccess.GetMeasurementIsReference(Convert.ToInt32(_CategoryID), MeasurementID))
            {
                result = _DataAccess.SaveMeasurementReference(Convert.ToInt32(_CategoryID), MeasurementID, SoftID);
            }
            if (result != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This function Saves measurement reference in the database
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <param name="SoftID"></param>
        /// <returns></returns>
        public int? AttachAndSaveMeasurementReference(int MeasurementID, string SoftID)
        {
            // Same guard as SaveMeasurementReference, but it returns the new reference ID, or null
            // when the reference already existed or the save returned none.
            int? result = null;
            if (!_DataAccess.GetMeasurementIsReference(Convert.ToInt32(_CategoryID), MeasurementID))
            {
                result = _DataAccess.AttachAndSaveMeasurementReference(Convert.ToInt32(_CategoryID), MeasurementID, SoftID);
            }
            return result;
        }

        /// <summary>
        /// Retrieves Referenced measurements for the current location
        /// </summary>
        /// <returns></returns>
        public List<MeasureRef> ReferencedMeasurements()
        {
            // Casts _CategoryID directly, so an instance without a category throws
            // InvalidOperationException here.
            return _DataAccess.GetReferencedMeasures((int)_CategoryID);
        }
        /// <summary>
        /// This function returns if the measurement with ID MeasurementID is a reference measurement.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public bool IsAddAsReference(int MeasurementID)
        {
            // True when the measurement is stored as a reference for this category.
            return _DataAccess.GetMeasurementIsReference(Convert.ToInt32(_CategoryID), MeasurementID);
        }

        /// <summary>
        /// This function removes the measurement with ID MeasurementID from the reference measurement list.
        /// </summary>
        /// <param name="MeasurementID"></param>
        /// <returns></returns>
        public bool DeleteMeasurementReference(int MeasurementID)
        {
            // Returns true only when the measurement was a reference and its reference rows were
            // deleted.
            bool result = false;
            if (_DataAccess.GetMeasurementIsReference(Convert.ToInt32(_CategoryID), MeasurementID))
            {
                // The reference IDs are read before the delete, while the rows still exist. After
                // a successful delete they go to AlarmBusinessLogic.RemoveReferences so the alarm
                // side drops the same IDs.
                List<string> RefId = _DataAccess.GetMeasurementReferenceIDs(Convert.ToInt32(_CategoryID), MeasurementID);
                if (_DataAccess.DeleteMeasurementReference(Convert.ToInt32(_CategoryID), MeasurementID))
                {
                    AlarmBusinessLogic.RemoveReferences(RefId);
                    result = true;
                }
            }
            return result;
        }


        /// <summary>
        /// Marks the measurement cache as stale. The next static read reloads measurements and
        /// views together, because the full load replaces both lists.
        /// </summary>
        public static void ResetMeasurementViews()
        {
            _Measurements = null;
        }

        /// <summary>
        /// Loads the cache on first use through a throwaway instance, then returns the cached view
        /// of each category under NodeID.
        /// </summary>
        public static List<MeasurementView> RetrieveMeasurementViews(int NodeID)
        {
            if (_Measurements == null)
            {
                MeasurementBusinessLogic MeasureeBL = new MeasurementBusinessLogic();
                MeasureeBL.RetrieveAllMeasurements();
            }
            return GetMeasurementViews(NodeID);
        }

        /// <summary>
        /// This function returns the cached measurements of the given sensors
        /// </summary>
        /// <param name="SoftIDs">List of sensor soft IDs</param>
        public static List<MeasurementBase> RetrieveMeasurements(List<string> SoftIDs)
        {
            // Loads the cache on first use, then keeps cached measurements whose sensor SoftID is
            // in the list. Every cached measurement must carry a Sensor.
            if (_Measurements == null)
            {
                MeasurementBusinessLogic MeasureeBL = new MeasurementBusinessLogic();
                MeasureeBL.RetrieveAllMeasurements();
            }

            var RsltMeasurements = _Measurements.Where(m => SoftIDs.Contains(m.Sensor.SoftID));

            // The result is a new list, so callers can change its membership without touching the
            // cache; the measurement objects themselves are shared.
            return new List<MeasurementBase>(RsltMeasurements);
        }

        public static List<MeasurementBase> RetrieveMeasurements(List<string> SoftIDs, DateTime dtFrom, DateTime dtTo)
        {
            List<MeasurementBase> msrs = RetrieveMeasurements(SoftIDs);
            // Compares dates only, with both ends inclusive: with from and to on the same day,
            // every measurement of that day is returned whatever its time.
            var filtered = msrs.Where(m => m.MeasuredDateTime.Date >= dtFrom.Date &&
                m.MeasuredDateTime.Date <= dtTo.Date);
            return new List<MeasurementBase>(filtered);
        }

        /// <summary>
        /// This function will return wave file for a measurement
        /// </summary>
        /// <param name="measurementnodeid"></param>
        /// <param name="measurementdataid"></param>
        public static WaveFile RetrieveWaveFile(int measurementnodeid, int measurementdataid)
        {
            // Static access without an instance. The data ID goes first and the node ID second,
            // matching the instance GetWaveFile calls.
            MeasurementDataAccess mda = new MeasurementDataAccess();
            return mda.GetWaveFile(measurementdataid, measurementnodeid);
        }


        /// <summary>
        /// For each category under NodeID, the first cached view with that category ID gets the
        /// category's full path as its name. Nothing happens while the view cache is not loaded.
        /// Errors are wrapped in a GARRALIAException.
        /// </summary>
        public static void RefreshMeasurementViewFullPath(int NodeID)
        {
            try
            {
                if (_MeasurementViews != null)
                {
                    MeasurementView _View = null;
                    List<CategoryView> _CategoryList = NodeBusinessLogic.RetrieveCategories(NodeID);
                    for (int Count = 0; Count < _CategoryList.Count; Count++)
                    {
                        // Find returns the first match only; a category with no cached view is
                        // skipped.
                        _View = _MeasurementViews.Find(view => view.CategoryID == _CategoryList[Count].NodeID);
                        if(_View!=null)
                            _View.CategoryName = NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[Count].NodeID), true);
                    }

                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "RefreshMeasurementViewFullPath(int MeasureNodeID)");
            }
        }
        /// <summary>
        /// Reloads one subtree. With no cache it loads everything. Otherwise it reads all
        /// measurements under NodeID, removes cached measurements and views whose category lies
        /// under NodeID, comparing IDs as strings, and appends fresh views and measurements.
        /// Categories outside NodeID stay untouched.
        /// </summary>
        public static void RefershMeasurementViews(int NodeID)
        {
            try
            {
                MeasurementBusinessLogic MeasureeBL = new MeasurementBusinessLogic();


                if (_Measurements == null)
                {
                    MeasureeBL.RetrieveAllMeasurements();
                }
                else
                {
                    // Read through a throwaway instance whose category and group change per
                    // category during the walk.
                    List<MeasurementBase> _Mes = MeasureeBL.RetrieveAllMeasurements(NodeID);
                    List<string> _Ids = new List<string>();
                    List<CategoryView> _CategoryList = NodeBusinessLogic.RetrieveCategories(NodeID);
                    for (int Count = 0; Count < _CategoryList.Count; Count++)
                    {
                        _Ids.Add(_CategoryList[Count].NodeID.ToString());
                    }
                    // Removal happens before the append, so the subtree's old measurements and
                    // views never sit next to the fresh ones.
                    _Measurements.RemoveAll(mes => _Ids.Contains(mes.CategoryID.Value.ToString()));
                    _MeasurementViews.RemoveAll(view => _Ids.Contains(view.CategoryID.Value.ToString()));
                    // Views are filtered and built from the fresh list only, so views outside the
                    // subtree are not rebuilt.
                    _MeasurementViews.AddRange(MeasureeBL.GetAllMeasurementViews(_Mes, NodeID));
                    _Measurements.AddRange(_Mes);
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "RefershMeasurementViews(int NodeID)");
            }
        }
        /// <summary>
        /// Rebuilds every view from the cached measurements without rereading the database; with no
        /// cache it performs a full load instead.
        /// </summary>
        public static void RefershMeasurementViews()
        {
            try
            {
                MeasurementBusinessLogic MeasureeBL = new MeasurementBusinessLogic();
                if (_Measurements == null)
                {
                    MeasureeBL.RetrieveAllMeasurements();
                }
                else
                {
                    _MeasurementViews = new List<MeasurementView>();
                    if (BLShared.CurrentDatabaseID != null)
                    {
                        // Views are built per database root, current first and rescue second. Each
                        // pass walks only the categories under that root, so each category is
                        // viewed once.
                        _MeasurementViews.AddRange(MeasureeBL.GetAllMeasurementViews(_Measurements, (int)BLShared.CurrentDatabaseID));
                    }
                    if (BLShared.RescueDatabaseID != null)
                    {
                        _MeasurementViews.AddRange(MeasureeBL.GetAllMeasurementViews(_Measurements, (int)BLShared.RescueDatabaseID));
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "RefershMeasurementViews()");
            }
        }
        /// <summary>
        /// Reads only the cache. A null cache throws, which comes back as a GARRALIAException.
        /// Returns true when any cached measurement belongs to the category.
        /// </summary>
        public static bool MeasurementAvailable(int CategoryID)
        {
            try
            {
                bool result = true;
                MeasurementBase _LatestMeasurement = _Measurements.Find(mes => mes.CategoryID == CategoryID);
                if (_LatestMeasurement == null)
                    result = false;
                return result;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "MeasurementAvailable(int CategoryID)");
            }
        }
        /// <summary>
        /// Cache-based maximum of one field over a category's measurements. RecordCount selects the
        /// set: null takes all, 0 only the oldest, and n the n newest. Example with values 5, 9, 3,
        /// 6 from oldest to newest: null gives 9, 0 gives 5, and 2 gives 6, from the newest pair 6
        /// and 3.
        /// </summary>
        public static double? MaximumMeasurementValue(int MeasureNodeID, SensorBusinessLogic.SensorGroups SensorGroup, Alarm.AlarmBusinessLogic.FieldsOnTrigger CheckingField, int? RecordCount)
        {
            try
            {
                double? result = null;
                List<MeasurementBase> Mes = new List<MeasurementBase>();

                if (RecordCount == null) // All the Measurements
                {
                    var _SortMeasurements = from m in _Measurements
                                            where m.CategoryID == MeasureNodeID
                                            orderby m.MeasuredDateTime descending
                                            select m;
                    foreach (MeasurementBase m in _SortMeasurements)
                        Mes.Add(m);
                }
                else if (RecordCount != null && RecordCount == 0)//Oldest Measurement - Date Wise (the starting value)
                {
                    var _SortMeasurements = from m in _Measurements
                                            where m.CategoryID == MeasureNodeID
                                            orderby m.MeasuredDateTime
                                            select m;
                    // Sorted by date ascending, so Take(1) is the oldest measurement.
                    foreach (MeasurementBase m in _SortMeasurements.Take(1))
                        Mes.Add(m);
                    
                }
                else if (RecordCount != null) //Care Measurement
                {
                    var _SortMeasurements = from m in _Measurements
                                            where m.CategoryID == MeasureNodeID
                                            orderby m.MeasuredDateTime descending
                                            select m;
                    // Sorted newest first, so Take keeps the newest RecordCount measurements, or
                    // fewer when the category has fewer.
                    IEnumerable<MeasurementBase> _SortMes = _SortMeasurements.Take(RecordCount.Value);
                    foreach (MeasurementBase m in _SortMes)
                        Mes.Add(m);

                }

                // The trigger field chooses a property of the subtype. Max over nullable doubles
                // skips nulls and yields null for an empty set, so a category without cached
                // measurements returns null. A field this group does not handle leaves the result
                // null.
                if (SensorGroup == SensorBusinessLogic.SensorGroups.Ultrasound_Basic || SensorGroup == SensorBusinessLogic.SensorGroups.Acoustic_Basic)
                {
                    List<BasicMeasurement> _BaseMes = new List<BasicMeasurement>();
                    foreach (MeasurementBase _M in Mes)
                    {
                        _BaseMes.Add(_M as BasicMeasurement);
                    }
                    // Value and USRMS both read the prime value of basic ultrasound and acoustic
                    // measurements.
                    if ((AlarmBusinessLogic.FieldsOnTrigger)CheckingField == AlarmBusinessLogic.FieldsOnTrigger.Value || CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USRMS)
                    {
                        result = (from m in _BaseMes select m.MeasuredPrimeValue).Max();
                    }
                    else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS)
                    {
                        result = (from m in _BaseMes select m.MeasuredPeakValue).Max();
                    }
                    else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USPeak)
                    {
                        result = (from m in _BaseMes select m.RealPeakValue).Max();
                    }
                    else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor)
                    {
                        result = (from m in _BaseMes select m.CrestFactor).Max();
                    }


                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                {
                    List<HumidityMeasurement> _BaseMes = new List<HumidityMeasurement>();
                    foreach (MeasurementBase _M in Mes)
                    {
                        _BaseMes.Add(_M as HumidityMeasurement);
                    }
                    // Humidity distinguishes the dry temperature, held in the prime value, from
                    // relative humidity.
                    if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                    {
                        result = (from m in _BaseMes select m.MeasuredPrimeValue).Max();
                    }
                    else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity)
                    {
                        result = (from m in _BaseMes select m.MeasuredRelativeHumidityValue).Max();
                    }

                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    List<AcceleroStaticMeasurement> _BaseMes = new List<AcceleroStaticMeasurement>();
                    foreach (MeasurementBase _M in Mes)
                    {
                        _BaseMes.Add(_M as AcceleroStaticMeasurement);
                    }
                    // Static accelerometer fields: RMS acceleration is the prime value, and peak,
                    // speed and crest factor have their own properties.
                    if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                    {
                        result = (from m in _BaseMes select m.MeasuredPrimeValue).Max();
                    }
                    else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                    {
                        result = (from m in _BaseMes select m.RealPeakValue).Max();
                    }
                    else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                    {
                        result = (from m in _BaseMes select m.Speed).Max();
                    }
                    else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration)
                    {
                        result = (from m in _BaseMes select m.CrestFactor).Max();
                    }
                }
                else
                {
                    // Every other group uses the prime value, whatever field was requested.
                    result = (from m in Mes select m.MeasuredPrimeValue).Max();
                }

                return result;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "MaximumMeasurementValue(int MeasureNodeID, SensorBusinessLogic.SensorGroups SensorGroup, Alarm.AlarmBusinessLogic.FieldsOnTrigger CheckingField, int? RecordCount)");
            }
        }
        /// <summary>
        /// Reads the second-newest cached measurement of a category: sorted newest first, then
        /// Skip(1).Take(1). Example: readings at times t1 &lt; t2 &lt; t3 give the one at t2, and a
        /// single reading gives null. The field then selects the property, as in
        /// MaximumMeasurementValue.
        /// </summary>
        public static double? OneBeforeLastMeasurementValue(int MeasureNodeID, SensorBusinessLogic.SensorGroups SensorGroup, Alarm.AlarmBusinessLogic.FieldsOnTrigger CheckingField)
        {
            try
            {
                double? result = null;

                var _SortMeasurements = from m in _Measurements
                                        where m.CategoryID == MeasureNodeID
                                        orderby m.MeasuredDateTime descending
                                        select m;
                IEnumerable<MeasurementBase> _SortMes = (from m in _SortMeasurements select m).Skip(1).Take(1);

                if (SensorGroup == SensorBusinessLogic.SensorGroups.Ultrasound_Basic || SensorGroup == SensorBusinessLogic.SensorGroups.Acoustic_Basic)
                {
                    BasicMeasurement Mes = null;
                    // At most one item comes out of Skip(1).Take(1); the loop only captures it.
                    foreach (BasicMeasurement m in _SortMes)
                    {
                        if(Mes == null)
                            Mes = m;
                    }
                    if (Mes != null)
                    {
                        if ((AlarmBusinessLogic.FieldsOnTrigger)CheckingField == AlarmBusinessLogic.FieldsOnTrigger.Value || CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USRMS)
                        {
                            result = Mes.MeasuredPrimeValue;
                        }
                        else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS)
                        {
                            result = Mes.MeasuredPeakValue;
                        }
                        else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USPeak)
                        {
                            result = Mes.RealPeakValue;
                        }
                        else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor)
                        {
                            result = Mes.CrestFactor;
                        }
                    }
                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                {
                    HumidityMeasurement Mes = null;
                    foreach (HumidityMeasurement m in _SortMes)
                    {
                        if(Mes == null)
                            Mes = m;
                    }
                    if (Mes != null)
                    {
                        if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                        {
                            result = Mes.MeasuredPrimeValue;
                        }
                        else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity)
                        {
                            result = Mes.MeasuredRelativeHumidityValue;
                        }
                    }

                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    AcceleroStaticMeasurement Mes = null;
                    foreach (AcceleroStaticMeasurement m in _SortMes)
                    {
                        if(Mes==null)
                            Mes = m;
                    }
                    if (Mes != null)
                    {
                        if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                        {
                            result = Mes.MeasuredPrimeValue;
                        }
                        else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                        {
                            result = Mes.RealPeakValue;
                        }
                        else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                        {
                            result = Mes.Speed;
                        }
                        else if (CheckingField == AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration)
                        {
                            result = Mes.CrestFactor;
                        }
                    }
                }
                else
                {
                    // Groups without special fields return the prime value of that second-newest
                    // measurement.
                    MeasurementBase Mes = null;
                    foreach (MeasurementBase m in _SortMes)
                    {
                        if(Mes==null)
                            Mes = m;
                    }
                    if (Mes != null)
                    {
                        result = Mes.MeasuredPrimeValue;
                    }
                }

                return result;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "OneBeforeLastMeasurementValue(int MeasureNodeID, SensorBusinessLogic.SensorGroups SensorGroup, Alarm.AlarmBusinessLogic.FieldsOnTrigger CheckingField)");
            }
        }

        /// <summary>
        /// Recomputes the alarm levels of a category's cached measurements in time order. Each
        /// measurement is compared with the one before it and with the oldest. The oldest is its
        /// own starting value and has no previous one. Nothing happens for IDs whose tree node is
        /// not a CategoryView.
        /// </summary>
        public static void RefreshAlarmLevel(int CategoryID)
        {
            CategoryView _Category = NodeDataAccess.TreeNodes[CategoryID] as CategoryView;
            if (_Category != null)
            {
                MeasurementBase PreviousMeasurement = null;
                List<MeasurementBase> Measurements = new List<MeasurementBase>();
                // The group comes from the category's sensor, not from any instance, because this
                // method is static.
                SensorBusinessLogic.SensorGroups _CurrentType = _Category.CategorySensor.SensorGroupType;

                // Ascending order makes index 0 the oldest measurement and i - 1 the one just
                // before i.
                var _SortMeasurements = from m in _Measurements
                                        where m.CategoryID == CategoryID
                                        orderby m.MeasuredDateTime
                                        select m;
                foreach (MeasurementBase m in _SortMeasurements)
                    Measurements.Add(m);
                for (int i = 0; i < Measurements.Count; i++)
                {
                    if (i > 0)
                        PreviousMeasurement = Measurements[i - 1];
                    // The level is written onto the cached object itself, so views built later
                    // from the cache show it.
                    Measurements[i].MeasurementAlarmLevel = GetAlarmLevel(_CurrentType, Measurements[i], PreviousMeasurement, Measurements[0]);
                }
            }
        }

        /// <summary>
        /// This function retrieves list of measurements based on the NoOfMeasurement and the node passed
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="NoOfMeasurements"></param>
        /// <returns></returns>
        public List<MeasurementBase> RetrieveLastMeasurements(int ParentID, int NoOfMeasurements)
        {
            try
            {
                List<string> _List = new List<string>();
                // An empty SoftID list means every category under ParentID.
                return RetrieveLastMeasurements(ParentID, _List, NoOfMeasurements);
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "RetrieveLastMeasurements(int ParentID, int NoOfMeasurements)");
            }
        }

        /// <summary>
        /// This function retrieves list of measurements based on the NoOfMeasurement and the node passed
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="SoftID"></param>
        /// <param name="NoOfMeasurements"></param>
        /// <returns></returns>
        public List<MeasurementBase> RetrieveLastMeasurements(int ParentID, string SoftID, int NoOfMeasurements)
        {
            try
            {
                List<string> _List = new List<string>();
                // A single soft ID restricts the search to categories holding that sensor.
                _List.Add(SoftID);
                return RetrieveLastMeasurements(ParentID, _List, NoOfMeasurements);
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "RetrieveLastMeasurements(int ParentID, List<string> SoftIds, int NoOfMeasurements)");
            }
        }

        /// <summary>
        /// This function retrieves list of measurements based on the NoOfMeasurement and the node passed
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="SoftIDs"></param>
        /// <param name="NoOfMeasurements"></param>
        /// <returns></returns>
        public List<MeasurementBase> RetrieveLastMeasurements(int ParentID, List<string> SoftIDs, int NoOfMeasurements)
        {
            try
            {
                // Errors from GetLastMeasurements are wrapped once more with this overload's
                // signature.
                return GetLastMeasurements(ParentID, SoftIDs, NoOfMeasurements);
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "RetrieveLastMeasurements(int ParentID, List<string> SoftIds, int NoOfMeasurements)");
            }
        }

        /// <summary>
        /// Tests one measurement against each alarm attached to its category, in list order. Field
        /// values of the current, previous and first measurements are read by group, and each
        /// alarm's trigger field chooses which triple to test. Safe, absolute and relative modes
        /// can each declare Danger, which ends the evaluation; warnings are collected along the
        /// way. The result is Danger, Normal when nothing was collected, or the highest collected
        /// level ID; a category without alarms gets null.
        /// </summary>
        private static AlarmLevel GetAlarmLevel(SensorBusinessLogic.SensorGroups MeasureType, MeasurementBase CurrentMeasurement, MeasurementBase PreviousMeasurement, MeasurementBase FirstMeasurement)
        {
            AlarmBusinessLogic AlarmBL = new AlarmBusinessLogic();

            double? CurrentPrimeValue = null, CurrentPeakValue = null, CurrentRealPeakValue = null, CurrentCrestFactor = null, CurrentRMSSpeed = null;
            double? PreviousPrimeValue = null, PreviousPeakValue = null, PreviousRealPeakValue = null, PreviousCrestFactor = null, PreviousRMSSpeed = null;
            double? FirstPrimeValue = null, FirstPeakValue = null, FirstRealPeakValue = null, FirstCrestFactor = null, FirstRMSSpeed = null;
            double? CurrentDry = null, PreviousDry = null, FirstDry = null, CurrentRelHum = null, PreviousRelHum = null, FirstRelHum = null;
            double? TriggeredValue = null, PreviousValue = null, FirstValue = null;
            // Collects level IDs from absolute levels and relative warnings; a Danger is never
            // added here but raises Exit instead.
            List<int> LevelList = new List<int>();
            // Once set, Exit ends the alarm loop and forces the result to Danger.
            bool Exit = false;



            // Groups not listed, such as the extended ones, leave every value null. Lifted
            // comparisons with null are false in C#, so a null value never crosses a limit.
            switch (MeasureType)
            {
                case SensorBusinessLogic.SensorGroups.RPM:
                case SensorBusinessLogic.SensorGroups.Tempreture:
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    // RPM, temperature and mass flow only supply a prime value.
                    CurrentPrimeValue = CurrentMeasurement.MeasuredPrimeValue;
                    if (PreviousMeasurement != null)
                        PreviousPrimeValue = PreviousMeasurement.MeasuredPrimeValue;
                    if (FirstMeasurement != null)
                        FirstPrimeValue = FirstMeasurement.MeasuredPrimeValue;
                    break;

                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    // Basic ultrasound and acoustic supply prime, peak, real peak and crest
                    // factor. Previous and first are optional because the oldest measurement has
                    // no previous one.
                    BasicMeasurement CurrentBasicMeasure = CurrentMeasurement as BasicMeasurement;
                    CurrentPrimeValue = CurrentBasicMeasure.MeasuredPrimeValue;
                    CurrentPeakValue = CurrentBasicMeasure.MeasuredPeakValue;
                    CurrentRealPeakValue = CurrentBasicMeasure.RealPeakValue;
                    CurrentCrestFactor = CurrentBasicMeasure.CrestFactor;
                    if (PreviousMeasurement != null)
                    {
                        BasicMeasurement PreviousBasicMeasure = PreviousMeasurement as BasicMeasurement;
                        PreviousPrimeValue = PreviousBasicMeasure.MeasuredPrimeValue;
                        PreviousPeakValue = PreviousBasicMeasure.MeasuredPeakValue;
                        PreviousRealPeakValue = PreviousBasicMeasure.RealPeakValue;
                        PreviousCrestFactor = PreviousBasicMeasure.CrestFactor;
                    }
                    if (FirstMeasurement != null)
                    {
                        BasicMeasurement FirstBasicMeasure = FirstMeasurement as BasicMeasurement;
                        FirstPrimeValue = FirstBasicMeasure.MeasuredPrimeValue;
                        FirstPeakValue = FirstBasicMeasure.MeasuredPeakValue;
                        FirstRealPeakValue = FirstBasicMeasure.RealPeakValue;
                        FirstCrestFactor = FirstBasicMeasure.CrestFactor;
                    }
                    break;

                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    // Humidity fills separate dry and relative-humidity slots, which only the Dry
                    // and RelativeHumidity trigger fields read.
                    HumidityMeasurement CurrentHumidityMeasure = CurrentMeasurement as HumidityMeasurement;
                    CurrentDry = CurrentHumidityMeasure.MeasuredPrimeValue;
                    CurrentRelHum = CurrentHumidityMeasure.MeasuredRelativeHumidityValue;
                    if (PreviousMeasurement != null)
                    {
                        HumidityMeasurement PreviousHumidityMeasure = PreviousMeasurement as HumidityMeasurement;
                        PreviousDry = PreviousHumidityMeasure.MeasuredPrimeValue;
                        PreviousRelHum = PreviousHumidityMeasure.MeasuredRelativeHumidityValue;
                    }
                    if (FirstMeasurement != null)
                    {
                        HumidityMeasurement FirstHumidityMeasure = FirstMeasurement as HumidityMeasurement;
                        FirstDry = FirstHumidityMeasure.MeasuredPrimeValue;
                        FirstRelHum = FirstHumidityMeasure.MeasuredRelativeHumidityValue;
                    }
                    break;
                
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    // Static accelerometer measurements supply prime, real peak, crest factor and
                    // speed.
                    AcceleroStaticMeasurement CurrentAcceleroMeasure = CurrentMeasurement as AcceleroStaticMeasurement;
                    CurrentPrimeValue = CurrentAcceleroMeasure.MeasuredPrimeValue;
                    CurrentRealPeakValue = CurrentAcceleroMeasure.RealPeakValue;
                    CurrentCrestFactor = CurrentAcceleroMeasure.CrestFactor;
                    CurrentRMSSpeed = CurrentAcceleroMeasure.Speed;
                    if (PreviousMeasurement != null)
                    {
                        AcceleroStaticMeasurement PreviousAcceleroMeasure = PreviousMeasurement as AcceleroStaticMeasurement;
                        PreviousPrimeValue = PreviousAcceleroMeasure.MeasuredPrimeValue;
                        PreviousRealPeakValue = PreviousAcceleroMeasure.RealPeakValue;
                        PreviousCrestFactor = PreviousAcceleroMeasure.CrestFactor;
                        PreviousRMSSpeed = PreviousAcceleroMeasure.Speed;
                    }
                    if (FirstMeasurement != null)
                    {
                        AcceleroStaticMeasurement FirstAcceleroMeasure = FirstMeasurement as AcceleroStaticMeasurement;
                        FirstPrimeValue = FirstAcceleroMeasure.MeasuredPrimeValue;
                        FirstRealPeakValue = FirstAcceleroMeasure.RealPeakValue;
                        FirstCrestFactor = FirstAcceleroMeasure.CrestFactor;
                        FirstRMSSpeed = FirstAcceleroMeasure.Speed;
                    }
                    break;
            }

            // Alarms come from the tree node of the measurement's category, which must be a
            // CategoryView carrying the attached alarm list.
            List<Alarm.Alarm> AttachedAlarms = (NodeDataAccess.TreeNodes[CurrentMeasurement.CategoryID] as CategoryView).AttachedAlarms;

            for (int i = 0; i < AttachedAlarms.Count; i++)
            {
                // Trigger fields that mean the prime value in any group share one case; peak and
                // crest-factor fields of ultrasound and accelerometer share their slots the same
                // way.
                switch (AttachedAlarms[i].TriggerField)
                {
                    case AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                    case AlarmBusinessLogic.FieldsOnTrigger.Value:
                    case AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                    case AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                    case AlarmBusinessLogic.FieldsOnTrigger.RPM:
                    case AlarmBusinessLogic.FieldsOnTrigger.MFL:
                        TriggeredValue = CurrentPrimeValue;
                        PreviousValue = PreviousPrimeValue;
                        FirstValue = FirstPrimeValue;
                        break;

                    case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                        TriggeredValue = CurrentPeakValue;
                        PreviousValue = PreviousPeakValue;
                        FirstValue = FirstPeakValue;
                        break;

                    case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                    case AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                        TriggeredValue = CurrentRealPeakValue;
                        PreviousValue = PreviousRealPeakValue;
                        FirstValue = FirstRealPeakValue;
                        break;

                    case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                    case AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                        TriggeredValue = CurrentCrestFactor;
                        PreviousValue = PreviousCrestFactor;
                        FirstValue = FirstCrestFactor;
                        break;

                    case AlarmBusinessLogic.FieldsOnTrigger.Dry:
                        TriggeredValue = CurrentDry;
                        PreviousValue = PreviousDry;
                        FirstValue = FirstDry;
                        break;

                    case AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                        TriggeredValue = CurrentRelHum;
                        PreviousValue = PreviousRelHum;
                        FirstValue = FirstRelHum;
                        break;
                }

                #region Safe Mode Alarm Processing

                //*************** Safe Mode Check Start ***************
                if (AttachedAlarms[i].SafeModeAlarm != null)
                {
                    // Safe mode defines a band, and a value outside it is Danger at once. Each
                    // bound is inclusive or exclusive according to its flag. Example: with lower
                    // limit 10 not included, a value of 10 satisfies 10 >= 10 and is Danger; with
                    // the limit included, 10 passes.
                    if (AttachedAlarms[i].SafeModeAlarm.IncludeLowerLimit)
                    {
                        if ((double?)AttachedAlarms[i].SafeModeAlarm.LowerLimit > TriggeredValue)
                        {
                            Exit = true;    // Exit the Iteration
                            break;
                        }
                    }
                    else
                    {
                        if ((double?)AttachedAlarms[i].SafeModeAlarm.LowerLimit >= TriggeredValue)
                        {
                            Exit = true;    // Exit the Iteration
                            break;
                        }
                    }

                    // The upper bound mirrors the lower one: when it is included, only values
                    // strictly above it are Danger.
                    if (AttachedAlarms[i].SafeModeAlarm.IncludeUpperLimit)
                    {
                        if ((double?)AttachedAlarms[i].SafeModeAlarm.UpperLimit < TriggeredValue)
                        {
                            Exit = true;    // Exit the Iteration
                            break;
                        }
                    }
                    else
                    {
                        if ((double?)AttachedAlarms[i].SafeModeAlarm.UpperLimit <= TriggeredValue)
                        {
                            Exit = true;    // Exit the Iteration
                            break;
                        }
                    }
                }
                //*************** Safe Mode Check End ***************

                #endregion

                #region Absolute Mode Alarm Processing

                //*************** Absolute Mode Check Start ***************
                if (Exit)
                {
                    // Carries an earlier Danger out of the alarm loop before the absolute levels
                    // are tested.
                    break;
                }
                if (AttachedAlarms[i].AbsoluteModeAlarm != null)
                {
                    // Every absolute level whose threshold the value strictly exceeds counts. A
                    // Danger level ends evaluation; any other level's ID is collected. Example:
                    // with a warning at 50 and danger at 80 in that order, 60 collects the
                    // warning, and 85 collects it and then ends on Danger.
                    for (int j = 0; j < AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels.Count; j++)
                    {
                        if (TriggeredValue > AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ThresholdValue)
                        {
                            // If Danger Level, Exit the iteration
                            if (AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID == ((int)AlarmBusinessLogic.AlarmLevels.Danger))
                            {
                                Exit = true;    // Exit the Iteration
                                break;
                            }
                            else
                            {
                                // Record all warning alarms.
                                LevelList.Add(Convert.ToInt32(AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID));
                            }
                        }
                    }
                }
                //*************** Absolute Mode Check End ***************

                #endregion

                #region Relative Mode Alarm Processing

                //*************** Relative Mode Check Start ***************
                if (Exit)
                {
                    break;
                }
                // Relative mode compares against a reference chosen by Mode: a stored reference
                // value, the previous measurement's value for MaximumValue, or the first
                // measurement's value for StartingValue.
                if (AttachedAlarms[i].RelativeModeAlarm != null)
                {
                    double? ReferenceValue = null, DangerDifferenceValue = null, WarningDifferenceValue = null;

                    //Get the reference value
                    if (AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                    {
                        ReferenceValue = AttachedAlarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                    }
                    else if (AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.MaximumValue)
                    {
                        // MaximumValue takes the previous measurement's value of the triggered
                        // field, as the code stands.
                        ReferenceValue = PreviousValue;
                    }
                    else if (AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                    {
                        ReferenceValue = FirstValue;
                    }

                    // If ReferenceValue is NULL, Either we don't have previous measurement or any other measurement.
                    // In that case Alarm Program should Set normal mode.
                    // In case this is an old measurement (First Measurement), Don't do the relative mode check.

                    if (ReferenceValue != null)
                    {
                        // Each relative level is tested in turn; any Danger ends the whole
                        // evaluation.
                        for (int j = 0; j < AttachedAlarms[i].RelativeModeAlarm.RelativeLevels.Count; j++)
                        {
                            double? DangerDifference, WarningDifference;

                            // For mass-flow, RPM and temperature alarm sensors the differences are
                            // percentages of the reference; for every other sensor they are
                            // absolute amounts. Example: reference 1000 with danger 20 and warning
                            // 10 gives 200 and 100.
                            if (AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow || AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM || AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                            {
                                DangerDifference = ReferenceValue * AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference / 100;
                                WarningDifference = ReferenceValue * AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference / 100;
                            }
                            else
                            {
                                DangerDifference = AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                WarningDifference = AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                            }

                            // GrowingUp is Danger above the reference plus |danger difference|,
                            // otherwise Warning above the reference plus |warning difference|,
                            // both strict. With the numbers above, 1150 is a Warning, 1250 is
                            // Danger and exactly 1100 adds nothing.
                            if (AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                            {
                                double DbNdiff = Math.Abs((double)DangerDifference);
                                if ((ReferenceValue + DbNdiff) < TriggeredValue)
                                {
                                    Exit = true;    // Exit the Iteration
                                    break;
                                }
                                else
                                {
                                    DbNdiff = Math.Abs((double)WarningDifference);
                                    if ((ReferenceValue + DbNdiff) < TriggeredValue)
                                    {
                                        LevelList.Add(((int)AlarmBusinessLogic.AlarmLevels.Warning));
                                    }
                                }
                            }
                            else if (AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                            {
                                // GrowingDown mirrors this below the reference: with the same
                                // numbers, 850 is a Warning and 750 is Danger.
                                if ((ReferenceValue - Math.Abs((double)DangerDifference)) > TriggeredValue)
                                {
                                    Exit = true;    // Exit the Iteration
                                    break;
                                }
                                else
                                {
                                    if ((ReferenceValue - Math.Abs((double)WarningDifference)) > TriggeredValue)
                                    {
                                        LevelList.Add(((int)AlarmBusinessLogic.AlarmLevels.Warning));
                                    }
                                }
                            }
                        }
                    }
                }
                //*************** Relative Mode Check End ***************
                #endregion

                if (Exit)
                {
                    break;
                }
            }
            // Only categories with at least one alarm get a level object.
            if (AttachedAlarms.Count > 0)
            {
                int MaxList = 0;

                // Exit can only have been set by a Danger, so it maps straight to the Danger
                // level.
                if (Exit)
                {
                    MaxList = ((int)AlarmBusinessLogic.AlarmLevels.Danger);
                }
                else if (LevelList.Count == 0)
                {
                    MaxList = ((int)AlarmBusinessLogic.AlarmLevels.Normal);
                }
                else
                {
                    // The highest collected level ID wins, starting from 0.
                    for (int i = 0; i < LevelList.Count; i++)
                    {
                        if (LevelList[i] > MaxList)
                            MaxList = LevelList[i];
                    }
                }

                // The numeric ID is resolved to an AlarmLevel object through AlarmBusinessLogic.
                return AlarmBL.RetrieveAlarmLevel(MaxList);
            }
            else
            {
                // No attached alarms: the measurement gets no level, and the view builders then
                // leave its icon and level name empty.
                return null;
            }
        }

        /// <summary>
        /// This function adds Count random measurements for the given sensor.
        /// </summary>
        /// <param name="CurrentSensor"></param>
        private void RandomBaseMeasurement(Sensor.Sensor CurrentSensor, int Count, bool IsTempreture)
        {
            // Test-data helper. It creates Count base measurements stamped with the current time,
            // random prime values from 0 to 100 rounded to two decimals and operator 1. Each goes
            // through SaveMeasurement, so validation and unit conversion apply as for real input.
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();

            Random Rand = new Random();
            for (int i = 0; i < Count; i++)
            {
                MeasurementBase Measurement = new MeasurementBase();

                // Set common values
                Measurement.CategoryID = _CategoryID;
                Measurement.MeasuredDateTime = System.DateTime.Now;
                Measurement.IsManuallyEntered = true;
                Measurement.Sensor = CurrentSensor;
                Measurement.MeasuredPrimeValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.Operator = OperatorBL.RetrieveOperator(1);

                // Result is not checked; a rejected measurement is simply skipped.
                SaveMeasurement(Measurement);
            }
        }

        /// <summary>
        /// This function adds Count random measurements for the given sensor.
        /// </summary>
        /// <param name="CurrentSensor"></param>
        private void RandomBasicMeasurement(Sensor.Sensor CurrentSensor, int Count)
        {
            // Basic test data is spread backwards in weekly steps: i = 0 is now, i = 1 seven days
            // earlier, and so on.
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();

            Random Rand = new Random();
            for (int i = 0; i < Count; i++)
            {
                BasicMeasurement Measurement = new BasicMeasurement();

                // Set common values
                Measurement.CategoryID = _CategoryID;
                TimeSpan Days = new TimeSpan(i * 7, 0, 0, 0);
                Measurement.MeasuredDateTime = System.DateTime.Now.Subtract(Days);
                Measurement.IsManuallyEntered = true;
                Measurement.Sensor = CurrentSensor;
                Measurement.MeasuredPrimeValue = Math.Round(Rand.NextDouble() * 100, 2);
                // Peak gets its own random value, independent of the prime value.
                Measurement.MeasuredPeakValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.Operator = OperatorBL.RetrieveOperator(1);

                SaveMeasurement(Measurement);
            }
        }

        /// <summary>
        /// This function adds Count random measurements for the given sensor.
        /// </summary>
        /// <param name="CurrentSensor"></param>
        private void RandomExtendedMeasurement(Sensor.Sensor CurrentSensor, int Count)
        {
            // Extended test data carries no wave file, so validation always passes for it.
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();

            //Adding Measurements
            Random Rand = new Random();
            for (int i = 0; i < Count; i++)
            {
                ExtendedMeasurement Measurement = new ExtendedMeasurement();

                // Set common values
                Measurement.CategoryID = _CategoryID;
                Measurement.MeasuredDateTime = System.DateTime.Now;
                Measurement.IsManuallyEntered = true;
                Measurement.Sensor = CurrentSensor;
                Measurement.MeasuredPrimeValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.MeasuredPeakValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.Operator = OperatorBL.RetrieveOperator(1);

                SaveMeasurement(Measurement);
            }
        }

        /// <summary>
        /// This function adds Count random measurements for the given sensor.
        /// </summary>
        /// <param name="CurrentSensor"></param>
        private void RandomAcceleroStaticMeasurement(Sensor.Sensor CurrentSensor, int Count)
        {
            // Static accelerometer test data is spread weekly like the basic data, with random
            // prime, real peak and speed values.
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();

            Random Rand = new Random();
            for (int i = 0; i < Count; i++)
            {
                AcceleroStaticMeasurement Measurement = new AcceleroStaticMeasurement();

                // Set common values
                Measurement.CategoryID = _CategoryID;
                TimeSpan Days = new TimeSpan(i * 7, 0, 0, 0);
                Measurement.MeasuredDateTime = System.DateTime.Now.Subtract(Days);
                Measurement.IsManuallyEntered = true;
                Measurement.Sensor = CurrentSensor;
                Measurement.MeasuredPrimeValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.RealPeakValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.Speed = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.Operator = OperatorBL.RetrieveOperator(1);

                SaveMeasurement(Measurement);
            }
        }

        /// <summary>
        /// This function adds Count random measurements for the given sensor.
        /// </summary>
        /// <param name="CurrentSensor"></param>
        private void RandomAcceleroDynamicMeasurement(Sensor.Sensor CurrentSensor, int Count)
        {
            // Dynamic accelerometer test data carries no wave file and uses the current time for
            // every entry.
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();

            Random Rand = new Random();
            for (int i = 0; i < Count; i++)
            {
                AcceleroDynamicMeasurement Measurement = new AcceleroDynamicMeasurement();

                // Set common values
                Measurement.CategoryID = _CategoryID;
                Measurement.MeasuredDateTime = System.DateTime.Now;
                Measurement.IsManuallyEntered = true;
                Measurement.Sensor = CurrentSensor;
                Measurement.MeasuredPrimeValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.RealPeakValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.Operator = OperatorBL.RetrieveOperator(1);

                SaveMeasurement(Measurement);
            }
        }

        /// <summary>
        /// This function adds Count random measurements for the given sensor.
        /// </summary>
        /// <param name="CurrentSensor"></param>
        private void RandomHumidityMeasurement(Sensor.Sensor CurrentSensor, int Count)
        {
            // Humidity test data fills the prime value and relative humidity with independent
            // random values.
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();

            Random Rand = new Random();
            for (int i = 0; i < Count; i++)
            {
                HumidityMeasurement Measurement = new HumidityMeasurement();

                // Set common values
                Measurement.CategoryID = _CategoryID;
                Measurement.MeasuredDateTime = System.DateTime.Now;
                Measurement.IsManuallyEntered = true;
                Measurement.Sensor = CurrentSensor;
                Measurement.MeasuredPrimeValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.MeasuredRelativeHumidityValue = Math.Round(Rand.NextDouble() * 100, 2);
                Measurement.Operator = OperatorBL.RetrieveOperator(1);

                SaveMeasurement(Measurement);
            }
        }

        /// <summary>
        /// This function adds Count random measurements for the given sensor according to the current type.
        /// </summary>
        /// <param name="CurrentSensor"></param>
        public bool RandomMeasurement(Sensor.Sensor CurrentSensor, int Count)
        {
            // Dispatches on _CurrentType. Unlisted groups add nothing, and true is returned in
            // every case.
            switch (_CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    RandomBasicMeasurement(CurrentSensor, Count);
                    break;

                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    RandomHumidityMeasurement(CurrentSensor, Count);
                    break;
                
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    RandomAcceleroStaticMeasurement(CurrentSensor, Count);
                    break;

                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    RandomExtendedMeasurement(CurrentSensor, Count);
                    break;

                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    RandomAcceleroDynamicMeasurement(CurrentSensor, Count);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    RandomBaseMeasurement(CurrentSensor, Count, true);
                    break;

                case SensorBusinessLogic.SensorGroups.RPM:
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    RandomBaseMeasurement(CurrentSensor, Count, false);
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// Retrieves new measurements from the database
        /// </summary>
        private void RetrieveAllMeasurements()
        {
            // Full cache load. It replaces both static lists, then loads measurements and builds
            // views for the current database root and then the rescue root, each only when its ID
            // is set. Views are built from that root's list only.
            try
            {
                _Measurements = new List<MeasurementBase>();
                _MeasurementViews = new List<MeasurementView>();

                if (BLShared.CurrentDatabaseID != null)
                {
                    // Walking a root resets this instance's category and group for each category,
                    // so afterwards the instance no longer describes one category.
                    List<MeasurementBase> _List = RetrieveAllMeasurements((int)BLShared.CurrentDatabaseID);
                    _Measurements.AddRange(_List);
                    _MeasurementViews.AddRange(GetAllMeasurementViews(_List, (int)BLShared.CurrentDatabaseID));
                }

                if (BLShared.RescueDatabaseID != null)
                {
                    List<MeasurementBase> _List = RetrieveAllMeasurements((int)BLShared.RescueDatabaseID);
                    _Measurements.AddRange(_List);
                    _MeasurementViews.AddRange(GetAllMeasurementViews(_List, (int)BLShared.RescueDatabaseID));
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "RetrieveMeasurements()");
            }
        }

        /// <summary>
        /// This function will retrive Full Measurements From the Node (Get all the Sub Node Measurements)
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        private List<MeasurementBase> RetrieveAllMeasurements(int NodeID)
        {
            // Gathers every measurement under NodeID. For each category below it, the instance's
            // category and group are set, and RetrieveMeasurements loads operator, alarm-level and
            // wave-file details but not the wave data.
            try
            {
                List<MeasurementBase> Measurements = new List<MeasurementBase>();

                List<CategoryView> CatListing = NodeBusinessLogic.RetrieveCategories(NodeID);
                for (int Count = 0; Count < CatListing.Count; Count++)
                {
                    _CategoryID = CatListing[Count].NodeID;
                    _CurrentType = CatListing[Count].CategorySensor.SensorGroupType;
                    Measurements.AddRange(RetrieveMeasurements(true, true, true, false));
                }

                return Measurements;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "RetrieveMeasurements(int DatabaseID)");
            }
        }


        /// <summary>
        /// Applies the measurement-parameter settings to a list. First an optional sensor filter
        /// keeps measurements whose sensor SoftID is listed. Then MeasureLimitType decides: All
        /// keeps everything, Most_Recent keeps the newest N per category, Date_Range an inclusive
        /// day range, and From_Event everything on or after the day of an event on NodeID. Any
        /// other limit type returns an empty list.
        /// </summary>
        static List<MeasurementBase> FilterMeasurements(List<MeasurementBase> MeasureList, int NodeID)
        {
            try
            {
                List<MeasurementBase> Measurements = new List<MeasurementBase>();

                MeasurementParameter.MesParaBusinessLogic ParameterBL = new MeasurementParameter.MesParaBusinessLogic();

                MeasurementParameter.MeasurementParameter _Parameter = ParameterBL.RetrieveMeasurementParameter();
                var _FilterMeasurements = from m in MeasureList
                                        select m;
                // Selected restricts by sensor; any other sensor-limit setting keeps every sensor.
                if (_Parameter.SensorLimitType == MesParaBusinessLogic.SensorLimits.Selected)
                {
                    _FilterMeasurements = from m in MeasureList
                                            where _Parameter.SensorLimit.Contains(m.Sensor.SoftID)
                                            select m;
                }

                List<MeasurementBase> _Lst = new List<MeasurementBase>();
                foreach (MeasurementBase m in _FilterMeasurements)
                {
                    _Lst.Add(m);
                }

                if (_Parameter.MeasureLimitType == MesParaBusinessLogic.MeasurementLimits.All)
                {
                    Measurements.AddRange(_Lst);
                }
                else
                {
                    if (_Parameter.MeasureLimitType == MesParaBusinessLogic.MeasurementLimits.Most_Recent)
                    {
                        int _Limit = Convert.ToInt32(_Parameter.MeasureLimit);

                        // Sorted newest first and then grouped by category, so Take keeps each
                        // category's newest N. Example: MeasureLimit 3 with two categories of five
                        // readings each yields six measurements.
                        var _Categories = from m in (from ms in _Lst orderby ms.MeasuredDateTime descending select ms)
                                          group m by m.CategoryID
                                              into mg
                                              select mg.Take(_Limit);
                        foreach (var Measurement in _Categories)
                        {
                            foreach (MeasurementBase m2 in Measurement)
                            {
                                Measurements.Add(m2);
                            }
                        }
                    }
                    else if (_Parameter.MeasureLimitType == MesParaBusinessLogic.MeasurementLimits.Date_Range)
                    {
                        // MeasureLimit holds two dates separated by its first comma, parsed with
                        // Convert.ToDateTime in the current culture. A value without a comma
                        // throws and is wrapped below.
                        DateTime _FromDate = Convert.ToDateTime(_Parameter.MeasureLimit.Substring(0, _Parameter.MeasureLimit.IndexOf(",")));
                        DateTime _ToDate = Convert.ToDateTime(_Parameter.MeasureLimit.Substring(_Parameter.MeasureLimit.IndexOf(",") + 1));

                        // Whole days on both ends are included, so times of day do not matter.
                        var _MeasurementList = from m in _Lst
                                               where m.MeasuredDateTime.Date >= _FromDate.Date && m.MeasuredDateTime.Date <= _ToDate.Date
                                               select m;

                        foreach (MeasurementBase m in _MeasurementList)
                        {
                            Measurements.Add(m);
                        }
                    }
                    else if (_Parameter.MeasureLimitType == MesParaBusinessLogic.MeasurementLimits.From_Event)
                    {
                        // MeasureLimit holds an event ID. When the node is not a TreeNodeView or
                        // has no such event, nothing is kept.
                        TreeNodeView _CurrentNode = NodeDataAccess.TreeNodes[NodeID] as TreeNodeView;
                        if (_CurrentNode != null)
                        {
                            Event.Event _Event = _CurrentNode.FindEvent(Convert.ToInt32(_Parameter.MeasureLimit));
                            if (_Event != null)
                            {
                                var _MeasurementList = from m in _Lst
                                                       where m.MeasuredDateTime.Date >= _Event.EventDateTime.Date
                                                       select m;

                                foreach (MeasurementBase m in _MeasurementList)
                                {
                                    Measurements.Add(m);
                                }
                            }
                        }
                    }
                }
                return Measurements;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "List<MeasurementBase> FilterMeasurements(int NodeID)");
            }
        }

        /// <summary>
        /// Reads the view cache, which must already be loaded. Returns the first cached view for
        /// each category under NodeID, in category order, and skips categories without a view.
        /// </summary>
        static List<MeasurementView> GetMeasurementViews(int NodeID)
        {
            List<CategoryView> _CategoryList = NodeBusinessLogic.RetrieveCategories(NodeID);

            List<string> _Ids = new List<string>();
            List<MeasurementView> CurrentMeasurementViews = new List<MeasurementView>();
            for (int i = 0; i < _CategoryList.Count; i++)
            {
                _Ids.Add(_CategoryList[i].NodeID.ToString());
                int Count;
                for (Count = 0; Count < _MeasurementViews.Count; Count++)
                {
                    if (_MeasurementViews[Count].CategoryID == _CategoryList[i].NodeID)
                    {
                        CurrentMeasurementViews.Add(_MeasurementViews[Count]);
                        break;
                    }
                }
            }
            return CurrentMeasurementViews;
        }

        /// <summary>
        /// Builds one MeasurementView per category under NodeID from the filtered list. Each view
        /// holds the category ID, its full path name and the category's measurements newest first,
        /// converted to the typed view list for its sensor group. Categories with an unlisted group
        /// get a view without a measurement list.
        /// </summary>
        List<MeasurementView> GetAllMeasurementViews(List<MeasurementBase> List, int NodeID)
        {
            try
            {
                List<MeasurementBase> Measurements = FilterMeasurements(List, NodeID);

                List<MeasurementView> _AllViews = new List<MeasurementView>();

                List<CategoryView> CatListing = NodeBusinessLogic.RetrieveCategories(NodeID);
                for (int Count = 0; Count < CatListing.Count; Count++)
                {
                    MeasurementView _MesView = new MeasurementView();
                    _MesView.CategoryID = CatListing[Count].NodeID;
                    // Full path of the category, the same text RefreshMeasurementViewFullPath
                    // writes later.
                    _MesView.CategoryName = NodeBusinessLogic.RetrieveFullPath((int)CatListing[Count].NodeID, true);

                    var MesList = from m in Measurements
                                  where m.CategoryID == CatListing[Count].NodeID
                                  orderby m.MeasuredDateTime descending
                                  select m;

                    // Each group fills a different list property of the MeasurementView; the
                    // others stay unset.
                    switch (CatListing[Count].CategorySensor.SensorGroupType)
                    {
                        case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                        case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                            List<BasicMeasurement> _Mes = new List<BasicMeasurement>();
                            foreach (MeasurementBase m in MesList)
                            {
                                _Mes.Add(m as BasicMeasurement);
                            }
                
                            _MesView.BasicFullMeasureViewList = GetBasicFullMeasureViews(_Mes);
                            break;

                        case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                            List<AcceleroStaticMeasurement> _Mes2 = new List<AcceleroStaticMeasurement>();
                            foreach (MeasurementBase m in MesList)
                            {
                                _Mes2.Add(m as AcceleroStaticMeasurement);
                            }
                            _MesView.BasicFullAcceleroViewList = GetAcceleroStaticFullMeasureViews(_Mes2);
                            break;

                        case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                            List<HumidityMeasurement> _Mes3 = new List<HumidityMeasurement>();
                            foreach (MeasurementBase m in MesList)
                            {
                                _Mes3.Add(m as HumidityMeasurement);
                            }
                            _MesView.BasicFullHumidityViewList = GetHumidityFullMeasureViews(_Mes3);
                            break;

                        case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                            List<ExtendedMeasurement> _Mes4 = new List<ExtendedMeasurement>();
                            foreach (MeasurementBase m in MesList)
                            {
                                _Mes4.Add(m as ExtendedMeasurement);
                            }
                            _MesView.ExtMeasureViewList = GetExtendedMeasureViews(_Mes4);
                            break;

                        case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                            List<AcceleroDynamicMeasurement> _Mes5 = new List<AcceleroDynamicMeasurement>();
                            foreach (MeasurementBase m in MesList)
                            {
                                _Mes5.Add(m as AcceleroDynamicMeasurement);
                            }
                            _MesView.AcceleroDynamicMeasureViewList = GetAcceleroDynamicMeasureViews(_Mes5);
                            break;

                        case SensorBusinessLogic.SensorGroups.RPM:
                            List<RPMMeasurement> _Mes6 = new List<RPMMeasurement>();
                            foreach (MeasurementBase m in MesList)
                            {
                                _Mes6.Add(m as RPMMeasurement);
                            }
                            _MesView.RPMFullViewList = GetRPMFullMeasureViews(_Mes6);
                            break;
                            
                        case SensorBusinessLogic.SensorGroups.Tempreture:
                            List<TemperatureMeasurement> _Mes7 = new List<TemperatureMeasurement>();
                            foreach (MeasurementBase m in MesList)
                            {
                                _Mes7.Add(m as TemperatureMeasurement);
                            }
                            _MesView.TemperatureFullViewList = GetTemperatureFullMeasureViews(_Mes7);
                            break;

                        case SensorBusinessLogic.SensorGroups.MassFlow:
                            List<MFLMeasurement> _Mes8 = new List<MFLMeasurement>();
                            foreach (MeasurementBase m in MesList)
                            {
                                _Mes8.Add(m as MFLMeasurement);
                            }
                            _MesView.MFLFullViewList = GetMFLFullMeasureViews(_Mes8);
                            break;

                    }
                    _AllViews.Add(_MesView);
                }

                return _AllViews;

            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NodeBusinessLogic", "RetrieveAllMeasurementViews()");
            }
        }

        /// <summary>
        /// Generic view rows for base measurements. Temperature prime values are converted to
        /// display units, the alarm level name is shown as stored rather than translated, and
        /// numbers are rounded to two decimals in CurrentCulture.
        /// </summary>
        private static List<BasicMeasureView> GetBasicMeasureViews(List<MeasurementBase> BaseMeasureList)
        {
            List<BasicMeasureView> _ViewList = new List<BasicMeasureView>();
            for (int Count = 0; Count < BaseMeasureList.Count; Count++)
            {
                BasicMeasureView _View = new BasicMeasureView();
                _View.MeasurementID = BaseMeasureList[Count].MeasurementID;
                _View.CategoryID = BaseMeasureList[Count].CategoryID;
                if (BaseMeasureList[Count].MeasurementAlarmLevel != null)
                {
                    _View.AlarmIcon = BaseMeasureList[Count].MeasurementAlarmLevel.LevelColor.ColorIcon.SystemImage;
                    _View.AlarmLevelName = BaseMeasureList[Count].MeasurementAlarmLevel.LevelName;
                }
                _View.SoftID = BaseMeasureList[Count].Sensor.SoftID;
                _View.SensorName = BaseMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = BaseMeasureList[Count].IsManuallyEntered;
                // Date and time use the short patterns of PCCulture, while numbers use
                // CurrentCulture.
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", BaseMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", BaseMeasureList[Count].MeasuredDateTime);

                if (BaseMeasureList[Count].MeasuredPrimeValue != null)
                {
                    if (BaseMeasureList[Count].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        _View.MeasuredPrimeValue = Math.Round(ConvertTemperatureValue(((double)BaseMeasureList[Count].MeasuredPrimeValue), false), 2).ToString(BLShared.CurrentCulture);
                    }
                    else
                    {
                        _View.MeasuredPrimeValue = Math.Round(((double)BaseMeasureList[Count].MeasuredPrimeValue), 2).ToString(BLShared.CurrentCulture);
                    }
                }
                _View.SensorSerial = (double?)BaseMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)BaseMeasureList[Count].InstrumentSerial;

                // DateTime.MinValue is treated as no value and leaves the view field empty.
                if (BaseMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = BaseMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (BaseMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = BaseMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                // Every measurement must carry an Operator and a Sensor, since both are
                // dereferenced without a check.
                _View.OperatorName = BaseMeasureList[Count].Operator.OperatorName;

                _ViewList.Add(_View);
            }
            return _ViewList;
        }

        /// <summary>
        /// Rows for basic ultrasound and acoustic measurements. The alarm level name is translated
        /// through the alarm string resources, values are rounded to two decimals, and sensitivity,
        /// frequencies, record time and sample rate are copied unchanged.
        /// </summary>
        private static List<BasicFullMeasureView> GetBasicFullMeasureViews(List<BasicMeasurement> BasicMeasureList)
        {
            List<BasicFullMeasureView> _ViewList = new List<BasicFullMeasureView>();
            for (int Count = 0; Count < BasicMeasureList.Count; Count++)
            {
                BasicFullMeasureView _View = new BasicFullMeasureView();
                _View.MeasurementID = BasicMeasureList[Count].MeasurementID;
                _View.CategoryID = BasicMeasureList[Count].CategoryID;
                if (BasicMeasureList[Count].MeasurementAlarmLevel != null)
                {
                    _View.AlarmIcon = BasicMeasureList[Count].MeasurementAlarmLevel.LevelColor.ColorIcon.SystemImage;
                    // The stored level name serves as the resource key for the translated text.
                    _View.AlarmLevelName = string.Format(_ResManagerAlarmStrings.GetString(BasicMeasureList[Count].MeasurementAlarmLevel.LevelName, BLShared.CurrentUICulture));
                }
                _View.SoftID = BasicMeasureList[Count].Sensor.SoftID;
                _View.SensorName = BasicMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = BasicMeasureList[Count].IsManuallyEntered;
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", BasicMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", BasicMeasureList[Count].MeasuredDateTime);

                if (BasicMeasureList[Count].MeasuredPrimeValue != null)
                {
                    // Prime value is rounded but not unit-converted for these groups.
                    _View.MeasuredPrimeValue = Math.Round(((double)BasicMeasureList[Count].MeasuredPrimeValue), 2).ToString(BLShared.CurrentCulture);
                }

                if (BasicMeasureList[Count].MeasuredPeakValue != null)
                {
                    if (BasicMeasureList[Count].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        _View.MeasuredPeak = Math.Round(ConvertAccelerationValue(((double)BasicMeasureList[Count].MeasuredPeakValue), false), 2).ToString(BLShared.CurrentCulture);
                    }
                    if (BasicMeasureList[Count].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                    {
                        _View.MeasuredPeak = Math.Round(ConvertTemperatureValue(((double)BasicMeasureList[Count].MeasuredPeakValue), false), 2).ToString(BLShared.CurrentCulture);
                    }
                    else
                    {
                        _View.MeasuredPeak = Math.Round(((double)BasicMeasureList[Count].MeasuredPeakValue), 2).ToString(BLShared.CurrentCulture);
                    }
                }
                if (BasicMeasureList[Count].RealPeakValue != null)
                {
                    _View.MeasuredRealPeak = Math.Round(((double)BasicMeasureList[Count].RealPeakValue), 2).ToString(BLShared.CurrentCulture);
                }

                if (BasicMeasureList[Count].CrestFactor != null)
                {
                    _View.CrestFactor = Math.Round(((double)BasicMeasureList[Count].CrestFactor), 2).ToString(BLShared.CurrentCulture);
                }
                _View.SensorSerial = (double?)BasicMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)BasicMeasureList[Count].InstrumentSerial;

                _View.Sensitivity = BasicMeasureList[Count].Sensitivity;
                _View.ResonantFrequency = BasicMeasureList[Count].ResonantFrequency;
                _View.MixerFrequency = BasicMeasureList[Count].MixerFrequency;

                if (BasicMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = BasicMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (BasicMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = BasicMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                _View.OperatorName = BasicMeasureList[Count].Operator.OperatorName;

                _View.Recordtime = BasicMeasureList[Count].RecordTime;
                _View.Samplerate = BasicMeasureList[Count].Samplerate;


                _ViewList.Add(_View);
            }
            return _ViewList;
        }

        /// <summary>
        /// Rows for static accelerometer measurements. Prime and real peak values are converted to
        /// display acceleration units, and speed to display velocity units; crest factor is only
        /// rounded.
        /// </summary>
        private static List<AcceleroStaticFullMeasureView> GetAcceleroStaticFullMeasureViews(List<AcceleroStaticMeasurement> AcceleroStaticMeasureList)
        {
            List<AcceleroStaticFullMeasureView> _ViewList = new List<AcceleroStaticFullMeasureView>();
            for (int Count = 0; Count < AcceleroStaticMeasureList.Count; Count++)
            {
                AcceleroStaticFullMeasureView _View = new AcceleroStaticFullMeasureView();
                _View.MeasurementID = AcceleroStaticMeasureList[Count].MeasurementID;
                _View.CategoryID = AcceleroStaticMeasureList[Count].CategoryID;
                if (AcceleroStaticMeasureList[Count].MeasurementAlarmLevel != null)
                {
                    _View.AlarmIcon = AcceleroStaticMeasureList[Count].MeasurementAlarmLevel.LevelColor.ColorIcon.SystemImage;
                    _View.AlarmLevelName = string.Format(_ResManagerAlarmStrings.GetString(AcceleroStaticMeasureList[Count].MeasurementAlarmLevel.LevelName, BLShared.CurrentUICulture));
                }
                _View.SoftID = AcceleroStaticMeasureList[Count].Sensor.SoftID;
                _View.SensorName = AcceleroStaticMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = AcceleroStaticMeasureList[Count].IsManuallyEntered;
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", AcceleroStaticMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", AcceleroStaticMeasureList[Count].MeasuredDateTime);

                if (AcceleroStaticMeasureList[Count].MeasuredPrimeValue != null)
                {
                    _View.MeasuredPrimeValue = Math.Round(ConvertAccelerationValue(((double)AcceleroStaticMeasureList[Count].MeasuredPrimeValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (AcceleroStaticMeasureList[Count].RealPeakValue != null)
                {
                    _View.MeasuredRealPeak = Math.Round(ConvertAccelerationValue(((double)AcceleroStaticMeasureList[Count].RealPeakValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (AcceleroStaticMeasureList[Count].Speed != null)
                {
                    _View.Speed = Math.Round(ConvertVelocityValue(((double)AcceleroStaticMeasureList[Count].Speed), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (AcceleroStaticMeasureList[Count].CrestFactor != null)
                {
                    _View.CrestFactor = Math.Round(((double)AcceleroStaticMeasureList[Count].CrestFactor), 2).ToString(BLShared.CurrentCulture);
                }
                _View.SensorSerial = (double?)AcceleroStaticMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)AcceleroStaticMeasureList[Count].InstrumentSerial;

                _View.Sensitivity = AcceleroStaticMeasureList[Count].Sensitivity;
                _View.ResonantFrequency = AcceleroStaticMeasureList[Count].ResonantFrequency;
                _View.MixerFrequency = AcceleroStaticMeasureList[Count].MixerFrequency;
                // Record time and sample rate are copied as stored.
                _View.Recordtime = AcceleroStaticMeasureList[Count].RecordTime;
                _View.Samplerate = AcceleroStaticMeasureList[Count].Samplerate;

                if (AcceleroStaticMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = AcceleroStaticMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (AcceleroStaticMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = AcceleroStaticMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                _View.OperatorName = AcceleroStaticMeasureList[Count].Operator.OperatorName;


                _ViewList.Add(_View);
            }
            return _ViewList;
        }

        /// <summary>
        /// RPM rows show the prime value as stored, rounded to two decimals.
        /// </summary>
        private static List<RPMFullMeasureView> GetRPMFullMeasureViews(List<RPMMeasurement> RPMMeasureList)
        {
            List<RPMFullMeasureView> _ViewList = new List<RPMFullMeasureView>();
            for (int Count = 0; Count < RPMMeasureList.Count; Count++)
            {
                RPMFullMeasureView _View = new RPMFullMeasureView();
                _View.MeasurementID = RPMMeasureList[Count].MeasurementID;
                _View.CategoryID = RPMMeasureList[Count].CategoryID;
                if (RPMMeasureList[Count].MeasurementAlarmLevel != null)
                {
                    _View.AlarmIcon = RPMMeasureList[Count].MeasurementAlarmLevel.LevelColor.ColorIcon.SystemImage;
                    _View.AlarmLevelName = string.Format(_ResManagerAlarmStrings.GetString(RPMMeasureList[Count].MeasurementAlarmLevel.LevelName, BLShared.CurrentUICulture));
                }
                _View.SoftID = RPMMeasureList[Count].Sensor.SoftID;
                _View.SensorName = RPMMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = RPMMeasureList[Count].IsManuallyEntered;
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", RPMMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", RPMMeasureList[Count].MeasuredDateTime);

                if (RPMMeasureList[Count].MeasuredPrimeValue != null)
                {
                    _View.MeasuredPrimeValue = Math.Round(((double)RPMMeasureList[Count].MeasuredPrimeValue), 2).ToString(BLShared.CurrentCulture);
                }

                _View.SensorSerial = (double?)RPMMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)RPMMeasureList[Count].InstrumentSerial;

                if (RPMMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = RPMMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (RPMMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = RPMMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                _View.OperatorName = RPMMeasureList[Count].Operator.OperatorName;


                _ViewList.Add(_View);
            }
            return _ViewList;

        }

        /// <summary>
        /// Mass-flow rows follow the RPM layout with the MFL view type.
        /// </summary>
        private static List<MFLFullMeasureView> GetMFLFullMeasureViews(List<MFLMeasurement> MFLMeasureList)
        {
            List<MFLFullMeasureView> _ViewList = new List<MFLFullMeasureView>();
            for (int Count = 0; Count < MFLMeasureList.Count; Count++)
            {
                MFLFullMeasureView _View = new MFLFullMeasureView();
                _View.MeasurementID = MFLMeasureList[Count].MeasurementID;
                _View.CategoryID = MFLMeasureList[Count].CategoryID;
                if (MFLMeasureList[Count].MeasurementAlarmLevel != null)
                {
                    _View.AlarmIcon = MFLMeasureList[Count].MeasurementAlarmLevel.LevelColor.ColorIcon.SystemImage;
                    _View.AlarmLevelName = string.Format(_ResManagerAlarmStrings.GetString(MFLMeasureList[Count].MeasurementAlarmLevel.LevelName, BLShared.CurrentUICulture));
                }
                _View.SoftID = MFLMeasureList[Count].Sensor.SoftID;
                _View.SensorName = MFLMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = MFLMeasureList[Count].IsManuallyEntered;
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", MFLMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", MFLMeasureList[Count].MeasuredDateTime);

                if (MFLMeasureList[Count].MeasuredPrimeValue != null)
                {
                    _View.MeasuredPrimeValue = Math.Round(((double)MFLMeasureList[Count].MeasuredPrimeValue), 2).ToString(BLShared.CurrentCulture);
                }

                _View.SensorSerial = (double?)MFLMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)MFLMeasureList[Count].InstrumentSerial;

                if (MFLMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = MFLMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (MFLMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = MFLMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                _View.OperatorName = MFLMeasureList[Count].Operator.OperatorName;
                

                _ViewList.Add(_View);
            }
            return _ViewList;
        }

        /// <summary>
        /// Temperature rows convert the prime value to display units; emissivity is only rounded.
        /// </summary>
        private static List<TemperatureFullMeasureView> GetTemperatureFullMeasureViews(List<TemperatureMeasurement> TemperatureMeasureList)
        {
            List<TemperatureFullMeasureView> _ViewList = new List<TemperatureFullMeasureView>();
            for (int Count = 0; Count < TemperatureMeasureList.Count; Count++)
            {
                TemperatureFullMeasureView _View = new TemperatureFullMeasureView();
                _View.MeasurementID = TemperatureMeasureList[Count].MeasurementID;
                _View.CategoryID = TemperatureMeasureList[Count].CategoryID;
                if (TemperatureMeasureList[Count].MeasurementAlarmLevel != null)
                {
                    _View.AlarmIcon = TemperatureMeasureList[Count].MeasurementAlarmLevel.LevelColor.ColorIcon.SystemImage;
                    _View.AlarmLevelName = string.Format(_ResManagerAlarmStrings.GetString(TemperatureMeasureList[Count].MeasurementAlarmLevel.LevelName, BLShared.CurrentUICulture));
                }
                _View.SoftID = TemperatureMeasureList[Count].Sensor.SoftID;
                _View.SensorName = TemperatureMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = TemperatureMeasureList[Count].IsManuallyEntered;
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", TemperatureMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", TemperatureMeasureList[Count].MeasuredDateTime);

                if (TemperatureMeasureList[Count].MeasuredPrimeValue != null)
                {
                    _View.MeasuredPrimeValue = Math.Round(ConvertTemperatureValue(((double)TemperatureMeasureList[Count].MeasuredPrimeValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (TemperatureMeasureList[Count].Emissivity != null)
                {
                    _View.Emissivity = Math.Round(((double)TemperatureMeasureList[Count].Emissivity), 2).ToString(BLShared.CurrentCulture);
                }
                _View.SensorSerial = (double?)TemperatureMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)TemperatureMeasureList[Count].InstrumentSerial;

                if (TemperatureMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = TemperatureMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (TemperatureMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = TemperatureMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                _View.OperatorName = TemperatureMeasureList[Count].Operator.OperatorName;
                

                _ViewList.Add(_View);
            }
            return _ViewList;
        }

        /// <summary>
        /// Dry and dew-point values are both converted with the temperature helper for display;
        /// relative humidity is only rounded.
        /// </summary>
        private static List<HumidityFullMeasureView> GetHumidityFullMeasureViews(List<HumidityMeasurement> HumidityMeasureList)
        {
            List<HumidityFullMeasureView> _ViewList = new List<HumidityFullMeasureView>();
            for (int Count = 0; Count < HumidityMeasureList.Count; Count++)
            {
                HumidityFullMeasureView _View = new HumidityFullMeasureView();
                _View.MeasurementID = HumidityMeasureList[Count].MeasurementID;
                _View.CategoryID = HumidityMeasureList[Count].CategoryID;
                if (HumidityMeasureList[Count].MeasurementAlarmLevel != null)
                {
                    _View.AlarmIcon = HumidityMeasureList[Count].MeasurementAlarmLevel.LevelColor.ColorIcon.SystemImage;
                    _View.AlarmLevelName = string.Format(_ResManagerAlarmStrings.GetString(HumidityMeasureList[Count].MeasurementAlarmLevel.LevelName, BLShared.CurrentUICulture));
                }
                _View.SoftID = HumidityMeasureList[Count].Sensor.SoftID;
                _View.SensorName = HumidityMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = HumidityMeasureList[Count].IsManuallyEntered;
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", HumidityMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", HumidityMeasureList[Count].MeasuredDateTime);

                if (HumidityMeasureList[Count].MeasuredPrimeValue != null)
                {
                    _View.MeasuredPrimeValue = Math.Round(ConvertTemperatureValue(((double)HumidityMeasureList[Count].MeasuredPrimeValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (HumidityMeasureList[Count].DewPointValue != null)
                {
                    _View.DewPointValue = Math.Round(ConvertTemperatureValue(((double)HumidityMeasureList[Count].DewPointValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (HumidityMeasureList[Count].MeasuredRelativeHumidityValue != null)
                {
                    _View.MeasuredRelativeHumidityValue = Math.Round(((double)HumidityMeasureList[Count].MeasuredRelativeHumidityValue), 2).ToString(BLShared.CurrentCulture);
                }
                _View.SensorSerial = (double?)HumidityMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)HumidityMeasureList[Count].InstrumentSerial;

                if (HumidityMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = HumidityMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (HumidityMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = HumidityMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                _View.OperatorName = HumidityMeasureList[Count].Operator.OperatorName;
                

                _ViewList.Add(_View);
            }
            return _ViewList;
        }

        /// <summary>
        /// Extended rows carry no alarm level. When a wave file is attached, its length in seconds
        /// is samples times bytes per sample divided by bytes per second.
        /// </summary>
        private static List<ExtMeasureView> GetExtendedMeasureViews(List<ExtendedMeasurement> ExtendedMeasureList)
        {
            List<ExtMeasureView> _ViewList = new List<ExtMeasureView>();
            for (int Count = 0; Count < ExtendedMeasureList.Count; Count++)
            {
                ExtMeasureView _View = new ExtMeasureView();
                _View.MeasurementID = ExtendedMeasureList[Count].MeasurementID;
                _View.CategoryID = ExtendedMeasureList[Count].CategoryID;
                _View.SoftID = ExtendedMeasureList[Count].Sensor.SoftID;
                _View.SensorName = ExtendedMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = ExtendedMeasureList[Count].IsManuallyEntered;
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", ExtendedMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", ExtendedMeasureList[Count].MeasuredDateTime);

                if (ExtendedMeasureList[Count].AttachedWaveFile != null)
                {
                    int? SampleRate = ExtendedMeasureList[Count].AttachedWaveFile.SampleRate;
                    int? BitsPerSample = ExtendedMeasureList[Count].AttachedWaveFile.BitsPerSample;
                    // Example: 88200 samples of 16 bits at 44100 Hz give 44100 × 16 / 8 = 88200
                    // bytes per second, and 88200 × 2 / 88200 = 2.00 seconds.
                    int? Result = SampleRate * BitsPerSample;
                    int? tempResult = Result / 8;
                    double Divide = Convert.ToDouble(tempResult);
                    _View.LengthInSeconds = Math.Round(Convert.ToDouble((ExtendedMeasureList[Count].AttachedWaveFile.NumberOfSamples * (ExtendedMeasureList[Count].AttachedWaveFile.BitsPerSample / 8)) / Divide), 2);
                    // Wave name, sample count, rate and bit depth are copied for display only when
                    // a wave file is attached.
                    _View.WaveFileName = ExtendedMeasureList[Count].AttachedWaveFile.WaveFileName;
                    _View.NoOfSamples = ExtendedMeasureList[Count].AttachedWaveFile.NumberOfSamples;
                    _View.SampleRate = ExtendedMeasureList[Count].AttachedWaveFile.SampleRate;
                    _View.BitsPerSample = ExtendedMeasureList[Count].AttachedWaveFile.BitsPerSample;
                }

                _View.SensorSerial = (double?)ExtendedMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)ExtendedMeasureList[Count].InstrumentSerial;

                _View.Sensitivity = ExtendedMeasureList[Count].Sensitivity;
                _View.ResonantFrequency = ExtendedMeasureList[Count].ResonantFrequency;
                _View.MixerFrequency = ExtendedMeasureList[Count].MixerFrequency;

                if (ExtendedMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = ExtendedMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (ExtendedMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = ExtendedMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                _View.OperatorName = ExtendedMeasureList[Count].Operator.OperatorName;

                _ViewList.Add(_View);
            }
            return _ViewList;
        }

        /// <summary>
        /// Rows for dynamic accelerometer measurements use the same wave-length arithmetic as the
        /// extended rows and carry no alarm level.
        /// </summary>
        private static List<AcceleroDynamicMeasureView> GetAcceleroDynamicMeasureViews(List<AcceleroDynamicMeasurement> AcceleroDynamicMeasureList)
        {
            List<AcceleroDynamicMeasureView> _ViewList = new List<AcceleroDynamicMeasureView>();
            for (int Count = 0; Count < AcceleroDynamicMeasureList.Count; Count++)
            {
                AcceleroDynamicMeasureView _View = new AcceleroDynamicMeasureView();
                _View.MeasurementID = AcceleroDynamicMeasureList[Count].MeasurementID;
                _View.CategoryID = AcceleroDynamicMeasureList[Count].CategoryID;
                _View.SoftID = AcceleroDynamicMeasureList[Count].Sensor.SoftID;
                _View.SensorName = AcceleroDynamicMeasureList[Count].Sensor.SensorName;
                _View.IsMannual = AcceleroDynamicMeasureList[Count].IsManuallyEntered;
                _View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", AcceleroDynamicMeasureList[Count].MeasuredDateTime);
                _View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", AcceleroDynamicMeasureList[Count].MeasuredDateTime);

                if (AcceleroDynamicMeasureList[Count].AttachedWaveFile != null)
                {
                    int? SampleRate = AcceleroDynamicMeasureList[Count].AttachedWaveFile.SampleRate;
                    int? BitsPerSample = AcceleroDynamicMeasureList[Count].AttachedWaveFile.BitsPerSample;
                    int? Result = SampleRate * BitsPerSample;
                    int? tempResult = Result / 8;
                    double Divide = Convert.ToDouble(tempResult);
                    _View.LengthInSeconds = Math.Round(Convert.ToDouble((AcceleroDynamicMeasureList[Count].AttachedWaveFile.NumberOfSamples * (AcceleroDynamicMeasureList[Count].AttachedWaveFile.BitsPerSample / 8)) / Divide), 2);
                    _View.WaveFileName = AcceleroDynamicMeasureList[Count].AttachedWaveFile.WaveFileName;
                    _View.NoOfSamples = AcceleroDynamicMeasureList[Count].AttachedWaveFile.NumberOfSamples;
                    _View.SampleRate = AcceleroDynamicMeasureList[Count].AttachedWaveFile.SampleRate;
                    _View.BitsPerSample = AcceleroDynamicMeasureList[Count].AttachedWaveFile.BitsPerSample;
                }

                _View.SensorSerial = (double?)AcceleroDynamicMeasureList[Count].SensorSerial;
                _View.InstrumentSerial = (double?)AcceleroDynamicMeasureList[Count].InstrumentSerial;

                _View.Sensitivity = AcceleroDynamicMeasureList[Count].Sensitivity;
                _View.ResonantFrequency = AcceleroDynamicMeasureList[Count].ResonantFrequency;
                _View.MixerFrequency = AcceleroDynamicMeasureList[Count].MixerFrequency;

                if (AcceleroDynamicMeasureList[Count].SensorLCDateTime != DateTime.MinValue)
                {
                    _View.SensorLCDateTime = AcceleroDynamicMeasureList[Count].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                }

                if (AcceleroDynamicMeasureList[Count].InstrumentLCDateTime != DateTime.MinValue)
                {
                    _View.InstrumentLCDateTime = AcceleroDynamicMeasureList[Count].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                }

                _View.OperatorName = AcceleroDynamicMeasureList[Count].Operator.OperatorName;

                _ViewList.Add(_View);
            }
            return _ViewList;
        }

        /// <summary>
        /// Returns the newest measurements across categories. It picks categories by soft ID, or
        /// all under ParentID, reads at most NoOfMeasurements per category through an order-by and
        /// limit clause passed as the filter, then merges, sorts newest first and keeps the first
        /// NoOfMeasurements. Example: a limit of 5 over three categories reads up to 15 rows and
        /// returns the 5 newest. Extended and dynamic groups are not read.
        /// </summary>
        private List<MeasurementBase> GetLastMeasurements(int ParentID, List<string> SoftIDs, int NoOfMeasurements)
        {
            try
            {
                string _OrderBy = string.Empty;

                List<MeasurementBase> _Measurements = new List<MeasurementBase>();

                List<CategoryView> _Categories = new List<CategoryView>();
                if (SoftIDs.Count > 0)
                {
                    _Categories = NodeBusinessLogic.RetrieveCategoriesBySoftIDs(ParentID, SoftIDs);
                }
                else
                {
                    _Categories = NodeBusinessLogic.RetrieveCategories(ParentID);
                }

                // The clause is built from an int and travels in the filter parameter of the
                // data-access calls.
                _OrderBy = " order by mes_datetime desc limit " + NoOfMeasurements.ToString();

                for (int j = 0; j < _Categories.Count; j++)
                {
                    switch (_Categories[j].CategorySensor.SensorGroupType)
                    {
                        case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                            // Operator and alarm details are not requested for these lists.
                            List<BasicMeasurement> UltrasoundBasicMeasureList = _DataAccess.GetUltrasoundBasicMeasurements(Convert.ToInt32(_Categories[j].NodeID), true, false, false, _OrderBy);
                            for (int Count = 0; Count < UltrasoundBasicMeasureList.Count; Count++)
                            {
                                _Measurements.Add(UltrasoundBasicMeasureList[Count]);
                            }
                            break;
                        case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                            List<BasicMeasurement> AcousticBasicMeasureList = _DataAccess.GetAcousticBasicMeasurements(Convert.ToInt32(_Categories[j].NodeID), true, false, false, _OrderBy);
                            for (int Count = 0; Count < AcousticBasicMeasureList.Count; Count++)
                            {
                                _Measurements.Add(AcousticBasicMeasureList[Count]);
                            }
                            break;

                        case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                            List<AcceleroStaticMeasurement> AcceleroStaticMeasureList = _DataAccess.GetAcceleroStaticMeasurements(Convert.ToInt32(_Categories[j].NodeID), true, false, false, _OrderBy);
                            for (int Count = 0; Count < AcceleroStaticMeasureList.Count; Count++)
                            {
                                _Measurements.Add(AcceleroStaticMeasureList[Count]);
                            }
                            break;

                        case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                            List<HumidityMeasurement> HumidityMeasureList = _DataAccess.GetHumidityMeasurements(Convert.ToInt32(_Categories[j].NodeID), true, false, false, _OrderBy);
                            for (int Count = 0; Count < HumidityMeasureList.Count; Count++)
                            {
                                _Measurements.Add(HumidityMeasureList[Count]);
                            }
                            break;

                        case SensorBusinessLogic.SensorGroups.RPM:
                            List<RPMMeasurement> RPMMeasurementList = _DataAccess.GetRPMMeasurements(Convert.ToInt32(_Categories[j].NodeID), true, false, false, _OrderBy);
                            for (int Count = 0; Count < RPMMeasurementList.Count; Count++)
                            {
                                _Measurements.Add(RPMMeasurementList[Count]);
                            }
                            break;

                        case SensorBusinessLogic.SensorGroups.Tempreture:
                            List<TemperatureMeasurement> TemperatureMeasurementList = _DataAccess.GetTemperatureMeasurements(Convert.ToInt32(_Categories[j].NodeID), true, false, false, _OrderBy);
                            for (int Count = 0; Count < TemperatureMeasurementList.Count; Count++)
                            {
                                _Measurements.Add(TemperatureMeasurementList[Count]);
                            }
                            break;

                        case SensorBusinessLogic.SensorGroups.MassFlow:
                            List<MFLMeasurement> MFLMeasurementList = _DataAccess.GetMFLMeasurements(Convert.ToInt32(_Categories[j].NodeID), true, false, false, _OrderBy);
                            for (int Count = 0; Count < MFLMeasurementList.Count; Count++)
                            {
                                _Measurements.Add(MFLMeasurementList[Count]);
                            }
                            break;
                    }
                }

                List<MeasurementBase> _ResultList = new List<MeasurementBase>();

                int _Counter = 0;
                var _ResultMeasurements = from M in _Measurements
                                          orderby M.MeasuredDateTime descending
                                          select M;
                // Stops after NoOfMeasurements items, so a limit of 0 returns an empty list.
                foreach (MeasurementBase _Measure in _ResultMeasurements)
                {
                    if (_Counter >= NoOfMeasurements)
                        break;

                    _ResultList.Add(_Measure);
                    _Counter++;
                }

                return _ResultList;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementDataAccess", "GetLastMeasurements(int ParentID, List<string> SoftIds, int NoOfMeasurements)");
            }
        }

        /// <summary>
        /// This function converts the temperature values according to the Configuration value.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        private static void ConvertTemperatureValue(MeasurementBase CurrentMeasurement, bool InsertToDB)
        {
            try
            {
                // Converts the prime value in place; null stays null.
                if (CurrentMeasurement.MeasuredPrimeValue != null)
                {
                    CurrentMeasurement.MeasuredPrimeValue = ConvertTemperatureValue(Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), InsertToDB);
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertTemperatureValue(MeasurementBase CurrentMeasurement)");
            }
        }
        
        /// <summary>
        /// This function converts the temperature values according to the Configuration value.
        /// </summary>
        /// <param name="Temperature"></param>
        public static double ConvertTemperatureValue(double Temperature, bool InsertToDB)
        {
            // Reads the temperature unit setting on every call. An empty setting, or any unit
            // other than Fahrenheit, returns the value unchanged. With Fahrenheit, the storage
            // direction converts to Celsius and the display direction converts back.
            try
            {
                // Get the measurement Unit value from the configuration table.
                SysConfigBusinessLogic ConfBL = new SysConfigBusinessLogic();
                double ReturnResult = Temperature;
                string TemperatureUnit = ConfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);

                if (TemperatureUnit != string.Empty)
                {
                    // The setting holds the enum's integer value as text; non-numeric text throws
                    // and is wrapped.
                    SensorBusinessLogic.TemparetureUnits TmpMEUnt = (SensorBusinessLogic.TemparetureUnits)Convert.ToInt32(TemperatureUnit);

                    if (InsertToDB && TmpMEUnt == SensorBusinessLogic.TemparetureUnits.Fahrenheit)
                    {
                        ReturnResult = BLShared.ConvertFahrenheitToCelcius(Temperature);
                    }
                    else if (!InsertToDB && TmpMEUnt == SensorBusinessLogic.TemparetureUnits.Fahrenheit)
                    {
                        ReturnResult = BLShared.ConvertCelciusToFahrenheit(Temperature);
                    }
                }
                return ReturnResult;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertTemperatureValue(MeasurementBase CurrentMeasurement)");
            }
        }


        /// <summary>
        /// This function converts the temperature percentage according to the Configuration value.
        /// </summary>
        /// <param name="Percentage"></param>
        public static double ConvertTemperaturePercentage(double Percentage, bool InsertToDB)
        {
            // Scales a percentage by 212/100 toward storage and by 100/212 toward display when
            // Fahrenheit is set; otherwise it is unchanged. Example: 50 becomes 106 on the way in,
            // and 106 returns to 50 on the way out.
            try
            {
                // Get the measurement Unit value from the configuration table.
                SysConfigBusinessLogic ConfBL = new SysConfigBusinessLogic();
                double ReturnResult = Percentage;
                string TemperatureUnit = ConfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);

                if (TemperatureUnit != string.Empty)
                {
                    SensorBusinessLogic.TemparetureUnits TmpMEUnt = (SensorBusinessLogic.TemparetureUnits)Convert.ToInt32(TemperatureUnit);

                    if (InsertToDB && TmpMEUnt == SensorBusinessLogic.TemparetureUnits.Fahrenheit)
                    {
                        ReturnResult = (((Percentage * 212) / 100));
                    }
                    else if (!InsertToDB && TmpMEUnt == SensorBusinessLogic.TemparetureUnits.Fahrenheit)
                    {
                        ReturnResult = (((Percentage * 100) / 212));
                    }
                }
                return ReturnResult;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertTemperatureValue(MeasurementBase CurrentMeasurement)");
            }
        }

        /// <summary>
        /// This function converts the acceleration values according to the Configuration value.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        private static void ConvertAccelerationValue(AcceleroStaticMeasurement CurrentMeasurement, bool InsertToDB)
        {
            try
            {
                // Converts prime and real peak in place; a null measurement or null values are
                // left alone.
                if (CurrentMeasurement != null)
                {
                    if (CurrentMeasurement.MeasuredPrimeValue != null)
                    {
                        CurrentMeasurement.MeasuredPrimeValue = ConvertAccelerationValue(Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), InsertToDB);
                    }

                    if (CurrentMeasurement.RealPeakValue != null)
                    {
                        CurrentMeasurement.RealPeakValue = ConvertAccelerationValue(Convert.ToDouble(CurrentMeasurement.RealPeakValue), InsertToDB);
                    }
                }

            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertAccelerationValue(BasicMeasurement CurrentMeasurement, bool InsertToDB)");
            }
        }

        /// <summary>
        /// This function converts the acceleration values according to the Configuration value.
        /// </summary>
        /// <param name="Acceleration"></param>
        public static double ConvertAccelerationValue(double Acceleration, bool InsertToDB)
        {
            // Toward storage the value is divided by the BLShared factor of the configured unit,
            // and toward display multiplied by it, so a round trip returns the original value. An
            // empty setting or any other unit leaves it unchanged.
            try
            {
                double ReturnResult = Acceleration;

                // Get the measurement Unit value from the configuration table.
                SysConfigBusinessLogic ConfBL = new SysConfigBusinessLogic();
                string AccelerationUnit = ConfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
                
                if (AccelerationUnit != string.Empty)
                {
                    SensorBusinessLogic.AccelerationUnits MEUnits = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(AccelerationUnit);
                    if (InsertToDB && MEUnits == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                    {
                        ReturnResult = ReturnResult / BLShared.MillimeterPerSecSquared;
                    }
                    else if (InsertToDB && MEUnits == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                    {
                        ReturnResult = ReturnResult / BLShared.InchPerSecSquared;
                    }
                    else if (!InsertToDB && MEUnits == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                    {
                        ReturnResult = ReturnResult * BLShared.MillimeterPerSecSquared;
                    }
                    else if (!InsertToDB && MEUnits == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                    {
                        ReturnResult = ReturnResult * BLShared.InchPerSecSquared;
                    }
                }
                return ReturnResult;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertAccelerationValue(double Acceleration, bool InsertToDB)");
            }
        }

        /// <summary>
        /// This function converts the acceleration percentage according to the Configuration value.
        /// </summary>
        /// <param name="Percentage"></param>
        public static double ConvertAccelerationPercentage(double Percentage, bool InsertToDB)
        {
            // Same arithmetic as ConvertAccelerationValue, applied to a percentage figure.
            try
            {
                double ReturnResult = Percentage;

                // Get the measurement Unit value from the configuration table.
                SysConfigBusinessLogic ConfBL = new SysConfigBusinessLogic();
                string AccelerationUnit = ConfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);

                if (AccelerationUnit != string.Empty)
                {
                    SensorBusinessLogic.AccelerationUnits MEUnits = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(AccelerationUnit);
                    if (InsertToDB && MEUnits == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                    {
                        ReturnResult = ReturnResult / BLShared.MillimeterPerSecSquared;
                    }
                    else if (InsertToDB && MEUnits == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                    {
                        ReturnResult = ReturnResult / BLShared.InchPerSecSquared;
                    }
                    else if (!InsertToDB && MEUnits == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                    {
                        ReturnResult = ReturnResult * BLShared.MillimeterPerSecSquared;
                    }
                    else if (!InsertToDB && MEUnits == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                    {
                        ReturnResult = ReturnResult * BLShared.InchPerSecSquared;
                    }
                }
                return ReturnResult;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertTemperatureValue(MeasurementBase CurrentMeasurement)");
            }
        }

        /// <summary>
        /// This function converts the velocity values according to the Configuration value.
        /// </summary>
        /// <param name="CurrentMeasurement"></param>
        private static void ConvertVelocityValue(AcceleroStaticMeasurement CurrentMeasurement, bool InsertToDB)
        {
            try
            {
                // Converts Speed in place when the measurement and its speed are present.
                if (CurrentMeasurement != null)
                {
                    if (CurrentMeasurement.Speed != null)
                    {
                        CurrentMeasurement.Speed = ConvertVelocityValue(Convert.ToDouble(CurrentMeasurement.Speed), InsertToDB);
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertVelocityValue(AcceleroStaticMeasurement CurrentMeasurement, bool InsertToDB)");
            }
        }

        /// <summary>
        /// This function converts the velocity values according to the Configuration value.
        /// </summary>
        /// <param name="velocity"></param>
        public static double ConvertVelocityValue(double velocity, bool InsertToDB)
        {
            // Only InchPerSecond is converted: divided by BLShared.InchesPerSec toward storage and
            // multiplied toward display. Other units pass unchanged.
            try
            {
                double ReturnResult = velocity;

                // Get the measurement Unit value from the configuration table.
                SysConfigBusinessLogic ConfBL = new SysConfigBusinessLogic();
                string VelocityUnit = ConfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);

                if (VelocityUnit != string.Empty)
                {
                    SensorBusinessLogic.VelocityUnits MEUnits = (SensorBusinessLogic.VelocityUnits)Convert.ToInt32(VelocityUnit);
                    if (InsertToDB && MEUnits == SensorBusinessLogic.VelocityUnits.InchPerSecond)
                    {
                        ReturnResult = ReturnResult / BLShared.InchesPerSec;
                    }
                    else if (!InsertToDB && MEUnits == SensorBusinessLogic.VelocityUnits.InchPerSecond)
                    {
                        ReturnResult = ReturnResult * BLShared.InchesPerSec;
                    }
                }
                return ReturnResult;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertVelocityValue(double velocity, bool InsertToDB)");
            }
        }


        /// <summary>
        /// This function converts the velocity percentage according to the Configuration value.
        /// </summary>
        /// <param name="Percentage"></param>
        public static double ConvertVelocityPercentage(double Percentage, bool InsertToDB)
        {
            try
            {
                // Same arithmetic as ConvertVelocityValue, applied to a percentage figure.
                double ReturnResult = Percentage;

                // Get the measurement Unit value from the configuration table.
                SysConfigBusinessLogic ConfBL = new SysConfigBusinessLogic();
                string VelocityUnit = ConfBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);

                if (VelocityUnit != string.Empty)
                {
                    SensorBusinessLogic.VelocityUnits MEUnits = (SensorBusinessLogic.VelocityUnits)Convert.ToInt32(VelocityUnit);
                    if (InsertToDB && MEUnits == SensorBusinessLogic.VelocityUnits.InchPerSecond)
                    {
                        ReturnResult = ReturnResult / BLShared.InchesPerSec;
                    }
                    else if (!InsertToDB && MEUnits == SensorBusinessLogic.VelocityUnits.InchPerSecond)
                    {
                        ReturnResult = ReturnResult * BLShared.InchesPerSec;
                    }
                }
                return ReturnResult;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "MeasurementBusinessLogic", "ConvertVelocityPercentage(double Percentage, bool InsertToDB)");
            }
        }


        /// <summary>
        /// Exposes the group last set on this instance, which RetrieveAllMeasurements(int) changes
        /// per category.
        /// </summary>
        public SensorBusinessLogic.SensorGroups CurrentType
        {
            get { return _CurrentType; }
        }
    }
}
