using System;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;
using RentaZo.Filters;
using RentaZo.Login;
using RentaZo.Measurement;
using RentaZo.Sensor;
using RentaZo.Views.Sensor;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Infragistics.Win.UltraWinGrid;

namespace RentaZo.Node
{
    public class frmCategory : System.Windows.Forms.Form
    {
        #region Variables

        private ResourceManager _ResManager = new ResourceManager("RentaZo.Node.NodeStrings", Assembly.GetExecutingAssembly());

        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();

        private SensorBusinessLogic _SensorManager = new SensorBusinessLogic();

        private Guid _uid = Guid.Empty;

        private int? _CategoryID = null;

        private int? _ParentNodeID = null;

        private int? _CategoryOrder = null;

        private BLShared.UIModes _CurrentMode;

        private BLShared.UIStatus _CurrentStatus;

        private string _MeasNodeName = string.Empty;

        private string _Ext = string.Empty;

        private Sensor.Sensor _Sensor;

        private string _OutputBand = string.Empty;

        private struct Samplerate
        {
            private int value;
            private string displayName;

            public Samplerate(int _value, string _displayName)
            {
                this.value = _value;
                this.displayName = _displayName;
            }

            public int Value
            {
                get { return this.value; }
            }

            public string DisplayName
            {
                get { return this.displayName; }
            }
        }

        private List<Samplerate> _samplerateList_accelero_10_1K = new List<Samplerate>();

        private List<Samplerate> _samplerateList_accelero_10_10K = new List<Samplerate>();

        private List<Samplerate> _samplerateList_US_Het = new List<Samplerate>();

        private List<Samplerate> _samplerateList_US_Raw = new List<Samplerate>();

        public enum MeasurementMode
        {
            Static = 0,
            Dynamic = 1
        }

        private bool _RelodSensors = false;

        #endregion

        #region Constructors

        public frmCategory()
        {
            this._CurrentMode = BLShared.UIModes.NewEntry;
            this._CurrentStatus = BLShared.UIStatus.None;

            InitializeComponent();

            this.ucMode.Enabled = false;
            radHet.Visible = false;
            radRaw.Visible = false;
            if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
            {
                this.ucMode.Enabled = true;
                radHet.Visible = true;
                radRaw.Visible = true;
            }
            if (LicenseLogic.p_DealerLicence)
            {
                this.ucMode.Enabled = true;
                radHet.Visible = true;
                radRaw.Visible = true;
            }

            this.LoadSamplerateList_accelero_10_1K();
            this.LoadSamplerateList_accelero_10_10K();
            this.LoadSamplerateList_US_Het();
            this.LoadSamplerateList_US_Raw();

        }

        public frmCategory(BLShared.UIModes CurrentMode, int ParentNodeID)
        {
            this._CurrentMode = CurrentMode;
            this._CurrentStatus = BLShared.UIStatus.None;

            this._ParentNodeID = ParentNodeID;

            InitializeComponent();


            this.ucMode.Enabled = false;
            radHet.Visible = false;
            radRaw.Visible = false;
            if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
            {
                this.ucMode.Enabled = true;
                radHet.Visible = true;
                radRaw.Visible = true;
            }
            if (LicenseLogic.p_DealerLicence)
            {
                this.ucMode.Enabled = true;
                radHet.Visible = true;
                radRaw.Visible = true;
            }

            this.LoadSamplerateList_accelero_10_1K();
            this.LoadSamplerateList_accelero_10_10K();
            this.LoadSamplerateList_US_Het();
            this.LoadSamplerateList_US_Raw();
        }

        public frmCategory(BLShared.UIModes CurrentMode, int ParentNodeID, int CategoryID)
        {
            this._CurrentMode = CurrentMode;
            this._CurrentStatus = BLShared.UIStatus.None;

            this._ParentNodeID = ParentNodeID;
            this._CategoryID = CategoryID;

            InitializeComponent();

            this.ucMode.Enabled = false;
            radHet.Visible = false;
            radRaw.Visible = false;
            if (LicenseLogic.p_DynamicLicence || LicenseLogic.p_DynamicNetworkLicence || LicenseLogic.p_DynamicKMUSLicence || LicenseLogic.p_DynamicNetworkKMUSLicence)
            {
                this.ucMode.Enabled = true;
                radHet.Visible = true;
                radRaw.Visible = true;
            }
            if (LicenseLogic.p_DealerLicence)
            {
                this.ucMode.Enabled = true;
                radHet.Visible = true;
                radRaw.Visible = true;
            }

            this.LoadSamplerateList_accelero_10_1K();
            this.LoadSamplerateList_accelero_10_10K();
            this.LoadSamplerateList_US_Het();
            this.LoadSamplerateList_US_Raw();
        }

        #endregion

        #region Properties

        public int? MeasurementNodeID
        {
            get { return this._CategoryID; }
        }

        public BLShared.UIStatus CurrentStatus
        {
            get { return this._CurrentStatus; }
        }

        #endregion

        #region Methods

        private string GetFormText()
        {
            string _FormText = string.Empty;
            switch (this._CurrentMode)
            {
                case BLShared.UIModes.NewEntry:
                    _FormText = this._ResManager.GetString("String1", BLShared.CurrentUICulture);
                    break;
                case BLShared.UIModes.EditEntry:
                    _FormText = this._ResManager.GetString("String2", BLShared.CurrentUICulture);
                    break;
                default:
                    _FormText = this._ResManager.GetString("String3", BLShared.CurrentUICulture);
                    break;
            }
            return _FormText;
        }

