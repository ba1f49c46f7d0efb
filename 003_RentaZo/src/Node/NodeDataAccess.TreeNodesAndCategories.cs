/*
 * Reads and writes tree nodes and measurement categories kept in tbl_mast_nodes, along with their
 * image links, events, alarms and category details, and assembles a whole database into a
 * TreeStructure for backup. Most public methods take one of two paths. When the database type is
 * SQLite, they build SQL text and run it through readers, or through a command with its own
 * transaction. Otherwise they go through the PersistenceFacade singleton and the transaction held
 * by _Database. Updates write the node row first, then its dependent rows in the same transaction,
 * commit, and only then call ModifyTreeNode or ModifyCategory. Each statement is placed in the
 * shared _sSQL field just before it runs, so every step overwrites the previous text.
 */
namespace RentaZo.Node {
    using System;
    using System.Data;
    using System.Collections.Generic;
    using RentaZo.SystemImage;
    using RentaZo.SurveyList;
    using RentaZo.Operator;
    using RentaZo.Measurement;
    using RentaZo.BackupRestore;
    using RentaZo.Persistency.DAL;
    using RentaZo.Persistency.Model;
    using RentaZo.Persistency.Model.Filters;
    using RentaZo.Database;

    /// <summary>
    /// NodeDataAccess 
    /// is data access layer class will do database operation related to tbl_mast_nodes
    /// table.
    /// </summary>
    public partial class NodeDataAccess : DataAccess {
        //Public Function


