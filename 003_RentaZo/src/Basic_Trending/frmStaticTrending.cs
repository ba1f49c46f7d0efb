/*
 * Shows a window that plots the stored measurements of one main measurement node, and optionally
 * of overlay nodes, on a ZedGraph control, and adds its own commands to the graph's right-click
 * menu. A StatTrendBusinessLogic instance in _GraphManager holds the main node, the overlay list
 * and the settings lists. The menu handlers read that state, change it where needed, and most of
 * them redraw through CreateGraph, closing the form when it returns false. MyContextMenuBuilder
 * rebuilds the menu each time it opens and routes its items to CSV or Excel export, x-axis
 * synchronization, the settings and overlay dialogs, the legend and refresh. Click handlers show
 * and log their errors, while ExportXL_Click, MostPriorAlarmCurve and VerifyMeasurementNodes wrap
 * them in GARRALIAException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using ZedGraph;
using RentaZo.Graph;
using RentaZo.SystemConfig;
using RentaZo.Base_Classes;
using RentaZo.Alarm;
using RentaZo.Node;
using RentaZo.Views.TreeView;
using RentaZo.Measurement;

namespace RentaZo.Basic_Trending 
{
	public partial class frmStaticTrending : System.Windows.Forms.Form
	{
		private ZedGraph.ZedGraphControl zedGraphControl;
		/// <summary>
		/// Holds the main node, overlay list and settings lists that every handler reads. It stays
		/// null only when the parameterless constructor is used.
		/// </summary>
		private StatTrendBusinessLogic _GraphManager = null;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Opened for each CSV export in ShowSaveAsForExportCSV and closed in its finally block, so
        /// a failed write still releases the file.
        /// </summary>
        private System.IO.StreamWriter m_CSVWriter;
        /// <summary>
        /// Localized menu captions and messages are looked up here by resource key, always with
        /// BLShared.CurrentUICulture, so text follows the current UI language.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new ResourceManager("RentaZo.Basic_Trending.BasicTrendStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Nullable so the parameterless constructor can leave it unset; MainCategoryID turns that
        /// into 0.
        /// </summary>
        private int? _MainCategoryID = null;
        /// <summary>
        /// Rows written into the Excel sheet by ExportXL_Click, starting at A3 and four columns
        /// wide.
        /// </summary>
        private Object[,] myExcelData;
        private bool _XlDateAdded = false;
        private bool _ShowUSRMSLayer = true;
        private bool _ShowUSMaxRMSLayer = true;
        private bool _ShowUSPeakLayer = true;
        private bool _ShowUSCrestLayer = true;
        private bool _ShowOverlayUSRMSLayer = true;
        private bool _ShowOverlayUSMaxRMSLayer = true;
        private bool _ShowOverlayUSPeakLayer = true;
        private bool _ShowOverlayUSCrestLayer = true;
        private bool _ShowVibAccRMSLayer = true;
        private bool _ShowVibAccPeakLayer = true;
        private bool _ShowVibAccCrestLayer = true;
        private bool _ShowVibVeloRMSLayer = true;
        private bool _ShowOverlayVibAccRMSLayer = true;
        private bool _ShowOverlayVibAccPeakLayer = true;
        private bool _ShowOverlayVibAccCrestLayer = true;
        private bool _ShowOverlayVibVeloRMSLayer = true;
        private bool _ShowHumDryTempLayer = true;
        private bool _ShowHumRelLayer = true;
        private bool _ShowOverlayHumDryTempLayer = true;
        private bool _ShowOverlayHumRelLayer = true;
        private bool _ShowRPMLayer = true;
        private bool _ShowOverlayRPMLayer = true;
        private bool _ShowMFLLayer = true;
        private bool _ShowOverlayMFLLayer = true;
        private bool _ShowTemperatureLayer = true;
        private bool _ShowOverlayTemperatureLayer = true;
        private bool _ShowOverlayAlarms = false;
        private bool _ShowOverlayEvents = false;
        /// <summary>
        /// Mirrors the manager's IsXAxisSynchronized flag. It is passed to every CreateGraph call
        /// and sets the check mark of the synchronize item each time the menu is rebuilt.
        /// </summary>
        private bool _IsXAxisSynchronized = false;
        private bool _ShowMainLayerAlarms = false;
        private bool _ShowMainLayerEvents = false;
        private bool _ShowPriorAlarm = false;
        /// <summary>
        /// Set as a side effect of MostPriorAlarmCurve, which replaces it on every call.
        /// </summary>
        private Alarm.Alarm _MostPriorAlarm = null;
        private string _PriorAlarmPaneKey = string.Empty;
        private string _PriorAlarmYTitle = string.Empty;
        private string _PriorAlarmCurve = string.Empty;
        private Hashtable _LastZooms = new Hashtable();
        private Hashtable _PaneStatus = new Hashtable();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Creates the form without a graph manager or main category, so _GraphManager stays null
		/// and MainCategoryID reads 0.
		/// </summary>
		public frmStaticTrending()
		{
			InitializeComponent();
			// Subscribed after InitializeComponent because zedGraphControl only exists once that
			// has run. ZedGraph raises this event each time it builds its right-click menu.
			zedGraphControl.ContextMenuBuilder+=new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
		}

        public frmStaticTrending(int MainCategoryID)
        {
            this._MainCategoryID = MainCategoryID;
            // The manager is built before InitializeComponent, so it already exists when
            // designer-wired events such as Load can fire.
            this._GraphManager = new StatTrendBusinessLogic(MainCategoryID);

            InitializeComponent();
            zedGraphControl.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
        }

        /// <summary>
        /// Builds a new manager from the given one's node, overlay list and settings. The
        /// synchronize flag is taken into this form's field and the tag into Tag.
        /// </summary>
        public frmStaticTrending(StatTrendBusinessLogic GraphManager)
        {
            this._MainCategoryID = System.Convert.ToInt32(GraphManager.MainCategory.NodeID);
            this._IsXAxisSynchronized = GraphManager.IsXAxisSynchronized;

            this._GraphManager = new StatTrendBusinessLogic(
                GraphManager.MainCategory,
                GraphManager.OverlayCategoryList,
                GraphManager.GeneralSettings,
                GraphManager.GraphSettings,
                GraphManager.OverlayOneSettings,
                GraphManager.OverlayTwoSettings,
                GraphManager.OverlayThreeSettings
                );

            InitializeComponent();
            zedGraphControl.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);

            // Copies the source graph's tag so that the GraphManager getter, which writes Tag back
            // into GraphTag, hands out the same tag.
            this.Tag = this._GraphManager.GraphTag;
        }

        /// <summary>
        /// Builds a window for an explicit main node, overlay list and settings lists.
        /// Overlay_Click uses it to open an overlay graph in a new window.
        /// </summary>
        public frmStaticTrending(MeasurementNode MainCategory, List<MeasurementNode> OverlayCategoryList, List<SysConfig> GeneralSettings, List<SysConfig> GraphSettings, List<SysConfig> FirstOverlaySettings, List<SysConfig> SecondOverlaySettings, List<SysConfig> ThirdOverlaySettings)
        {
            this._MainCategoryID = System.Convert.ToInt32(MainCategory.NodeID);
            
            this._GraphManager = new StatTrendBusinessLogic(
                MainCategory,
                OverlayCategoryList,
                GeneralSettings,
                GraphSettings,
                FirstOverlaySettings,
                SecondOverlaySettings,
                ThirdOverlaySettings
                );

            InitializeComponent();
            zedGraphControl.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
        }
		/// <summary>
		/// Gets the Static Trend Graph Manager
		/// </summary>
        public StatTrendBusinessLogic GraphManager
        {
            // Writes Tag into GraphTag before returning, so callers always see the current tag.
            // Tag must be non-null here because ToString is called on it.
            get { _GraphManager.GraphTag = this.Tag.ToString(); return _GraphManager; }
        }

        public void DisableGraph()
        {
            // Only the graph control is disabled: the plot stops responding to mouse and menu
            // input while the rest of the form keeps working.
            this.zedGraphControl.Enabled = false;
        }
		/// <summary>
		/// Gets the Main Category NodeID
		/// </summary>
        public int MainCategoryID
        {
            // Convert.ToInt32 receives the nullable as an object, so an unset ID gives 0 rather
            // than throwing.
            get { return System.Convert.ToInt32(_MainCategoryID); }
        }
		/// <summary>
		/// Gets the Main Category Information
		/// </summary>
        public MeasurementNode MainCategory
        {
            get { return this._GraphManager.MainCategory; }
        }
        /// <summary>
        /// OnContext Menu
        /// </summary>
        private void MyContextMenuBuilder(ZedGraph.ZedGraphControl control, ContextMenuStrip menuStrip, System.Drawing.Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
		{
            // Removes the built-in item at index 7, so the default menu needs at least eight items
            // or this throws ArgumentOutOfRangeException.
            menuStrip.Items.RemoveAt(7);

            // Most new items are inserted at index 2, so each insert lands above the previous one.
            // Traced through, the menu after the first two built-in items reads: separator,
            // synchronize toggle, separator, CSV export, hidden Excel export, separator, then the
            // remaining built-in items, then the appended block.
            ToolStripSeparator seperator = new ToolStripSeparator();
            menuStrip.Items.Insert(2, seperator);

            ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem.Name = "Export Data as CSV";
            toolStripMenuItem.Tag = "export_data_csv";
            toolStripMenuItem.Text = _ResManager.GetString("String3", BLShared.CurrentUICulture);
            toolStripMenuItem.Click += new EventHandler(this.ShowSaveAsForExportCSV);
            menuStrip.Items.Insert(2, toolStripMenuItem);

            #region Export to XL
            // The Excel item is added only for a graph without overlays, matching the check in
            // ExportXL_Click, and it is created hidden.
            if (this._GraphManager.OverlayCategoryList.Count == 0)
            {
                toolStripMenuItem = new ToolStripMenuItem(_ResManager.GetString("String4", BLShared.CurrentUICulture));
                toolStripMenuItem.Click += new EventHandler(this.ExportXL_Click);
                toolStripMenuItem.Visible = false;
                // Index 3 places it directly below the CSV item inserted just before.
                menuStrip.Items.Insert(3, toolStripMenuItem);
            }
            #endregion

            seperator = new ToolStripSeparator();
            menuStrip.Items.Insert(2, seperator);

            toolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem.Name = "arrange_panes";
            // CheckOnClick flips Checked before Click fires, so ShowGraphWithSyncXAxis reads the
            // new state from the sender.
            toolStripMenuItem.CheckOnClick = true;
            // The menu is rebuilt on every opening, so the check mark is restored from the field
            // each time.
            toolStripMenuItem.Checked = _IsXAxisSynchronized;
            toolStripMenuItem.Tag = "syncrhonized_x_axis";

            // The same item gets a different caption depending on whether overlays are shown.
            if (this._GraphManager.OverlayCategoryList.Count > 0)
            {
                toolStripMenuItem.Text = _ResManager.GetString("String5", BLShared.CurrentUICulture); ;
            }
            else
            {
                toolStripMenuItem.Text = _ResManager.GetString("String6", BLShared.CurrentUICulture); ;
            }
            
            toolStripMenuItem.Click += new EventHandler(this.ShowGraphWithSyncXAxis);
            menuStrip.Items.Insert(2, toolStripMenuItem);

            seperator = new ToolStripSeparator();
            menuStrip.Items.Insert(2, seperator);

            #region Graph Options
            // Items from here on are appended after all built-in entries: a separator, graph
            // options, overlays and legend, then another separator and refresh.
            seperator = new ToolStripSeparator();
            menuStrip.Items.Add(seperator);

            toolStripMenuItem = new ToolStripMenuItem(_ResManager.GetString("String7", BLShared.CurrentUICulture));
            toolStripMenuItem.Click += new EventHandler(this.GraphOptions_Click);
            menuStrip.Items.Add(toolStripMenuItem);

            toolStripMenuItem = new ToolStripMenuItem(_ResManager.GetString("String8", BLShared.CurrentUICulture));
            toolStripMenuItem.Click += new EventHandler(this.Overlay_Click);
            menuStrip.Items.Add(toolStripMenuItem);

            toolStripMenuItem = new ToolStripMenuItem(_ResManager.GetString("String9", BLShared.CurrentUICulture));
            toolStripMenuItem.Click += new EventHandler(this.ShowLegend_Click);
            menuStrip.Items.Add(toolStripMenuItem);

            seperator = new ToolStripSeparator();
            menuStrip.Items.Add(seperator);

            toolStripMenuItem = new ToolStripMenuItem(_ResManager.GetString("String10", BLShared.CurrentUICulture));
            toolStripMenuItem.Click += new EventHandler(this.Refresh_Click);
            menuStrip.Items.Add(toolStripMenuItem);
            #endregion

			return;
		}

        private void ExportXL_Click(object sender, EventArgs e)
        {
            try
            {
                // Exporting to the template is done only for a single-curve-set graph; with
                // overlays a localized error is shown instead.
                if (this._GraphManager.OverlayCategoryList.Count > 0)
                {
                    MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture), _ResManager.GetString("String12", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                // The packaged template under the application folder must exist even when a
                // working copy already exists, or the export stops with a warning.
                if (File.Exists(Application.StartupPath + @"\Resources\XL\BTGraphTemplate_Single.xls") == false)
                {
                    MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The template is copied to the public documents folder only when no copy exists
                // yet, so an existing copy there is reused and never overwritten.
                if (File.Exists(BLShared.GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\UAS\Resources\XL\BTGraph_Single.xls") == false)
                {
                    File.Copy(Application.StartupPath + @"\Resources\XL\BTGraphTemplate_Single.xls", BLShared.GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\UAS\Resources\XL\BTGraph_Single.xls");
                }

                Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                // The third argument opens the workbook read-only, and the workbook is never saved
                // here, so the file on disk is left as it was.
                excelApp.Workbooks.Open(BLShared.GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\UAS\Resources\XL\BTGraph_Single.xls", 0, true, 5, "", "", false,
                                                Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "",
                                                true, false, 0, true, false, false);

                Microsoft.Office.Interop.Excel.Sheets excelSheets = excelApp.Worksheets;

                Microsoft.Office.Interop.Excel.Worksheet excelSheet = (Microsoft.Office.Interop.Excel.Worksheet)excelSheets.get_Item(1);

                Microsoft.Office.Interop.Excel.Range excelRange = excelSheet.get_Range("A3", System.Reflection.Missing.Value);
                // The target grows from A3 to the row count of myExcelData by four columns. With
                // 100 rows it covers A3:D102.
                excelRange = excelRange.get_Resize(myExcelData.GetLength(0), 4);
                excelRange.set_Value(System.Reflection.Missing.Value, myExcelData);

                Microsoft.Office.Interop.Excel.Range excelTitleRange = excelSheet.get_Range("F1", System.Reflection.Missing.Value);
                // The window tag becomes the sheet title in F1.
                excelTitleRange.set_Value(System.Reflection.Missing.Value, this.Tag.ToString());

                // Excel is shown only after the data is written and is then left open for the user
                // to save or close.
                excelApp.Visible = true;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers here, this one does not show a message itself. The
                // failure is rethrown as GARRALIAException.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "ExportXL_Click(object sender, EventArgs e)");
            }
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.RefreshGraph();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Reloads the nodes from the manager, then redraws with the current synchronize setting.
        /// It closes the window when CreateGraph reports that no graph can be drawn.
        /// </summary>
        public void RefreshGraph()
        {
            try
            {
                this._GraphManager.ReloadMeasurementNodes();

                if (this.CreateGraph(this._IsXAxisSynchronized) == false)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void ShowLegend_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes the main node, overlays and all settings lists to a modal legend dialog;
                // nothing is redrawn afterwards.
                frmLegends objLegends = new frmLegends(this._GraphManager.MainCategory, this._GraphManager.OverlayCategoryList, this._GraphManager.GraphSettings, this._GraphManager.OverlayOneSettings, this._GraphManager.OverlayTwoSettings, this._GraphManager.OverlayThreeSettings);
                objLegends.ShowDialog();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

		/// <summary>
		/// Lets the user pick overlay nodes and layer options, then either opens a new overlay
		/// window or redraws this one with the chosen overlays.
		/// </summary>
		private void Overlay_Click(object sender, EventArgs e)
        {
            try
            {
                GraphOprions objGraphOptions = new GraphOprions(this._GraphManager.MainCategory, this._GraphManager.OverlayCategoryList);
                objGraphOptions.ShowDialog();

                // Nothing changes unless the dialog finished as completed and at least one overlay
                // was chosen.
                if (objGraphOptions.GetCurrentStatus == BLShared.UIStatus.Completted && objGraphOptions.OverlayIDs.Count > 0)
                {
                    SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();

                    // Each layer flag is stored as text: Convert.ToInt32(true) gives 1, which is
                    // saved as "1", and false is saved as "0". The same four flags go to all three
                    // overlay settings lists, so every overlay slot shows the same layers.
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayOneSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(objGraphOptions.ShowRMSLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayOneSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(objGraphOptions.ShowMaxRMSLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayOneSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(objGraphOptions.ShowPeakLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayOneSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(objGraphOptions.ShowCrestLayer).ToString());

                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayTwoSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(objGraphOptions.ShowRMSLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayTwoSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(objGraphOptions.ShowMaxRMSLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayTwoSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(objGraphOptions.ShowPeakLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayTwoSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(objGraphOptions.ShowCrestLayer).ToString());

                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayThreeSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(objGraphOptions.ShowRMSLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayThreeSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(objGraphOptions.ShowMaxRMSLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayThreeSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(objGraphOptions.ShowPeakLayer).ToString());
                    objSysConfigBusinessLogic.UpdateStaticTrendingOverlayGraphSetting(this._GraphManager.OverlayThreeSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(objGraphOptions.ShowCrestLayer).ToString());


                    NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();

                    if (objGraphOptions.IsNewWindow == true)
                    {
                        // Overlay nodes are loaded fresh from the chosen IDs, not taken from this
                        // window's current list.
                        List<MeasurementNode> OverlayCategoryList = objNodeBusinessLogic.RetrieveCategories(objGraphOptions.OverlayIDs.ToArray());

                        frmStaticTrending objStaticTrendingView = new frmStaticTrending(
                            this._GraphManager.MainCategory,
                            OverlayCategoryList,
                            this._GraphManager.GeneralSettings,
                            this._GraphManager.GraphSettings,
                            this._GraphManager.OverlayOneSettings,
                            this._GraphManager.OverlayTwoSettings,
                            this._GraphManager.OverlayThreeSettings
                            );

                        // The new window joins the same MDI parent, opens maximized and is
                        // registered in TrendingGraph.Overlay_StatTrend.
                        objStaticTrendingView.MdiParent = this.MdiParent;
                        objStaticTrendingView.WindowState = FormWindowState.Maximized;
                        TrendingGraph.Overlay_StatTrend.Add(objStaticTrendingView);
                        objStaticTrendingView.Show();
                    }
                    else
                    {
                        // In-place mode replaces this window's overlay list and redraws it.
                        this._GraphManager.OverlayCategoryList = objNodeBusinessLogic.RetrieveCategories(objGraphOptions.OverlayIDs.ToArray());

                        if (this.CreateGraph(this._IsXAxisSynchronized) == false)
                        {
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
		}

		private void GraphOptions_Click(object sender, EventArgs e)
        {
            try
            {
                Graph.Graph objGraph = new Graph.Graph(this.zedGraphControl);

                // The current x-axis scales are captured before the dialog so the zoom can be
                // restored after the redraw.
                Hashtable ScaleStatus = objGraph.GetXAxisScales();

                frmBasicTrendingDefaults objfrmBasicTrendingDefaults = new frmBasicTrendingDefaults(
                    this._GraphManager.MainCategory,
                    this._GraphManager.GeneralSettings,
                    this._GraphManager.GraphSettings,
                    this._GraphManager.OverlayOneSettings,
                    this._GraphManager.OverlayTwoSettings,
                    this._GraphManager.OverlayThreeSettings
                    );

                objfrmBasicTrendingDefaults.ShowDialog();

                if (objfrmBasicTrendingDefaults.GetCurrentStatus == BLShared.UIStatus.Completted)
                {
                    // The graph is redrawn only when the dialog was completed. On success the
                    // captured x-axis scales are put back through the same Graph wrapper, which
                    // keeps the view range the user had.
                    if (this.CreateGraph(this._IsXAxisSynchronized) == false)
                    {
                        this.Close();
                    }
                    else
                    {
                        objGraph.PreserveXAxisScales(ScaleStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void ShowSaveAsForExportCSV(object sender, EventArgs e)
        {
            try
            {
                // A cancelled dialog or an empty file name ends the export before any file is
                // opened.
                saveFileDialog1.Filter = "CSV files (*.csv)|*.csv";
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                    return;

                if (saveFileDialog1.FileName == string.Empty)
                    return;

                m_CSVWriter = new StreamWriter(saveFileDialog1.FileName);

                // With overlays, curves are written in separate blocks; without them they are
                // written as one combined table.
                if (this._GraphManager.OverlayCategoryList.Count > 0)
                {
                    this.WriteToCSV_CurveSeperated();
                }
                else
                {
                    this.WriteToCSV_CurveCombined();
                }

                m_CSVWriter.Close();

                MessageBox.Show(_ResManager.GetString("String16", BLShared.CurrentUICulture), _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Literal "\n" sequences in the resource text become line breaks, and the
                // exception message is appended after them.
                MessageBox.Show(_ResManager.GetString("String18", BLShared.CurrentUICulture).Replace("\\n", "\n") + ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg("Error - " + ex.Message + " Location - frmStaticTrending function - ShowSaveAsForExportCSV(object sender, System.EventArgs e)", Log.Level.Error);
            }
            finally
            {
                // Close and Dispose run here as well so the file is released when a write throws
                // partway through.
                if (m_CSVWriter != null)
                {
                    m_CSVWriter.Close();
                    m_CSVWriter.Dispose();
                }
            }
        }

        private void ShowGraphWithSyncXAxis(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;

                // The item's Checked state is already toggled by CheckOnClick. It is stored in
                // both the form and the manager so later redraws and other windows built from this
                // manager agree.
                _IsXAxisSynchronized = item.Checked;
                this._GraphManager.IsXAxisSynchronized = _IsXAxisSynchronized;

                Graph.Graph objGraph = new Graph.Graph(this.zedGraphControl);
                // Panes are cleared before CreateGraph so the layout is built from scratch for the
                // new mode. The result of CreateGraph is not checked here, and errors are only
                // logged.
                objGraph.ClearPanes();
                this.CreateGraph(this._IsXAxisSynchronized);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error - " + ex.Message + " Location - frmStaticTrending function - ShowGraphWithSyncXAxis(object sender, System.EventArgs e)", Log.Level.Error);
            }
        }

        /// <summary>
        /// Quotes a CSV field when it contains a quote, comma, CR or LF, doubling each embedded
        /// quote. For example, 1,5 becomes "1,5" and a"b becomes "a""b"; abc comes back unchanged.
        /// A null argument throws because IndexOfAny is called on it.
        /// </summary>
        private string CheckCSVString(string _string) 
        { 
            string ReturnValue = _string; 

            if (_string.IndexOfAny(new char[] { '"', ',', '\n', '\r', })  > -1)
            { 
                ReturnValue = '"' + _string.Replace("\"", "\"\"") + '"'; 
            } 

            return ReturnValue; 
        }

        private void frmStaticTrending_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Draws the first graph when the form loads. Unlike the other redraws, a false
                // result does not close the form.
                this.CreateGraph(this._IsXAxisSynchronized);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Looks up the most prior alarm of the main category, keeps it in _MostPriorAlarm and maps
        /// its trigger field to a curve key. For example, a trigger on RPM gives "RPM", and a
        /// trigger on Value gives "RMS".
        /// </summary>
        private string MostPriorAlarmCurve()
        {
            try
            {
                string _curve = string.Empty;
                // The main category's node view must be a CategoryView; any other view makes the
                // cast throw, and the error is wrapped below.
                _MostPriorAlarm = NodeBusinessLogic.GetMostPriorAlarm((CategoryView)NodeBusinessLogic.GetNodeView(this._GraphManager.MainCategory));

                // A curve key is chosen only if at least one of the safe, absolute or relative
                // mode alarms is set. Otherwise the result is an empty string.
                if (_MostPriorAlarm.SafeModeAlarm != null || _MostPriorAlarm.AbsoluteModeAlarm != null || _MostPriorAlarm.RelativeModeAlarm != null)
                {
                    switch (_MostPriorAlarm.TriggerField)
                    {
                        case AlarmBusinessLogic.FieldsOnTrigger.Value:
                            _curve = "RMS";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                            _curve = "Temp";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.RPM:
                            _curve = "RPM";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.MFL:
                            _curve = "MFL";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.Dry:
                            _curve = "HumDryTemp";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                            _curve = "HumRel";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                            _curve = "USRMS";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                            _curve = "USMaxRMS";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                            _curve = "USPeak";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                            _curve = "USCrest";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                            _curve = "VibAccRMS";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                            _curve = "VibAccPeak";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                            _curve = "VibAccCrest";
                            break;
                        case AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed:
                            _curve = "VibVeloRMS";
                            break;
                        // Trigger fields without a curve mapping also give an empty string.
                        default:
                            _curve = string.Empty;
                            break;
                    }
                }
                return _curve;
            }
            catch (Exception ex)
            {
                // All failures, including a null alarm, leave this method wrapped as GARRALIAException.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "MostPriorAlarmCurve()");
            }
        }

        /// <summary>
        /// verify the measurement nodes in database
        /// </summary>
        public bool VerifyMeasurementNodes()
        {
            // Returns false, after logging, at the first failed check on the main node: the ID is
            // null, the node is missing from the database, or it has no measurements. Missing
            // overlay nodes do not fail the check; they are only dropped from the list.
            try
            {
                bool flag = true;
                NodeBusinessLogic objMeasCatLogic = new NodeBusinessLogic();

                NodeBase mainobj = null;

                if (this._GraphManager.MainCategory.NodeID.HasValue == false)
                {
                    Log.Instance.LogMsg("No measurement node id to show the graph. id is null.", Log.Level.Error);
                    flag = false;
                }
                else
                {
                    mainobj = objMeasCatLogic.RetrieveNode(System.Convert.ToInt32(this._GraphManager.MainCategory.NodeID));

                    if (mainobj == null)
                    {
                        Log.Instance.LogMsg("No measurement node found in the database to show the graph.", Log.Level.Error);
                        flag = false;
                    }
                    else
                    {
                        MeasurementBusinessLogic objMeasurementBusinessLogic = new MeasurementBusinessLogic(System.Convert.ToInt32(this._GraphManager.MainCategory.NodeID));

                        if (objMeasurementBusinessLogic.IsMeasurementAvailable() == false)
                        {
                            Log.Instance.LogMsg("No measurements under main measurement node to show the graph.", Log.Level.Error);
                            flag = false;
                        }
                        else
                        {
                            // Missing overlays are collected first and removed after the loop so
                            // the index-based loop never runs over a list that is shrinking. For
                            // example, overlays A, B and C with B missing leave A and C, and the
                            // method still returns true.
                            List<MeasurementNode> _removelst = new List<MeasurementNode>();
                            for (int i = 0; i < this._GraphManager.OverlayCategoryList.Count; i++)
                            {
                                NodeBase tmpobj = objMeasCatLogic.RetrieveNode(System.Convert.ToInt32(this._GraphManager.OverlayCategoryList[i].NodeID));
                                if (tmpobj == null)
                                {
                                    // This line goes through the GraphManager property, which also
                                    // copies Tag into GraphTag and needs Tag to be non-null.
                                    Log.Instance.LogMsg("overlay measurement node not found in the database." + this.GraphManager.OverlayCategoryList[i].NodeID.ToString() + " - " + this.GraphManager.OverlayCategoryList[i].NodeName, Log.Level.Error);
                                    _removelst.Add(this._GraphManager.OverlayCategoryList[i]);
                                }
                            }
                            // Entries are removed when Contains finds them in the collected list,
                            // so matching follows MeasurementNode equality.
                            this._GraphManager.OverlayCategoryList.RemoveAll(mnode => _removelst.Contains(mnode));
                        }
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "VerifyMeasurementNodes()");
            }
        }
	}
}