        private void LoadCategory()
        {
            MeasurementBusinessLogic measBl = new MeasurementBusinessLogic(Convert.ToInt32(this._CategoryID));
            MeasurementNode _Category = this._NodeManager.RetrieveCategory(Convert.ToInt32(this._CategoryID));
            string hex = string.Empty;
            if (_Category.CategoryDetail.CategorySensor.IsExtended)
            {
                if (_Category.CategoryDetail.CategorySensor.IsDynamicHeterodyned)
                {
                    short val = Convert.ToInt16(_Category.CategoryDetail.CategorySensor.SoftID, 16);
                    val = (short)(val - 256);
                    hex = string.Format("0x{0:X4}", val);
                    this.ucSensorList.Value = hex;
                    this.ucSensorList.Tag = _Category.CategoryDetail.DetailID;
                    this.ucMode.SelectedIndex = 1;

                    radHet.Checked = true;
                }
                else //dynamic-raw (DY-Rw)
                {
                    short val = Convert.ToInt16(_Category.CategoryDetail.CategorySensor.SoftID, 16);
                    val = (short)(val - 512);
                    if (_Category.CategoryDetail.CategorySensor.SoftID == "0x0E02") val--;
                    hex = string.Format("0x{0:X4}", val);
                    this.ucSensorList.Value = hex;
                    this.ucSensorList.Tag = _Category.CategoryDetail.DetailID;

                    if (_Category.CategoryDetail.CategorySensor.SoftID == "0x0E01") ucOutputBandAccelero.SelectedIndex = 0;
                    if (_Category.CategoryDetail.CategorySensor.SoftID == "0x0E02") ucOutputBandAccelero.SelectedIndex = 1;

                    this.ucMode.SelectedIndex = 1;

                    radRaw.Checked = true;
                }

            }
            else
            {
                short val = Convert.ToInt16(_Category.CategoryDetail.CategorySensor.SoftID, 16);
                if (_Category.CategoryDetail.CategorySensor.SoftID == "0x0C02") val--;
                hex = string.Format("0x{0:X4}", val);
                this.ucSensorList.Value = hex;
                this.ucSensorList.Tag = _Category.CategoryDetail.DetailID;

                if (_Category.CategoryDetail.CategorySensor.SoftID == "0x0C01") ucOutputBandAccelero.SelectedIndex = 0;
                if (_Category.CategoryDetail.CategorySensor.SoftID == "0x0C02") ucOutputBandAccelero.SelectedIndex = 1;

                this.ucMode.SelectedIndex = 0;

                if (_Category.CategoryDetail.CategorySensor.SoftID == "0x0C01" || _Category.CategoryDetail.CategorySensor.SoftID == "0x0C02")
                {
                    radHet.Checked = false;
                    radHet.Enabled = false;

                    radRaw.Checked = true;
                    radRaw.Enabled = true;

                }
                else if (_Category.CategoryDetail.CategorySensor.IsStaticRaw)
                {
                    radHet.Checked = false;
                    radHet.Enabled = false;
                    radRaw.Enabled = true;
                }
                else
                {
                    radHet.Checked = true;
                    radHet.Enabled = true;
                    radRaw.Enabled = false;
                }

                if (_Category.CategoryDetail.CategorySensor.SoftID == "0x0902" || _Category.CategoryDetail.CategorySensor.SoftID == "0x0903")
                {
                    this.txtEmissivity.Value = _Category.CategoryDetail.Emissivity;
                }
            }
            
            this._uid = _Category.m_guid;
            this.txtCategoryName.Text = _Category.NodeName;
            this.txtCategoryName.Tag = _Category.NodeID.ToString();
            this._CategoryOrder = _Category.NodeOrder;

            if (measBl.IsMeasurementAvailable() || _Category.AttachedAlarms.Count>0)
            {
                this.ucSensorList.Enabled = false;
                this.groupBoxMode.Enabled = false;
                this.ucOutputBandAccelero.Enabled = false;
            }

            if (_Category.CategoryDetail.CategoryIntervel != null)
            {
                this.txtIntervel.Value = _Category.CategoryDetail.CategoryIntervel;
                this.cmbIntervelType.Value = _Category.CategoryDetail.IntervelType.GetHashCode();
            }

            this.txtEmissivity.Value = _Category.CategoryDetail.Emissivity;

            this.txtTimeRMS.Value = _Category.CategoryDetail.Recordtime;

            this.ucSamplerateList.Value = _Category.CategoryDetail.Samplerate;
        }