        public TreeStructure GetEntireDatabaseForBackup(int DatabaseID, bool LoadMeasurements) {
            // Starts as null; a fresh instance is created for each category inside the measurement
            // loop.
            MeasurementBusinessLogic oBizLogic = null;
            TreeStructure oTreeStructure = null;
            DatabaseNode oDatabase = null;
           // If GetDatabase yields null, none of the population steps run and the method returns
           // null.
           oDatabase = GetDatabase(DatabaseID);

            #region Populate Tree Structure
            if (oDatabase != null) {
                OperatorBusinessLogic _OperatorBusinessLogic = new OperatorBusinessLogic();
                // Attached operators are stored on the database node itself, so the backup carries
                // them with the DatabaseNode.
                oDatabase.Operators = _OperatorBusinessLogic.RetrieveAttachedOperators(DatabaseID, false);
                // One variable is reused for both survey list kinds. Each assignment switches to
                // the data access for one list, and RetrieveEntireSurvey is called with true for
                // both.
                SurverListDataAccess _ListDataAccess = null;
                _ListDataAccess = new SurveyList170DataAccess();
                oDatabase.GARRALIA170Surveys = _ListDataAccess.RetrieveEntireSurvey(DatabaseID, true);
                _ListDataAccess = new SurveyList270DataAccess();
                oDatabase.GARRALIA270Surveys = _ListDataAccess.RetrieveEntireSurvey(DatabaseID, true);

                oTreeStructure = new TreeStructure();
                oTreeStructure.DatabaseNode = oDatabase;

                // The IDs come back as strings. They are passed to GetTreeNodes and GetCategories,
                // which decide which of them are tree nodes and which are categories.
                List<string> NodeIDs = GetNodeIDs(DatabaseID);
                // Skipped when the database has no nodes, so GetTreeNodes never receives an empty
                // array and never builds an empty IN list.
                if (NodeIDs.Count > 0) {
                    oTreeStructure.TreeNodeList = GetTreeNodes(NodeIDs.ToArray());
                    oTreeStructure.CategoryList = GetCategories(NodeIDs.ToArray());
                }
                #endregion

                #region Populate Measurements
                // Measurements are only gathered when asked for. They are collected into one
                // MeasureList grouped by sensor group, not kept per category.
                if (LoadMeasurements) {
                    RentaZo.BackupRestore.MeasureList oMeasurement = new RentaZo.BackupRestore.MeasureList();
                    for (int iIndex = 0; iIndex < oTreeStructure.CategoryList.Count; iIndex++) {
                        // NodeID is converted to int for the MeasurementBusinessLogic constructor.
                        // A new instance per category makes each retrieve call read that
                        // category's measurements.
                        oBizLogic = new MeasurementBusinessLogic(Convert.ToInt32(oTreeStructure.CategoryList[iIndex].NodeID));
                        // The category's sensor group picks the target list. For example, two
                        // categories whose group is Tempreture both append to
                        // TempretureMeasurements, in CategoryList order, so one list holds both
                        // sets.
                        switch (oTreeStructure.CategoryList[iIndex].CategoryDetail.CategorySensor.SensorGroupType) {
                            case Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                                // The ultrasound basic and accelerometer static retrievals are the
                                // only ones here that take arguments; both pass true, false.
                                oMeasurement.UltrsoundBasicMeasurements.AddRange
                                    ((System.Collections.Generic.IEnumerable<BasicMeasurement>)oBizLogic.RetrieveUltrasoundBasicMeasurements(true, false));
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                                oMeasurement.UltrasoundExtendedMeasurements.AddRange
                                    ((System.Collections.Generic.IEnumerable<ExtendedMeasurement>)oBizLogic.RetrieveUltrasoundExtendedMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                                oMeasurement.AcousticBasicMeasurements.AddRange
                                    ((System.Collections.Generic.IEnumerable<BasicMeasurement>)oBizLogic.RetrieveAcousticBasicMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                                oMeasurement.AccelerometerStaticMeasurements.AddRange
                                        ((System.Collections.Generic.IEnumerable<AcceleroStaticMeasurement>)oBizLogic.RetrieveAcceleroStaticMeasurements(true, false));
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                                oMeasurement.HumidityMeasurements.AddRange
                                    ((System.Collections.Generic.IEnumerable<HumidityMeasurement>)oBizLogic.RetrieveHumidityMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                                oMeasurement.AcousticExtendedMeasurements.AddRange
                                    ((System.Collections.Generic.IEnumerable<ExtendedMeasurement>)oBizLogic.RetrieveAcousticExtendedMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.RPM:
                                oMeasurement.RPMMeasurements.AddRange
                                    ((System.Collections.Generic.IEnumerable<MeasurementBase>)oBizLogic.RetrieveRPMMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.Tempreture:
                                oMeasurement.TempretureMeasurements.AddRange
                                    ((System.Collections.Generic.IEnumerable<TemperatureMeasurement>)oBizLogic.RetrieveTemperatureMeasurements());
                                break;
                            case Sensor.SensorBusinessLogic.SensorGroups.MassFlow:
                                oMeasurement.MassFlowMeasurements.AddRange
                                    ((System.Collections.Generic.IEnumerable<MeasurementBase>)oBizLogic.RetrieveMassFlowMeasurements());
                                break;
                            // Sensor groups not listed above add nothing to the backup.
                            default:
                                break;
                        }
                    }
                    // The list set is attached after the loop, whether or not any category matched
                    // a case.
                    oTreeStructure.Measurements = oMeasurement;
                } 
                #endregion
            }
            return oTreeStructure;
        }

        /// <summary>
        /// SaveTreeNodeNode returns the node ID as a nullable int. A null result is read as a
        /// failed save and mapped to false.
        /// </summary>
        public bool SaveTreeNode(TreeNode CurrentTreeNode) {
            if (SaveTreeNodeNode(CurrentTreeNode) != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// After saving, the node is reloaded by its ID through GetTreeNode(int), which also loads
        /// icons, navigation image and events.
        /// </summary>
        public TreeNode SaveAndGetTreeNode(TreeNode CurrentTreeNode) {
            TreeNode oTreeNode = null;
            int? NodeID = SaveTreeNodeNode(CurrentTreeNode);
            // When the save yields no ID, no lookup is made and null is returned.
            if (NodeID != null)
                oTreeNode = GetTreeNode(Convert.ToInt32(NodeID));
            return oTreeNode;
        }

        public bool UpdateTreeNode(TreeNode CurrentTreeNode) {
            IDbTransaction Tran = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite) {
                // On SQLite only name, parent and order are written. Image links are handled by
                // the calls inside the transaction below.
                _sSQL = "update tbl_mast_nodes set node_name='{0}', node_parentid={1}, node_order={2} where node_id={3};";
                // Single quotes in the name are doubled so the literal stays closed; a name like
                // Pump's is written as Pump''s.
                _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID, CurrentTreeNode.NodeOrder, CurrentTreeNode.NodeID);
                IDbCommand Cmd = _Database.GetCommand();
                Cmd.CommandText = _sSQL;
                Cmd.Connection = _Database.GetConnection();
                // The connection is opened before GetTransaction so the transaction is created on
                // the open connection the command uses.
                _Database.OpenConnection();
                Tran = _Database.GetTransaction();
                Cmd.Transaction = Tran;
                #region Try  Catch
                try {
                    Cmd.ExecuteNonQuery();
                    // The icon and navigation image links are written with the same Tran. A
                    // failure in either rolls back the node row as well.
                    UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), Tran);
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), Tran);
                    Tran.Commit();
                    // ModifyTreeNode runs only after a successful commit; if Commit throws, it is
                    // skipped.
                    ModifyTreeNode(CurrentTreeNode);
                    return true;
                }
                catch (Exception ex) {
                    // The transaction is rolled back before the exception is rethrown. The finally
                    // block then disposes the transaction and closes the connection whatever the
                    // outcome.
                    Tran.Rollback();
                    throw ex;
                }
                finally {
                    if (Tran != null)
                        Tran.Dispose();
                    _Database.CloseConnection();
                } 
                #endregion
            }
            
            // Other database types use the transaction held by _Database. The image helpers reach
            // it through CurrentTransaction, so all three writes commit or roll back together.
            _Database.OpenConnection();
            _Database.BeginTransaction();
            try {
                // The facade writes the node row; the image links follow in the same transaction.
                PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                _Database.CommitTransaction();
                ModifyTreeNode(CurrentTreeNode);
                return true;
            }
            catch (Exception _ex) {
                // Rollback comes first, then the facade cache is cleared, so objects from the
                // failed write are not served from the cache afterwards.
                _Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw _ex;
            }
        }

        /// <summary>
        /// The node's child type is worked out from the node_key of its direct children. For
        /// example, children stored with the TreeNode key give ChildNodeTypes.TreeNode, and a node
        /// with no children gives None.
        /// </summary>
        private NodeBusinessLogic.ChildNodeTypes GetChildNodeType(int NodeID) {
            IDataReader Reader = null;
            NodeBusinessLogic.ChildNodeTypes oChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
            NodeBusinessLogic.TreeNodeTypes oTreeNodeType = NodeBusinessLogic.TreeNodeTypes.None;
            #region Try Catch
            try {
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // On SQLite every child row counts. On other databases only rows with
                    // active=true are considered.
                    _sSQL = string.Format("Select distinct node_key from tbl_mast_nodes where node_parentid={0};", NodeID.ToString());
                } else
                {
                    _sSQL = string.Format("Select distinct node_key from tbl_mast_nodes where active=true and node_parentid={0};", NodeID.ToString());
                }
               
                // Only the first row read is used. When children carry both keys, distinct returns
                // two rows and whichever comes first decides the result.
                Reader = ExecuteReader(_sSQL);
                if (Reader.Read())
                    oTreeNodeType = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(Reader["node_key"].ToString());
                Reader.Close();
                // Any key other than TreeNode or Category leaves the result at None.
                if (oTreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    oChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                else if (oTreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    oChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;
                return oChildNodeType;
            }
            catch (Exception ex) {
                // Only the message is kept in the GARRALIAException. The method name is recorded for
                // the log.
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetChildNodeType(int NodeID)");
            }
            finally {
                // The reader is closed again here to cover an exception thrown before the close
                // inside the try.
                if (Reader != null)
                    Reader.Close();
            } 
            #endregion
        }

        /// <summary>
        /// Loads one node row and then, depending on the flags, its icons, navigation image and
        /// events. ChildNodeType is loaded every time.
        /// </summary>
        public TreeNode GetTreeNode(int TreeNodeID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents) {
            IDataReader Reader = null;
            TreeNode oTreeNode = null;
            // Created up front, even though it is only used when WithEvents is true.
            Event.EventBusinessLogic _EventBizLogic = new Event.EventBusinessLogic();
            if (_Database.DbType == DAShared.DbTypes.SQLite) {
                #region Try Catch
                try {
                    // The SQLite query reads four columns and does not filter on node_key, so any
                    // node ID gets a row.
                    _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id={0};", TreeNodeID);
                    Reader = ExecuteReader(_sSQL);
                    if (Reader.Read()) {
                        oTreeNode = new TreeNode();
                        oTreeNode.NodeID = Convert.ToInt32(Reader["node_id"].ToString());
                        oTreeNode.NodeName = Reader["node_name"].ToString();
                        
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                            oTreeNode.NodeName170 = Reader["node_name_170"].ToString();
                        oTreeNode.ParentID = Convert.ToInt32(Reader["node_parentid"].ToString());
                        oTreeNode.NodeOrder = Convert.ToInt32(Reader["node_order"].ToString());
                    }
                    // The reader is closed before the follow-up lookups, which run queries of
                    // their own.
                    Reader.Close();

                    // When no row matched, oTreeNode stays null and no further queries run.
                    if (oTreeNode != null) {
                        oTreeNode.ChildNodeType = GetChildNodeType(Convert.ToInt32(oTreeNode.NodeID));
                        if (WithNodeIcons)
                            oTreeNode.NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(TreeNodeID);
                        if (WithNavigationImage)
                            oTreeNode.NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(TreeNodeID);
                        if (WithEvents)
                            oTreeNode.Events = _EventBizLogic.RetrieveEvents(TreeNodeID);
                    }

                    if (oTreeNode != null)
                        Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + oTreeNode.ToString(), Log.Level.Verbose);

                    return oTreeNode;
                }
                catch (Exception ex) {
                    // The failure is rethrown as a GARRALIAException that keeps only the message,
                    // and records this method's signature.
                    throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetTreeNode(int TreeNodeID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents)");
                }
                finally {
                    if (Reader != null)
                        Reader.Close();
                } 
                #endregion
            }
            // Other databases look the node up by example: a TreeNode carrying only NodeID, with
            // TreeNode.className choosing the mapping.
            TreeNode move = new TreeNode { NodeID = TreeNodeID };
            List<object> nodeList = PersistenceFacade.GetInstance.Get((object)move, TreeNode.className);

            // A node is only returned when exactly one object matches. Zero or several matches
            // leave the result null.
            if (nodeList.Count == 1) {

                oTreeNode = (TreeNode)nodeList[0];
                oTreeNode.ChildNodeType = GetChildNodeType(Convert.ToInt32(oTreeNode.NodeID));
                if (WithNodeIcons)
                    oTreeNode.NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(TreeNodeID);
                if (WithNavigationImage)
                    oTreeNode.NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(TreeNodeID);
                if (WithEvents)
                    oTreeNode.Events = _EventBizLogic.RetrieveEvents(TreeNodeID);
            }

            // A verbose log entry with the database type and the node's text form is written only
            // when a node was found.
            if (oTreeNode != null)
                Log.Instance.LogMsg("tree node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + oTreeNode.ToString(), Log.Level.Verbose);

            return oTreeNode;
        }

        /// <summary>
        /// Convenience overload that loads icons, navigation image and events. Any failure,
        /// including a GARRALIAException from the inner call, is rewrapped with this overload's
        /// signature.
        /// </summary>
        public TreeNode GetTreeNode(int TreeNodeID) {
            #region Try Catch
            try {
                return GetTreeNode(TreeNodeID, true, true, true);
            }
            catch (Exception ex) {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetTreeNode(int TreeNodeID)");
            } 
            #endregion
        }

        /// <summary>
        /// Returns the tree nodes among the given IDs, each with icons, navigation image and events
        /// attached.
        /// </summary>
        public List<TreeNode> GetTreeNodes(string[] NodeIDs) {
            IDataReader Reader = null;
            List<TreeNode> TreeNodeList = new List<TreeNode>();
            Event.EventBusinessLogic _EventBizLogic = new Event.EventBusinessLogic();
            // The start time is used only by the duration log on the non-SQLite path.
            DateTime startInstT = DateTime.Now;
            DateTime endInstT; 
            TreeNode oTreeNode = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                
                // GetHashCode on the enum supplies the node_key number, and the IDs are joined
                // into an IN list. For example, {"3","7"} becomes "node_id in (3,7)". Category IDs
                // in the array are filtered out by the key, and results are ordered by node_id.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_key={0} and node_id in ({1}) order by node_id;", NodeBusinessLogic.TreeNodeTypes.TreeNode.GetHashCode(), string.Join(",", NodeIDs));
                #region Try Catch
                try
                {
                    Reader = ExecuteReader(_sSQL);
                    while (Reader.Read())
                    {
                        oTreeNode = new TreeNode();
                        oTreeNode.NodeID = Convert.ToInt32(Reader["node_id"].ToString());
                        oTreeNode.NodeName = Reader["node_name"].ToString();
                       
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                            oTreeNode.NodeName170 = Reader["node_name_170"].ToString();
                        oTreeNode.ParentID = Convert.ToInt32(Reader["node_parentid"].ToString());
                        oTreeNode.NodeOrder = Convert.ToInt32(Reader["node_order"].ToString());
                        TreeNodeList.Add(oTreeNode);
                    }
                    Reader.Close();
                    // The extra data is fetched after the reader is closed, with three lookups per
                    // node: icons, navigation image and events.
                    for (int iCount = 0; iCount < TreeNodeList.Count; iCount++)
                    {
                        TreeNodeList[iCount].NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(TreeNodeList[iCount].NodeID));
                        TreeNodeList[iCount].NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(TreeNodeList[iCount].NodeID));
                        TreeNodeList[iCount].Events = _EventBizLogic.RetrieveEvents(Convert.ToInt32(TreeNodeList[iCount].NodeID));
                    }
                    return TreeNodeList;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (Reader != null)
                        Reader.Close();
                } 
                #endregion
            }

