/*
 * Edits one measurement of a sensor category, either as a new entry or as a change to an existing
 * record. On load, the form fetches the category's sensor and its sensor group. The group type
 * then decides the unit labels, which editors are shown or writable (ArrangeForm) and, in edit
 * mode, which Load method fills the editors. Numeric and date edits mark the form
 * ModifyInProgress, and ultrasound and accelerometer types recompute a derived value as their
 * inputs change. Saving builds a measurement object for the group type through a Create method and
 * hands it to MeasurementBusinessLogic; closing with unsaved edits asks for confirmation first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using RentaZo.Base_Classes;
using RentaZo.Node;
using RentaZo.Sensor;
using RentaZo.Filters;
using RentaZo.Operator;

namespace RentaZo.Measurement
{
    public partial class frmMeasurement : Form
    {
        #region Variables
        // To Mange Resources
        System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Measurement.MeasurementStrings", System.Reflection.Assembly.GetExecutingAssembly());
       
        // To manage Measurement
        private MeasurementBusinessLogic _MeasurementManager;
        /// <summary>
        /// Category whose sensor drives the whole form. It stays null with the parameterless
        /// constructor, and every Convert.ToInt32 on it then yields 0, because Convert.ToInt32 of a
        /// null object returns 0.
        /// </summary>
        private int? _CategoryID = null;
        /// <summary>
        /// Set only by the edit constructor. LoadMeasurement and UpdateMeasurement read it, and
        /// cmdBrowse_Click copies it onto a newly chosen wave file in edit mode.
        /// </summary>
        private int? _MeasurementID = null;
        /// <summary>
        /// Assigned in frmMeasurement_Load from the sensor group. The title, the layout, loading,
        /// saving and the derived-value logic in NumericText_ValueChanged all switch on it, so it
        /// must be set before any of them run.
        /// </summary>
        private SensorBusinessLogic.SensorGroups _MeasurementType;

        //To manage forms
        private BLShared.UIModes _CurrentMode;
        /// <summary>
        /// None after load, ModifyInProgress after any tracked edit, Completted after a successful
        /// save. cmdSave_Click, frmMeasurement_FormClosing and the CurrentStatus property all read
        /// it.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus;

        //Sensor Object  
        private Sensor.Sensor _CurrentSensor = null;

        //Wave File Object
        private WaveFile _CurrentWaveFile = null;

        //Operator Object
        private RentaZo.Operator.Operator _CurrentOperator = null;

        /// <summary>
        /// Defaults to true for new entries. In edit mode each Load method replaces it with the
        /// record's IsManuallyEntered. SaveMeasurement and UpdateMeasurement copy it over the true
        /// that every Create method sets, so an edited record keeps its original flag.
        /// </summary>
        private bool _IsManual = true;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Opens in NewEntry mode with no category. _CategoryID stays null, so frmMeasurement_Load
        /// retrieves category 0.
        /// </summary>
        public frmMeasurement()
        {
            _CurrentMode = RentaZo.Base_Classes.BLShared.UIModes.NewEntry;
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }
        /// <summary>
        /// Used for a new measurement in the given category; _MeasurementID stays null.
        /// </summary>
        public frmMeasurement(BLShared.UIModes CurrentMode, int CategoryID)
        {
            _CurrentMode = CurrentMode;
            _CategoryID = CategoryID;
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }
        /// <summary>
        /// Used to edit an existing measurement. With EditEntry, frmMeasurement_Load calls
        /// LoadMeasurement, which retrieves this MeasurementID, and UpdateMeasurement stamps the
        /// same ID onto the rebuilt object before saving it.
        /// </summary>
        public frmMeasurement(BLShared.UIModes CurrentMode, int CategoryID, int MeasurementID)
        {
            _CurrentMode = CurrentMode;
            _CategoryID = CategoryID;
            _MeasurementID = MeasurementID;
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Read by the opener after the form closes. Within this form it becomes Completted only in
        /// SaveChanges, after the save or update returned true.
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get
            {
                return _CurrentStatus;
            }
        }
        #endregion 

        #region Form Arrangment

        /// <summary>
        /// Builds the window title from two localized pieces: a prefix chosen by the mode and a
        /// suffix chosen by the sensor group. For example, EditEntry with Acoustic_Basic gives the
        /// String2 text directly followed by the String5 text, with no separator added. Modes other
        /// than NewEntry and EditEntry give an empty prefix, and group types outside the listed
        /// cases, such as None, add nothing, so the title can end up empty.
        /// </summary>
        private string GetFormText()
        {
            string _S = string.Empty;

             switch (_CurrentMode)
            {
                case BLShared.UIModes.NewEntry:                  
                    {
                        _S = _ResManager.GetString("String1", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                        break;
                    }
                case BLShared.UIModes.EditEntry:
                    {                      
                        _S = _ResManager.GetString("String2", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                        break;
                    }
                default:
                    {
                        _S = "";
                        break;
                    }
            }

            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    _S = _S + _ResManager.GetString("String3", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    _S = _S + _ResManager.GetString("String4", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    _S = _S + _ResManager.GetString("String5", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    _S = _S + _ResManager.GetString("String6", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    _S = _S + _ResManager.GetString("String7",RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    _S = _S + _ResManager.GetString("String8", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    _S = _S + _ResManager.GetString("String9", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    _S = _S + _ResManager.GetString("String24", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    _S = _S + _ResManager.GetString("String25", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    _S = _S + _ResManager.GetString("String26", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    break;
            }
            return _S;
        }

        /// <summary>
        /// The designer makes all four value editors read-only. Here the first three become
        /// writable, while txtVal4 stays read-only because NumericText_ValueChanged fills it from
        /// txtVal1 and txtVal3. The extended group, holding the wave file and RPM, is disabled.
        /// </summary>
        private void UltrasoundBasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            txtVal3.ReadOnly = false;
            txtVal4.ReadOnly = true;
            ugExtended.Enabled = false;
        }

        /// <summary>
        /// txtVal3 stays read-only because NumericText_ValueChanged computes it as txtVal2 divided
        /// by txtVal1; the other three editors become writable. The value labels are replaced by
        /// localized strings and the mixer editor is hidden.
        /// </summary>
        private void AccelerometerBasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            txtVal3.ReadOnly = true;
            txtVal4.ReadOnly = false;
            ugExtended.Enabled = false;
            lblVal1.Text = _ResManager.GetString("String22", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal2.Text = _ResManager.GetString("String23", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal3.Text = _ResManager.GetString("String36", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal4.Text = _ResManager.GetString("String37", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblMixer.Visible = false;
            txtMixerFreq.Visible = false;
        }

        /// <summary>
        /// Only relabels the values and hides the mixer editor. ReadOnly is left at the designer
        /// setting, so all four value editors stay read-only, and ugExtended stays enabled for the
        /// wave file and RPM.
        /// </summary>
        private void AccelerometerExtendedForm()
        {
            lblVal1.Text = _ResManager.GetString("String22", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal2.Text = _ResManager.GetString("String23", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal3.Text = _ResManager.GetString("String36", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal4.Text = _ResManager.GetString("String37", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblMixer.Visible = false;
            txtMixerFreq.Visible = false;
        }

        /// <summary>
        /// Shows only the first two values, both writable. The filter and mixer editors are
        /// disabled, the mixer editor is also hidden, and the extended group is disabled. This
        /// matches LoadAcousticBasic and CreateAcousticBasic, which among the value and parameter
        /// editors touch only txtVal1, txtVal2 and sensitivity.
        /// </summary>
        private void AcousticBasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            lblLP.Enabled = false;
            txtFilterFreq.Enabled = false;
            lblMixer.Enabled = false;
            txtMixerFreq.Enabled = false;
            lblMixer.Visible = false;
            txtMixerFreq.Visible = false;
            ugExtended.Enabled = false;
        }
        /// <summary>
        /// Same layout as AcousticBasicForm, except that the first two values are explicitly
        /// read-only and ugExtended stays enabled, so the wave file and RPM can still be edited.
        /// </summary>
        private void AcousticExtendedForm()
        {
            txtVal1.ReadOnly = true;
            txtVal2.ReadOnly = true;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            lblLP.Enabled = false;
            txtFilterFreq.Enabled = false;
            lblMixer.Enabled = false;
            txtMixerFreq.Enabled = false;
            lblMixer.Visible = false;
            txtMixerFreq.Visible = false;
        }
        /// <summary>
        /// txtVal1 holds relative humidity and is limited to 0..100 through MinValue and MaxValue;
        /// txtVal2 holds the temperature value. The parameters group is disabled because
        /// LoadHumidity and CreateHumidity never read or write sensitivity, filter or mixer.
        /// </summary>
        private void HumidityForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            txtVal1.MinValue = 0;
            txtVal1.MaxValue = 100;
            lblVal1.Text = _ResManager.GetString("String20", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal2.Text = _ResManager.GetString("String34", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            ugExtended.Enabled = false;
            ugParameters.Enabled = false;
        }
        /// <summary>
        /// txtVal2 carries emissivity for this type (see LoadTempreture and CreateTemperature). Its
        /// unit label is therefore hidden, even though frmMeasurement_Load set it to the
        /// temperature unit.
        /// </summary>
        private void TemperatureForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            lblVal1.Text = _ResManager.GetString("String10", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal2.Text = _ResManager.GetString("String35", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal2.Visible = true;
            lblVal2Unit.Visible = false;
            txtVal2.Visible = true;
            ugExtended.Enabled = false;
            ugParameters.Enabled = false;
        }
        /// <summary>
        /// Used for RPM and mass flow. Only txtVal1 remains visible and writable, matching
        /// CreateRPM, CreateMassFlow and CreateBasic, which read no other value editor. txtVal2 is
        /// made writable but then hidden.
        /// </summary>
        private void BasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            lblVal1.Text = _ResManager.GetString("String10", RentaZo.Base_Classes.BLShared.CurrentUICulture);
            lblVal2.Visible = false;
            lblVal2Unit.Visible = false;
            txtVal2.Visible = false;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            ugExtended.Enabled = false;
            ugParameters.Enabled = false;
        }

        /// <summary>
        /// Dispatches to one layout method per sensor group. Ultrasound_Extended and None change
        /// nothing, so they keep the designer layout: all value editors read-only and all groups
        /// enabled. This must run after _MeasurementType is assigned in frmMeasurement_Load.
        /// </summary>
        private void ArrangeForm()
        {
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    {
                        this.UltrasoundBasicForm();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    {
                        this.AccelerometerBasicForm();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    {
                        this.AcousticBasicForm();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    {
                        this.AcousticExtendedForm();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    {
                        this.HumidityForm();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    {
                        this.AccelerometerExtendedForm();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    {
                        this.TemperatureForm();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.RPM:
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    {
                        this.BasicForm();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                case SensorBusinessLogic.SensorGroups.None:
                    {
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion

        #region Measurement Load
        /// <summary>
        /// Copies a stored ultrasound measurement into the editors: txtVal1 to txtVal4 receive the
        /// prime value, measured peak, real peak and crest factor. The low-pass filter frequency is
        /// kept raw in txtFilterFreq.Tag, which the Create methods read back, while the box itself
        /// shows the display text from FilterBusinessLogic.
        /// </summary>
        private void LoadUltrasoundBasic(BasicMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtVal3.Value = CurrentMeasurement.RealPeakValue;
            txtVal4.Value = CurrentMeasurement.CrestFactor;
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            // The Tag is assigned even when the frequency is null, so CreateUltrasoundBasic later
            // leaves LPFilterFrequency unset.
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if (CurrentMeasurement.LPFilterFrequency != null)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue(CurrentMeasurement.LPFilterFrequency.Value);
            }
            // The resonant frequency is shown in the mixer editor, and CreateUltrasoundBasic reads
            // it back from there into ResonantFrequency.
            if (CurrentMeasurement.ResonantFrequency != null)
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            else
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;       
            // DateTime.MinValue marks a missing calibration date. In that case the date editor
            // keeps its designer value of null, and the Create methods leave the date unset on
            // save.
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime; 
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime ;
            }
            // Replaces operator 1, fetched in frmMeasurement_Load, so an edited record keeps its
            // own operator.
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        /// <summary>
        /// Fills the editors for a static accelerometer record: prime and real peak go to txtVal1
        /// and txtVal2, crest factor to txtVal3 and speed to txtVal4. The raw values are assigned
        /// first and then overwritten with converted values where they are non-null. A null value
        /// therefore stays null and never reaches the conversion calls.
        /// </summary>
        private void LoadAcceleroBasic(AcceleroStaticMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.RealPeakValue;
            txtVal3.Value = CurrentMeasurement.CrestFactor;
            txtVal4.Value = CurrentMeasurement.Speed;
            // ConvertAccelerationValue and ConvertVelocityValue are called with false, and their
            // results replace the raw values assigned just above.
            if (CurrentMeasurement.MeasuredPrimeValue != null)
            {
                txtVal1.Value = MeasurementBusinessLogic.ConvertAccelerationValue(CurrentMeasurement.MeasuredPrimeValue.Value, false);
            }
            if (CurrentMeasurement.RealPeakValue != null)
            {
                txtVal2.Value = MeasurementBusinessLogic.ConvertAccelerationValue(CurrentMeasurement.RealPeakValue.Value, false);
            }
            if (CurrentMeasurement.Speed != null)
            {
                txtVal4.Value = MeasurementBusinessLogic.ConvertVelocityValue(CurrentMeasurement.Speed.Value, false);
            }
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if (CurrentMeasurement.LPFilterFrequency != null)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue(CurrentMeasurement.LPFilterFrequency.Value);
            }
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        /// <summary>
        /// Uses the same field mapping as LoadUltrasoundBasic, plus average RPM and the attached
        /// wave file. The WaveFile object is kept in _CurrentWaveFile so that
        /// CreateUltrasoundExtended can attach it again on save.
        /// </summary>
        private void LoadUltrasoundExtended(ExtendedMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtVal3.Value = CurrentMeasurement.RealPeakValue;
            txtVal4.Value = CurrentMeasurement.CrestFactor;
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if (CurrentMeasurement.LPFilterFrequency != null)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue(CurrentMeasurement.LPFilterFrequency.Value);
            }
            
            if (CurrentMeasurement.ResonantFrequency != null)
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            else
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            txtRPM.Value = CurrentMeasurement.AverageRPM;
            _CurrentWaveFile = CurrentMeasurement.AttachedWaveFile;
            // With no attachment, the three wave-file editors keep their designer null values.
            if (_CurrentWaveFile != null)
            {
                txtNoSamples.Value = _CurrentWaveFile.NumberOfSamples;
                txtSampleRate.Value = _CurrentWaveFile.SampleRate;
                txtWaveFileName.Value = _CurrentWaveFile.WaveFileName;
            }
            _CurrentOperator = CurrentMeasurement.Operator;         
        }

        /// <summary>
        /// Dynamic accelerometer counterpart of LoadAcceleroBasic, with the same
        /// convert-when-non-null step. It also loads average RPM and the attached wave file, as
        /// LoadUltrasoundExtended does.
        /// </summary>
        private void LoadAcceleroExtended(AcceleroDynamicMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.RealPeakValue;
            txtVal3.Value = CurrentMeasurement.CrestFactor;
            txtVal4.Value = CurrentMeasurement.Speed;
            if (CurrentMeasurement.MeasuredPrimeValue != null)
            {
                txtVal1.Value = MeasurementBusinessLogic.ConvertAccelerationValue(CurrentMeasurement.MeasuredPrimeValue.Value, false);
            }
            if (CurrentMeasurement.RealPeakValue != null)
            {
                txtVal2.Value = MeasurementBusinessLogic.ConvertAccelerationValue(CurrentMeasurement.RealPeakValue.Value, false);
            }
            if (CurrentMeasurement.Speed != null)
            {
                txtVal4.Value = MeasurementBusinessLogic.ConvertVelocityValue(CurrentMeasurement.Speed.Value, false);
            }
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if (CurrentMeasurement.LPFilterFrequency != null)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue(CurrentMeasurement.LPFilterFrequency.Value);
            }     
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {               
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            txtRPM.Value = CurrentMeasurement.AverageRPM;
            _CurrentWaveFile = CurrentMeasurement.AttachedWaveFile;
            if (_CurrentWaveFile != null)
            {
                txtNoSamples.Value = _CurrentWaveFile.NumberOfSamples;
                txtSampleRate.Value = _CurrentWaveFile.SampleRate;
                txtWaveFileName.Value = _CurrentWaveFile.WaveFileName;
            }
            _CurrentOperator = CurrentMeasurement.Operator;         
        }

        /// <summary>
        /// Relative humidity goes to txtVal1 and the prime value to txtVal2. CreateHumidity maps
        /// them back the same way, so the two methods must change together.
        /// </summary>
        private void LoadHumidity(HumidityMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredRelativeHumidityValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }
        
        /// <summary>
        /// Loads only the prime and peak values, sensitivity, serials and calibration dates. The
        /// filter and mixer editors stay empty, matching the editors that AcousticBasicForm
        /// disables.
        /// </summary>
        private void LoadAcousticBasic(BasicMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;          
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        /// <summary>
        /// Adds average RPM and the wave file to the basic acoustic mapping. The wave file object
        /// is kept in _CurrentWaveFile for CreateAcousticExtended.
        /// </summary>
        private void LoadAcousticExtended(ExtendedMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;           
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            txtRPM.Value = CurrentMeasurement.AverageRPM;
            _CurrentWaveFile = CurrentMeasurement.AttachedWaveFile;
            if (_CurrentWaveFile != null)
            {
                txtNoSamples.Value = _CurrentWaveFile.NumberOfSamples;
                txtSampleRate.Value = _CurrentWaveFile.SampleRate;
                txtWaveFileName.Value = _CurrentWaveFile.WaveFileName;
            }
            _CurrentOperator = CurrentMeasurement.Operator;

        }
        /// <summary>
        /// The prime value is converted with ConvertTemperatureValue(value, false) before display,
        /// and emissivity goes to txtVal2. Each is assigned only when non-null, so a null field
        /// leaves its editor at the designer's null.
        /// </summary>
        private void LoadTempreture(TemperatureMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            if (CurrentMeasurement.MeasuredPrimeValue != null)
            {
                txtVal1.Value = MeasurementBusinessLogic.ConvertTemperatureValue(CurrentMeasurement.MeasuredPrimeValue.Value, false);
            }
            if (CurrentMeasurement.Emissivity != null)
            {
                txtVal2.Value = CurrentMeasurement.Emissivity;
            }          
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        /// <summary>
        /// Fills only the fields that every MeasurementBase carries: prime value, serials,
        /// calibration dates and operator.
        /// </summary>
        private void LoadBasic(MeasurementBase CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        /// <summary>
        /// Same single-value mapping as LoadBasic, typed to RPMMeasurement.
        /// </summary>
        private void LoadRPM(RPMMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        /// <summary>
        /// Same single-value mapping as LoadBasic, typed to MFLMeasurement.
        /// </summary>
        private void LoadMassFlow(MFLMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }        

        /// <summary>
        /// Fetches the record by _MeasurementID through _MeasurementManager and casts it with as to
        /// the class the group type expects. If the stored object is of another class, the cast
        /// yields null and the chosen Load method fails on its first property access. A null
        /// _MeasurementID converts to 0. _MeasurementManager must already exist;
        /// frmMeasurement_Load creates it just before calling this method.
        /// </summary>
        private void LoadMeasurement()
        {
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    {
                        LoadUltrasoundBasic(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.BasicMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    {
                        LoadAcceleroBasic(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.AcceleroStaticMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    {
                        LoadUltrasoundExtended(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.ExtendedMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    {
                        LoadAcceleroExtended(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.AcceleroDynamicMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    {
                        LoadAcousticBasic(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.BasicMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    {
                        LoadAcousticExtended(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.ExtendedMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    {
                        LoadTempreture(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.TemperatureMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    {
                        LoadHumidity(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.HumidityMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.RPM:
                    {
                        LoadRPM(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.RPMMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    {
                        LoadMassFlow(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RentaZo.Measurement.MFLMeasurement);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.None:
                    {
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Sets up the form in a fixed order. It fetches the operator, then the category's sensor
        /// and its group, and sets the unit labels. It then records the group type, builds the
        /// MeasurementBusinessLogic for it and arranges the layout. Finally it either stamps the
        /// current time (NewEntry) or loads the record (EditEntry); the culture, the title and the
        /// status reset come last.
        /// </summary>
        private void frmMeasurement_Load(object sender, EventArgs e)
        {          
            #region Form Load - Sensor Header Info

            NodeBusinessLogic _NodeBLogic = new NodeBusinessLogic();
            SensorBusinessLogic _SensorBLogic = new SensorBusinessLogic();
            RentaZo.Operator.OperatorBusinessLogic _OperatorBLogic = new RentaZo.Operator.OperatorBusinessLogic();
            // Operator 1 is the default for new entries; in edit mode the Load method replaces it
            // with the record's own operator.
            _CurrentOperator = _OperatorBLogic.RetrieveOperator(1);

            // A null _CategoryID converts to 0 here.
            MeasurementNode _MeasurementNode = _NodeBLogic.RetrieveCategory(Convert.ToInt32(_CategoryID));

            _CurrentSensor = _MeasurementNode.CategoryDetail.CategorySensor;
            txtSensorName.Text = _CurrentSensor.SensorName;
            // The sensor's SoftID is also kept in the Tag, while the Create methods read it from
            // _CurrentSensor directly.
            txtSensorName.Tag = _CurrentSensor.SoftID;
            RentaZo.Sensor.SensorGroup _SensorGroup = _SensorBLogic.RetrieveSensorGroup(Convert.ToInt32(_CurrentSensor.SensorGroupID));
            // Unit labels follow the group type. Temperature shows the temperature unit on both
            // values. Accelerometers show acceleration on the first two values, nothing on the
            // crest factor and velocity on the fourth. Humidity uses part of the group unit for
            // relative humidity and the temperature unit for the second value. Every other type
            // repeats the group unit on the first three values and blanks the fourth.
            if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
            {
                lblVal1Unit.Text = SensorBusinessLogic.TemperatureMeasureUnit();
                lblVal2Unit.Text = SensorBusinessLogic.TemperatureMeasureUnit();
            }
            else if ((_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) || (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended))
            {
                string[] _arrUnits = _SensorGroup.SensorGroupUnit.Split('-');
                lblVal1Unit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                lblVal2Unit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                lblVal3Unit.Text = "";
                lblVal4Unit.Text = SensorBusinessLogic.VelocityMeasureUnit();
            }
            else if (_SensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
            {
                string[] _arrUnits = _SensorGroup.SensorGroupUnit.Split('-');
                // Split always returns at least one element, so index 0 is the whole unit string
                // when it contains no '-'. For a unit string "A-B" it is "A".
                lblVal1Unit.Text = _arrUnits[0]; //Relative Humidity (RH) Unit
                lblVal2Unit.Text = SensorBusinessLogic.TemperatureMeasureUnit(); //Temperature Unit
                
            }
            else
            {
                lblVal1Unit.Text = _SensorGroup.SensorGroupUnit;
                lblVal2Unit.Text = _SensorGroup.SensorGroupUnit;
                lblVal3Unit.Text = _SensorGroup.SensorGroupUnit;
                lblVal4Unit.Text = "";
            }

            // Must be set before ArrangeForm, LoadMeasurement and GetFormText, which all switch on
            // it.
            _MeasurementType = _SensorGroup.SensorGroupType;
            // The manager is bound to this category and group type; LoadMeasurement,
            // SaveMeasurement and UpdateMeasurement all go through it.
            _MeasurementManager = new MeasurementBusinessLogic(Convert.ToInt32(_CategoryID), _MeasurementType);

            //Build Measurement Form
            ArrangeForm();

            // Fill Data into Parameters
            if (_CurrentMode == RentaZo.Base_Classes.BLShared.UIModes.NewEntry)
            {
                // A new entry defaults to the current local time, replacing the designer's initial
                // date.
                dtpMeasureDate.Value = System.DateTime.Now;
            }
            else if (_CurrentMode == RentaZo.Base_Classes.BLShared.UIModes.EditEntry)
            {
                LoadMeasurement();
            }

            //Arrange Culture
            dtpMeasureDate.FormatProvider = RentaZo.Base_Classes.BLShared.PCCulture;
            // Date editors format with BLShared.PCCulture, while txtVal1, txtVal2 and
            // txtSensitivity use BLShared.CurrentCulture.
            dtpSenCal.FormatProvider = RentaZo.Base_Classes.BLShared.PCCulture;
            dtpInsCal.FormatProvider = RentaZo.Base_Classes.BLShared.PCCulture;
            txtVal1.FormatProvider = RentaZo.Base_Classes.BLShared.CurrentCulture;
            txtVal2.FormatProvider = RentaZo.Base_Classes.BLShared.CurrentCulture;
            txtSensitivity.FormatProvider = RentaZo.Base_Classes.BLShared.CurrentCulture;

            //Arrange Text
            this.Text = GetFormText();
            // Loading values and setting the default date above can run the change handlers, which
            // set ModifyInProgress. Resetting to None here means that closing an untouched form
            // asks nothing.
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.None  ;
            #endregion
        }

        /// <summary>
        /// Builds a new measurement object for the group type and hands it to
        /// _MeasurementManager.SaveMeasurement, returning that call's result. Types not listed fall
        /// to CreateBasic, which builds a plain MeasurementBase. The method returns false only if
        /// no object was built.
        /// </summary>
        private bool SaveMeasurement()
        {
            MeasurementBase _NewMeasurement = null;
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    {
                        _NewMeasurement = CreateUltrasoundBasic();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    {
                        _NewMeasurement = CreateUltrasoundExtended();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    {
                        _NewMeasurement = CreateAcousticBasic();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    {
                        _NewMeasurement = CreateAcousticExtended();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    {
                        _NewMeasurement = CreateHumidity();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    {
                        _NewMeasurement = CreateTemperature();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    {
                        _NewMeasurement = CreateMassFlow();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.RPM:
                    {
                        _NewMeasurement = CreateRPM();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    {
                        _NewMeasurement = CreateAcceleroBasic();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    {
                        _NewMeasurement = CreateAcceleroExtended();
                        break;
                    }
                default:
                    {
                        _NewMeasurement = CreateBasic();
                        break;
                    }
                
            }
            if (_NewMeasurement != null)
            {
                // Overrides the true set by every Create method with the form's flag.
                _NewMeasurement.IsManuallyEntered = _IsManual;
                return (_MeasurementManager.SaveMeasurement(_NewMeasurement));
            }
            return false;
        }

        /// <summary>
        /// Builds the object the same way as SaveMeasurement, then stamps it with the existing
        /// MeasurementID and CategoryID so that MeasurementBusinessLogic.UpdateMeasurement targets
        /// the loaded record.
        /// </summary>
        private bool UpdateMeasurement()
        {
            MeasurementBase _NewMeasurement = null;
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    {
                        _NewMeasurement = CreateUltrasoundBasic();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    {
                        _NewMeasurement = CreateAcceleroBasic();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    {
                        _NewMeasurement = CreateUltrasoundExtended();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    {
                        _NewMeasurement = CreateAcceleroExtended();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    {
                        _NewMeasurement = CreateAcousticBasic();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    {
                        _NewMeasurement = CreateAcousticExtended();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    {
                        _NewMeasurement = CreateHumidity();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    {
                        _NewMeasurement = CreateTemperature();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    {
                        _NewMeasurement = CreateMassFlow();
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.RPM:
                    {
                        _NewMeasurement = CreateRPM();
                        break;
                    }
               
                default:
                    {
                        _NewMeasurement = CreateBasic();
                        break;
                    }

            }
            if (_NewMeasurement != null)
            {
                _NewMeasurement.MeasurementID = _MeasurementID;
                _NewMeasurement.CategoryID = _CategoryID;
                // Keeps the record's original flag, which the Load method copied into _IsManual.
                _NewMeasurement.IsManuallyEntered = _IsManual;
                return (_MeasurementManager.UpdateMeasurement(_NewMeasurement));
            }
            return false;
        }

        /// <summary>
        /// Any error is rethrown as GARRALIAException naming this form and method.
        /// </summary>
        private void SaveChanges()
        {
            try 
            {               
                // NewEntry saves a new record; every other mode, including EditEntry, updates the
                // existing one.
                if (_CurrentMode == BLShared.UIModes.NewEntry)
                {
                    if (SaveMeasurement() == true)
                    {
                        // The status must become Completted before Close. Close raises FormClosing
                        // synchronously, and that handler prompts whenever the status is still
                        // ModifyInProgress.
                        _CurrentStatus = BLShared.UIStatus.Completted;
                        this.Close(); 
                    }
                }
                else
                {
                    // When the save or update returns false, nothing changes: the status stays as
                    // it was and the form stays open, with no message shown here.
                    if (UpdateMeasurement() == true)
                    {
                        _CurrentStatus = BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
                if (_CurrentStatus == BLShared.UIStatus.Completted)
                {
                   // Runs after Close has returned, and refreshes the views for this category only
                   // when the save or update succeeded.
                   MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(_CategoryID)); 
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmMeasurement", "SaveMeasuerement()"); 
            }
           
        }

        /// <summary>
        /// Saves only when an edit was tracked. Otherwise the button just closes the form, and no
        /// prompt appears because the status is not ModifyInProgress.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                {
                    SaveChanges();
                }
                else
                {
                    this.Close();
                }
                
            }
            catch (Exception Ex)
            {
                // Wraps any failure from SaveChanges, including the GARRALIAException it already
                // throws, in another GARRALIAException carrying this handler's name.
                throw new GARRALIAException(Ex.Message, "frmMeasurement", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Builds a BasicMeasurement from the editors. Each optional field is set only when its
        /// editor holds a value, so an empty editor leaves the property at its default. Values are
        /// turned into strings and parsed back with Convert, both under the thread's current
        /// culture.
        /// </summary>
        private MeasurementBase CreateUltrasoundBasic()
        {
            BasicMeasurement _Measurement = new BasicMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true; ;
            _Measurement.Sensor = _CurrentSensor;
            // Passing the date through its default string form drops sub-second precision:
            // 14:05:30.750 comes back as 14:05:30.
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtVal2.Value != null) { _Measurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString()); }
            if (txtVal3.Value != null) { _Measurement.RealPeakValue = Convert.ToDouble(txtVal3.Value.ToString()); }
            if (txtSensitivity.Value != null) { _Measurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString()); }
            // The filter frequency comes from the Tag set by the Load method, not from the
            // displayed text. For a new entry the Tag was never set, so LPFilterFrequency stays
            // unset.
            if (txtFilterFreq.Tag != null) { _Measurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString()); };
            // On this form txtMixerFreq holds the resonant frequency. The MixerFrequency property
            // is set separately just below, from the sensor.
            if (txtMixerFreq.Value != null) { _Measurement.ResonantFrequency = Convert.ToInt32(txtMixerFreq.Value.ToString()); }
            
            // MixerFrequency is 2 when the sensor's SoftID equals "0x020B" and 1 for any other
            // sensor.
            if (_CurrentSensor.SoftID == "0x020B")
            {
                _Measurement.MixerFrequency = 2;
            }
            else
            {
                _Measurement.MixerFrequency = 1;
            }

            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());}
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            return _Measurement;
        }

        /// <summary>
        /// Maps txtVal1, txtVal2 and txtVal4 to prime value, real peak and speed, plus sensitivity,
        /// filter, serials and dates. MixerFrequency is fixed at 2 for this type.
        /// </summary>
        private MeasurementBase CreateAcceleroBasic()
        {
            AcceleroStaticMeasurement _Measurement = new AcceleroStaticMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtVal2.Value != null) { _Measurement.RealPeakValue = Convert.ToDouble(txtVal2.Value.ToString()); }
            if (txtVal4.Value != null) { _Measurement.Speed = Convert.ToDouble(txtVal4.Value.ToString()); }
            if (txtSensitivity.Value != null) { _Measurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString()); }
            if (txtFilterFreq.Tag != null) { _Measurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString()); }
            _Measurement.MixerFrequency = 2;

            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            return _Measurement;
        }

        /// <summary>
        /// Extended ultrasound record with the same value mapping as CreateUltrasoundBasic, plus
        /// average RPM and the wave file held in _CurrentWaveFile. After cmdRemoveWaveFile_Click
        /// that field is null, and no file is attached.
        /// </summary>
        private MeasurementBase CreateUltrasoundExtended()
        {
            ExtendedMeasurement _Measurement = new ExtendedMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true; ;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtVal2.Value != null) { _Measurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString()); }
            if (txtVal3.Value != null) { _Measurement.RealPeakValue = Convert.ToDouble(txtVal3.Value.ToString()); }
            if (txtSensitivity.Value != null) { _Measurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString()); }
            if (txtFilterFreq.Tag != null) { _Measurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString()); }
            if (txtMixerFreq.Value != null) { _Measurement.ResonantFrequency = Convert.ToInt32(txtMixerFreq.Value.ToString()); }

            // MixerFrequency is 2 when the SoftID equals "0x030B". Otherwise it is 1 for a dynamic
            // heterodyned sensor and 0 for a dynamic raw one. If none of these applies, the
            // property is not assigned and keeps whatever value ExtendedMeasurement starts with.
            if (_CurrentSensor.SoftID == "0x030B")
            {
                _Measurement.MixerFrequency = 2;
            }
            else if (_CurrentSensor.IsDynamicHeterodyned)
            {
                _Measurement.MixerFrequency = 1;
            }
            else if (_CurrentSensor.IsDynamicRaw)
            {
                _Measurement.MixerFrequency = 0;
            }
            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            if (txtRPM.Value != null) { _Measurement.AverageRPM = Convert.ToInt32(txtRPM.Value.ToString()); }
            if (_CurrentWaveFile != null)
            {
                _Measurement.AttachedWaveFile = _CurrentWaveFile;
            }
            return _Measurement;
        }
        /// <summary>
        /// Dynamic accelerometer version of CreateAcceleroBasic that adds average RPM and the
        /// current wave file; MixerFrequency is again fixed at 2.
        /// </summary>
        private MeasurementBase CreateAcceleroExtended()
        {
            AcceleroDynamicMeasurement _Measurement = new AcceleroDynamicMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true; ;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtVal2.Value != null) { _Measurement.RealPeakValue = Convert.ToDouble(txtVal2.Value.ToString()); }
            if (txtVal4.Value != null) { _Measurement.Speed = Convert.ToDouble(txtVal4.Value.ToString()); }
            if (txtSensitivity.Value != null) { _Measurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString()); }
            if (txtFilterFreq.Tag != null) { _Measurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString()); }
            _Measurement.MixerFrequency = 2;

            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            if (txtRPM.Value != null) { _Measurement.AverageRPM = Convert.ToInt32(txtRPM.Value.ToString()); }
            if (_CurrentWaveFile != null)
            {
                _Measurement.AttachedWaveFile = _CurrentWaveFile;
            }
            return _Measurement;
        }
        /// <summary>
        /// Carries the prime and measured peak values, sensitivity, serials and calibration dates.
        /// No filter, mixer or resonant frequency is set, in line with the editors that
        /// AcousticBasicForm disables.
        /// </summary>
        private MeasurementBase CreateAcousticBasic()
        {
            BasicMeasurement _Measurement = new BasicMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtVal2.Value != null) { _Measurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString()); }
            if (txtSensitivity.Value != null) { _Measurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString()); }
            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            return _Measurement;
        }

        /// <summary>
        /// txtVal1 becomes MeasuredRelativeHumidityValue and txtVal2 becomes MeasuredPrimeValue,
        /// the same pairing that LoadHumidity uses.
        /// </summary>
        private MeasurementBase CreateHumidity()
        {
            HumidityMeasurement _Measurement = new HumidityMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredRelativeHumidityValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtVal2.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal2.Value.ToString()); }
            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            return _Measurement;
        }
        /// <summary>
        /// Mass-flow record that carries only txtVal1 among the value editors.
        /// </summary>
        private MeasurementBase CreateMassFlow()
        {
            MFLMeasurement _Measurement = new MFLMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            return _Measurement;
        }

        /// <summary>
        /// RPM record that carries only txtVal1 among the value editors.
        /// </summary>
        private MeasurementBase CreateRPM()
        {
            RPMMeasurement _Measurement = new RPMMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            return _Measurement;
        }

        /// <summary>
        /// txtVal2 is saved as Emissivity, matching the field that LoadTempreture fills from it.
        /// </summary>
        private MeasurementBase CreateTemperature()
        {
            TemperatureMeasurement _Measurement = new TemperatureMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtVal2.Value != null) { _Measurement.Emissivity = Convert.ToDouble(txtVal2.Value.ToString()); }
            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            return _Measurement;
        }
        /// <summary>
        /// Takes the acoustic fields of CreateAcousticBasic, plus average RPM and the current wave
        /// file, on an ExtendedMeasurement.
        /// </summary>
        private MeasurementBase CreateAcousticExtended()
        {
             ExtendedMeasurement _Measurement = new ExtendedMeasurement();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }
            if (txtVal2.Value != null) { _Measurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString()); }
            if (txtSensitivity.Value != null) { _Measurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString()); }
            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            if (txtRPM.Value != null) { _Measurement.AverageRPM = Convert.ToInt32(txtRPM.Value.ToString()); }
            if (_CurrentWaveFile != null)
            {
                _Measurement.AttachedWaveFile = _CurrentWaveFile;
            }
            return _Measurement;
        }

        /// <summary>
        /// Fallback for group types not listed in SaveMeasurement and UpdateMeasurement, such as
        /// None. It builds a plain MeasurementBase holding only the fields that every type shares.
        /// </summary>
        private MeasurementBase CreateBasic()
        {
            MeasurementBase _Measurement = new MeasurementBase();
            _Measurement.CategoryID = _CategoryID;
            _Measurement.IsManuallyEntered = true;
            _Measurement.Sensor = _CurrentSensor;
            _Measurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null) { _Measurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString()); }        
            if (txtSenSerial.Value != null) { _Measurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString()); }
            if (txtInstSerial.Value != null) { _Measurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString()); }
            if (dtpSenCal.Value != null) { _Measurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString()); }
            if (dtpInsCal.Value != null) { _Measurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString()); }
            _Measurement.Operator = _CurrentOperator;
            return _Measurement;
        }

        #endregion
        /// <summary>
        /// Shared change handler for the numeric editors. For ultrasound types, an edit of txtVal1
        /// or txtVal3 recomputes the crest factor in txtVal4. For accelerometer types, an edit of
        /// txtVal1 or txtVal2 recomputes the ratio in txtVal3. Editors are told apart by Name, and
        /// whichever editor changed, the form is then marked ModifyInProgress.
        /// </summary>
        private void NumericText_ValueChanged(object sender, EventArgs e)
        {
            // The designer wires only UltraNumericEditor controls to this handler, which this
            // direct cast relies on.
            UltraNumericEditor _NumEditor = (UltraNumericEditor)sender;
          
            if (_NumEditor != null)
            {
                //Automate the Crest Factor Caclulation
                if ((_MeasurementType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                    || (_MeasurementType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended))
                {
                    if ((_NumEditor.Name == txtVal1.Name) || (_NumEditor.Name == txtVal3.Name) )
                    {
                        // A cleared input is set to null and the derived crest factor shows 0.
                        if (_NumEditor.Value == null || _NumEditor.Value.ToString() == string.Empty)
                        {
                            _NumEditor.Value = null;
                            txtVal4.Value = 0;
                        }
                        else
                        {
                            if ((txtVal1.Value != null) && (txtVal3.Value != null))
                            {

                                decimal _prime;
                                decimal _Real;

                                // Each reading is converted from dB to a linear amplitude with
                                // 10^(x/20) and rounded to two places before dividing. Example:
                                // txtVal1 = 6 gives 1.995, rounded to 2.00; txtVal3 = 12 gives
                                // 3.981, rounded to 3.98; the crest factor is 3.98 / 2.00 = 1.99.
                                // Above roughly 578, the power exceeds the decimal range and
                                // Convert.ToDecimal throws OverflowException.
                                _prime = Convert.ToDecimal(System.Math.Pow(10, Convert.ToDouble(txtVal1.Value.ToString()) / 20));
                                // Math.Round on a decimal rounds midpoints to even by default, so
                                // 2.345 becomes 2.34.
                                _prime = Convert.ToDecimal(System.Math.Round(_prime, 2));

                                // _prime rounds to 0 when 10^(x/20) is below 0.005, which happens
                                // for txtVal1 below about -46.02. The crest factor is then shown
                                // as 0, which also keeps the division below from running with a
                                // zero divisor.
                                if (_prime == 0)
                                {
                                    txtVal4.Value = 0;
                                }
                                else
                                {
                                    _Real = Convert.ToDecimal(System.Math.Pow(10, Convert.ToDouble(txtVal3.Value.ToString()) / 20));
                                    _Real = Convert.ToDecimal(System.Math.Round(_Real, 2));

                                    // The quotient is rounded to two places again and stored as a
                                    // double, matching the editor's NumericType.
                                    txtVal4.Value = Convert.ToDouble(System.Math.Round((_Real / _prime), 2));
                                }
                            }
                            else
                            {
                                // The crest factor shows 0 until both inputs have a value.
                                txtVal4.Value = 0;
                            }              
                        }
                    }
                }
                if ((_MeasurementType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    || (_MeasurementType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended))
                {
                    // For accelerometers, txtVal3 shows txtVal2 divided by txtVal1, rounded to two
                    // places: 7.0 and 2.5 give 2.8. A zero txtVal1 gives 0 instead of dividing,
                    // and a cleared input gives 0 as well.
                    if ((_NumEditor.Name == txtVal1.Name) || (_NumEditor.Name == txtVal2.Name))
                    {
                        if (_NumEditor.Value == null || _NumEditor.Value.ToString() == string.Empty)
                        {
                            _NumEditor.Value = null;
                            txtVal3.Value = 0;
                        }
                        else
                        {
                            if ((txtVal1.Value != null) && (txtVal2.Value != null))
                            {
                                decimal _R;
                                if (Convert.ToDouble(txtVal1.Value.ToString()) == 0)
                                {
                                    txtVal3.Value = 0;
                                }
                                else
                                {
                                    _R = Convert.ToDecimal(Convert.ToDouble(txtVal2.Value.ToString()) / Convert.ToDouble(txtVal1.Value.ToString()));

                                    txtVal3.Value = Convert.ToDouble(Math.Round(_R, 2));
                                }
                            }
                            else
                            {
                                txtVal3.Value = 0;
                            }
                        }
                    }
                }

                // Turns any editor value whose string form is empty into null. The Create methods
                // test Value for null, so they then skip the editor instead of parsing an empty
                // string.
                if (_NumEditor.Value != null)
                {
                    if (_NumEditor.Value.ToString() == string.Empty)
                    {
                        _NumEditor.Value = null;
                    }
                }
            }
            //Whenever the control value is changed, set the fom status to 
            //ModifyInProgress 
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Lets the user pick one file, builds a WaveFile for this category from it and keeps it
        /// only if IsValid() returns true. The file name, sample rate and sample count then appear
        /// in the read-only editors, and the form is marked modified. An invalid file shows a
        /// localized error and leaves any earlier attachment in place.
        /// </summary>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            RentaZo.Measurement.WaveFile _WaveFileObj;
            fdWaveFile.Multiselect = false;
            fdWaveFile.Filter = "Wave Files (*.wav)|*.wav|All File Formats (*.*)|*.*";
            fdWaveFile.FilterIndex = 1;
            fdWaveFile.ShowDialog();
            // The dialog result is not examined; the empty-name test below covers a cancelled
            // dialog, because FileName is cleared after every use.
            if (fdWaveFile.FileName != string.Empty)
            {
                // The category ID goes to the WaveFile constructor; a null _CategoryID becomes 0.
                _WaveFileObj = new WaveFile(fdWaveFile.FileName, Convert.ToInt32(_CategoryID));
                if (_WaveFileObj.IsValid())
                {
                    _CurrentWaveFile = _WaveFileObj;
                    if(_CurrentMode == BLShared.UIModes.EditEntry)
                    { 
                        // In edit mode the new file is linked to the record being edited; a new
                        // entry has no measurement ID to link yet.
                        _CurrentWaveFile.MeasurementID = this._MeasurementID;
                    }
                    txtWaveFileName.Text = _CurrentWaveFile.WaveFileName;
                    txtSampleRate.Value = _CurrentWaveFile.SampleRate;
                    txtNoSamples.Value = _CurrentWaveFile.NumberOfSamples;
                    _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
                }
                else
                {
                    MessageBox.Show(_ResManager.GetString("String11", RentaZo.Base_Classes.BLShared.CurrentUICulture),
                                                        _ResManager.GetString("String12", RentaZo.Base_Classes.BLShared.CurrentUICulture),MessageBoxButtons.OK,MessageBoxIcon.Error);
                }               
            }
            // Clearing the name makes a later cancelled dialog read as no selection.
            fdWaveFile.FileName = string.Empty;
        }

        /// <summary>
        /// After a Yes confirmation, clears the wave-file editors and drops _CurrentWaveFile, so
        /// the Create methods attach no file. Does nothing when no file is attached.
        /// </summary>
        private void cmdRemoveWaveFile_Click(object sender, EventArgs e)
        {
            if (_CurrentWaveFile != null)
            {
                if (MessageBox.Show(_ResManager.GetString("String13", RentaZo.Base_Classes.BLShared.CurrentUICulture),
                                                       _ResManager.GetString("String14", RentaZo.Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    txtWaveFileName.Text = string.Empty;
                    txtNoSamples.Value = null;
                    txtSampleRate.Value = null;
                    _CurrentWaveFile = null;
                    _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
                }
            }        
        }

        /// <summary>
        /// KeyPreview is on in the designer, so these keys reach the form before the focused
        /// control. Escape closes through the normal FormClosing prompt. Return calls SaveChanges
        /// directly, without the status test in cmdSave_Click, so a save or update is attempted
        /// even when nothing was edited.
        /// </summary>
        private void frmMeasurement_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    SaveChanges();
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmMeasurement", "frmMeasurement_KeyDown(object sender, KeyEventArgs e)"); 
            }
        }

        /// <summary>
        /// Handler for the three date editors; any change only marks the form modified.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            try
            {
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmMeasurement", "ValueChanged(object sender, EventArgs e)" );
            }
        }

        /// <summary>
        /// Asks for confirmation while unsaved edits exist, and answering No cancels the close.
        /// SaveChanges sets Completted before calling Close, so a successful save closes without
        /// this prompt.
        /// </summary>
        private void frmMeasurement_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                {
                    if (MessageBox.Show(_ResManager.GetString("String15", RentaZo.Base_Classes.BLShared.CurrentUICulture),
                        _ResManager.GetString("String16", RentaZo.Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmMeasurement", "frmMeasurement_FormClosing(object sender, FormClosingEventArgs e)" ); 
            }
        }

       
    }
}