        private void LoadSensorList(bool IsExtended, bool IsRaw)
        {
            this._RelodSensors = true;

            List<SensorView> _SensorViews = new List<SensorView>();
            LoginUserManager _AccountMan = new LoginUserManager();
            List<string> _SoftIDs = new List<string>();

            if (IsExtended)
            {
                _SensorViews = this._SensorManager.RetrieveExtendedSensorViews(IsRaw);
                _SoftIDs = _AccountMan.UserOwnedExtendedSensorSoftIDs(RentaZo.Base_Classes.BLShared.CurrentUser.UserID.Value);

                List<string> _SoftIDsToRemove = new List<string>();
                _SoftIDsToRemove.Add("0x0319"); // StressWave sensor
                _SoftIDsToRemove.Add("0x0329"); // StressWave simplified sensor

                _SensorViews.RemoveAll(delegate (SensorView _view)
                {
                    return _SoftIDsToRemove.Contains(_view.SoftID);
                });

                _SoftIDs.RemoveAll(delegate (string _softid)
                {
                    return _SoftIDsToRemove.Contains(_softid);
                });
            }
            else
            {
                _SensorViews = this._SensorManager.RetrieveBasicSensorViews();
                _SoftIDs = _AccountMan.UserOwnedBasicSensorSoftIDs(RentaZo.Base_Classes.BLShared.CurrentUser.UserID.Value);
            }

            this.ucSensorList.ValueMember = "SoftID";
            this.ucSensorList.DisplayMember = "SensorName";
            this.ucSensorList.DataSource = _SensorViews;

            //Sort the item in the combo box
            this.ucSensorList.SuspendLayout();
            if (_AccountMan.IsUserOwnedSoftIDsExists(RentaZo.Base_Classes.BLShared.CurrentUser.UserID.Value))
            {
                for (int i = 0; i < this.ucSensorList.Rows.Count; i++)
                {
                    if (!_SoftIDs.Contains(this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString()))
                    {
                        this.ucSensorList.Rows[i].Activation = Activation.Disabled;
                    }
                }


                for (int i = 0; i < _SoftIDs.Count; i++)
                {
                    for (int j = 0; j < this.ucSensorList.Rows.Count; j++)
                    {
                        if (_SoftIDs[i] == this.ucSensorList.Rows[j].Cells["SoftID"].Value.ToString())
                        {
                            this.ucSensorList.Rows.Move(this.ucSensorList.Rows[j], i);
                        }
                    }
                }
            }

            for (int i = 0; i < this.ucSensorList.Rows.Count; i++)
            {
                #region Removal of sensor from item list...

                if (this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0206" //Sherlog-2
                    || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0207" //Sherlog-3
                    || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0306"
                    || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0307"
                    || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0209" //Para-2
                    || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0309"
                    || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0C02" //Accelero-2
                    || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A00") //SL-Online
                {
                    this.ucSensorList.Rows[i].Hidden = true;
                }

                if (this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0208" //Sherlog-4
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0308"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0408"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A05" // SenseNET-I Ext.RPM
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A04" // SenseNET-I RPM
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A02" // SenseNET-I Pyro
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A01" // SenseNET-I High Pressure Magnetoelastic
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0A03" // SenseNET-I Low Pressure Magnetoelastic
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x020B" //Para-3
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x030B"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0801" //RPM-3
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0229" //SW3
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0329"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0219" //Needle3
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0319"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0239" //Needle4
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0339"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0902" //Dip3
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0901" //Dip3
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0204" //Closed4
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0304"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0404"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0205" //Open5
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0305"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0405"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0203" //Closed5
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0303"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0403"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0202" //Closed6
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0302"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0402"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0601"
                                || this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0701")
                {
                    this.ucSensorList.Rows[i].Hidden = true;
                }
                #endregion

                if (this.ucSensorList.Rows[i].Cells["SoftID"].Value.ToString() == "0x0C01")
                {
                    this.ucSensorList.Rows[i].Cells["SensorName"].Value = "AC1";
                }
            }
            this.ucSensorList.ResumeLayout();

            this.txtCategoryName.Text = string.Empty;

            this._RelodSensors = false;

            for (int i=0; i< this.ucSensorList.Rows.Count; i++)
            {
                if (this.ucSensorList.Rows[i].Activation!=Activation.Disabled && !this.ucSensorList.Rows[i].Hidden && i< this.ucSensorList.Rows.Count)
                {
                    this.ucSensorList.Rows[i].Selected = true;
                    break;
                }
            }
        }

        private void frmCategory_Load(object sender, EventArgs e)
        {
            //Shows the form heading
            this.Text = this.GetFormText();

            lblOutputBand.Visible = false;
            this.ucOutputBand.Visible = false;
            this.ucOutputBand.SelectedIndex = 0;

            this.lbl_OutputBandAccelero.Visible = true;
            this.ucOutputBandAccelero.Visible = true;
            this.ucOutputBandAccelero.SelectedIndex = 0;

            this.FillucMode();

            this.LoadSensorList(false, false);

            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Hour.GetHashCode(), this._ResManager.GetString("String77", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Day.GetHashCode(), this._ResManager.GetString("String78", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Week.GetHashCode(), this._ResManager.GetString("String79", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            this.cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Month.GetHashCode(), this._ResManager.GetString("String80", RentaZo.Base_Classes.BLShared.CurrentUICulture));

            this.cmbIntervelType.SelectedIndex = NodeBusinessLogic.CategoryIntervels.Month.GetHashCode();

            this.ucMode.SelectedIndex = 0;

            if (this._CurrentMode.Equals(BLShared.UIModes.EditEntry))
            {
                this.LoadCategory();
            }

            this._CurrentStatus = BLShared.UIStatus.None;
        }

        private void FillucMode()
        {
            this.ucMode.Items.Add(MeasurementMode.Static.GetHashCode(), this._ResManager.GetString("String81", RentaZo.Base_Classes.BLShared.CurrentUICulture));
            this.ucMode.Items.Add(MeasurementMode.Dynamic.GetHashCode(), this._ResManager.GetString("String82", RentaZo.Base_Classes.BLShared.CurrentUICulture));
        }

        private void ucSensorList_ValueChanged(object sender, EventArgs e)
        {
            if (_RelodSensors) return;

            this._Ext = string.Empty;
            this._MeasNodeName = string.Empty;

            this.ucMode.SelectedIndex = 0;

            radHet.Checked = true;
            radHet.Enabled = true;
            radRaw.Enabled = false;

            this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());

            if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
            {
                radRaw.Checked = true;
                radRaw.Enabled = true;
                radHet.Enabled = false;
            }

            if (_Sensor.SoftID == "0x0209" || _Sensor.SoftID== "0x0219" || _Sensor.SoftID=="0x0229" )// S-Para , S-needle, S-SW
            {
                radRaw.Checked = true;
                radRaw.Enabled = true;
                radHet.Enabled = false;
            }

            if (this._Sensor != null)
            {
                this._MeasNodeName = this._Sensor.SensorName;

                if ((this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    || (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic)
                    || this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    this.panel3.Visible = true;
                    this.groupBoxMode.Visible = true;
                    this.panelEmissivity.Visible = false;
                    this.panelTimeRMS.Visible = true;
                    this.ultraExpandableGroupBox1.Visible = false;

                    FilterBusinessLogic _FilterManager = new FilterBusinessLogic();

                    this.ucOutputBand.Clear();
                    this.ucOutputBandAccelero.Clear();
                    if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        this.ucOutputBandAccelero.ValueMember = "p_FilterOrder";
                        this.ucOutputBandAccelero.DisplayMember = "p_FilterName";
                        this.ucOutputBandAccelero.DataSource = _FilterManager.GetFilterListVibration();
                        this.ucOutputBandAccelero.SelectedIndex = 0;
                        this.ucSamplerateList.Rows[0].Selected = true;

                        this.panel2.Visible = true;
                        this.lbl_OutputBandAccelero.Visible = true;
                        this.ucOutputBandAccelero.Visible = true;

                        this.lblOutputBand.Visible = false;
                        this.ucOutputBand.Visible = false;
                    }
                    else if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                    {
                        this.ucOutputBand.ValueMember = "p_FilterOrder";
                        this.ucOutputBand.DisplayMember = "p_FilterName";
                        this.ucOutputBand.DataSource = _FilterManager.GetFilterListUltrasound(true);
                        this.ucOutputBand.SelectedIndex = 0;
                        this.ucSamplerateList.Rows[0].Selected = true;

                        this.lblOutputBand.Visible = false;
                        this.ucOutputBand.Visible = false;

                        this.panel2.Visible = false;
                        this.lbl_OutputBandAccelero.Visible = false;
                        this.ucOutputBandAccelero.Visible = false;
                    }

                    this.ucMode.ReadOnly = false;

                    //for the SW , SW-Needle and S-Para
                    if (_Sensor.SoftID == "0x0209" || _Sensor.SoftID == "0x0219" || _Sensor.SoftID == "0x0229" || _Sensor.SoftID == "0x0239")
                    {
                        this.ucMode.ReadOnly = true;
                    }

                    if (this._Sensor.IsStaticHeterodyned)
                    {
                        this._Ext = "(ST-Ht)";
                    }
                    else if (this._Sensor.IsStaticRaw)
                    {
                        this._Ext = "(ST-Rw)";
                    }
                    else
                    {
                        this._Ext = "";
                    }
                }
                else
                {
                    this.ucOutputBand.Clear();
                    this.lblOutputBand.Visible = false;
                    this.ucOutputBand.Visible = false;

                    this.panel2.Visible = false;
                    this.panel3.Visible = false;
                    this.panelTimeRMS.Visible = false;

                    if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        this.panelEmissivity.Visible = true;
                    }
                    this.lbl_OutputBandAccelero.Visible = false;
                    this.ucOutputBandAccelero.Visible = false;

                    this._OutputBand = string.Empty;
                    this.ucMode.ReadOnly = true;
                    this._Ext = string.Empty;

                    this.panel2.Visible = false;
                    this.groupBoxMode.Visible = false;
                    this.ultraExpandableGroupBox1.Visible = false;
                }

                this.LoadSensorPic(this._Sensor);
            }

            //Show the sensor name in the category name textbox
            this._CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            this.txtCategoryName.Text = this._MeasNodeName + this._OutputBand + this._Ext;
        }

        private string GetSoftID()
        {
            string _SoftID = string.Empty;

            if (((MeasurementMode)this.ucMode.Value) == MeasurementMode.Dynamic)
            {
                if (radHet.Checked)
                {
                    short val = Convert.ToInt16(this.ucSensorList.Value.ToString(), 16);
                    val = (short)(val + 256);
                    _SoftID = string.Format("0x{0:X4}", val);
                }
                else
                {
                    //dynamic-raw
                    short val = Convert.ToInt16(this.ucSensorList.Value.ToString(), 16);
                    val = (short)(val + 512);
                    if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() && ucOutputBandAccelero.SelectedIndex == 1) val = (short)(val+1);

                    _SoftID = string.Format("0x{0:X4}", val);
                }
            }
            else
            {
                //static
                short val = Convert.ToInt16(this.ucSensorList.Value.ToString(), 16);
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() && ucOutputBandAccelero.SelectedIndex == 1) val = (short)(val + 1);
                _SoftID = string.Format("0x{0:X4}", val);
            }

            return _SoftID;
        }

