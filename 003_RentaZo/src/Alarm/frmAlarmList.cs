using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RentaZo.Base_Classes;

namespace RentaZo.Alarm
{
    /// <summary>
    /// The alarm library (Utilities > Alarms): lists the named alarms of the database and creates,
    /// edits and deletes them through frmAlarm and AlarmBusinessLogic. The printable alarm report
    /// is RentaZo.Listings.frmAlarmList.
    /// </summary>
    public partial class frmAlarmList : Form
    {
        #region "Declarations"
        /// <summary>
        /// Captions come from RentaZo.Alarm.AlarmStrings in the culture BLShared.CurrentUICulture
        /// names, so the designer sets no form Text.
        /// </summary>
        System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Alarm.AlarmStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// The delete goes through this instance; the attach flag it leaves is read from the static
        /// AlarmBusinessLogic.AttachAlarmUpdated.
        /// </summary>
        AlarmBusinessLogic _AlarmManager = new AlarmBusinessLogic();

        /// <summary>
        /// AlarmBusinessLogic.AttachAlarmUpdated reports only the last update or delete, so the
        /// results of every change made in this dialog are collected here.
        /// </summary>
        bool _AttachAlarmUpdated = false;
        #endregion

        #region "Constructors"
        public frmAlarmList()
        {
            InitializeComponent();
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// True when an alarm edited or deleted here was attached to a node of the loaded tree, so
        /// the caller has to redisplay the tree.
        /// </summary>
        public bool AttachAlarmUpdated
        {
            get { return _AttachAlarmUpdated; }
        }
        #endregion

        #region "Private methods"
        private void LoadAlarms()
        {
            try
            {
                // Clearing first keeps the reload after each change from listing every alarm
                // twice.
                lvAlarms.Items.Clear();
                List<AlarmBase> Alarms = _AlarmManager.RetrieveAlarmNameList();
                for (int i = 0; i < Alarms.Count; i++)
                {
                    ListViewItem Item = new ListViewItem(Alarms[i].AlarmName);
                    // An alarm without a sensor shows an empty sensor cell instead of failing on
                    // null.
                    Item.SubItems.Add(Alarms[i].AlarmSensor == null ? string.Empty : Alarms[i].AlarmSensor.SensorName);
                    Item.SubItems.Add(Alarms[i].TriggerField.ToString());
                    // The tag keeps the alarm ID as decimal text; EditAlarm and DeleteAlarm turn
                    // it back with Convert.ToInt32.
                    Item.Tag = Alarms[i].AlarmID.ToString();
                    lvAlarms.Items.Add(Item);
                }
                // The reload leaves no row selected, so Edit and Delete are disabled again.
                SetButtons();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarmList", "LoadAlarms()");
            }
        }

        private void SetButtons()
        {
            // Edit and Delete act on the first selected row; MultiSelect is off, so that is the
            // only one.
            this.cmdEdit.Enabled = lvAlarms.SelectedItems.Count > 0;
            this.cmdDelete.Enabled = lvAlarms.SelectedItems.Count > 0;
        }

        private void NewAlarm()
        {
            try
            {
                // New mode takes no alarm ID; edit mode passes the ID of the selected row.
                frmAlarm NewAlarmForm = new frmAlarm(AlarmBusinessLogic.AlarmUIModes.NewAlarm);
                NewAlarmForm.ShowDialog();
                // The list is reloaded only when frmAlarm reports Completted.
                if (NewAlarmForm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    LoadAlarms();
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                NewAlarmForm.Dispose();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarmList", "NewAlarm()");
            }
        }

        private void EditAlarm()
        {
            try
            {
                // A double-click can arrive with nothing selected; then nothing is opened.
                if (lvAlarms.SelectedItems.Count == 0)
                    return;

                frmAlarm EditAlarmForm = new frmAlarm(AlarmBusinessLogic.AlarmUIModes.EditAlarm, Convert.ToInt32(lvAlarms.SelectedItems[0].Tag.ToString()));
                EditAlarmForm.ShowDialog();
                if (EditAlarmForm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    // UpdateAlarm has refreshed the attached nodes and set the shared flag.
                    _AttachAlarmUpdated = _AttachAlarmUpdated || AlarmBusinessLogic.AttachAlarmUpdated;
                    LoadAlarms();
                }
                EditAlarmForm.Dispose();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarmList", "EditAlarm()");
            }
        }

        private void DeleteAlarm()
        {
            try
            {
                // The Delete key reaches here through KeyUp even when no row is selected.
                if (lvAlarms.SelectedItems.Count == 0)
                    return;

                // DeleteAlarm asks the user to confirm and returns false when declined.
                if (_AlarmManager.DeleteAlarm(Convert.ToInt32(lvAlarms.SelectedItems[0].Tag.ToString())))
                {
                    // Or-ing keeps a true left by an earlier edit or delete in this dialog.
                    _AttachAlarmUpdated = _AttachAlarmUpdated || AlarmBusinessLogic.AttachAlarmUpdated;
                    LoadAlarms();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarmList", "DeleteAlarm()");
            }
        }
        #endregion

        #region "Events"
        private void frmAlarmList_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before LoadAlarms, so a failed load still leaves the caption set.
                this.Text = _ResManager.GetString("z_txtalarm", BLShared.CurrentUICulture);
                LoadAlarms();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmAlarmList", "frmAlarmList_Load(object sender, EventArgs e)");
            }
        }

        private void lvAlarms_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void lvAlarms_DoubleClick(object sender, EventArgs e)
        {
            EditAlarm();
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            NewAlarm();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            EditAlarm();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            DeleteAlarm();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmAlarmList_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                // KeyPreview is on, so Delete reaches the form while the list has the focus.
                case Keys.Delete:
                    DeleteAlarm();
                    break;
            }
        }
        #endregion
    }
}
