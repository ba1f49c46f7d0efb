using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.SystemConfig;
using RentaZo.SystemImage;

namespace RentaZo.Node
{
    /// <summary>
    /// Database > New/Open: lists the databases (tree roots) of a data folder (schema), creates,
    /// renames and deletes them, and hands the one to open back to MainForm. MainForm reads
    /// CurrentStatus, CurrentMode and SelectedNodeID: Completted with Browse opens SelectedNodeID,
    /// Completted with EditEntry means SelectedNodeID was renamed. A folder switched in the
    /// dialog stays active only when a database of it is opened.
    /// </summary>
    public partial class frmNodeList : Form
    {
        #region "Declarations"
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;
        private BLShared.UIModes _CurrentMode = BLShared.UIModes.Browse;
        private int? _SelectedNodeID = null;
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        private SysConfigBusinessLogic _SysConfigManager = new SysConfigBusinessLogic();
        /// <summary>The schema the session had when the dialog opened.</summary>
        private string _InitialSchema;
        private bool _LoadingSchemas = false;
        #endregion

        #region "Constructors"
        /// <summary>
        /// The callers pass TreeNodeTypes.Database, the only node type this list shows.
        /// </summary>
        public frmNodeList(NodeBusinessLogic.TreeNodeTypes NodeType)
        {
            InitializeComponent();
        }
        #endregion

        #region "Properties"
        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        public BLShared.UIModes CurrentMode
        {
            get { return _CurrentMode; }
        }

        public int? SelectedNodeID
        {
            get { return _SelectedNodeID; }
        }
        #endregion

        #region "Methods"
        private void frmNodeList_Load(object sender, EventArgs e)
        {
            try
            {
                _InitialSchema = DAShared.ConnectionSettings.Schema;
                _LoadingSchemas = true;
                cboSchema.Items.Clear();
                foreach (Schema schema in _SysConfigManager.RetrieveSchemaList())
                {
                    cboSchema.Items.Add(schema.SchemaCode);
                }
                if (!cboSchema.Items.Contains(_InitialSchema))
                    cboSchema.Items.Add(_InitialSchema);
                cboSchema.SelectedItem = _InitialSchema;
                _LoadingSchemas = false;

                LoadDatabases(BLShared.CurrentDatabaseID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmNodeList", "frmNodeList_Load(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Lists the databases of the session schema and selects SelectID when it is listed.
        /// </summary>
        private void LoadDatabases(int? SelectID)
        {
            lvDatabases.Items.Clear();
            foreach (Views.Node.DatabaseView database in _NodeManager.RetrieveDatabaseViews())
            {
                ListViewItem item = new ListViewItem(database.DatabaseName);
                item.Tag = database.DatabaseID;
                lvDatabases.Items.Add(item);
                if (SelectID != null && database.DatabaseID == SelectID)
                    item.Selected = true;
            }
            if (lvDatabases.SelectedItems.Count == 0 && lvDatabases.Items.Count > 0)
                lvDatabases.Items[0].Selected = true;
        }

        private int? SelectedID()
        {
            if (lvDatabases.SelectedItems.Count == 0)
                return null;
            return (int?)lvDatabases.SelectedItems[0].Tag;
        }

        private void cboSchema_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (_LoadingSchemas || cboSchema.SelectedItem == null)
                    return;
                string schema = cboSchema.SelectedItem.ToString();
                if (schema != DAShared.ConnectionSettings.Schema)
                {
                    // A folder without the program's tables cannot be used; the list then goes
                    // back to the session folder.
                    if (!_SysConfigManager.SetSessionSchema(schema))
                    {
                        _SysConfigManager.SetSessionSchema(DAShared.ConnectionSettings.Schema);
                        _LoadingSchemas = true;
                        cboSchema.SelectedItem = DAShared.ConnectionSettings.Schema;
                        _LoadingSchemas = false;
                    }
                }
                LoadDatabases(null);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmNodeList", "cboSchema_SelectedIndexChanged(object sender, EventArgs e)");
            }
        }

        private void lvDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvDatabases.SelectedItems.Count > 0)
                txtName.Text = lvDatabases.SelectedItems[0].Text;
        }

        /// <summary>
        /// Creates a database with the name in the text box (with the default database icon) and
        /// selects it; NodeBusinessLogic tells the user when the name is empty or taken.
        /// </summary>
        private void cmdNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                    return;
                DatabaseNode database = _NodeManager.SaveAndRetrieveDatabase(txtName.Text.Trim(), _NodeManager.RetrieveDatabaseIcon());
                if (database != null)
                    LoadDatabases(database.NodeID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmNodeList", "cmdNew_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Renames the selected database to the name in the text box and closes the dialog.
        /// </summary>
        private void cmdRename_Click(object sender, EventArgs e)
        {
            try
            {
                int? id = SelectedID();
                if (id == null)
                    return;
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                    return;
                DatabaseNode database = _NodeManager.RetrieveDatabase(id.Value);
                if (_NodeManager.UpdateDatabase(database.m_guid, id.Value, txtName.Text.Trim(), database.DatabaseIcon))
                {
                    _SelectedNodeID = id;
                    _CurrentMode = BLShared.UIModes.EditEntry;
                    _CurrentStatus = BLShared.UIStatus.Completted;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmNodeList", "cmdRename_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Deletes the selected database after NodeBusinessLogic has asked for confirmation.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                int? id = SelectedID();
                if (id == null)
                    return;
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                    return;
                if (_NodeManager.DeleteDatabase(id.Value))
                {
                    txtName.Text = string.Empty;
                    LoadDatabases(BLShared.CurrentDatabaseID);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmNodeList", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }

        private void OpenSelected()
        {
            int? id = SelectedID();
            if (id == null)
                return;
            _SelectedNodeID = id;
            _CurrentMode = BLShared.UIModes.Browse;
            _CurrentStatus = BLShared.UIStatus.Completted;
            this.Close();
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            OpenSelected();
        }

        private void lvDatabases_DoubleClick(object sender, EventArgs e)
        {
            OpenSelected();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closed without opening a database: the session goes back to the folder it had.
        /// </summary>
        private void frmNodeList_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (!(_CurrentStatus == BLShared.UIStatus.Completted && _CurrentMode == BLShared.UIModes.Browse)
                    && _InitialSchema != null && DAShared.ConnectionSettings.Schema != _InitialSchema)
                {
                    _SysConfigManager.SetSessionSchema(_InitialSchema);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmNodeList", "frmNodeList_FormClosed(object sender, FormClosedEventArgs e)");
            }
        }

        private void frmNodeList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion
    }
}
