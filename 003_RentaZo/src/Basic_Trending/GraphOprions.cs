/*
 * Lets the user choose up to three other measurement categories to overlay on a main category's
 * graph, plus one plot layer and whether to open a new window. The constructor stores the main
 * category and the overlays already shown; Load fills the read-only main-category box, selects the
 * first plot entry, loads all categories of the current database and builds the checkable list.
 * Typing in the filter box, or toggling the loaded-only box, rebuilds that list. ApplySettings
 * copies the choices into fields, marks the status completed and closes, so the caller reads the
 * properties once the form is gone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RentaZo.Node;
using RentaZo.Base_Classes;
using System.Resources;
using System.Reflection;


namespace RentaZo.Basic_Trending
{
    /// <summary>
    /// Files contains code to overlay other graphs. It allow to select multiple graphs to be overlayed over.
    /// </summary>
    public partial class GraphOprions : Form
    {
       #region Variables

        /// <summary>
        /// Supplies the localized message and caption shown when too many overlays are checked.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.Basic_Trending.BasicTrendStrings", Assembly.GetExecutingAssembly());

        protected MeasurementNode _MainCategory;
        protected List<MeasurementNode> _OverlayCategories;
        NodeBusinessLogic _NodeManager = new NodeBusinessLogic();

        BLShared.UIStatus _CurrentStatus;
        
        /// <summary>
        /// Source for the overlay list: either every category in the database or only those already
        /// plotted, depending on the loaded-only box.
        /// </summary>
        List<MeasurementNode> _CategoryList;
        List<string> _OverlayIDs = new List<string>();

        bool _NewWindow;
      
        /// <summary>
        /// These flags are only ever set to true, so at most one is true after a single apply.
        /// </summary>
        bool _ShowRMSLayer, _ShowMaxRMSLayer, _ShowPeakLayer, _ShowCrestLayer;
        #endregion

        #region Constructor
        /// <summary>
        /// The status starts as None and becomes Completted only in ApplySettings, so closing with
        /// Escape or the close box leaves it None.
        /// </summary>
        public GraphOprions(MeasurementNode MainCategory, List<MeasurementNode> OverlayCategories)
        {
            _MainCategory = MainCategory;
            _OverlayCategories = OverlayCategories;
            _CurrentStatus = BLShared.UIStatus.None;

                InitializeComponent();
        }
        #endregion

        #region Properties
        public BLShared.UIStatus GetCurrentStatus
        {
            get
            { return _CurrentStatus; }
        }
        public bool IsNewWindow
        {
            get
            { return _NewWindow; }
        }
        public bool ShowRMSLayer
        {
            get { return _ShowRMSLayer; }
        }
        public bool ShowMaxRMSLayer
        {
            get { return _ShowMaxRMSLayer; }
        }
        public bool ShowPeakLayer
        {
            get { return _ShowPeakLayer; }
        }
        public bool ShowCrestLayer
        {
            get { return _ShowCrestLayer; }
        }
        public List<string> OverlayIDs 
        { 
            get { return _OverlayIDs; } 
        }
        #endregion

        #region Private Methods
        private void GraphOprions_Load(object sender, EventArgs e)
        {
            txtMainCategory.Text = _MainCategory.NodeName;
            cmdPlot.SelectedIndex = 0;

            //Retrieve available categories
            _CategoryList = _NodeManager.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID), false);
            fillLstOverlay(textBoxFilter.Text);
        }

        private void ApplySettings()
        {
            try
            {
                // A limit of three checked items; a fourth shows the message and keeps the form
                // open with nothing saved.
                if (lstOverlay.CheckedItems.Count > 3)
                {
                    MessageBox.Show(_ResManager.GetString("String23", BLShared.CurrentUICulture), _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                //Save graph setting
                _NewWindow = chkNewWindow.Checked;

                // The combo box is given three items in the designer, so indexes 0 to 2 pick the
                // RMS, max RMS or peak layer.
                if (cmdPlot.SelectedIndex == 0)
                    _ShowRMSLayer = true;
                else if (cmdPlot.SelectedIndex == 1)
                    _ShowMaxRMSLayer = true;
                else if (cmdPlot.SelectedIndex == 2)
                    _ShowPeakLayer = true;
                else if (cmdPlot.SelectedIndex == 3)
                    _ShowCrestLayer = true;

                //Save overlayed graph categories
                for (int i = 0; i < lstOverlay.CheckedItems.Count; i++)
                {
                    // Each item's Tag holds the node ID as a string, set in fillLstOverlay.
                    _OverlayIDs.Add(lstOverlay.CheckedItems[i].Tag.ToString());
                }

                _CurrentStatus = BLShared.UIStatus.Completted;
                this.Close();
            }
            catch (Exception ex)
            {
                // Wraps any error with this form's and method's names.
                throw new GARRALIAException(ex.Message, "GraphOprions", "ApplySettings()");
            }
        }

        private void cmdApplySetting_Click(object sender, EventArgs e)
        {
            try
            {
                ApplySettings();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GraphOprions", "cmdApplySetting_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Fill the Overlay List with Node categories that able to overlay
        /// </summary>
        /// <param name="textFilter"></param>
        private void fillLstOverlay(string textFilter)
        {
            // The list is rebuilt from scratch, so check marks come only from the overlay
            // categories passed to the constructor, not from earlier clicks.
            lstOverlay.Items.Clear();
            List<string> keywords = BLShared.GetFilterKeywords(textFilter);

            for (int i = 0; i < _CategoryList.Count; i++)
            {
                // Leaves out the main category itself and any extended node.
                if (_CategoryList[i].NodeID != _MainCategory.NodeID && !_CategoryList[i].IsExtended)
                {
                    bool known = true;
                    // An empty keyword list lets every remaining category through.
                    if (keywords.Count > 0)
                    {
                        for (int j = 0; j < keywords.Count; j++)
                        {
                            // Every keyword must appear in the full path; with two keywords, a
                            // path holding only one of them is dropped. String.Contains compares
                            // case-sensitively.
                            if (NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[i].NodeID), true).Contains(keywords[j]) == false)
                            {
                                known = false;
                                break;
                            }
                        }
                    }

                    if (known == true)
                    {
                        ListViewItem listItem = new ListViewItem();
                        listItem.Text = NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[i].NodeID), true);
                        listItem.Tag = _CategoryList[i].NodeID.ToString();

                        // Pre-checks a category that is already overlaid on the graph.
                        for (int j = 0; j < _OverlayCategories.Count; j++)
                        {
                            if (_OverlayCategories[j].NodeID == _CategoryList[i].NodeID)
                            {
                                listItem.Checked = true;
                            }
                        }
                        lstOverlay.Items.Add(listItem);
                    }
                }
            }
        }

        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            fillLstOverlay(textBoxFilter.Text);
        }

        private void tabOptions_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F opens the filter panel only while the first tab is selected; IndexOfKey looks
            // the tab up by its Name.
            if (e.KeyCode == Keys.F && e.Control == true && tabOptions.SelectedIndex == tabOptions.TabPages.IndexOfKey("tabPage1"))
            {
                this.panelFilter.Visible = true;
                this.textBoxFilter.Focus();
            }
        }

        private void CloseFilterButton_Click(object sender, EventArgs e)
        {
            // Hides the filter panel but keeps its text, so the current filter stays applied.
            panelFilter.Visible = false;
            this.tabOptions.Focus();
        }

        private void CloseFilterButton_MouseEnter(object sender, EventArgs e)
        {
            this.CloseFilterButton.Appearance.Image = Properties.Resources.cancel_f2;
        }

        private void CloseFilterButton_MouseLeave(object sender, EventArgs e)
        {
            this.CloseFilterButton.Appearance.Image = Properties.Resources.cancel;
        }

        #endregion

        private void chkOnlyLoaded_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOnlyLoaded.Checked)
            {
                // The loaded-only list is built from the main category of each graph open in the
                // trending view.
                _CategoryList.Clear();
                //Retrieve already available graph categories from the Trending graph
                for (int i = 0; i < TrendingGraph.GraphList_StatTrend.Count; i++)
                {
                    MeasurementNode mainCategory = TrendingGraph.GraphList_StatTrend[i].MainCategory;
                    // IndexOf keeps a category that several graphs share from appearing twice.
                    int index = _CategoryList.IndexOf(mainCategory);

                    if (index < 0)
                        _CategoryList.Add(mainCategory);
                }
               
            }
            else
            {
                //Retrieve available categories
                _CategoryList = _NodeManager.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID), false);
            }

            fillLstOverlay(textBoxFilter.Text);
        }

        private void GraphOprions_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The designer sets KeyPreview, so these keys reach the form even while a child
                // control has focus; Escape closes without applying, Return applies.
                if(e.KeyCode == Keys.Escape)
                    this.Close();
                else if(e.KeyCode == Keys.Return)
                    ApplySettings();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GraphOprions", "GraphOprions_KeyPress(object sender, KeyPressEventArgs e)");
            }
        }
    }
}