            List<object> nodeList = null;
            #region Try Catch
            try
            {
                // Other databases filter by the ID list and sort by node_order through
                // OrderFilter. This path orders by node_order where the SQLite path orders by
                // node_id.
                nodeList = PersistenceFacade.GetInstance.Get(
                                                                         new TreeNode(),
                                                                         new NodeIDListFilter(NodeIDs),
                                                                         new OrderFilter(OrderBy.node_order),
                                                                         TreeNode.className
                                                                         );

                for (int iCount = 0; iCount < nodeList.Count; iCount++)
                {
                    ((TreeNode)nodeList[iCount]).NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((TreeNode)nodeList[iCount]).NodeID));
                    ((TreeNode)nodeList[iCount]).NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(((TreeNode)nodeList[iCount]).NodeID));
                    ((TreeNode)nodeList[iCount]).Events = _EventBizLogic.RetrieveEvents(Convert.ToInt32(((TreeNode)nodeList[iCount]).NodeID));
                    // Each object is cast to TreeNode and filled in place before being added to
                    // the result list.
                    TreeNodeList.Add(((TreeNode)nodeList[iCount]));
                }

                endInstT = DateTime.Now;

                // Logs the Milliseconds part of the elapsed span at verbose level.
                Log.Instance.LogMsg("GetTreeNodes - duration : " + (endInstT - startInstT).Milliseconds , Log.Level.Verbose);

                return TreeNodeList;
            }
            catch (Exception _ex)
            {
                throw _ex;
            } 
            #endregion
        }

        public NodeBase GetEntireNode(int NodeID) {
            // Delegates to GetTreeStructure and returns its result as a NodeBase.
            return this.GetTreeStructure(NodeID);
        }

        public bool SaveCategory(MeasurementNode CurrentCategory) {
            // SaveCategoryNode returns the nullable node ID, and a null result is reported as
            // false.
            if (SaveCategoryNode(CurrentCategory) != null) {
                return true;
            }
            return false;
        }

        public MeasurementNode SaveAndGetCategory(MeasurementNode CurrentCategory) {
            MeasurementNode oCategory = null;
            // After saving, the category is reloaded through GetCategory(int), which adds its
            // detail, alarms and alarm level.
            int? NodeID = SaveCategoryNode(CurrentCategory);
            if (NodeID != null)
                oCategory = GetCategory(Convert.ToInt32(NodeID));
            return oCategory;
        }

        /// <summary>
        /// Same pattern as UpdateTreeNode, except the dependent rows are the category detail and
        /// the attached alarms instead of image links.
        /// </summary>
        public bool UpdateCategory(MeasurementNode CurrentCategory) {
            IDbTransaction Tran = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_mast_nodes set node_name='{0}', node_parentid={1}, node_order={2} where node_id={3};";
                // Quotes in the name are doubled as in UpdateTreeNode; only name, parent and order
                // go into tbl_mast_nodes.
                _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID, CurrentCategory.NodeOrder, CurrentCategory.NodeID);
                
                IDbCommand Cmd = _Database.GetCommand();
                Cmd.CommandText = _sSQL;
                Cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                Tran = _Database.GetTransaction();
                Cmd.Transaction = Tran;
                #region Try Catch
                try  {
                    Cmd.ExecuteNonQuery();
                    // The detail and alarm updates share Tran with the node row, so a failure in
                    // either undoes the rename too.
                    UpdateCategoryDetail(CurrentCategory.CategoryDetail, Tran);
                    UpdateAttachedAlarms(Convert.ToInt32(CurrentCategory.NodeID), CurrentCategory.AttachedAlarms, Tran);
                    Tran.Commit();
                    // ModifyCategory runs only after the commit succeeds.
                    ModifyCategory(CurrentCategory);
                    return true;
                }
                catch (Exception ex) {
                    // Rollback happens before the rethrow; the finally block disposes the
                    // transaction and closes the connection.
                    Tran.Rollback();
                    throw ex;
                }
                finally {
                    if (Tran != null)
                        Tran.Dispose();
                    _Database.CloseConnection();
                } 
                #endregion
            }

            _Database.OpenConnection();
            _Database.BeginTransaction();
            try {
                // The facade writes the node row inside the _Database transaction that the detail
                // and alarm updates also use.
                PersistenceFacade.GetInstance.Set(CurrentCategory);
                UpdateCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                UpdateAttachedAlarms(Convert.ToInt32(CurrentCategory.NodeID), CurrentCategory.AttachedAlarms, _Database.CurrentTransaction);
                _Database.CommitTransaction();
                ModifyCategory(CurrentCategory);
                return true;
            }
            catch (Exception _ex) {
                _Database.RollBackTransaction();
                // The cache is cleared after rollback, as in UpdateTreeNode.
                PersistenceFacade.GetInstance.ClearCache();
                throw _ex;
            }
        }

        /// <summary>
        /// Loads a category by ID together with its detail, attached alarms and alarm level.
        /// </summary>
        public MeasurementNode GetCategory(int CategoryID) {
            IDataReader Reader = null;
            MeasurementNode oCategory = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Filtering on the Category key means an ID that belongs to a plain tree node
                // returns null.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id={0} and node_key={1};", CategoryID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
				
                #region Try Catch
                try
                {
                    Reader = ExecuteReader(_sSQL,true);
                    if (Reader.Read())
                    {
                        oCategory = new MeasurementNode();
                        oCategory.NodeID = Convert.ToInt32(Reader["node_id"].ToString());
                        oCategory.NodeName = Reader["node_name"].ToString();
                        
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                            oCategory.NodeName170 = Reader["node_name_170"].ToString();
                        oCategory.ParentID = Convert.ToInt32(Reader["node_parentid"].ToString());
                        oCategory.NodeOrder = Convert.ToInt32(Reader["node_order"].ToString());
                    }
                    Reader.Close();
                    if (oCategory != null)
                    {

                        // GetAlarmLevel is called last, after CategoryDetail and AttachedAlarms
                        // are set, so it receives the filled node.
                        oCategory.CategoryDetail = GetCategoryDetail(CategoryID);
                        oCategory.AttachedAlarms = GetAttachedAlarms(CategoryID);
                        oCategory.AlarmLevel = GetAlarmLevel(oCategory);
                    }
                    return oCategory;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (Reader != null)
                        Reader.Close();
                }
                #endregion
            }

            List<object> nodeList = null;
            #region Try Catch
            try
            {
                MeasurementNode catNode = new MeasurementNode { NodeID = CategoryID };
                // Other databases look the category up by example, with only NodeID set.
                nodeList = PersistenceFacade.GetInstance.Get((object)catNode, MeasurementNode.className);

                // The category is only returned when exactly one object matches; otherwise null is
                // returned.
                if (nodeList.Count == 1)
                {
                    oCategory = (MeasurementNode)nodeList[0];
                    oCategory.CategoryDetail = GetCategoryDetail(CategoryID);
                    oCategory.AttachedAlarms = GetAttachedAlarms(CategoryID);
                    oCategory.AlarmLevel = GetAlarmLevel(oCategory);
                }

                return oCategory;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
            #endregion
        }

        /// <summary>
        /// Finds a category by its name under a given parent and fills it like GetCategory(int).
        /// </summary>
        public MeasurementNode GetCategory(string categoryName , int parentNodeID) {
            IDataReader Reader = null;
            MeasurementNode oMeasurementNode = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // The name is escaped by doubling quotes. On SQLite, when several rows match, only
                // the first one read is used.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_name='{0}' and node_parentid={1} and node_key={2};", categoryName.Replace("'", "''"), parentNodeID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
            
                #region Try Catch
                try
                {
                    Reader = ExecuteReader(_sSQL, true);
                    if (Reader.Read())
                    {
                        oMeasurementNode = new MeasurementNode();
                        oMeasurementNode.NodeID = Convert.ToInt32(Reader["node_id"].ToString());
                        // Name and parent are taken from the arguments, not from the row. They are
                        // equal to the matched columns by construction.
                        oMeasurementNode.NodeName = categoryName;
                        
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                            oMeasurementNode.NodeName170 = Reader["node_name_170"].ToString();
                        oMeasurementNode.ParentID = parentNodeID;
                        oMeasurementNode.NodeOrder = Convert.ToInt32(Reader["node_order"].ToString());
                    }
                    Reader.Close();
                    if (oMeasurementNode != null)
                    {

                        oMeasurementNode.CategoryDetail = GetCategoryDetail(Convert.ToInt32(oMeasurementNode.NodeID));
                        oMeasurementNode.AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(oMeasurementNode.NodeID));
                        oMeasurementNode.AlarmLevel = GetAlarmLevel(oMeasurementNode);
                    }
                    return oMeasurementNode;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (Reader != null)
                        Reader.Close();
                }  
                #endregion
            }
            List<object> nodeList = null;
            #region Try Catch
            try
            {
                // The example object carries only name and parent. On this path, two same-named
                // categories under one parent return null because exactly one match is required.
                MeasurementNode catNode = new MeasurementNode
                {
                    NodeName = categoryName,
                    ParentID = parentNodeID
                };
                nodeList = PersistenceFacade.GetInstance.Get((object)catNode, MeasurementNode.className);

                if (nodeList.Count == 1)
                {
                    oMeasurementNode = (MeasurementNode)nodeList[0];
                    oMeasurementNode.CategoryDetail = GetCategoryDetail(Convert.ToInt32(oMeasurementNode.NodeID));
                    oMeasurementNode.AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(oMeasurementNode.NodeID));
                    oMeasurementNode.AlarmLevel = GetAlarmLevel(oMeasurementNode);
                }

                return oMeasurementNode;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
            #endregion
        }

        /// <summary>
        /// Like GetCategory(int), but when WithAlarmLevel is false, AttachedAlarms and AlarmLevel
        /// are not loaded and keep the values a new MeasurementNode has.
        /// </summary>
        public MeasurementNode GetCategory(int CategoryID, bool WithAlarmLevel) {
            IDataReader Reader = null;
            MeasurementNode oCategory = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id={0} and node_key={1};", CategoryID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
            
                #region Try Catch
                try
                {
                    Reader = ExecuteReader(_sSQL, true);
                    if (Reader.Read())
                    {
                        oCategory = new MeasurementNode();
                        oCategory.NodeID = Convert.ToInt32(Reader["node_id"].ToString());
                        oCategory.NodeName = Reader["node_name"].ToString();
                        
                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                            oCategory.NodeName170 = Reader["node_name_170"].ToString();
                        oCategory.ParentID = Convert.ToInt32(Reader["node_parentid"].ToString());
                        oCategory.NodeOrder = Convert.ToInt32(Reader["node_order"].ToString());
                    }
                    Reader.Close();
                    if (oCategory != null)
                    {

                        // The category detail is loaded in every case; only alarms and level
                        // depend on the flag.
                        oCategory.CategoryDetail = GetCategoryDetail(CategoryID);
                        if (WithAlarmLevel)
                        {
                            oCategory.AttachedAlarms = GetAttachedAlarms(CategoryID);
                            oCategory.AlarmLevel = GetAlarmLevel(oCategory);
                        }
                    }

                    // Verbose log of the loaded category, written only when one was found.
                    if (oCategory != null)
                        Log.Instance.LogMsg("measurement node read from DB - " + _Database.DbType.ToString() + " Info - " + oCategory.ToString(), Log.Level.Verbose);

                    return oCategory;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (Reader != null)
                        Reader.Close();
                }
                #endregion
            }

            List<object> nodeList = null;
            #region Try Catch
            try
            {
                // Other databases look the category up by example with only NodeID set, and need
                // exactly one match.
                MeasurementNode catNode = new MeasurementNode { NodeID = CategoryID };
                    nodeList = PersistenceFacade.GetInstance.Get((object)catNode, MeasurementNode.className);

                if (nodeList.Count == 1)
                {
                    oCategory = (MeasurementNode)nodeList[0];
                    oCategory.CategoryDetail = GetCategoryDetail(CategoryID);
                    if (WithAlarmLevel)
                    {
                        oCategory.AttachedAlarms = GetAttachedAlarms(CategoryID);
                        oCategory.AlarmLevel = GetAlarmLevel(oCategory);
                    }
                }

                if (oCategory != null)
                    Log.Instance.LogMsg("measurement node read from DB - " + _Database.DbType.ToString() + " Info - " + oCategory.ToString(), Log.Level.Verbose);

                return oCategory;
            }
            catch (Exception _ex)
            {
                throw _ex;
            } 
            #endregion
        }

        #region Private Functions

        /// <summary>
        /// Inserts one node-to-image link. A null image writes nothing and returns false.
        /// </summary>
        private bool SaveNodeImage(SysImage CurrentImage, int CurrentNodeID, IDbTransaction Trans) {
            if (CurrentImage == null)
                return false;
            // No connection is opened here. The command is bound to the caller's transaction, so
            // it must run inside a caller that has opened the connection and begun Trans.
            _sSQL = string.Format("insert into tbl_mast_nodeimages (node_id, img_id) values ({0},{1});", CurrentNodeID, CurrentImage.ImageID);
            IDbCommand Cmd = _Database.GetCommand();
            Cmd.CommandText = _sSQL;
            Cmd.Connection = _Database.GetConnection();
            Cmd.Transaction = Trans;
            try {
                Cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the Node Image Mapping in the tbl_mast_nodeimages table
        /// </summary>
        private bool UpdateNodeImage(ImageBusinessLogic.ImageTypes ImageType, SysImage CurrentImage, int CurrentNodeID, IDbTransaction Trans) {
            // The old image ID is only looked up for navigation images. For other image types it
            // stays null, so no image cleanup happens below.
            int? iOldImageID = null;

            #region Retrieve Old Image ID
            if (ImageType == ImageBusinessLogic.ImageTypes.NavigationImage) {
                // The subquery limits the lookup to link rows whose image has the given img_type.
                _sSQL = string.Format("select img_id from tbl_mast_nodeimages where node_id={0} and img_id in (select img_id from tbl_mast_sysimages where img_type={1});", CurrentNodeID, ImageType.GetHashCode());
                IDataReader Reader = null;
                try {
                    Reader = ExecuteReader(_sSQL);
                    if (Reader.Read())
                        iOldImageID = Convert.ToInt32(Reader["img_id"].ToString());
                    Reader.Close();
                }
                catch (Exception ex) {
                    // A failed lookup is only logged. The method then carries on with no old ID,
                    // which skips the image cleanup.
                    Log.Instance.LogMsg(ex.ToString(), Log.Level.Error);
                }
                finally {
                    if (Reader != null)
                        Reader.Close();
                }
            } 
            #endregion

            // Every link of this image type for the node is removed, and the new one is inserted
            // afterwards. For example, node 5 moving from navigation image 12 to 15 loses the link
            // to 12, then gets a link to 15.
            _sSQL = string.Format("delete from tbl_mast_nodeimages where node_id={0} and img_id in (select img_id from tbl_mast_sysimages where img_type={1});", CurrentNodeID, ImageType.GetHashCode());
            IDbCommand Cmd = _Database.GetCommand();
            Cmd.CommandText = _sSQL;
            Cmd.Connection = _Database.GetConnection();
            Cmd.Transaction = Trans;
            #region Try Catch
            try {
                Cmd.ExecuteNonQuery();
               

                #region Cleanup images
                bool ShouldDeleteImage = false;
                // The old image is a deletion candidate when there is no new image, or when the
                // new image has a different ID. Keeping the same ID keeps the image.
                if (iOldImageID != null) {
                    if (CurrentImage == null)
                        ShouldDeleteImage = true;
                    else {
                        if (iOldImageID != CurrentImage.ImageID)
                            ShouldDeleteImage = true;
                    }
                }
                if (ShouldDeleteImage) {
                    ImageDataAccess _ImageDataAccess = new ImageDataAccess();
                    // The old image is only deleted when IsImageReferenced reports no remaining
                    // reference, so an image still linked from elsewhere survives.
                    if (!_ImageDataAccess.IsImageReferenced(Convert.ToInt32(iOldImageID))) {
                        _ImageDataAccess.DeleteImage(Convert.ToInt32(iOldImageID));
                    }
                } 
                #endregion

                // The new link is inserted with the same Trans as the delete.
                if (CurrentImage != null)
                    SaveNodeImage(CurrentImage, CurrentNodeID, Trans);
                return true;
            }
            catch (Exception ex) {
                throw ex;
            } 
            #endregion
        }

        /// <summary>
        /// Links several images to one node in a single command. An empty list writes nothing and
        /// returns false, and the list itself must not be null because Count is read directly.
        /// </summary>
        private bool SaveNodeImages(List<SysImage> CurrentImages, int CurrentNodeID, IDbTransaction Trans) {
            if (CurrentImages.Count == 0)
                return false;
            _sSQL = string.Empty;
            // One insert statement per image is appended to _sSQL. For example, node 4 with images
            // 10 and 11 yields two insert statements run as one batch.
            for (int iCount = 0; iCount < CurrentImages.Count; iCount++) {
                _sSQL += string.Format("insert into tbl_mast_nodeimages (node_id, img_id) values ({0},{1});",
                                    CurrentNodeID, CurrentImages[iCount].ImageID);
            }
            IDbCommand Cmd = _Database.GetCommand();
            Cmd.CommandText = _sSQL;
            Cmd.Connection = _Database.GetConnection();
            Cmd.Transaction = Trans;
            #region Try Catch
            try {
                // The whole batch runs in one ExecuteNonQuery inside the caller's transaction, so
                // a failing insert is undone along with the rest when the caller rolls back.
                Cmd.ExecuteNonQuery();
                 
                return true;
               
            }
            catch (Exception ex) {
                throw ex;
            } 
            #endregion
        }
        #endregion
    }
}
