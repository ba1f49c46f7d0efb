/*
 * Shows and edits application-wide defaults on a tabbed dialog: database and icons, units, FFT,
 * COM ports, paper size, owned sensors, proxy and tree connector style. On Load the handler fills
 * every list and both sensor trees first, then calls LoadDefaultSettings, which selects stored
 * values and reorders sensors. Save or Enter first checks that at least one basic sensor is
 * checked, then SaveSettings writes the settings, proxy and connector style. It then stores the
 * checked sensor IDs in the trees' current order. The drag handlers share _DragSource, so a node
 * can only be dropped inside the tree it came from.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;
using RentaZo.Login;
using RentaZo.Node;
using RentaZo.Sensor;
using RentaZo.SystemImage;
using RentaZo.SystemReference;
using RentaZo.Views.Node;
using RentaZo.Views.Sensor;
using RentaZo.Properties;
#endregion USING
namespace RentaZo.SystemConfig
{
    public partial class frmDefaultSettings : Form
    {
        #region FIELDS 

        /// <summary>
        /// Supplies the localized label and message texts (String1, String2, String3, String6,
        /// String7), always looked up with BLShared.CurrentUICulture.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.SystemConfig.SysCnfgStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Passed as the configuration type of every SysConfig entry built in SaveSettings; nothing
        /// in this class assigns it.
        /// </summary>
        private SysConfigBusinessLogic.SysConfigTypes _CofigType;
        /// <summary>
        /// Set to "Basic" or "Ext" when a drag starts and compared with each tree's Tag, which the
        /// designer sets to the same words, so drops into the other tree are ignored.
        /// </summary>
        private string _DragSource = string.Empty;

        /// <summary>
        /// One instance serves the whole form: it reads the stored defaults and ProxySetting while
        /// loading, and it writes the settings and proxy and reloads them on save.
        /// </summary>
        SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();
        #endregion FIELDS

        #region CONTRUCTOR

        public frmDefaultSettings()
        {
            // Builds the controls; nothing is filled or bound until the Load handler runs.
            InitializeComponent();
        }

        #endregion CONTRUCTOR

        #region HELPER METHODS

        /// <summary>
        /// Loads the default settings.
        /// </summary>
        private void LoadDefaultSettings()
        {
            // Each stored value comes back as a string, and an empty string means no value is
            // stored. In that case the control keeps whatever the Load handler gave it.
            string settingValue = string.Empty;

            // Must run after the Load handler binds cmbDatabase, because the stored ID is matched
            // against the DatabaseID ValueMember of the bound list.
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseID);
            if (settingValue != string.Empty)
            {
                // Convert.ToInt32 throws on any non-numeric text, so a stored value that isn't a
                // number stops the load with an exception.
                this.cmbDatabase.Value = Convert.ToInt32(settingValue);
                settingValue = string.Empty;
            }
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseIconID);
            if (settingValue != string.Empty)
            {
                // The stored value is an image ID; LoadPicturebox also copies that ID into the
                // box's Tag, which is what SaveSettings later writes back.
                this.LoadPicturebox(this.upicDBIcon, Convert.ToInt32(settingValue));
                settingValue = string.Empty;
            }
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.NavigationPinIcon);
            if (settingValue != string.Empty)
            {
                this.LoadPicturebox(this.upicPinIcon, Convert.ToInt32(settingValue));
                settingValue = string.Empty;
            }
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber);
            if (settingValue != string.Empty)
            {
                // Assigned as a string; the combo matches it against its PointNumber ValueMember.
                this.cmbNoOfSamples.Value = settingValue;
                settingValue = string.Empty;
            }
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            if (settingValue != string.Empty)
            {
                // Matched against the WindowTypeCode ValueMember of the bound window types.
                this.cmbWinFunction.Value = settingValue;
                settingValue = string.Empty;
            }
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.GARRALIA170COMPort);
            if (settingValue != string.Empty)
            {
                // Selects the port only if that name was among the ports found in the Load
                // handler; ports that are no longer present are not added.
                this.cmbGarralia170Port.Value = settingValue;
                settingValue = string.Empty;
            }
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.GARRALIA270COMPort);
            if (settingValue != string.Empty)
            {
                this.cmbGarralia270Port.Value = settingValue;
                settingValue = string.Empty;
            }

            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize);
            if (settingValue != string.Empty)
            {
                // Paper size, temperature and unit items were added with integer data values, so
                // the stored text is converted to int before it is matched.
                this.cmbPaperSize.Value = Convert.ToInt32(settingValue);
                settingValue = string.Empty;
            }

            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            if (settingValue != string.Empty)
            {
                this.cmbTempUnits.Value = Convert.ToInt32(settingValue);
                settingValue = string.Empty;
            }

            // Acceleration is the only setting here with a fallback: with nothing stored, the
            // first item added in the Load handler ("g") is selected.
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);

            if (settingValue != string.Empty)
            {
                this.cmbAccelerationUnits.Value = Convert.ToInt32(settingValue);
                settingValue = string.Empty;
            }
            else
            {
                this.cmbAccelerationUnits.SelectedIndex = 0;
            }
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
            if (settingValue != string.Empty)
            {
                this.cmbVelocityUnits.Value = Convert.ToInt32(settingValue);
                settingValue = string.Empty;
            }
            // The trackbar allows 10000 to 20000; setting Value also raises ValueChanged, which
            // rewrites the same label.
            settingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints);
            if (settingValue != string.Empty)
            {
                this.utbTdPoints.Value = Convert.ToInt32(settingValue);
                this.ulblNoPoints.Text = string.Format(_ResManager.GetString("String1", BLShared.CurrentUICulture), utbTdPoints.Value.ToString());
                settingValue = string.Empty;
            }

            // The braces below only scope the block; without stored ownership data every sensor
            // node keeps the checked state given in the Load handler.
            LoginUserManager loginManager = new LoginUserManager();
            {
                // The user's owned lists are read by the current user's ID, so
                // BLShared.CurrentUser must be set before this form opens.
                if (loginManager.IsUserOwnedSoftIDsExists(BLShared.CurrentUser.UserID.Value))
                {
                    var basicIds = loginManager.UserOwnedBasicSensorSoftIDs(BLShared.CurrentUser.UserID.Value);
                    // First pass: every node whose key is not in the owned list is unchecked, and
                    // owned nodes keep their checked state.
                    for (int i = 0; i < utBasic.Nodes.Count; i++)
                    {
                        if (!basicIds.Contains(utBasic.Nodes[i].Key))
                            utBasic.Nodes[i].CheckedState = CheckState.Unchecked;
                    }

                    // Second pass: visible owned nodes are moved to their index in the saved list,
                    // which restores the saved order. Example: saved ["B","A"] with nodes [A,B,C]
                    // unchecks C, moves B to 0 and leaves A at 1, giving [B,A,C].
                    for (int i = 0; i < basicIds.Count; i++)
                    {
                        // Saved IDs that no longer match a node are skipped, so a stale ID can't
                        // cause an indexer error.
                        if (!utBasic.Nodes.Exists(basicIds[i]))
                            continue;
                        UltraTreeNode node = utBasic.Nodes[basicIds[i]];
                        // Hidden nodes are not moved, but they still take up their index in the
                        // saved list.
                        if (node.Visible)
                            node.Reposition(utBasic.Nodes, i);
                    }

                    // Same two passes for the extended tree, using its own owned list.
                    var extIds = loginManager.UserOwnedExtendedSensorSoftIDs(BLShared.CurrentUser.UserID.Value);
                    for (int i = 0; i < utExt.Nodes.Count; i++)
                    {
                        if (!extIds.Contains(utExt.Nodes[i].Key))
                            utExt.Nodes[i].CheckedState = CheckState.Unchecked;
                    }

                    for (int i = 0; i < extIds.Count; i++)
                    {
                        if (!utExt.Nodes.Exists(extIds[i]))
                            continue;
                        UltraTreeNode node = utExt.Nodes[extIds[i]];
                        if (node.Visible)
                            node.Reposition(utExt.Nodes, i);
                    }
                }
            }

            // With no stored proxy, both checkboxes are cleared; their CheckedChanged handlers
            // then disable the proxy and authentication groups, whose designer default is enabled.
            if (_ConfigManager.ProxySetting != null)
            {
                ucApplyProxySettings.Checked = _ConfigManager.ProxySetting.ProxySettingsEnabled;

                txtAddress.Text = _ConfigManager.ProxySetting.Address;
                // The port is stored and restored as text, and the numeric editor parses it.
                txtPort.Text = _ConfigManager.ProxySetting.Port;
                ucEnableProxyAuth.Checked = _ConfigManager.ProxySetting.AuthenticationEnabled;
                txtUserName.Text = _ConfigManager.ProxySetting.UserName;
                txtPassword.Text = _ConfigManager.ProxySetting.Password;
                txtDomain.Text = _ConfigManager.ProxySetting.Domain;
            }
            else
            {
                ucEnableProxyAuth.Checked = false;
                ucApplyProxySettings.Checked = false;
            }

            if (BLShared.LayoutSettings != null)
            {
                // Default and None both select rbNone. Saving writes None back, so a stored
                // Default becomes None after the next save.
                switch (BLShared.LayoutSettings.ConnectorStyle)
                {
                    case NodeConnectorStyle.Default:
                    case NodeConnectorStyle.None:
                        rbNone.Checked = true;
                        break;
                    case NodeConnectorStyle.Dotted:
                        rbDotted.Checked = true;
                        break;
                    case NodeConnectorStyle.Dashed:
                        rbDashed.Checked = true;
                        break;
                    case NodeConnectorStyle.Solid:
                        rbSolid.Checked = true;
                        break;
                    case NodeConnectorStyle.Inset:
                        rbInsert.Checked = true;
                        break;
                    case NodeConnectorStyle.Raised:
                        rbRaised.Checked = true;
                        break;
                }
            }
        }

        #endregion HELPER METHODS

        #region CONTROL  EVENTS

        /// <summary>
        /// Handles the Load event of the frmDefaultSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void frmDefaultSettings_Load(object sender, EventArgs e)
        {
            // The COM port tab is always hidden, even though its combos are still filled, restored
            // and saved.
            this.utabDefaults.Tabs["tpComPort"].Visible = false;

            // The proxy tab is shown only with a dealer licence; its fields are still loaded and
            // saved when hidden.
            if ( !LicenseLogic.p_DealerLicence )
            {
                this.utabDefaults.Tabs["kConnection"].Visible = false;
            }

            NodeBusinessLogic nodeManager = new NodeBusinessLogic();
            List<DatabaseView> dbViews = nodeManager.RetrieveDatabaseViews();
            // The bound list's DatabaseID and DatabaseName fields feed the combo's ValueMember and
            // DisplayMember set in the designer.
            this.cmbDatabase.DataSource = dbViews;

            //Fill FFT Samples
            SysRefBusinessLogic sysRefManager = new SysRefBusinessLogic();
            // Both reference lists come from one SysRefBusinessLogic instance and are bound before
            // LoadDefaultSettings selects values in them.
            List<FFTPoint> fftPoints = sysRefManager.RetrieveFFTPoints();
            this.cmbNoOfSamples.DataSource = fftPoints;

            //Fill Window Functions
            List<WindowType> windowTypes = sysRefManager.RetrieveWindowTypes();
            this.cmbWinFunction.DataSource = windowTypes;

            //Fill COM ports
            string[] ports = SerialPort.GetPortNames();
            // Each port name is both the data value and the display text, so the saved value is
            // the plain port name.
            for (int i = 0; i < ports.Length;i++)
            {
                // Both device combos get the same port list.
                cmbGarralia170Port.Items.Add(ports[i],ports[i]);
                cmbGarralia270Port.Items.Add(ports[i], ports[i]);
            }

            //Fill Paper Size
            this.cmbPaperSize.Items.Add(SysConfigBusinessLogic.PaperSizes.A4.GetHashCode(), SysConfigBusinessLogic.PaperSizes.A4.ToString());
            // On an enum, GetHashCode returns its underlying integer, so each item's data value is
            // the enum's number and its display text is the enum's name.
            this.cmbPaperSize.Items.Add(SysConfigBusinessLogic.PaperSizes.Letter.GetHashCode(), SysConfigBusinessLogic.PaperSizes.Letter.ToString());


            //Fill Deafult Units
            this.cmbTempUnits.Items.Add(SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode(), SensorBusinessLogic.TemparetureUnits.Celcius.ToString());
            // Temperature items show the enum names; the acceleration and velocity items below
            // show fixed unit symbols instead.
            this.cmbTempUnits.Items.Add(SensorBusinessLogic.TemparetureUnits.Fahrenheit.GetHashCode(), SensorBusinessLogic.TemparetureUnits.Fahrenheit.ToString());

            // The first item added here is the one LoadDefaultSettings selects by index when no
            // acceleration unit is stored.
            this.cmbAccelerationUnits.Items.Add(SensorBusinessLogic.AccelerationUnits.g.GetHashCode(), "g");
            this.cmbAccelerationUnits.Items.Add(SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared.GetHashCode(), "mm/s²");
            this.cmbAccelerationUnits.Items.Add(SensorBusinessLogic.AccelerationUnits.InchPerSecSquared.GetHashCode(), "inch/s²");

            this.cmbVelocityUnits.Items.Add(SensorBusinessLogic.VelocityUnits.MillimeterSecond.GetHashCode(), "mm/s");
            this.cmbVelocityUnits.Items.Add(SensorBusinessLogic.VelocityUnits.InchPerSecond.GetHashCode(), "inch/s");

            SensorBusinessLogic sensorManager = new SensorBusinessLogic();
            List<SensorView> basicSnsrViews = sensorManager.RetrieveBasicSensorViews();
            for (int i = 0; i < basicSnsrViews.Count; i++)
            {
                // Node key is the sensor's SoftID and text is its name; the key is what gets saved
                // as an owned ID and used to look up the picture.
                UltraTreeNode node = new UltraTreeNode(basicSnsrViews[i].SoftID, basicSnsrViews[i].SensorName);
                // Nodes start checked, so a user with no stored ownership data owns every sensor.
                node.CheckedState = CheckState.Checked;
                if (basicSnsrViews[i].SoftID == "0x0206"  || basicSnsrViews[i].SoftID == "0x0207" || basicSnsrViews[i].SoftID == "0x0209" ||
                    basicSnsrViews[i].SoftID == "0x0C02"  || basicSnsrViews[i].SoftID == "0x0A00")
                {
                    // Hidden nodes stay in the tree and keep their checked state, so they are
                    // still saved and counted by ValidateOwnedSensorSelection.
                    node.Visible = false;
                }

                if (basicSnsrViews[i].SoftID == "0x0208" || basicSnsrViews[i].SoftID == "0x0308" || basicSnsrViews[i].SoftID == "0x0408" ||
                    basicSnsrViews[i].SoftID == "0x0A05" || basicSnsrViews[i].SoftID == "0x0A04" || basicSnsrViews[i].SoftID == "0x0A02" || 
                    basicSnsrViews[i].SoftID == "0x0A01" || basicSnsrViews[i].SoftID == "0x0A03" || basicSnsrViews[i].SoftID == "0x020B" || 
                    basicSnsrViews[i].SoftID == "0x030B" || basicSnsrViews[i].SoftID == "0x0801" || basicSnsrViews[i].SoftID == "0x0229" || 
                    basicSnsrViews[i].SoftID == "0x0329" || basicSnsrViews[i].SoftID == "0x0219" || basicSnsrViews[i].SoftID == "0x0319" || 
                    basicSnsrViews[i].SoftID == "0x0239" || basicSnsrViews[i].SoftID == "0x0339"  || basicSnsrViews[i].SoftID == "0x0902" || 
                    basicSnsrViews[i].SoftID == "0x0901"  || basicSnsrViews[i].SoftID == "0x0204"  || basicSnsrViews[i].SoftID == "0x0304" || 
                    basicSnsrViews[i].SoftID == "0x0404" || basicSnsrViews[i].SoftID == "0x0205"  || basicSnsrViews[i].SoftID == "0x0305" ||
                    basicSnsrViews[i].SoftID == "0x0405"  || basicSnsrViews[i].SoftID == "0x0203"  || basicSnsrViews[i].SoftID == "0x0303" || 
                    basicSnsrViews[i].SoftID == "0x0403"  || basicSnsrViews[i].SoftID == "0x0202"  || basicSnsrViews[i].SoftID == "0x0302" || 
                    basicSnsrViews[i].SoftID == "0x0402" || basicSnsrViews[i].SoftID == "0x0601"  || basicSnsrViews[i].SoftID == "0x0701")
                {
                    // A second fixed list of soft IDs is hidden in the basic tree as well.
                    node.Visible = false;
                }
                if (basicSnsrViews[i].SoftID == "0x0C01")
                {
                    // The one node with this ID shows a fixed caption instead of its stored sensor
                    // name.
                    node.Text = "AC1";
                }

                this.utBasic.Nodes.Add(node);
            }

            List<SensorView> extendedSnsrViews = sensorManager.RetrieveExtendedSensorViews();
            for (int i = 0; i < extendedSnsrViews.Count; i++)
            {
                // Extended sensors are built the same way, with their own list of hidden IDs.
                UltraTreeNode node = new UltraTreeNode(extendedSnsrViews[i].SoftID, extendedSnsrViews[i].SensorName);
                node.CheckedState = CheckState.Checked;
                if (extendedSnsrViews[i].SoftID == "0x0306" || extendedSnsrViews[i].SoftID == "0x0307" || extendedSnsrViews[i].SoftID == "0x0309" ||
                    extendedSnsrViews[i].SoftID == "0x0319" || extendedSnsrViews[i].SoftID == "0x0E02" || extendedSnsrViews[i].SoftID == "0x0329")
                {
                    node.Visible = false;
                }
                this.utExt.Nodes.Add(node);
            }

            // Called last, because restoring values and sensor order needs every item and node
            // added above.
            LoadDefaultSettings();
        }


        /// <summary>
        /// Handles the Click event of the cmdBrowseDBIcon control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdBrowseDBIcon_Click(object sender, EventArgs e)
        {
            // The image browser is modal; the picture and its Tag change only when the browser
            // reports Completted, so a cancelled dialog keeps the previous icon.
            frmImages browser = new frmImages(ImageBusinessLogic.ImageTypes.NodeImage, ImageBusinessLogic.ControlMode.SelectImage);
            browser.ShowDialog();
            if ( browser.CurrentStatus == BLShared.UIStatus.Completted )
            {
                // SelectedImageID is converted to int, and LoadPicturebox fetches that image again
                // to show it.
                LoadPicturebox(this.upicDBIcon, Convert.ToInt32(browser.SelectedImageID));
            }
        }

        /// <summary>
        /// Handles the Click event of the cmdBrowsePinIcon control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdBrowsePinIcon_Click(object sender, EventArgs e)
        {
            // Same flow as the database icon, filling the pin icon box instead.
            frmImages browser = new frmImages(ImageBusinessLogic.ImageTypes.NodeImage, ImageBusinessLogic.ControlMode.SelectImage);
            browser.ShowDialog();
            if ( browser.CurrentStatus == BLShared.UIStatus.Completted )
            {
                LoadPicturebox(this.upicPinIcon, Convert.ToInt32(browser.SelectedImageID));
            }
        }


        /// <summary>
        /// Handles the KeyDown event of the frmDefaultSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void frmDefaultSettings_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the focused control: Escape
            // closes without saving.
            if ( e.KeyCode == Keys.Escape )
            {
                this.Close();
            }
            else if ( e.KeyCode == Keys.Return && this.ValidateOwnedSensorSelection() )
            {
                // Enter saves only if the sensor check passes, which is the same rule as the Save
                // button.
                this.SaveSettings();
            }
        }


        #region SENSOR SETTINGS

        /// <summary>
        /// The toggle button's caption swaps between two localized texts, and then every basic
        /// sensor node is set to the button's state.
        /// </summary>
        private void chkBasic_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkBasic.Checked )
            {
                this.chkBasic.Text =  _ResManager.GetString("String2", BLShared.CurrentUICulture) ;
            }
            else
            {
                this.chkBasic.Text = _ResManager.GetString("String3", BLShared.CurrentUICulture);
            }
            // The true argument selects the basic tree in SelectSensors.
            SelectSensors(true);
        }

        /// <summary>
        /// Same as chkBasic, for the extended tree.
        /// </summary>
        private void chkExt_CheckedChanged(object sender, EventArgs e)
        {
            if ( this.chkExt.Checked )
            {
                this.chkExt.Text = _ResManager.GetString("String2", BLShared.CurrentUICulture);
            }
            else
            {
                this.chkExt.Text = _ResManager.GetString("String3", BLShared.CurrentUICulture);
            }
            SelectSensors(false);
        }

        private void utbTdPoints_ValueChanged(object sender, EventArgs e)
        {
            // String1 is a format string with one placeholder, filled with the current number of
            // points.
            ulblNoPoints.Text = string.Format(_ResManager.GetString("String1", BLShared.CurrentUICulture), utbTdPoints.Value.ToString());
        }

        #endregion SENSOR SETTINGS

        #region PROXY SETTINGS

        /// <summary>
        /// Authentication fields are usable only while authentication is ticked.
        /// </summary>
        private void ucEnableProxyAuth_CheckedChanged(object sender, EventArgs e)
        {
            ugAuth.Enabled = ucEnableProxyAuth.Checked;
        }

        /// <summary>
        /// ugAuth sits inside ugProxySettings, so clearing this box also disables the credential
        /// fields, whatever the authentication box says.
        /// </summary>
        private void ucApplyProxySettings_CheckedChanged(object sender, EventArgs e)
        {
            this.ugProxySettings.Enabled = ucApplyProxySettings.Checked;
        }

        #endregion PROXY SETTINGS

        #endregion CONTROL  EVENTS

        #region UTILITY METHODS

        /// <summary>
        /// Loads the picturebox.
        /// </summary>
        /// <param name="PictureBox">The picture box.</param>
        /// <param name="ImageID">The image ID.</param>
        private void LoadPicturebox(Infragistics.Win.UltraWinEditors.UltraPictureBox PictureBox, int ImageID)
        {
            // When no image exists for the ID, the box keeps its previous image and Tag.
            ImageBusinessLogic imageManager = new ImageBusinessLogic();
            SysImage sysImage = imageManager.RetrieveImage(ImageID);
            if ( sysImage != null )
            {
                // The original image is shown here; the navigation pin refreshed after saving uses
                // the SystemImage property instead.
                PictureBox.Image = sysImage.OriginalSystemImage;
                // The Tag holds the image ID as a string, and a null Tag tells SaveSettings that
                // no icon was ever chosen or loaded.
                PictureBox.Tag = sysImage.ImageID.ToString();
            }
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            // Only controls holding a value add an entry, so a setting with no selection is left
            // out of the update, not written as blank.
            List<SysConfig> sysConfgList = new List<SysConfig>();

            if ( this.cmbDatabase.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.DatabaseID, this.cmbDatabase.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.upicDBIcon.Tag != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.DatabaseIconID, this.upicDBIcon.Tag.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.upicPinIcon.Tag != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.NavigationPinIcon, this.upicPinIcon.Tag.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.cmbNoOfSamples.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber, this.cmbNoOfSamples.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.cmbWinFunction.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.WindowFuntionType, this.cmbWinFunction.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.cmbGarralia170Port.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.GARRALIA170COMPort, this.cmbGarralia170Port.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.cmbGarralia270Port.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.GARRALIA270COMPort, this.cmbGarralia270Port.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.cmbPaperSize.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.ReportPaperSize, this.cmbPaperSize.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.cmbTempUnits.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, this.cmbTempUnits.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            // The trackbar always has a value between 10000 and 20000, so this entry is always
            // written.
            int tdpoints = this.utbTdPoints.Value;
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints, this.utbTdPoints.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.cmbAccelerationUnits.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.AccelerationUnit, this.cmbAccelerationUnits.Value.ToString());
                sysConfgList.Add(defConfg);
            }
            if ( this.cmbVelocityUnits.Value != null )
            {
                SysConfig defConfg = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.VelocityUnit, this.cmbVelocityUnits.Value.ToString());
                sysConfgList.Add(defConfg);
            }


            // The pin refresh, proxy save, reload, connector style and Close all run only if the
            // settings update reports success.
            if ( this._ConfigManager.UpdateSystemSettings(sysConfgList) )
            {
                if ( this.upicPinIcon.Tag != null )
                {
                    // The pin ID is parsed from the Tag, and the shared navigation pin is swapped
                    // only when that image can be fetched.
                    int pinId = -1;
                    if (int.TryParse(this.upicPinIcon.Tag.ToString(), out pinId))
                    {
                        ImageBusinessLogic imageManager = new ImageBusinessLogic();
                        SysImage sysImage = imageManager.RetrieveImage(pinId);
                        if (sysImage != null)
                            BLShared.NavigationPin = sysImage.SystemImage;
                    }
                }




                //Save Proxy Settings
                ProxySetting proxySetting = new ProxySetting();
                proxySetting.ProxySettingsEnabled = ucApplyProxySettings.Checked;
                proxySetting.Address = txtAddress.Text;
                // The port is saved as the editor's text, which is how LoadDefaultSettings
                // restores it.
                proxySetting.Port = txtPort. Text;
                proxySetting.AuthenticationEnabled = ucEnableProxyAuth.Checked;
                // With authentication off, the user name, password and domain are saved as empty
                // strings, so old credentials are cleared.
                if ( ucEnableProxyAuth.Checked )
                {
                    proxySetting.UserName = txtUserName.Text;
                    proxySetting.Password = txtPassword.Text;
                    proxySetting.Domain = txtDomain.Text;
                }
                else
                {
                    proxySetting.UserName = string.Empty;
                    proxySetting.Password = string.Empty;
                    proxySetting.Domain = string.Empty;
                }

                this._ConfigManager.SaveProxySetting(proxySetting);
                // The reload runs after the proxy save so the manager's cached values, including
                // ProxySetting, reflect what was just written.
                this._ConfigManager.ReloadDefaultSettings();


                if (BLShared.LayoutSettings != null)
                {
                    // If no radio button is checked, the shared connector style stays as it was.
                    if (rbNone.Checked)
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.None;
                    else if (rbDotted.Checked)
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Dotted;
                    else if (rbDashed.Checked)
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Dashed;
                    else if (rbSolid.Checked)
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Solid;
                    else if (rbInsert.Checked)
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Inset;
                    else if (rbRaised.Checked)
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Raised;
                }
                // Close does not return from this method; the owned sensor IDs below are still
                // collected and saved.
                this.Close();
            }

            // Checked keys are collected in the tree's current order, which includes any drag
            // reordering, so LoadDefaultSettings can rebuild that order next time.
            List<string> basicIds = new List<string>();
            for (int i = 0; i < utBasic.Nodes.Count; i++)
            {
                if (utBasic.Nodes[i].CheckedState == CheckState.Checked)
                    basicIds.Add(utBasic.Nodes[i].Key);
            }

            List<string> extIds = new List<string>();
            for (int i = 0; i < utExt.Nodes.Count; i++)
            {
                if (utExt.Nodes[i].CheckedState == CheckState.Checked)
                    extIds.Add(utExt.Nodes[i].Key);
            }

            LoginUserManager loginManager = new LoginUserManager();
            // This save runs whether or not the settings update above succeeded.
            loginManager.SaveUserOwnedSoftIDs(BLShared.CurrentUser.UserID.Value, basicIds, extIds);

        }

        /// <summary>
        /// Handles the Click event of the cmdSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Same gate as the Enter key: at least one basic sensor must be checked.
            if (ValidateOwnedSensorSelection())
                this.SaveSettings();
        }

        #endregion UTILITY METHODS

        #region SENSOR SELECTION

        private void utBasic_SelectionDragStart(object sender, EventArgs e)
        {
            // The source is recorded before DoDragDrop starts, because the DragOver and DragDrop
            // handlers compare against it while the drag is running.
            _DragSource = "Basic";
            // Only a Move effect is offered, which matches what the drop handler does.
            this.utBasic.DoDragDrop(utBasic.SelectedNodes, DragDropEffects.Move);
        }

        private void utBasic_DragOver(object sender, DragEventArgs e)
        {
            UltraTree tree = sender as UltraTree;
            if (tree != null)
            {
                // A drag that began in the other tree leaves Effect unchanged, so the cursor shows
                // that a drop is not allowed here.
                if (tree.Tag.ToString() == _DragSource)
                {
                    // Drag coordinates are in screen space, so they are converted to client
                    // coordinates before the node under the cursor is found.
                    UltraTreeNode highlightedNode = utBasic.GetNodeFromPoint(this.utBasic.PointToClient(new Point(e.X, e.Y)));

                    if (highlightedNode != null)
                    {
                        e.Effect = DragDropEffects.Move;
                        // Move is allowed only over a node; over empty space the drop is refused.
                        this.utBasic.Refresh();
                    }
                }
            }
        }

        private void utBasic_DragDrop(object sender, DragEventArgs e)
        {
            UltraTree tree = sender as UltraTree;
            if (tree != null)
            {
                if (tree.Tag.ToString() == _DragSource)
                {
                    UltraTreeNode highlightedNode = utBasic.GetNodeFromPoint(this.utBasic.PointToClient(new Point(e.X, e.Y)));

                    if (highlightedNode != null)
                    {
                        // The selection is first copied into a list, so the loop walks a fixed
                        // snapshot while nodes are being moved.
                        List<UltraTreeNode> NodesToMove = new List<UltraTreeNode>();
                        for (int i = 0; i < utBasic.SelectedNodes.Count; i++)
                        {
                            NodesToMove.Add(utBasic.SelectedNodes[i]);
                        }

                        for (int i = 0; i < NodesToMove.Count; i++)
                        {
                            UltraTreeNode nodeToMove = NodesToMove[i];

                            // Each node is placed directly after the target. With several nodes
                            // selected, each one lands straight after the target, so their order
                            // is reversed. The designer's SingleAutoDrag selection normally allows
                            // only one.
                            nodeToMove.Reposition(highlightedNode, NodePosition.Next);
                        }
                    }
                }
            }
        }

        private void utExt_SelectionDragStart(object sender, EventArgs e)
        {
            // Same as the basic tree, marking the extended tree as the drag source.
            _DragSource = "Ext";
            this.utExt.DoDragDrop(utExt.SelectedNodes, DragDropEffects.Move);
        }

        private void utExt_DragDrop(object sender, DragEventArgs e)
        {
            UltraTree tree = sender as UltraTree;
            if (tree != null)
            {
                // Drops coming from the basic tree are ignored here.
                if (tree.Tag.ToString() == _DragSource)
                {
                    UltraTreeNode highlightedNode = utExt.GetNodeFromPoint(this.utExt.PointToClient(new Point(e.X, e.Y)));

                    if (highlightedNode != null)
                    {
                        List<UltraTreeNode> NodesToMove = new List<UltraTreeNode>();
                        for (int i = 0; i < utExt.SelectedNodes.Count; i++)
                        {
                            NodesToMove.Add(utExt.SelectedNodes[i]);
                        }

                        for (int i = 0; i < NodesToMove.Count; i++)
                        {
                            UltraTreeNode nodeToMove = NodesToMove[i];

                            // Same placement after the target node as in the basic tree.
                            nodeToMove.Reposition(highlightedNode, NodePosition.Next);
                        }
                    }
                }
            }
        }

        private void utExt_DragOver(object sender, DragEventArgs e)
        {
            UltraTree tree = sender as UltraTree;
            if (tree != null)
            {
                if (tree.Tag.ToString() == _DragSource)
                {
                    UltraTreeNode highlightedNode = utExt.GetNodeFromPoint(this.utExt.PointToClient(new Point(e.X, e.Y)));

                    if (highlightedNode != null)
                    {
                        e.Effect = DragDropEffects.Move;
                        this.utExt.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Sets every node in the chosen tree, hidden ones included, to the matching checkbox's
        /// state; IsBasic picks utBasic or utExt.
        /// </summary>
        private void SelectSensors(bool IsBasic)
        {
            UltraTree tree = null;
            bool status = true;
            if (IsBasic)
            {
                tree = utBasic;
                status = chkBasic.Checked;
            }
            else
            {
                tree = utExt;
                status = chkExt.Checked;
            }

            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                if (status)
                    tree.Nodes[i].CheckedState = CheckState.Checked;
                else
                    tree.Nodes[i].CheckedState = CheckState.Unchecked;
            }
        }

        #endregion SENSOR SELECTION

        private void utBasic_AfterSelect(object sender, SelectEventArgs e)
        {
            // A picture is shown only when exactly one node is selected; any other count clears
            // it.
            if (utBasic.SelectedNodes.Count == 1)
            {
                LoadSensorPic(utBasic.SelectedNodes[0].Key);
            }
            else
                this.picBoxSensor.Image = null;
        }

        private void utBasic_Leave(object sender, EventArgs e)
        {
            // The preview is cleared whenever focus leaves the basic tree.
            this.picBoxSensor.Image = null;
        }

        private void LoadSensorPic(string sensorSoftID)
        {
            // Pictures are read by name from the project's resource file.
            ResourceManager rm = new ResourceManager("RentaZo.Properties.Resources", Assembly.GetExecutingAssembly());
            string objName_Basic = string.Empty;

            // Several soft IDs can share one picture; any ID not listed leaves the name empty, and
            // the picture box is then cleared.
            switch (sensorSoftID)
            {
                case "0x020A":
                case "0x030A":
                case "0x040A":
                    objName_Basic = "intSensorUS_KMUS";
                    break;
                case "0x0208":
                case "0x0308":
                case "0x0408":
                    objName_Basic = "extSensorSherlog";
                    break;
                case "0x020B":
                case "0x030B":
                    objName_Basic = "extSensorPara";
                    break;
                case "0x0211":
                case "0x0311":
                case "0x0411":
                    objName_Basic = "extSensorParaDish2";
                    break;
                case "0x0203":
                case "0x0303":
                case "0x0403":
                    objName_Basic = "extSensorClosed18";
                    break;
                case "0x0202":
                case "0x0302":
                case "0x0402":
                    objName_Basic = "extSensorClosed08";
                    break;
                case "0x0204":
                case "0x0304":
                case "0x0404":
                    objName_Basic = "extSensorOpen10mm";
                    break;
                case "0x0205":
                case "0x0305":
                case "0x0405":
                    objName_Basic = "extSensorOpen16mm";
                    break;
                case "0x0201":
                case "0x0301":
                case "0x0401":
                    objName_Basic = "newextSensorCableLemoBnc";
                    break;
                case "0x0219":
                case "0x0229":
                case "0x0239":
                    objName_Basic = "extSensNeedle";
                    break;
                case "0x020C":
                case "0x030C":
                case "0x040C":
                case "0x020E":
                case "0x030E":
                case "0x040E":
                case "0x020F":
                case "0x030F":
                case "0x040F":
                case "0x0210":
                case "0x0310":
                case "0x0410":
                    objName_Basic = "extSensRS1Needle_noLogo";
                    break;
                case "0x020D":
                case "0x030D":
                case "0x040D":
                    objName_Basic = "extSensorRS1Threaded_noLogo";
                    break;
                case "0x0C01":
                case "0x0E01":
                case "0x0C02":
                case "0x0E02":
                    objName_Basic = "accelerometer";
                    break;
                case "0x0801":
                    objName_Basic = "extSensorRPM";
                    break;
                case "0x0802":
                    objName_Basic = "intSensorRPM_KMUS";
                    break;
                case "0x0902":
                    objName_Basic = "extSensorPyro";
                    break;
                case "0x0903":
                    objName_Basic = "intSensorPyro_KMUS";
                    break;
                case "0x0A01":
                case "0x0A02":
                case "0x0A03":
                    objName_Basic = "extSensorMflLowPres";
                    break;
                case "0x0A04":
                case "0x0A05":
                    objName_Basic = "extSensorMflHighPres";
                    break;
                case "0x0601":
                    objName_Basic = "extSensordBA";
                    break;
                case "0x0901":
                    objName_Basic = "extSensorThermocoupleIF";
                    break;
            }

            if (objName_Basic != string.Empty)
            {
                // The resource object is cast to Image; a name missing from the resources gives
                // null, which leaves the box empty.
                Image thumbnail = (Image)rm.GetObject(objName_Basic);
                this.picBoxSensor.Image = thumbnail;
            }
            else
                this.picBoxSensor.Image = null;
        }

        /// <summary>
        /// Only the basic tree must have a checked node, and hidden nodes count; the extended tree
        /// may have none checked.
        /// </summary>
        private bool ValidateOwnedSensorSelection()
        {
            int count = 0;
            for (int i = 0; i < utBasic.Nodes.Count; i++)
            {
                if (utBasic.Nodes[i].CheckedState == CheckState.Checked)
                    count++;
            }
            if (count == 0)
            {
                // String6 is the message text and String7 is its caption; false stops both the
                // Save button and the Enter key.
                MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture));
                return false;
            }
            return true;
        }

        
    }
}
