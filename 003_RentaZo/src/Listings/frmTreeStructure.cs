/*
 * Lets the user list measurement nodes either for the whole current database or below the node the
 * form was opened with, and send that list to an XML file, a tab-separated text file, the
 * clipboard or a printed report. Pressing OK or Enter runs ShowReport, which loads the nodes,
 * turns each into a NodeList holding its ID, name and full path, and stores them in ListNodes.
 * CreateList then reads ListNodes and the output radio buttons to produce the result. Scope and
 * output are both read from the radio buttons at the moment of each run.
 */
using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;
using RentaZo.Base_Classes;
using RentaZo.Node;
using RentaZo.Reports;
using RentaZo.SystemConfig;

namespace RentaZo.Listings
{
    public partial class frmTreeStructure : Form
    {
        /// <summary>
        /// Supplies the localized message and heading text; every lookup passes
        /// BLShared.CurrentUICulture.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.Listings.ListingStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Stays null when the parameterless constructor is used; the Load handler then disables
        /// the selected-node option.
        /// </summary>
        private int? _SelectedNodeID = null;
        NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Filled by ShowReport and read by CreateList, so CreateList only has current data after
        /// ShowReport has rebuilt it.
        /// </summary>
        List<NodeList> ListNodes = new List<NodeList>();

        public frmTreeStructure()
        {
            InitializeComponent();               
        }

        public frmTreeStructure(int SelectedNodeID)
        {
            _SelectedNodeID = SelectedNodeID;
            InitializeComponent();
        }

        private void frmTreeStructure_Load(object sender, EventArgs e)
        {
            if (_SelectedNodeID == null) optSelect.Enabled = false;
        }

        private void ShowReport()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Starts empty, so if neither scope button is checked, as at first opening,
                // ListNodes ends up empty and CreateList still writes headers or an empty report.
                List<MeasurementNode> Nodes = new List<MeasurementNode>();

