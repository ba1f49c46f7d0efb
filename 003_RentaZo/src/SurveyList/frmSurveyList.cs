using System;
using System.Windows.Forms;

namespace RentaZo.SurveyList
{
    /// <summary>
    /// Creates a GARRALIA270 list or an IXVILIO survey, or renames an existing one, through
    /// SurveyListBusinessLogic. Callers read CurrentStatus and, when it is Completted, add their
    /// points to LastSavedListID. frmSurveyLists is the dialog that picks an existing list.
    /// </summary>
    public partial class frmSurveyList : Form
    {
        #region "Declarations"
        private SurveyListBusinessLogic _SurveyListManager;
        private SurveyListBusinessLogic.SurveyListTypes _SurveyListType;
        private Base_Classes.BLShared.UIModes _CurrentMode;
        private Base_Classes.BLShared.UIStatus _CurrentStatus;

        /// <summary>
        /// The list being edited; null for a new list until it has been saved.
        /// </summary>
        private Int32? _SurveyListID = null;
        private Int32? _ListOrder = null;
        private Int32? _LastSavedListID = null;
        #endregion

        #region "Constructors"
        /// <summary>
        /// A dialog for a new list of the given type.
        /// </summary>
        public frmSurveyList(SurveyListBusinessLogic.SurveyListTypes SurveyListType)
        {
            _SurveyListType = SurveyListType;
            _CurrentMode = Base_Classes.BLShared.UIModes.NewEntry;
            _CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }

        /// <summary>
        /// A dialog for the list SurveyListID in the given mode (EditEntry renames it).
        /// </summary>
        public frmSurveyList(SurveyListBusinessLogic.SurveyListTypes SurveyListType, Base_Classes.BLShared.UIModes CurrentMode, int SurveyListID)
        {
            _SurveyListType = SurveyListType;
            _CurrentMode = CurrentMode;
            _SurveyListID = SurveyListID;
            _CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Completted after a successful save; otherwise the caller changes nothing.
        /// </summary>
        public Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        /// <summary>
        /// The ID of the list saved by this dialog, null until a save succeeded.
        /// </summary>
        public Int32? LastSavedListID
        {
            get { return _LastSavedListID; }
        }
        #endregion

        #region "Private methods"
        private string GetFormText()
        {
            string FormText = string.Empty;
            switch (_SurveyListType)
            {
                case SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO:
                    FormText = "IXVILIO survey";
                    break;
                default:
                    FormText = "GARRALIA270 list";
                    break;
            }
            if (_CurrentMode == Base_Classes.BLShared.UIModes.EditEntry)
                return "Edit " + FormText;
            return "New " + FormText;
        }

        private void SaveSurveyList()
        {
            try
            {
                // The business logic cleans and checks the name and shows its own message when it
                // refuses it; the dialog then stays open.
                if (_CurrentMode == Base_Classes.BLShared.UIModes.EditEntry)
                {
                    if (_SurveyListManager.UpdateSurveyList(Convert.ToInt32(_SurveyListID), txtListName.Text, Convert.ToInt32(_ListOrder)))
                    {
                        _LastSavedListID = _SurveyListID;
                        _CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
                else
                {
                    SurveyList SavedList = _SurveyListManager.SaveAndRetriveSurveyList(txtListName.Text);
                    if (SavedList != null)
                    {
                        _LastSavedListID = SavedList.SurverListID;
                        _CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmSurveyList", "SaveSurveyList()");
            }
        }
        #endregion

        #region "Events"
        private void frmSurveyList_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = GetFormText();
                _SurveyListManager = new SurveyListBusinessLogic(_SurveyListType);

                if (_CurrentMode == Base_Classes.BLShared.UIModes.EditEntry)
                {
                    SurveyList CurrentList = _SurveyListManager.RetrieveSurveyList(Convert.ToInt32(_SurveyListID));
                    if (CurrentList != null)
                    {
                        txtListName.Text = CurrentList.SurverListName;
                        _ListOrder = CurrentList.ListOrder;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmSurveyList", "frmSurveyList_Load(object sender, EventArgs e)");
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveSurveyList();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _CurrentStatus = Base_Classes.BLShared.UIStatus.UserCanceled;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it while the name box has focus.
        /// </summary>
        private void frmSurveyList_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                case Keys.Enter:
                    SaveSurveyList();
                    break;
            }
        }
        #endregion
    }
}
