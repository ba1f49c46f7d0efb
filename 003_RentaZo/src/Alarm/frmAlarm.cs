/*
 * Creates, edits and attaches sensor alarms in one dialog. The mode chosen by the constructor
 * (NewAlarm, EditAlarm, AttachAlarm or AttachWithNew) decides what the dialog does. On Load,
 * LoadSensorList binds the sensor combo and the three ValidOn combos are filled. The mode then
 * decides what is shown: blank level rows, one stored alarm, a browsable list of a category's
 * alarms, or a fixed category sensor. Picking a sensor refills the trigger choices and unit
 * captions, and the Load* methods write a stored alarm's absolute, safe and relative settings into
 * the editors, converting temperature, acceleration and speed values for display. Saving reads the
 * editors back through the Add* methods into a new Alarm for AlarmBusinessLogic, while attaching
 * links an existing or just-saved alarm to one or several categories. _CurrentStatus records
 * unsaved edits, a finished save or attach, or an attach error, and callers read it through
 * CurrentStatus after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;
using RentaZo.Sensor;
using RentaZo.Measurement;
using RentaZo.Views.Sensor;
using RentaZo.Node;
using RentaZo.Views.Alarm;
using RentaZo.Login;

namespace RentaZo.Alarm
{
    public partial class frmAlarm : Form
    {
        /// <summary>
        /// Reads this form's own localized resource set. LoadUnit takes the base caption texts of
        /// the three threshold labels from it, so the unit suffix is rebuilt from the original text
        /// each time rather than appended again to an already suffixed caption.
        /// </summary>
        System.Resources.ResourceManager _ResForm;
        /// <summary>
        /// Reads the alarm string table used for the title, message boxes, trigger captions and
        /// alarm level names, always looked up with BLShared.CurrentUICulture.
        /// </summary>
        System.Resources.ResourceManager _ResManager;

        AlarmBusinessLogic _AlarmManager = new AlarmBusinessLogic();
        SensorBusinessLogic _SensorManager = new SensorBusinessLogic();

        /// <summary>
        /// Set only by the constructors and never changed afterwards. Load, SaveAlarm,
        /// frmAlarm_KeyDown and frmAlarm_FormClosing all branch on it to decide between saving,
        /// attaching and prompting.
        /// </summary>
        AlarmBusinessLogic.AlarmUIModes _CurrentMode;
        /// <summary>
        /// Reported through CurrentStatus. Editor handlers set ModifyInProgress, a successful save
        /// or attach sets Completted just before Close, and frmAlarm_FormClosing asks for
        /// confirmation only while it is ModifyInProgress in NewAlarm or EditAlarm mode.
        /// </summary>
        BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// The alarm being edited or attached. It stays null for a new alarm, so SaveAlarm sends a
        /// null AlarmID. DisplayAlarm overwrites it as the user browses, and AttachWithNew fills it
        /// from the newly saved alarm. Convert.ToInt32 turns a null here into 0.
        /// </summary>
        int? _AlarmID = null;
        /// <summary>
        /// Category to attach to. The int constructor sets it, and the string array constructor
        /// sets it from the first element. LoadExistingAlarms, DisplaySensor and AttachSingle read
        /// it, each through Convert.ToInt32, so a null becomes 0.
        /// </summary>
        int? _CategoryID = null;
        /// <summary>
        /// Index into _AlarmList of the alarm shown while browsing in AttachAlarm mode.
        /// LoadExistingAlarms sets it to 0, and cmdPrevious_Click and cmdNext_Click move it with
        /// wrap-around.
        /// </summary>
        int? _CurrentAlarmPossition = null;
        /// <summary>
        /// All category IDs passed to the string array constructor, handed unchanged to
        /// AlarmBusinessLogic.AttachAlarm by AttachMultiple.
        /// </summary>
        string[] _CategoryIDs;
        /// <summary>
        /// Makes AttachAlarm call AttachMultiple instead of AttachSingle. It is set true only by
        /// the string array constructor.
        /// </summary>
        bool _AttachMultiple;
        /// <summary>
        /// Alarms of _CategoryID loaded by LoadExistingAlarms for browsing; it stays empty in the
        /// other modes.
        /// </summary>
        List<Alarm> _AlarmList = new List<Alarm>();
        /// <summary>
        /// Set while LoadSensorList rebinds the sensor combo. ucSensorList_ValueChanged then
        /// ignores the value changes caused by the rebinding and does not refill trigger choices
        /// from a half-built list.
        /// </summary>
        bool _RelodSensors;

        /// <summary>
        /// Opens the dialog in NewAlarm mode. The designer settings decide which of the save,
        /// attach and browse buttons are shown.
        /// </summary>
        public frmAlarm()
        {
            try
            {
                _ResForm = new System.Resources.ResourceManager("RentaZo.Alarm.frmAlarm", System.Reflection.Assembly.GetExecutingAssembly());
                _ResManager = new System.Resources.ResourceManager("RentaZo.Alarm.AlarmStrings", System.Reflection.Assembly.GetExecutingAssembly());
                _CurrentMode = AlarmBusinessLogic.AlarmUIModes.NewAlarm;
                _CurrentStatus = BLShared.UIStatus.None;
                // Controls exist only after InitializeComponent, so every visibility change below
                // must follow it.
                InitializeComponent();
                // Hide Extended Mode for all license except Extended
                this.optExtended.Visible = false;
                // The three checks run in order and a later match overrides an earlier one. Any
                // dynamic or dealer licence therefore shows the extended choice even when a static
                // licence flag is also set, and with no flag set the choice stays hidden.
                if (LicenseLogic.p_StaticLicence || LicenseLogic.p_StaticNetworkLicence || LicenseLogic.p_StaticKMUSLicence || LicenseLogic.p_StaticNetworkKMUSLicence)
                    this.optExtended.Visible = false;
                if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
                    this.optExtended.Visible = true;
                if (LicenseLogic.p_DealerLicence)
                    this.optExtended.Visible = true;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException carrying the original message plus
                // the form and member names. Every method below that has a try block wraps errors
                // the same way, so callers see one exception type.
                throw new GARRALIAException(ex.Message, "frmAlarm", "frmAlarm()");
            }
        }

        /// <summary>
        /// Opens the dialog in the given mode. New and Edit show only the save button; any other
        /// mode shows the attach button and the previous and next buttons.
        /// </summary>
        public frmAlarm(AlarmBusinessLogic.AlarmUIModes CurrentMode)
        {
            try
            {
                _ResForm = new System.Resources.ResourceManager("RentaZo.Alarm.frmAlarm", System.Reflection.Assembly.GetExecutingAssembly());
                _ResManager = new System.Resources.ResourceManager("RentaZo.Alarm.AlarmStrings", System.Reflection.Assembly.GetExecutingAssembly());
                _CurrentMode = CurrentMode;
                _CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
                // Hide Extended Mode for all license except Extended
                this.optExtended.Visible = false;
                if (LicenseLogic.p_StaticLicence || LicenseLogic.p_StaticNetworkLicence || LicenseLogic.p_StaticKMUSLicence || LicenseLogic.p_StaticNetworkKMUSLicence)
                    this.optExtended.Visible = false;
                if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
                    this.optExtended.Visible = true;
                if (LicenseLogic.p_DealerLicence)
                    this.optExtended.Visible = true;

                if ((CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm) || (CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm))
                {
                    this.cmdSave.Visible = true;
                    this.cmdAttach.Visible = false;
                    this.cmdPrevious.Visible = false;
                    this.cmdNext.Visible = false;
                }
                else
                {
                    this.cmdAttach.Visible = true;
                    this.cmdSave.Visible = false;
                    this.cmdPrevious.Visible = true;
                    this.cmdNext.Visible = true;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "frmAlarm(AlarmBusinessLogic.AlarmUIModes CurrentMode)");
            }
        }

        /// <summary>
        /// Opens in AttachAlarm mode for one category. Load then browses that category's alarms,
        /// and cmdAttach links the alarm on screen through AttachSingle.
        /// </summary>
        public frmAlarm(int CategoryID)
        {
            try
            {
                _ResForm = new System.Resources.ResourceManager("RentaZo.Alarm.frmAlarm", System.Reflection.Assembly.GetExecutingAssembly());
                _ResManager = new System.Resources.ResourceManager("RentaZo.Alarm.AlarmStrings", System.Reflection.Assembly.GetExecutingAssembly());
                _CurrentMode = AlarmBusinessLogic.AlarmUIModes.AttachAlarm;
                _CurrentStatus = BLShared.UIStatus.None;
                _CategoryID = CategoryID;
                // A single category, so AttachAlarm will call AttachSingle.
                _AttachMultiple = false;
                InitializeComponent();

                // Hide Extended Mode for all license except Extended
                this.optExtended.Visible = false;
                if (LicenseLogic.p_StaticLicence || LicenseLogic.p_StaticNetworkLicence || LicenseLogic.p_StaticKMUSLicence || LicenseLogic.p_StaticNetworkKMUSLicence)
                    this.optExtended.Visible = false;
                if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
                    this.optExtended.Visible = true;
                if (LicenseLogic.p_DealerLicence)
                    this.optExtended.Visible = true;

                this.cmdAttach.Visible = true;
                this.cmdSave.Visible = false;
                this.cmdPrevious.Visible = true;
                this.cmdNext.Visible = true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "frmAlarm(int CategoryID)");
            }
        }

        /// <summary>
        /// Opens for several categories at once. In AttachAlarm mode the user browses the alarms of
        /// the first category and attaches the one shown to all of them. In the other modes the
        /// save button is shown instead; in AttachWithNew mode SaveAlarm stores a new alarm and
        /// then attaches it to every ID in CategoryIDs.
        /// </summary>
        public frmAlarm(string[] CategoryIDs, AlarmBusinessLogic.AlarmUIModes CurrentMode)
        {
            try
            {
                _ResForm = new System.Resources.ResourceManager("RentaZo.Alarm.frmAlarm", System.Reflection.Assembly.GetExecutingAssembly());
                _ResManager = new System.Resources.ResourceManager("RentaZo.Alarm.AlarmStrings", System.Reflection.Assembly.GetExecutingAssembly());
                _CurrentMode = CurrentMode;
                _CurrentStatus = BLShared.UIStatus.None;
                _CategoryIDs = CategoryIDs;
                // The first category decides the sensor shown in attach-with-new mode. An empty
                // array throws and is rethrown as GARRALIAException.
                _CategoryID = Convert.ToInt32(CategoryIDs[0]);
                _AttachMultiple = true;
                InitializeComponent();

                // Hide Extended Mode for all license except Extended
                this.optExtended.Visible = false;
                if (LicenseLogic.p_StaticLicence || LicenseLogic.p_StaticNetworkLicence || LicenseLogic.p_StaticKMUSLicence || LicenseLogic.p_StaticNetworkKMUSLicence)
                    this.optExtended.Visible = false;
                if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
                    this.optExtended.Visible = true;
                if (LicenseLogic.p_DealerLicence)
                    this.optExtended.Visible = true;

                if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm)
                {
                    this.cmdAttach.Visible = true;
                    this.cmdSave.Visible = false;
                    this.cmdPrevious.Visible = true;
                    this.cmdNext.Visible = true;
                }
                else
                {
                    this.cmdAttach.Visible = false;
                    this.cmdSave.Visible = true;
                    this.cmdPrevious.Visible = false;
                    this.cmdNext.Visible = false;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "frmAlarm(string[] CategoryIDs, AlarmBusinessLogic.AlarmUIModes CurrentMode)");
            }
        }

        /// <summary>
        /// Opens a stored alarm by ID, usually in EditAlarm mode, where Load calls
        /// LoadExistingAlarm. For any mode other than New and Edit, only the save and attach
        /// buttons are switched; the previous and next buttons keep their designer state.
        /// </summary>
        public frmAlarm(AlarmBusinessLogic.AlarmUIModes CurrentMode, int AlarmID)
        {
            try
            {
                _ResForm = new System.Resources.ResourceManager("RentaZo.Alarm.frmAlarm", System.Reflection.Assembly.GetExecutingAssembly());
                _ResManager = new System.Resources.ResourceManager("RentaZo.Alarm.AlarmStrings", System.Reflection.Assembly.GetExecutingAssembly());
                _CurrentMode = CurrentMode;
                _CurrentStatus = BLShared.UIStatus.None;
                _AlarmID = AlarmID;
                InitializeComponent();

                // Hide Extended Mode for all license except Extended
                this.optExtended.Visible = false;
                if (LicenseLogic.p_StaticLicence || LicenseLogic.p_StaticNetworkLicence || LicenseLogic.p_StaticKMUSLicence || LicenseLogic.p_StaticNetworkKMUSLicence)
                    this.optExtended.Visible = false;
                if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
                    this.optExtended.Visible = true;
                if (LicenseLogic.p_DealerLicence)
                    this.optExtended.Visible = true;

                if ((CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm) || (CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm))
                {
                    this.cmdSave.Visible = true;
                    this.cmdAttach.Visible = false;
                    this.cmdPrevious.Visible = false;
                    this.cmdNext.Visible = false;
                }
                else
                {
                    this.cmdAttach.Visible = true;
                    this.cmdSave.Visible = false;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "frmAlarm(AlarmBusinessLogic.AlarmUIModes CurrentMode, int AlarmID)");
            }
        }

        /// <summary>
        /// Picks the title resource for the current mode. Any mode outside the four named ones
        /// falls back to the generic alarm title.
        /// </summary>
        private string GetFormText()
        {
            try
            {
                String FormText = string.Empty;
                switch (_CurrentMode)
                {
                    case AlarmBusinessLogic.AlarmUIModes.NewAlarm:
                        FormText = _ResManager.GetString("z_txtnewalarm", BLShared.CurrentUICulture);
                        break;

                    case AlarmBusinessLogic.AlarmUIModes.EditAlarm:
                        FormText = _ResManager.GetString("z_txteditalarm", BLShared.CurrentUICulture);
                        break;

                    case AlarmBusinessLogic.AlarmUIModes.AttachAlarm:
                        FormText = _ResManager.GetString("z_txtattachalarm", BLShared.CurrentUICulture);
                        break;

                    case AlarmBusinessLogic.AlarmUIModes.AttachWithNew:
                        FormText = _ResManager.GetString("z_txtcreateandattach", BLShared.CurrentUICulture);
                        break;
                    default:
                        FormText = _ResManager.GetString("z_txtalarm", BLShared.CurrentUICulture);
                        break;

                }
                return FormText;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "GetFormText()");
            }
        }

        /// <summary>
        /// Lets the caller learn the outcome after ShowDialog returns. It is Completted after a
        /// successful save or attach, and ErrorOccured when an alarm saved in AttachWithNew mode
        /// cannot be attached. Otherwise it is None or ModifyInProgress.
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get
            {
                return _CurrentStatus;
            }
        }

        /// <summary>
        /// Fills the three fixed level rows from the stored alarm levels. Each row gets the
        /// translated level name, the level ID kept in the Tag, the level colour on the swatch
        /// label and the level icon in the picture box.
        /// </summary>
        private void LoadLevelForNewAlarm()
        {
            try
            {
                // Requires at least three alarm levels. Indexes 0, 1 and 2 fill rows One, Two and
                // Three; fewer levels throw and are rethrown as GARRALIAException.
                List<AlarmLevel> _AlarmLevelList = _AlarmManager.RetrieveAlarmLevels();

                // The stored level name serves as the resource key into the alarm string table, so
                // each level needs a matching entry there.
                this.txtLevelOne.Text = String.Format(_ResManager.GetString(_AlarmLevelList[0].LevelName, BLShared.CurrentUICulture));
                // The Tag keeps the level ID as text. AddAbsoluteModeAlarm converts it back with
                // Convert.ToInt32 to fetch the alarm level for this row.
                this.txtLevelOne.Tag = _AlarmLevelList[0].LevelID.ToString();
                this.lblColorOne.Appearance.BackColor = _AlarmLevelList[0].LevelColor.LevelColor;
                this.picOne.Image = _AlarmLevelList[0].LevelColor.ColorIcon.SystemImage;

                this.txtLevelTwo.Text = String.Format(_ResManager.GetString(_AlarmLevelList[1].LevelName, BLShared.CurrentUICulture));
                this.txtLevelTwo.Tag = _AlarmLevelList[1].LevelID.ToString();
                this.lblColorTwo.Appearance.BackColor = _AlarmLevelList[1].LevelColor.LevelColor;
                this.picTwo.Image = _AlarmLevelList[1].LevelColor.ColorIcon.SystemImage;

                this.txtLevelThree.Text = String.Format(_ResManager.GetString(_AlarmLevelList[2].LevelName, BLShared.CurrentUICulture));
                this.txtLevelThree.Tag = _AlarmLevelList[2].LevelID.ToString();
                this.lblColorThree.Appearance.BackColor = _AlarmLevelList[2].LevelColor.LevelColor;
                this.picThree.Image = _AlarmLevelList[2].LevelColor.ColorIcon.SystemImage;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "LoadLevelForNewAlarm()");
            }
        }

        /// <summary>
        /// Used for AttachWithNew. Shows the sensor of _CategoryID's category and locks the sensor
        /// and basic/extended choices, so the new alarm is built for that sensor only.
        /// </summary>
        private void DisplaySensor()
        {
            try
            {
                NodeBusinessLogic _MeasurementNodeManager = new NodeBusinessLogic();
                // Convert.ToInt32 turns a null _CategoryID into 0. The category detail provides
                // the sensor whose SoftID becomes the combo value.
                MeasurementNode _MeasurementNode = _MeasurementNodeManager.RetrieveCategory(Convert.ToInt32(_CategoryID));
                // When this changes the value, ucSensorList_ValueChanged runs and fills the
                // trigger choices and unit captions for the category's sensor.
                this.ucSensorList.Value = _MeasurementNode.CategoryDetail.CategorySensor.SoftID;
                this.ucSensorList.Enabled = false;
                this.optExtended.Enabled = false;
                this.optBasic.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "DisplaySensor()");
            }
        }

        /// <summary>
        /// Used for EditAlarm. Loads the alarm by _AlarmID and shows it; a null result leaves the
        /// editors as Load set them.
        /// </summary>
        private void LoadExistingAlarm()
        {
            try
            {
                Alarm _CurrentAlarm = _AlarmManager.RetrieveAlarm(Convert.ToInt32(_AlarmID));
                if (_CurrentAlarm != null)
                {
                    // Checking optExtended raises optExtended_CheckedChanged, which reloads the
                    // sensor list with extended sensors before DisplayAlarm looks up the alarm's
                    // SoftID in it.
                    if (_CurrentAlarm.AlarmSensor.IsExtended)
                        this.optExtended.Checked = true;

                    DisplayAlarm(_CurrentAlarm);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "LoadExistingAlarm()");
            }
        }

        /// <summary>
        /// Writes one alarm into every editor. LoadExistingAlarm and the attach browsing both use
        /// it, so it also resets any mode the alarm lacks to a blank, switched-off state. Without
        /// that reset, values from the alarm shown before would stay on screen while browsing.
        /// </summary>
        private void DisplayAlarm(Alarm CurrentAlarm)
        {
            try
            {
                // Same ordering rule as in LoadExistingAlarm: switch to the matching list first,
                // then set the sensor value, so the SoftID can be found in the bound rows.
                if (CurrentAlarm.AlarmSensor.IsExtended)
                    this.optExtended.Checked = true;
                else
                    this.optBasic.Checked = true;

                // Remembered so that cmdAttach, through AttachSingle or AttachMultiple, attaches
                // the alarm now on screen.
                _AlarmID = Convert.ToInt32(CurrentAlarm.AlarmID);
                // Changing the sensor runs ucSensorList_ValueChanged, which clears and refills
                // cmbTriggerOn, selects its first item, checks optPreviousValue and clears the
                // reference text. The trigger value and the relative settings are therefore
                // written only after this line; if they were written earlier, the sensor change
                // would overwrite them.
                this.ucSensorList.Value = CurrentAlarm.AlarmSensor.SoftID;
                // Browsing existing alarms for attachment is view-only, so every editor, check box
                // and button that could change the alarm is locked.
                if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm)
                {
                    this.ucSensorList.ReadOnly = true;
                    this.txtAlarmName.ReadOnly = true;
                    this.optExtended.Enabled = false;
                    this.optBasic.Enabled = false;
                    this.cmbTriggerOn.ReadOnly = true;
                    this.chkAbsolute.Enabled = false;
                    this.chkSafe.Enabled = false;
                    this.chkRelative.Enabled = false;
                    this.txtThresholdOne.ReadOnly = true;
                    this.txtThresholdTwo.ReadOnly = true;
                    this.txtThresholdThree.ReadOnly = true;
                    this.txtLowerLimit.ReadOnly = true;
                    this.txtUpperLimit.ReadOnly = true;
                    this.chkIncludeLowerLimit.Enabled = false;
                    this.chkIncludeUpperLimit.Enabled = false;
                    this.chkGrowingUp.Enabled = false;
                    this.chkGrowingDown.Enabled = false;
                    this.optReferenceValue.Enabled = false;
                    this.optPreviousValue.Enabled = false;
                    this.txtIncreWarning.ReadOnly = true;
                    this.txtIncreDanger.ReadOnly = true;
                    this.txtDecreWarning.ReadOnly = true;
                    this.txtDecreDanger.ReadOnly = true;
                    this.cmdSelectRefVal.Enabled = false;
                }
                else
                {
                    // An alarm already attached to a category keeps its sensor. The sensor and
                    // basic/extended choices stay enabled only while AlarmBusinessLogic reports
                    // the alarm as unattached.
                    this.ucSensorList.Enabled = !_AlarmManager.IsAttached(Convert.ToInt32(CurrentAlarm.AlarmID));
                    this.optExtended.Enabled = this.ucSensorList.Enabled;
                    this.optBasic.Enabled = this.ucSensorList.Enabled;
                }
                this.txtAlarmName.Text = CurrentAlarm.AlarmName;
                this.txtAlarmName.Tag = CurrentAlarm.AlarmID.ToString();
                // The trigger combo keys its items by the enum's GetHashCode, so the same call
                // selects the stored trigger here.
                this.cmbTriggerOn.Value = CurrentAlarm.TriggerField.GetHashCode();
                // Refills the level names, colours and level-ID Tags that AddAbsoluteModeAlarm
                // later reads when saving.
                LoadLevelForNewAlarm();

                if (CurrentAlarm.AbsoluteModeAlarm != null)
                    LoadAbsoluteModeAlarm(CurrentAlarm.AbsoluteModeAlarm, CurrentAlarm.AlarmSensor.SensorGroupType, CurrentAlarm.TriggerField);
                else
                {
                    // A missing absolute mode shows as zero thresholds with the mode switched off.
                    // When the check state changes, chkAbsolute_CheckedChanged disables the group
                    // and shows the cover labels.
                    this.txtThresholdOne.Value = 0;
                    this.txtThresholdTwo.Value = 0;
                    this.txtThresholdThree.Value = 0;
                    this.chkAbsolute.Checked = false;
                }

                if (CurrentAlarm.SafeModeAlarm != null)
                    LoadSafeModeAlarm(CurrentAlarm.SafeModeAlarm, CurrentAlarm.AlarmSensor.SensorGroupType, CurrentAlarm.TriggerField);
                else
                {
                    // A missing safe mode is blanked the same way: zero limits, both inclusive
                    // flags cleared, mode off.
                    this.txtLowerLimit.Value = 0;
                    this.txtUpperLimit.Value = 0;
                    this.chkIncludeLowerLimit.Checked = false;
                    this.chkIncludeUpperLimit.Checked = false;
                    this.chkSafe.Checked = false;
                }

                if (CurrentAlarm.RelativeModeAlarm != null)
                    LoadRelativeModeAlarm(CurrentAlarm.RelativeModeAlarm, CurrentAlarm.AlarmSensor.SensorGroupType, CurrentAlarm.TriggerField);
                else
                {
                    // A missing relative mode returns to the designer defaults: both directions
                    // checked, comparison against the previous value, zero differences, mode off.
                    this.txtIncreWarning.Value = 0;
                    this.txtIncreDanger.Value = 0;
                    this.txtDecreWarning.Value = 0;
                    this.txtDecreDanger.Value = 0;
                    this.chkGrowingUp.Checked = true;
                    this.chkGrowingDown.Checked = true;
                    this.optPreviousValue.Checked = true;
                    this.chkRelative.Checked = false;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "DisplayAlarm(Alarm CurrentAlarm)");
            }
        }

        /// <summary>
        /// Used for AttachAlarm. Fetches the category's alarms and shows the first. With none,
        /// _CurrentAlarmPossition stays null and Load closes the form.
        /// </summary>
        private void LoadExistingAlarms()
        {
            try
            {
                _AlarmList = _AlarmManager.RetrieveAlarmsByCategoryID(Convert.ToInt32(_CategoryID));
                if (_AlarmList.Count > 0)
                {
                    _CurrentAlarmPossition = 0;
                    // Convert.ToInt32 unwraps the nullable index, which is 0 here.
                    DisplayAlarm(_AlarmList[Convert.ToInt32(_CurrentAlarmPossition)]);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "LoadExistingAlarms()");
            }
        }

        /// <summary>
        /// Writes the alert, warning and danger levels into rows One, Two and Three and turns the
        /// mode on. Stored thresholds are converted for display with the second argument false.
        /// Temperature sensors are always converted, humidity-temperature sensors only for the Dry
        /// trigger, and accelerometers for their acceleration and speed triggers; every other value
        /// is shown as stored.
        /// </summary>
        private void LoadAbsoluteModeAlarm(AbsoluteModeAlarm _AbsoluteMode, SensorBusinessLogic.SensorGroups Group, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
        {
            try
            {
                // Checking the box enables the absolute group through chkAbsolute_CheckedChanged
                // and hides the grey cover labels.
                this.chkAbsolute.Checked = true;

                // Each level is optional; rows for missing levels are not written here.
                if (_AbsoluteMode.AbsoluteAlertLevel != null)
                {
                    if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        // The converted branches unwrap ThresholdValue with .Value, so they need a
                        // stored threshold; a null there throws and is rethrown as
                        // GARRALIAException. The unconverted branches assign the nullable
                        // directly.
                        this.txtThresholdOne.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue.Value, false);
                    }
                    else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry))
                    {
                        this.txtThresholdOne.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue.Value, false);
                    }
                    else if (Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        // Only RMS and peak acceleration use the acceleration conversion and only
                        // RMSSpeed uses the velocity conversion. CrestFactorAcceleration and any
                        // other accelerometer trigger keep the stored number.
                        if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                        {
                            this.txtThresholdOne.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue.Value, false);
                        }
                        else if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                        {
                            this.txtThresholdOne.Value = MeasurementBusinessLogic.ConvertVelocityValue(_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue.Value, false);
                        }
                        else
                        {
                            this.txtThresholdOne.Value = _AbsoluteMode.AbsoluteAlertLevel.ThresholdValue;
                        }
                    }
                    else
                    {
                        this.txtThresholdOne.Value = _AbsoluteMode.AbsoluteAlertLevel.ThresholdValue;
                    }
                    this.txtThresholdOne.Tag = _AbsoluteMode.AbsoluteAlertLevel.AbsoluteLevelID;
                    // ValidOn is selected by the same GetHashCode key that Load used when it
                    // filled the combo.
                    this.cmbValidOne.Value = _AbsoluteMode.AbsoluteAlertLevel.ValidOn.GetHashCode();
                }

                if (_AbsoluteMode.AbsoluteWarningLevel != null)
                {
                    if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        this.txtThresholdTwo.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue.Value, false);
                    }
                    else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry))
                    {
                        this.txtThresholdTwo.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue.Value, false);
                    }
                    else if (Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                        {
                            this.txtThresholdTwo.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue.Value, false);
                        }
                        else if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                        {
                            this.txtThresholdTwo.Value = MeasurementBusinessLogic.ConvertVelocityValue(_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue.Value, false);
                        }
                        else
                        {
                            this.txtThresholdTwo.Value = _AbsoluteMode.AbsoluteWarningLevel.ThresholdValue;
                        }
                    }
                    else
                    {
                        this.txtThresholdTwo.Value = _AbsoluteMode.AbsoluteWarningLevel.ThresholdValue;
                    }
                    this.txtThresholdTwo.Tag = _AbsoluteMode.AbsoluteWarningLevel.AbsoluteLevelID;
                    this.cmbValidTwo.Value = _AbsoluteMode.AbsoluteWarningLevel.ValidOn.GetHashCode();
                }

                if (_AbsoluteMode.AbsoluteDangerLevel != null)
                {
                    if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        this.txtThresholdThree.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue.Value, false);
                    }
                    else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry))
                    {
                        this.txtThresholdThree.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue.Value, false);
                    }
                    else if (Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                        {
                            this.txtThresholdThree.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue.Value, false);
                        }
                        else if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                        {
                            this.txtThresholdThree.Value = MeasurementBusinessLogic.ConvertVelocityValue(_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue.Value, false);
                        }
                        else
                        {
                            this.txtThresholdThree.Value = _AbsoluteMode.AbsoluteDangerLevel.ThresholdValue;
                        }
                    }
                    else
                    {
                        this.txtThresholdThree.Value = _AbsoluteMode.AbsoluteDangerLevel.ThresholdValue;
                    }
                    this.txtThresholdThree.Tag = _AbsoluteMode.AbsoluteDangerLevel.AbsoluteLevelID;
                    this.cmbValidThree.Value = _AbsoluteMode.AbsoluteDangerLevel.ValidOn.GetHashCode();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "LoadAbsoluteModeAlarm(AbsoluteModeAlarm _AbsoluteMode)");
            }
        }

        /// <summary>
        /// Writes the safe range and its inclusive flags and turns the mode on. Both limits are
        /// converted by the same sensor and trigger rules as the absolute thresholds. Every branch
        /// unwraps both limits with .Value, so a stored safe mode must have both; a null limit
        /// throws and is rethrown.
        /// </summary>
        private void LoadSafeModeAlarm(SafeModeAlarm _SafeMode, SensorBusinessLogic.SensorGroups Group, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
        {
            try
            {
                MeasurementBusinessLogic _MeasureManager = new MeasurementBusinessLogic();
                this.chkSafe.Checked = true;
                // The safe mode ID is kept as text on the check box.
                this.chkSafe.Tag = _SafeMode.SafeModeID.ToString();

                if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
                {
                    this.txtLowerLimit.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_SafeMode.LowerLimit.Value, false);
                    this.txtUpperLimit.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_SafeMode.UpperLimit.Value, false);
                }
                else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry))
                {
                    this.txtLowerLimit.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_SafeMode.LowerLimit.Value, false);
                    this.txtUpperLimit.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_SafeMode.UpperLimit.Value, false);
                }
                else if (Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                    {
                        this.txtLowerLimit.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_SafeMode.LowerLimit.Value, false);
                        this.txtUpperLimit.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_SafeMode.UpperLimit.Value, false);
                    }
                    else if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                    {
                        this.txtLowerLimit.Value = MeasurementBusinessLogic.ConvertVelocityValue(_SafeMode.LowerLimit.Value, false);
                        this.txtUpperLimit.Value = MeasurementBusinessLogic.ConvertVelocityValue(_SafeMode.UpperLimit.Value, false);
                    }
                    else
                    {
                        this.txtLowerLimit.Value = _SafeMode.LowerLimit.Value;
                        this.txtUpperLimit.Value = _SafeMode.UpperLimit.Value;
                    }
                }
                else
                {
                    this.txtLowerLimit.Value = _SafeMode.LowerLimit.Value;
                    this.txtUpperLimit.Value = _SafeMode.UpperLimit.Value;
                }
                this.chkIncludeLowerLimit.Checked = _SafeMode.IncludeLowerLimit;
                this.chkIncludeUpperLimit.Checked = _SafeMode.IncludeUpperLimit;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "LoadSafeModeAlarm(SafeModeAlarm _SafeMode)");
            }
        }

        /// <summary>
        /// Writes the relative settings: the base value the change is measured from, the reference
        /// value if one applies, and the growing-up and growing-down difference pairs. Differences
        /// are converted as percentages with the temperature, acceleration or velocity helper that
        /// matches the sensor and trigger, then rounded to two decimals.
        /// </summary>
        private void LoadRelativeModeAlarm(RelativeModeAlarm _RelativeMode, SensorBusinessLogic.SensorGroups Group, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
        {
            try
            {
                MeasurementBusinessLogic _MeasureManager = new MeasurementBusinessLogic();
                this.chkRelative.Checked = true;
                this.chkRelative.Tag = _RelativeMode.RelativeModeID.ToString();

                // A reference-value mode without a stored reference is shown as previous-value
                // instead, the same fallback AddRelativeModeAlarm applies when saving.
                if (_RelativeMode.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                {
                    if (_RelativeMode.Reference != null)
                    {
                        this.optReferenceValue.Checked = true;
                        if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            // Reference values are converted like thresholds and rounded to two
                            // decimals, so a converted 21.456 shows as 21.46. ToString here
                            // formats with the current thread culture.
                            this.txtReferenceValue.Text = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(_RelativeMode.Reference.ReferenceValue.Value, false), 2).ToString();
                        }
                        else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry))
                        {
                            this.txtReferenceValue.Text = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(_RelativeMode.Reference.ReferenceValue.Value, false), 2).ToString();
                        }
                        else if (Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                        {
                            if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                            {
                                this.txtReferenceValue.Text = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(_RelativeMode.Reference.ReferenceValue.Value, false), 2).ToString();
                            }
                            else if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                            {
                                this.txtReferenceValue.Text = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(_RelativeMode.Reference.ReferenceValue.Value, false), 2).ToString();
                            }
                            else
                            {
                                this.txtReferenceValue.Text = _RelativeMode.Reference.ReferenceValue.ToString();
                            }
                        }
                        else if (Group == SensorBusinessLogic.SensorGroups.RPM)
                        {
                            // RPM references are only rounded, not converted.
                            this.txtReferenceValue.Text = Math.Round(_RelativeMode.Reference.ReferenceValue.Value, 2).ToString();
                        }
                        else
                        {
                            this.txtReferenceValue.Text = _RelativeMode.Reference.ReferenceValue.ToString();
                        }
                        // The reference ID travels in the Tag as text. AddRelativeModeAlarm parses
                        // it back to fetch the reference when saving.
                        this.txtReferenceValue.Tag = _RelativeMode.Reference.ReferenceID.ToString();
                    }
                    else
                    {
                        this.optPreviousValue.Checked = true;
                    }
                }
                else if (_RelativeMode.Mode == AlarmBusinessLogic.RelativeModes.PreviousValue)
                {
                    this.optPreviousValue.Checked = true;
                }
                else if (_RelativeMode.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                {
                    this.optStartingValue.Checked = true;
                }
                // Both directions start unchecked, so only the directions present in
                // RelativeLevels end up checked. Clearing a box also disables its two editors
                // through its CheckedChanged handler.
                this.chkGrowingUp.Checked = false;
                this.chkGrowingDown.Checked = false;
                // With no levels both boxes stay unchecked. If a direction occurs twice, the later
                // level's values win.
                for (int i = 0; i < _RelativeMode.RelativeLevels.Count; i++)
                {
                    if (_RelativeMode.RelativeLevels[i].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                    {
                        this.chkGrowingUp.Checked = true;
                        this.chkGrowingUp.Tag = _RelativeMode.RelativeLevels[i].RelativeLevelID.ToString();
                        if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            // In the converted branches, only differences that have a value are
                            // written to the editors.
                            if (_RelativeMode.RelativeLevels[i].WarningDifference.HasValue)
                            {
                                this.txtIncreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(_RelativeMode.RelativeLevels[i].WarningDifference.Value, false), 2);
                            }
                            if (_RelativeMode.RelativeLevels[i].DangerDifference.HasValue)
                            {
                                this.txtIncreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(_RelativeMode.RelativeLevels[i].DangerDifference.Value, false), 2);
                            }
                        }
                        else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry))
                        {
                            if (_RelativeMode.RelativeLevels[i].WarningDifference.HasValue)
                            {
                                this.txtIncreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(_RelativeMode.RelativeLevels[i].WarningDifference.Value, false), 2);
                            }
                            if (_RelativeMode.RelativeLevels[i].DangerDifference.HasValue)
                            {
                                this.txtIncreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(_RelativeMode.RelativeLevels[i].DangerDifference.Value, false), 2);
                            }
                        }
                        else if (Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                        {
                            if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                            {
                                if (_RelativeMode.RelativeLevels[i].WarningDifference.HasValue)
                                {
                                    this.txtIncreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(_RelativeMode.RelativeLevels[i].WarningDifference.Value, false), 2);
                                }
                                if (_RelativeMode.RelativeLevels[i].DangerDifference.HasValue)
                                {
                                    this.txtIncreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(_RelativeMode.RelativeLevels[i].DangerDifference.Value, false), 2);
                                }
                            }
                            else if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                            {
                                if (_RelativeMode.RelativeLevels[i].WarningDifference.HasValue)
                                {
                                    this.txtIncreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertVelocityPercentage(_RelativeMode.RelativeLevels[i].WarningDifference.Value, false), 2);
                                }
                                if (_RelativeMode.RelativeLevels[i].DangerDifference.HasValue)
                                {
                                    this.txtIncreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertVelocityPercentage(_RelativeMode.RelativeLevels[i].DangerDifference.Value, false), 2);
                                }
                            }
                            else
                            {
                                // The unconverted branches assign the nullable differences
                                // directly, nulls included.
                                this.txtIncreWarning.Value = _RelativeMode.RelativeLevels[i].WarningDifference;
                                this.txtIncreDanger.Value = _RelativeMode.RelativeLevels[i].DangerDifference;
                            }
                        }
                        else
                        {
                            this.txtIncreWarning.Value = _RelativeMode.RelativeLevels[i].WarningDifference;
                            this.txtIncreDanger.Value = _RelativeMode.RelativeLevels[i].DangerDifference;
                        }
                    }
                    else if (_RelativeMode.RelativeLevels[i].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                    {
                        this.chkGrowingDown.Checked = true;
                        this.chkGrowingDown.Tag = _RelativeMode.RelativeLevels[i].RelativeLevelID.ToString();
                        if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            if (_RelativeMode.RelativeLevels[i].WarningDifference.HasValue)
                            {
                                this.txtDecreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(_RelativeMode.RelativeLevels[i].WarningDifference.Value, false), 2);
                            }
                            if (_RelativeMode.RelativeLevels[i].DangerDifference.HasValue)
                            {
                                this.txtDecreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(_RelativeMode.RelativeLevels[i].DangerDifference.Value, false), 2);
                            }
                        }
                        else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry))
                        {
                            if (_RelativeMode.RelativeLevels[i].WarningDifference.HasValue)
                            {
                                this.txtDecreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(_RelativeMode.RelativeLevels[i].WarningDifference.Value, false), 2);
                            }
                            if (_RelativeMode.RelativeLevels[i].DangerDifference.HasValue)
                            {
                                this.txtDecreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(_RelativeMode.RelativeLevels[i].DangerDifference.Value, false), 2);
                            }
                        }
                        else if (Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                        {
                            if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                            {
                                if (_RelativeMode.RelativeLevels[i].WarningDifference.HasValue)
                                {
                                    this.txtDecreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(_RelativeMode.RelativeLevels[i].WarningDifference.Value, false), 2);
                                }
                                if (_RelativeMode.RelativeLevels[i].DangerDifference.HasValue)
                                {
                                    this.txtDecreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage(_RelativeMode.RelativeLevels[i].DangerDifference.Value, false), 2);
                                }
                            }
                            else if (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                            {
                                if (_RelativeMode.RelativeLevels[i].WarningDifference.HasValue)
                                {
                                    this.txtDecreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertVelocityPercentage(_RelativeMode.RelativeLevels[i].WarningDifference.Value, false), 2);
                                }
                                if (_RelativeMode.RelativeLevels[i].DangerDifference.HasValue)
                                {
                                    this.txtDecreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertVelocityPercentage(_RelativeMode.RelativeLevels[i].DangerDifference.Value, false), 2);
                                }
                            }
                            else
                            {
                                this.txtDecreWarning.Value = _RelativeMode.RelativeLevels[i].WarningDifference;
                                this.txtDecreDanger.Value = _RelativeMode.RelativeLevels[i].DangerDifference;
                            }
                        }
                        else
                        {
                            this.txtDecreWarning.Value = _RelativeMode.RelativeLevels[i].WarningDifference;
                            this.txtDecreDanger.Value = _RelativeMode.RelativeLevels[i].DangerDifference;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "LoadRelativeModeAlarm(RelativeModeAlarm _RelativeMode)");
            }
        }

        /// <summary>
        /// Binds the basic or extended sensor views to ucSensorList, marks and orders rows by the
        /// current user's owned SoftIDs, and hides rows whose SoftID appears in the two fixed lists
        /// below. It is called from Load and whenever optExtended toggles, and it has no try block
        /// of its own.
        /// </summary>
        private void LoadSensorList(bool IsExtended)
        {
            // Raised before any rebinding, so the value changes caused by setting DataSource are
            // ignored; it is cleared only after the rows have been arranged.
            _RelodSensors = true;
            List<SensorView> _SensorViewList = new List<SensorView>();
            LoginUserManager _UserManager = new LoginUserManager();
            List<string> _SoftIdList = new List<string>();

            // The same flag selects both the sensor views and the owned-SoftID list, so the two
            // always describe the same kind of sensor.
            if (IsExtended)
            {
                _SensorViewList = _SensorManager.RetrieveExtendedSensorViews();
                _SoftIdList = _UserManager.UserOwnedExtendedSensorSoftIDs(BLShared.CurrentUser.UserID.Value);

            }
            else
            {
                _SensorViewList = _SensorManager.RetrieveBasicSensorViews();
                _SoftIdList = _UserManager.UserOwnedBasicSensorSoftIDs(BLShared.CurrentUser.UserID.Value);
            }
            // Temperature sensors get the temperature unit from SensorBusinessLogic, so the
            // captions built by LoadUnit show that unit.
            for (int i = 0; i < _SensorViewList.Count; i++)
            {
                if (_SensorViewList[i].SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                    _SensorViewList[i].SensorGroupUnit = SensorBusinessLogic.TemperatureMeasureUnit();
            }

            // ValueMember and DisplayMember are set before DataSource. The combo value the rest of
            // the form reads is the SoftID, while the user sees SensorName.
            this.ucSensorList.ValueMember = "SoftID";
            this.ucSensorList.DisplayMember = "SensorName";
            this.ucSensorList.DataSource = _SensorViewList;
            this.ucSensorList.SuspendLayout();
            // Ownership rules apply only when the user has owned SoftIDs at all. Without any,
            // every row stays enabled and in data order.
            if (_UserManager.IsUserOwnedSoftIDsExists(BLShared.CurrentUser.UserID.Value))
            {
                for (int i = 0; i < this.ucSensorList.Rows.Count; i++)
                {
                    // Rows the user does not own stay in the list but are disabled, so they cannot
                    // be picked.
                    if (!_SoftIdList.Contains(this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString()))
                    {
                        this.ucSensorList.Rows[i].Activation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                    }
                }

                // Moves owned rows to the top in the order of _SoftIdList. For owned IDs A then B,
                // A's row moves to index 0, then B's row to index 1. Owned IDs without a matching
                // row are skipped.
                for (int x = 0; x < _SoftIdList.Count; x++)
                {
                    for (int i = 0; i < this.ucSensorList.Rows.Count; i++)
                    {
                        if (_SoftIdList[x] == this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString())
                        {
                            this.ucSensorList.Rows.Move(this.ucSensorList.Rows[i], x);
                        }
                    }

                }
            }

            // Rows whose SoftID matches any value in either condition are hidden from the
            // drop-down. Both checks only hide rows; the rows stay in Rows.
            for (int i = 0; i < this.ucSensorList.Rows.Count; i++)
            {
                if (this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0206" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0207" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0306" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0307" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0209" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0309" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A00")
                {
                    this.ucSensorList.Rows[i].Hidden = true;
                }

                if (this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0208" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0308" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0408" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A05" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A04" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A02" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A01" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A03" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x020B" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x030B" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0801" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0229" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0329" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0219" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0319" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0239" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0339" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0902" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0901" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0204" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0304" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0404" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0205" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0305" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0405" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0203" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0303" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0403" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0202" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0302" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0402" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0601" ||
                this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0701")
                {
                    this.ucSensorList.Rows[i].Hidden = true;
                }
            }

            this.ucSensorList.ResumeLayout();
            _RelodSensors = false;
            // Preselects the first row only when it is usable. With ownership rules applied, that
            // row is an owned sensor whenever any owned row exists.
            if (this.ucSensorList.Rows[0].Activation != Infragistics.Win.UltraWinGrid.Activation.Disabled)
                this.ucSensorList.Rows[0].Selected = true;
        }

        /// <summary>
        /// Runs once when the dialog opens. It binds the sensors, fills the ValidOn choices, loads
        /// data according to _CurrentMode, then sets the title, the number formats and the status.
        /// </summary>
        private void frmAlarm_Load(object sender, EventArgs e)
        {
            try
            {
                // optBasic is already checked by the designer, so this raises no event, and
                // LoadSensorList is called directly.
                this.optBasic.Checked = true;
                LoadSensorList(this.optExtended.Checked);
                // Each ValidOn combo gets the same four entries keyed by the enum's GetHashCode.
                // AddAbsoluteModeAlarm casts these keys back to ValidOn when saving.
                this.cmbValidOne.Items.Add(AlarmBusinessLogic.ValidOn.One.GetHashCode(), AlarmBusinessLogic.ValidOn.One.ToString());
                this.cmbValidOne.Items.Add(AlarmBusinessLogic.ValidOn.Five.GetHashCode(), AlarmBusinessLogic.ValidOn.Five.ToString());
                this.cmbValidOne.Items.Add(AlarmBusinessLogic.ValidOn.Ten.GetHashCode(), AlarmBusinessLogic.ValidOn.Ten.ToString());
                this.cmbValidOne.Items.Add(AlarmBusinessLogic.ValidOn.All.GetHashCode(), AlarmBusinessLogic.ValidOn.All.ToString());
                this.cmbValidTwo.Items.Add(AlarmBusinessLogic.ValidOn.One.GetHashCode(), AlarmBusinessLogic.ValidOn.One.ToString());
                this.cmbValidTwo.Items.Add(AlarmBusinessLogic.ValidOn.Five.GetHashCode(), AlarmBusinessLogic.ValidOn.Five.ToString());
                this.cmbValidTwo.Items.Add(AlarmBusinessLogic.ValidOn.Ten.GetHashCode(), AlarmBusinessLogic.ValidOn.Ten.ToString());
                this.cmbValidTwo.Items.Add(AlarmBusinessLogic.ValidOn.All.GetHashCode(), AlarmBusinessLogic.ValidOn.All.ToString());
                this.cmbValidThree.Items.Add(AlarmBusinessLogic.ValidOn.One.GetHashCode(), AlarmBusinessLogic.ValidOn.One.ToString());
                this.cmbValidThree.Items.Add(AlarmBusinessLogic.ValidOn.Five.GetHashCode(), AlarmBusinessLogic.ValidOn.Five.ToString());
                this.cmbValidThree.Items.Add(AlarmBusinessLogic.ValidOn.Ten.GetHashCode(), AlarmBusinessLogic.ValidOn.Ten.ToString());
                this.cmbValidThree.Items.Add(AlarmBusinessLogic.ValidOn.All.GetHashCode(), AlarmBusinessLogic.ValidOn.All.ToString());
                // Index 0 is ValidOn.One, the default for a new alarm.
                this.cmbValidOne.SelectedIndex = 0;
                this.cmbValidTwo.SelectedIndex = 0;
                this.cmbValidThree.SelectedIndex = 0;

                // NewAlarm shows only the level rows, and EditAlarm loads _AlarmID. AttachWithNew
                // shows blank levels with the category's fixed sensor, and AttachAlarm browses the
                // category's alarms.
                if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm)
                {
                    LoadLevelForNewAlarm();
                }
                else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm)
                {
                    LoadExistingAlarm();
                }
                else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachWithNew)
                {
                    LoadLevelForNewAlarm();
                    DisplaySensor();
                }
                else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm)
                {
                    LoadExistingAlarms();
                    // With nothing to attach, the dialog closes straight away.
                    if (_AlarmList.Count == 0)
                    {
                        _CurrentStatus = BLShared.UIStatus.ErrorOccured;
                        this.Close();
                    }
                }
                this.Text = GetFormText();
                this.optExtended.Visible = false;
                // The numeric editors parse and show numbers with BLShared.CurrentCulture, the
                // same culture cmdSelectRefVal uses when it formats reference values.
                this.txtThresholdOne.FormatProvider = BLShared.CurrentCulture;
                this.txtThresholdTwo.FormatProvider = BLShared.CurrentCulture;
                this.txtThresholdThree.FormatProvider = BLShared.CurrentCulture;
                this.txtUpperLimit.FormatProvider = BLShared.CurrentCulture;
                this.txtLowerLimit.FormatProvider = BLShared.CurrentCulture;
                this.txtIncreWarning.FormatProvider = BLShared.CurrentCulture;
                this.txtIncreDanger.FormatProvider = BLShared.CurrentCulture;
                this.txtDecreWarning.FormatProvider = BLShared.CurrentCulture;
                this.txtDecreDanger.FormatProvider = BLShared.CurrentCulture;
                // Loading sets controls whose handlers mark ModifyInProgress. Resetting the status
                // here means closing an untouched dialog does not ask for confirmation.
                _CurrentStatus = BLShared.UIStatus.None;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "frmAlarm_Load(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Runs whenever the chosen sensor changes, except during LoadSensorList. It refills the
        /// trigger choices for the sensor's group, resets the relative base to previous value,
        /// clears the shown reference text and refreshes the unit captions.
        /// </summary>
        private void ucSensorList_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_RelodSensors)
                    return;

                // Items are cleared first because each sensor group supplies its own trigger list,
                // and a trigger left over from the previous sensor would not fit the new one.
                this.cmbTriggerOn.Items.Clear();
                // SensorGroupType is compared as the enum name text taken from the bound
                // SensorView row.
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Acoustic_Basic.ToString() ||
                    this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Acoustic_Extended.ToString() ||
                    this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString() ||
                    this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Extended.ToString())
                {
                    // Acoustic and ultrasound groups share the same four triggers, captioned from
                    // the alarm string table.
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.USRMS.GetHashCode(), _ResManager.GetString("String10", BLShared.CurrentUICulture));
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS.GetHashCode(), _ResManager.GetString("String11", BLShared.CurrentUICulture));
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.USPeak.GetHashCode(), _ResManager.GetString("String12", BLShared.CurrentUICulture));
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor.GetHashCode(), _ResManager.GetString("String13", BLShared.CurrentUICulture));

                    // The lblP labels are hidden for acoustic, ultrasound, humidity-temperature
                    // and accelerometer sensors and shown for every other group.
                    this.lblP1.Visible = false;
                    this.lblP2.Visible = false;
                    this.lblP3.Visible = false;
                    this.lblP4.Visible = false;
                }
                else if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Humidity_Temperature.ToString())
                {
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity.GetHashCode(), _ResManager.GetString("String2", BLShared.CurrentUICulture));
                    // The Dry trigger's caption is the enum name itself rather than a resource
                    // string.
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.Dry.GetHashCode(), AlarmBusinessLogic.FieldsOnTrigger.Dry.ToString());

                    this.lblP1.Visible = false;
                    this.lblP2.Visible = false;
                    this.lblP3.Visible = false;
                    this.lblP4.Visible = false;
                }
                else if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
                {
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration.GetHashCode(), _ResManager.GetString("String3", BLShared.CurrentUICulture));
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration.GetHashCode(), _ResManager.GetString("String4", BLShared.CurrentUICulture));
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration.GetHashCode(), _ResManager.GetString("String5", BLShared.CurrentUICulture));
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed.GetHashCode(), _ResManager.GetString("String6", BLShared.CurrentUICulture));

                    this.lblP1.Visible = false;
                    this.lblP2.Visible = false;
                    this.lblP3.Visible = false;
                    this.lblP4.Visible = false;
                }
                else if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Tempreture.ToString())
                {
                    // Temperature, RPM and mass-flow sensors each offer a single trigger.
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.Temperature.GetHashCode(), _ResManager.GetString("String7", BLShared.CurrentUICulture));

                    this.lblP1.Visible = true;
                    this.lblP2.Visible = true;
                    this.lblP3.Visible = true;
                    this.lblP4.Visible = true;
                    
                }
                else if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.RPM.ToString())
                {
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.RPM.GetHashCode(), _ResManager.GetString("String8", BLShared.CurrentUICulture));
                
                    this.lblP1.Visible = true;
                    this.lblP2.Visible = true;
                    this.lblP3.Visible = true;
                    this.lblP4.Visible = true;
                }
                else if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.MassFlow.ToString())
                {
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.MFL.GetHashCode(), _ResManager.GetString("String9", BLShared.CurrentUICulture));

                    this.lblP1.Visible = true;
                    this.lblP2.Visible = true;
                    this.lblP3.Visible = true;
                    this.lblP4.Visible = true;
                }
                else
                {
                    // Any group not named above gets the single generic Value trigger.
                    this.cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.Value.GetHashCode(), AlarmBusinessLogic.FieldsOnTrigger.Value.ToString());

                    this.lblP1.Visible = true;
                    this.lblP2.Visible = true;
                    this.lblP3.Visible = true;
                    this.lblP4.Visible = true;
                }
                // Selecting the first trigger can raise cmbTriggerOn_ValueChanged, which calls
                // LoadUnit. The explicit LoadUnit call below also refreshes the captions when the
                // selection raised no event.
                this.cmbTriggerOn.SelectedIndex = 0;
                // A reference belongs to one sensor and trigger, so the relative base falls back
                // to previous value and the shown reference text is cleared.
                this.optPreviousValue.Checked = true;
                this.txtReferenceValue.Text = string.Empty;
                LoadUnit();
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "ucSensorList_ValueChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Enables the absolute editors together with the check box, and shows the grey cover
        /// labels over the colour swatches while the mode is off.
        /// </summary>
        private void chkAbsolute_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.ugbAbsolute.Enabled = this.chkAbsolute.Checked;
                this.lblDColOne.Visible = !this.chkAbsolute.Checked;
                this.lblDColTwo.Visible = !this.chkAbsolute.Checked;
                this.lblDColThree.Visible = !this.chkAbsolute.Checked;
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "chkAbsolute_CheckedChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Enables the safe-range editors only while the safe mode is on.
        /// </summary>
        private void chkSafe_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.ugbSafe.Enabled = this.chkSafe.Checked;
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "chkSafe_CheckedChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Enables the relative editors only while the relative mode is on.
        /// </summary>
        private void chkRelative_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.ugbRelative.Enabled = this.chkRelative.Checked;
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "chkRelative_CheckedChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Builds an Alarm from the editors and stores it according to the mode. Only modes whose
        /// check box is on are added, so an unchecked mode is sent as absent. On success the form
        /// closes; in AttachAlarm mode nothing is stored.
        /// </summary>
        private void SaveAlarm()
        {
            string Msg;
            string Cap;
            try
            {
                // Without a sensor nothing is built. The warning texts store line breaks as a
                // backslash followed by n, which are turned into real newlines here.
                if (this.ucSensorList.Value == null)
                {
                    Msg = _ResManager.GetString("z_msgSensorNotSelected", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    Cap = _ResManager.GetString("z_capSensorNotSelected", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    MessageBox.Show(Msg, Cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Alarm _CurrentAlarm = new Alarm();
                // Null for new alarms. For edits it is the ID loaded by LoadExistingAlarm, which
                // tells UpdateAlarm which alarm to change.
                _CurrentAlarm.AlarmID = _AlarmID;
                // The full sensor is fetched by the SoftID held as the combo value.
                _CurrentAlarm.AlarmSensor = _SensorManager.RetrieveSensor(this.ucSensorList.Value.ToString());
                _CurrentAlarm.AlarmName = this.txtAlarmName.Text.Trim();
                // The trigger combo value is the enum's GetHashCode, cast back to FieldsOnTrigger.
                _CurrentAlarm.TriggerField = (AlarmBusinessLogic.FieldsOnTrigger)Convert.ToInt32(this.cmbTriggerOn.Value.ToString());

                if (this.chkAbsolute.Checked)
                {
                    AddAbsoluteModeAlarm(_CurrentAlarm);
                }

                if (this.chkSafe.Checked)
                {
                    AddSafeModeAlarm(_CurrentAlarm);
                }

                if (this.chkRelative.Checked)
                {
                    AddRelativeModeAlarm(_CurrentAlarm);
                }
                // Stays false in AttachAlarm mode, which no branch below handles, so the form
                // remains open.
                bool SaveStat = false;
                if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm)
                {
                    SaveStat = _AlarmManager.SaveAlarm(_CurrentAlarm);
                }
                else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachWithNew)
                {
                    // The new alarm's ID is needed for the attach that follows, so this call
                    // returns the saved alarm rather than a flag; a null result counts as failure.
                    Alarm NewAlarm = _AlarmManager.SaveAndRetrieveAlarm(_CurrentAlarm);
                    if (NewAlarm != null)
                    {
                        this._AlarmID = NewAlarm.AlarmID;
                        SaveStat = true;
                    }
                }
                else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm)
                {
                    SaveStat = _AlarmManager.UpdateAlarm(_CurrentAlarm);
                }

                // A failed save leaves the form open with no message and the status unchanged.
                if (SaveStat)
                {
                    if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachWithNew)
                    {
                        // A saved alarm that cannot be attached still closes the dialog, but it
                        // reports ErrorOccured instead of Completted.
                        if (AttachMultiple())
                        {
                            _CurrentStatus = BLShared.UIStatus.Completted;
                            this.Close();
                        }
                        else
                        {
                            _CurrentStatus = BLShared.UIStatus.ErrorOccured;
                            this.Close();
                        }
                    }
                    else
                    {
                        _CurrentStatus = BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "SaveAlarm()");
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveAlarm();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Adds a level for each of the three rows whose threshold is above zero; rows at zero or
        /// below are left out. For thresholds 0, 12.5 and 20, only rows Two and Three become
        /// levels. Each level takes its alarm level from the row's Tag and its ValidOn from the
        /// row's combo.
        /// </summary>
        private void AddAbsoluteModeAlarm(Alarm CurrentAlarm)
        {
            try
            {
                AbsoluteModeAlarm _AbsoluteMode = new AbsoluteModeAlarm();

                if (Convert.ToDouble(this.txtThresholdOne.Value.ToString()) > 0)
                {
                    AbsoluteLevel DangerAlert = new AbsoluteLevel();
                    DangerAlert.AbsoluteAlarmLevel = _AlarmManager.RetrieveAlarmLevel(Convert.ToInt32(this.txtLevelOne.Tag.ToString()));
                    // The threshold is stored as the number shown in the editor.
                    DangerAlert.ThresholdValue = Convert.ToDouble(this.txtThresholdOne.Value.ToString());
                    DangerAlert.ValidOn = (AlarmBusinessLogic.ValidOn)Convert.ToInt32(this.cmbValidOne.Value.ToString());
                    _AbsoluteMode.AbsoluteLevels.Add(DangerAlert);
                }

                if (Convert.ToDouble(this.txtThresholdTwo.Value.ToString()) > 0)
                {
                    AbsoluteLevel WarningAlert = new AbsoluteLevel();
                    WarningAlert.AbsoluteAlarmLevel = _AlarmManager.RetrieveAlarmLevel(Convert.ToInt32(this.txtLevelTwo.Tag.ToString()));
                    WarningAlert.ThresholdValue = Convert.ToDouble(this.txtThresholdTwo.Value.ToString());
                    WarningAlert.ValidOn = (AlarmBusinessLogic.ValidOn)Convert.ToInt32(this.cmbValidTwo.Value.ToString());
                    _AbsoluteMode.AbsoluteLevels.Add(WarningAlert);
                }

                if (Convert.ToDouble(this.txtThresholdThree.Value.ToString()) > 0)
                {
                    AbsoluteLevel NormalAlert = new AbsoluteLevel();
                    NormalAlert.AbsoluteAlarmLevel = _AlarmManager.RetrieveAlarmLevel(Convert.ToInt32(this.txtLevelThree.Tag.ToString()));
                    NormalAlert.ThresholdValue = Convert.ToDouble(this.txtThresholdThree.Value.ToString());
                    NormalAlert.ValidOn = (AlarmBusinessLogic.ValidOn)Convert.ToInt32(this.cmbValidThree.Value.ToString());
                    _AbsoluteMode.AbsoluteLevels.Add(NormalAlert);
                }
                CurrentAlarm.AbsoluteModeAlarm = _AbsoluteMode;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "AddAbsoluteModeAlarm(Alarm CurrentAlarm)");
            }
        }

        /// <summary>
        /// Copies both limits and their inclusive flags as entered. For limits 10 and 50 with only
        /// the upper flag checked, the SafeModeAlarm holds 10, 50, false and true.
        /// </summary>
        private void AddSafeModeAlarm(Alarm CurrentAlarm)
        {
            try
            {
                SafeModeAlarm _SafeMode = new SafeModeAlarm();
                _SafeMode.LowerLimit = Convert.ToDouble(this.txtLowerLimit.Value.ToString());
                _SafeMode.UpperLimit = Convert.ToDouble(this.txtUpperLimit.Value.ToString());
                _SafeMode.IncludeLowerLimit = this.chkIncludeLowerLimit.Checked;
                _SafeMode.IncludeUpperLimit = this.chkIncludeUpperLimit.Checked;
                CurrentAlarm.SafeModeAlarm = _SafeMode;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "AddSafeModeAlarm(Alarm CurrentAlarm)");
            }
        }

        /// <summary>
        /// Adds one RelativeLevel for each checked direction with its warning and danger
        /// differences, then records the base value the change is measured from. With both
        /// directions unchecked, the relative mode has no levels.
        /// </summary>
        private void AddRelativeModeAlarm(Alarm CurrentAlarm)
        {
            try
            {
                RelativeModeAlarm _RelativeMode = new RelativeModeAlarm();
                if (this.chkGrowingUp.Checked)
                {
                    RelativeLevel GrowingUp = new RelativeLevel(AlarmBusinessLogic.RelativeLevelTypes.GrowingUp);
                    // Both differences are stored even when zero; unlike the absolute thresholds,
                    // relative values are not filtered.
                    GrowingUp.WarningDifference = Convert.ToDouble(this.txtIncreWarning.Value.ToString());
                    GrowingUp.DangerDifference = Convert.ToDouble(this.txtIncreDanger.Value.ToString());
                    _RelativeMode.RelativeLevels.Add(GrowingUp);
                }

                if (this.chkGrowingDown.Checked)
                {
                    RelativeLevel GrowingDown = new RelativeLevel(AlarmBusinessLogic.RelativeLevelTypes.GrowingDown);
                    GrowingDown.WarningDifference = Convert.ToDouble(this.txtDecreWarning.Value.ToString());
                    GrowingDown.DangerDifference = Convert.ToDouble(this.txtDecreDanger.Value.ToString());
                    _RelativeMode.RelativeLevels.Add(GrowingDown);
                }

                // The base value comes from whichever radio button is checked. If none is checked,
                // Mode is not set here.
                if (this.optPreviousValue.Checked)
                {
                    _RelativeMode.Mode = AlarmBusinessLogic.RelativeModes.PreviousValue;
                }
                else if (this.optReferenceValue.Checked)
                {
                    _RelativeMode.Mode = AlarmBusinessLogic.RelativeModes.ReferenceValue;
                    // The reference is looked up by trigger and the ID kept in the Tag. With no
                    // Tag or no match, the mode falls back to PreviousValue, so ReferenceValue
                    // mode is only stored when a reference was found.
                    if (this.txtReferenceValue.Tag != null)
                    {
                        _RelativeMode.Reference = _AlarmManager.RetrieveAlarmReference((AlarmBusinessLogic.FieldsOnTrigger)Convert.ToInt32(this.cmbTriggerOn.Value.ToString()), Convert.ToInt32(this.txtReferenceValue.Tag.ToString()));
                    }

                    if (_RelativeMode.Reference == null)
                    {
                        _RelativeMode.Mode = AlarmBusinessLogic.RelativeModes.PreviousValue;
                    }
                }
                else if (this.optStartingValue.Checked)
                {
                    _RelativeMode.Mode = AlarmBusinessLogic.RelativeModes.StartingValue;
                }

                CurrentAlarm.RelativeModeAlarm = _RelativeMode;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "AddRelativeModeAlarm(Alarm CurrentAlarm)");
            }
        }

        /// <summary>
        /// The growing-up differences are editable only while that direction is on;
        /// AddRelativeModeAlarm ignores them otherwise.
        /// </summary>
        private void chkGrowingUp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtIncreWarning.Enabled = this.chkGrowingUp.Checked;
                this.txtIncreDanger.Enabled = this.chkGrowingUp.Checked;
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "chkGrowingUp_CheckedChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The growing-down differences are editable only while that direction is on;
        /// AddRelativeModeAlarm ignores them otherwise.
        /// </summary>
        private void chkGrowingDown_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtDecreWarning.Enabled = this.chkGrowingDown.Checked;
                this.txtDecreDanger.Enabled = this.chkGrowingDown.Checked;
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "chkGrowingDown_CheckedChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Steps back through _AlarmList, wrapping from the first alarm to the last: with three
        /// alarms, position 0 becomes 2.
        /// </summary>
        private void cmdPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentAlarmPossition == 0)
                    _CurrentAlarmPossition = _AlarmList.Count - 1;
                else
                    _CurrentAlarmPossition--;

                DisplayAlarm(_AlarmList[Convert.ToInt32(_CurrentAlarmPossition)]);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "cmdPrevious_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Steps forward with wrap-around: with three alarms, position 2 becomes 0.
        /// </summary>
        private void cmdNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentAlarmPossition == (_AlarmList.Count - 1))
                    _CurrentAlarmPossition = 0;
                else
                    _CurrentAlarmPossition++;

                DisplayAlarm(_AlarmList[Convert.ToInt32(_CurrentAlarmPossition)]);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "cmdNext_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Attaches _AlarmID to the single _CategoryID and returns the business layer's result.
        /// </summary>
        private bool AttachSingle()
        {
            try
            {
                return _AlarmManager.AttachAlarm(Convert.ToInt32(_CategoryID), Convert.ToInt32(_AlarmID));
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "AttachSingle()");
            }
        }

        /// <summary>
        /// Attaches _AlarmID to every ID in _CategoryIDs in one call.
        /// </summary>
        private bool AttachMultiple()
        {
            try
            {
                return _AlarmManager.AttachAlarm(_CategoryIDs, Convert.ToInt32(_AlarmID));
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "AttachMultiple()");
            }
        }

        /// <summary>
        /// Closes with Completted when the attach succeeds. On failure the form stays open with no
        /// message.
        /// </summary>
        private void AttachAlarm()
        {
            try
            {
                bool AttachStat = false;
                if (_AttachMultiple)
                {
                    AttachStat = AttachMultiple();
                }
                else
                {
                    AttachStat = AttachSingle();
                }
                if (AttachStat)
                {
                    _CurrentStatus = BLShared.UIStatus.Completted;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "AttachAlarm()");
            }
        }

        private void cmdAttach_Click(object sender, EventArgs e)
        {
            try
            {
                AttachAlarm();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "cmdAttach_Click(object sender, EventArgs e)");
            }

        }

        /// <summary>
        /// Lists stored reference values for the current trigger and sensor, converts their text
        /// for display with the same rules as the threshold loaders, and lets the user pick one in
        /// frmReferenceList. The pick is shown in txtReferenceValue, and its ID is kept in the Tag
        /// for saving.
        /// </summary>
        private void cmdSelectRefVal_Click(object sender, EventArgs e)
        {
            try
            {
                // The trigger is cast back from the combo key and the sensor is identified by the
                // combo's SoftID. Both combos need a value; otherwise Value.ToString throws and
                // the error is rethrown.
                List<AlarmReferenceView> _AlarmReferenceViewList = _AlarmManager.RetrieveAlarmReferenceViews((AlarmBusinessLogic.FieldsOnTrigger)Convert.ToInt32(this.cmbTriggerOn.Value.ToString()), this.ucSensorList.Value.ToString());
                SensorBusinessLogic _Manager = new SensorBusinessLogic();
                // The full sensor is needed for its group type, which decides the conversion
                // below.
                Sensor.Sensor _CurrentSensor = _Manager.RetrieveSensor(this.ucSensorList.Value.ToString());
                if (_CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                {
                    for (int i = 0; i < _AlarmReferenceViewList.Count; i++)
                    {
                        // Empty reference texts are left as they are. Others are parsed,
                        // converted, rounded to two decimals and formatted again with
                        // BLShared.CurrentCulture.
                        if (_AlarmReferenceViewList[i].ReferenceValue != string.Empty)
                        {
                            _AlarmReferenceViewList[i].ReferenceValue = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble(_AlarmReferenceViewList[i].ReferenceValue, BLShared.CurrentCulture), false), 2).ToString(BLShared.CurrentCulture);
                        }
                    }
                }
                else if (_CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature && (Convert.ToInt32(this.cmbTriggerOn.Value.ToString()) == AlarmBusinessLogic.FieldsOnTrigger.Dry.GetHashCode()))
                {
                    for (int i = 0; i < _AlarmReferenceViewList.Count; i++)
                    {
                        if (_AlarmReferenceViewList[i].ReferenceValue != string.Empty)
                        {
                            _AlarmReferenceViewList[i].ReferenceValue = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble(_AlarmReferenceViewList[i].ReferenceValue, BLShared.CurrentCulture), false), 2).ToString(BLShared.CurrentCulture);
                        }
                    }
                }
                else if (_CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    if (Convert.ToInt32(this.cmbTriggerOn.Value.ToString()) == (AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration).GetHashCode() ||
                        Convert.ToInt32(this.cmbTriggerOn.Value.ToString()) == (AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration).GetHashCode())
                    {
                        for (int i = 0; i < _AlarmReferenceViewList.Count; i++)
                        {
                            if (_AlarmReferenceViewList[i].ReferenceValue != string.Empty)
                            {
                                _AlarmReferenceViewList[i].ReferenceValue = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(_AlarmReferenceViewList[i].ReferenceValue, BLShared.CurrentCulture), false), 2).ToString(BLShared.CurrentCulture);
                            }
                        }
                    }
                    else if (Convert.ToInt32(this.cmbTriggerOn.Value.ToString()) == (AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed).GetHashCode())
                    {
                        for (int i = 0; i < _AlarmReferenceViewList.Count; i++)
                        {
                            if (_AlarmReferenceViewList[i].ReferenceValue != string.Empty)
                            {
                                _AlarmReferenceViewList[i].ReferenceValue = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(_AlarmReferenceViewList[i].ReferenceValue, BLShared.CurrentCulture), false), 2).ToString(BLShared.CurrentCulture);
                            }
                        }
                    }
                }



                frmReferenceList _ReferenceList = new frmReferenceList(_AlarmReferenceViewList);
                _ReferenceList.ShowDialog();
                // Only a completed pick changes the reference; closing the list any other way
                // keeps the current one.
                if (_ReferenceList.GetCurrentStatus == BLShared.UIStatus.Completted)
                {
                    this.txtReferenceValue.Text = _ReferenceList.ReferenceValue.ToString();
                    // The ID goes into the Tag as returned; AddRelativeModeAlarm reads it back
                    // with ToString and Convert.ToInt32.
                    this.txtReferenceValue.Tag = _ReferenceList.ReferenceID;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "cmdSelectRefVal_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Comparing against the previous value needs no reference, so the picker button is
        /// disabled.
        /// </summary>
        private void optPreviousValue_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmdSelectRefVal.Enabled = false;
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "optPreviousValue_CheckedChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Comparing against a reference value needs one, so the picker button is enabled.
        /// </summary>
        private void optReferenceValue_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmdSelectRefVal.Enabled = true;
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "optReferenceValue_CheckedChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Escape closes
        /// through frmAlarm_FormClosing; Enter saves in New, Edit and AttachWithNew modes and
        /// attaches in any other mode.
        /// </summary>
        private void frmAlarm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    if ((_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm) || (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm) || (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachWithNew))
                    {
                        SaveAlarm();
                    }
                    else
                    {
                        AttachAlarm();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "frmAlarm_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Shared handler wired to the editors in the designer; any edit marks unsaved changes.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            try
            {
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "ValueChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Asks before closing only in New and Edit modes with unsaved changes, and a No answer
        /// cancels the close. Save and attach set Completted before calling Close, so they pass
        /// without a prompt.
        /// </summary>
        private void frmAlarm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string Msg;
            string Cap;
            try
            {
                if ((_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm) || (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm))
                {
                    if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                    {
                        Msg = _ResManager.GetString("z_msgconfirmclose", BLShared.CurrentUICulture);
                        Cap = _ResManager.GetString("z_capconfirmclose", BLShared.CurrentUICulture);
                        if (MessageBox.Show(Msg, Cap, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "frmAlarm_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        /// <summary>
        /// Runs on both check and uncheck, so the list is rebuilt for whichever kind of sensor is
        /// now selected.
        /// </summary>
        private void optExtended_CheckedChanged(object sender, EventArgs e)
        {
            LoadSensorList(this.optExtended.Checked);
        }

        /// <summary>
        /// Switching back to basic is handled by optExtended_CheckedChanged, which fires for the
        /// same toggle because both buttons share ultraGroupBox1.
        /// </summary>
        private void optBasic_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Posting SelectAll through BeginInvoke runs it after the focus change finishes, so the
        /// whole number is selected for overtyping. The other numeric editors below use the same
        /// pattern.
        /// </summary>
        private void txtThresholdOne_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtThresholdOne.SelectAll));
        }

        private void txtThresholdTwo_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtThresholdTwo.SelectAll));
        }

        private void txtThresholdThree_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtThresholdThree.SelectAll));
        }

        private void txtLowerLimit_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtLowerLimit.SelectAll));
        }

        private void txtUpperLimit_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtUpperLimit.SelectAll));
        }

        private void txtIncreWarning_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtIncreWarning.SelectAll));
        }

        private void txtIncreDanger_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtIncreDanger.SelectAll));
        }

        private void txtDecreWarning_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtDecreWarning.SelectAll));
        }

        private void txtDecreDanger_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.txtDecreDanger.SelectAll));
        }

        /// <summary>
        /// A different trigger can change the unit, so the captions are rebuilt.
        /// </summary>
        private void cmbTriggerOn_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
                LoadUnit();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "cmbTriggerOn_ValueChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Appends the unit for the selected sensor and trigger to the three threshold captions. A
        /// base text T with unit U becomes "T (U)".
        /// </summary>
        private void LoadUnit()
        {
            try
            {
                String MeasureUnit = String.Empty;
                // The base texts come from the form's resources on every call, so the suffix
                // replaces the old one instead of accumulating.
                String lblAbThText = _ResForm.GetString("lblAbTh.Text", BLShared.CurrentUICulture);
                String lblSMThText = _ResForm.GetString("lblSMTh.Text", BLShared.CurrentUICulture);
                String lblRMThText = _ResForm.GetString("lblRMTh.Text", BLShared.CurrentUICulture);

                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Humidity_Temperature.ToString())
                {
                    // Humidity-temperature units are stored as parts joined by '-'.
                    // RelativeHumidity uses the first part and Dry uses the temperature unit
                    // setting, so a stored "A-B" shows A for RelativeHumidity.
                    String[] Units = this.ucSensorList.SelectedRow.Cells["SensorGroupUnit"].Value.ToString().Split('-');
                    if (this.cmbTriggerOn.Value.ToString() == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity.GetHashCode().ToString())
                    {
                        MeasureUnit = Units[0];
                    }
                    else
                    {
                        MeasureUnit = SensorBusinessLogic.TemperatureMeasureUnit();
                    }
                }
                else if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
                {
                    String[] Units = this.ucSensorList.SelectedRow.Cells["SensorGroupUnit"].Value.ToString().Split('-');
                    // For accelerometers the unit depends on the trigger. CrestFactorAcceleration
                    // matches neither branch, so MeasureUnit stays empty and the captions end in "
                    // ()".
                    if (this.cmbTriggerOn.Value.ToString() == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration.GetHashCode().ToString()||
                        this.cmbTriggerOn.Value.ToString() == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration.GetHashCode().ToString())
                    {
                        MeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();
                    }
                    else if (this.cmbTriggerOn.Value.ToString() == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed.GetHashCode().ToString())
                    {
                        MeasureUnit = SensorBusinessLogic.VelocityMeasureUnit();
                    }
                }
                else
                {
                    // Every other group shows its SensorGroupUnit, which LoadSensorList has
                    // already replaced with the temperature unit for temperature sensors.
                    MeasureUnit = this.ucSensorList.SelectedRow.Cells["SensorGroupUnit"].Value.ToString();
                }

                this.lblAbTh.Text = lblAbThText + " (" + MeasureUnit + ")";
                this.lblSMTh.Text = lblSMThText + " (" + MeasureUnit + ")";
                this.lblRMTh.Text = lblRMThText + " (" + MeasureUnit + ")";
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "LoadUnit()");
            }
        }

        /// <summary>
        /// Comparing against the starting value needs no reference, so the picker is disabled as it
        /// is for the previous value.
        /// </summary>
        private void optStartingValue_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmdSelectRefVal.Enabled = false;
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarm", "optStartingValue_CheckedChanged(object sender, EventArgs e)");
            }
        }
    }
}
