using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Node;

namespace RentaZo.Operator
{
    /// <summary>
    /// Utilities > Operators: lists the operators with their active flag and the databases they
    /// are attached to, and adds, changes and deletes them through OperatorBusinessLogic, which
    /// checks the names and asks before a delete.
    /// </summary>
    public partial class frmOperatorList : Form
    {
        #region "Declarations"
        private OperatorBusinessLogic _OperatorManager = new OperatorBusinessLogic();
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        #endregion

        #region "Constructors"
        public frmOperatorList()
        {
            InitializeComponent();
        }
        #endregion

        #region "Methods"
        private void frmOperatorList_Load(object sender, EventArgs e)
        {
            try
            {
                clbDatabases.Items.Clear();
                // The list of databases to check is filled once, before the operators, because
                // lvOperators_SelectedIndexChanged ticks its entries.
                foreach (DatabaseNode database in _NodeManager.RetrieveDatabases(false))
                {
                    // Wrapped so the list shows the name while keeping the node, whose NodeID the
                    // ticks are matched against.
                    clbDatabases.Items.Add(new DatabaseEntry(database));
                }
                LoadOperators(null);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "frmOperatorList_Load(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Lists the operators and selects the one named SelectName when it is listed.
        /// </summary>
        private void LoadOperators(string SelectName)
        {
            lvOperators.Items.Clear();
            foreach (Operator current in _OperatorManager.RetrieveOperators())
            {
                ListViewItem item = new ListViewItem(current.OperatorName);
                item.SubItems.Add(current.OperatorActive ? "Yes" : "No");
                item.Tag = current;
                lvOperators.Items.Add(item);
                // Selection goes by name because a newly saved operator has no ID known here; a
                // null SelectName selects no row.
                if (current.OperatorName == SelectName)
                    item.Selected = true;
            }
            // With no row selected the entry is reset, so the next Save adds a new operator
            // instead of showing stale data.
            if (lvOperators.SelectedItems.Count == 0)
                ClearEntry();
        }

        private void ClearEntry()
        {
            txtName.Text = string.Empty;
            chkActive.Checked = true;
            for (int i = 0; i < clbDatabases.Items.Count; i++)
                clbDatabases.SetItemChecked(i, false);
        }

        private Operator SelectedOperator()
        {
            if (lvOperators.SelectedItems.Count == 0)
                return null;
            // The Tag holds the Operator read at the last load, so its values can be older than
            // the stored ones until the list reloads.
            return (Operator)lvOperators.SelectedItems[0].Tag;
        }

        /// <summary>
        /// The IDs of the checked databases, as OperatorBusinessLogic takes them.
        /// </summary>
        private List<string> CheckedDatabaseIDs()
        {
            List<string> ids = new List<string>();
            foreach (DatabaseEntry item in clbDatabases.CheckedItems)
                ids.Add(item.Database.NodeID.ToString());
            return ids;
        }

        private void lvOperators_SelectedIndexChanged(object sender, EventArgs e)
        {
            Operator current = SelectedOperator();
            // A cleared selection keeps the entry as it is; cmdNew_Click clears it explicitly.
            if (current == null)
                return;
            txtName.Text = current.OperatorName;
            chkActive.Checked = current.OperatorActive;
            for (int i = 0; i < clbDatabases.Items.Count; i++)
            {
                DatabaseEntry item = (DatabaseEntry)clbDatabases.Items[i];
                // An operator whose AttachedDatabases is null gets no database ticked.
                clbDatabases.SetItemChecked(i, current.AttachedDatabases != null &&
                    current.AttachedDatabases.Exists(d => d.NodeID == item.Database.NodeID));
            }
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            // Clearing the selection is what makes the next Save create an operator rather than
            // update one.
            lvOperators.SelectedItems.Clear();
            ClearEntry();
            txtName.Focus();
        }

        /// <summary>
        /// Saves the entry as a new operator when none is selected, else updates the selected one.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                Operator current = SelectedOperator();
                string name = txtName.Text.Trim();
                bool saved;
                if (current == null)
                    saved = _OperatorManager.SaveOperator(name, chkActive.Checked, CheckedDatabaseIDs());
                else
                    saved = _OperatorManager.UpdateOperator(current.OperatorID.Value, name, chkActive.Checked, CheckedDatabaseIDs());
                // When the save is refused, the list and the entry stay unchanged so the input can
                // be corrected.
                if (saved)
                    LoadOperators(name);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Operator current = SelectedOperator();
                // A declined or refused delete returns false and leaves the list as it is.
                if (current != null && _OperatorManager.DeleteOperator(current.OperatorID.Value))
                    LoadOperators(null);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmOperatorList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion

        /// <summary>
        /// A database in the list, shown by its name.
        /// </summary>
        private class DatabaseEntry
        {
            public DatabaseNode Database;

            public DatabaseEntry(DatabaseNode Database)
            {
                this.Database = Database;
            }

            public override string ToString()
            {
                // CheckedListBox shows an item by its ToString.
                return Database.NodeName;
            }
        }
    }
}
