/*
 * Builds a list of measurement points whose measurements are absent or overdue, then outputs it in
 * the format chosen on the form. Pressing OK or Return calls ShowReport. ShowReport clears the
 * shared MisList field, walks every category node of the current database, and adds a MesMissed
 * entry for each node that has no measurement or whose next due date has passed. It then calls
 * CreateMissedList, which reads MisList and acts on the checked radio button: it saves the list as
 * XML or text through the save dialog, copies it to the clipboard, or hands it to a report for the
 * configured paper size and shows that report in a viewer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Resources;
using System.Reflection;
using BLShared = RentaZo.Base_Classes.BLShared;


namespace RentaZo.Listings
{
    public partial class frmMissedMeasure : Form
    {
        #region Class Variables
        /// <summary>
        /// Looks up localized messages and report captions by key. Each lookup passes
        /// BLShared.CurrentUICulture explicitly instead of relying on the thread culture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Listings.ListingStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Shared by ShowReport and CreateMissedList for category retrieval, node full paths and
        /// the database lookup.
        /// </summary>
        private Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
        /// <summary>
        /// Filled by ShowReport and read by CreateMissedList, so CreateMissedList must run after
        /// ShowReport has rebuilt it. The report also binds to this list as its data source.
        /// </summary>
        List<MesMissed> MisList = new List<MesMissed>();
        #endregion
        #region Constructor
        public frmMissedMeasure()
        {
            InitializeComponent();
        }
        #endregion
        #region Function To Return Table Name
        /// <summary>
        /// Maps a one-letter sensor type code and the extended flag to a measurement table name.
        /// The checks are independent but mutually exclusive, so at most one assignment happens.
        /// Combinations without a table return an empty string, for example ("T", true), ("R",
        /// true) or any unlisted letter. The comparison is case-sensitive, so "u" also returns
        /// empty.
        /// </summary>
        private string GetTableName(string SensorType, bool IsExtended)
        {
            string tableName = string.Empty;
            if (SensorType == "U" && IsExtended != false)
            {
                tableName = "tbl_tran_measur_ultraextended";
            }
            if ((SensorType == "U" && IsExtended == false))
            {
                tableName = "tbl_tran_measur_ultrabasic";
            }
            if ((SensorType == "A" & IsExtended != false))
            {
                tableName = "tbl_tran_measur_acceleroextended";
            }
            if ((SensorType == "A" && IsExtended == false))
            {
                tableName = "tbl_tran_measur_accelerobasic";
            }
            if ((SensorType == "C" && IsExtended != false))
            {
                tableName = "tbl_tran_measur_acousticextended";
            }
            if ((SensorType == "C" && IsExtended == false))
            {
             tableName = "tbl_tran_measur_acousticbasic";
            }
            if ((SensorType == "R" && IsExtended == false))
            {
                tableName = "tbl_tran_measur_rpmbasic";
            }
            if ((SensorType == "T" && IsExtended == false))
            {
                tableName = "tbl_tran_measur_tempbasic";
            }
            if ((SensorType == "M" && IsExtended != false))
            {
                tableName = "tbl_tran_measur_massflowextended";
            }
            if ((SensorType == "M" && IsExtended == false))
            {
                tableName = "tbl_tran_measur_massflowbasic";
            }
            if ((SensorType == "H" && IsExtended == false))
            {
                tableName = "tbl_tran_measur_humiditybasic";
            }
            if ((SensorType == "G" && IsExtended == false))
            {
                tableName = "tbl_tran_measur_gasbasic";
            }
            return tableName;
        }
        #endregion
        #region Method To Populate The Missed Measurements
        private void ShowReport()
        {
            // Reassigned for each node, because each MeasurementBusinessLogic is constructed for a
            // single node ID.
            Measurement.MeasurementBusinessLogic _MeasurementManager = null;
            // Due dates are added with the current culture's calendar, so hour, day, week and
            // month arithmetic follows that calendar.
            CultureInfo _CultureInfo = CultureInfo.CurrentCulture;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Cleared first so that running the report twice does not append the same nodes a
                // second time.
                MisList.Clear();
                List<Node.MeasurementNode> _MeasNodeList = _NodeManager.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));

                for (int ndIDX = 0; ndIDX < _MeasNodeList.Count; ndIDX++)
                {
                    _MeasurementManager = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(_MeasNodeList[ndIDX].NodeID));
                    // A node with no stored measurement is always listed. Its date and delay
                    // columns hold fixed localized texts instead of computed values.
                    if (!_MeasurementManager.IsMeasurementAvailable())
                    {
                        MesMissed _Missed = new MesMissed();
                        _Missed.NodeID = Convert.ToInt32(_MeasNodeList[ndIDX].NodeID);
                        _Missed.PointPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_MeasNodeList[ndIDX].NodeID),false);
                        _Missed.LastMeasureDate = _ResManager.GetString("String54",BLShared.CurrentUICulture );
                        _Missed.Delay = _ResManager.GetString("String55", BLShared.CurrentUICulture);
                        _Missed.NodeName = _MeasNodeList[ndIDX].NodeName;
                        _Missed.SensorName = _MeasNodeList[ndIDX].CategoryDetail.CategorySensor.SensorName;
                        MisList.Add(_Missed);
                    }
                    else
                    {
                        // Stays at DateTime.MinValue when the interval type matches no case, such
                        // as None, which is the CategoryDetail default. The check below then
                        // always lists such a node as missed.
                        DateTime NextMeasureDate = DateTime.MinValue;
                        switch (_MeasNodeList[ndIDX].CategoryDetail.IntervelType)
                        {
                            case Node.NodeBusinessLogic.CategoryIntervels.Hour:
                                // Example: a last measurement at 1 March 08:00 with interval 6 and
                                // type Hour gives a due time of 14:00 the same day. A null
                                // CategoryIntervel goes through Convert.ToInt32(object) and
                                // becomes 0, which makes the due time equal to the last
                                // measurement.
                                NextMeasureDate = _CultureInfo.Calendar.AddHours(_MeasurementManager.RetrieveLastMeasurementDateTime(), Convert.ToInt32(_MeasNodeList[ndIDX].CategoryDetail.CategoryIntervel));
                                break;
                            case Node.NodeBusinessLogic.CategoryIntervels.Day:
                                NextMeasureDate = _CultureInfo.Calendar.AddDays(_MeasurementManager.RetrieveLastMeasurementDateTime(), Convert.ToInt32(_MeasNodeList[ndIDX].CategoryDetail.CategoryIntervel));
                                break;
                            case Node.NodeBusinessLogic.CategoryIntervels.Week:
                                NextMeasureDate = _CultureInfo.Calendar.AddWeeks(_MeasurementManager.RetrieveLastMeasurementDateTime(), Convert.ToInt32(_MeasNodeList[ndIDX].CategoryDetail.CategoryIntervel));
                                break;
                            case Node.NodeBusinessLogic.CategoryIntervels.Month:
                                NextMeasureDate = _CultureInfo.Calendar.AddMonths(_MeasurementManager.RetrieveLastMeasurementDateTime(), Convert.ToInt32(_MeasNodeList[ndIDX].CategoryDetail.CategoryIntervel));
                                break;
                            default:
                                break;

                        }
                        // A node is overdue once its due date lies strictly before the current
                        // local time. A due date equal to now is not listed yet.
                        if (NextMeasureDate < DateTime.Now)
                        {
                            MesMissed _Missed = new MesMissed();
                            _Missed.NodeID = Convert.ToInt32(_MeasNodeList[ndIDX].NodeID);
                            _Missed.PointPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_MeasNodeList[ndIDX].NodeID),false);
                            // The last measurement is read again here rather than reused from the
                            // switch. The date column uses PCCulture's short date pattern.
                            DateTime dtLastMeasure = _MeasurementManager.RetrieveLastMeasurementDateTime();
                            _Missed.LastMeasureDate = string.Format(BLShared.PCCulture, "{0:d}", dtLastMeasure);
                            // The delay counts whole days since the last measurement, truncated,
                            // not days since the due date. For example, a gap of 10 days 23 hours
                            // gives "10" followed by the localized unit text.
                            _Missed.Delay = (DateTime.Now.Subtract(dtLastMeasure).Days).ToString() + " " +_ResManager.GetString("String56", BLShared.CurrentUICulture); 
                            _Missed.NodeName = _MeasNodeList[ndIDX].NodeName;
                            _Missed.SensorName = _MeasNodeList[ndIDX].CategoryDetail.CategorySensor.SensorName;
                            MisList.Add(_Missed);
                        }
                    }
                }
                // Output runs only after the whole list is built. If the save dialog is cancelled,
                // the built list simply stays in MisList.
                CreateMissedList();
                Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                // Restores the normal cursor before rethrowing, so a failure does not leave the
                // wait cursor showing.
                Cursor = Cursors.Default;
                throw e;
            }
        }
        #endregion
        #region Create The Missed Measurement List
        /// <summary>
        /// Branches are tested in the order XML, text, clipboard, report, and the first three
        /// return after producing their output. The options sit in one group box, so only one is
        /// checked; the report option is checked by default.
        /// </summary>
        private void CreateMissedList()
        {
            string strTotalArgument = string.Empty;
            if (this.optXML.Checked == true)
            {
                SaveFileDialog.DefaultExt = "xml";
                // FileName is reset before the dialog opens, so a cancel leaves it empty and the
                // check below skips writing. Without the reset, a previous file name would be
                // reused.
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = "Xml File|*.xml|All Files|*.*";
                SaveFileDialog.ShowDialog();
                if (SaveFileDialog.FileName == string.Empty)
                    return;
                strTotalArgument = SaveFileDialog.FileName;

                // The serializer is built for List<MesMissed>, which matches the type of MisList.
                System.Xml.Serialization.XmlSerializer _XMLSer = new System.Xml.Serialization.XmlSerializer(typeof(List<MesMissed>));
                // A file that already exists at the chosen path is overwritten.
                TextWriter _TxtWriter = new StreamWriter(strTotalArgument);
                _XMLSer.Serialize(_TxtWriter, MisList);
                _TxtWriter.Close();

                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + strTotalArgument + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }
            if (this.optText.Checked == true)
            {
                SaveFileDialog.DefaultExt = "txt";
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = "Text File|*.txt|All Files|*.*";
                SaveFileDialog.ShowDialog();
                if (SaveFileDialog.FileName == string.Empty)
                    return;
                strTotalArgument = SaveFileDialog.FileName;
                TextWriter _TxtWriter = new StreamWriter(strTotalArgument);
                // The header gives the current database's full path and then today's date. In the
                // fixed dd/MM/yyyy pattern the slash becomes the current culture's date separator,
                // whereas entry dates use PCCulture's short date pattern.
                _TxtWriter.WriteLine(_ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n");
                _TxtWriter.WriteLine(_ResManager.GetString("String16", BLShared.CurrentUICulture) + DateTime.Today.ToString("dd/MM/yyyy") + "\r\n");
              
                // Each entry is the point path on one line, then the name, last date and delay
                // separated by tabs. The text already ends with a line break and WriteLine adds
                // another, so entries in the file are separated by blank lines.
                for (int index = 0; index < MisList.Count; index++)
                {
                    string Argument = string.Empty;
                    Argument = MisList[index].PointPath + "\r\n";
                    Argument += MisList[index].NodeName + "\t" + MisList[index].LastMeasureDate + "\t" + MisList[index].Delay + "\r\n";
                    _TxtWriter.WriteLine(Argument);
                }
                _TxtWriter.Close();
                MessageBox.Show(_ResManager.GetString("String13",BLShared.CurrentUICulture) + strTotalArgument + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }
            if (this.optClipboard.Checked == true)
            {
                string TotalArgument = string.Empty;
                // Builds the same header and entries as the text branch, but in one string without
                // the extra WriteLine breaks, so entries here have no blank lines between them.
                TotalArgument = _ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n";
                TotalArgument += _ResManager.GetString("String16", BLShared.CurrentUICulture) + DateTime.Today.ToString("dd/MM/yyyy") + "\r\n";
                for (int index = 0; index < MisList.Count; index++)
                {
                    string Argument = string.Empty;
                    Argument = MisList[index].PointPath + "\r\n";
                    Argument += MisList[index].NodeName + "\t" + MisList[index].LastMeasureDate + "\t" + MisList[index].Delay + "\r\n";
                    TotalArgument = TotalArgument + Argument;
                }
                // Places the string on the clipboard as plain text. The confirmation uses
                // different message keys from the file branches.
                Clipboard.SetData(DataFormats.Text, TotalArgument);
                MessageBox.Show(_ResManager.GetString("String29", BLShared.CurrentUICulture), _ResManager.GetString("String30", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.optReport.Checked == true)
            {
                SystemConfig.SysConfigBusinessLogic _SysConfigManager = new SystemConfig.SysConfigBusinessLogic();
                // Only A4 and Letter produce a report. Any other stored size shows nothing and
                // gives no message.
                SystemConfig.SysConfigBusinessLogic.PaperSizes _PaperSize = (SystemConfig.SysConfigBusinessLogic.PaperSizes)Convert.ToInt32(_SysConfigManager.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));
                // The database node supplies the name used in the DbName parameter.
                Node.DatabaseNode _DatabaseNode = _NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
                if (_PaperSize == SystemConfig.SysConfigBusinessLogic.PaperSizes.A4)
                {
                    rptMesMissed _rptMissed = new rptMesMissed();
                    // The report reads MisList directly, so the list must already hold this run's
                    // entries.
                    _rptMissed.SetDataSource(MisList);

                    // Header parameters: a fixed company text, the database name, the current
                    // user, today's date in PCCulture's short pattern, and localized captions for
                    // the title and each column.
                    _rptMissed.SetParameterValue("CompanyName","MINENOR");
                    _rptMissed.SetParameterValue("DbName", _ResManager.GetString("String15", BLShared.CurrentUICulture) + _DatabaseNode.NodeName);
                    _rptMissed.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    _rptMissed.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", System.DateTime.Now));
                    _rptMissed.SetParameterValue("reptitle", _ResManager.GetString("String57", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("repdate", _ResManager.GetString("String50", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("catname", _ResManager.GetString("String58", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("lastmeasure", _ResManager.GetString("String59", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("delay", _ResManager.GetString("String60", BLShared.CurrentUICulture));

                    // The viewer is shown modeless, so this form stays usable and each further run
                    // opens another viewer.
                    Reports.frmReportViewer _frmReport = new Reports.frmReportViewer();
                    _frmReport.ReportViewer.ReportSource = _rptMissed;
                    _frmReport.Show();
                }
                else if (_PaperSize == SystemConfig.SysConfigBusinessLogic.PaperSizes.Letter)
                {
                    // Letter-size layout. Its parameter names and values match the A4 branch
                    // exactly, so a change to one branch has to be made in both.
                    rptMesMissed_Letter _rptMissed = new rptMesMissed_Letter();
                    _rptMissed.SetDataSource(MisList);

                    _rptMissed.SetParameterValue("CompanyName","MINENOR");
                    _rptMissed.SetParameterValue("DbName", _ResManager.GetString("String15", BLShared.CurrentUICulture) + _DatabaseNode.NodeName);
                    _rptMissed.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    _rptMissed.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", System.DateTime.Now));
                    _rptMissed.SetParameterValue("reptitle", _ResManager.GetString("String57", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("repdate", _ResManager.GetString("String50", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("catname", _ResManager.GetString("String58", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("lastmeasure", _ResManager.GetString("String59", BLShared.CurrentUICulture));
                    _rptMissed.SetParameterValue("delay", _ResManager.GetString("String60", BLShared.CurrentUICulture));                  

                    RentaZo.Reports.frmReportViewer _frmReport = new RentaZo.Reports.frmReportViewer();
                    _frmReport.ReportViewer.ReportSource = _rptMissed;
                    _frmReport.Show();
                }
            }
        }
        #endregion
        #region Events Of Form
        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the whole build-and-output path. Exceptions from ShowReport propagate out of this
        /// handler.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            ShowReport();
        }
        #endregion
        #region Form Numeric Shortcuts

        /// <summary>
        /// The form has KeyPreview enabled, so these keys are seen before the focused control
        /// handles them. Return runs the same path as the OK button, and Escape does the same as
        /// Close.
        /// </summary>
        private void frmMissedMeasure_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.KeyCode == Keys.Escape))
                {
                    this.Close();
                }
                else if ((e.KeyCode == Keys.Return))
                {
                    this.ShowReport();
                }
            }
            catch (Exception ex)
            {
                // Errors are rethrown as GARRALIAException carrying the form name and this handler.
                throw new GARRALIAException(ex.Message, this.Name, "frmMissedMeasure_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        #endregion Form Numeric Shortcuts
    }
}
