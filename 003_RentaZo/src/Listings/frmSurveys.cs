/*
 * A dialog that lets the user tick survey lists and export them as an XML file, a tab-separated
 * text file, clipboard text or a formatted report. On OK or Enter, the checked list IDs go to
 * ShowReport, which loads each list and its items. For every item it builds a SurveyDet row from
 * the node path, the category interval, the sensor and the sensor group unit. CreateSurveyList
 * then writes the rows out in the mode of whichever radio button is checked. The SurveyHead and
 * SurveyDetail fields carry the rows between these steps, and only the parameterless ShowReport
 * clears them, so the public overloads append to whatever is already there.
 */
namespace RentaZo.Listings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using RentaZo;
    using RentaZo.Base_Classes;
    using RentaZo.Node;
    using RentaZo.Reports;
    using RentaZo.Sensor;
    using RentaZo.SurveyList;
    using RentaZo.SystemConfig;

    public class frmSurveys : Form
    {
        private IContainer components = null;
        private Button cmdClose;
        private Button cmdOk;
        private CheckBox chkShowIntervels;
        private CheckBox chkShowSenSettings;
        private CheckBox chkShowSensors;
        private ColumnHeader columnHeader1;
        private GroupBox groupBox1;
        private Label label1;
        private ListView lstLists;
        private RadioButton optClipboard;
        private RadioButton optReport;
        private RadioButton optText;
        private RadioButton optXML;
        /// <summary>
        /// Stays empty for a run started from the dialog and holds the number given to the
        /// four-argument ShowReport. Being empty or not picks the report title String79 or
        /// String80, and the value is also passed on as the SerialNumber report parameter.
        /// </summary>
        private string _SerialNumber = string.Empty;
        /// <summary>
        /// Supplies the localized message and report label texts, always looked up with
        /// BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Listings.ListingStrings", Assembly.GetExecutingAssembly());
        private SaveFileDialog SaveFileDialog;
        /// <summary>
        /// Built once in the constructor for the chosen survey type; it supplies the lists shown on
        /// load and the lists and items fetched for output.
        /// </summary>
        private RentaZo.SurveyList.SurveyListBusinessLogic _SurveyManager;
        private RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes _SurveyType;
        /// <summary>
        /// A flat list of every detail row across all heads, bound to the rptSurveyDetails
        /// subreport. The same SurveyDet objects are also held in their head's SurveyDetails.
        /// </summary>
        private List<SurveyDet> SurveyDetail = new List<SurveyDet>();
        /// <summary>
        /// The list heads, each carrying its own details, used as the main report source and as the
        /// content of the XML, text and clipboard output.
        /// </summary>
        private List<SurveyHead> SurveyHead = new List<SurveyHead>();

        /// <summary>
        /// The survey type both builds the business logic object and decides whether the three
        /// detail check boxes are offered.
        /// </summary>
        public frmSurveys(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes SurveyType)
        {
            this._SurveyManager = new RentaZo.SurveyList.SurveyListBusinessLogic(SurveyType);
            this._SurveyType = SurveyType;
            this.InitializeComponent();
            // For IXVILIO lists the three detail options are unchecked as well as hidden. The
            // report then always receives false for showintervel, showsensors and showsensettings.
            if (this._SurveyType == RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO)
            {
                this.chkShowIntervels.Checked = false;
                this.chkShowSenSettings.Checked = false;
                this.chkShowSensors.Checked = false;
                this.chkShowIntervels.Visible = false;
                this.chkShowSenSettings.Visible = false;
                this.chkShowSensors.Visible = false;
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            this.ShowReport();
        }

        /// <summary>
        /// Writes the already built SurveyHead and SurveyDetail data in one output mode. The radio
        /// buttons share one group box, so at most one branch runs, tested in the order XML, text,
        /// clipboard, report. If none is checked, nothing is written.
        /// </summary>
        private void CreateSurveyList()
        {
            string surveyName = string.Empty;
            if (this.optXML.Checked)
            {
                this.SaveFileDialog.DefaultExt = "xml";
                this.SaveFileDialog.FileName = string.Empty;
                this.SaveFileDialog.Filter = "Xml File|*.xml|All Files|*.*";
                // The dialog result is not read; cancelling is detected by FileName still being
                // the empty string it was reset to two lines above.
                this.SaveFileDialog.ShowDialog();
                if (this.SaveFileDialog.FileName != string.Empty)
                {
                    surveyName = this.SaveFileDialog.FileName;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<SurveyHead>));
                    // StreamWriter creates the chosen file or overwrites an existing one.
                    TextWriter writer = new StreamWriter(surveyName);
                    serializer.Serialize(writer, this.SurveyHead);
                    writer.Close();
                    MessageBox.Show(this._ResManager.GetString("String13", BLShared.CurrentUICulture) + surveyName + ".", this._ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (this.optText.Checked)
            {
                this.SaveFileDialog.DefaultExt = "txt";
                this.SaveFileDialog.FileName = string.Empty;
                this.SaveFileDialog.Filter = "Text File|*.txt|All Files|*.*";
                this.SaveFileDialog.ShowDialog();
                if (this.SaveFileDialog.FileName != string.Empty)
                {
                    surveyName = this.SaveFileDialog.FileName;
                    TextWriter writer2 = new StreamWriter(surveyName);
                    for (int i = 0; i < this.SurveyHead.Count; i++)
                    {
                        string outputString = string.Empty;
                        // Each list starts with "ListID<tab>ListName" and a blank line, then one
                        // tab-indented line per item with seven tab-separated fields. For list 5
                        // named North with one item this gives "5\tNorth\r\n\r\n\t5\t<path>\t..."
                        // and so on.
                        outputString = this.SurveyHead[i].ListID.ToString() + "\t" + this.SurveyHead[i].ListName + "\r\n\r\n";
                        for (int j = 0; j < this.SurveyHead[i].SurveyDetails.Count; j++)
                        {
                            outputString = outputString + "\t" + this.SurveyHead[i].SurveyDetails[j].ListID.ToString() + "\t" + this.SurveyHead[i].SurveyDetails[j].NodeName + "\t" + this.SurveyHead[i].SurveyDetails[j].NoteIntervel + "\t" + this.SurveyHead[i].SurveyDetails[j].IntervalCat + "\t" + this.SurveyHead[i].SurveyDetails[j].SensorName + "\t" + this.SurveyHead[i].SurveyDetails[j].SoftID + "\t" + this.SurveyHead[i].SurveyDetails[j].Unit + "\r\n";
                        }
                        // WriteLine adds one more line break after the last item, so lists in the
                        // file are separated by an empty line.
                        writer2.WriteLine(outputString);
                    }
                    writer2.Close();
                    MessageBox.Show(this._ResManager.GetString("String13", BLShared.CurrentUICulture) + surveyName + ".", this._ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (this.optClipboard.Checked)
            {
                string outputstring = string.Empty;
                for (int i = 0; i < this.SurveyHead.Count; i++)
                {
                    string partstring = string.Empty;
                    partstring = this.SurveyHead[i].ListID.ToString() + "\t" + this.SurveyHead[i].ListName + "\r\n\r\n";
                    for (int j = 0; j < this.SurveyHead[i].SurveyDetails.Count; j++)
                    {
                        partstring = partstring + "\t" + this.SurveyHead[i].SurveyDetails[j].ListID.ToString() + "\t" + this.SurveyHead[i].SurveyDetails[j].NodeName + "\t" + this.SurveyHead[i].SurveyDetails[j].NoteIntervel + "\t" + this.SurveyHead[i].SurveyDetails[j].IntervalCat + "\t" + this.SurveyHead[i].SurveyDetails[j].SensorName + "\t" + this.SurveyHead[i].SurveyDetails[j].SoftID + "\t" + this.SurveyHead[i].SurveyDetails[j].Unit + "\r\n";
                    }
                    // The clipboard text uses the same layout as the text file, but lists are
                    // joined with no extra line break between them.
                    outputstring = outputstring + partstring;
                }
                Clipboard.SetData(DataFormats.Text, outputstring);
                MessageBox.Show(this._ResManager.GetString("String29", BLShared.CurrentUICulture), this._ResManager.GetString("String30", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.optReport.Checked)
            {
                SysConfigBusinessLogic logic = new SysConfigBusinessLogic();
                // The stored default paper size is parsed as an integer and cast to the enum. Only
                // A4 and Letter are handled; any other value shows no report and no message.
                SysConfigBusinessLogic.PaperSizes size = (SysConfigBusinessLogic.PaperSizes) Convert.ToInt32(logic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));
                NodeBusinessLogic logic2 = new NodeBusinessLogic();
                // The current database's node name is printed in the DbName parameter after the
                // String15 label.
                DatabaseNode node = logic2.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
                if (size == SysConfigBusinessLogic.PaperSizes.A4)
                {
                    rptSurveyList list = new rptSurveyList();
                    // The main report is bound to the heads and its rptSurveyDetails subreport to
                    // the flat detail list; both lists must be filled before this point.
                    list.SetDataSource(this.SurveyHead);
                    list.Subreports["rptSurveyDetails"].SetDataSource(this.SurveyDetail);
                    list.SetParameterValue("CompanyName", "MINENOR");
                    list.SetParameterValue("showintervel", this.chkShowIntervels.Checked);
                    list.SetParameterValue("showsensors", this.chkShowSensors.Checked);
                    list.SetParameterValue("showsensettings", this.chkShowSenSettings.Checked);
                    // show170name is true only for IXVILIO lists.
                    if (this._SurveyType == RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO)
                    {
                        list.SetParameterValue("show170name", true);
                    }
                    else
                    {
                        list.SetParameterValue("show170name", false);
                    }
                    list.SetParameterValue("DbName", this._ResManager.GetString("String15", BLShared.CurrentUICulture) + node.NodeName);
                    list.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    list.SetParameterValue("SerialNumber", this._SerialNumber);
                    string rptTitle = string.Empty;
                    // An empty serial number means the dialog path, which uses title String79; a
                    // run from the four-argument overload uses String80.
                    if (this._SerialNumber == string.Empty)
                    {
                        rptTitle = this._ResManager.GetString("String79", BLShared.CurrentUICulture);
                    }
                    else
                    {
                        rptTitle = this._ResManager.GetString("String80", BLShared.CurrentUICulture);
                    }
                    // The print date is today's short date pattern in the PC culture, not the UI
                    // culture.
                    list.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", new object[] { DateTime.Now }));
                    list.SetParameterValue("title", rptTitle);
                    list.SetParameterValue("repdate", this._ResManager.GetString("String50", BLShared.CurrentUICulture));
                    list.SetParameterValue("surveyname", this._ResManager.GetString("String63", BLShared.CurrentUICulture));
                    // The third argument directs these column labels to the rptSurveyDetails
                    // subreport rather than the main report.
                    list.SetParameterValue("measurement", this._ResManager.GetString("String64", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list.SetParameterValue("intervel", this._ResManager.GetString("String65", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list.SetParameterValue("period", this._ResManager.GetString("String66", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list.SetParameterValue("garralia170name", this._ResManager.GetString("String67", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list.SetParameterValue("sensorname", this._ResManager.GetString("String33", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list.SetParameterValue("softid", this._ResManager.GetString("String68", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list.SetParameterValue("unit", this._ResManager.GetString("String39", BLShared.CurrentUICulture), "rptSurveyDetails");
                    // The viewer is shown modeless, so this form stays open behind it and can
                    // produce further reports.
                    frmReportViewer viewer = new frmReportViewer();
                    viewer.ReportViewer.ReportSource = list;
                    viewer.Show();
                }
                else if (size == SysConfigBusinessLogic.PaperSizes.Letter)
                {
                    // Letter paper repeats the A4 parameter setup on the rptSurveyList_Letter
                    // layout; a change to one branch usually needs the same change in the other.
                    rptSurveyList_Letter list2 = new rptSurveyList_Letter();
                    list2.SetDataSource(this.SurveyHead);
                    list2.Subreports["rptSurveyDetails"].SetDataSource(this.SurveyDetail);
                    list2.SetParameterValue("CompanyName", "MINENOR");
                    list2.SetParameterValue("showintervel", this.chkShowIntervels.Checked);
                    list2.SetParameterValue("showsensors", this.chkShowSensors.Checked);
                    list2.SetParameterValue("showsensettings", this.chkShowSenSettings.Checked);
                    if (this._SurveyType == RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO)
                    {
                        list2.SetParameterValue("show170name", true);
                    }
                    else
                    {
                        list2.SetParameterValue("show170name", false);
                    }
                    list2.SetParameterValue("DbName", this._ResManager.GetString("String15", BLShared.CurrentUICulture) + node.NodeName);
                    list2.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    list2.SetParameterValue("SerialNumber", this._SerialNumber);
                    list2.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", new object[] { DateTime.Now }));
                    string str4 = string.Empty;
                    if (this._SerialNumber == string.Empty)
                    {
                        str4 = this._ResManager.GetString("String79", BLShared.CurrentUICulture);
                    }
                    else
                    {
                        str4 = this._ResManager.GetString("String80", BLShared.CurrentUICulture);
                    }
                    list2.SetParameterValue("title", str4);
                    list2.SetParameterValue("repdate", this._ResManager.GetString("String50", BLShared.CurrentUICulture));
                    list2.SetParameterValue("surveyname", this._ResManager.GetString("String63", BLShared.CurrentUICulture));
                    list2.SetParameterValue("measurement", this._ResManager.GetString("String64", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list2.SetParameterValue("intervel", this._ResManager.GetString("String65", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list2.SetParameterValue("period", this._ResManager.GetString("String66", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list2.SetParameterValue("garralia170name", this._ResManager.GetString("String67", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list2.SetParameterValue("sensorname", this._ResManager.GetString("String33", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list2.SetParameterValue("softid", this._ResManager.GetString("String68", BLShared.CurrentUICulture), "rptSurveyDetails");
                    list2.SetParameterValue("unit", this._ResManager.GetString("String39", BLShared.CurrentUICulture), "rptSurveyDetails");
                    frmReportViewer viewer2 = new frmReportViewer();
                    viewer2.ReportViewer.ReportSource = list2;
                    viewer2.Show();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This handler only receives keys typed in child controls because InitializeComponent sets
        /// KeyPreview. Escape acts like Close, and Return acts like OK.
        /// </summary>
        private void frmSurveys_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    base.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    this.ShowReport();
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException, tagged with this form and method name.
                throw new GARRALIAException(ex.Message, "frmSurveys", "frmSurveys_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Fills the list view with every survey list of this form's type. Each item's Tag holds
        /// the list ID as a string, which ShowReport later collects from the checked items.
        /// </summary>
        private void frmSurveys_Load(object sender, EventArgs e)
        {
            try
            {
                List<RentaZo.SurveyList.SurveyList> lists = this._SurveyManager.RetrieveSurveyLists();
                this.lstLists.Items.Clear();
                for (int i = 0; i < lists.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = lists[i].SurverListID.ToString();
                    item.Text = lists[i].SurverListName;
                    this.lstLists.Items.Add(item);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Besides layout, this sets the starting state the rest of the form relies on: all three
        /// detail check boxes checked, the report option selected, check boxes shown in lstLists,
        /// KeyPreview on, and the Load and KeyDown handlers attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSurveys));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkShowSenSettings = new System.Windows.Forms.CheckBox();
            this.chkShowSensors = new System.Windows.Forms.CheckBox();
            this.optClipboard = new System.Windows.Forms.RadioButton();
            this.optReport = new System.Windows.Forms.RadioButton();
            this.optXML = new System.Windows.Forms.RadioButton();
            this.optText = new System.Windows.Forms.RadioButton();
            this.chkShowIntervels = new System.Windows.Forms.CheckBox();
            this.lstLists = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkShowSenSettings);
            this.groupBox1.Controls.Add(this.chkShowSensors);
            this.groupBox1.Controls.Add(this.optClipboard);
            this.groupBox1.Controls.Add(this.optReport);
            this.groupBox1.Controls.Add(this.optXML);
            this.groupBox1.Controls.Add(this.optText);
            this.groupBox1.Controls.Add(this.chkShowIntervels);
            this.groupBox1.Controls.Add(this.lstLists);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkShowSenSettings
            // 
            resources.ApplyResources(this.chkShowSenSettings, "chkShowSenSettings");
            this.chkShowSenSettings.Checked = true;
            this.chkShowSenSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowSenSettings.Name = "chkShowSenSettings";
            this.chkShowSenSettings.UseVisualStyleBackColor = true;
            // 
            // chkShowSensors
            // 
            resources.ApplyResources(this.chkShowSensors, "chkShowSensors");
            this.chkShowSensors.Checked = true;
            this.chkShowSensors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowSensors.Name = "chkShowSensors";
            this.chkShowSensors.UseVisualStyleBackColor = true;
            // 
            // optClipboard
            // 
            resources.ApplyResources(this.optClipboard, "optClipboard");
            this.optClipboard.Name = "optClipboard";
            this.optClipboard.UseVisualStyleBackColor = true;
            // 
            // optReport
            // 
            resources.ApplyResources(this.optReport, "optReport");
            this.optReport.Checked = true;
            this.optReport.Name = "optReport";
            this.optReport.TabStop = true;
            this.optReport.UseVisualStyleBackColor = true;
            // 
            // optXML
            // 
            resources.ApplyResources(this.optXML, "optXML");
            this.optXML.Name = "optXML";
            this.optXML.UseVisualStyleBackColor = true;
            // 
            // optText
            // 
            resources.ApplyResources(this.optText, "optText");
            this.optText.Name = "optText";
            this.optText.UseVisualStyleBackColor = true;
            // 
            // chkShowIntervels
            // 
            resources.ApplyResources(this.chkShowIntervels, "chkShowIntervels");
            this.chkShowIntervels.Checked = true;
            this.chkShowIntervels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowIntervels.Name = "chkShowIntervels";
            this.chkShowIntervels.UseVisualStyleBackColor = true;
            // 
            // lstLists
            // 
            this.lstLists.CheckBoxes = true;
            this.lstLists.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstLists.FullRowSelect = true;
            resources.ApplyResources(this.lstLists, "lstLists");
            this.lstLists.Name = "lstLists";
            this.lstLists.UseCompatibleStateImageBehavior = false;
            this.lstLists.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmSurveys
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSurveys";
            this.Load += new System.EventHandler(this.frmSurveys_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSurveys_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Entry point for OK and Enter. It gathers the Tag IDs of the checked items, warns with
        /// String61/String62 when none are checked, and otherwise passes the IDs on.
        /// </summary>
        private void ShowReport()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                List<string> checkedSurveys = new List<string>();
                // Clearing here keeps rows from a previous run in this dialog out of the new
                // output.
                this.SurveyHead.Clear();
                this.SurveyDetail.Clear();
                for (int i = 0; i < this.lstLists.Items.Count; i++)
                {
                    if (this.lstLists.Items[i].Checked)
                    {
                        checkedSurveys.Add(this.lstLists.Items[i].Tag.ToString());
                    }
                }
                if (checkedSurveys.Count == 0)
                {
                    MessageBox.Show(this._ResManager.GetString("String61", BLShared.CurrentUICulture), this._ResManager.GetString("String62", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // The serial number is reset, so a report from the dialog always gets the
                    // String79 title.
                    this._SerialNumber = string.Empty;
                    this.ShowReport(checkedSurveys);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmSurveys", "ShowReport()");
            }
            finally
            {
                // The wait cursor is restored even when the lookups or the output fail.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fetches the survey lists for the given string IDs, then loads each list's items by its
        /// ID converted to int, and passes the filled lists on for row building.
        /// </summary>
        public void ShowReport(List<string> ListIDs)
        {
            try
            {
                List<RentaZo.SurveyList.SurveyList> sLists = this._SurveyManager.RetrieveSurveyLists(ListIDs.ToArray());
                for (int i = 0; i < sLists.Count; i++)
                {
                    sLists[i].SurveyListItems = this._SurveyManager.RetrieveSurveyListItems(Convert.ToInt32(sLists[i].SurverListID));
                }
                this.ShowReport(sLists);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmSurveys", "ShowReport(List<string> ListIDs)");
            }
        }

        /// <summary>
        /// Turns each survey list into a SurveyHead and each of its items into a SurveyDet, then
        /// hands all of them to CreateSurveyList. Every item costs a node path lookup, a category
        /// lookup and, when a category exists, a sensor group lookup.
        /// </summary>
        public void ShowReport(List<RentaZo.SurveyList.SurveyList> Surveys)
        {
            try
            {
                NodeBusinessLogic nBL = new NodeBusinessLogic();
                SensorBusinessLogic sbl = new SensorBusinessLogic();
                for (int i = 0; i < Surveys.Count; i++)
                {
                    SurveyHead head = new SurveyHead();
                    head.ListID = Surveys[i].SurverListID.ToString();
                    head.ListName = Surveys[i].SurverListName;
                    List<SurveyDet> details = new List<SurveyDet>();
                    for (int j = 0; j < Surveys[i].SurveyListItems.Count; j++)
                    {
                        SurveyDet item = new SurveyDet();
                        // Each detail row carries the same ListID string as its head.
                        item.ListID = head.ListID.ToString();
                        item.NodeName = nBL.RetrieveNodeFullPath(Convert.ToInt32(Surveys[i].SurveyListItems[j].TreeNodeID));
                        item.Node170Name = Surveys[i].SurveyListItems[j].TreeNodeName;
                        MeasurementNode cNode = nBL.RetrieveCategory(Convert.ToInt32(Surveys[i].SurveyListItems[j].TreeNodeID));
                        // With no category, the row keeps only ListID, NodeName and Node170Name,
                        // and its interval, sensor and unit fields stay unset.
                        if (cNode != null)
                        {
                            // Interval and interval type are filled only when the category has an
                            // interval value, while sensor fields are filled whenever a category
                            // exists.
                            if (cNode.CategoryDetail.CategoryIntervel.HasValue)
                            {
                                item.NoteIntervel = cNode.CategoryDetail.CategoryIntervel.ToString();
                                item.IntervalCat = cNode.CategoryDetail.IntervelType.ToString();
                            }
                            item.SoftID = cNode.CategoryDetail.CategorySensor.SoftID;
                            item.SensorName = cNode.CategoryDetail.CategorySensor.SensorName;
                            SensorGroup group = sbl.RetrieveSensorGroup(Convert.ToInt32(cNode.CategoryDetail.CategorySensor.SensorGroupID));
                            item.Unit = group.SensorGroupUnit;
                        }
                        // One object goes into both lists, so the flat subreport source and the
                        // head's own details always hold the same rows.
                        this.SurveyDetail.Add(item);
                        details.Add(item);
                    }
                    head.SurveyDetails = details;
                    this.SurveyHead.Add(head);
                }
                // Output runs only after every list has been converted; an exception in any lookup
                // skips output entirely.
                this.CreateSurveyList();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmSurveys", "ShowReport(List<SurveyList.SurveyList> Surveys)");
            }
        }

        /// <summary>
        /// Lets other code run an export without the dialog: it picks the radio button for Mode,
        /// falling back to the formatted report for unknown values, and records the serial number
        /// so the report gets the String80 title. The form's shared row lists are not cleared
        /// first.
        /// </summary>
        public void ShowReport(List<RentaZo.SurveyList.SurveyList> Surveys, ReportMode Mode, int SerialNumber)
        {
            try
            {
                switch (Mode)
                {
                    case ReportMode.TextFile:
                        this.optText.Checked = true;
                        break;

                    case ReportMode.XML:
                        this.optXML.Checked = true;
                        break;

                    case ReportMode.FormattedReport:
                        this.optReport.Checked = true;
                        break;

                    case ReportMode.Clipboard:
                        this.optClipboard.Checked = true;
                        break;

                    default:
                        this.optReport.Checked = true;
                        break;
                }
                this._SerialNumber = SerialNumber.ToString();
                this.ShowReport(Surveys);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmSurveys", "ShowReport(List<string> ListIDs,ReportMode Mode)");
            }
        }

        /// <summary>
        /// Each value maps to one of the four radio buttons that CreateSurveyList tests.
        /// </summary>
        public enum ReportMode
        {
            TextFile,
            XML,
            FormattedReport,
            Clipboard
        }
    }
}
