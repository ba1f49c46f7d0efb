/*
 * Shows the available survey lists in a tree and attaches the chosen list, with the category IDs
 * given by the caller, to a survey of the configured type. On load it sets the caption for that
 * type, creates the business-logic object for the type and fills the tree with one node per list,
 * keyed by the list ID. Activating a node stores that ID, and the Attach button or the Enter key
 * then saves through the method for that type, sets the status to completed and closes. Escape
 * closes without touching the status, so after the dialog ends the caller reads CurrentStatus to
 * learn whether a list was attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RentaZo.SurveyList
{
    public partial class frmSurveyLists : Form
    {
        #region "Declarations"
        /// <summary>
        /// Null until the Load handler runs, so LoadSurveyLists and AttachSurvey rely on Load
        /// having happened first.
        /// </summary>
        private SurveyListBusinessLogic _SurveyListManager;
        private SurveyListBusinessLogic.SurveyListTypes _SurveyListType;
        private Base_Classes.BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// Handed unchanged to the save methods; stays null when the parameterless constructor is
        /// used.
        /// </summary>
        private string[] _CategoryIDs;

        System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.SurveyList.SurveyStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Null until a tree node is activated; while null, AttachSurvey returns without doing
        /// anything.
        /// </summary>
        private Int32? _SelectedListID = null;
        #endregion

        #region "Constructors"
        /// <summary>
        /// This overload defaults to GARRALIA270 and leaves _CategoryIDs null.
        /// </summary>
        public frmSurveyLists()
        {
            _SurveyListType = SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270;
            _CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }
        /// <summary>
        /// The array reference is kept as given, so later changes the caller makes to it are seen
        /// when saving.
        /// </summary>
        public frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes SurveyListType, string[] CategoryIDs)
        {
            _CategoryIDs = CategoryIDs;
            _SurveyListType = SurveyListType;
            _CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }
        #endregion

        #region "Private methods"
        /// <summary>
        /// Picks the resource string for the caption by survey type, read in the shared current UI
        /// culture.
        /// </summary>
        private string GetFormText()
        {
            string columnheaderText = string.Empty;

            switch(_SurveyListType)
            {
              // Types other than IXVILIO and GARRALIA270 fall back to the generic caption.
              default:
                        columnheaderText = _ResManager.GetString("String8", Base_Classes.BLShared.CurrentUICulture);
                        break;
                case SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO:
                        columnheaderText = _ResManager.GetString("String6", Base_Classes.BLShared.CurrentUICulture);
                        break;
                case SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270:
                        columnheaderText = _ResManager.GetString("String7", Base_Classes.BLShared.CurrentUICulture);
                        break;


            }

            return columnheaderText;
        }
        #endregion

        #region "Properties"
        public Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }
        #endregion


        #region "Events"
        private void LoadSurveyLists()
        {
            utSurveyLists.Nodes.Clear();
            List<SurveyList> SurveyListlist = _SurveyListManager.RetrieveSurveyLists();

            for (int intctr = 0; intctr < SurveyListlist.Count; intctr++)
            {
                // The node key is the list ID as text so the activation handler can parse it back;
                // the node text is the list name.
                Infragistics.Win.UltraWinTree.UltraTreeNode NodeTemp = new Infragistics.Win.UltraWinTree.UltraTreeNode(SurveyListlist[intctr].SurverListID.ToString(), SurveyListlist[intctr].SurverListName);

                utSurveyLists.Nodes.Add(NodeTemp);
            }
        }

        private void frmSurveyLists_Load(object sender, EventArgs e)
        {
            this.Text = GetFormText();
            // Built here rather than in a constructor, so it always uses the type fixed at
            // construction.
            _SurveyListManager = new SurveyListBusinessLogic(_SurveyListType);

            LoadSurveyLists();
        }

        private void utSurveyLists_AfterActivate(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // Parses the key set in LoadSurveyLists back to a number, for example key "42" gives
            // 42.
            _SelectedListID = Convert.ToInt32(utSurveyLists.ActiveNode.Key);
        }

        private void AttachSurvey()
        {
            try
            {
                if (_SelectedListID.HasValue==false)
                    return;

                switch (_SurveyListType)
                {
                    case SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO:
                        // The dialog closes and the status changes only when the save returns
                        // true; on false it stays open with the status unchanged.
                        if (_SurveyListManager.SaveSurveyListItemsForSurvey170(Convert.ToInt32(_SelectedListID), _CategoryIDs) == true)
                        {
                            _CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                            this.Close();
                        }
                        break;
                    case SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270:
                        if (_SurveyListManager.SaveSurveyListItemsForSurvey270(Convert.ToInt32(_SelectedListID), _CategoryIDs) == true)
                        {
                            _CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                            this.Close();
                        }
                        break;
                    // Types other than IXVILIO and GARRALIA270 are only logged, and the dialog stays
                    // open.
                    default:
                        Log.Instance.LogMsg("Error while attaching a Survey, could not determine the survey type.",Log.Level.Error);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception; the original exception
                // object is not passed on.
                throw new GARRALIAException(ex.Message, "frmSurveyLists", "AttachSurvey()");
            }
        }

        private void cmdAttach_Click(object sender, EventArgs e)
        {
            try
            {
                AttachSurvey();                       
            }
            catch (Exception ex)
            {
                // AttachSurvey already wraps its own failures, so an error there is wrapped a
                // second time here.
                throw new GARRALIAException(ex.Message, "frmSurveyLists", "cmdAttach_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form gets these keys before the tree; Enter calls
        /// AttachSurvey without the button handler's extra wrapping.
        /// </summary>
        private void frmSurveyLists_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                case Keys.Enter:
                    AttachSurvey();
                    break;
            }
        }
        #endregion
  
      
    }
}
