using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Event;
using RentaZo.Node;

namespace RentaZo
{
    /// <summary>
    /// The logbook of the open database: every event of its nodes, newest first, with the node
    /// path, date and text. An event is changed in frmEvent and deleted through
    /// EventBusinessLogic, which asks first.
    /// </summary>
    public partial class frmEvents : Form
    {
        #region "Declarations"
        /// <summary>
        /// One manager for the life of the form. Every reload and delete goes through it.
        /// </summary>
        private EventBusinessLogic _EventManager = new EventBusinessLogic();
        /// <summary>
        /// Only used to build the node path shown in the second column.
        /// </summary>
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        #endregion

        #region "Constructors"
        public frmEvents()
        {
            InitializeComponent();
        }
        #endregion

        #region "Methods"
        private void frmEvents_Load(object sender, EventArgs e)
        {
            try
            {
                LoadEvents();
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is passed on, with the form and
                // handler names.
                throw new GARRALIAException(ex.Message, "frmEvents", "frmEvents_Load(object sender, EventArgs e)");
            }
        }

        private void LoadEvents()
        {
            lvEvents.Items.Clear();
            // With no database open the list is left empty rather than loading anything.
            if (!BLShared.CurrentDatabaseID.HasValue)
                return;
            List<Event.Event> events = _EventManager.RetrieveEvents(BLShared.CurrentDatabaseID.Value, true);
            // Comparing b to a sorts newest first. List.Sort is not stable, so events with the
            // same time can come in any order.
            events.Sort((a, b) => b.EventDateTime.CompareTo(a.EventDateTime));
            foreach (Event.Event current in events)
            {
                // The short date format of PCCulture shows no time of day, though the sort still
                // orders by the full time.
                ListViewItem item = new ListViewItem(string.Format(BLShared.PCCulture, "{0:d}", current.EventDateTime));
                // Every listed event must have a NodeID, since Value throws on a null one.
                item.SubItems.Add(_NodeManager.RetrieveNodeFullPath(current.NodeID.Value));
                item.SubItems.Add(current.EventDescription);
                // The event itself is kept in Tag so SelectedEvent can return it without another
                // lookup.
                item.Tag = current;
                lvEvents.Items.Add(item);
            }
        }

        private Event.Event SelectedEvent()
        {
            if (lvEvents.SelectedItems.Count == 0)
                return null;
            // With several rows selected, only the first one counts.
            return (Event.Event)lvEvents.SelectedItems[0].Tag;
        }

        private void EditSelected()
        {
            Event.Event current = SelectedEvent();
            if (current == null)
                return;
            // Rights are checked only once an event is selected, so an empty selection does
            // nothing.
            if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                return;
            frmEvent eventForm = new frmEvent(BLShared.UIModes.EditEntry, current.NodeID.Value, current.EventID.Value);
            eventForm.ShowDialog(this);
            // The list is reloaded only when the dialog completed; cancelling leaves it as shown.
            if (eventForm.CurrentStatus == BLShared.UIStatus.Completted)
                LoadEvents();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            try
            {
                EditSelected();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEvents", "cmdEdit_Click(object sender, EventArgs e)");
            }
        }

        private void lvEvents_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                EditSelected();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEvents", "lvEvents_DoubleClick(object sender, EventArgs e)");
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Event.Event current = SelectedEvent();
                if (current == null)
                    return;
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                    return;
                // The list is reloaded only when DeleteEvent reports a deletion, so a refused
                // confirmation changes nothing.
                if (_EventManager.DeleteEvent(current.EventID.Value))
                    LoadEvents();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEvents", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmEvents_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion
    }
}