        private bool SaveCategory()
        {
            bool _Saved = false;
            MeasurementNode _Category = null;
            int? _Samplerate = null;
            int? _Res = null;
            int? _RecordTime = null;
            double? _Emissivity = null;

            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() || this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString())
            {
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() && ucOutputBandAccelero.Value != null) _Res = Convert.ToInt32(ucOutputBandAccelero.Value);
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString() && ucOutputBand.Value != null) _Res = Convert.ToInt32(ucOutputBand.Value);

                if (this.ucSamplerateList.Value != null)
                    _Samplerate = Convert.ToInt32(this.ucSamplerateList.Value);

                if (this.txtTimeRMS.Value != null && this.txtTimeRMS.Value.ToString() != string.Empty)
                    _RecordTime = Convert.ToInt32(this.txtTimeRMS.Value);
            }

            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Tempreture.ToString())
            {
                if (this.txtEmissivity.Value == null || this.txtEmissivity.Value.ToString() == string.Empty)
                {
                    this.txtEmissivity.Value = 1;
                }
                if (this.txtEmissivity.Value != null)
                    _Emissivity = Convert.ToDouble(this.txtEmissivity.Value);
            }

            if (this.txtIntervel.Value == null || this.txtIntervel.Value.ToString() == string.Empty)
            {
                _Category = this._NodeManager.SaveAndRetrieveCategory(this.txtCategoryName.Text, Convert.ToInt32(this._ParentNodeID), this.GetSoftID(), _Samplerate, _Res, null, _Emissivity, _RecordTime);
            }
            else
            {
                _Category = this._NodeManager.SaveAndRetrieveCategory(this.txtCategoryName.Text, Convert.ToInt32(this._ParentNodeID), this.GetSoftID(), Convert.ToInt32(this.txtIntervel.Value.ToString()),
                    (NodeBusinessLogic.CategoryIntervels)this.cmbIntervelType.Value, _Samplerate, _Res, null, _Emissivity, _RecordTime);
            }

            if (_Category != null)
            {
                this._CategoryID = _Category.NodeID;
                _Saved = true;
            }

            return _Saved;
        }

        private bool UpdateCategory()
        {
            int? _Samplerate = null;
            int? _Res = null;
            int? _RecordTime = null;
            double? _Emissivity = null;

            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() || this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString())
            {
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString() && ucOutputBandAccelero.Value != null) _Res = Convert.ToInt32(ucOutputBandAccelero.Value);
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString() && ucOutputBand.Value != null) _Res = Convert.ToInt32(ucOutputBand.Value);

                if (this.ucSamplerateList.Value != null)
                    _Samplerate = Convert.ToInt32(this.ucSamplerateList.Value);

                if (this.txtTimeRMS.Value != null && this.txtTimeRMS.Value.ToString() != string.Empty)
                    _RecordTime = Convert.ToInt32(this.txtTimeRMS.Value);
            }

            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Tempreture.ToString())
            {
                if (this.txtEmissivity.Value == null || this.txtEmissivity.Value.ToString() == string.Empty)
                {
                    this.txtEmissivity.Value = 1;
                }
                if (this.txtEmissivity.Value != null)
                    _Emissivity = Convert.ToDouble(this.txtEmissivity.Value);
            }

            if (this.txtIntervel.Value == null)
            {
                return this._NodeManager.UpdateCategory(this._uid, Convert.ToInt32(this.txtCategoryName.Tag.ToString()), this.txtCategoryName.Text,
                    Convert.ToInt32(this._ParentNodeID), this.GetSoftID(), Convert.ToInt32(this._CategoryOrder), _Samplerate, _Res, null, _Emissivity, _RecordTime);
            }
            else
            {
                return this._NodeManager.UpdateCategory(this._uid, Convert.ToInt32(this.txtCategoryName.Tag.ToString()), this.txtCategoryName.Text,
                    Convert.ToInt32(this._ParentNodeID), this.GetSoftID(), Convert.ToInt32(this.txtIntervel.Value.ToString()),
                    (NodeBusinessLogic.CategoryIntervels)this.cmbIntervelType.Value, Convert.ToInt32(this._CategoryOrder), _Samplerate, _Res, null, _Emissivity, _RecordTime);
            }
        }

        private void Save()
        {
            try
            {
                if (this.ucSensorList.Value == null)
                {
                    System.Windows.Forms.MessageBox.Show(this._ResManager.GetString("String4", RentaZo.Base_Classes.BLShared.CurrentUICulture),
                        this._ResManager.GetString("String5", RentaZo.Base_Classes.BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                if (_CurrentMode.Equals(BLShared.UIModes.NewEntry)) //New entry
                {
                    if (SaveCategory())
                    {
                        this._CurrentStatus = BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
                else if (_CurrentMode.Equals(BLShared.UIModes.EditEntry)) //Update
                {
                    if (UpdateCategory())
                    {
                        this._CurrentStatus = BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategory", "SaveCategory()");
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.Save();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategory", "SaveCategory()");
            }
        }

        private void txtIntervel_ValueChanged(object sender, EventArgs e)
        {
            if (this.txtIntervel.Value != null && this.txtIntervel.Value.ToString() == string.Empty) this.txtIntervel.Value = null;
            this._CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            this._CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        private void frmCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape) this.Close();
                else if (e.KeyCode == Keys.Return) this.Save();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategory", "frmCategory_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void frmCategory_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this._CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                {
                    if (System.Windows.Forms.MessageBox.Show(this._ResManager.GetString("String6", RentaZo.Base_Classes.BLShared.CurrentUICulture),
                         this._ResManager.GetString("String7", RentaZo.Base_Classes.BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.YesNo,
                         System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategory", "frmCategory_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        private void ShowDynamicSurveySettings(Sensor.Sensor selectedSensor)
        {
            this.ucSamplerateList.ValueMember = "Value";
            this.ucSamplerateList.DisplayMember = "DisplayName";

            if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended || selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
            {
                if (selectedSensor.SoftID == "0x0C01" || selectedSensor.SoftID == "0x0E01")
                {
                    this.ucSamplerateList.DataSource = this._samplerateList_accelero_10_1K;
                }
                else if (selectedSensor.SoftID == "0x0C02" || selectedSensor.SoftID == "0x0E02")
                {
                    this.ucSamplerateList.DataSource = this._samplerateList_accelero_10_10K;
                }
            }
            else if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
            {
                if (selectedSensor.IsDynamicHeterodyned)
                {
                    this.ucSamplerateList.DataSource = this._samplerateList_US_Het;
                }
                else if (selectedSensor.IsDynamicRaw)
                {
                    this.ucSamplerateList.DataSource = this._samplerateList_US_Raw;
                }
            }
            else if (selectedSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            { //Basic US
                this.ucSamplerateList.DataSource = this._samplerateList_US_Het;
            }

            this.ultraExpandableGroupBox1.Visible = false;
        }

        private void LoadSamplerateList_accelero_10_1K()
        {
            this._samplerateList_accelero_10_1K.Add(new Samplerate(8, "8K"));
        }

        private void LoadSamplerateList_accelero_10_10K()
        {
            this._samplerateList_accelero_10_10K.Add(new Samplerate(32, "32K"));
        }

        private void LoadSamplerateList_US_Het()
        {
            this._samplerateList_US_Het.Add(new Samplerate(8, "8K"));
        }

        private void LoadSamplerateList_US_Raw()
        {
            this._samplerateList_US_Raw.Add(new Samplerate(128, "128K"));
        }

        #endregion

        private void ucOutputBand_ValueChanged(object sender, EventArgs e)
        {
            this._OutputBand = string.Empty;
            if (ucOutputBand.SelectedIndex < 0) return;

            if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
            {
                this._OutputBand = this.ucOutputBandAccelero.Items[ucOutputBandAccelero.SelectedIndex].DataValue.ToString();
            }
            else
            {
                this._OutputBand = "";
            }

            if (_MeasNodeName != string.Empty && _OutputBand != string.Empty && _Ext != string.Empty)
            {
                this.txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;
            }
            this._CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        private void radHet_CheckedChanged(object sender, EventArgs e)
        {
            if (radHet.Checked)
            {
                radRaw.Checked = false;
                radRaw.Enabled = false;
                radHet.Enabled = true;

                if (((MeasurementMode)this.ucMode.Value) == MeasurementMode.Static)
                {
                    _Ext = "(ST-Ht)";
                }
                else
                {
                    _Ext = "(DY-Ht)";
                }

                if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    FilterBusinessLogic _FilterManager = new FilterBusinessLogic();
                    this.ucOutputBand.Clear();
                    this.ucOutputBand.ValueMember = "p_FilterOrder";
                    this.ucOutputBand.DisplayMember = "p_FilterName";
                    this.ucOutputBand.DataSource = _FilterManager.GetFilterListUltrasound(true);
                }

                this.ucOutputBand.SelectedIndex = 0;

                this.txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;
            }
            this._CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        private void radRaw_CheckedChanged(object sender, EventArgs e)
        {
            if (radRaw.Checked)
            {
                radHet.Checked = false;
                radHet.Enabled = false;
                radRaw.Enabled = true;

                if (((MeasurementMode)this.ucMode.Value) == MeasurementMode.Static)
                {
                    _Ext = "(ST-Rw)";
                }
                else
                {
                    _Ext = "(DY-Rw)";
                }

                if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    FilterBusinessLogic _FilterManager = new FilterBusinessLogic();
                    this.ucOutputBand.Clear();
                    this.ucOutputBand.ValueMember = "p_FilterOrder";
                    this.ucOutputBand.DisplayMember = "p_FilterName";
                    this.ucOutputBand.DataSource = _FilterManager.GetFilterListUltrasound(false);
                }

                this.ucOutputBand.SelectedIndex = 0;

                this.txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;
            }
            this._CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        private void ucMode_ValueChanged(object sender, EventArgs e)
        {
            if (((MeasurementMode)this.ucMode.Value) == MeasurementMode.Static)
            {
                this.txtTimeRMS.MinValue = 0;

                this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());

                if ((this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    || (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic)
                    || this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        radRaw.Checked = true;
                        radRaw.Enabled = true;
                        radHet.Enabled = false;
                    }
                    else
                    {
                        radHet.Checked = true;
                        radHet.Enabled = true;
                        radRaw.Enabled = false;
                    }
                    this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());

                    if (this._Sensor.IsStaticHeterodyned)
                    {
                        this._Ext = "(ST-Ht)";
                    }
                    else
                    {
                        this._Ext = "(ST-Rw)";
                    }
                    this.txtTimeRMS.Value = 0;
                }
                else
                {
                    radHet.Checked = true;
                    radHet.Enabled = true;
                    radRaw.Enabled = false;

                    this._Ext = string.Empty;
                }
            }
            else
            {
                if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
                {
                    radRaw.Checked = true;
                    radRaw.Enabled = true;
                    radHet.Enabled = false;
                }
                else
                {
                    radHet.Checked = true;
                    radHet.Enabled = true;
                    radRaw.Enabled = false;
                }
                this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());

                if (this._Sensor.IsDynamicHeterodyned)
                {
                    this._Ext = "(DY-Ht)";
                }
                else
                {
                    this._Ext = "(DY-Rw)";
                }

                this.txtTimeRMS.MinValue = 1;
                this.txtTimeRMS.Value = 3;
            }

            this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());
            this.ShowDynamicSurveySettings(this._Sensor);

            if (this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic || this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic
                || this._Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            {
                this.ucSamplerateList.Rows[0].Selected = true;
            }

            this.txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;

            this._CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        private void ucOutputBandAccelero_ValueChanged(object sender, EventArgs e)
        {
            _OutputBand = string.Empty;

            _OutputBand = "";
            if (ucOutputBandAccelero.SelectedIndex < 0) return;

            if (this.ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
            {
                this._Sensor = this._SensorManager.RetrieveSensor(this.GetSoftID());
                this._MeasNodeName = this._Sensor.SensorName;

                this.ShowDynamicSurveySettings(this._Sensor);

                this.ucSamplerateList.Rows[0].Selected = true;

            }
            if (_MeasNodeName != string.Empty && _Ext != string.Empty)
            {
                this.txtCategoryName.Text = _MeasNodeName + _OutputBand + _Ext;
            }

            this._CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        private void LoadSensorPic(Sensor.Sensor selectedSensor)
        {
            ResourceManager _GeneralResources = new ResourceManager("RentaZo.Properties.Resources", Assembly.GetExecutingAssembly());
            string _SensorName = string.Empty;

            switch (selectedSensor.SoftID)
            {
                case "0x020A": //intSensorUS_KMUS
                case "0x030A":
                case "0x040A":
                    _SensorName = "intSensorUS_KMUS";
                    break;

                case "0x0208": //extSensorSherlog
                case "0x0308":
                case "0x0408":
                    _SensorName = "extSensorSherlog";
                    break;

                case "0x020B": //extSensorPara
                case "0x030B":
                    _SensorName = "extSensorPara";
                    break;

                case "0x0211": //extSensorParaDish2
                case "0x0311":
                case "0x0411":
                    _SensorName = "extSensorParaDish2";
                    break;

                case "0x0203": //extSensorClosed18
                case "0x0303":
                case "0x0403":
                    _SensorName = "extSensorClosed18";
                    break;

                case "0x0202": //extSensorClosed08
                case "0x0302":
                case "0x0402":
                    _SensorName = "extSensorClosed08";
                    break;

                case "0x0204": //extSensorOpen10mm
                case "0x0304":
                case "0x0404":
                    _SensorName = "extSensorOpen10mm";
                    break;

                case "0x0205": //extSensorOpen16mm
                case "0x0305":
                case "0x0405":
                    _SensorName = "extSensorOpen16mm";
                    break;

                case "0x0201": //extSensorCableLemoBnc
                case "0x0301":
                case "0x0401":
                    _SensorName = "newextSensorCableLemoBnc";
                    break;

                case "0x0219": //extSensorNeedle
                case "0x0229":
                case "0x0239":
                    _SensorName = "extSensNeedle";
                    break;

                case "0x020C": //extSensRS1Needle-2
                case "0x030C":
                case "0x040C":
                case "0x020E": // Needle-2 ext (45 deg neck)
                case "0x030E":
                case "0x040E":
                case "0x020F": // Needle-2 ext (90 deg neck)
                case "0x030F":
                case "0x040F":
                case "0x0210": // Needle-2 ext (Z-neck)
                case "0x0310":
                case "0x0410":
                    _SensorName = "extSensRS1Needle_noLogo";
                    break;

                case "0x020D": //extSensorRS1Threaded
                case "0x030D":
                case "0x040D":
                    _SensorName = "extSensorRS1Threaded_noLogo";
                    break;

                case "0x0C01": //accelerometer
                case "0x0E01":
                case "0x0C02":
                case "0x0E02":
                    _SensorName = "accelerometer";
                    break;

                case "0x0801": //extSensorRPM
                    _SensorName = "extSensorRPM";
                    break;

                case "0x0802": //intSensorRPM_KMUS
                    _SensorName = "intSensorRPM_KMUS";
                    break;

                case "0x0902": //extSensorPyro
                    _SensorName = "extSensorPyro";
                    break;

                case "0x0903": //intSensorPyro_KMUS
                    _SensorName = "intSensorPyro_KMUS";
                    break;

                case "0x0B01": //extSensorMflLowPres
                case "0x0A03":
                case "0x0A01":
                case "0x0A02":// SenseNET-I Pyro (as ext. sensor)
                    _SensorName = "extSensorMflLowPres";
                    break;

                case "0x0A04":
                case "0x0A05":
                    _SensorName = "extSensorMflHighPres";
                    break;

                case "0x0601": //extSensordBA
                    _SensorName = "extSensordBA";
                    break;

                case "0x0901": //extSensorThermocoupleIF
                    _SensorName = "extSensorThermocoupleIF";
                    break;
            }

            if (_SensorName != string.Empty)
            {
                Image _SensPic = (Image)_GeneralResources.GetObject(_SensorName);
                this.sensorPictureBox.Image = _SensPic;
                this.panel5.Visible = true;
            }
            else
            {
                this.sensorPictureBox.Image = null;
                this.panel5.Visible = false;
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategory));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Samplerate", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayName");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SensorViews", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HardID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupUnit");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupType");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtCategoryName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelEmissivity = new System.Windows.Forms.Panel();
            this.labelEmissivity = new System.Windows.Forms.Label();
            this.txtEmissivity = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.panelTimeRMS = new System.Windows.Forms.Panel();
            this.labelTimeRmsUnit = new System.Windows.Forms.Label();
            this.labelTimeRMS = new System.Windows.Forms.Label();
            this.txtTimeRMS = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.panelInterval = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbIntervelType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.txtIntervel = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ulExpertWarning = new Infragistics.Win.Misc.UltraLabel();
            this.ucOutputBand = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblOutputBand = new System.Windows.Forms.Label();
            this.ucSamplerateList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.labelSamplerate = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.radRaw = new System.Windows.Forms.RadioButton();
            this.radHet = new System.Windows.Forms.RadioButton();
            this.ucMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.panel5 = new System.Windows.Forms.Panel();
            this.sensorPictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ucOutputBandAccelero = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lbl_OutputBandAccelero = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.ucSensorList = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategoryName)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panelEmissivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmissivity)).BeginInit();
            this.panelTimeRMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeRMS)).BeginInit();
            this.panelInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSamplerateList)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBoxMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucMode)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBandAccelero)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.panel4);
            this.ultraGroupBox1.Controls.Add(this.panel3);
            this.ultraGroupBox1.Controls.Add(this.panel5);
            this.ultraGroupBox1.Controls.Add(this.panel2);
            this.ultraGroupBox1.Controls.Add(this.panel1);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.txtCategoryName);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // txtCategoryName
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.txtCategoryName.Appearance = appearance1;
            this.txtCategoryName.BackColor = System.Drawing.Color.White;
            this.txtCategoryName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtCategoryName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtCategoryName, "txtCategoryName");
            this.txtCategoryName.MaxLength = 50;
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.ReadOnly = true;
            this.txtCategoryName.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Menu;
            this.groupBox1.Controls.Add(this.panelEmissivity);
            this.groupBox1.Controls.Add(this.panelTimeRMS);
            this.groupBox1.Controls.Add(this.panelInterval);
            this.groupBox1.Controls.Add(this.ultraExpandableGroupBox1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panelEmissivity
            // 
            this.panelEmissivity.Controls.Add(this.labelEmissivity);
            this.panelEmissivity.Controls.Add(this.txtEmissivity);
            resources.ApplyResources(this.panelEmissivity, "panelEmissivity");
            this.panelEmissivity.Name = "panelEmissivity";
            // 
            // labelEmissivity
            // 
            resources.ApplyResources(this.labelEmissivity, "labelEmissivity");
            this.labelEmissivity.Name = "labelEmissivity";
            // 
            // txtEmissivity
            // 
            this.txtEmissivity.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtEmissivity.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtEmissivity, "txtEmissivity");
            this.txtEmissivity.MaxValue = 1;
            this.txtEmissivity.MinValue = 0;
            this.txtEmissivity.Name = "txtEmissivity";
            this.txtEmissivity.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtEmissivity.PromptChar = ' ';
            this.txtEmissivity.Value = 1;
            // 
            // panelTimeRMS
            // 
            this.panelTimeRMS.Controls.Add(this.labelTimeRmsUnit);
            this.panelTimeRMS.Controls.Add(this.labelTimeRMS);
            this.panelTimeRMS.Controls.Add(this.txtTimeRMS);
            resources.ApplyResources(this.panelTimeRMS, "panelTimeRMS");
            this.panelTimeRMS.Name = "panelTimeRMS";
            // 
            // labelTimeRmsUnit
            // 
            resources.ApplyResources(this.labelTimeRmsUnit, "labelTimeRmsUnit");
            this.labelTimeRmsUnit.Name = "labelTimeRmsUnit";
            // 
            // labelTimeRMS
            // 
            resources.ApplyResources(this.labelTimeRMS, "labelTimeRMS");
            this.labelTimeRMS.Name = "labelTimeRMS";
            // 
            // txtTimeRMS
            // 
            this.txtTimeRMS.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtTimeRMS.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtTimeRMS, "txtTimeRMS");
            this.txtTimeRMS.MaxValue = 80;
            this.txtTimeRMS.MinValue = 0;
            this.txtTimeRMS.Name = "txtTimeRMS";
            this.txtTimeRMS.PromptChar = ' ';
            // 
            // panelInterval
            // 
            this.panelInterval.Controls.Add(this.label2);
            this.panelInterval.Controls.Add(this.cmbIntervelType);
            this.panelInterval.Controls.Add(this.txtIntervel);
            resources.ApplyResources(this.panelInterval, "panelInterval");
            this.panelInterval.Name = "panelInterval";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbIntervelType
            // 
            this.cmbIntervelType.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbIntervelType.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmbIntervelType.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbIntervelType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbIntervelType, "cmbIntervelType");
            this.cmbIntervelType.Name = "cmbIntervelType";
            // 
            // txtIntervel
            // 
            this.txtIntervel.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtIntervel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtIntervel, "txtIntervel");
            this.txtIntervel.MaxValue = 9999;
            this.txtIntervel.MinValue = 0;
            this.txtIntervel.Name = "txtIntervel";
            this.txtIntervel.Nullable = true;
            this.txtIntervel.PromptChar = ' ';
            this.txtIntervel.Value = null;
            this.txtIntervel.ValueChanged += new System.EventHandler(this.txtIntervel_ValueChanged);
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(372, 122);
            resources.ApplyResources(this.ultraExpandableGroupBox1, "ultraExpandableGroupBox1");
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ulExpertWarning);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ucOutputBand);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.lblOutputBand);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ucSamplerateList);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.labelSamplerate);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // ulExpertWarning
            // 
            resources.ApplyResources(this.ulExpertWarning, "ulExpertWarning");
            this.ulExpertWarning.Name = "ulExpertWarning";
            // 
            // ucOutputBand
            // 
            this.ucOutputBand.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOutputBand.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ucOutputBand, "ucOutputBand");
            this.ucOutputBand.Name = "ucOutputBand";
            // 
            // lblOutputBand
            // 
            resources.ApplyResources(this.lblOutputBand, "lblOutputBand");
            this.lblOutputBand.Name = "lblOutputBand";
            // 
            // ucSamplerateList
            // 
            this.ucSamplerateList.CheckedListSettings.CheckStateMember = "";
            appearance38.BackColor = System.Drawing.SystemColors.Window;
            appearance38.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Appearance = appearance38;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.ucSamplerateList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ucSamplerateList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSamplerateList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance39.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance39.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance39.FontData, "appearance39.FontData");
            resources.ApplyResources(appearance39, "appearance39");
            appearance39.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.GroupByBox.Appearance = appearance39;
            appearance40.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance40.FontData, "appearance40.FontData");
            resources.ApplyResources(appearance40, "appearance40");
            appearance40.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance40;
            this.ucSamplerateList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance41.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance41.BackColor2 = System.Drawing.SystemColors.Control;
            appearance41.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance41.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance41.FontData, "appearance41.FontData");
            resources.ApplyResources(appearance41, "appearance41");
            appearance41.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.GroupByBox.PromptAppearance = appearance41;
            this.ucSamplerateList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSamplerateList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            appearance42.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
            resources.ApplyResources(appearance42, "appearance42");
            appearance42.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Override.ActiveCellAppearance = appearance42;
            appearance43.BackColor = System.Drawing.SystemColors.Highlight;
            appearance43.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance43.FontData, "appearance43.FontData");
            resources.ApplyResources(appearance43, "appearance43");
            appearance43.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Override.ActiveRowAppearance = appearance43;
            this.ucSamplerateList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSamplerateList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance44.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance44.FontData, "appearance44.FontData");
            resources.ApplyResources(appearance44, "appearance44");
            appearance44.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Override.CardAreaAppearance = appearance44;
            appearance45.BorderColor = System.Drawing.Color.Silver;
            appearance45.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
            resources.ApplyResources(appearance45, "appearance45");
            appearance45.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Override.CellAppearance = appearance45;
            this.ucSamplerateList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSamplerateList.DisplayLayout.Override.CellPadding = 0;
            appearance46.BackColor = System.Drawing.SystemColors.Control;
            appearance46.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance46.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance46.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            resources.ApplyResources(appearance46, "appearance46");
            appearance46.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Override.GroupByRowAppearance = appearance46;
            resources.ApplyResources(appearance47, "appearance47");
            resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
            appearance47.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Override.HeaderAppearance = appearance47;
            this.ucSamplerateList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSamplerateList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance48.BackColor = System.Drawing.SystemColors.Window;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
            resources.ApplyResources(appearance48, "appearance48");
            appearance48.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Override.RowAppearance = appearance48;
            this.ucSamplerateList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance49.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
            resources.ApplyResources(appearance49, "appearance49");
            appearance49.ForceApplyResources = "FontData|";
            this.ucSamplerateList.DisplayLayout.Override.TemplateAddRowAppearance = appearance49;
            this.ucSamplerateList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSamplerateList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSamplerateList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSamplerateList.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucSamplerateList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucSamplerateList, "ucSamplerateList");
            this.ucSamplerateList.Name = "ucSamplerateList";
            this.ucSamplerateList.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            // 
            // labelSamplerate
            // 
            resources.ApplyResources(this.labelSamplerate, "labelSamplerate");
            this.labelSamplerate.Name = "labelSamplerate";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.groupBoxMode);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMode.Controls.Add(this.radRaw);
            this.groupBoxMode.Controls.Add(this.radHet);
            this.groupBoxMode.Controls.Add(this.ucMode);
            resources.ApplyResources(this.groupBoxMode, "groupBoxMode");
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.TabStop = false;
            // 
            // radRaw
            // 
            resources.ApplyResources(this.radRaw, "radRaw");
            this.radRaw.Name = "radRaw";
            this.radRaw.UseVisualStyleBackColor = true;
            this.radRaw.CheckedChanged += new System.EventHandler(this.radRaw_CheckedChanged);
            // 
            // radHet
            // 
            resources.ApplyResources(this.radHet, "radHet");
            this.radHet.Checked = true;
            this.radHet.Name = "radHet";
            this.radHet.TabStop = true;
            this.radHet.UseVisualStyleBackColor = true;
            this.radHet.CheckedChanged += new System.EventHandler(this.radHet_CheckedChanged);
            // 
            // ucMode
            // 
            this.ucMode.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ucMode, "ucMode");
            this.ucMode.Name = "ucMode";
            this.ucMode.ValueChanged += new System.EventHandler(this.ucMode_ValueChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.sensorPictureBox);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // sensorPictureBox
            // 
            this.sensorPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.sensorPictureBox, "sensorPictureBox");
            this.sensorPictureBox.Name = "sensorPictureBox";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.ucOutputBandAccelero);
            this.panel2.Controls.Add(this.lbl_OutputBandAccelero);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // ucOutputBandAccelero
            // 
            this.ucOutputBandAccelero.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucOutputBandAccelero.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.ucOutputBandAccelero, "ucOutputBandAccelero");
            this.ucOutputBandAccelero.Name = "ucOutputBandAccelero";
            this.ucOutputBandAccelero.ValueChanged += new System.EventHandler(this.ucOutputBandAccelero_ValueChanged);
            // 
            // lbl_OutputBandAccelero
            // 
            resources.ApplyResources(this.lbl_OutputBandAccelero, "lbl_OutputBandAccelero");
            this.lbl_OutputBandAccelero.Name = "lbl_OutputBandAccelero";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.ucSensorList);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucSensorList
            // 
            this.ucSensorList.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.ucSensorList.CheckedListSettings.CheckStateMember = "";
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Appearance = appearance14;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn9.Header.VisiblePosition = 0;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn10.Header.VisiblePosition = 1;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn11.Header, "ultraGridColumn11.Header");
            ultraGridColumn11.Header.VisiblePosition = 2;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Width = 77;
            ultraGridColumn11.ForceApplyResources = "Header";
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn12.Header, "ultraGridColumn12.Header");
            ultraGridColumn12.Header.VisiblePosition = 3;
            ultraGridColumn12.Width = 127;
            ultraGridColumn12.ForceApplyResources = "Header";
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn13.Header.VisiblePosition = 4;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn14.Header.VisiblePosition = 5;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn15.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn15.Header.VisiblePosition = 6;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn16.Header.VisiblePosition = 7;
            ultraGridColumn16.Hidden = true;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16});
            this.ucSensorList.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ucSensorList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucSensorList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.GroupByBox.Appearance = appearance15;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance16;
            this.ucSensorList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance17.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance17.BackColor2 = System.Drawing.SystemColors.Control;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.GroupByBox.PromptAppearance = appearance17;
            this.ucSensorList.DisplayLayout.MaxColScrollRegions = 1;
            this.ucSensorList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.ActiveCellAppearance = appearance18;
            appearance19.BackColor = System.Drawing.SystemColors.Highlight;
            appearance19.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.ActiveRowAppearance = appearance19;
            this.ucSensorList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucSensorList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.CardAreaAppearance = appearance20;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            appearance21.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.CellAppearance = appearance21;
            this.ucSensorList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucSensorList.DisplayLayout.Override.CellPadding = 0;
            appearance22.BackColor = System.Drawing.SystemColors.Control;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.GroupByRowAppearance = appearance22;
            resources.ApplyResources(appearance23, "appearance23");
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            appearance23.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.HeaderAppearance = appearance23;
            this.ucSensorList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucSensorList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance24.BackColor = System.Drawing.SystemColors.Window;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.RowAppearance = appearance24;
            this.ucSensorList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance25.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|";
            this.ucSensorList.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
            this.ucSensorList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucSensorList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucSensorList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucSensorList.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.ucSensorList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucSensorList, "ucSensorList");
            this.ucSensorList.Name = "ucSensorList";
            this.ucSensorList.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.ucSensorList.ValueChanged += new System.EventHandler(this.ucSensorList_ValueChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmCategory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategory";
            this.Load += new System.EventHandler(this.frmCategory_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCategory_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCategory_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategoryName)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panelEmissivity.ResumeLayout(false);
            this.panelEmissivity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmissivity)).EndInit();
            this.panelTimeRMS.ResumeLayout(false);
            this.panelTimeRMS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeRMS)).EndInit();
            this.panelInterval.ResumeLayout(false);
            this.panelInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucSamplerateList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBoxMode.ResumeLayout(false);
            this.groupBoxMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucMode)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOutputBandAccelero)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).EndInit();
            this.ResumeLayout(false);
        }

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSensorList;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucOutputBandAccelero;
        private System.Windows.Forms.Label lbl_OutputBandAccelero;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox sensorPictureBox;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBoxMode;
        private System.Windows.Forms.RadioButton radRaw;
        private System.Windows.Forms.RadioButton radHet;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucMode;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCategoryName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panelEmissivity;
        private System.Windows.Forms.Label labelEmissivity;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtEmissivity;
        private System.Windows.Forms.Panel panelTimeRMS;
        private System.Windows.Forms.Label labelTimeRmsUnit;
        private System.Windows.Forms.Label labelTimeRMS;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtTimeRMS;
        private System.Windows.Forms.Panel panelInterval;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbIntervelType;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIntervel;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraLabel ulExpertWarning;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucOutputBand;
        private System.Windows.Forms.Label lblOutputBand;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSamplerateList;
        private System.Windows.Forms.Label labelSamplerate;

        #endregion

    }
}
