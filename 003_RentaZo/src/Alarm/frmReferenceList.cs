using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Views.Alarm;

namespace RentaZo.Alarm
{
    /// <summary>
    /// Lets the user pick the reference value a relative alarm compares with. frmAlarm passes the
    /// reference views of the chosen sensor and trigger field and reads ReferenceID and
    /// ReferenceValue back when GetCurrentStatus is Completted.
    /// </summary>
    public partial class frmReferenceList : Form
    {
        #region "Declarations"
        private List<AlarmReferenceView> _References;
        private BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// Stays null, and ReferenceValue empty, unless a row is chosen.
        /// </summary>
        private int? _ReferenceID = null;
        private string _ReferenceValue = string.Empty;
        #endregion

        #region "Constructors"
        public frmReferenceList(List<AlarmReferenceView> References)
        {
            // The list is kept as given and read only when the form loads.
            _References = References;
            // Escape and the close box leave None; only the Cancel button sets UserCanceled.
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Completted once a reference has been chosen; None or UserCanceled when the dialog was
        /// closed without one.
        /// </summary>
        public BLShared.UIStatus GetCurrentStatus
        {
            get { return _CurrentStatus; }
        }

        public int? ReferenceID
        {
            get { return _ReferenceID; }
        }

        public string ReferenceValue
        {
            get { return _ReferenceValue; }
        }
        #endregion

        #region "Events"
        private void frmReferenceList_Load(object sender, EventArgs e)
        {
            try
            {
                lvReferences.Items.Clear();
                for (int i = 0; i < _References.Count; i++)
                {
                    ListViewItem Item = new ListViewItem(_References[i].CategoryPath);
                    Item.SubItems.Add(_References[i].ReferenceValue);
                    // The tag holds the whole view, so SelectReference reads the ID and the value
                    // without a lookup.
                    Item.Tag = _References[i];
                    lvReferences.Items.Add(Item);
                }
                // Preselecting the first row lets Enter pick it at once; an empty list leaves
                // nothing to pick.
                if (lvReferences.Items.Count > 0)
                    lvReferences.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmReferenceList", "frmReferenceList_Load(object sender, EventArgs e)");
            }
        }

        private void SelectReference()
        {
            try
            {
                // With no row selected the dialog stays open.
                if (lvReferences.SelectedItems.Count == 0)
                    return;

                // The cast relies on the load having tagged every row with an AlarmReferenceView.
                AlarmReferenceView Selected = (AlarmReferenceView)lvReferences.SelectedItems[0].Tag;
                _ReferenceID = Selected.ReferenceID;
                _ReferenceValue = Selected.ReferenceValue;
                // Set before Close, so frmAlarm sees Completted once ShowDialog returns.
                _CurrentStatus = BLShared.UIStatus.Completted;
                this.Close();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmReferenceList", "SelectReference()");
            }
        }

        private void cmdSelect_Click(object sender, EventArgs e)
        {
            SelectReference();
        }

        private void lvReferences_DoubleClick(object sender, EventArgs e)
        {
            SelectReference();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _CurrentStatus = BLShared.UIStatus.UserCanceled;
            this.Close();
        }

        private void frmReferenceList_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                // With KeyPreview on, Enter works the same as the Select button.
                case Keys.Enter:
                    SelectReference();
                    break;
            }
        }
        #endregion
    }
}
