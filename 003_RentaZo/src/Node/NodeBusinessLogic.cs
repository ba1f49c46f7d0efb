/*
 * Acts as the business layer between the node tree screens and NodeDataAccess for databases, tree
 * nodes and measurement categories. It builds and validates node objects, asks the user through
 * message boxes before destructive or survey-affecting changes, and then calls the data access to
 * save, update, delete, paste, back up, restore or merge them. Instance methods record the current
 * UI mode in _CurrentMode before calling ValidateNodeData, which passes that mode to the
 * duplicate-name check, so the mode must be set before validation runs. Static members work on the
 * shared TreeNodes cache of node views: they walk child ID lists downward to collect branches, and
 * follow ParentID links upward to build paths and carry alarm levels to ancestors. Alarm
 * evaluation compares each category's latest measurement values against the safe, absolute and
 * relative limits of its attached alarms, and from that derives an alarm level, counts per level,
 * or the first alarm that fires.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Collections;
using System.Resources;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security;
using RentaZo.Views.Alarm;
using RentaZo.BackupRestore;
using RentaZo.Base_Classes;
using RentaZo.Views.TreeView;
using RentaZo.Persistency.DAL;
using RentaZo.Sensor;
using RentaZo.Database;
using RentaZo.SystemImage;
using RentaZo.SystemConfig;
using RentaZo.SurveyList;
using RentaZo.SurveyList.GARRALIA170Log;
using RentaZo.Measurement;
using RentaZo.Alarm;
using System.Windows.Forms;
using UIModes = RentaZo.Base_Classes.BLShared.UIModes;

namespace RentaZo.Node
{
    /// <summary>
    /// This is the root bussiness logic class of the node tree. 
    /// This class is the facade of retrieving the node information from DataAccess, and is responsible to pass the databaseview from the Data Access to
    /// Presentation Layer.
    /// Do not put SQL commands in this class, this class needs to call node DataAccess, and then organize data into desired viewing, like the nodeBaseView.
    /// </summary>
    public class NodeBusinessLogic
    {
        /// <summary>
        /// Kind of a node in the tree. GetNodeView switches on it to pick the view class.
        /// RetrieveFullPath uses it to choose which ParentID cast to follow and stops the walk at
        /// Database. ValidateNodeData uses it to choose between the tree-node name cleanup and the
        /// category sensor check, and to skip the duplicate-name check for categories. None matches
        /// no case in GetNodeView, so that method returns null for it.
        /// </summary>
        public enum TreeNodeTypes
        {
            /// <summary>
            /// As name
            /// </summary>
            Database,
            /// <summary>
            /// As name
            /// </summary>
            TreeNode,
            /// <summary>
            /// As name
            /// </summary>
            Category,
            /// <summary>
            /// Initialize value
            /// </summary>
            None
        }

        /// <summary>
        /// Kind of children a node holds. GetNodeView copies it unchanged from the node onto the
        /// view, and nothing else in this class branches on it.
        /// </summary>
        public enum ChildNodeTypes
        {
            /// <summary>
            /// As name
            /// </summary>
            TreeNode,
            /// <summary>
            /// As name
            /// </summary>
            Category,
            /// <summary>
            /// As name
            /// </summary>
            None
        }

        /// <summary>
        /// Unit of a category's measurement interval. GetNextMeasurementDate adds CategoryIntervel
        /// units of this kind to the time of the last measurement. None falls to the default case
        /// there and yields an empty date string, which makes IsOverdue return false and makes
        /// RetrieveToDoList skip the category.
        /// </summary>
        public enum CategoryIntervels
        {
            /// <summary>
            /// As name
            /// </summary>
            Hour,
            /// <summary>
            /// As name
            /// </summary>
            Day,
            /// <summary>
            /// As name
            /// </summary>
            Week,
            /// <summary>
            /// As name
            /// </summary>
            Month,
            /// <summary>
            /// Initialize value
            /// </summary>
            None
        }

        /// <summary>
        /// Says whether a paste copies the source node or moves it. PasteNode passes the value
        /// unchanged to NodeDataAccess.PasteNode, which does the work.
        /// </summary>
        public enum CopyTypes
        {
            /// <summary>
            /// As name
            /// </summary>
            Copy,
            /// <summary>
            /// As name
            /// </summary>
            Cut,
            /// <summary>
            /// Initialize value
            /// </summary>
            None,
        }

        /// <summary>
        /// The paste types
        /// </summary>
        public enum PasteTypes
        {
            /// <summary>
            /// Paste above the target node.
            /// </summary>
            PasteAbove,
            /// <summary>
            /// Paste below the target node.
            /// </summary>
            PasteBelow,
            /// <summary>
            /// Default mode of switching ,if the target node is treenode
            /// </summary>
            Default
        }

        /// <summary>
        /// Window that RetrieveToDoList matches a category's next due date against: the week of
        /// now, the week of now plus one week, the month of now, or the month of now plus one
        /// month.
        /// </summary>
        public enum ToDOPeriods
        {
            /// <summary>
            ///  Current week mode
            /// </summary>
            Current_Week,
            /// <summary>
            ///  Next week mode
            /// </summary>
            Next_Week,
            /// <summary>
            ///  Current month mode
            /// </summary>
            Current_Month,
            /// <summary>
            ///  Next month mode
            /// </summary>
            Next_Month
        }

        public enum NodeUIModes
        {
            BasicUI,
            OpenUI
        }

        /// <summary>
        /// Options with consecutive values from 0 to 4 rather than separate bits, so each value
        /// stands for one option on its own.
        /// </summary>
        public enum NodeOptions
        {
            /// <summary>
            /// Flag to request the operation not to get the images for that node
            /// </summary>
            NoImages = 0,
            /// <summary>
            /// Flag to request the operation not to get the alarms set for that node
            /// </summary>
            NoAlarms = 1,
            /// <summary>
            /// Flag to request the operation not to get the images  and the alarms set for that node
            /// </summary>
            NoImagesNoAlarms = 2,
            /// <summary>
            /// Flag to request the operation not to get the alarm level indicators
            /// </summary>
            NoAlarmLevelInd = 3,
            /// <summary>
            /// Flag to request the operation not to get the images  and the alarms set for that node
            /// </summary>
            PreserveID = 4
        }

        #region Members

        /// <summary>
        /// Keep Track of whether we are adding, deleting or editing
        /// </summary>
        private UIModes _CurrentMode;

        /// <summary>
        /// Looks up the localized message box captions and texts (String45 and the keys that
        /// follow) from the NodeStrings resources of this assembly. Each lookup uses
        /// BLShared.CurrentUICulture at the moment the message is shown.
        /// </summary>
        private ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// The resource manger for AlarmStrings.resx.
        /// </summary>
        private ResourceManager _ResManagerAlarmStrings = new System.Resources.ResourceManager("RentaZo.Alarm.AlarmStrings", System.Reflection.Assembly.GetExecutingAssembly());


        /// <summary>
        /// Data access used by every instance method. Static methods cannot reach it, so they use
        /// the static NodeDataAccess members or create their own NodeDataAccess.
        /// </summary>
        private NodeDataAccess _DataAccess = new NodeDataAccess();
        /// <summary>
        /// Set to true only by ValidateNodeData, after it has deleted survey list items on a tree
        /// node's parent. Callers read it through SurveyRefershNeeded to learn that survey lists
        /// changed while a node was saved.
        /// </summary>
        private bool _SurveyRefersh = false;

        #endregion

        #region ConstructorSection
        /// <summary>
        /// Constructor.
        /// </summary>
        public NodeBusinessLogic()
        {
            // A new instance starts in NewEntry mode, so a validation reached before any public
            // method sets the mode runs the duplicate-name check as for a new entry.
            _CurrentMode = UIModes.NewEntry;
        }
        #endregion

        #region Node

        #region General Member
				/// <summary>
        /// Initializes the node in persistence layer.
        /// </summary>
        /// <returns></returns>
        public bool InitializeNode()
        {
            try
            {
                // Asks the data access to create the database objects for the node tables. Returns
                // true when that call does not throw; an exception propagates to the caller as the
                // same exception object.
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception _Ex)
            {
                throw _Ex;
            }
        }        
        
        /// <summary>
        /// Gets a value indicating whether the surveyrefersh is needed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if survey refersh needed; otherwise, <c>false</c>.
        /// </value>
        public bool SurveyRefershNeeded
        {
            get { return _SurveyRefersh; }
        }

        /// <summary>
        /// Validate and update the tree node name.
        /// For 3.2 verion, there is no validation made to the name when user typed the new node name, and invalid character
        /// may exist in the node name of database and cause exception.
        /// Validate each node's name of the database and remove the invalid characters.
        /// </summary>
        private static void Validate_TreeNode_Names_2009Sept16()
        {
            try
            {
                // A local NodeDataAccess is needed because this method is static and cannot use
                // the instance field.
                NodeDataAccess _DataAccess = new NodeDataAccess();
                // The false argument is the RetrieveWithIcon flag, as RetrieveDatabases(bool)
                // passes it, so the databases are loaded without their icons; only their NodeID
                // values are used below.
                List<DatabaseNode> DatabaseList = _DataAccess.GetDatabases(false);
                for (int i = 0; i < DatabaseList.Count; i++)
                {
                    // Collects the IDs of the nodes under this database and loads them as TreeNode
                    // objects, so that each one can be cleaned.
                    List<string> TreeNodeIDList = _DataAccess.GetNodeIDs(Convert.ToInt32(DatabaseList[i].NodeID));
                    List<TreeNode> TreeNodeList = _DataAccess.GetTreeNodes(TreeNodeIDList.ToArray());
                    for (int j = 0; j < TreeNodeList.Count; j++)
                    {
                        // ValidateTreeNodeName rewrites NodeName and NodeName170 in place and
                        // returns true only when it dropped or changed a character, so only
                        // changed nodes are written back. Example: a stored name "Café 1" comes
                        // back as "Caf 1" and is updated, while a clean name is left as stored.
                        if (ValidateTreeNodeName(TreeNodeList[j]))
                        {
                            // Writes the cleaned node inside the current transaction of the shared
                            // database, passing false as the last argument of UpdateTreeNode.
                            _DataAccess.UpdateTreeNode(TreeNodeList[j], DAShared.GetDatabase().CurrentTransaction, false);
                        }
                    }
                }
            }
            catch (Exception _Ex)
            {
                // A failure in any database stops the whole pass. It is rethrown as
                // GARRALIAException with the original message and the name of this method.
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "Validate_TreeNode_Names_2009Sept16()");
            }
        }

        /// <summary>
        /// Updates the node table to the current version.
        /// </summary>
        /// <param name="CurrentVersion">The current version.</param>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // The tree-node name validation step runs here through ValidateTreeNodeName and
                // always reports success. Every other version value goes to
                // NodeDataAccess.VersionUpdate, and its result is returned.
                if (CurrentVersion == BLShared.UASVersions.Validate_TreeNode_Names_2009Sept16)
                {
                    Validate_TreeNode_Names_2009Sept16();
                    return true;
                }
                NodeDataAccess _DataAccess = new NodeDataAccess();
                return _DataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception _Ex)
            {
                // Failures from either path come back as GARRALIAException with the original
                // message.
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Determines if node name is exsits in the database.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        public bool IsNodeNameExsits(NodeBase node, Base_Classes.BLShared.UIModes mode)
        {
            // Passes the caller's mode straight through; unlike ValidateNodeData, this check does
            // not read _CurrentMode.
            return _DataAccess.NodeNameExsits(node, mode);
        }

        /// <summary>
        /// Determines whether the specified node is exists in the target node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="targetNodeId">The target node id.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>
        /// 	<c>true</c> if the specified node is exists; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNodeNameExists(NodeBase node, int targetNodeId, Base_Classes.BLShared.UIModes mode)
        {
            // The same kind of check, but scoped by targetNodeId, which is passed to the data
            // access together with the node and the mode.
            return _DataAccess.NodeNameExists(node, targetNodeId, mode);
        }



        
        /// <summary>
        /// Checks a node before it is saved or updated, and returns false when it must not be
        /// written; each rejection shows a message box. The checks run in this order: the name must
        /// not be empty; a non-category node must have a name not already taken under the mode in
        /// _CurrentMode; a tree node gets its names cleaned in place; a category must not share its
        /// sensor with another category under the same parent. A tree node that passes all checks
        /// then triggers a prompt if its parent has survey list items, and answering Yes deletes
        /// those items.
        /// </summary>
        private bool ValidateNodeData(NodeBase CurrentNode)
        {
            // Valid starts true, and each failed check clears it.
            bool Valid = true;

            // Both null and empty names are rejected; a name made only of spaces passes this test.
            if ((CurrentNode.NodeName == null) || (CurrentNode.NodeName == string.Empty))
            {
                // The message text starts with the node type enum name, for example "TreeNode" or
                // "Database", directly followed by the localized resource text.
                MessageBox.Show
                    (
                    $"{CurrentNode.TreeNodeType}{_ResManager.GetString("String45", BLShared.CurrentUICulture)}" ,
                    _ResManager.GetString("String46", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );
                Valid = false;
            }
            else
            {
                // Categories skip the duplicate-name check, so two categories under one parent may
                // share a name; they are kept apart by the sensor check below instead. Because of
                // this, _CurrentMode affects validation only for databases and tree nodes, and the
                // public save and update methods set it before calling here.
                if ((CurrentNode.TreeNodeType != TreeNodeTypes.Category) && (_DataAccess.NodeNameExsits(CurrentNode, _CurrentMode)))
                {
                    MessageBox.Show
                        (
                        $"{CurrentNode.TreeNodeType}{_ResManager.GetString("String47", BLShared.CurrentUICulture)}",
                        _ResManager.GetString("String48", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                    Valid = false;
                }
                else
                {
                    // Cleans the names in place. Its return value is ignored, so a name changed
                    // here is saved in its cleaned form without telling the user. The
                    // duplicate-name check above ran on the name as it was before this cleanup.
                    if (CurrentNode.TreeNodeType == TreeNodeTypes.TreeNode)
                    {
                        ValidateTreeNodeName(CurrentNode as TreeNode);
                    }
                    else
                    {
                        if (CurrentNode.TreeNodeType == TreeNodeTypes.Category)
                        {
                            // The as cast yields null for a node whose type says Category but is
                            // not a MeasurementNode, and the sensor check is then skipped.
                            MeasurementNode _Category = CurrentNode as MeasurementNode;
                            if (_Category != null)
                            {
                                // ParentID must have a value here, as .Value throws on null. The
                                // data access returns the ID of a category under that parent using
                                // the same sensor SoftID, or null when there is none.
                                int? ExistingCategoryID = _DataAccess.IsCategoryExists(_Category.ParentID.Value, _Category.CategoryDetail.CategorySensor.SoftID);
                                // A match equal to the category's own NodeID is the category
                                // itself, as during an update, and is accepted. Example: updating
                                // category 12 finds 12 and passes, while saving a new category
                                // with the same sensor under a parent that already holds category
                                // 12 finds 12, which differs, and fails.
                                if (ExistingCategoryID.HasValue && ExistingCategoryID != _Category.NodeID)
                                {
                                    MessageBox.Show
                                        (
                                        _ResManager.GetString("String49", BLShared.CurrentUICulture),
                                        _ResManager.GetString("String50", BLShared.CurrentUICulture),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation
                                        );
                                    Valid = false;
                                }
                            }
                        }
                    }
                }
            }

            // Only a tree node that passed every check gets the survey check. The ID looked up is
            // the node's ParentID, not its own ID, so it is the survey items attached to the
            // parent that may be deleted.
            if ((Valid) && (CurrentNode.TreeNodeType == TreeNodeTypes.TreeNode))
            {
                List<string> TreeNodes = new List<string>();
                TreeNodes.Add(CurrentNode.ParentID.ToString());
                // Survey_IXVILIO is the only survey list type consulted here.
                SurveyListBusinessLogic _BL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                List<SurveyListItem> SurveyList = _BL.RetrieveSurveyListsItemsByNodeIDs(TreeNodes);
                if (SurveyList.Count > 0)
                {
                    // The resource text holds line breaks as the two characters backslash and n;
                    // Replace turns them into real newlines before the box is shown. Answering No
                    // cancels the save.
                    if (MessageBox.Show(
                        _ResManager.GetString("String51", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                        _ResManager.GetString("String52", BLShared.CurrentUICulture),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question
                        ) == DialogResult.No)
                    {
                        Valid = false;
                    }
                    else
                    {
                        // Collects the SurveyListItemID of each item; .Value throws if any item
                        // has no ID.
                        List<int> PrimaryKeys = new List<int>();
                        int i;
                        for (i = 0; i < SurveyList.Count; i++)
                        {
                            PrimaryKeys.Add(SurveyList[i].SurveyListItemID.Value);
                        }
                        // The node is saved only if deleting the items succeeded; a failed delete
                        // makes the whole validation fail.
                        Valid = _BL.DeleteSurveyListItem(PrimaryKeys);
                        if (Valid)
                        {
                            // Reported to callers through SurveyRefershNeeded.
                            _SurveyRefersh = true;
                        }
                    }
                }

            }
            return Valid;
        }


        /// <summary>
        /// Shared cache held by NodeDataAccess, keyed by int node ID, whose values are NodeBaseView
        /// objects such as TreeNodeView and CategoryView. Indexing a missing key yields null, which
        /// the static lookups below turn into a skipped entry or the end of a walk through their as
        /// casts.
        /// </summary>
        public static Hashtable TreeNodes
        {
            get { return NodeDataAccess.TreeNodes; }
        }

        /// <summary>
        /// Reading or writing this property reads or writes the static flag in NodeDataAccess
        /// directly; this class keeps no copy.
        /// </summary>
        public static bool TreeNodeListChanged
        {
            get { return NodeDataAccess.TreeNodeListChanged; }
            set { NodeDataAccess.TreeNodeListChanged = value; }
        }

        /// <summary>
        /// Gets the sensor category lists.
        /// </summary>
        /// <value>The category views.</value>
        public static List<CategoryView> CategoryViews
        {
            get
            {
                return NodeDataAccess.CategoryViews;
            }
        }

        
        /// <summary>
        /// Loads the default database.
        /// </summary>
        public void LoadDefaultDatabase(string initialSchema)
        {
            try
            {
                
                // In trial mode the current database is the one named BLShared.DemoDatabaseName;
                // otherwise it is the stored default database ID.
                if (BLShared.IsTrialMode)
                {
                    DatabaseNode DemoDatabase = _DataAccess.GetDatabase(BLShared.DemoDatabaseName);
                    // If no demo database exists, CurrentDatabaseID keeps whatever value it held
                    // before this call.
                    if (DemoDatabase != null)
                    {
                        BLShared.CurrentDatabaseID = DemoDatabase.NodeID;
                    }
                    // The rescue database ID is looked up by BLShared.RescueDatabaseName only
                    // while IsRescueDBLoaded is false. It is cleared first, so a missing rescue
                    // database leaves it null, and RetrieveRescueNodeID then creates one on its
                    // next call.
                    if (!IsRescueDBLoaded)
                    {
                        BLShared.RescueDatabaseID = null;
                        DatabaseNode RescueDatabase = _DataAccess.GetDatabase(BLShared.RescueDatabaseName);
                        if (RescueDatabase != null)
                        {
                            BLShared.RescueDatabaseID = RescueDatabase.NodeID;
                        }
                    }
                    else
                    {
                        // check if schema has been changed
                        if (initialSchema != null &&
                            initialSchema != DAShared.ConnectionSettings.Schema)
                        {
                            // schema has changed, invalidate initial rescue database
                            // and make new one
                            IsRescueDBLoaded = false;
                            // Clearing before the lookup means that a schema without a rescue
                            // database ends with a null ID instead of the ID found under the
                            // previous schema.
                            BLShared.RescueDatabaseID = null;
                            DatabaseNode RescueDatabase = _DataAccess.GetDatabase(BLShared.RescueDatabaseName);
                            if (RescueDatabase != null)
                            {
                                BLShared.RescueDatabaseID = RescueDatabase.NodeID;
                            }

                        }
                    }
                }
                else
                {
                    // The stored default ID becomes BLShared.CurrentDatabaseID, which
                    // CreateNodeList below and the rest of the application read as the open
                    // database.
                    BLShared.CurrentDatabaseID = _DataAccess.GetDefaultDatabaseID();
                    // The same rescue lookup as in the trial branch, so the rescue ID is handled
                    // alike in both modes.
                    if (!IsRescueDBLoaded)
                    {
                        BLShared.RescueDatabaseID = null;
                        DatabaseNode RescueDatabase = _DataAccess.GetDatabase(BLShared.RescueDatabaseName);
                        if (RescueDatabase != null)
                        {
                            BLShared.RescueDatabaseID = RescueDatabase.NodeID;
                        }
                    }
                    else
                    {
                        // A null initialSchema skips the comparison, so the rescue ID is kept as
                        // it is.
                        if (initialSchema != null &&
                            initialSchema != DAShared.ConnectionSettings.Schema)
                        {
                            // schema has changed, invalidate initial rescue database
                            // and make new one
                            IsRescueDBLoaded = false;
                            BLShared.RescueDatabaseID = null;
                            DatabaseNode RescueDatabase = _DataAccess.GetDatabase(BLShared.RescueDatabaseName);
                            if (RescueDatabase != null)
                            {
                                BLShared.RescueDatabaseID = RescueDatabase.NodeID;
                            }
                        }
                    }
                }
                // Times CreateNodeList for the current database and logs the elapsed seconds at
                // Verbose level.
                DateTime test = DateTime.Now;
                _DataAccess.CreateNodeList(BLShared.CurrentDatabaseID);
                double interval = DateTime.Now.Subtract(test).TotalSeconds;
                Log.Instance.LogMsg("Time spent to CreateNodeList(BLShared.CurrentDatabaseID): " + interval + " sec", Log.Level.Verbose);
            }
            catch (Exception _Ex)

            {
                // Any failure during the load is reported as GARRALIAException carrying the
                // original message and this method's name.
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "LoadDefaultDatabase()");
            }
        }

        /// <summary>
        /// Fills the node list.
        /// </summary>
        /// <param name="NodeID">The root node ID.</param>
        public void FillNodeList(int NodeID)
        {
            NodeBase Node;
            // Loads the whole subtree rooted at NodeID and hands it with the shared TreeNodes
            // cache to the data access, which fills the cache from it.
            Node = _DataAccess.GetEntireNode(NodeID);
            _DataAccess.FillNodeList(Node, TreeNodes);
        }

        /// <summary>
        /// Saves the database.
        /// </summary>
        /// <param name="DatabaseName">Name of the database.</param>
        /// <param name="DatabaseIcon">The database icon.</param>
        public bool SaveDatabase(string DatabaseName, SysImage DatabaseIcon)
        {
            // Saving a database is always a new entry, so the duplicate-name check treats the name
            // as new.
            _CurrentMode = UIModes.NewEntry;
            DatabaseNode CurrentDatabase = new DatabaseNode();
            CurrentDatabase.NodeName = DatabaseName;
            // A new database gets order 0 and an empty NodeName170; NodeName170 is cleaned only
            // for tree nodes.
            CurrentDatabase.NodeOrder = 0;
            CurrentDatabase.NodeName170 = string.Empty;
            CurrentDatabase.DatabaseIcon = DatabaseIcon;

            // Validation shows a message box and returns false for an empty name or a name already
            // taken, and nothing is saved then.
            if (ValidateNodeData(CurrentDatabase))
            {
                return _DataAccess.SaveDatabase(CurrentDatabase);
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Saves the entire database.
        /// </summary>
        /// <param name="CurrentDatabase">The current database.</param>
        /// <returns></returns>
        public bool SaveEntireDatabase(DatabaseNode CurrentDatabase)
        {
            // Saves the database object and its whole subtree in one data access call; no
            // ValidateNodeData check and no prompt runs on this path.
            return _DataAccess.SaveEntireNode(CurrentDatabase);
        }
        

        /// <summary>
        /// Saves the entire database.
        /// </summary>
        /// <param name="CurrentDatabase">The current database.</param>
        /// <param name="SaveWithIcons">if set to <c>true</c> [save with icons].</param>
        /// <param name="PreserveID">if set to <c>true</c> [preserve I ds id from file].</param>
        /// <param name="CatCount">The cat count.</param>
        /// <returns></returns>
        public bool SaveEntireDatabase(DatabaseNode CurrentDatabase, bool SaveWithIcons, bool PreserveID, ref int CatCount)
        {
            // NodeCounter is set to 0 before this whole-tree save, as RetrieveEntireDatabase does
            // before a whole-tree read, so it starts from zero for this operation.
            _DataAccess.NodeCounter = 0;
            // CatCount is passed by reference, so the caller sees any value the data access writes
            // into it.
            return _DataAccess.SaveEntireNode(CurrentDatabase, SaveWithIcons, PreserveID, ref CatCount);
        }

        /// <summary>
        /// Saves and retrieves the database.
        /// </summary>
        /// <param name="DatabaseName">Name of the database.</param>
        /// <param name="DatabaseIcon">The database icon.</param>
        /// <returns></returns>
        public DatabaseNode SaveAndRetrieveDatabase(string DatabaseName, SysImage DatabaseIcon)
        {
            // The same construction and validation as SaveDatabase, but the stored database object
            // is returned, or null when validation failed.
            _CurrentMode = UIModes.NewEntry;
            DatabaseNode CurrentDatabase = new DatabaseNode();
            CurrentDatabase.NodeName = DatabaseName;
            CurrentDatabase.NodeOrder = 0;
            CurrentDatabase.NodeName170 = string.Empty;
            CurrentDatabase.DatabaseIcon = DatabaseIcon;

            if (ValidateNodeData(CurrentDatabase))
            {
                return _DataAccess.SaveAndGetDatabase(CurrentDatabase);
            }

            return null;
        }

        #region new
        /// <summary>
        /// Reloads the default database.
        /// </summary>
        /// <param name="IncludeMeasurements">if set to <c>true</c> [include measurements].</param>
        /// <returns></returns>
        public bool ReloadDefaultDatabase(bool IncludeMeasurements)
        {
            try
            {
                // Measurement views are reset only on request, and before the reload, so the
                // rebuilt tree is not paired with views built earlier.
                if (IncludeMeasurements)
                    MeasurementBusinessLogic.ResetMeasurementViews();

                // The schema is read just before LoadDefaultDatabase compares it with the same
                // setting, so its schema-change branch fires only if the setting changes during
                // the load; while IsRescueDBLoaded is true, the rescue ID is otherwise kept.
                string InitialSchema = DAShared.ConnectionSettings.Schema;

                LoadDefaultDatabase(InitialSchema);

                return true;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "ReloadDefaultDatabase(bool IncludeMeasurements)");
            }
        }
        #endregion
        /// <summary>
        /// Sets the default database.
        /// </summary>
        /// <param name="DatabaseID">The database ID.</param>
        public bool SetDefaultDatabase(int DatabaseID, string initialSchema)
        {
            try
            {
                bool Success = false;
                // Measurement views are reset and the tree reloaded only after the data access has
                // stored the new default; a false result leaves the loaded database as it was.
                if (_DataAccess.SetDefaultDatabaseID(DatabaseID))
                {
                    MeasurementBusinessLogic.ResetMeasurementViews();
                    LoadDefaultDatabase(initialSchema);
                    Success =  true;
                }
                return Success;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "SetDefaultDatabase(int DatabaseID)");
            }
        }

        /// <summary>
        /// Updates the database.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="DatabaseID">The database ID.</param>
        /// <param name="DatabaseName">Name of the database.</param>
        /// <param name="DatabaseIcon">The database icon.</param>
        /// <returns></returns>
        public bool UpdateDatabase(Guid uid, int DatabaseID, string DatabaseName, SysImage DatabaseIcon)
        {

            bool Success = false;

            // EditEntry makes the duplicate-name check treat this as an edit of an existing node.
            _CurrentMode = UIModes.EditEntry;
            // Fetches the existing database object from the persistence facade by its guid; the
            // DatabaseID parameter is not used. When no object is found, the method returns false.
            DatabaseNode CurrentDatabase = (DatabaseNode)PersistenceFacade.GetInstance.Get(uid, DatabaseNode.className);
            if (CurrentDatabase != null)
            {
                // The new name, an empty NodeName170 and the icon are written onto the fetched
                // object before validation runs, so they stay on it even when validation rejects
                // them.
                CurrentDatabase.NodeName = DatabaseName;
                CurrentDatabase.NodeName170 = string.Empty;
                CurrentDatabase.DatabaseIcon = DatabaseIcon;


                if (ValidateNodeData(CurrentDatabase))
                {
                    if (_DataAccess.UpdateDatabase(CurrentDatabase))
                    {
                        Success = true;
                    }
                }
            }

            return Success;
        }

        /// <summary>
        /// Gets the root parent ID.
        /// </summary>
        /// <returns></returns>
        public int RootParentID()
        {
            return _DataAccess.GetRootParentID();
        }

        /// <summary>
        /// Deletes the node.
        /// </summary>
        /// <param name="NodeID">The node ID.</param>
        /// <returns></returns>
        public bool DeleteNode(int NodeID)
        {
            bool Success = false;
            // Records DeleteEntry as the mode; this path calls no validation and shows no prompt,
            // unlike DeleteDatabase and DeleteTreeNode, which confirm first and then call here.
            _CurrentMode = UIModes.DeleteEntry;
            if (_DataAccess.DeleteNode(NodeID))
            {
                Success = true;
            }
            return Success;
        }

        /// <summary>
        /// Deletes the database.
        /// </summary>
        /// <param name="DatabaseID">The database ID.</param>
        /// <returns></returns>
        public bool DeleteDatabase(int DatabaseID)
        {
            bool Success = false;
            // Asks for confirmation first; answering No returns false without touching anything.
            if (MessageBox.Show(
                    _ResManager.GetString("String53", BLShared.CurrentUICulture),
                    _ResManager.GetString("String54", BLShared.CurrentUICulture),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                    ) == DialogResult.Yes)
            {
                if (DeleteNode(DatabaseID))
                {
                    // Only deleting the database that is currently open requires a new default;
                    // CurrentDatabaseID is converted to int to compare it with DatabaseID.
                    if ((BLShared.CurrentDatabaseID != null) && (DatabaseID == Convert.ToInt32(BLShared.CurrentDatabaseID)))
                    {
                        SysConfigBusinessLogic _BL = new SysConfigBusinessLogic();
                        // Writes the Default_Settings DatabaseID setting with an empty value and
                        // reloads the settings, so the deleted ID is no longer held as the
                        // default.
                        SysConfig _SysConfig = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings,
                            SysConfigBusinessLogic.DefaultSettings.DatabaseID, "");
                        _BL.UpdateSystemSetting(_SysConfig);
                        _BL.ReloadDefaultSettings();
                        // CurrentDatabaseID is cleared before the reload, so LoadDefaultDatabase
                        // picks a database again; outside trial mode it reads the default ID from
                        // the data access.
                        BLShared.CurrentDatabaseID = null;
                        // The current schema is passed, so the rescue ID lookup in
                        // LoadDefaultDatabase depends only on IsRescueDBLoaded.
                        string InitialSchema = DAShared.ConnectionSettings.Schema;
                        this.LoadDefaultDatabase(InitialSchema);
                    }
                    Success = true;
                }
            }
            return Success;
        }

        /// <summary>
        /// Saves the and retrieve tree node.
        /// </summary>
        /// <param name="TreeNodeParentID">The tree node parent ID.</param>
        /// <param name="TreeNodeName">Name of the tree node.</param>
        /// <param name="GARRALIA170Name">Name of the SD T170.</param>
        /// <param name="TreeNodeIcons">The tree node icons.</param>
        /// <param name="NavigationImage">The navigation image.</param>
        /// <returns></returns>
        public int? SaveTreeNode(int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name,
            List<SysImage> TreeNodeIcons, SysImage NavigationImage)
        {
            // Returns the new node's NodeID, or null when SaveAndRetrieveTreeNode rejected the
            // node or got no node back from the data access.
            int? NodeID = null;
            _CurrentMode = UIModes.NewEntry;
            TreeNode CurrentTreeNode = null;
            /// Save new TreeNode
            CurrentTreeNode = this.SaveAndRetrieveTreeNode(
                    TreeNodeParentID,
                    TreeNodeName,
                    GARRALIA170Name,
                    TreeNodeIcons,
                    NavigationImage);
            ///Retrieve the NodeID
            if (CurrentTreeNode != null)
            {
                NodeID = CurrentTreeNode.NodeID;
            }

            return NodeID;
        }

        /// <summary>
        /// Saves the and retrieve tree node.
        /// </summary>
        /// <param name="TreeNodeParentID">The tree node parent ID.</param>
        /// <param name="TreeNodeName">Name of the tree node.</param>
        /// <param name="GARRALIA170Name">Name of the SD T170.</param>
        /// <param name="TreeNodeIcons">The tree node icons.</param>
        /// <param name="NavigationImage">The navigation image.</param>
        /// <returns></returns>
        public TreeNode SaveAndRetrieveTreeNode(int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name,
            List<SysImage> TreeNodeIcons, SysImage NavigationImage)
        {
            _CurrentMode = UIModes.NewEntry;
            TreeNode CurrentTreeNode = new TreeNode();
            CurrentTreeNode.ParentID = TreeNodeParentID;
            CurrentTreeNode.NodeName = TreeNodeName;
            CurrentTreeNode.NodeName170 = GARRALIA170Name;
            // The new node is placed after its siblings, using the next order number for its
            // parent.
            CurrentTreeNode.NodeOrder = _DataAccess.GetNextOrderNumber(TreeNodeParentID);
            CurrentTreeNode.NavigationImage = NavigationImage;
            CurrentTreeNode.NodeIcons = TreeNodeIcons;

            // Continues in the overload below, which validates and saves the built node.
            return SaveAndRetrieveTreeNode(CurrentTreeNode);
        }

        /// <summary>
        /// Saves the and retrieve tree node.
        /// </summary>
        /// <param name="TreeNode">The tree node.</param>
        /// <returns></returns>
        public TreeNode SaveAndRetrieveTreeNode(TreeNode TreeNode)
        {
            // _CurrentMode is not set here; it keeps the mode left by the previous call, which is
            // NewEntry on a fresh instance or when reached from the overload above. Null comes
            // back when validation fails.
            if (ValidateNodeData(TreeNode))
            {
                TreeNode _TreeNode = _DataAccess.SaveAndGetTreeNode(TreeNode);
                return _TreeNode;
            }
            return null;
        }

        /// <summary>
        /// Retrieves the rescue node ID.
        /// </summary>
        /// <returns></returns>
        public int? RetrieveRescueNodeID()
        {
            // The rescue database is created only when no ID is known yet; after that the ID
            // cached in BLShared is returned without any database call.
            if (BLShared.RescueDatabaseID == null)
            {
                _CurrentMode = UIModes.NewEntry;
                DatabaseNode TempDatabase = new DatabaseNode();
                // The rescue database gets order 0 and the fixed BLShared.RescueDatabaseName; its
                // NodeName170 keeps the DatabaseNode default.
                TempDatabase.NodeOrder = 0;
                TempDatabase.NodeName = BLShared.RescueDatabaseName;

                // When validation fails or the save returns null, RescueDatabaseID stays null and
                // null is returned.
                if (ValidateNodeData(TempDatabase))
                {
                    DatabaseNode NewDatabase = _DataAccess.SaveAndGetDatabase(TempDatabase);
                    if (NewDatabase != null)
                    {
                        BLShared.RescueDatabaseID = NewDatabase.NodeID;
                    }
                }
            }

            return BLShared.RescueDatabaseID;
        }

        /// <summary>
        /// Saves the tree node and retrieve I d.
        /// </summary>
        /// <param name="TreeNodeParentID">The tree node parent ID.</param>
        /// <param name="TreeNodeName">Name of the tree node.</param>
        /// <param name="GARRALIA170Name">Name of the SD T170.</param>
        /// <param name="Trans">The trans.</param>
        /// <returns></returns>
        public int? SaveTreeNodeAndRetrieveID(int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name, IDbTransaction Trans)
        {
            int? NodeID = null;

            // An existing child with the same name under the parent is reused and its ID returned
            // without validation or saving; only when none is found is a new tree node built.
            NodeID = _DataAccess.GetNodeID(TreeNodeName, TreeNodeParentID);
            if (NodeID == null)
            {
                _CurrentMode = UIModes.NewEntry;
                

                TreeNode TempTreeNode = new TreeNode();
                TempTreeNode.ParentID = TreeNodeParentID;
                TempTreeNode.NodeName = TreeNodeName;
                TempTreeNode.NodeName170 = GARRALIA170Name;
                // Only the final save receives Trans; the name lookup, the order number and the
                // validation run outside it.
                TempTreeNode.NodeOrder = _DataAccess.GetNextOrderNumber(TreeNodeParentID);

                // Validation can show message boxes or the survey prompt for the parent, also when
                // this method is called inside a transaction.
                if (ValidateNodeData(TempTreeNode))
                {
                    NodeID = _DataAccess.SaveTreeNodeNode(TempTreeNode, Trans);
                }
            }

            return NodeID;
        }

        /// <summary>
        /// Saves the and retrieve tree node.
        /// </summary>
        /// <param name="_TreeNode">The _ tree node.</param>
        /// <returns></returns>
        public int? SaveTreeNodeAndRetrieveID(TreeNode _TreeNode, IDbTransaction Trans)
        {
            int? NodeID = null;

            // Saves the caller-built node after validation, under whatever _CurrentMode the last
            // call left; returns null when validation fails.
            if (ValidateNodeData(_TreeNode))
            {
                NodeID = _DataAccess.SaveTreeNodeNode(_TreeNode, Trans);
            }
            return NodeID;
        }

        /// <summary>
        /// Updates the node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public bool UpdateNode(NodeBase node)
        {
            bool Success = false;

            // EditEntry makes the duplicate-name check treat the node as an existing entry.
            _CurrentMode = UIModes.EditEntry;
            if (ValidateNodeData(node))
            {
                // Tree nodes and categories go to their own update calls; a database node passes
                // validation but leaves Success false, because neither branch matches it.
                if (node.TreeNodeType == TreeNodeTypes.TreeNode)
                {
                    Success = _DataAccess.UpdateTreeNode(node as TreeNode);
                }
                else
                {
                    if (node.TreeNodeType == TreeNodeTypes.Category)
                    {
                        Success = _DataAccess.UpdateCategory(node as MeasurementNode);
                    }
                }
            
            }

            return Success;
        }


        /// <summary>
        /// Updates the tree node.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="TreeNodeID">The tree node ID.</param>
        /// <param name="TreeNodeParentID">The tree node parent ID.</param>
        /// <param name="TreeNodeName">Name of the tree node.</param>
        /// <param name="GARRALIA170Name">Name of the SD T170.</param>
        /// <param name="TreeNodeIcons">The tree node icons.</param>
        /// <param name="NavigationImage">The navigation image.</param>
        /// <param name="TreeNodeOrder">The tree node order.</param>
        /// <returns></returns>
        public bool UpdateTreeNode(Guid uid, int TreeNodeID, int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name,
            List<SysImage> TreeNodeIcons, SysImage NavigationImage, int TreeNodeOrder)
        {
            bool Success = false;
            _CurrentMode = UIModes.EditEntry;
            // Builds a fresh TreeNode from the parameters with the existing guid and ID instead of
            // loading the stored node, so fields not passed here hold TreeNode defaults.
            TreeNode CurrentTreeNode = new TreeNode();
            CurrentTreeNode.m_guid = uid;
            CurrentTreeNode.NodeID = TreeNodeID;
            CurrentTreeNode.ParentID = TreeNodeParentID;
            CurrentTreeNode.NodeName = TreeNodeName;
            CurrentTreeNode.NodeName170 = GARRALIA170Name;
            CurrentTreeNode.NodeOrder = TreeNodeOrder;
            CurrentTreeNode.NavigationImage = NavigationImage;
            CurrentTreeNode.NodeIcons = TreeNodeIcons;
            if (ValidateNodeData(CurrentTreeNode))
            {
                Success = _DataAccess.UpdateTreeNode(CurrentTreeNode);
            }
            return Success;
        }

        /// <summary>
        /// Saves the category.
        /// </summary>
        /// <param name="CurrentCategory">The current category.</param>
        /// <returns></returns>
        private bool SaveCategory(MeasurementNode CurrentCategory)
        {
            // A non-null category means validation passed and the data access returned the stored
            // object; anything else is reported as false.
            MeasurementNode _Category = this.SaveAndRetrieveCategory(CurrentCategory);
            if (_Category != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Saves and retrieve category.
        /// </summary>
        /// <param name="CurrentCategory">The current category.</param>
        /// <returns></returns>
        public MeasurementNode SaveAndRetrieveCategory(MeasurementNode CurrentCategory)
        {
            MeasurementNode NewCategory = null;
            // Validation rejects an empty name or a second category with the same sensor under the
            // parent, and null is returned then.
            if (ValidateNodeData(CurrentCategory))
            {
                NewCategory = _DataAccess.SaveAndGetCategory(CurrentCategory);
            }
            return NewCategory;
        }

        /// <summary>
        /// Creates the category.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="CategoryOrder">The category order.</param>
        /// <param name="samplerate">The samplerate.</param>
        /// <param name="filter_mk1">The filter_mk1.</param>
        /// <param name="filter_mk2">The filter_mk2.</param>
        /// <param name="emissivity">The emissivity.</param>
        /// <param name="recordTime">The record time.</param>
        /// <returns></returns>
        private MeasurementNode CreateCategory(Guid uid, int? CategoryID, string CategoryName, int ParentID, string SoftID,
            int? samplerate, int? filter_mk1, int? filter_mk2, int? CategoryOrder, double? emissivity, int? recordTime)
        {
            
            // Builds an unsaved category and its CategoryDetail from the parameters. Explicit
            // values always win, and the sensor-specific defaults below fill only fields that are
            // still null. Nothing is validated or saved here.
            MeasurementNode Category = new MeasurementNode();
            // CategoryID is given only by the update methods; the save methods pass null, so a new
            // category leaves NodeID and CategoryID at their defaults.
            if (CategoryID != null)
            {
                Category.NodeID = CategoryID.Value;
            }

            Category.m_guid = uid;
            Category.NodeName = CategoryName;
            Category.NodeName170 = string.Empty;
            Category.ParentID = ParentID;

            // An update passes its stored order, while a new category is placed after its parent's
            // current children.
            if (CategoryOrder != null)
            {
                Category.NodeOrder = CategoryOrder.Value;
            }
            else
            {
                Category.NodeOrder = _DataAccess.GetNextOrderNumber(ParentID);
            }
            SensorBusinessLogic _SensorDataAccess = new SensorBusinessLogic();
            CategoryDetail TempDetail = new CategoryDetail();
            if (CategoryID != null)
            {
                TempDetail.CategoryID = CategoryID.Value;
            }
            // The sensor is loaded from its SoftID; the defaults below read its group, flags and
            // SoftID, so the sensor must exist.
            TempDetail.CategorySensor = _SensorDataAccess.RetrieveSensor(SoftID);
            if (samplerate != null)
            {
                TempDetail.Samplerate = samplerate.Value;
            }
            if (filter_mk1 != null)
            {
                TempDetail.Filter_mk1 = filter_mk1.Value;
            }
            if (filter_mk2 != null)
            {
                TempDetail.Filter_mk2 = filter_mk2.Value;
            }
            if (emissivity != null)
            {
                TempDetail.Emissivity = emissivity.Value;
            }
            if (recordTime != null)
            {
                TempDetail.Recordtime = recordTime.Value;
            }

            // Ultrasound_Basic sensors default to Samplerate 8, Filter_mk1 30 and Recordtime 0.
            // Example: SoftID 0x0219 with no arguments gets Mixer_mk1 2 and keeps Mixer_mk2 null,
            // while any other basic ultrasound sensor gets Mixer_mk1 1 and Mixer_mk2 0.
            if (TempDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            {
                if (TempDetail.Samplerate == null)
                {
                    TempDetail.Samplerate = 8;
                }
                if (TempDetail.Filter_mk1 == null)
                {
                    TempDetail.Filter_mk1 = 30;
                }
                if (TempDetail.Recordtime == null)
                {
                    TempDetail.Recordtime = 0;
                }
                if (TempDetail.Mixer_mk1 == null)
                {
                    // The three listed SoftIDs share Mixer_mk1 2; every other basic ultrasound
                    // sensor gets 1. The mixers are not parameters, so only these defaults set
                    // them.
                    if (TempDetail.CategorySensor.SoftID == "0x0219" || TempDetail.CategorySensor.SoftID == "0x0229" || TempDetail.CategorySensor.SoftID == "0x020B")
                    {
                        TempDetail.Mixer_mk1 = 2;
                    }
                    else
                    {
                        TempDetail.Mixer_mk1 = 1;
                    }

                }

                if (TempDetail.Mixer_mk2 == null)
                {
                    // The negated test of the same three SoftIDs: those leave Mixer_mk2 null, and
                    // all others get 0.
                    if (TempDetail.CategorySensor.SoftID != "0x0219" &&
                        TempDetail.CategorySensor.SoftID != "0x0229" &&
                        TempDetail.CategorySensor.SoftID != "0x020B")
                    {
                        TempDetail.Mixer_mk2 = 0;
                    }
                }
            }
            else
            {
                // Extended sensors flagged IsDynamicHeterodyned get Samplerate 8, Filter_mk1 30
                // and Recordtime 3. Only SoftID 0x030B gets Mixer_mk1 2 and no Mixer_mk2 default;
                // the others get 1 and 0.
                if (TempDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended &&
                    TempDetail.CategorySensor.IsDynamicHeterodyned)
                {
                    if (TempDetail.Samplerate == null)
                    {
                        TempDetail.Samplerate = 8;
                    }
                    if (TempDetail.Filter_mk1 == null)
                    {
                        TempDetail.Filter_mk1 = 30;
                    }

                    if (TempDetail.Recordtime == null)
                    {
                        TempDetail.Recordtime = 3;
                    }

                    if (TempDetail.Mixer_mk1 == null)
                    {
                        if (TempDetail.CategorySensor.SoftID == "0x030B")
                        {
                            TempDetail.Mixer_mk1 = 2;
                        }
                        else
                        {
                            TempDetail.Mixer_mk1 = 1;
                        }
                    }
                    if (TempDetail.Mixer_mk2 == null)
                    {
                        if (TempDetail.CategorySensor.SoftID != "0x030B")
                        {
                            TempDetail.Mixer_mk2 = 0;
                        }
                    }
                }
                else
                {
                    // Extended sensors flagged IsDynamicRaw get Samplerate 128, Filter_mk1 150,
                    // Recordtime 3 and 0 for both mixers.
                    if (TempDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended &&
                        TempDetail.CategorySensor.IsDynamicRaw)
                    {
                        if (TempDetail.Samplerate == null)
                        {
                            TempDetail.Samplerate = 128;
                        }
                        if (TempDetail.Filter_mk1 == null)
                        {
                            TempDetail.Filter_mk1 = 150;
                        }


                        if (TempDetail.Recordtime == null)
                        {
                            TempDetail.Recordtime = 3;
                        }

                        if (TempDetail.Mixer_mk1 == null)
                        {
                            TempDetail.Mixer_mk1 = 0;
                        }

                        if (TempDetail.Mixer_mk2 == null)
                        {
                            TempDetail.Mixer_mk2 = 0;
                        }

                    }
                    else
                    {
                        // The remaining sensors are matched on the SoftID parameter. 0x0C01 and
                        // 0x0E01 share Samplerate 8, Filter_mk1 170 and 2 for both mixers, and
                        // differ only in Recordtime: 0 for 0x0C01 and 3 for 0x0E01.
                        if (SoftID == "0x0C01" || SoftID == "0x0E01")
                        {
                            if (TempDetail.Samplerate == null)
                            {
                                TempDetail.Samplerate = 8;
                            }
                            if (TempDetail.Filter_mk1 == null)
                            {
                                TempDetail.Filter_mk1 = 170;
                            }
                            // Each branch tests Recordtime for null again, so a Recordtime passed
                            // in by the caller is kept for both IDs.
                            if (TempDetail.Recordtime == null && SoftID == "0x0C01")
                            {
                                TempDetail.Recordtime = 0;
                            }
                            else
                            {
                                if (TempDetail.Recordtime == null && SoftID == "0x0E01")
                                {
                                    TempDetail.Recordtime = 3;
                                }
                            }
                            if (TempDetail.Mixer_mk1 == null)
                            {
                                TempDetail.Mixer_mk1 = 2;
                            }
                            if (TempDetail.Mixer_mk2 == null)
                            {
                                TempDetail.Mixer_mk2 = 2;
                            }
                        }
                        else
                        {
                            // 0x0C02 and 0x0E02 follow the same pattern with Samplerate 32 and
                            // Filter_mk1 180; Recordtime is 0 for 0x0C02 and 3 for 0x0E02, and
                            // both mixers are 2.
                            if (SoftID == "0x0C02" || SoftID == "0x0E02")
                            {
                                if (TempDetail.Samplerate == null)
                                {
                                    TempDetail.Samplerate = 32;
                                }
                                if (TempDetail.Filter_mk1 == null)
                                {
                                    TempDetail.Filter_mk1 = 180;
                                }
                                if (TempDetail.Recordtime == null && SoftID == "0x0C02")
                                {
                                    TempDetail.Recordtime = 0;
                                }
                                else
                                {
                                    if (TempDetail.Recordtime == null && SoftID == "0x0E02")
                                    {
                                        TempDetail.Recordtime = 3;
                                    }
                                }
                                if (TempDetail.Mixer_mk1 == null)
                                {
                                    TempDetail.Mixer_mk1 = 2;
                                }
                                if (TempDetail.Mixer_mk2 == null)
                                {
                                    TempDetail.Mixer_mk2 = 2;
                                }

                            }
                            else
                            {
                                // Any other sensor gets no defaults except temperature sensors,
                                // whose Emissivity defaults to 1.0.
                                if (TempDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                                {
                                    if (TempDetail.Emissivity == null)
                                    {
                                        TempDetail.Emissivity = 1.0;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Filter_mk2 defaults run after the group defaults, for every sensor, keyed on the
            // loaded sensor's SoftID: 219 for the first list, 218 for the second, 214 for 0x0C01
            // and 0x0E01, and 215 for 0x0C02 and 0x0E02. A SoftID found in no list keeps
            // Filter_mk2 null. Example: SoftID 0x0203 with filter_mk2 null ends with 218, while
            // the same call with filter_mk2 5 keeps 5.
            if (TempDetail.Filter_mk2 == null)
            {
                // The LINQ Contains on a string array uses the default string comparer, which is
                // ordinal and case-sensitive, so "0x020a" would not match "0x020A".
                if (new string[] { "0x020A", "0x030A", "0x0208", "0x0308", "0x0211", "0x0311", "0x0411" }.Contains(TempDetail.CategorySensor.SoftID))
                {
                    TempDetail.Filter_mk2 = 219;
                }
                else
                {
                    if (new string[] { "0x0203", "0x0303", "0x0202", "0x0302", "0x0204", "0x0304", "0x0205", "0x0305", "0x0201", "0x0301", "0x020C", "0x030C", "0x020E", "0x030E", "0x020F", "0x030F", "0x0210", "0x0310", "0x020D", "0x030D" }.Contains(TempDetail.CategorySensor.SoftID))
                    {
                        TempDetail.Filter_mk2 = 218;
                    }
                    else
                    {
                        if (new string[] { "0x0C01", "0x0E01" }.Contains(TempDetail.CategorySensor.SoftID))
                        {
                            TempDetail.Filter_mk2 = 214;
                        }
                        else
                        {
                            if (new string[] { "0x0C02", "0x0E02" }.Contains(TempDetail.CategorySensor.SoftID))
                            {
                                TempDetail.Filter_mk2 = 215;
                            }
                        }
                    }
                }
            }

            // The detail is attached last, after every default has been applied.
            Category.CategoryDetail = TempDetail;


            return Category;
        }

        /// <summary>
        /// Creates the category.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="Intervel">The intervel.</param>
        /// <param name="IntervelCategory">The intervel category.</param>
        /// <param name="samplerate">The samplerate.</param>
        /// <param name="filter_mk1">The filter_mk1.</param>
        /// <param name="filter_mk2">The filter_mk2.</param>
        /// <param name="CategoryOrder">The category order.</param>
        /// <param name="emissivity">The emissivity.</param>
        /// <param name="recordTime">The record time.</param>
        /// <returns></returns>
        private MeasurementNode CreateCategory(Guid uid, int? CategoryID, string CategoryName, int ParentID, string SoftID,
             int Intervel, CategoryIntervels IntervelCategory,
             int? samplerate, int? filter_mk1, int? filter_mk2, int? CategoryOrder, double? emissivity, int? recordTime)
        {
            
            // Builds a category with the same construction and the same default table as the
            // overload above; the only addition is the interval value and unit, which the first
            // overload leaves at the CategoryDetail defaults. The two overloads hold separate
            // copies of the defaults, so a change to one copy does not reach the other.
            MeasurementNode Category = new MeasurementNode();
            if (CategoryID != null)
            {
                Category.NodeID = CategoryID.Value;
            }

            Category.m_guid = uid;
            Category.NodeName = CategoryName;
            Category.NodeName170 = string.Empty;
            Category.ParentID = ParentID;
            if (CategoryOrder != null)
            {
                Category.NodeOrder = CategoryOrder.Value;
            }
            else
            {
                Category.NodeOrder = _DataAccess.GetNextOrderNumber(ParentID);
            }
            SensorBusinessLogic _SensorDataAccess = new SensorBusinessLogic();
            CategoryDetail TempDetail = new CategoryDetail();

            if (CategoryID != null)
            {
                TempDetail.CategoryID = CategoryID.Value;
            }

            TempDetail.CategorySensor = _SensorDataAccess.RetrieveSensor(SoftID);
            // CategoryIntervel and IntervelType later drive GetNextMeasurementDate, which
            // IsOverdue and RetrieveToDoList use to find the next due time.
            TempDetail.CategoryIntervel = Intervel;
            TempDetail.IntervelType = IntervelCategory;

            if (samplerate != null)
            {
                TempDetail.Samplerate = samplerate.Value;
            }
            if (filter_mk1 != null)
            {
                TempDetail.Filter_mk1 = filter_mk1.Value;
            }
            if (filter_mk2 != null)
            {
                TempDetail.Filter_mk2 = filter_mk2.Value;
            }
            if (emissivity != null)
            {
                TempDetail.Emissivity = emissivity.Value;
            }
            if (recordTime != null)
            {
                TempDetail.Recordtime = recordTime.Value;
            }


            // The default branches follow the first overload value for value: Ultrasound_Basic,
            // dynamic heterodyned, dynamic raw, the four SoftID cases, and then temperature
            // emissivity.
            if (TempDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            {
                if (TempDetail.Samplerate == null)
                {
                    TempDetail.Samplerate = 8;
                }
                if (TempDetail.Filter_mk1 == null)
                {
                    TempDetail.Filter_mk1 = 30;
                }
                if (TempDetail.Recordtime == null)
                {
                    TempDetail.Recordtime = 0;
                }
                if (TempDetail.Mixer_mk1 == null)
                {
                    if (TempDetail.CategorySensor.SoftID == "0x0219" || TempDetail.CategorySensor.SoftID == "0x0229" || TempDetail.CategorySensor.SoftID == "0x020B")
                    {
                        TempDetail.Mixer_mk1 = 2;
                    }
                    else
                    {
                        TempDetail.Mixer_mk1 = 1;
                    }

                }

                if (TempDetail.Mixer_mk2 == null)
                {
                    if (TempDetail.CategorySensor.SoftID != "0x0219" &&
                        TempDetail.CategorySensor.SoftID != "0x0229" &&
                        TempDetail.CategorySensor.SoftID != "0x020B")
                    {
                        TempDetail.Mixer_mk2 = 0;
                    }
                }
            }
            else
            {
                if (TempDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended &&
                    TempDetail.CategorySensor.IsDynamicHeterodyned)
                {
                    if (TempDetail.Samplerate == null)
                    {
                        TempDetail.Samplerate = 8;
                    }
                    if (TempDetail.Filter_mk1 == null)
                    {
                        TempDetail.Filter_mk1 = 30;
                    }
                    if (TempDetail.Recordtime == null)
                    {
                        TempDetail.Recordtime = 3;
                    }
                    if (TempDetail.Mixer_mk1 == null)
                    {
                        if (TempDetail.CategorySensor.SoftID == "0x030B")
                        {
                            TempDetail.Mixer_mk1 = 2;
                        }
                        else
                        {
                            TempDetail.Mixer_mk1 = 1;
                        }
                    }
                    if (TempDetail.Mixer_mk2 == null)
                    {
                        if (TempDetail.CategorySensor.SoftID != "0x030B")
                        {
                            TempDetail.Mixer_mk2 = 0;
                        }
                    }
                }
                else
                {
                    if (TempDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended &&
                        TempDetail.CategorySensor.IsDynamicRaw)
                    {
                        if (TempDetail.Samplerate == null)
                        {
                            TempDetail.Samplerate = 128;
                        }
                        if (TempDetail.Filter_mk1 == null)
                        {
                            TempDetail.Filter_mk1 = 150;
                        }

                        if (TempDetail.Recordtime == null)
                        {
                            TempDetail.Recordtime = 3;
                        }
                        if (TempDetail.Mixer_mk1 == null)
                        {
                            TempDetail.Mixer_mk1 = 0;
                        }

                        if (TempDetail.Mixer_mk2 == null)
                        {
                            TempDetail.Mixer_mk2 = 0;
                        }
                    }
                    else
                    {
                        if (SoftID == "0x0C01" || SoftID == "0x0E01")
                        {
                            if (TempDetail.Samplerate == null)
                            {
                                TempDetail.Samplerate = 8;
                            }
                            if (TempDetail.Filter_mk1 == null)
                            {
                                TempDetail.Filter_mk1 = 170;
                            }
                            if (TempDetail.Recordtime == null && SoftID == "0x0C01")
                            {
                                TempDetail.Recordtime = 0;
                            }
                            else
                            {
                                if (TempDetail.Recordtime == null && SoftID == "0x0E01")
                                {
                                    TempDetail.Recordtime = 3;
                                }
                            }
                            if (TempDetail.Mixer_mk1 == null)
                            {
                                TempDetail.Mixer_mk1 = 2;
                            }
                            if (TempDetail.Mixer_mk2 == null)
                            {
                                TempDetail.Mixer_mk2 = 2;
                            }
                        }
                        else
                        {
                            if (SoftID == "0x0C02" || SoftID == "0x0E02")
                            {
                                if (TempDetail.Samplerate == null)
                                {
                                    TempDetail.Samplerate = 32;
                                }
                                if (TempDetail.Filter_mk1 == null)
                                {
                                    TempDetail.Filter_mk1 = 180;
                                }
                                if (TempDetail.Recordtime == null && SoftID == "0x0C02")
                                {
                                    TempDetail.Recordtime = 0;
                                }
                                else
                                {
                                    if (TempDetail.Recordtime == null && SoftID == "0x0E02")
                                    {
                                        TempDetail.Recordtime = 3;
                                    }
                                }
                                if (TempDetail.Mixer_mk1 == null)
                                {
                                    TempDetail.Mixer_mk1 = 2;
                                }
                                if (TempDetail.Mixer_mk2 == null)
                                {
                                    TempDetail.Mixer_mk2 = 2;
                                }
                            }
                            else
                            {
                                if (TempDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                                {
                                    if (TempDetail.Emissivity == null)
                                        TempDetail.Emissivity = 1.0;
                                }
                            }
                        }
                    }
                }
            }

            // The same Filter_mk2 lists and values as in the first overload, keyed on the loaded
            // sensor's SoftID.
            if (TempDetail.Filter_mk2 == null)
            {
                if (new string[] { "0x020A", "0x030A", "0x0208", "0x0308", "0x0211", "0x0311", "0x0411" }.Contains(TempDetail.CategorySensor.SoftID))
                {
                    TempDetail.Filter_mk2 = 219;
                }
                else
                {
                    if (new string[] { "0x0203", "0x0303", "0x0202", "0x0302", "0x0204", "0x0304", "0x0205", "0x0305", "0x0201", "0x0301", "0x020C", "0x030C", "0x020E", "0x030E", "0x020F", "0x030F", "0x0210", "0x0310", "0x020D", "0x030D" }.Contains(TempDetail.CategorySensor.SoftID))
                    {
                        TempDetail.Filter_mk2 = 218;
                    }
                    else
                    {
                        if (new string[] { "0x0C01", "0x0E01" }.Contains(TempDetail.CategorySensor.SoftID))
                        {
                            TempDetail.Filter_mk2 = 214;
                        }
                        else
                        {
                            if (new string[] { "0x0C02", "0x0E02" }.Contains(TempDetail.CategorySensor.SoftID))
                            {
                                TempDetail.Filter_mk2 = 215;
                            }
                        }
                    }
                }
            }
            Category.CategoryDetail = TempDetail;



            return Category;
        }

        /// <summary>
        /// Saves the and retrieve category ID.
        /// </summary>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="Parent_ID">The parent_ ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="samplerate">The samplerate.</param>
        /// <param name="filter_mk1">The filter_mk1.</param>
        /// <param name="filter_mk2">The filter_mk2.</param>
        /// <param name="emissivity">The emissivity.</param>
        /// <param name="recordTime">The record time.</param>
        /// <returns></returns>
        public int? SaveCategoryAndRetrieveID(string CategoryName, int Parent_ID, string SoftID,
            int? samplerate, int? filter_mk1, int? filter_mk2, double? emissivity, int? recordTime, IDbTransaction Trans)
        {
            int? CategoryID = null;
            // An existing node with this name under the parent is reused and its ID returned; the
            // lookup is by name and parent only.
            CategoryID = _DataAccess.GetNodeID(CategoryName, Parent_ID);
            if (CategoryID == null)
            {
                _CurrentMode = UIModes.NewEntry;

                // The new category is saved without ValidateNodeData, so no message box or survey
                // prompt appears and the same-sensor check does not run; only the insert receives
                // Trans. CategoryOrder is null, so the next order number for the parent is used.
                CategoryID = _DataAccess.SaveCategoryNode(CreateCategory(Guid.Empty, null, CategoryName, Parent_ID, SoftID, samplerate, filter_mk1, filter_mk2, null, emissivity, recordTime), Trans);
            }

            return CategoryID;
        }

        /// <summary>
        /// Saves a caller-built category inside Trans after ValidateNodeData and returns the new
        /// ID, or null when validation fails. _CurrentMode is not set, which does not matter here
        /// because categories skip the duplicate-name check.
        /// </summary>
        public int? SaveCategoryAndRetrieveID(MeasurementNode measurNode, IDbTransaction Trans)
        {
            int? CategoryID = null;
            if (ValidateNodeData(measurNode))
            {
                CategoryID = _DataAccess.SaveCategoryNode(measurNode, Trans);
            }
            return CategoryID;
        }

        /// <summary>
        /// Saves and retrieve category.
        /// </summary>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="Trans">The trans.</param>
        /// <returns></returns>
        public MeasurementNode SaveCategoryAndRetrieve(string CategoryName, int ParentID, string SoftID, IDbTransaction Trans)
        {
            MeasurementNode _Category = null;
            // Returns the existing category with this name under the parent when there is one;
            // otherwise saves a new one built with every setting left to the sensor defaults,
            // without validation.
            _Category = _DataAccess.GetCategory(CategoryName, ParentID);
            if (_Category == null)
            {
                _CurrentMode = UIModes.NewEntry;

                _Category = _DataAccess.SaveAndGetCategoryNode(
                    CreateCategory(Guid.Empty, 
                    null, 
                    CategoryName, 
                    ParentID, 
                    SoftID, 
                    null, 
                    null, 
                    null, 
                    null, 
                    null, 
                    null), 
                    Trans);
            }
            return _Category;
        }


        /// <summary>
        /// Gets the next order number.
        /// </summary>
        /// <param name="ParentID">The parent ID.</param>
        /// <returns></returns>
        public int GetNextOrderNumber(int ParentID)
        {
            return _DataAccess.GetNextOrderNumber(ParentID);
        }

        /// <summary>
        /// Saves the category.
        /// </summary>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <returns></returns>
        public bool SaveCategory(string CategoryName, int ParentID, string SoftID)
        {
            _CurrentMode = UIModes.NewEntry;
            // Every optional setting is null, so the category gets only the sensor defaults from
            // CreateCategory.
            return SaveCategory(CreateCategory(Guid.Empty, null, CategoryName, ParentID, SoftID, null, null, null, null, null, null));
        }

        /// <summary>
        /// Saves the category.
        /// </summary>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="Intervel">The intervel.</param>
        /// <param name="IntervelCategory">The intervel category.</param>
        /// <returns></returns>
        public bool SaveCategory(string CategoryName, int ParentID, string SoftID, int Intervel, CategoryIntervels IntervelCategory)
        {
            _CurrentMode = UIModes.NewEntry;
            // Adds the interval through the second CreateCategory overload; every other setting
            // comes from the defaults.
            return SaveCategory(CreateCategory(Guid.Empty, null, CategoryName, ParentID, SoftID, Intervel, IntervelCategory, null, null, null, null, null, null));
        }

        /// <summary>
        /// Saves and retrieve category.
        /// </summary>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="samplerate">The samplerate.</param>
        /// <param name="filter_mk1">The filter_mk1.</param>
        /// <param name="filter_mk2">The filter_mk2.</param>
        /// <param name="emissivity">The emissivity.</param>
        /// <param name="recordTime">The record time.</param>
        /// <returns></returns>
        public MeasurementNode SaveAndRetrieveCategory(string CategoryName, int ParentID, string SoftID,
            int? samplerate, int? filter_mk1, int? filter_mk2, double? emissivity, int? recordTime)
        {
            _CurrentMode = UIModes.NewEntry;
            // Caller values override the sensor defaults field by field; the returned category is
            // null when validation fails.
            return SaveAndRetrieveCategory(CreateCategory(Guid.Empty, null, CategoryName, ParentID, SoftID, samplerate, filter_mk1, filter_mk2, null, emissivity, recordTime));
        }

        /// <summary>
        /// Saves and retrieve category.
        /// </summary>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="Intervel">The intervel.</param>
        /// <param name="IntervelCategory">The intervel category.</param>
        /// <param name="samplerate">The samplerate.</param>
        /// <param name="filter_mk1">The filter_mk1.</param>
        /// <param name="filter_mk2">The filter_mk2.</param>
        /// <param name="emissivity">The emissivity.</param>
        /// <param name="recordTime">The record time.</param>
        /// <returns></returns>
        public MeasurementNode SaveAndRetrieveCategory(string CategoryName, int ParentID, string SoftID, int Intervel, CategoryIntervels IntervelCategory,
            int? samplerate, int? filter_mk1, int? filter_mk2, double? emissivity, int? recordTime)
        {
            _CurrentMode = UIModes.NewEntry;
            // As the overload above, with the interval set in the detail as well.
            return SaveAndRetrieveCategory(CreateCategory(Guid.Empty, null, CategoryName, ParentID, SoftID, Intervel, IntervelCategory, samplerate, filter_mk1, filter_mk2, null, emissivity, recordTime));
        }

        /// <summary>
        /// Updates the category.
        /// </summary>
        /// <param name="CurrentCategory">The current category.</param>
        /// <returns></returns>
        private bool UpdateCategory(MeasurementNode CurrentCategory)
        {
            try
            {
                bool Success = false;

                // Runs full validation, including the same-sensor check, in which a match on the
                // category's own ID is accepted.
                if (ValidateNodeData(CurrentCategory))
                {
                    Success = _DataAccess.UpdateCategory(CurrentCategory);
                }
                return Success;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "UpdateCategory(Category CurrentCategory)");
            }
        }

        /// <summary>
        /// Updates the category parent.
        /// </summary>
        /// <param name="CurrentCategory">The current category.</param>
        /// <returns></returns>
        public bool UpdateCategoryParent(MeasurementNode CurrentCategory)
        {
            try
            {
                bool Success = false;

                // The same validation, then the data access update with a null transaction and
                // false as the last argument. _CurrentMode is not set here, which does not matter
                // for categories.
                if (ValidateNodeData(CurrentCategory))
                {
                    Success = _DataAccess.UpdateCategory(CurrentCategory, null, false);
                }
                return Success;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "UpdateCategoryParent(Category CurrentCategory)");
            }
        }

        /// <summary>
        /// Updates the category.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="CategoryOrder">The category order.</param>
        /// <param name="samplerate">The samplerate.</param>
        /// <param name="filter_mk1">The filter_mk1.</param>
        /// <param name="filter_mk2">The filter_mk2.</param>
        /// <param name="emissivity">The emissivity.</param>
        /// <param name="recordTime">The record time.</param>
        /// <returns></returns>
        public bool UpdateCategory(Guid uid, int CategoryID, string CategoryName, int ParentID, string SoftID, int CategoryOrder,
            int? samplerate, int? filter_mk1, int? filter_mk2, double? emissivity, int? recordTime)
        {
            _CurrentMode = UIModes.EditEntry;
            // The guid and CategoryID are passed so that the rebuilt node keeps its identity and
            // the same-sensor check recognizes it as itself.
            return UpdateCategory(CreateCategory(uid, CategoryID, CategoryName, ParentID, SoftID, samplerate, filter_mk1, filter_mk2, CategoryOrder, emissivity, recordTime));
        }

        /// <summary>
        /// Updates the category.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="CategoryName">Name of the category.</param>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="SoftID">Name of the sensor.</param>
        /// <param name="Intervel">The intervel.</param>
        /// <param name="IntervelCategory">The intervel category.</param>
        /// <param name="CategoryOrder">The category order.</param>
        /// <param name="samplerate">The samplerate.</param>
        /// <param name="filter_mk1">The filter_mk1.</param>
        /// <param name="filter_mk2">The filter_mk2.</param>
        /// <param name="emissivity">The emissivity.</param>
        /// <param name="recordTime">The record time.</param>
        /// <returns></returns>
        public bool UpdateCategory(Guid uid, int CategoryID, string CategoryName, int ParentID, string SoftID,
             int Intervel, CategoryIntervels IntervelCategory, int CategoryOrder,
             int? samplerate, int? filter_mk1, int? filter_mk2, double? emissivity, int? recordTime)
        {
            _CurrentMode = UIModes.EditEntry;
            // Same as above with the interval set; all settings not passed fall back to the sensor
            // defaults, as for a new category.
            return UpdateCategory(CreateCategory(uid, CategoryID, CategoryName, ParentID, SoftID,
                    Intervel, IntervelCategory, samplerate, filter_mk1, filter_mk2, CategoryOrder, emissivity, recordTime));
        }

        /// <summary>
        /// Deletes the tree node.
        /// </summary>
        /// <param name="TreeNodeID">The tree node ID.</param>
        /// <returns></returns>
        public bool DeleteTreeNode(int TreeNodeID)
        {
            bool Success = false;
            // First confirmation; answering No returns false and nothing is deleted.
            if (MessageBox.Show(
                    _ResManager.GetString("String55", BLShared.CurrentUICulture),
                    _ResManager.GetString("String56", BLShared.CurrentUICulture),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                    ) == DialogResult.Yes)
            {
                SurveyListBusinessLogic _SurveyList = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                GARRALIA170LogBusinessLogic _GARRALIA170Log = new GARRALIA170LogBusinessLogic();
                // Finds the survey lists that contain this node, by its ID as a string.
                string[] TreeNodes = { TreeNodeID.ToString() };
                List<SurveyList.SurveyList> _SurveyDataAccessList = _SurveyList.RetrieveSurveyListsByItems(TreeNodes);
                if (_SurveyDataAccessList.Count > 0)
                {
                    // When any of those lists has a GARRALIA170 log record, a second confirmation
                    // is asked before deleting; when none has one, or no list contains the node,
                    // the node is deleted straight away.
                    if (_GARRALIA170Log.IsLogRecordExists(_SurveyDataAccessList))
                    {
                        if (MessageBox.Show(
                            _ResManager.GetString("String57", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                            _ResManager.GetString("String58", BLShared.CurrentUICulture),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                            ) == DialogResult.Yes)
                        {
                            Success = DeleteNode(TreeNodeID);
                        }
                    }
                    else
                    {
                        Success = DeleteNode(TreeNodeID);
                    }
                }
                else
                {
                    Success = DeleteNode(TreeNodeID);
                }
            }


            return Success;
        }
        #endregion

        #region Retrieve Node Information

        /// <summary>
        /// Retrieves the database.
        /// </summary>
        /// <param name="DatabaseID">The database ID.</param>
        /// <returns></returns>
        public DatabaseNode RetrieveDatabase(int DatabaseID)
        {
            return _DataAccess.GetDatabase(DatabaseID);
        }

        /// <summary>
        /// Retrieves the database.
        /// </summary>
        /// <param name="DatabaseName">Name of the database.</param>
        /// <returns></returns>
        public DatabaseNode RetrieveDatabase(string DatabaseName)
        {
            return _DataAccess.GetDatabase(DatabaseName);
        }

        /// <summary>
        /// Retrieves the entire database.
        /// </summary>
        /// <param name="DatabaseID">The database ID.</param>
        /// <returns></returns>
        public DatabaseNode RetrieveEntireDatabase(int DatabaseID)
        {
            // NodeCounter restarts at 0 for this whole-tree read; the overload below does not
            // reset it.
            _DataAccess.NodeCounter = 0;
            return _DataAccess.GetEntireDatabase(DatabaseID);
        }

        /// <summary>
        /// Retrieves the entire database.
        /// </summary>
        /// <param name="DatabaseID">The database ID.</param>
        /// <param name="RetrieveWithNodeIcons">if set to <c>true</c> [retrieve with node icons].</param>
        /// <param name="RetrieveWithNavigationImage">if set to <c>true</c> [retrieve with navigation image].</param>
        /// <param name="RetrieveWithEvents">if set to <c>true</c> [retrieve with events].</param>
        /// <param name="RetrieveWithAlarmLevel">if set to <c>true</c> [retrieve with alarm level].</param>
        /// <returns></returns>
        public DatabaseNode RetrieveEntireDatabase(int DatabaseID, bool RetrieveWithNodeIcons, bool RetrieveWithNavigationImage,
            bool RetrieveWithEvents, bool RetrieveWithAlarmLevel)
        {
            return _DataAccess.GetEntireDatabase(DatabaseID, RetrieveWithNodeIcons, RetrieveWithNavigationImage, RetrieveWithEvents, RetrieveWithAlarmLevel);
        }

        /// <summary>
        /// Builds the backup structure of a database without measurements, the same as calling the
        /// overload below with false.
        /// </summary>
        public TreeStructure RetrieveEntireDatabaseForBackup(int DatabaseID)
        {
            return _DataAccess.GetEntireDatabaseForBackup(DatabaseID, false);
        }
        /// <summary>
        /// Retrieves the entire database for backup.
        /// </summary>
        /// <param name="DatabaseID">The database ID.</param>
        /// <param name="WithMeasurements">if set to <c>true</c> [with measurements].</param>
        /// <returns></returns>
        public TreeStructure RetrieveEntireDatabaseForBackup(int DatabaseID, bool WithMeasurements)
        {
            return _DataAccess.GetEntireDatabaseForBackup(DatabaseID, WithMeasurements);
        }

        /// <summary>
        /// Restores the database backup.
        /// </summary>
        /// <param name="CurrentDatabase">The current database.</param>
        /// <param name="Overwrite">if set to <c>true</c> [overwrite].</param>
        /// <param name="SaveAsNew">if set to <c>true</c> [save as new].</param>
        /// <returns></returns>
        public bool RestoreDatabaseBackup(DatabaseNode CurrentDatabase, bool Overwrite, bool SaveAsNew, MeasureList MeasureList, Statistics Counter)
        {
            // The schema is captured before the restore, so LoadDefaultDatabase can tell whether
            // the restore switched schemas and then look the rescue database ID up again.
            string InitialSchema = DAShared.ConnectionSettings.Schema;

            if (_DataAccess.RestoreDatabase(CurrentDatabase, Overwrite, SaveAsNew, MeasureList, Counter))
            {
                // Points the session's search_path back at DAShared.SessionSchema after the
                // restore. The name is put in double quotes with each embedded double quote
                // doubled, so a schema named a"b is written as "a""b".
                _DataAccess.ExecuteNonQuery($"SET search_path TO \"{(DAShared.SessionSchema ?? string.Empty).Replace("\"", "\"\"")}\";", false);
                // Measurement views are reset and the tree reloaded only after a successful
                // restore; a failed restore returns false without these steps.
                MeasurementBusinessLogic.ResetMeasurementViews();
                LoadDefaultDatabase(InitialSchema);
                return true;
            }
            return false;
        }
        public bool MergeEntireDatabase(DatabaseNode CurrentDatabase, Hashtable NodeIDs, Hashtable OperatorIDs, IDbTransaction Trans, Statistics Counter, List<string> CategoryList)
        {

            // The merge receives the database's descendants as a flat pre-order list of clones,
            // with the database node itself left out, along with a new empty Hashtable and the
            // database name as the starting path text.
            List<NodeBase> SequentialTree = new List<NodeBase>();
            // fill sequential list structure for creating path
            SequentialListOfStructure(CurrentDatabase, SequentialTree);


            return _DataAccess.MergeEntireNode(
                CurrentDatabase,
                NodeIDs,
                OperatorIDs,
                Trans,
                Counter,
                CategoryList,
                new Hashtable(),
                $"{CurrentDatabase.NodeName}",
                SequentialTree
                );


        }

        /// <summary>
        /// Appends clones of every descendant of ParentNode in pre-order, each node before its own
        /// children. Example: a database with children A, which holds A1, and B gives [A, A1, B].
        /// The recursion walks the original nodes, not the clones.
        /// </summary>
        private void SequentialListOfStructure(NodeBase ParentNode, List<NodeBase> SequentialList)
        {
            for (int i = 0; i < ParentNode.ChildNodes.Count; i++)
            {
                SequentialList.Add(((ParentNode.ChildNodes[i]).Clone()) as NodeBase);

                SequentialListOfStructure(ParentNode.ChildNodes[i], SequentialList);
            }

        }

        /// <summary>
        /// Reloads and retrieve databases.
        /// </summary>
        /// <returns></returns>
        public List<DatabaseNode> ReloadAndRetrieveDatabases()
        {
            // Clears the persistence facade cache before reading, so the database list is not
            // served from objects cached earlier.
            PersistenceFacade.GetInstance.ClearCache();
            return RetrieveDatabases();
        }

        /// <summary>
        /// Retrieves the databases.
        /// </summary>
        /// <returns></returns>
        public List<DatabaseNode> RetrieveDatabases()
        {
            return _DataAccess.GetDatabases();
        }

        /// <summary>
        /// Retrieves the databases.
        /// </summary>
        /// <param name="RetrieveWithIcon">if set to <c>true</c> [retrieve with icon].</param>
        /// <returns></returns>
        public List<DatabaseNode> RetrieveDatabases(bool RetrieveWithIcon)
        {
            return _DataAccess.GetDatabases(RetrieveWithIcon);
        }

        /// <summary>
        /// Retrieves the databases.
        /// </summary>
        /// <param name="DatabaseIDs">The database I ds.</param>
        /// <returns></returns>
        public List<DatabaseNode> RetrieveDatabases(string[] DatabaseIDs)
        {
            return _DataAccess.GetDatabases(DatabaseIDs);
        }

        /// <summary>
        /// Retrieves the tree node.
        /// </summary>
        /// <param name="TreeNodeID">The tree node ID.</param>
        /// <returns></returns>
        public TreeNode RetrieveTreeNode(int TreeNodeID)
        {
            return _DataAccess.GetTreeNode(TreeNodeID);
        }

        /// <summary>
        /// Retrieves the category.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <returns></returns>
        public MeasurementNode RetrieveCategory(int CategoryID)
        {
            return _DataAccess.GetCategory(CategoryID);
        }

        /// <summary>
        /// Retrieves the category.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <param name="WithAlarmLevel">if set to <c>true</c> [with alarm level].</param>
        /// <returns></returns>
        public MeasurementNode RetrieveCategory(int CategoryID, bool WithAlarmLevel)
        {
            return _DataAccess.GetCategory(CategoryID, WithAlarmLevel);
        }
        /// <summary>
        /// Retrieves all categories.
        /// </summary>
        /// <param name="ParentNodeID">The parent node ID.</param>
        /// <returns></returns>
        public List<MeasurementNode> RetrieveAllCategories(int ParentNodeID)
        {
            return _DataAccess.GetAllCategories(ParentNodeID);
        }

        /// <summary>
        /// Retrieves all categories.
        /// </summary>
        /// <param name="ParentNodeID">The parent node ID.</param>
        /// <param name="RetrieveWithAlarmLevel">if set to <c>true</c> [retrieve with alarm level].</param>
        /// <returns></returns>
        public List<MeasurementNode> RetrieveAllCategories(int ParentNodeID, bool RetrieveWithAlarmLevel)
        {
            return _DataAccess.GetAllCategories(ParentNodeID, RetrieveWithAlarmLevel);
        }

        /// <summary>
        /// Retrieves all categories.
        /// </summary>
        /// <param name="ParentNodeID">The parent node ID.</param>
        /// <param name="SoftIDs">The sensor list.</param>
        /// <param name="WithAlarms">if set to <c>true</c> [with alarms].</param>
        /// <returns></returns>
        public List<MeasurementNode> RetrieveAllCategories(int ParentNodeID, List<string> SoftIDs, bool WithAlarms)
        {            
            return _DataAccess.GetAllCategories(ParentNodeID, SoftIDs, WithAlarms);
        }

        /// <summary>
        /// Retrieves the category Lists.
        /// </summary>
        /// <returns></returns>
        public static List<CategoryView> RetrieveCategories()
        {
            return NodeDataAccess.CategoryViews;
        }

        /// <summary>
        /// Returns the cached CategoryView objects in the branch under ParentID, in the pre-order
        /// given by RetrieveIDs; the parent itself is included when it is a category. Tree nodes
        /// and other views in the branch fail the as cast and are skipped.
        /// </summary>
        public static List<CategoryView> RetrieveCategories(int ParentID)
        {
            List<string> TreeBranchIDs = RetrieveIDs(ParentID);
            List<CategoryView> _Categories = new List<CategoryView>();
            for (int i = 0; i < TreeBranchIDs.Count; i++ )
            {
                CategoryView _Category = TreeNodes[Convert.ToInt32(TreeBranchIDs[i])] as CategoryView;
                if (_Category != null)
                {
                    _Categories.Add(_Category);
                }
            }
            return _Categories;
        }


        /// <summary>
        /// Looks up each listed ID in the TreeNodes cache and returns those that are cached
        /// CategoryView objects, in list order. IDs not in the cache, or not categories, are
        /// skipped, and Convert.ToInt32 throws on an ID string that is not a number.
        /// </summary>
        public static List<CategoryView> RetrieveCategories(int ParentID, List<string> CategoryIDs)
        {
            List<string> TreeBranchIDs = RetrieveIDs(ParentID);
            List<CategoryView> _Categories = new List<CategoryView>();
            for (int i = 0; i < CategoryIDs.Count; i++)
            {
                CategoryView _Category = TreeNodes[Convert.ToInt32(CategoryIDs[i])] as CategoryView;
                if (_Category != null)
                {
                    _Categories.Add(_Category);
                }
            }
            return _Categories;
        }

        /// <summary>
        /// The same per-ID lookup as the overload above, without a parent ID.
        /// </summary>
        public static List<CategoryView> RetrieveCategories(List<string> CategoryIDs)
        {
            List<CategoryView> _Categories = new List<CategoryView>();
            for (int i = 0; i < CategoryIDs.Count; i++)
            {
                CategoryView _Category = TreeNodes[Convert.ToInt32(CategoryIDs[i])] as CategoryView;
                if (_Category != null)
                {
                    _Categories.Add(_Category);
                }
            }
            return _Categories;
        }

        /// <summary>
        /// Scans the whole TreeNodes cache for categories whose sensor SoftID is in SoftIDs. Each
        /// match is inserted at the front, so the result is the reverse of the Hashtable's
        /// enumeration order, which follows no key order.
        /// </summary>
        public static List<CategoryView> RetrieveCategoriesBySoftIDs(List<string> SoftIDs)
        {

            List<CategoryView> CategoryViewList = new List<CategoryView>();
            // Every key is unboxed as int, so every key in the cache must be an int.
            foreach (int ID in TreeNodes.Keys)
            {
                CategoryView T = TreeNodes[ID] as CategoryView;
                if (T != null)
                {
                    if (SoftIDs.Contains(T.CategorySensor.SoftID))
                    {
                        CategoryViewList.Insert(0, T);
                    }
                }
            }
            return CategoryViewList;
        }

        /// <summary>
        /// A branch-limited variant: walks the pre-order ID list under ParentID and keeps the
        /// categories whose SoftID is listed, in branch order.
        /// </summary>
        public static List<CategoryView> RetrieveCategoriesBySoftIDs(int ParentID, List<string> SoftIDs)
        {
            List<string> TreeBranchIDs = RetrieveIDs(ParentID);
            List<CategoryView> _Categories = new List<CategoryView>();
            for (int i = 0; i < TreeBranchIDs.Count; i++)
            {
                CategoryView _Category = TreeNodes[Convert.ToInt32(TreeBranchIDs[i])] as CategoryView;
                if (_Category != null && SoftIDs.Contains(_Category.CategorySensor.SoftID))
                {
                    _Categories.Add(_Category);
                }
            }
            return _Categories;
        }

        /// <summary>
        /// Builds a slash-separated path by walking ParentID links upward from NodeID through the
        /// TreeNodes cache, putting each name in front. Example: database Plant, tree node Pump,
        /// category Bearing; starting at Bearing with IncludeCategoryName true gives
        /// "Plant/Pump/Bearing", and with false gives "Plant/Pump". A NodeID missing from the cache
        /// gives an empty string.
        /// </summary>
        public static string RetrieveFullPath(int NodeID, bool IncludeCategoryName)
        {
  
            string Path = string.Empty;
            NodeBaseView _CurrentNode = TreeNodes[NodeID] as NodeBaseView;
            while (_CurrentNode != null)
            {
                if (_CurrentNode.TreeNodeType == TreeNodeTypes.Category)
                {
                    if (IncludeCategoryName)
                    {
                        if (Path == string.Empty)
                        {
                            Path = _CurrentNode.NodeName;
                        }
                        else
                        {
                            Path = _CurrentNode.NodeName + "/" + Path;
                        }
                    }
                }
                else
                {
                    if (Path == string.Empty)
                    {
                        Path = _CurrentNode.NodeName;
                    }
                    else
                    {
                        Path = _CurrentNode.NodeName + "/" + Path;
                    }
                }

                // Each step follows ParentID through a cast to the matching view class. A database
                // node stops the walk after its name has been added, and a ParentID that is not in
                // the cache ends it through the null check.
                if (_CurrentNode.TreeNodeType == TreeNodeTypes.Category)
                    _CurrentNode = TreeNodes[Convert.ToInt32(((CategoryView)_CurrentNode).ParentID)] as NodeBaseView;
                else
                    if (_CurrentNode.TreeNodeType == TreeNodeTypes.TreeNode)
                        _CurrentNode = TreeNodes[Convert.ToInt32(((TreeNodeView)_CurrentNode).ParentID)] as NodeBaseView;
                    else
                        if (_CurrentNode.TreeNodeType == TreeNodeTypes.Database)
                            break;
            }

            return Path;
        }

        /// <summary>
        /// Retrieves the category Lists.
        /// </summary>
        /// <param name="CategoryIDs">The category I ds.</param>
        /// <returns></returns>
        public List<MeasurementNode> RetrieveCategories(String[] CategoryIDs)
        {
            return _DataAccess.GetCategories(CategoryIDs);
        }

        /// <summary>
        /// Retrieves the node I ds.
        /// </summary>
        /// <param name="ParentNodeID">The parent node ID.</param>
        /// <returns></returns>
        public List<string> RetrieveNodeIDs(int ParentNodeID)
        {
            return _DataAccess.GetNodeIDs(ParentNodeID);
        }


        /// <summary>
        /// Returns the ID strings of ParentNodeID and all of its descendants from the TreeNodes
        /// cache, in pre-order. Example: node 5 with children 9 and 12, where 9 has child 20, gives
        /// ["5", "9", "20", "12"]. An ID not in the cache gives an empty list.
        /// </summary>
        public static List<string> RetrieveIDs(int ParentNodeID)
        {
            List<string> Nodes = new List<string>();
            FillNodeIDs(Nodes, ParentNodeID);

            return Nodes;
        }

        /// <summary>
        /// Recursive step of RetrieveIDs: adds the node's own ID, then recurses into each child ID
        /// in ChildNodes order. A child ID missing from the cache is skipped together with its
        /// whole subtree.
        /// </summary>
        private static void FillNodeIDs(List<string> NodeIDs, int ParentID)
        {
            NodeBaseView _ParentNode = TreeNodes[ParentID] as NodeBaseView;
            if (_ParentNode!= null)
            {
                NodeIDs.Add(_ParentNode.NodeID.ToString());
                for (int i = 0; i < _ParentNode.ChildNodes.Count; i++)
                {
                    FillNodeIDs(NodeIDs, _ParentNode.ChildNodes[i]);
                }
            }
        }
        /// <summary>
        /// Retrieves the tree branch parent node.
        /// </summary>
        /// <param name="CurrentNodeID">The current node ID.</param>
        /// <param name="ParentNodeID">The parent node ID.</param>
        /// <returns></returns>
        public NodeBase RetrieveTreeBranchParentNode(int CurrentNodeID, int ParentNodeID)
        {
            return _DataAccess.GetTreeBranchParent(CurrentNodeID, ParentNodeID);
        }

        /// <summary>
        /// Retrieves the alarm level count.
        /// </summary>
        /// <param name="ParentID">The Node ID.</param>
        /// <returns></returns>
        public static SelectedAlarmCountView GetAlarmLevelCount(int ParentID)
        {
            // Counts the alarm levels over the cached categories in the branch under ParentID; the
            // result is null when the branch holds no cached category.
            List<CategoryView> _CategoryList = RetrieveCategories(ParentID);
            return AlarmLevelCount(_CategoryList);
        }

        /// <summary>
        /// The same count for an explicit list of category IDs.
        /// </summary>
        public static SelectedAlarmCountView RetrieveAlarmLevelCount(List<string> CategoryIDs)
        {
            List<CategoryView> _CategoryList = RetrieveCategories(CategoryIDs);
            return AlarmLevelCount(_CategoryList);
        }

        /// <summary>
        /// Builds a SelectedAlarmCountView from the cached alarm level of each category, or returns
        /// null for an empty list. The Alert, Warning and Danger icons come from the stored alarm
        /// levels whose LevelName equals the enum member name; then each category adds one to the
        /// counter of its level. Example: categories at Warning, Warning and Danger, plus one with
        /// no level, give WarningCount 2, DangerCount 1 and AlertCount 0.
        /// </summary>
        private static SelectedAlarmCountView AlarmLevelCount(List<CategoryView> _CategoryList)
        {
            AlarmBusinessLogic _AlarmDataAccess = new AlarmBusinessLogic();
            SelectedAlarmCountView _CountView = null;
            if (_CategoryList.Count > 0)
            {
                _CountView = new SelectedAlarmCountView();
                List<AlarmLevel> _LevelList = _AlarmDataAccess.RetrieveAlarmLevels();
                for (int i = 0; i < _LevelList.Count; i++)
                {
                    // LevelName is compared with an ordinal, case-sensitive Equals against the
                    // enum member name, so a stored name in other casing sets no icon.
                    if (_LevelList[i].LevelName.Equals(AlarmBusinessLogic.AlarmLevels.Alert.ToString()))
                    {
                        _CountView.AlertIcon = _LevelList[i].LevelColor.ColorIcon.SystemImage;
                    }
                    else
                    {
                        if (_LevelList[i].LevelName.Equals(AlarmBusinessLogic.AlarmLevels.Warning.ToString()))
                        {
                            _CountView.WarningIcon = _LevelList[i].LevelColor.ColorIcon.SystemImage;
                        }
                        else
                        {
                            if (_LevelList[i].LevelName.Equals(AlarmBusinessLogic.AlarmLevels.Danger.ToString()))
                            {
                                _CountView.DangerIcon = _LevelList[i].LevelColor.ColorIcon.SystemImage;
                            }
                        }
                    }
                }

                for (int i = 0; i < _CategoryList.Count; i++)
                {
                    // Categories without an alarm level, and those at any level other than the
                    // three named ones, such as Normal, are not counted.
                    if (_CategoryList[i].AlarmLevel != null)
                    {
                        if (_CategoryList[i].AlarmLevel.LevelName.Equals(AlarmBusinessLogic.AlarmLevels.Alert.ToString()))
                        {
                            _CountView.AlertCount++;
                        }
                        else
                        {
                            if (_CategoryList[i].AlarmLevel.LevelName.Equals(AlarmBusinessLogic.AlarmLevels.Warning.ToString()))
                            {
                                _CountView.WarningCount++;
                            }
                            else
                            {
                                if (_CategoryList[i].AlarmLevel.LevelName.Equals(AlarmBusinessLogic.AlarmLevels.Danger.ToString()))
                                {
                                    _CountView.DangerCount++;
                                }
                            }
                        }
                    }
                }
            }

            return _CountView;
        }
        /// <summary>
        /// Retrieves the node.
        /// </summary>
        /// <param name="NodeID">The node ID.</param>
        /// <returns></returns>
        public NodeBase RetrieveNode(int NodeID)
        {
            return _DataAccess.GetNode(NodeID);
        }

        /// <summary>
        /// Retrieves the node list.
        /// </summary>
        /// <param name="NodeIDs">The node I ds.</param>
        /// <returns></returns>
        public List<NodeBase> RetrieveNodeList(String[] NodeIDs)
        {
            return _DataAccess.GetNodeList(NodeIDs);
        }

        /// <summary>
        /// Retrieves the entire node.
        /// </summary>
        /// <param name="NodeID">The node ID.</param>
        /// <returns></returns>
        public NodeBase RetrieveEntireNode(int NodeID)
        {
            return _DataAccess.GetEntireNode(NodeID);
        }

        /// <summary>
        /// Retrieves the database icon.
        /// </summary>
        /// <returns></returns>
        public SysImage RetrieveDatabaseIcon()
        {
            return _DataAccess.GetDatabaseIcon();
        }

        /// <summary>
        /// Retrieves the attached alarms.
        /// </summary>
        /// <param name="CategoryID">The category ID.</param>
        /// <returns></returns>
        public List<Alarm.Alarm> RetrieveAttachedAlarms(int CategoryID)
        {
            return _DataAccess.GetAttachedAlarms(CategoryID);
        }

        /// <summary>
        /// Retrieves the attached alarms.
        /// </summary>
        /// <param name="CategoryIDs">The category I ds.</param>
        /// <returns></returns>
        public List<Alarm.Alarm> RetrieveAttachedAlarms(String[] CategoryIDs)
        {
            return _DataAccess.GetAttachedAlarms(CategoryIDs);
        }

        /// <summary>
        /// Retrieves the alarm views.
        /// </summary>
        /// <param name="NodeID">The node ID.</param>
        /// <returns></returns>
        public List<AlarmHeaderView> RetrieveAlarmViews(int NodeID)
        {
            // Turns the alarms attached to a category into display rows: one AlarmHeaderView per
            // alarm, with its trigger label and views for whichever of its absolute, safe and
            // relative modes are set.
            return GetAlarmViews(NodeID);
        }

        /// <summary>
        /// Gets the alarm views.
        /// </summary>
        /// <param name="NodeID">The node ID.</param>
        /// <returns></returns>
        private List<AlarmHeaderView> GetAlarmViews(int NodeID)
        {
            List<AlarmHeaderView> _AlarmViewList = new List<AlarmHeaderView>();
            List<Alarm.Alarm> _AlarmList = _DataAccess.GetAttachedAlarms(NodeID);
            for (int i = 0; i < _AlarmList.Count; i++)
            {
                AlarmHeaderView _AlarmHeaderView = new AlarmHeaderView();
                _AlarmHeaderView.AlarmID = _AlarmList[i].AlarmID;
                _AlarmHeaderView.CategoryID = NodeID;
                _AlarmHeaderView.AlarmName = _AlarmList[i].AlarmName;

                // Humidity and basic accelerometer alarms get fixed English labels per trigger
                // field, and a trigger field without a label in those groups leaves TriggerOn
                // unset. Every other group shows the trigger field's enum name.
                if (_AlarmList[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                {
                    if (_AlarmList[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity)
                    {
                        _AlarmHeaderView.TriggerOn = "Relative Humidity";
                    }
                    else
                    {
                        if (_AlarmList[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                        {
                            _AlarmHeaderView.TriggerOn = "Dry Temperature";
                        }
                    }
                }
                else
                {
                    if (_AlarmList[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        if (_AlarmList[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                        {
                            _AlarmHeaderView.TriggerOn = "Acceleration RMS";
                        }
                        else
                        {
                            if (_AlarmList[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                            {
                                _AlarmHeaderView.TriggerOn = "Acceleration Peak";
                            }
                            else
                            {
                                if (_AlarmList[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration)
                                {
                                    _AlarmHeaderView.TriggerOn = "Acceleration Crest Factor";
                                }
                                else
                                {
                                    if (_AlarmList[i].TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                                    {
                                        _AlarmHeaderView.TriggerOn = "Velocity RMS";
                                    }

                                }

                            }
                        }
                    }
                    else
                    {
                        _AlarmHeaderView.TriggerOn = _AlarmList[i].TriggerField.ToString();
                    }
                }


                // A mode that is null leaves its view property unset, so an alarm with only an
                // absolute mode has no safe or relative rows.
                if (_AlarmList[i].AbsoluteModeAlarm != null)
                {
                    _AlarmHeaderView.AbsoluteLevels = GetAlarmAbsoluteViews(_AlarmList[i].AbsoluteModeAlarm.AbsoluteLevels, _AlarmList[i].AlarmSensor.SensorGroupType, _AlarmList[i].TriggerField);

                }
                if (_AlarmList[i].SafeModeAlarm != null)
                {
                    _AlarmHeaderView.SafeAlarm = GetAlarmSafeView(_AlarmList[i].SafeModeAlarm, _AlarmList[i].AlarmSensor.SensorGroupType, _AlarmList[i].TriggerField);
                }

                if (_AlarmList[i].RelativeModeAlarm != null)
                {
                    // Temperature, RPM and mass-flow alarms are passed as static measures, which
                    // makes GetAlarmRelativeView append a percent sign to their differences; the
                    // evaluation methods treat differences of these same groups as percentages of
                    // the base.
                    if (_AlarmList[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture ||
                        _AlarmList[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM ||
                        _AlarmList[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow)
                    {
                        _AlarmHeaderView.RelativeAlarm = GetAlarmRelativeView(_AlarmList[i].RelativeModeAlarm, true, NodeID, _AlarmList[i].AlarmSensor.SensorGroupType, _AlarmList[i].TriggerField);
                    }
                    else
                    {
                        _AlarmHeaderView.RelativeAlarm = GetAlarmRelativeView(_AlarmList[i].RelativeModeAlarm, false, NodeID, _AlarmList[i].AlarmSensor.SensorGroupType, _AlarmList[i].TriggerField);
                    }
                }

                _AlarmViewList.Add(_AlarmHeaderView);
            }

            return _AlarmViewList;
        }

        /// <summary>
        /// Gets the alarm absolute views.
        /// </summary>
        /// <param name="AbsoluteLevels">The absolute levels.</param>
        /// <param name="SensorGrp">The sensor GRP.</param>
        /// <param name="TriggerField">The trigger field.</param>
        /// <returns></returns>
        private List<AlarmAbsoluteView> GetAlarmAbsoluteViews(List<AbsoluteLevel> AbsoluteLevels,
            SensorBusinessLogic.SensorGroups SensorGrp, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
        {
            // Makes one AlarmAbsoluteView per absolute level, holding the level icon, the
            // localized level name, the threshold in display units and the ValidOn value.
            List<AlarmAbsoluteView> _AlarmAbsoluteViewList = new List<AlarmAbsoluteView>();
            for (int i = 0; i < AbsoluteLevels.Count; i++)
            {
                AlarmAbsoluteView _AlarmAbsoluteView = new AlarmAbsoluteView();
                _AlarmAbsoluteView.AbosuluteID = AbsoluteLevels[i].AbsoluteLevelID;
                _AlarmAbsoluteView.LevelIcon = AbsoluteLevels[i].AbsoluteAlarmLevel.LevelColor.ColorIcon.SystemImage;
                // The stored LevelName serves as the key into the AlarmStrings resources for the
                // user's UI culture.
                _AlarmAbsoluteView.LevelName = string.Format(_ResManagerAlarmStrings.GetString(AbsoluteLevels[i].AbsoluteAlarmLevel.LevelName, BLShared.CurrentUICulture));
                if (AbsoluteLevels[i].ThresholdValue != null)
                {
                    double? _FormatedValue = null;
                    // Converts the stored threshold to display units: the temperature converter
                    // for temperature sensors and for the Dry field of humidity sensors, the
                    // acceleration converter for RMS or peak acceleration of basic accelerometers,
                    // and the velocity converter for RMSSpeed. Any other pair is shown as stored.
                    // The safe and relative views use the same rules.
                    if (SensorGrp == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        _FormatedValue = MeasurementBusinessLogic.ConvertTemperatureValue(AbsoluteLevels[i].ThresholdValue.Value, false);
                    }
                    else
                    {
                        if (SensorGrp == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                            TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                        {
                            _FormatedValue = MeasurementBusinessLogic.ConvertTemperatureValue(AbsoluteLevels[i].ThresholdValue.Value, false);
                        }
                        else
                        {
                            if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                            {
                                _FormatedValue = MeasurementBusinessLogic.ConvertAccelerationValue(AbsoluteLevels[i].ThresholdValue.Value, false);
                            }
                            else
                            {
                                if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                    TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                                {
                                    _FormatedValue = MeasurementBusinessLogic.ConvertAccelerationValue(AbsoluteLevels[i].ThresholdValue.Value, false);
                                }
                                else
                                {
                                    if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                        TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                                    {
                                        _FormatedValue = MeasurementBusinessLogic.ConvertVelocityValue(AbsoluteLevels[i].ThresholdValue.Value, false);
                                    }
                                    else
                                    {
                                        _FormatedValue = AbsoluteLevels[i].ThresholdValue;
                                    }
                                }
                            }
                        }
                    }
                    // Rounded to 2 decimals and formatted in BLShared.CurrentCulture; for example
                    // 3.14159 shows as 3.14, or as 3,14 in a culture with a decimal comma. A null
                    // threshold leaves ThValue unset.
                    _AlarmAbsoluteView.ThValue = Math.Round(_FormatedValue.Value, 2).ToString(BLShared.CurrentCulture);

                }
                // ValidOn is shown by its enum member name.
                _AlarmAbsoluteView.ValidOn = AbsoluteLevels[i].ValidOn.ToString();

                _AlarmAbsoluteViewList.Add(_AlarmAbsoluteView);
            }
            return _AlarmAbsoluteViewList;
        }

        /// <summary>
        /// Gets the alarm safe view.
        /// </summary>
        /// <param name="SafeModeAlarm">The safe mode alarm.</param>
        /// <param name="SensorGrp">The sensor GRP.</param>
        /// <param name="TriggerField">The trigger field.</param>
        /// <returns></returns>
        private List<AlarmSafeView> GetAlarmSafeView(SafeModeAlarm SafeModeAlarm
         , SensorBusinessLogic.SensorGroups SensorGrp, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
        {
            List<AlarmSafeView> _AlarmSafeViewList = new List<AlarmSafeView>();
            // A safe mode holds one range, so the returned list always has exactly one view.
            AlarmSafeView _AlarmSafeView = new AlarmSafeView();
            _AlarmSafeView.SafeID = SafeModeAlarm.SafeModeID;
            double? _LowerFormattedValue = null;
            double? _UpperFormattedValue = null;

            // Both limits go through the same unit conversion as the absolute thresholds.
            // LowerLimit and UpperLimit must both have values, since .Value is read when the range
            // text is built.
            if (SensorGrp == SensorBusinessLogic.SensorGroups.Tempreture)
            {
                _LowerFormattedValue = MeasurementBusinessLogic.ConvertTemperatureValue(SafeModeAlarm.LowerLimit.Value, false);
                _UpperFormattedValue = MeasurementBusinessLogic.ConvertTemperatureValue(SafeModeAlarm.UpperLimit.Value, false);
            }
            else
            {
                if (SensorGrp == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                    TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                {
                    _LowerFormattedValue = MeasurementBusinessLogic.ConvertTemperatureValue(SafeModeAlarm.LowerLimit.Value, false);
                    _UpperFormattedValue = MeasurementBusinessLogic.ConvertTemperatureValue(SafeModeAlarm.UpperLimit.Value, false);
                }
                else
                {
                    if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                        TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                    {
                        _LowerFormattedValue = MeasurementBusinessLogic.ConvertAccelerationValue(SafeModeAlarm.LowerLimit.Value, false);
                        _UpperFormattedValue = MeasurementBusinessLogic.ConvertAccelerationValue(SafeModeAlarm.UpperLimit.Value, false);
                    }
                    else
                    {
                        if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                            TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                        {
                            _LowerFormattedValue = MeasurementBusinessLogic.ConvertAccelerationValue(SafeModeAlarm.LowerLimit.Value, false);
                            _UpperFormattedValue = MeasurementBusinessLogic.ConvertAccelerationValue(SafeModeAlarm.UpperLimit.Value, false);
                        }
                        else
                        {
                            if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                            {
                                _LowerFormattedValue = MeasurementBusinessLogic.ConvertVelocityValue(SafeModeAlarm.LowerLimit.Value, false);
                                _UpperFormattedValue = MeasurementBusinessLogic.ConvertVelocityValue(SafeModeAlarm.UpperLimit.Value, false);
                            }
                            else
                            {

                                _LowerFormattedValue = SafeModeAlarm.LowerLimit;
                                _UpperFormattedValue = SafeModeAlarm.UpperLimit;
                            }
                        }
                    }
                }

            }

            // The range text is the lower and the upper limit, each rounded to 2 decimals, joined
            // by " - "; for example limits 10 and 20.456 give "10 - 20.46" in a culture with a
            // decimal point.
            _AlarmSafeView.SafeRange = Math.Round(_LowerFormattedValue.Value, 2).ToString(BLShared.CurrentCulture)
                + " - " + Math.Round(_UpperFormattedValue.Value, 2).ToString(BLShared.CurrentCulture);
            // Copies whether each bound counts as inside the range; the evaluation methods treat
            // an included bound as safe.
            _AlarmSafeView.InluedLowerBound = SafeModeAlarm.IncludeLowerLimit;
            _AlarmSafeView.InluedUpperBound = SafeModeAlarm.IncludeUpperLimit;
            _AlarmSafeViewList.Add(_AlarmSafeView);
            return _AlarmSafeViewList;
        }

        /// <summary>
        /// Gets the alarm relative view.
        /// </summary>
        /// <param name="RelativeModeAlarm">The relative mode alarm.</param>
        /// <param name="IsStaticMeasure">if set to <c>true</c> [is static measure].</param>
        /// <param name="NodeID">The node ID.</param>
        /// <param name="SensorGrp">The sensor GRP.</param>
        /// <param name="TriggerField">The trigger field.</param>
        /// <returns></returns>
        private List<AlarmRelativeHeaderView> GetAlarmRelativeView(RelativeModeAlarm RelativeModeAlarm
            , bool IsStaticMeasure, int NodeID
            , SensorBusinessLogic.SensorGroups SensorGrp, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
        {
            
            List<AlarmRelativeHeaderView> _AlarmRelativeViewList = new List<AlarmRelativeHeaderView>();
            AlarmRelativeHeaderView _AlarmRelativeHeaderView = new AlarmRelativeHeaderView();
            // Builds a single relative header view: the CompareWith text describing the base
            // value, and the warning and danger differences for growing-up and growing-down
            // levels.
            _AlarmRelativeHeaderView.RelativeHeaderID = RelativeModeAlarm.RelativeModeID;

            // ReferenceValue mode shows the fixed reference converted to display units and rounded
            // to 2 decimals; a null reference leaves CompareWith unset.
            if (RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
            {
                if (RelativeModeAlarm.Reference.ReferenceValue != null)
                {
                    double? _FormatedValue = null;
                    if (SensorGrp == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        _FormatedValue = MeasurementBusinessLogic.ConvertTemperatureValue(RelativeModeAlarm.Reference.ReferenceValue.Value, false);
                    }
                    else
                    {
                        if (SensorGrp == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                            TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                        {
                            _FormatedValue = MeasurementBusinessLogic.ConvertTemperatureValue(RelativeModeAlarm.Reference.ReferenceValue.Value, false);
                        }
                        else
                        {
                            if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                            {
                                _FormatedValue = MeasurementBusinessLogic.ConvertAccelerationValue(RelativeModeAlarm.Reference.ReferenceValue.Value, false);
                            }
                            else
                            {
                                if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                    TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                                {
                                    _FormatedValue = MeasurementBusinessLogic.ConvertAccelerationValue(RelativeModeAlarm.Reference.ReferenceValue.Value, false);
                                }
                                else
                                {
                                    if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                        TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                                    {
                                        _FormatedValue = MeasurementBusinessLogic.ConvertVelocityValue(RelativeModeAlarm.Reference.ReferenceValue.Value, false);
                                    }
                                    else
                                    {
                                        _FormatedValue = RelativeModeAlarm.Reference.ReferenceValue;
                                    }
                                }
                            }
                        }
                    }

                    // String59 and String63 surround the converted reference value in the
                    // CompareWith text.
                    if (_FormatedValue != null)
                        _AlarmRelativeHeaderView.CompareWith = _ResManager.GetString("String59", BLShared.CurrentUICulture) +
                            Math.Round(_FormatedValue.Value, 2).ToString() +
                            _ResManager.GetString("String63", BLShared.CurrentUICulture);
                    else
                        _AlarmRelativeHeaderView.CompareWith = _ResManager.GetString("String59", BLShared.CurrentUICulture) +
                                            _ResManager.GetString("String63", BLShared.CurrentUICulture);
                }
            }
            else
            {
                // One_Before_Latest_Measure mode shows only the fixed String60 text, without any
                // value.
                if (RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.One_Before_Latest_Measure)
                {
                    _AlarmRelativeHeaderView.CompareWith = _ResManager.GetString("String60", BLShared.CurrentUICulture);
                }
                else
                {
                    // StartingValue mode shows the value that MaximumMeasurementValue returns with
                    // 0 as its last argument, the same call GetAlarmLevel uses as the base for
                    // this mode, converted to display units. When that value is null, the text has
                    // no number, only String64 and String63.
                    if (RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                    {
                        double? _FormatedValue = null;
                        double? _Max_FormatedValue = MeasurementBusinessLogic.MaximumMeasurementValue(
                            NodeID, SensorGrp, TriggerField, 0);
                        if (_Max_FormatedValue.HasValue)
                        {
                            if (SensorGrp == SensorBusinessLogic.SensorGroups.Tempreture)
                            {
                                _FormatedValue = MeasurementBusinessLogic.ConvertTemperatureValue(_Max_FormatedValue.Value, false);
                            }
                            else
                            {
                                if (SensorGrp == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                                 TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                                {
                                    _FormatedValue = MeasurementBusinessLogic.ConvertTemperatureValue(_Max_FormatedValue.Value, false);
                                }
                                else
                                {
                                    if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                        TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                                    {
                                        _FormatedValue = MeasurementBusinessLogic.ConvertAccelerationValue(_Max_FormatedValue.Value, false);
                                    }
                                    else
                                    {
                                        if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                            TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                                        {
                                            _FormatedValue = MeasurementBusinessLogic.ConvertAccelerationValue(_Max_FormatedValue.Value, false);
                                        }
                                        else
                                        {
                                            if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
                                                TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                                            {
                                                _FormatedValue = MeasurementBusinessLogic.ConvertVelocityValue(_Max_FormatedValue.Value, false);
                                            }
                                            else
                                            {
                                                _FormatedValue = _Max_FormatedValue;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (_FormatedValue != null)
                        {
                            _AlarmRelativeHeaderView.CompareWith = _ResManager.GetString("String64", BLShared.CurrentUICulture) +
                                Math.Round(_FormatedValue.Value, 2).ToString() +
                                _ResManager.GetString("String63", BLShared.CurrentUICulture);
                        }
                        else
                        {
                            _AlarmRelativeHeaderView.CompareWith = _ResManager.GetString("String64", BLShared.CurrentUICulture) +
                                                _ResManager.GetString("String63", BLShared.CurrentUICulture);
                        }
                    }
                }
            }
            
            // Each relative level fills the properties for its own direction. With more than one
            // level in the same direction, a later level overwrites an earlier one, so the view
            // shows the last.
            for (int i = 0; i < RelativeModeAlarm.RelativeLevels.Count; i++)
            {
                if (RelativeModeAlarm.RelativeLevels[i].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                {
                    // Differences are converted with the percentage converters for temperature
                    // values and for peak acceleration, rounded to 2 decimals; every other group
                    // and field is shown as stored, without rounding.
                    if (SensorGrp == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        _AlarmRelativeHeaderView.GrowUpWarningValue = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage
                            (RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                        _AlarmRelativeHeaderView.GrowUpDangerValue = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage
                            (RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                    }
                    else
                    {
                        if (SensorGrp == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                            TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                        {
                            _AlarmRelativeHeaderView.GrowUpWarningValue = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage
                                (RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                            _AlarmRelativeHeaderView.GrowUpDangerValue = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage
                                (RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);

                        }
                        else
                        {
                            if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                            {
                                _AlarmRelativeHeaderView.GrowUpWarningValue = Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage
                                (RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                _AlarmRelativeHeaderView.GrowUpDangerValue = Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage
                                    (RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);

                            }
                            else
                            {
                                _AlarmRelativeHeaderView.GrowUpWarningValue = RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value.ToString(BLShared.CurrentCulture);
                                _AlarmRelativeHeaderView.GrowUpDangerValue = RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value.ToString(BLShared.CurrentCulture);
                            }
                        }
                    }
                    // Static measures get " %" appended to both differences. Example: an RPM alarm
                    // with a stored warning difference of 5 shows "5 %".
                    if (IsStaticMeasure)
                    {
                        _AlarmRelativeHeaderView.GrowUpWarningValue = _AlarmRelativeHeaderView.GrowUpWarningValue + " %";
                        _AlarmRelativeHeaderView.GrowUpDangerValue = _AlarmRelativeHeaderView.GrowUpDangerValue + " %";
                    }
                }
                else
                {
                    if (RelativeModeAlarm.RelativeLevels[i].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                    {
                        if (SensorGrp == SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            _AlarmRelativeHeaderView.GrowDownWarningValue = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage
                                (RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                            _AlarmRelativeHeaderView.GrowDownDangerValue = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage
                                (RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                        }
                        else
                        {
                            if (SensorGrp == SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
                            TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                            {
                                _AlarmRelativeHeaderView.GrowDownWarningValue = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage
                                    (RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                _AlarmRelativeHeaderView.GrowDownDangerValue = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage
                                    (RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);

                            }
                            else
                            {
                                if (SensorGrp == SensorBusinessLogic.SensorGroups.Accelerometer_Basic && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                                {
                                    _AlarmRelativeHeaderView.GrowDownWarningValue = Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage
                                    (RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value, false), 2).ToString(BLShared.CurrentCulture);
                                    _AlarmRelativeHeaderView.GrowDownDangerValue = Math.Round(MeasurementBusinessLogic.ConvertAccelerationPercentage
                                        (RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value, false), 2).ToString(BLShared.CurrentCulture);

                                }
                                else
                                {
                                    _AlarmRelativeHeaderView.GrowDownWarningValue = RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value.ToString(BLShared.CurrentCulture);
                                    _AlarmRelativeHeaderView.GrowDownDangerValue = RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value.ToString(BLShared.CurrentCulture);
                                }
                            }
                        }
                        if (IsStaticMeasure)
                        {
                            _AlarmRelativeHeaderView.GrowDownWarningValue = _AlarmRelativeHeaderView.GrowDownWarningValue + " %";
                            _AlarmRelativeHeaderView.GrowDownDangerValue = _AlarmRelativeHeaderView.GrowDownDangerValue + " %";
                        }
                    }
                }
            }
            _AlarmRelativeViewList.Add(_AlarmRelativeHeaderView);
            
            return _AlarmRelativeViewList;
        }

        /// <summary>
        /// Determines whether [is extended category] [the specified category ID].
        /// </summary>
        /// <param name="categoryID">The category ID.</param>
        /// <returns>
        /// 	<c>true</c> if [is extended category] [the specified category ID]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsExtendedCategory(int CategoryID)
        {
            return _DataAccess.IsExtendedCategory(CategoryID);
        }

        /// <summary>
        /// Determines whether [is database exists] [the specified database name].
        /// </summary>
        /// <param name="database">The database name.</param>
        /// <returns>
        /// 	<c>true</c> if [is database exists] [the specified database name]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDatabaseExists(string DatabaseName)
        {
            return _DataAccess.GetDatabaseExists(DatabaseName);
        }

        /// <summary>
        /// Determines whether [is possible to create category] [the specified source node ID].
        /// </summary>
        /// <param name="sourceNodeId">The source node id.</param>
        /// <param name="TargetNodeID">The target node ID.</param>
        /// <returns>
        /// 	<c>true</c> if [is possible to create category] [the specified source node ID]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPossibleToCreateCategory(int SourceNodeID, int TargetNodeID)
        {
            return _DataAccess.IsPossibleToCreateCategory(SourceNodeID, TargetNodeID);
        }

        /// <summary>
        /// Pastes the node.
        /// </summary>
        /// <param name="SourceNodeID">The source node ID.</param>
        /// <param name="TargetNodeID">The target node ID.</param>
        /// <param name="CopyType">Type of the copy.</param>
        /// <param name="PasteType">Type of the paste.</param>
        /// <returns></returns>
        public bool PasteNode(int SourceNodeID, int TargetNodeID, NodeBusinessLogic.CopyTypes CopyType, NodeBusinessLogic.PasteTypes PasteType)
        {
            bool Success = false;
            // Both nodes are loaded only to check their types; the data access performs the paste
            // from the IDs. A missing node makes the TreeNodeType read below throw.
            NodeBase SourceNode = RetrieveNode(SourceNodeID);
            NodeBase TargetNode = RetrieveNode(TargetNodeID);
            // Only pasting a tree node onto a tree node triggers the survey check, and it looks at
            // the survey items on the target node. Answering No, or a failed deletion of those
            // items, returns false before anything is pasted.
            if (TargetNode.TreeNodeType == TreeNodeTypes.TreeNode && SourceNode.TreeNodeType == TreeNodeTypes.TreeNode)
            {
                List<string> TreeNodes = new List<string>();
                TreeNodes.Add(TargetNodeID.ToString());
                SurveyListBusinessLogic _BL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                List<SurveyListItem> SurveyList = _BL.RetrieveSurveyListsItemsByNodeIDs(TreeNodes);
                if (SurveyList.Count > 0)
                {
                    if (MessageBox.Show(
                        _ResManager.GetString("String51", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                        _ResManager.GetString("String52", BLShared.CurrentUICulture),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question
                        ) == DialogResult.No)
                    {
                        return false;
                    }
                    else
                    {
                        List<int> PrimaryKeys = new List<int>();
                        int i;
                        for (i = 0; i < SurveyList.Count; i++)
                        {
                            PrimaryKeys.Add(SurveyList[i].SurveyListItemID.Value);
                        }
                        if (!_BL.DeleteSurveyListItem(PrimaryKeys))
                        {
                            return false;
                        }
                    }
                }
            }
            // All other type pairs go straight to the data access, as does a tree-node pair once
            // the survey items are gone.
            if (_DataAccess.PasteNode(SourceNodeID, TargetNodeID, CopyType, PasteType))
            {
                Success = true;
            }
            return Success;
        }

        /// <summary>
        /// Updates the node order.
        /// </summary>
        /// <param name="NodeViewList">The node view list.</param>
        /// <returns></returns>
        public bool UpdateNodeOrder(List<NodeBaseView> NodeViewList)
        {
            try
            {
                return _DataAccess.UpdateNodeOrder(NodeViewList);
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeDataAccess", "UpdateNodeOrder(List<Views.TreeView.NodeBaseView> NodeViewList)");
            }
        }

        /// <summary>
        /// Categories the attach with same sensor.
        /// </summary>
        /// <param name="CategoryIDs">The category IDs.</param>
        /// <returns></returns>
        public bool CategoriesAttachWithSameSensor(string[] CategoryIDs)
        {
            // When the data access check fails, an information box is shown and false returned; no
            // box appears on success.
            if (!_DataAccess.CheckCategoriesAttachWithSameSensor(CategoryIDs))
            {
                MessageBox.Show(
                    _ResManager.GetString("String61", BLShared.CurrentUICulture),
                    _ResManager.GetString("String62", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Updates the category intervels.
        /// </summary>
        /// <param name="Intervel">The intervel.</param>
        /// <param name="IntervelType">Type of the intervel.</param>
        /// <param name="CategoryIDs">The category I ds.</param>
        /// <returns></returns>
        public bool UpdateCategoryIntervels(int Intervel, CategoryIntervels IntervelType, List<string> CategoryIDs)
        {
            bool Success = false;

            // Writes the interval to all listed categories in one data access call, then copies
            // the same values onto their cached CategoryView objects, so that IsOverdue and the
            // tree see the change without a reload. When the database call fails, the cached views
            // are left unchanged.
            if (_DataAccess.SetCategoryIntervels(Intervel, IntervelType, CategoryIDs.ToArray()))
            {
                List<CategoryView> _CategoryViewList = RetrieveCategories(CategoryIDs);
                for (int i = 0; i < _CategoryViewList.Count; i++)
                {
                    _CategoryViewList[i].IntervelType = IntervelType;
                    _CategoryViewList[i].CategoryIntervel = Intervel;
                }
                Success = true;
            }
            return Success;
        }
        /// <summary>
        /// Retrieves the node full path.
        /// </summary>
        /// <param name="NodeID">The node ID.</param>
        /// <returns></returns>
        public string RetrieveNodeFullPath(int NodeID)
        {
            // Reads the path from the node of BLShared.GetRefutMaintTree whose key is the node ID
            // as a string, not from the database.
            return BLShared.GetRefutMaintTree().GetNodeByKey(NodeID.ToString()).FullPath;
        }

        public string RetrieveNodeFullPath(int NodeID, bool IncludeCategoryName)
        {
            // The data access builds this path; IncludeCategoryName chooses whether category names
            // appear in it.
            return _DataAccess.GetNodeFullPath(NodeID, IncludeCategoryName);
        }

        /// <summary>
        /// Determines whether the measurement is overdue or not.
        /// </summary>
        /// <param name="Category">The category.</param>
        /// <returns>
        /// 	<c>true</c> if the measurement is overdue; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsOverdue(CategoryView Category)
        {
            try
            {
                // A null category, a category without measurements, or an interval unit of None
                // gives false.
                bool Overdue = false;
                CultureInfo ci = BLShared.CurrentCulture;
                if (Category != null)
                {
                    // Loads the newest measurement of this category for its sensor group.
                    MeasurementBusinessLogic _BL = new MeasurementBusinessLogic(Convert.ToInt32(Category.NodeID),
                        Category.CategorySensor.SensorGroupType);
                    MeasurementBase CurrentMeasurement = _BL.RetrieveLastMeasurement();

                    if (CurrentMeasurement != null)
                    {
                        DateTime NextMeasurementDate = DateTime.MinValue;
                        // The next due time is formatted with the general "g" pattern and parsed
                        // back in the same culture, which drops the seconds. Example: a last
                        // measurement at 10:15:40 with a 2-hour interval gives 12:15, and the
                        // category is overdue from 12:15:00 on.
                        string TempDate = GetNextMeasurementDate(CurrentMeasurement.MeasuredDateTime, Category.IntervelType,
                            Category.CategoryIntervel);
                        // A failed parse, as with the empty string returned for None, leaves
                        // DateTime.MinValue, which the check below treats as not due.
                        DateTime.TryParse(TempDate, ci, DateTimeStyles.AssumeLocal, out NextMeasurementDate);
                        double CurrentDate = 0;
                        if (NextMeasurementDate != DateTime.MinValue)
                        {
                            // All four units compute the same difference in minutes; any positive
                            // number of minutes past the due time makes the category overdue.
                            switch (Category.IntervelType)
                            {
                                case CategoryIntervels.Hour:
                                case CategoryIntervels.Day:
                                case CategoryIntervels.Week:
                                case CategoryIntervels.Month:
                                    {
                                        CurrentDate = DateTime.Now.Subtract(NextMeasurementDate).TotalMinutes;
                                        break;
                                    }
                            }
                        }
                        if (CurrentDate > 0)
                        {
                            Overdue = true;
                        }
                    }
                }
                return Overdue;

            }
            catch (Exception _Ex)
            {
                // Errors, including a null interval count on a unit other than None, come back as
                // GARRALIAException.
                throw new GARRALIAException(_Ex.Message, "NodeDataAccess", "IsOverdue(int CategoryID)");
            }
        }

        /// <summary>
        /// Gets the next measurement date.
        /// </summary>
        /// <param name="CurrentDate">The current date.</param>
        /// <param name="IntervalType">Type of the interval.</param>
        /// <param name="Interval">The interval.</param>
        /// <returns></returns>
        private static string GetNextMeasurementDate(DateTime CurrentDate, CategoryIntervels IntervalType, int? Interval)
        {
            // Adds Interval units with the culture's calendar and formats the result with the "g"
            // pattern in that same culture, which callers parse back with that culture.
            string NextDate = string.Empty;
            CultureInfo _Culture = BLShared.CurrentCulture;
            switch (IntervalType)
            {
                
                // Interval must have a value for every unit but None, as the cast to int throws on
                // null. Example: Month with Interval 1 from 31 January gives 28 or 29 February
                // with a Gregorian calendar, which clamps the day to the month's length.
                case CategoryIntervels.Hour:
                    NextDate = string.Format(_Culture, "{0:g}", _Culture.Calendar.AddHours(CurrentDate, (int)Interval));
                    break;
                case CategoryIntervels.Day:
                    NextDate = string.Format(_Culture, "{0:g}", _Culture.Calendar.AddDays(CurrentDate, (int)Interval));
                    break;
                case CategoryIntervels.Week:
                    NextDate = string.Format(_Culture, "{0:g}", _Culture.Calendar.AddWeeks(CurrentDate, (int)Interval));
                    break;
                case CategoryIntervels.Month:
                    NextDate = string.Format(_Culture, "{0:g}", _Culture.Calendar.AddMonths(CurrentDate, (int)Interval));
                    break;
                // None, or any other value, yields an empty string, which callers treat as no due
                // date.
                default:
                    NextDate = string.Empty;
                    break;
            }

            return NextDate;

        }

        /// <summary>
        /// Retrieves the to do list.
        /// </summary>
        /// <param name="CurrentPeriod">The current period.</param>
        /// <returns></returns>
        public static List<Views.Node.ToDoListView> RetrieveToDoList(NodeBusinessLogic.ToDOPeriods CurrentPeriod)
        {

            // Collects the categories of the current database whose next due date falls in the
            // chosen period, each with its path, last measurement time and due time as text.
            CultureInfo _Culture = BLShared.CurrentCulture;
            List<Views.Node.ToDoListView> ToDOList = new List<Views.Node.ToDoListView>();
            MeasurementBusinessLogic _MeasureBL = null;
            // This method is static, so it creates its own NodeDataAccess for reading categories
            // and paths.
            NodeDataAccess _Facade = new NodeDataAccess();

            // A null CurrentDatabaseID converts to 0.
            List<MeasurementNode> CategoryList = _Facade.GetAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));
            bool Added = false;
            for (int i = 0; i < CategoryList.Count; i++)
            {
                // Categories without a measurement are skipped; the due date comes from the
                // category's stored interval and unit, as in IsOverdue.
                _MeasureBL = new MeasurementBusinessLogic(Convert.ToInt32(CategoryList[i].NodeID));
                MeasurementBase CurrentMeasurement = _MeasureBL.RetrieveLastMeasurement();
                if (CurrentMeasurement != null)
                {
                    DateTime NextMeasurementDate = DateTime.MinValue;
                    string TempDate = GetNextMeasurementDate(CurrentMeasurement.MeasuredDateTime, CategoryList[i].CategoryDetail.IntervelType,
                        CategoryList[i].CategoryDetail.CategoryIntervel);
                    DateTime.TryParse(TempDate, _Culture, DateTimeStyles.AssumeLocal, out NextMeasurementDate);
                    if (NextMeasurementDate != DateTime.MinValue)
                    {
                        switch (CurrentPeriod)
                        {
                            case NodeBusinessLogic.ToDOPeriods.Current_Week:
                                // Weeks are numbered with CalendarWeekRule.FirstDay and Monday as
                                // the first day, for both the due date and the reference date.
                                if (_Culture.Calendar.GetWeekOfYear(NextMeasurementDate,
                                    CalendarWeekRule.FirstDay, DayOfWeek.Monday) == _Culture.Calendar.GetWeekOfYear(DateTime.Now,
                                        CalendarWeekRule.FirstDay, DayOfWeek.Monday))
                                {
                                    Added = true;
                                }
                                break;
                            case NodeBusinessLogic.ToDOPeriods.Next_Week:
                                // Next_Week compares with the week number of now plus one week.
                                if (_Culture.Calendar.GetWeekOfYear(NextMeasurementDate,
                                                                    CalendarWeekRule.FirstDay, DayOfWeek.Monday) == _Culture.Calendar.GetWeekOfYear(_Culture.Calendar.AddWeeks(DateTime.Now, 1),
                                                                                                                                                    CalendarWeekRule.FirstDay, DayOfWeek.Monday))
                                {
                                    Added = true;
                                }
                                break;
                            case NodeBusinessLogic.ToDOPeriods.Current_Month:
                                // The month periods compare the month number of the due date with
                                // that of now, or of now plus one month.
                                if (_Culture.Calendar.GetMonth(NextMeasurementDate) == _Culture.Calendar.GetMonth(DateTime.Now))
                                {
                                    Added = true;
                                }
                                break;
                            case NodeBusinessLogic.ToDOPeriods.Next_Month:
                                if (_Culture.Calendar.GetMonth(NextMeasurementDate) == _Culture.Calendar.GetMonth(_Culture.Calendar.AddMonths(DateTime.Now, 1)))
                                {
                                    Added = true;
                                }
                                break;

                        }

                        // Added is cleared after each addition, so the next category starts
                        // unmatched.
                        if (Added)
                        {
                            Views.Node.ToDoListView ToDo_Category = new Views.Node.ToDoListView();
                            ToDo_Category.CategoryID = CategoryList[i].NodeID;
                            // The path comes from the data access for the category's ID.
                            ToDo_Category.CategoryPath = _Facade.GetNodeFullPath(Convert.ToInt32(CategoryList[i].NodeID));
                            ToDo_Category.LastDate = string.Format(_Culture, "{0:g}", CurrentMeasurement.MeasuredDateTime);
                            // NextDate reuses the "g" formatted string, so it shows no seconds.
                            ToDo_Category.NextDate = TempDate;

                            ToDOList.Add(ToDo_Category);
                            Added = false;
                        }
                    }
                }
            }
            return ToDOList;
        }

        /// <summary>
        /// Retrieves the database views.
        /// </summary>
        /// <returns></returns>
        public List<Views.Node.DatabaseView> RetrieveDatabaseViews()
        {
            return _DataAccess.GetDatabaseViews();
        }

        /// <summary>
        /// Creates the random database.
        /// </summary>
        /// <returns></returns>
        public DatabaseNode RandomDatabase()
        {
            // Names the database "Factory" followed by BLShared.RandomString(3, true), uses the
            // default database icon, and saves through the normal validation, which rejects a name
            // already in use and then returns null.
            string DatabaseName = string.Format("Factory{0}",BLShared.RandomString(3, true));
            SysImage DatabaseIcon = RetrieveDatabaseIcon();
            return SaveAndRetrieveDatabase(DatabaseName, DatabaseIcon);
        }

        /// <summary>
        /// Creates the random tree node.
        /// </summary>
        /// <param name="TreeNodeParentID">The tree node parent ID.</param>
        /// <param name="NodeLevel">The node level.</param>
        /// <returns></returns>
        public TreeNode RandomTreeNode(int TreeNodeParentID, int NodeLevel)
        {
            List<SysImage> TreeNodeIcons = new List<SysImage>();
            // The name comes from BLShared.GenerateNodeName for this level with 30 as its second
            // argument; the node has no icons, no navigation image and an empty NodeName170.
            string TreeNodeName = BLShared.GenerateNodeName(NodeLevel, 30);
            string GARRALIA170Name = string.Empty;
            SysImage NavigationImage = null;

            return SaveAndRetrieveTreeNode(TreeNodeParentID, TreeNodeName, GARRALIA170Name, TreeNodeIcons, NavigationImage);
        }

        /// <summary>
        /// Creates the random category.
        /// </summary>
        /// <param name="ParentID">The parent ID.</param>
        /// <param name="CurrentSensor">The current sensor.</param>
        /// <returns></returns>
        public MeasurementNode RandomCategory(int ParentID, Sensor.Sensor CurrentSensor)
        {
            String HallTech = string.Empty;

            // Appends a tag to the sensor name from its flags: extended sensors get (DY-Ht) or
            // (DY-Rw), others (ST-Ht) or (ST-Rw), tested in that order, and a sensor with none of
            // these flags gets no tag. Example: an extended sensor named S1 with IsDynamicRaw
            // gives "S1(DY-Rw)".
            if (CurrentSensor.IsExtended)
            {
                if (CurrentSensor.IsDynamicHeterodyned)
                {
                    HallTech = "(DY-Ht)";
                }
                else
                {
                    if (CurrentSensor.IsDynamicRaw)
                    {
                        HallTech = "(DY-Rw)";
                    }
                }
            }
            else
            {
                if (CurrentSensor.IsStaticHeterodyned)
                {
                    HallTech = "(ST-Ht)";
                }
                else
                {
                    if (CurrentSensor.IsStaticRaw)
                    {
                        HallTech = "(ST-Rw)";
                    }
                }
            }


            // Every optional setting is null, so the CreateCategory defaults apply.
            return SaveAndRetrieveCategory(CurrentSensor.SensorName + HallTech, ParentID, CurrentSensor.SoftID, null, null, null, null, null);


        }

        #endregion


        /// <summary>
        /// Refreshes the alarm.
        /// </summary>
        /// <param name="NodeID">The node ID.</param>
        public static void RefreshAlarm(int NodeID)
        {
            try
            {
                // A node that is not a cached category, such as a tree node, recomputes only from
                // that node upward.
                CategoryView _CurrentCategory = TreeNodes[NodeID] as CategoryView;
                if (_CurrentCategory == null)
                {
                    /// go up on branch as its branch
                    RefreshParentAlarm(NodeID);
                    return;
                }
                else
                {
                    // A category's own level is recomputed from its attached alarms and its latest
                    // measurement, stored on the cached view, and then carried up through the
                    // parent tree nodes.
                    AlarmLevel _CurrentLevel = GetAlarmLevel(_CurrentCategory);
                    _CurrentCategory.AlarmLevel = _CurrentLevel;
                    RefreshParentAlarm(Convert.ToInt32(_CurrentCategory.ParentID));
                }
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "RefreshAlarm(int CategoryID)");
            }
        }

        /// <summary>
        /// Gets the alarm level count.
        /// </summary>
        /// <param name="CategoryIDs">The category IDs.</param>
        /// <returns></returns>
        public Hashtable GetAlarmLevelCount(List<string> CategoryIDs)
        {
            try
            {
                // Maps each category ID string to a list with one AlarmModeCountView per attached
                // alarm, each filled by GetAlarmModeCount from the category's last full
                // measurement.
                Hashtable NodeAlarmCount = new Hashtable();
                for (int i = 0; i < CategoryIDs.Count; i++)
                {
                    List<AlarmModeCountView> _Count = new List<AlarmModeCountView>();
                    List<Alarm.Alarm> _AttchAlarms = RetrieveAttachedAlarms(Convert.ToInt32(CategoryIDs[i]));
                    for (int j = 0; j < _AttchAlarms.Count; j++)
                    {
                        AlarmModeCountView _CountView = new AlarmModeCountView();
                        _CountView._Alarm = _AttchAlarms[j];
                        MeasurementBusinessLogic _BL = new MeasurementBusinessLogic(Convert.ToInt32(CategoryIDs[i]));
                        MeasurementBase CurrentMeasurement = _BL.RetrieveLastFullMeasurement();
                        // A category without a full measurement gets views whose counters are left
                        // as created.
                        GetAlarmModeCount(CurrentMeasurement, _AttchAlarms[j], _CountView);
                        _Count.Add(_CountView);

                    }
                    // Hashtable.Add throws on a key already present, so a repeated category ID in
                    // the list fails the whole call as GARRALIAException.
                    NodeAlarmCount.Add(CategoryIDs[i].ToString(), _Count);
                }

                return NodeAlarmCount;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "GetAlarmLevelCount(int CategoryID)");
            }
        }

        /// <summary>
        /// Refreshes the parent alarm.
        /// </summary>
        /// <param name="TreeNodeID">The tree node ID.</param>
        public static void RefreshParentAlarm(int TreeNodeID)
        {

            // Only a cached TreeNodeView starts the walk; a category or database ID does nothing
            // here.
            TreeNodeView _Node = TreeNodes[TreeNodeID] as TreeNodeView;

            if (_Node != null)
            {
                // Each pass sets a tree node's level to the child level with the highest LevelID,
                // ignoring children without a level, and then moves to the parent. The walk ends
                // at the first ancestor that is not a cached TreeNodeView. Example: children at
                // LevelIDs 2 and 4 and one with none give the node level 4; with no child levels
                // the node's level becomes null.
                while (_Node != null)
                {
                    AlarmLevel _CurrentAlarmLevel = null;
                    for (int i = 0; i < _Node.ChildNodes.Count; i++)
                    {
                        AlarmLevel _ChildAlarmLevel = null;
                        // ChildNodes holds child IDs, which are used as keys into the cache; a
                        // child must be cached for its type to be read.
                        NodeBaseView _ChildNode = TreeNodes[_Node.ChildNodes[i]] as NodeBaseView;
                        if (_ChildNode.TreeNodeType == TreeNodeTypes.Category)
                        {
                            CategoryView _ChildCategoryView = TreeNodes[_Node.ChildNodes[i]] as CategoryView;
                            // alarm level can be NULL (alarm is not set!)
                            _ChildAlarmLevel = _ChildCategoryView.AlarmLevel;
                        }
                        else
                        {
                            if (_ChildNode.TreeNodeType == TreeNodeTypes.TreeNode)
                            {
                                TreeNodeView _ChildTreeNodeView = TreeNodes[_Node.ChildNodes[i]] as TreeNodeView;
                                // alarm level can be NULL (alarm is not set!)
                                _ChildAlarmLevel = _ChildTreeNodeView.AlarmLevel;
                            }
                        }

                        if (_ChildAlarmLevel != null)
                        {
                            if (_CurrentAlarmLevel == null)
                            {
                                _CurrentAlarmLevel = _ChildAlarmLevel;
                            }
                            else
                            {
                                if (_ChildAlarmLevel.LevelID > _CurrentAlarmLevel.LevelID)
                                {
                                    _CurrentAlarmLevel = _ChildAlarmLevel;
                                }
                            }
                        }
                    }
                    _Node.AlarmLevel = _CurrentAlarmLevel;
                    // The ParentID is converted to int to match the cache's int keys.
                    _Node = TreeNodes[Convert.ToInt32(_Node.ParentID)] as TreeNodeView;
                }
            }
        }

        /// <summary>
        /// Gets the alarm level.
        /// </summary>
        /// <param name="CurrentCategory">The current category.</param>
        /// <returns></returns>
        private static AlarmLevel GetAlarmLevel(CategoryView CurrentCategory)
        {
            try
            {
                AlarmBusinessLogic _BL = new AlarmBusinessLogic();
                // Returns null when the category has no measurement or no attached alarm.
                // Otherwise it returns the stored level for Danger, for Normal when nothing fires,
                // or for the highest LevelID among the non-danger levels that fired.
                AlarmLevel RetAlarmLevel = null;

                double? _Value = null;
                bool _IsDanger = false;
                List<int> LevelIDs = new List<int>();
                int? _Sec = null;

                // Without any stored measurement there is nothing to compare, so no level is
                // assigned at all, not even Normal.
                if (!MeasurementBusinessLogic.MeasurementAvailable(Convert.ToInt32(CurrentCategory.NodeID)))
                {
                    return RetAlarmLevel;
                }

                List<Alarm.Alarm> _AttachedAlarms = CurrentCategory.AttachedAlarms;
                // Alarms are checked in list order, each through its safe, then absolute, then
                // relative mode; the first danger found stops all checking.
                for (int i = 0; i < _AttachedAlarms.Count; i++)
                {
                    AlarmBusinessLogic.FieldsOnTrigger _TriggerField = _AttachedAlarms[i].TriggerField;
                    if (_AttachedAlarms[i].SafeModeAlarm != null)
                    {
                        // Safe mode compares the value returned by MaximumMeasurementValue with 1
                        // as its last argument against the range; a null value skips the range
                        // check.
                        _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                            CurrentCategory.CategorySensor.SensorGroupType, _TriggerField, 1);
                        if (_Value != null)
                        {
                            // An included bound counts as safe. Example: with lower limit 10
                            // included, a value of 10 passes; with it excluded, 10 is danger. Any
                            // breach of a safe range is danger, as safe mode has no lower level.
                            if (_AttachedAlarms[i].SafeModeAlarm.IncludeLowerLimit)
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.LowerLimit > _Value)
                                {
                                    _IsDanger = true;
                                    break;
                                }
                            }
                            else
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.LowerLimit >= _Value)
                                {
                                    _IsDanger = true;
                                    break;
                                }
                            }

                            if (_AttachedAlarms[i].SafeModeAlarm.IncludeUpperLimit)
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.UpperLimit < _Value)
                                {
                                    _IsDanger = true;
                                    break;
                                }
                            }
                            else
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.UpperLimit <= _Value)
                                {
                                    _IsDanger = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (_IsDanger)
                    {
                        break;
                    }

                    if (_AttachedAlarms[i].AbsoluteModeAlarm != null)
                    {
                        // Each absolute level maps its ValidOn to the last argument of
                        // MaximumMeasurementValue: One to 1, Five to 5, Ten to 10, anything else
                        // to null.
                        for (int j = 0; j < _AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels.Count; j++)
                        {
                            switch (_AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ValidOn)
                            {
                                case AlarmBusinessLogic.ValidOn.One:
                                    _Sec = 1;
                                    break;
                                case AlarmBusinessLogic.ValidOn.Five:
                                    _Sec = 5;
                                    break;
                                case AlarmBusinessLogic.ValidOn.Ten:
                                    _Sec = 10;
                                    break;
                                default:
                                    _Sec = null;
                                    break;
                            }

                            _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                                CurrentCategory.CategorySensor.SensorGroupType, _TriggerField, _Sec);
                            // Only a value strictly above the threshold fires; when either side is
                            // null, the lifted comparison is false and the level does not fire. A
                            // fired Danger level ends the search, and other fired levels keep
                            // their LevelID for the final choice.
                            if (_Value > _AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ThresholdValue)
                            {
                                if (_AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID == Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Danger))
                                {
                                    _IsDanger = true;
                                    // This break leaves only the loop over levels; the _IsDanger
                                    // test after the loop then leaves the loop over alarms.
                                    break;
                                }
                                else
                                {
                                    LevelIDs.Add(Convert.ToInt32(_AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID));
                                }
                            }
                        }
                    }

                    if (_IsDanger)
                    {
                        break;
                    }

                    if (_AttachedAlarms[i].RelativeModeAlarm != null)
                    {
                        double? _CompareValue = null;
                        double? _DangerPerdiff = null;
                        double? _WarningPerDiff = null;

                        // Relative mode compares the value from MaximumMeasurementValue with last
                        // argument 1 against a base chosen by mode: the stored reference, the
                        // value one before the latest, or the value from MaximumMeasurementValue
                        // with last argument 0.
                        _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                            CurrentCategory.CategorySensor.SensorGroupType, _TriggerField, 1);

                        if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                        {
                            _CompareValue = _AttachedAlarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                        }
                        else
                        {
                            if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.One_Before_Latest_Measure)
                            {
                                _CompareValue = MeasurementBusinessLogic.OneBeforeLastMeasurementValue(CurrentCategory.NodeID.Value,
                                    CurrentCategory.CategorySensor.SensorGroupType, _AttachedAlarms[i].TriggerField);
                            }
                            else
                            {
                                if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                                {
                                    _CompareValue = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                                        CurrentCategory.CategorySensor.SensorGroupType, _TriggerField, 0);
                                }
                            }

                        }

                        // A null base, for example a reference without a value, skips the relative
                        // levels of this alarm.
                        if (_CompareValue != null)
                        {
                            for (int j = 0; j < _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels.Count; j++)
                            {
                                // For mass-flow, RPM and temperature sensors the stored
                                // differences are percentages of the base; other groups use them
                                // as plain amounts. Example: base 200 with danger difference 10
                                // and warning difference 5 gives margins of 20 and 10.
                                if (_AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow ||
                                    _AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM ||
                                    _AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                                {
                                    double? TempDanger = _CompareValue * _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                    _DangerPerdiff = TempDanger / 100;
                                    double? TempWarning = _CompareValue * _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                                    _WarningPerDiff = TempWarning / 100;
                                }
                                else
                                {
                                    _DangerPerdiff = _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                    _WarningPerDiff = _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                                }

                                // GrowingUp fires when the value rises above base plus margin;
                                // with the numbers above, 225 is danger, 215 is warning and 205
                                // fires nothing. Math.Abs makes the sign of a stored difference
                                // irrelevant.
                                if (_AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    // Both differences must be set on every relative level whose
                                    // base is known, because the casts to double throw on null.
                                    // Such an exception is rethrown as GARRALIAException.
                                    double TempValue = Math.Abs((double)_DangerPerdiff);
                                    double? _UpDanger = TempValue + _CompareValue;
                                    if (_UpDanger < _Value)
                                    {
                                        _IsDanger = true;
                                        break;
                                    }
                                    else
                                    {
                                        TempValue = Math.Abs((double)_WarningPerDiff);
                                        double? _UpWarning = TempValue + _CompareValue;
                                        if (_UpWarning < _Value)
                                        {
                                            // A relative warning is recorded as the Warning level
                                            // ID, whatever absolute levels exist.
                                            LevelIDs.Add(Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Warning));
                                        }
                                    }

                                }
                                else
                                {
                                    // GrowingDown mirrors this below the base: with base 200, a
                                    // value under 180 is danger and one under 190 is warning.
                                    if (_AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                                    {
                                        double? TempValue = _CompareValue - Math.Abs((double)_DangerPerdiff);
                                        if (TempValue > _Value)
                                        {
                                            _IsDanger = true;
                                            break;
                                        }
                                        else
                                        {
                                            TempValue = _CompareValue - Math.Abs((double)_WarningPerDiff);
                                            if (TempValue > _Value)
                                            {
                                                LevelIDs.Add(Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Warning));
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    if (_IsDanger)
                    {
                        break;
                    }
                }

                // With no attached alarm RetAlarmLevel stays null; with alarms a numeric level is
                // chosen and then loaded through the alarm business logic.
                if (_AttachedAlarms.Count > 0)
                {
                    int Level = 0;

                    if (_IsDanger)
                    {
                        Level = Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Danger);
                    }
                    else
                    {
                        if (LevelIDs.Count == 0)
                        {
                            Level = Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Normal);
                        }
                        else
                        {
                            // Picks the highest recorded LevelID; for example, recorded IDs 2, 3
                            // and 2 give 3.
                            for (int i = 0; i < LevelIDs.Count; i++)
                            {
                                if (LevelIDs[i] > Level)
                                {
                                    Level = LevelIDs[i];
                                }
                            }
                        }
                    }

                    RetAlarmLevel = _BL.RetrieveAlarmLevel(Level);
                }

                return RetAlarmLevel;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "GetAlarmLevel(Views.TreeView.CategoryView CurrentCategory)");
            }
        }

        /// <summary>
        /// Gets the  most prior alarm.
        /// </summary>
        /// <param name="CurrentCategory">The current category.</param>
        /// <returns></returns>
        public static Alarm.Alarm GetMostPriorAlarm(CategoryView CurrentCategory)
        {
            // Tries the trigger fields one at a time in a fixed order: Value, Temperature, RPM,
            // MFL, Dry, USRMS, RMSAcceleration, RMSSpeed, RelativeHumidity, USMaxRMS, USPeak,
            // PeakAcceleration, USCrestFactor, CrestFactorAcceleration. It stops at the first
            // result with any mode set. When none fires, the empty result for
            // CrestFactorAcceleration is returned, so the result is never null.
            Alarm.Alarm MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.Value);
            if ((MostPriorAlarm.SafeModeAlarm == null) &&
            (MostPriorAlarm.AbsoluteModeAlarm == null) &&
            (MostPriorAlarm.RelativeModeAlarm == null))
            {
                // Each fallback repeats the same test: a result whose three mode properties are
                // all null means no alarm on that field fired.
                MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.Temperature);
                if ((MostPriorAlarm.SafeModeAlarm == null) &&
                (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                (MostPriorAlarm.RelativeModeAlarm == null))
                {
                    MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.RPM);
                    if ((MostPriorAlarm.SafeModeAlarm == null) &&
                    (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                    (MostPriorAlarm.RelativeModeAlarm == null))
                    {
                        MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.MFL);
                        if ((MostPriorAlarm.SafeModeAlarm == null) &&
                        (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                        (MostPriorAlarm.RelativeModeAlarm == null))
                        {
                            MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.Dry);
                            if ((MostPriorAlarm.SafeModeAlarm == null) &&
                            (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                            (MostPriorAlarm.RelativeModeAlarm == null))
                            {
                                MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                                if ((MostPriorAlarm.SafeModeAlarm == null) &&
                                (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                                (MostPriorAlarm.RelativeModeAlarm == null))
                                {
                                    MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                                    if ((MostPriorAlarm.SafeModeAlarm == null) &&
                                    (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                                    (MostPriorAlarm.RelativeModeAlarm == null))
                                    {
                                        MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                                        if ((MostPriorAlarm.SafeModeAlarm == null) &&
                                        (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                                        (MostPriorAlarm.RelativeModeAlarm == null))
                                        {
                                            MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);
                                            if ((MostPriorAlarm.SafeModeAlarm == null) &&
                                            (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                                            (MostPriorAlarm.RelativeModeAlarm == null))
                                            {
                                                MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                                                if ((MostPriorAlarm.SafeModeAlarm == null) &&
                                                (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                                                (MostPriorAlarm.RelativeModeAlarm == null))
                                                {
                                                    MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                                                    if ((MostPriorAlarm.SafeModeAlarm == null) &&
                                                    (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                                                    (MostPriorAlarm.RelativeModeAlarm == null))
                                                    {
                                                        MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);
                                                        if ((MostPriorAlarm.SafeModeAlarm == null) &&
                                                        (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                                                        (MostPriorAlarm.RelativeModeAlarm == null))
                                                        {
                                                            MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                                                            if ((MostPriorAlarm.SafeModeAlarm == null) &&
                                                            (MostPriorAlarm.AbsoluteModeAlarm == null) &&
                                                            (MostPriorAlarm.RelativeModeAlarm == null))
                                                            {
                                                                MostPriorAlarm = GetMostPriorAlarm(CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                }
            }
            return MostPriorAlarm;
        }
        /// <summary>
        /// Gets the  most prior alarm.
        /// </summary>
        /// <param name="CurrentCategory">The current category.</param>
        /// <returns></returns>
        public static Alarm.Alarm GetMostPriorAlarm(CategoryView CurrentCategory, AlarmBusinessLogic.FieldsOnTrigger _CheckingField)
        {
            try
            {

                AlarmBusinessLogic _BL = new AlarmBusinessLogic();

                double? _Value = null;
                double? _CompareValue = null;
                double? _DangerPerdiff = null;
                double? _WarningPerDiff = null;
                List<int> IntList = new List<int>();
                int? _Sec = null;
                // The result is a new Alarm carrying the checked trigger field, plus the sensor
                // and the one mode object that fired; when nothing fires, or there is no
                // measurement, only TriggerField is set.
                Alarm.Alarm CurrentAlarm = new Alarm.Alarm();
                CurrentAlarm.TriggerField = _CheckingField;
                if (!MeasurementBusinessLogic.MeasurementAvailable(Convert.ToInt32(CurrentCategory.NodeID)))
                {
                    return CurrentAlarm;
                }

                List<Alarm.Alarm> _AttachedAlarms = CurrentCategory.AttachedAlarms;
                for (int i = 0; i < _AttachedAlarms.Count; i++)
                {
                    // Only alarms whose trigger field equals the checked field are considered, and
                    // the first of them in list order that fires wins.
                    if (_AttachedAlarms[i].TriggerField == _CheckingField)
                    {
                        // The same safe-range rule as in GetAlarmLevel, with included bounds safe;
                        // a breach returns at once with the safe mode attached.
                        if (_AttachedAlarms[i].SafeModeAlarm != null)
                        {
                            _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                                CurrentCategory.CategorySensor.SensorGroupType, _CheckingField, 1);
                            if (_Value != null)
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.IncludeLowerLimit)
                                {
                                    if (_AttachedAlarms[i].SafeModeAlarm.LowerLimit > _Value)
                                    {
                                        CurrentAlarm.SafeModeAlarm = _AttachedAlarms[i].SafeModeAlarm;
                                        CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                        return CurrentAlarm;
                                    }
                                }
                                else
                                {
                                    if (_AttachedAlarms[i].SafeModeAlarm.LowerLimit >= _Value)
                                    {
                                        CurrentAlarm.SafeModeAlarm = _AttachedAlarms[i].SafeModeAlarm;
                                        CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                        return CurrentAlarm;
                                    }
                                }

                                if (_AttachedAlarms[i].SafeModeAlarm.IncludeUpperLimit)
                                {
                                    if (_AttachedAlarms[i].SafeModeAlarm.UpperLimit < _Value)
                                    {
                                        CurrentAlarm.SafeModeAlarm = _AttachedAlarms[i].SafeModeAlarm;
                                        CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                        return CurrentAlarm;
                                    }
                                }
                                else
                                {
                                    if (_AttachedAlarms[i].SafeModeAlarm.UpperLimit <= _Value)
                                    {
                                        CurrentAlarm.SafeModeAlarm = _AttachedAlarms[i].SafeModeAlarm;
                                        CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                        return CurrentAlarm;
                                    }
                                }


                            }
                        }

                        if (_AttachedAlarms[i].AbsoluteModeAlarm != null)
                        {
                            for (int j = 0; j < _AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels.Count; j++)
                            {
                                switch (_AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ValidOn)
                                {
                                    case AlarmBusinessLogic.ValidOn.One:
                                        _Sec = 1;
                                        break;
                                    case AlarmBusinessLogic.ValidOn.Five:
                                        _Sec = 5;
                                        break;
                                    case AlarmBusinessLogic.ValidOn.Ten:
                                        _Sec = 10;
                                        break;
                                    default:
                                        _Sec = null;
                                        break;
                                }

                                _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                                    CurrentCategory.CategorySensor.SensorGroupType, _CheckingField, _Sec);
                                // Unlike GetAlarmLevel, any absolute level above its threshold
                                // returns, whatever its alarm level, so an Alert breach on an
                                // earlier alarm wins over a Danger breach on a later one.
                                if (_Value > _AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ThresholdValue)
                                {
                                    CurrentAlarm.AbsoluteModeAlarm = _AttachedAlarms[i].AbsoluteModeAlarm;
                                    CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                    return CurrentAlarm;
                                }
                            }
                        }

                        if (_AttachedAlarms[i].RelativeModeAlarm != null)
                        {
                            // The four values are cleared so that nothing from an earlier alarm
                            // carries into this comparison.
                            _Value = null;
                            _CompareValue = null;
                            _DangerPerdiff = null;
                            _WarningPerDiff = null;

                            _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                                CurrentCategory.CategorySensor.SensorGroupType, _CheckingField, 1);

                            if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                            {
                                _CompareValue = _AttachedAlarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                            }
                            else
                            {
                                if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.One_Before_Latest_Measure)
                                {
                                    _CompareValue = MeasurementBusinessLogic.OneBeforeLastMeasurementValue(CurrentCategory.NodeID.Value,
                                        CurrentCategory.CategorySensor.SensorGroupType, _AttachedAlarms[i].TriggerField);
                                }
                                else
                                {
                                    if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                                    {
                                        _CompareValue = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                                            CurrentCategory.CategorySensor.SensorGroupType, _CheckingField, 0);
                                    }
                                }

                            }

                            if (_CompareValue != null)
                            {
                                for (int j = 0; j < _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels.Count; j++)
                                {
                                    if (_AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow ||
                                        _AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM ||
                                        _AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                                    {
                                        double? TempDanger = _CompareValue * _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                        _DangerPerdiff = TempDanger / 100;
                                        double? TempWarning = _CompareValue * _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                                        _WarningPerDiff = TempWarning / 100;
                                    }
                                    else
                                    {
                                        _DangerPerdiff = _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                        _WarningPerDiff = _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                                    }

                                    if (_AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                    {
                                        double TempValue = Math.Abs((double)_DangerPerdiff);
                                        double? _UpDanger = TempValue + _CompareValue;
                                        // Danger and warning crossings both return the relative
                                        // mode, so the result does not tell which of the two
                                        // fired.
                                        if (_UpDanger < _Value)
                                        {
                                            CurrentAlarm.RelativeModeAlarm = _AttachedAlarms[i].RelativeModeAlarm;
                                            CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                            return CurrentAlarm;
                                        }
                                        else
                                        {
                                            TempValue = Math.Abs((double)_WarningPerDiff);
                                            double? _UpWarning = TempValue + _CompareValue;
                                            if (_UpWarning < _Value)
                                            {
                                                CurrentAlarm.RelativeModeAlarm = _AttachedAlarms[i].RelativeModeAlarm;
                                                CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                                return CurrentAlarm;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        if (_AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                                        {
                                            // GrowingDown returns when the value drops below the
                                            // base minus the danger margin or minus the warning
                                            // margin, checked in that order.
                                            double? _TempValue = _CompareValue - Math.Abs((double)_DangerPerdiff);
                                            if (_TempValue > _Value)
                                            {
                                                CurrentAlarm.RelativeModeAlarm = _AttachedAlarms[i].RelativeModeAlarm;
                                                CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                                return CurrentAlarm;
                                            }
                                            else
                                            {
                                                _TempValue = _CompareValue - Math.Abs((double)_WarningPerDiff);
                                                if (_TempValue > _Value)
                                                {
                                                    CurrentAlarm.RelativeModeAlarm = _AttachedAlarms[i].RelativeModeAlarm;
                                                    CurrentAlarm.AlarmSensor = _AttachedAlarms[i].AlarmSensor;
                                                    return CurrentAlarm;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }


                }

                return CurrentAlarm;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "GetAlarmLevel(Views.TreeView.CategoryView CurrentCategory)");
            }
        }

        /// <summary>
        /// Gets the node view.
        /// </summary>
        /// <param name="Node">The node.</param>
        /// <returns></returns>
        public static NodeBaseView GetNodeView(NodeBase Node)
        {
            try
            {
                NodeBaseView NodeView = null;
                // Copies the shared fields and the fields of the node's own type onto a new view;
                // a node of type None returns null.
                switch (Node.TreeNodeType)
                {
                    case TreeNodeTypes.Database:
                        DatabaseNode _Database = Node as DatabaseNode;
                        // Database views carry the icon and no alarm level.
                        NodeView = new Views.TreeView.DatabaseView()
                        {
                            NodeID = _Database.NodeID,
                            NodeOrder = _Database.NodeOrder,
                            ParentID = _Database.ParentID,
                            NodeName = _Database.NodeName,
                            TreeNodeType = _Database.TreeNodeType,
                            ChildNodeType = _Database.ChildNodeType,
                            DatabaseIcon = _Database.DatabaseIcon
                        };

                        break;
                    case TreeNodeTypes.TreeNode:
                        TreeNode _TreeNode = Node as TreeNode;
                        // Tree node views copy NodeName170, the navigation image, the alarm level
                        // and the events from the node.
                        NodeView = new TreeNodeView()
                        {
                            NodeID = _TreeNode.NodeID,
                            NodeOrder = _TreeNode.NodeOrder,
                            ParentID = _TreeNode.ParentID,
                            NodeName = _TreeNode.NodeName,
                            NodeName170 = _TreeNode.NodeName170,
                            TreeNodeType = _TreeNode.TreeNodeType,
                            ChildNodeType = _TreeNode.ChildNodeType,
                            NavigationImage = _TreeNode.NavigationImage,
                            AlarmLevel = _TreeNode.AlarmLevel,
                            Events = _TreeNode.Events
                        };
                        break;
                    case TreeNodeTypes.Category:
                        MeasurementNode _Category = Node as MeasurementNode;
                        // Category views copy the interval, unit and sensor from CategoryDetail,
                        // which must be present with a sensor; IsExtended is taken from that
                        // sensor.
                        NodeView = new CategoryView()
                        {
                            NodeID = _Category.NodeID,
                            NodeOrder = _Category.NodeOrder,
                            ParentID = _Category.ParentID,
                            NodeName = _Category.NodeName,
                            TreeNodeType = _Category.TreeNodeType,
                            ChildNodeType = _Category.ChildNodeType,
                            AlarmLevel = _Category.AlarmLevel,
                            CategoryIntervel = _Category.CategoryDetail.CategoryIntervel,
                            IntervelType = _Category.CategoryDetail.IntervelType,
                            CategorySensor = _Category.CategoryDetail.CategorySensor,
                            IsExtended = _Category.CategoryDetail.CategorySensor.IsExtended,
                            AttachedAlarms = _Category.AttachedAlarms
                        };
                        break;
                }
                return NodeView;

            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "Views.TreeView.NodeBaseView  GetCategoryView(NodeBase Node)");
            }
        }
        #endregion

        #region Misc

        /// <summary>
        /// Determines whether [is rescue DB loaded].
        /// </summary>
        public static bool IsRescueDBLoaded = false;

        /// <summary>
        /// Validates the name of the tree node.
        /// </summary>
        /// <param name="Node">The node.</param>
        /// <returns></returns>
        public static bool ValidateTreeNodeName(TreeNode Node)
        {
            try
            {
                // A null node returns false and changes nothing.
                if (Node == null)
                {
                    return false;
                }
                bool IsValidationNeeded = false;
                bool IsInvalidNodeName = false;
                bool IsInvalidNodeName170 = false;
                string NewNodeName = string.Empty;
                string NewNodeName170 = string.Empty;
                // NodeName and NodeName170 must not be null. ToCharArray on null throws, and the
                // exception comes back as GARRALIAException.
                char[] NodeNameCharArr = Node.NodeName.ToCharArray();
                int i, ASCIICode;
                // NodeName keeps only printable ASCII, codes 32 through 126; any other character,
                // such as a tab or an accented letter, is dropped. Example: "Café 1" becomes "Caf
                // 1".
                for (i = 0; i < NodeNameCharArr.Length; i++)
                {
                    ASCIICode = Convert.ToInt32(NodeNameCharArr[i]);
                    if (ASCIICode >= 32 && ASCIICode <= 126)
                    {
                        NewNodeName += NodeNameCharArr[i].ToString();
                    }
                    else
                    {
                        IsInvalidNodeName = true;
                    }
                }

                // Logs the node ID with the old and the new name at Warning level, and marks the
                // node as needing a write-back.
                if (IsInvalidNodeName)
                {
                    Log.Instance.LogMsg("Invalid character removed from nodename, node id="
                        + Node.NodeID.ToString() + " and node name =" + Node.NodeName
                        + " and new node name=" + NewNodeName, Log.Level.Warning);
                    IsValidationNeeded = true;
                }

                // NodeName170 is turned to upper case and then reduced to A to Z, 0 to 9 and
                // space. A lower-case letter counts as a change even when nothing is dropped.
                // Example: "ab-1" becomes "AB1": a and b become A and B, and the hyphen is
                // dropped.
                char[] NodeNameCharArr170 = Node.NodeName170.ToCharArray();
                for (i = 0; i < NodeNameCharArr170.Length; i++)
                {
                    ASCIICode = Convert.ToInt32(NodeNameCharArr170[i]);
                    if (ASCIICode >= 97 && ASCIICode <= 122)
                    {
                        // Subtracting 32 maps an ASCII lower-case letter to its upper-case form,
                        // for example 97 (a) to 65 (A); the new code then passes the
                        // allowed-character test below.
                        ASCIICode = ASCIICode - 32;
                        NodeNameCharArr170[i] = Convert.ToChar(ASCIICode);
                        IsInvalidNodeName170 = true;
                    }
                    if (ASCIICode >= 65 && ASCIICode <= 90
                        || ASCIICode >= 48 && ASCIICode <= 57
                        || ASCIICode == 32)
                    {
                        NewNodeName170 += NodeNameCharArr170[i].ToString();
                    }
                    else
                    {
                        IsInvalidNodeName170 = true;
                    }
                }
                if (IsInvalidNodeName170)
                {
                    Log.Instance.LogMsg("Invalid character removed from nodename170, node id="
                        + Node.NodeID.ToString() + " and node name170 =" + Node.NodeName170
                        + " and new name170=" + NewNodeName170, Log.Level.Warning);
                    IsValidationNeeded = true;
                }

                // Both names are always written back, even when unchanged, so after every call the
                // node holds the cleaned forms.
                Node.NodeName = NewNodeName;
                Node.NodeName170 = NewNodeName170;
                // True tells callers such as the upgrade pass that the node changed and must be
                // stored.
                return IsValidationNeeded;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "ValidateTreeNodeName(TreeNode Node)");
            }
        }
        #endregion

        #region private

        /// <summary>
        /// Gets the alarm level count.
        /// </summary>
        /// <param name="CurrentCategory">The current category.</param>
        /// <returns></returns>
        private static Hashtable  AlarmLevelCount(CategoryView CurrentCategory)
        {
            try
            {
                // Counts how many checks fire at each level across the category's attached alarms,
                // and returns a Hashtable keyed by the int values of Danger, Warning and Alert.
                AlarmBusinessLogic _BL = new AlarmBusinessLogic();

                double? _Value = null;
                int? _Sec = null;
                Hashtable LevelCount = new Hashtable();
                int Danger = 0;
                int Warning = 0;
                int Alert = 0;

                // A null category, a category whose cached AlarmLevel is null, or one without
                // measurements returns an empty table with no keys at all.
                if (CurrentCategory == null)
                {
                    return LevelCount;
                }
                if (CurrentCategory.AlarmLevel == null)
                {
                    return LevelCount;
                }
                if (!MeasurementBusinessLogic.MeasurementAvailable(Convert.ToInt32(CurrentCategory.NodeID)))
                {
                    return LevelCount;
                }

                List<Alarm.Alarm> _AttachedAlarms = CurrentCategory.AttachedAlarms;
                for (int i = 0; i < _AttachedAlarms.Count; i++)
                {

                    AlarmBusinessLogic.FieldsOnTrigger _TriggerField = _AttachedAlarms[i].TriggerField;
                    // Unlike GetAlarmLevel there is no early exit: every alarm and every level is
                    // checked, and each check that fires adds one. A value below a safe range adds
                    // one Danger, and a value above it adds one as well.
                    if (_AttachedAlarms[i].SafeModeAlarm != null)
                    {
                        _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                        CurrentCategory.CategorySensor.SensorGroupType, _TriggerField, 1);
                        if (_Value != null)
                        {
                            if (_AttachedAlarms[i].SafeModeAlarm.IncludeLowerLimit)
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.LowerLimit > _Value)
                                {
                                    Danger++;
                                }

                            }
                            else
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.LowerLimit >= _Value)
                                {
                                    Danger++;
                                }

                            }

                            if (_AttachedAlarms[i].SafeModeAlarm.IncludeUpperLimit)
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.UpperLimit < _Value)
                                {
                                    Danger++;
                                }
                            }
                            else
                            {
                                if (_AttachedAlarms[i].SafeModeAlarm.UpperLimit <= _Value)
                                {
                                    Danger++;
                                }
                            }

                        }
                    }

                    if (_AttachedAlarms[i].AbsoluteModeAlarm != null)
                    {
                        for (int j = 0; j < _AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels.Count; j++)
                        {
                            switch (_AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ValidOn)
                            {
                                case AlarmBusinessLogic.ValidOn.One:
                                    _Sec = 1;
                                    break;
                                case AlarmBusinessLogic.ValidOn.Five:
                                    _Sec = 5;
                                    break;
                                case AlarmBusinessLogic.ValidOn.Ten:
                                    _Sec = 10;
                                    break;
                                default:
                                    _Sec = null;
                                    break;
                            }

                            _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                                CurrentCategory.CategorySensor.SensorGroupType, _TriggerField, _Sec);
                            // An absolute level adds to the counter of its own level; a level with
                            // any other ID is not counted.
                            if (_Value > _AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ThresholdValue)
                            {
                                if (_AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID == Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Danger))
                                {
                                    Danger++;
                                }
                                else
                                {
                                    if (_AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID == Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Warning))
                                    {
                                        Warning++;
                                    }
                                    else
                                    {
                                        if (_AttachedAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID == Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Alert))
                                        {
                                            Alert++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (_AttachedAlarms[i].RelativeModeAlarm != null)
                    {
                        double? _CompareValue = null;
                        double? _DangerPerdiff = null;
                        double? _WarningPerDiff = null;

                        _Value = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                            CurrentCategory.CategorySensor.SensorGroupType, _TriggerField, 1);

                        if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                        {
                            _CompareValue = _AttachedAlarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                        }
                        else
                        {
                            if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.One_Before_Latest_Measure)
                            {
                                _CompareValue = MeasurementBusinessLogic.OneBeforeLastMeasurementValue(CurrentCategory.NodeID.Value,
                                    CurrentCategory.CategorySensor.SensorGroupType, _AttachedAlarms[i].TriggerField);
                            }
                            else
                            {
                                if (_AttachedAlarms[i].RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                                {
                                    _CompareValue = MeasurementBusinessLogic.MaximumMeasurementValue(CurrentCategory.NodeID.Value,
                                        CurrentCategory.CategorySensor.SensorGroupType, _TriggerField, 0);
                                }
                            }

                        }

                        if (_CompareValue != null)
                        {
                            for (int j = 0; j < _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels.Count; j++)
                            {
                                if (_AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow ||
                                    _AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM ||
                                    _AttachedAlarms[i].AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                                {
                                    double? TempDanger = _CompareValue * _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                    _DangerPerdiff = TempDanger / 100;
                                    double? TempWarning = _CompareValue * _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                                    _WarningPerDiff = TempWarning / 100;
                                }
                                else
                                {
                                    _DangerPerdiff = _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                    _WarningPerDiff = _AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                                }

                                // Relative levels add Danger or, failing that, Warning with the
                                // same margins as GetAlarmLevel; relative checks never add Alert.
                                if (_AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                                {
                                    double TempValue = Math.Abs((double)_DangerPerdiff);
                                    double? _UpDanger = TempValue + _CompareValue;
                                    if (_UpDanger < _Value)
                                    {
                                        Danger++;
                                    }
                                    else
                                    {
                                        TempValue = Math.Abs((double)_WarningPerDiff);
                                        double? _UpWarning = TempValue + _CompareValue;
                                        if (_UpWarning < _Value)
                                        {
                                            Warning++;
                                        }
                                    }

                                }
                                else
                                {
                                    if (_AttachedAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                                    {
                                        double? TempValue = _CompareValue - Math.Abs((double)_DangerPerdiff);
                                        if (TempValue > _Value)
                                        {
                                            Danger++;
                                        }
                                        else
                                        {
                                            TempValue = _CompareValue - Math.Abs((double)_WarningPerDiff);
                                            if (TempValue > _Value)
                                            {
                                                Warning++;
                                            }
                                        }

                                    }
                                }
                            }
                        }

                    }
                }

                // Whenever the table is not empty, all three keys are present, with zero for
                // levels that did not fire.
                LevelCount.Add(Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Danger), Danger);
                LevelCount.Add(Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Warning), Warning);
                LevelCount.Add(Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Alert), Alert);
                return LevelCount;
            }
            catch (Exception _Ex)
            {
                throw new GARRALIAException(_Ex.Message, "NodeBusinessLogic", "GetAlarmLevel(Views.TreeView.CategoryView CurrentCategory)");
            }
        }

        /// <summary>
        /// Gets the alarm mode count.
        /// </summary>
        /// <param name="CurrentMeasurement">The current measurement.</param>
        /// <param name="CurrentAlarm">The current alarm.</param>
        /// <param name="CountView">The count view.</param>
        private void GetAlarmModeCount(MeasurementBase CurrentMeasurement, Alarm.Alarm CurrentAlarm, AlarmModeCountView CountView)
        {
            NodeBusinessLogic _BL = new NodeBusinessLogic();

            double? _Primary = null;
            double? _Peak = null;
            double? RealPeak = null;
            double? _CrestFactor = null;
            double? _Speed = null;
            double? _RelativeHumidity = null;
            double? _CompareValue = null;
            // Without a measurement the count view is left as it was passed in.
            if (CurrentMeasurement == null)
            {
                return;
            }
            // Extracts from the measurement the values an alarm may compare, by sensor group: the
            // prime value for every listed group, relative humidity for humidity sensors, peak,
            // real peak and crest factor for basic ultrasound and acoustic sensors, and real peak,
            // crest factor and speed for basic accelerometers. Groups not listed leave every value
            // null.
            switch (CurrentMeasurement.Sensor.SensorGroupType)
            {
                case SensorBusinessLogic.SensorGroups.RPM:
                case SensorBusinessLogic.SensorGroups.Tempreture:
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    _Primary = CurrentMeasurement.MeasuredPrimeValue;
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    // The measurement must be of the class that matches its sensor group, since
                    // the as cast yields null otherwise.
                    HumidityMeasurement _Humidity = CurrentMeasurement as HumidityMeasurement;
                    _Primary = _Humidity.MeasuredPrimeValue;
                    _RelativeHumidity = _Humidity.MeasuredRelativeHumidityValue;
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    BasicMeasurement _Basic = CurrentMeasurement as BasicMeasurement;
                    _Primary = _Basic.MeasuredPrimeValue;
                    _Peak = _Basic.MeasuredPeakValue;
                    RealPeak = _Basic.RealPeakValue;
                    _CrestFactor = _Basic.CrestFactor;
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    AcceleroStaticMeasurement _Accelero = CurrentMeasurement as AcceleroStaticMeasurement;
                    _Primary = _Accelero.MeasuredPrimeValue;
                    RealPeak = _Accelero.RealPeakValue;
                    _CrestFactor = _Accelero.CrestFactor;
                    _Speed = _Accelero.Speed;
                    break;
            }



            // The trigger field picks the value to compare: the prime value for the seven listed
            // fields, the peak for USMaxRMS, the real peak for both peak fields, the crest factor
            // for both crest factor fields, speed for RMSSpeed and relative humidity for
            // RelativeHumidity. A value the measurement did not provide leaves the compare value
            // null, and every comparison below is then false.
            switch (CurrentAlarm.TriggerField)
            {
                case AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                case AlarmBusinessLogic.FieldsOnTrigger.Value:
                case AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                case AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                case AlarmBusinessLogic.FieldsOnTrigger.RPM:
                case AlarmBusinessLogic.FieldsOnTrigger.MFL:
                case AlarmBusinessLogic.FieldsOnTrigger.Dry:
                    _CompareValue = _Primary;
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                    _CompareValue = _Peak;
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                case AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                    _CompareValue = RealPeak;
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                case AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                    _CompareValue = _CrestFactor;
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed:
                    _CompareValue = _Speed;
                    break;
                case AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                    _CompareValue = _RelativeHumidity;
                    break;
            }

            // Safe mode adds one to a single counter for a breach on either side, with included
            // bounds counting as safe.
            if (CurrentAlarm.SafeModeAlarm != null)
            {
                if (CurrentAlarm.SafeModeAlarm.IncludeLowerLimit)
                {
                    if (CurrentAlarm.SafeModeAlarm.LowerLimit > _CompareValue)
                    {
                        CountView._SafeDangerCnt++;
                    }
                }
                else
                {
                    if (CurrentAlarm.SafeModeAlarm.LowerLimit >= _CompareValue)
                    {
                        CountView._SafeDangerCnt++;
                    }
                }

                if (CurrentAlarm.SafeModeAlarm.IncludeUpperLimit)
                {
                    if (CurrentAlarm.SafeModeAlarm.UpperLimit < _CompareValue)
                    {
                        CountView._SafeDangerCnt++;
                    }
                }
                else
                {
                    if (CurrentAlarm.SafeModeAlarm.UpperLimit <= _CompareValue)
                    {
                        CountView._SafeDangerCnt++;
                    }
                }
            }

            // Absolute counting keeps only the most severe level reached. A Danger breach zeroes
            // the Warning and Alert counts; a Warning breach counts only while Danger is zero and
            // zeroes Alert; an Alert breach counts only while both others are zero. Example:
            // Alert, Warning and Danger levels all breached in that order end with Danger 1,
            // Warning 0 and Alert 0.
            if (CurrentAlarm.AbsoluteModeAlarm != null)
            {
                for (int i = 0; i < CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Count; i++)
                {
                    if (_CompareValue > CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].ThresholdValue)
                    {
                        if (CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel.LevelID == Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Danger))
                        {
                            CountView._AbosluteWarningCnt = 0;
                            CountView._AbosluteAlertCnt = 0;
                            CountView._AbosluteDangerCnt++;
                        }
                        else
                        {
                            if (CountView._AbosluteDangerCnt == 0)
                            {
                                if (Convert.ToInt32(CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel.LevelID) == Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Warning))
                                {
                                    CountView._AbosluteAlertCnt = 0;
                                    CountView._AbosluteWarningCnt++;
                                }
                                else
                                {
                                    if (Convert.ToInt32(CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel.LevelID) == Convert.ToInt32(AlarmBusinessLogic.AlarmLevels.Alert) && CountView._AbosluteWarningCnt == 0)
                                    {
                                        CountView._AbosluteAlertCnt++;
                                    }
                                }
                            }

                        }
                    }
                }
            }


            if (CurrentAlarm.RelativeModeAlarm != null)
            {
                double? _BaseValue = null;
                double? _DangerPerdiff = null;
                double? _WarningPerDiff = null;

                // The base depends on the mode: the stored reference, the value before this
                // measurement's own time, or the value from RetrieveMaximumMeasurementValue with 0
                // as its second argument, the last two read through a MeasurementBusinessLogic for
                // the measurement's category.
                if (CurrentAlarm.RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
                {
                    _BaseValue = CurrentAlarm.RelativeModeAlarm.Reference.ReferenceValue;
                }
                else
                {
                    if (CurrentAlarm.RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.One_Before_Latest_Measure)
                    {
                        MeasurementBusinessLogic _MeasurementBL = new MeasurementBusinessLogic(
                            Convert.ToInt32(CurrentMeasurement.CategoryID));
                        _BaseValue = _MeasurementBL.RetrieveOneBeforeLastMeasurementValue(CurrentMeasurement.MeasuredDateTime,
                            CurrentAlarm.TriggerField);
                    }
                    else
                    {
                        if (CurrentAlarm.RelativeModeAlarm.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
                        {
                            MeasurementBusinessLogic _MeasurementBL = new MeasurementBusinessLogic(
                                    Convert.ToInt32(CurrentMeasurement.CategoryID));
                            _BaseValue = _MeasurementBL.RetrieveMaximumMeasurementValue(CurrentAlarm.TriggerField, 0);
                        }
                    }

                }

                if (_BaseValue != null)
                {
                    for (int i = 0; i < CurrentAlarm.RelativeModeAlarm.RelativeLevels.Count; i++)
                    {
                        // Percentage margins for mass-flow, RPM and temperature sensors and plain
                        // margins otherwise, as in GetAlarmLevel; here the sensor group is read
                        // from the alarm.
                        if (CurrentAlarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow ||
                            CurrentAlarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM ||
                            CurrentAlarm.AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            double? TempDanger = _BaseValue * CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference;
                            _DangerPerdiff = TempDanger / 100;
                            double? TempWarning = _BaseValue * CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference;
                            _WarningPerDiff = TempWarning / 100;
                        }
                        else
                        {
                            _DangerPerdiff = CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference;
                            _WarningPerDiff = CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference;
                        }

                        // Each relative level counts danger or, failing that, warning in the
                        // counter of its own direction, so rising and falling crossings are
                        // counted separately.
                        if (CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                        {
                            double TempValue = Math.Abs((double)_DangerPerdiff);
                            double? _UpDanger = TempValue + _BaseValue;
                            if (_UpDanger < _CompareValue)
                            {
                                CountView._RelateUpDangerCnt++;
                            }
                            else
                            {
                                TempValue = Math.Abs((double)_WarningPerDiff);
                                double? _UpWarning = TempValue + _BaseValue;
                                if (_UpWarning < _CompareValue)
                                {
                                    CountView._RelateUpWarningCnt++;
                                }
                            }

                        }
                        else
                        {
                            if (CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                            {
                                double? TempValue = _BaseValue - Math.Abs((double)_DangerPerdiff);
                                if (TempValue > _CompareValue)
                                {
                                    CountView._RelateDownDangerCnt++;
                                }
                                else
                                {
                                    TempValue = _BaseValue - Math.Abs((double)_WarningPerDiff);
                                    if (TempValue > _CompareValue)
                                    {
                                        CountView._RelateDownWarningCnt++;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region DataAccess
        /// <summary>
        /// Returns the name that the data access gives a node pasted under ParentID, starting from
        /// NodeName.
        /// </summary>
        public string GetPasteNodeName(int ParentID, string NodeName)
        {
            return _DataAccess.GetPasteNodeName(ParentID, NodeName);
        }
        #endregion

        /// <summary>
        /// Reads and writes the counter callback on this instance's NodeDataAccess, the one used by
        /// this instance's whole-tree save and retrieve methods.
        /// </summary>
        public NodeInsertUpdateCounter NodeCounterDelegate
        {
            get { return _DataAccess.NodeCounterDelegate; }
            set { _DataAccess.NodeCounterDelegate = value; }
        }
    }
}
