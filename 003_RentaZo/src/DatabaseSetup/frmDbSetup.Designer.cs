namespace RentaZo.DatabaseSetup
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using GARRALIA2xxDriverInstallation;
    using RentaZo.Base_Classes;
    using RentaZo.Base_Classes.License;
    using RentaZo.SystemConfig;
    using RentaZo.Database;
    using Infragistics.Win.UltraWinEditors;

    /// <summary>
    /// Database setup form.
    /// </summary>
    public class frmDbSetup : Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private GroupBox groupBox1;
        private ComboBox cmbProvider;
        private Label label6;
        private UltraButton cmdApply;
        private CheckBox chkAdvanced;
        private CheckBox chkNewDB;
        private GroupBox grpAdvanced;
        private TextBox txtDBName;
        private Label label4;
        private TextBox txtPassword;
        private Label label3;
        private TextBox txtUserName;
        private Label label2;
        private TextBox txtServerHost;
        private Label label1;
        private BLShared.UIStatus _CurrentStatus;
        private DbSetupBusinessLogic _DbSetupManager;
        private UltraCombo ucSchema;
        private Label label5;
        private bool _LoadSettings;
        private bool _DisableReInitilize;

        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.DatabaseSetup.DbSetupStrings", Assembly.GetExecutingAssembly());

        public frmDbSetup()
        {
            try
            {
                _CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception error)
            {
                throw new GARRALIAException(error.Message,
                    "frmDbSetup", "frmDbSetup()");
            }
        }

        public frmDbSetup(bool LoadSettings)
        {
            try
            {
                _LoadSettings = LoadSettings;
                _CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception error)
            {
                throw new GARRALIAException(error.Message,
                    "frmDbSetup", "frmDbSetup(bool LoadSettings)");
            }
        }

        public frmDbSetup(bool LoadSettings,bool DisableReInitilize)
        {
            try
            {
                _LoadSettings = LoadSettings;
                _DisableReInitilize = DisableReInitilize;
                _CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception error)
            {
                throw new GARRALIAException(error.Message,
                    "frmDbSetup", "frmDbSetup(bool LoadSettings,bool DisableReInitilize)");
            }
        }

        public RentaZo.Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        private void Apply()
        {
            try
            {
                Boolean initReady = false;

                /////// Validate the service on the server host
                if (!DbSetupBusinessLogic.ValidateService(txtServerHost.Text.Trim()))
                {
                    return;
                }

                /////// set default schema
                string selectedSchema = LicenseLogic.p_SerialNumber + "_" + "default";
                if (ucSchema.Value != null)
                {
                    if (!ucSchema.IsItemInList(ucSchema.Text.Trim()))
                    {
                        if (LicenseLogic.p_SerialNumber != string.Empty)
                        {
                            selectedSchema = LicenseLogic.p_SerialNumber + "_" +
                                ucSchema.Text.Trim();
                        }
                        else
                        {
                            selectedSchema = ucSchema.Text.Trim();
                        }
                    }
                    else
                    {
                        selectedSchema = ucSchema.Value.ToString();
                    }
                }

                /////// apply settings
                if (this.chkNewDB.Checked == true)
                {

                    /////// Create business logic instance
                    _DbSetupManager = new DbSetupBusinessLogic(
                        DbSetupBusinessLogic.SetupTypes.InitDatabase,
                         cmbProvider.Text.Trim(),
                         txtServerHost.Text.Trim(), mTxtServerPort.Text.Trim(),
                         txtDBName.Text.Trim(), selectedSchema,  txtUserName.Text.Trim(),
                         txtPassword.Text.Trim());

                    initReady =  _DbSetupManager.ForceInitializeDatabase();
                }
                else
                {
                    /////// Create business logic instance
                    _DbSetupManager = new DbSetupBusinessLogic(
                        DbSetupBusinessLogic.SetupTypes.InitDatabase,
                         cmbProvider.Text.Trim(),
                         txtServerHost.Text.Trim(),mTxtServerPort.Text.Trim(),
                         txtDBName.Text.Trim(), selectedSchema, txtUserName.Text.Trim(),
                         txtPassword.Text.Trim());

                    initReady = _DbSetupManager.InitializeDatabase(!_DisableReInitilize);
                }

                ////// check if init database executed configuration routine (when from tool bar disable)
                if (initReady)
                {
                    if (_DisableReInitilize)
                    {
                        MessageBox.Show(_ResManager.GetString("String10", BLShared.CurrentUICulture),
                        _ResManager.GetString("String8", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(_ResManager.GetString("String7", BLShared.CurrentUICulture),
                        _ResManager.GetString("String8", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }                 

                    _CurrentStatus = BLShared.UIStatus.Completted;

                    /////// Change this instance of BLShared.DbSettingsChanged property
                    BLShared.DBSettingsChanged = true;

                    /////// Close the form
                    this.Close();
                }
            }
            catch (Exception error)
            {
                Log.Instance.LogMsg(error.Message, Log.Level.Error);
                MessageBox.Show(_ResManager.GetString("String9", BLShared.CurrentUICulture).Replace("\\n","\n") +
                     error.Message, _ResManager.GetString("String5", BLShared.CurrentUICulture),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdApply_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
            }
            catch (Exception error)
            {
                throw new GARRALIAException(error.Message,
                    "frmDbSetup", "cmdApply_Click(object sender, EventArgs e)");
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {

            ////// 1. Show schema selection in case Ctrl + I was pressed

            if (keyData == (Keys.I | Keys.Control))
            {
                label5.Visible = true;
                ucSchema.Visible = true;
                chkNewDB.Visible = true;

                this.Height = 340;
                groupBox1.Height = 254;
            }        

            return base.ProcessDialogKey(keyData);
        }
       
        private void LoadSettings()
        {
            try
            {
                /////// Selected by user
                if (_LoadSettings)
                {

                    ucSchema.BeginUpdate();

                    SysConfigBusinessLogic sysManager = new SysConfigBusinessLogic();
                    ucSchema.SetDataBinding(
                        sysManager.RetrieveSchemaList(),
                        null, true);

                    ucSchema.Rows.Band.ColHeadersVisible = false;
                    ucSchema.ValueMember = "SchemaCode";
                    ucSchema.DisplayMember = "SchemaText";

                    ucSchema.EndUpdate();


                    if (DAShared.ConnectionSettings != null)
                    {
                        if (DAShared.ConnectionSettings.Provider != null)
                        {
                            cmbProvider.Text      = DAShared.ConnectionSettings.Provider;
                            txtServerHost.Text    = DAShared.ConnectionSettings.ServerHost;
                            txtDBName.Text        = DAShared.ConnectionSettings.Database;
                            ucSchema.Value        = DAShared.SessionSchema;
                            txtUserName.Text      = DAShared.ConnectionSettings.UserName;
                            txtPassword.Text      = DAShared.ConnectionSettings.Password;
                        }
                        else
                        {
                            cmbProvider.SelectedIndex = 0;
                        }
                    }

                    cmbLanguages.Visible = false;
                    lblLanguage.Visible = false;


                }
                /////// Default Settings
                else
                {
                    /////// Use the default schema
                    List<Schema> schemaList = new List<Schema>();
                    Schema item = new Schema();
                    string selectedSchema = LicenseLogic.p_SerialNumber + "_" + "default";
                    item.SchemaCode = selectedSchema;
                    item.SchemaText = "default";
                    schemaList.Add(item);

                    ucSchema.BeginUpdate();

                    ucSchema.SetDataBinding(
                        schemaList,
                        null, true);

                    ucSchema.Rows.Band.ColHeadersVisible = false;
                    ucSchema.ValueMember = "SchemaCode";
                    ucSchema.DisplayMember = "SchemaText";

                    ucSchema.EndUpdate();

                    ucSchema.Value = selectedSchema;

                    cmbProvider.SelectedIndex = 0;

                    cmbLanguages.Visible = true;
                    lblLanguage.Visible = true;
                }
          
            }
            catch (Exception error)
            {
                throw new GARRALIAException(error.Message,
                    "frmDbSetup", "LoadSettings()");
            }
        }

        private void frmDbSetup_Load(object sender, EventArgs e)
        {
            try
            {
                _CurrentStatus = BLShared.UIStatus.None;               

                LoadSettings();

                cmbLanguages.Items.Add(BLShared.UILanguages.English.GetHashCode(), BLShared.UILanguages.English.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Français.GetHashCode(), BLShared.UILanguages.Français.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Nederlands.GetHashCode(), BLShared.UILanguages.Nederlands.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.German.GetHashCode(), BLShared.UILanguages.German.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Italian.GetHashCode(), BLShared.UILanguages.Italian.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Spanish.GetHashCode(), BLShared.UILanguages.Spanish.ToString());
                cmbLanguages.Items.Add(BLShared.UILanguages.Russian.GetHashCode(), BLShared.UILanguages.Russian.ToString());

                SelectCurrentLanguage();

                /////// In case _DisableReInitilize is selected from toolbar disable new database
                if (_DisableReInitilize)
                {
                    chkNewDB.Enabled = false;
                }

                chkAdvanced.Checked = false;
                txtPassword.Focus();

                lblLanguage.Visible = false;
                cmbLanguages.Visible = false;

                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;

            }
            catch (Exception error)
            {
                throw new GARRALIAException(error.Message,
                   "frmDbSetup", "frmDbSetup_Load(object sender, EventArgs e)");
            }
        }

        private void frmDbSetup_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    _CurrentStatus = BLShared.UIStatus.None;
                    this.Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    Apply();
                }
            }
            catch (Exception error)
            {
                throw new GARRALIAException(error.Message,
                   "frmDbSetup", "frmDbSetup_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void chkAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            /////// Only when re-initialization is allowed
            if (_DisableReInitilize == false)
            {
                if (chkAdvanced.Checked == true)
                {
                    ////// Only For standard

                    txtServerHost.Text = "localhost";

                    ///// Always use default database name when using standard installation
                    txtDBName.Text = "postgres";
                    ucSchema.Value = LicenseLogic.p_SerialNumber + "_" + "default";

                    txtUserName.Text = "postgres";
                    txtPassword.Text = "YOUR_STANDARD_PASSWORD";
                }
                else
                {
                    LoadSettings();
                    lblLanguage.Visible = false;
                    cmbLanguages.Visible = false;
                }
            }


            grpAdvanced.Enabled = chkAdvanced.Checked;

            if (LicenseLogic.p_StaticNetworkLicence ||
                LicenseLogic.p_DynamicNetworkLicence ||
                LicenseLogic.p_StaticNetworkKMUSLicence ||
                LicenseLogic.p_DynamicNetworkKMUSLicence ||
                LicenseLogic.p_DealerLicence ||
                LicenseLogic.p_DevelopmentLicence)
            {
                txtServerHost.Enabled = true;
            }
            else
            {
                txtServerHost.Text = "localhost";
                txtServerHost.Enabled = false;
            }
        }

        private void SelectCurrentLanguage()
        {
            try
            {
                if (BLShared.CurrentUICulture.Name == "en-US")
                {
                    cmbLanguages.Value = BLShared.UILanguages.English.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "fr-BE")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Français.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "nl-BE")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Nederlands.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "de-DE")
                {
                    cmbLanguages.Value = BLShared.UILanguages.German.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "it-IT")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Italian.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "es-ES")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Spanish.GetHashCode();
                }
                else if (BLShared.CurrentUICulture.Name == "ru-RU")
                {
                    cmbLanguages.Value = BLShared.UILanguages.Russian.GetHashCode();
                }
            }
            catch (Exception error)
            {
                Log.Instance.LogMsg(error.Message, Log.Level.Error);
            }
        }

        private void cmbLanguages_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                {
                    string message = _ResManager.GetString("String11", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string caption = _ResManager.GetString("String12", BLShared.CurrentUICulture);

                    if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {

                        /////// Create an instance of selected language
                        BLShared.UILanguages lan = (BLShared.UILanguages)Convert.ToInt32(cmbLanguages.Value.ToString());
                        System.Globalization.CultureInfo newCulture;

                        switch (lan)
                        {
                            case BLShared.UILanguages.Français:
                                newCulture = new System.Globalization.CultureInfo("fr-BE");
                                break;

                            case BLShared.UILanguages.Nederlands:
                                newCulture = new System.Globalization.CultureInfo("nl-BE");
                                break;

                            case BLShared.UILanguages.English:
                                newCulture = new System.Globalization.CultureInfo("en-US");
                                break;

                            case BLShared.UILanguages.German:
                                newCulture = new System.Globalization.CultureInfo("de-DE");
                                break;

                            case BLShared.UILanguages.Italian:
                                newCulture = new System.Globalization.CultureInfo("it-IT");
                                break;

                            case BLShared.UILanguages.Spanish:
                                newCulture = new System.Globalization.CultureInfo("es-ES");
                                break;

                            case BLShared.UILanguages.Russian:
                                newCulture = new System.Globalization.CultureInfo("ru-RU");
                                break;

                            default:
                                newCulture = new System.Globalization.CultureInfo("en-US");
                                break;

                        }

                        /////// Set the new culture 
                        BLShared.CurrentCulture = newCulture;
                        
                        /////// Save the new culture, so the application knows what culture to use as default on startup
                        BLShared.SaveStartConfiguration();

                        /////// Close the application
                        Application.Exit();

                    }
                    else
                    {
                        _CurrentStatus = BLShared.UIStatus.None;
                        SelectCurrentLanguage();
                        _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
                    }
                }


            }
            catch (Exception error)
            {
                Log.Instance.LogMsg(error.Message, Log.Level.Error);
            }


        }
    
    

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDbSetup));
          Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
          Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraDataColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SchemaCode");
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraDataColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SchemaText");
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
          Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
          this.groupBox1 = new System.Windows.Forms.GroupBox();
          this.ucSchema = new Infragistics.Win.UltraWinGrid.UltraCombo();
          this.label5 = new System.Windows.Forms.Label();
          this.chkNewDB = new System.Windows.Forms.CheckBox();
          this.grpAdvanced = new System.Windows.Forms.GroupBox();
          this.mTxtServerPort = new System.Windows.Forms.MaskedTextBox();
          this.label7 = new System.Windows.Forms.Label();
          this.txtDBName = new System.Windows.Forms.TextBox();
          this.label4 = new System.Windows.Forms.Label();
          this.txtPassword = new System.Windows.Forms.TextBox();
          this.label3 = new System.Windows.Forms.Label();
          this.txtUserName = new System.Windows.Forms.TextBox();
          this.label2 = new System.Windows.Forms.Label();
          this.txtServerHost = new System.Windows.Forms.TextBox();
          this.label1 = new System.Windows.Forms.Label();
          this.chkAdvanced = new System.Windows.Forms.CheckBox();
          this.cmbProvider = new System.Windows.Forms.ComboBox();
          this.label6 = new System.Windows.Forms.Label();
          this.cmdApply = new Infragistics.Win.Misc.UltraButton();
          this.cmbLanguages = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
          this.lblLanguage = new System.Windows.Forms.Label();
          this.groupBox1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.ucSchema)).BeginInit();
          this.grpAdvanced.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.cmbLanguages)).BeginInit();
          this.SuspendLayout();
          // 
          // groupBox1
          // 
          this.groupBox1.Controls.Add(this.ucSchema);
          this.groupBox1.Controls.Add(this.label5);
          this.groupBox1.Controls.Add(this.chkNewDB);
          this.groupBox1.Controls.Add(this.grpAdvanced);
          this.groupBox1.Controls.Add(this.chkAdvanced);
          this.groupBox1.Controls.Add(this.cmbProvider);
          this.groupBox1.Controls.Add(this.label6);
          resources.ApplyResources(this.groupBox1, "groupBox1");
          this.groupBox1.Name = "groupBox1";
          this.groupBox1.TabStop = false;
          // 
          // ucSchema
          // 
          this.ucSchema.CheckedListSettings.CheckStateMember = "";
          appearance15.BackColor = System.Drawing.SystemColors.Window;
          appearance15.BorderColor = System.Drawing.SystemColors.InactiveCaption;
          resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
          resources.ApplyResources(appearance15, "appearance15");
          appearance15.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Appearance = appearance15;
          ultraGridBand1.ColHeadersVisible = false;
          ultraDataColumn1.Header.VisiblePosition = 0;
          ultraDataColumn1.Hidden = true;
          ultraDataColumn2.Header.VisiblePosition = 1;
          ultraDataColumn2.Width = 111;
          ultraGridBand1.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
          this.ucSchema.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
          this.ucSchema.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
          this.ucSchema.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
          appearance16.BackColor = System.Drawing.SystemColors.ActiveBorder;
          appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
          appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
          appearance16.BorderColor = System.Drawing.SystemColors.Window;
          resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
          resources.ApplyResources(appearance16, "appearance16");
          appearance16.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.GroupByBox.Appearance = appearance16;
          appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
          resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
          resources.ApplyResources(appearance17, "appearance17");
          appearance17.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.GroupByBox.BandLabelAppearance = appearance17;
          this.ucSchema.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
          appearance18.BackColor = System.Drawing.SystemColors.ControlLightLight;
          appearance18.BackColor2 = System.Drawing.SystemColors.Control;
          appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
          appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
          resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
          resources.ApplyResources(appearance18, "appearance18");
          appearance18.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
          this.ucSchema.DisplayLayout.MaxColScrollRegions = 1;
          this.ucSchema.DisplayLayout.MaxRowScrollRegions = 1;
          appearance19.BackColor = System.Drawing.SystemColors.Window;
          appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
          resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
          resources.ApplyResources(appearance19, "appearance19");
          appearance19.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Override.ActiveCellAppearance = appearance19;
          appearance20.BackColor = System.Drawing.SystemColors.Highlight;
          appearance20.ForeColor = System.Drawing.SystemColors.HighlightText;
          resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
          resources.ApplyResources(appearance20, "appearance20");
          appearance20.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Override.ActiveRowAppearance = appearance20;
          this.ucSchema.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
          this.ucSchema.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
          appearance21.BackColor = System.Drawing.SystemColors.Window;
          resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
          resources.ApplyResources(appearance21, "appearance21");
          appearance21.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Override.CardAreaAppearance = appearance21;
          appearance22.BorderColor = System.Drawing.Color.Silver;
          appearance22.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
          resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
          resources.ApplyResources(appearance22, "appearance22");
          appearance22.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Override.CellAppearance = appearance22;
          this.ucSchema.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
          this.ucSchema.DisplayLayout.Override.CellPadding = 0;
          appearance23.BackColor = System.Drawing.SystemColors.Control;
          appearance23.BackColor2 = System.Drawing.SystemColors.ControlDark;
          appearance23.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
          appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
          appearance23.BorderColor = System.Drawing.SystemColors.Window;
          resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
          resources.ApplyResources(appearance23, "appearance23");
          appearance23.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Override.GroupByRowAppearance = appearance23;
          resources.ApplyResources(appearance24, "appearance24");
          resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
          appearance24.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Override.HeaderAppearance = appearance24;
          this.ucSchema.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
          this.ucSchema.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
          appearance25.BackColor = System.Drawing.SystemColors.Window;
          appearance25.BorderColor = System.Drawing.Color.Silver;
          resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
          resources.ApplyResources(appearance25, "appearance25");
          appearance25.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Override.RowAppearance = appearance25;
          this.ucSchema.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
          appearance26.BackColor = System.Drawing.SystemColors.ControlLight;
          resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
          resources.ApplyResources(appearance26, "appearance26");
          appearance26.ForceApplyResources = "FontData|";
          this.ucSchema.DisplayLayout.Override.TemplateAddRowAppearance = appearance26;
          this.ucSchema.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
          this.ucSchema.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
          this.ucSchema.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
          this.ucSchema.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;

          resources.ApplyResources(this.ucSchema, "ucSchema");
          this.ucSchema.Name = "ucSchema";
          this.ucSchema.PreferredDropDownSize = new System.Drawing.Size(0, 0);
          // 
          // label5
          // 
          resources.ApplyResources(this.label5, "label5");
          this.label5.Name = "label5";
          // 
          // chkNewDB
          // 
          resources.ApplyResources(this.chkNewDB, "chkNewDB");
          this.chkNewDB.Name = "chkNewDB";
          this.chkNewDB.UseVisualStyleBackColor = true;
          // 
          // grpAdvanced
          // 
          this.grpAdvanced.Controls.Add(this.mTxtServerPort);
          this.grpAdvanced.Controls.Add(this.label7);
          this.grpAdvanced.Controls.Add(this.txtDBName);
          this.grpAdvanced.Controls.Add(this.label4);
          this.grpAdvanced.Controls.Add(this.txtPassword);
          this.grpAdvanced.Controls.Add(this.label3);
          this.grpAdvanced.Controls.Add(this.txtUserName);
          this.grpAdvanced.Controls.Add(this.label2);
          this.grpAdvanced.Controls.Add(this.txtServerHost);
          this.grpAdvanced.Controls.Add(this.label1);
          resources.ApplyResources(this.grpAdvanced, "grpAdvanced");
          this.grpAdvanced.Name = "grpAdvanced";
          this.grpAdvanced.TabStop = false;
          // 
          // mTxtServerPort
          // 
          resources.ApplyResources(this.mTxtServerPort, "mTxtServerPort");
          this.mTxtServerPort.Name = "mTxtServerPort";
          this.mTxtServerPort.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
          this.mTxtServerPort.ValidatingType = typeof(int);
          // 
          // label7
          // 
          resources.ApplyResources(this.label7, "label7");
          this.label7.Name = "label7";
          // 
          // txtDBName
          // 
          resources.ApplyResources(this.txtDBName, "txtDBName");
          this.txtDBName.Name = "txtDBName";
          
          // 
          // label4
          // 
          resources.ApplyResources(this.label4, "label4");
          this.label4.Name = "label4";
          // 
          // txtPassword
          // 
          resources.ApplyResources(this.txtPassword, "txtPassword");
          this.txtPassword.Name = "txtPassword";
          // 
          // label3
          // 
          resources.ApplyResources(this.label3, "label3");
          this.label3.Name = "label3";
          // 
          // txtUserName
          // 
          resources.ApplyResources(this.txtUserName, "txtUserName");
          this.txtUserName.Name = "txtUserName";
          // 
          // label2
          // 
          resources.ApplyResources(this.label2, "label2");
          this.label2.Name = "label2";
          // 
          // txtServerHost
          // 
          resources.ApplyResources(this.txtServerHost, "txtServerHost");
          this.txtServerHost.Name = "txtServerHost";
          // 
          // label1
          // 
          resources.ApplyResources(this.label1, "label1");
          this.label1.Name = "label1";
          // 
          // chkAdvanced
          // 
          resources.ApplyResources(this.chkAdvanced, "chkAdvanced");
          this.chkAdvanced.Name = "chkAdvanced";
          this.chkAdvanced.UseVisualStyleBackColor = true;
          this.chkAdvanced.CheckedChanged += new System.EventHandler(this.chkAdvanced_CheckedChanged);
          // 
          // cmbProvider
          // 
          this.cmbProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbProvider.FormattingEnabled = true;
          this.cmbProvider.Items.AddRange(new object[] {
            resources.GetString("cmbProvider.Items")});
          resources.ApplyResources(this.cmbProvider, "cmbProvider");
          this.cmbProvider.Name = "cmbProvider";
          // 
          // label6
          // 
          resources.ApplyResources(this.label6, "label6");
          this.label6.Name = "label6";
          // 
          // cmdApply
          // 
          resources.ApplyResources(this.cmdApply, "cmdApply");
          this.cmdApply.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXP2003Toolbar;
          this.cmdApply.Name = "cmdApply";
          this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
          // 
          // cmbLanguages
          // 
          resources.ApplyResources(this.cmbLanguages, "cmbLanguages");
          this.cmbLanguages.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded2;
          this.cmbLanguages.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXP2003Toolbar;
          this.cmbLanguages.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
          this.cmbLanguages.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
          this.cmbLanguages.Name = "cmbLanguages";
          this.cmbLanguages.ValueChanged += new System.EventHandler(this.cmbLanguages_ValueChanged);
          // 
          // lblLanguage
          // 
          resources.ApplyResources(this.lblLanguage, "lblLanguage");
          this.lblLanguage.Name = "lblLanguage";
          // 
          // frmDbSetup
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.lblLanguage);
          this.Controls.Add(this.cmbLanguages);
          this.Controls.Add(this.cmdApply);
          this.Controls.Add(this.groupBox1);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
          this.KeyPreview = true;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "frmDbSetup";
          this.Load += new System.EventHandler(this.frmDbSetup_Load);
          this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDbSetup_KeyDown);
          this.groupBox1.ResumeLayout(false);
          this.groupBox1.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.ucSchema)).EndInit();
          this.grpAdvanced.ResumeLayout(false);
          this.grpAdvanced.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.cmbLanguages)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private Label label7;
        private MaskedTextBox mTxtServerPort;
        private UltraComboEditor cmbLanguages;
        private Label lblLanguage;
    }
}