                if (optEntireTree.Checked)
                {
                    // The current database ID is passed where the selected-node branch passes the
                    // node ID.
                    Nodes = _NodeManager.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));
                }

                else if (optSelect.Checked)
                {
                    // Returning here skips CreateList; the finally block still restores the
                    // cursor.
                    if (!_SelectedNodeID.HasValue)
                    {
                        MessageBox.Show( _ResManager.GetString("String69", BLShared.CurrentUICulture), _ResManager.GetString("String70", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    Nodes = _NodeManager.RetrieveAllCategories(Convert.ToInt32(_SelectedNodeID));
                }

                // Cleared on each run so that a second click does not append to the nodes from an
                // earlier one.
                ListNodes.Clear();

                for (int count = 0; count < Nodes.Count; count++)
                {
                    NodeList Node = new NodeList();
                    Node.NodeID = Convert.ToInt32(Nodes[count].NodeID);
                    Node.NodeName = Nodes[count].NodeName;
                    // One path lookup is made per node, so the cost grows with the number of nodes
                    // listed.
                    Node.NodePath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(Nodes[count].NodeID));
                    ListNodes.Add(Node);
                }

                CreateList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, including the early return and a thrown exception, so the
                // wait cursor is always reset.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Exactly one output branch runs, chosen by the checked option in the output group; the
        /// scope line in the text, clipboard and report outputs repeats the optSelect test.
        /// </summary>
        private void CreateList()
        {
            string FileName = string.Empty;

            if (optXML.Checked)
            {
                SaveFileDialog.DefaultExt = "xml";
                // Clearing the name first lets the check below detect a cancelled dialog, since
                // the ShowDialog result is not read; a cancel leaves the name empty and the method
                // returns before writing.
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = "Xml File|*.xml|All Files|*.*";

                SaveFileDialog.ShowDialog();

                if (SaveFileDialog.FileName == string.Empty) return;

                FileName = SaveFileDialog.FileName;

                // XmlSerializer writes the whole List<NodeList>, so NodeList must stay a public
                // type it can serialize.
                XmlSerializer serializer = new XmlSerializer(typeof(List<NodeList>));
                // StreamWriter with a path replaces any existing file of that name.
                TextWriter textWriter = new StreamWriter(FileName);
                serializer.Serialize(textWriter, ListNodes);
                textWriter.Close();

                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + FileName + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (optText.Checked)
            {
                SaveFileDialog.DefaultExt = "txt";
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = "Text File|*.txt|All Files|*.*";

                SaveFileDialog.ShowDialog();

                if (SaveFileDialog.FileName == string.Empty) return;

                FileName = SaveFileDialog.FileName;

                TextWriter textWriter = new StreamWriter(FileName);

                // WriteLine already ends the line, so the extra \r\n leaves a blank line after
                // each of the first two header lines.
                textWriter.WriteLine(_ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n");
                
                // When the scope is the whole tree, the scope line repeats the database path.
                if (optSelect.Checked)
                {
                    textWriter.WriteLine(_ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_SelectedNodeID)) + "\r\n");
                }

                else
                {
                    textWriter.WriteLine(_ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n");
                }

                // The column heading line uses five tabs, and each row below joins path and name
                // with two tabs; for a node with path P and name N the row reads P, two tabs, N.
                textWriter.WriteLine(_ResManager.GetString("String27", BLShared.CurrentUICulture) + "\t\t\t\t\t" + _ResManager.GetString("String72", BLShared.CurrentUICulture));

                for (int count = 0; count < ListNodes.Count; count++)
                {
                    string[] row ={ ListNodes[count].NodePath, ListNodes[count].NodeName };
                    string data = string.Join("\t\t", row);
                    textWriter.WriteLine(data);
                }

                textWriter.Close();

                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + FileName + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (optClipboard.Checked)
            {
                string ClipboardData = string.Empty;

                // Built line by line with an explicit \r\n after each line, so there are no blank
                // lines between header lines and a single tab separates path and name in each row.
                ClipboardData = _ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n";
                
                if (optSelect.Checked)
                {
                    ClipboardData = ClipboardData + _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_SelectedNodeID)) + "\r\n";
                }
                
                else
                {
                    ClipboardData = ClipboardData + _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n";
                }

                ClipboardData = ClipboardData + _ResManager.GetString("String27", BLShared.CurrentUICulture) + "\t\t\t\t\t" + _ResManager.GetString("String72", BLShared.CurrentUICulture) + "\r\n";

                for (int count = 0; count < ListNodes.Count; count++)
                {
                    string[] row ={ ListNodes[count].NodePath, ListNodes[count].NodeName };
                    string data = string.Join("\t", row);
                    ClipboardData = ClipboardData + data + "\r\n";
                }

                // Replaces whatever text the clipboard held; no file is written in this branch.
                Clipboard.SetData(DataFormats.Text, ClipboardData);

                MessageBox.Show(_ResManager.GetString("String29", BLShared.CurrentUICulture), _ResManager.GetString("String30", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (optReport.Checked)
            {
                SysConfigBusinessLogic ConfigManager = new SysConfigBusinessLogic();
                // The stored default is converted to an int and cast to PaperSizes; a value other
                // than A4 or Letter matches neither branch, so no report opens and no message is
                // shown.
                SysConfigBusinessLogic.PaperSizes PaperSize = (SysConfigBusinessLogic.PaperSizes)Convert.ToInt32(ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));

                if (PaperSize == SysConfigBusinessLogic.PaperSizes.A4)
                {
                    rptNodeList Report = new rptNodeList();
                    Report.SetDataSource(ListNodes);
                    Report.SetParameterValue("CompanyName", "MINENOR");
                    // Each parameter name must match one defined in the report.
                    Report.SetParameterValue("DbName", _ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)));

                    if (optSelect.Checked)
                    {
                        Report.SetParameterValue("SelectedNode", _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_SelectedNodeID)));
                    }

                    else
                    {
                        Report.SetParameterValue("SelectedNode", _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)));
                    }

                    Report.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    // Formats today's date as a short date in BLShared.PCCulture.
                    Report.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                    Report.SetParameterValue("reptitle", _ResManager.GetString("String73", BLShared.CurrentUICulture));
                    Report.SetParameterValue("repdate", _ResManager.GetString("String50", BLShared.CurrentUICulture));
                    Report.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    Report.SetParameterValue("measurement", _ResManager.GetString("String64", BLShared.CurrentUICulture));

                    frmReportViewer ViewerForm = new frmReportViewer();
                    ViewerForm.ReportViewer.ReportSource = Report;
                    // Show opens the viewer modeless, so this dialog stays open and usable.
                    ViewerForm.Show();
                }

                else if (PaperSize == SysConfigBusinessLogic.PaperSizes.Letter)
                {
                    // Same parameters and viewer as the A4 branch; only the report class differs.
                    rptNodeList_Letter Report = new rptNodeList_Letter();
                    Report.SetDataSource(ListNodes);
                    Report.SetParameterValue("CompanyName", "MINENOR");
                    Report.SetParameterValue("DbName", _ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)));

                    if (optSelect.Checked)
                    {
                        Report.SetParameterValue("SelectedNode", _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_SelectedNodeID)));
                    }

                    else
                    {
                        Report.SetParameterValue("SelectedNode", _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)));
                    }

                    Report.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    Report.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                    Report.SetParameterValue("reptitle", _ResManager.GetString("String73", BLShared.CurrentUICulture));
                    Report.SetParameterValue("repdate", _ResManager.GetString("String50", BLShared.CurrentUICulture));
                    Report.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    Report.SetParameterValue("measurement", _ResManager.GetString("String64", BLShared.CurrentUICulture));

                    frmReportViewer ViewerForm = new frmReportViewer();
                    ViewerForm.ReportViewer.ReportSource = Report;
                    ViewerForm.Show();
                }
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Exceptions from ShowReport reach the caller unwrapped here, unlike on the Enter key path
        /// below.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            ShowReport();
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape and Enter reach this handler before the focused
        /// control; Enter runs the same ShowReport as the OK button.
        /// </summary>
        private void frmTreeStructure_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }

                else if (e.KeyCode == Keys.Enter)
                {
                    ShowReport();
                }
            }
            catch (Exception ex)
            {
                // Only the message is carried into GARRALIAException, together with the form and method
                // names.
                throw new GARRALIAException(ex.Message, "frmTreeStructure", "frmTreeStructure_KeyDown(object sender, KeyEventArgs e)");
            }
        }
    }
}
