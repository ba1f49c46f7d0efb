/*
 * Sets up a form that edits trending defaults in one of two modes, chosen by which constructor is
 * used: the parameterless one selects the system-wide setting mode, the other selects
 * graph-setting mode and keeps the caller's node and settings lists. Both constructors start the
 * UI status at None and then build the designer controls. Callers read the status back through
 * GetCurrentStatus. LoadSystemUI and LoadGraphUI put the controls into a starting state.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace RentaZo.SystemConfig 
{
    public partial class frmBasicTrendingDefaults : Form
    {
        private SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();
        /// <summary>
        /// Resolves localized strings by this base name from the assembly that contains this form.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.SystemConfig.SysCnfgStrings",
                                                          Assembly.GetExecutingAssembly());

        /// <summary>
        /// Graph-specific fields such as the settings lists and the main category are not assigned
        /// here.
        /// </summary>
        public frmBasicTrendingDefaults()
        {
            _CurrentMode = SysConfigBusinessLogic.StaticTrendModes.SystemSetting;
            _CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }

        /// <summary>
        /// Only references are stored, so the form and the caller share the same list objects, and
        /// a change made by either is seen by both.
        /// </summary>
        public frmBasicTrendingDefaults( Node.MeasurementNode MainCategory,
                                      List<SysConfig> GeneralSettings,
                                      List<SysConfig> GraphSettings,
                                      List<SysConfig> OverlayOneSettings,
                                      List<SysConfig> OverlayTwoSettings,
                                      List<SysConfig> OverlayThreeSettings)
        {

            _GeneralSettings    = GeneralSettings   ;
            _GraphSettings      = GraphSettings     ;
            _OverlayOneSettings = OverlayOneSettings;
            _OverlayTwoSettings = OverlayTwoSettings;
            _OverlayThreeSettings = OverlayThreeSettings ;
            _MainCategory       = MainCategory      ;

            _CurrentMode        = SysConfigBusinessLogic.StaticTrendModes.GraphSetting;
            _CurrentStatus      = Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }

        /// <summary>
        /// Read-only view of _CurrentStatus, which both constructors set to None.
        /// </summary>
        public Base_Classes.BLShared.UIStatus GetCurrentStatus
        {
            get
            {
                return this._CurrentStatus;
            }
        }

        /// <summary>
        /// Disables the overlay controls and group boxes, selects the all-measurements option and
        /// disables the overlay save button.
        /// </summary>
        private void LoadSystemUI()
        {
            ucOverShowAlarm.Enabled = false;
            ucOverShowEvents.Enabled = false;
            groupBox5.Enabled = false;
            groupBox18.Enabled = false;
            groupBox6.Enabled = false;
            groupBox7.Enabled = false;
            groupBox27.Enabled = false;
            groupBox26.Enabled = false;
            groupBox25.Enabled = false;
            groupBox24.Enabled = false;
            groupBox23.Enabled = false;
            groupBox19.Enabled = false;
            groupBox20.Enabled = false;
            groupBox21.Enabled = false;
            groupBox22.Enabled = false;
            gFullPath.Enabled = false;
            optAllMes.Checked = true;
            cmdSaveOlay.Enabled = false;
        }

        /// <summary>
        /// Applies the same control states as LoadSystemUI.
        /// </summary>
        private void LoadGraphUI()
        {
            ucOverShowAlarm.Enabled = false;
            ucOverShowEvents.Enabled = false;
            groupBox5.Enabled = false;
            groupBox18.Enabled = false;
            groupBox6.Enabled = false;
            groupBox7.Enabled = false;
            groupBox27.Enabled = false;
            groupBox26.Enabled = false;
            groupBox25.Enabled = false;
            groupBox24.Enabled = false;
            groupBox23.Enabled = false;
            groupBox19.Enabled = false;
            groupBox20.Enabled = false;
            groupBox21.Enabled = false;
            groupBox22.Enabled = false;
            gFullPath.Enabled = false;
            optAllMes.Checked = true;
            cmdSaveOlay.Enabled = false;
        }
    }
}
