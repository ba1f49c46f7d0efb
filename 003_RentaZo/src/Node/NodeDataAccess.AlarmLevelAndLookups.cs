/*
 * Judges a measurement category's attached alarms against its recent measurements and returns the
 * highest alarm level found. It also provides node-tree helpers: building slash-separated paths by
 * walking parent links up to the database node, finding the topmost branch under a database,
 * checking whether a node or category exists, batch-updating category intervals, and restoring a
 * backed-up database. Most methods write their SQL text into the inherited _sSQL field before
 * running it through ExecuteReader or ExecuteSQL, so they all share that one field.
 * RestoreDatabase runs every write inside one transaction opened on _Database. It deletes or
 * prunes existing nodes, restores nodes and then measurements, remaps survey IDs through the
 * node-ID table filled during the node restore, and then commits or rolls back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RentaZo.Alarm;

namespace RentaZo.Node
{
    public partial class NodeDataAccess : RentaZo.Database.DataAccess
    {
        /// <summary>
        /// Returns null when the category has no measurement yet or has no attached alarms;
        /// otherwise returns the level record for the highest level detected. Any Danger hit in
        /// safe, absolute or relative mode ends the scan at once and yields Danger. Lower hits are
        /// collected in _AlarmDetectedList and the numerically largest value wins. If nothing
        /// triggers, the result is Normal.
        /// </summary>
        private global::RentaZo.Alarm.AlarmLevel GetAlarmLevel(MeasurementNode CurrentCategory)
        {
            RentaZo.Alarm.AlarmBusinessLogic AlarmBL = new RentaZo.Alarm.AlarmBusinessLogic();
            // Bound to this category's node ID and sensor group type, so every later
            // RetrieveMaximumMeasurementValue or RetrieveOneBeforeLastMeasurementValue call reads
            // this category's series.
            RentaZo.Measurement.MeasurementBusinessLogic MeasureBL = new RentaZo.Measurement.MeasurementBusinessLogic(Convert.ToInt32(CurrentCategory.NodeID), CurrentCategory.CategoryDetail.CategorySensor.SensorGroupType);
            RentaZo.Alarm.AlarmLevel _Alarm = null;
            double? TriggerValue = null;

            bool alarm_detected = false;
            List<int> _AlarmDetectedList = new List<int>();
            AlarmBusinessLogic.ValidOn ValidOnInstantiations;
            // This returns null rather than a Normal level, so callers must handle null even for
            // categories that do have alarms.
            if (!MeasureBL.IsMeasurementAvailable())
                return _Alarm;
            List<Alarm.Alarm> _AllAlarms = CurrentCategory.AttachedAlarms;
            for (int i = 0; i < _AllAlarms.Count; i++)
            {
                AlarmBusinessLogic.FieldsOnTrigger _Field = _AllAlarms[i].TriggerField;
                // Safe mode checks only the latest single value (count 1) against the limits, and
                // any breach counts as Danger. These breaks sit directly in the alarm loop, so
                // they leave it at once.
                if (_AllAlarms[i].SafeModeAlarm != null)
                {
                    TriggerValue = MeasureBL.RetrieveMaximumMeasurementValue(_Field, 1);
                    if (TriggerValue != null)
                    {
                        // An inclusive limit allows the limit value itself. With LowerLimit 10 and
                        // a value of 10, the inclusive case raises no alarm, while the exclusive
                        // case (10 >= 10) raises Danger.
                        if (_AllAlarms[i].SafeModeAlarm.IncludeLowerLimit)
                        {
                            if (_AllAlarms[i].SafeModeAlarm.LowerLimit > TriggerValue)
                            {
                                alarm_detected = true;
                                break;
                            }
                        }
                        else
                        {
                            if (_AllAlarms[i].SafeModeAlarm.LowerLimit >= TriggerValue)
                            {
                                alarm_detected = true;
                                break;
                            }
                        }

                        // The upper limit mirrors the lower one. With UpperLimit 50 and a value of
                        // 50, the inclusive case passes and the exclusive case raises Danger.
                        if (_AllAlarms[i].SafeModeAlarm.IncludeUpperLimit)
                        {
                            if (_AllAlarms[i].SafeModeAlarm.UpperLimit < TriggerValue)
                            {
                                alarm_detected = true;
                                break;
                            }
                        }
                        else
                        {
                            if (_AllAlarms[i].SafeModeAlarm.UpperLimit <= TriggerValue)
                            {
                                alarm_detected = true;
                                break;
                            }
                        }
                    }
                }

                // In the absolute and relative branches, a Danger hit only breaks out of the inner
                // level loop. These checks after each mode carry that hit out of the alarm loop,
                // so later alarms are not evaluated.
                if (alarm_detected)
                    break;

                if (_AllAlarms[i].AbsoluteModeAlarm != null)
                {
                    // Each absolute level picks how many recent measurements its maximum is taken
                    // over. One gives 1, Five gives 5 and Ten gives 10. Any other ValidOn value
                    // passes a null count, and MeasureBL decides what null means.
                    for (int j = 0; j < _AllAlarms[i].AbsoluteModeAlarm.AbsoluteLevels.Count; j++)
                    {
                        ValidOnInstantiations = _AllAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ValidOn;
                        int? Count = null;
                        switch (ValidOnInstantiations)
                        {
                            case AlarmBusinessLogic.ValidOn.One:
                                Count = 1;
                                break;
                            case AlarmBusinessLogic.ValidOn.Five:
                                Count = 5;
                                break;
                            case AlarmBusinessLogic.ValidOn.Ten:
                                Count = 10;
                                break;
                            default:
                                Count = null;
                                break;
                        }

                        TriggerValue = MeasureBL.RetrieveMaximumMeasurementValue(_Field, Count);
                        // The comparison is strictly greater, so a value equal to ThresholdValue
                        // does not trigger. A null TriggerValue makes the lifted comparison false,
                        // so no alarm is raised.
                        if (TriggerValue > _AllAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].ThresholdValue)
                        {
                            // A Danger level sets the flag and leaves the level loop. Any other
                            // exceeded level has its LevelID recorded, and the highest recorded
                            // one is chosen after the scan.
                            if (_AllAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID == (int)AlarmBusinessLogic.AlarmLevels.Danger)
                            {
                                alarm_detected = true;
                                break;
                            }
                            else
                            {
                                _AlarmDetectedList.Add(Convert.ToInt32(_AllAlarms[i].AbsoluteModeAlarm.AbsoluteLevels[j].AbsoluteAlarmLevel.LevelID));
                            }
                        }
                    }
                }

                if (alarm_detected)
                    break;

                // Relative mode compares the latest value with a reference. The reference is the
                // configured fixed value, the one-before-last measurement, or the result of a
                // count-0 query for StartingValue. Any other mode leaves the reference null and
                // skips all relative levels.
                if (_AllAlarms[i].RelativeModeAlarm != null)
                {
                    double? ReferenceValue = null;
                    double? DangerDifference = null;
                    double? WarningDifference = null;

                    TriggerValue = MeasureBL.RetrieveMaximumMeasurementValue(_Field, 1);
                    if (_AllAlarms[i].RelativeModeAlarm.Mode == RentaZo.Alarm.AlarmBusinessLogic.RelativeModes.ReferenceValue)
                    {
                        ReferenceValue = _AllAlarms[i].RelativeModeAlarm.Reference.ReferenceValue;
                    }
                    else if (_AllAlarms[i].RelativeModeAlarm.Mode == RentaZo.Alarm.AlarmBusinessLogic.RelativeModes.PreviousValue)
                    {
                        ReferenceValue = MeasureBL.RetrieveOneBeforeLastMeasurementValue(_AllAlarms[i].TriggerField);
                    }
                    else if (_AllAlarms[i].RelativeModeAlarm.Mode == RentaZo.Alarm.AlarmBusinessLogic.RelativeModes.StartingValue)
                    {
                        ReferenceValue = MeasureBL.RetrieveMaximumMeasurementValue(_Field, 0);
                    }

                    if (ReferenceValue != null)
                    {
                        for (int j = 0; j < _AllAlarms[i].RelativeModeAlarm.RelativeLevels.Count; j++)
                        {
                            // For MassFlow, RPM and Tempreture sensor groups the configured
                            // differences are percentages of the reference. For example, a
                            // reference of 200 with a DangerDifference of 10 gives 20 and a
                            // WarningDifference of 5 gives 10. Other groups use the configured
                            // differences as absolute amounts.
                            if (_AllAlarms[i].AlarmSensor.SensorGroupType == global::RentaZo.Sensor.SensorBusinessLogic.SensorGroups.MassFlow ||
                                _AllAlarms[i].AlarmSensor.SensorGroupType == global::RentaZo.Sensor.SensorBusinessLogic.SensorGroups.RPM ||
                                _AllAlarms[i].AlarmSensor.SensorGroupType == global::RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                            {
                                DangerDifference = (ReferenceValue * _AllAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference) / 100;
                                WarningDifference = (ReferenceValue * _AllAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference) / 100;
                            }
                            else
                            {
                                DangerDifference = _AllAlarms[i].RelativeModeAlarm.RelativeLevels[j].DangerDifference;
                                WarningDifference = _AllAlarms[i].RelativeModeAlarm.RelativeLevels[j].WarningDifference;
                            }

                            // GrowingUp with reference 200, danger 20 and warning 10 behaves as
                            // follows: 225 is Danger, 215 records Warning, and 205 records
                            // nothing. Because the comparisons are strict, exactly 220 is a
                            // Warning and not Danger. Math.Abs makes a negative configured
                            // difference still widen the band upward.
                            if (_AllAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == RentaZo.Alarm.AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
                            {
                                if ((ReferenceValue + Math.Abs((double)DangerDifference)) < TriggerValue)
                                {
                                    alarm_detected = true;
                                    break;
                                }
                                else if ((ReferenceValue + Math.Abs((double)WarningDifference)) < TriggerValue)
                                    _AlarmDetectedList.Add(RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode());
                            }
                            else if (_AllAlarms[i].RelativeModeAlarm.RelativeLevels[j].LevelType == RentaZo.Alarm.AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
                            {
                                // GrowingDown mirrors GrowingUp below the reference. With
                                // reference 200, danger 20 and warning 10, a value of 175 is
                                // Danger and 185 records Warning. A Warning is recorded only when
                                // the danger band was not crossed.
                                if ((ReferenceValue - Math.Abs((double)DangerDifference)) > TriggerValue)
                                {
                                    alarm_detected = true;
                                    break;
                                }
                                else if ((ReferenceValue - Math.Abs((double)WarningDifference)) > TriggerValue)
                                    _AlarmDetectedList.Add(RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode());
                            }
                        }
                    }
                }

                if (alarm_detected)
                    break;
            }

            // With no attached alarms, the result stays null even when measurements exist.
            if (_AllAlarms.Count > 0)
            {
                int HighestLevel = 0;
                if (alarm_detected)
                    HighestLevel = RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode();
                else if (_AlarmDetectedList.Count == 0)
                    HighestLevel = RentaZo.Alarm.AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode();
                else
                {
                    // HighestLevel starts at 0 and ends as the maximum recorded value. For
                    // example, the list [2, 3, 2] selects 3.
                    for (int i = 0; i < _AlarmDetectedList.Count; i++)
                    {
                        if (_AlarmDetectedList[i] > HighestLevel)
                            HighestLevel = _AlarmDetectedList[i];
                    }
                }

                // RetrieveAlarmLevel turns the chosen integer into the AlarmLevel record that is
                // returned.
                _Alarm = AlarmBL.RetrieveAlarmLevel(HighestLevel);
            }

            return _Alarm;
        }

        /// <summary>
        /// Counts the distinct soft_id values across the given categories' detail rows. It returns
        /// false when more than one distinct sensor is found, and true for zero or one. Each ID
        /// goes through Convert.ToInt32 before the query is built, so a non-numeric ID throws
        /// before any SQL runs.
        /// </summary>
        public bool CheckCategoriesAttachWithSameSensor(string[] CategoryIDs)
        {
            IDataReader _Rdr = null;
            bool CanDelete = true;

            // The inner query groups by soft_id, so the outer count gives distinct sensors rather
            // than rows. For example, three categories on two sensors give 2, and the method
            // returns false.
            _sSQL = string.Format("select count(a.soft_id) as sensor_count from (select soft_id from tbl_mast_categorydetail where node_id in ({0}) group by soft_id) a;",
                string.Join(",", CategoryIDs.Select(ID => Convert.ToInt32(ID).ToString()).ToArray()));

            try
            {
                _Rdr = ExecuteReader(_sSQL);
                if (_Rdr.Read())
                {
                    if (Convert.ToInt32(_Rdr["sensor_count"].ToString()) > 1)
                    {
                        CanDelete = false;
                    }
                }
                _Rdr.Close();
                return CanDelete;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_Rdr != null)
                _Rdr.Close();
            }
        }

        /// <summary>
        /// Sets the same interval value and interval type on every listed category in one update
        /// statement. The type is stored as the enum's integer value. The method returns true after
        /// the statement runs; a failure surfaces as a rethrown exception rather than as false.
        /// </summary>
        public bool SetCategoryIntervels(int Intervel, NodeBusinessLogic.CategoryIntervels IntervelType, string[] CategoryIDs)
        {
            _sSQL = "update tbl_mast_categorydetail set cat_intervel={0},intervel_type={1} where node_id in ({2});";
            _sSQL = string.Format(_sSQL, Intervel, IntervelType.GetHashCode(), string.Join(",", CategoryIDs.Select(ID => Convert.ToInt32(ID).ToString()).ToArray()));
            try
            {
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method retrieves the node's full path
        /// </summary>
        /// <param name="NodeID">Node key</param>
        /// <returns>Node's full path</returns>
        public string GetNodeFullPath(int NodeID)
        {
            // Delegates with IncludeCategoryName set to true. Any failure is rethrown as a
            // GARRALIAException that carries the original message, the class name and this
            // overload's signature.
            try
            {
                return GetNodeFullPath(NodeID, true);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetNodeFullPath(int NodeID)");
            }
        }

        /// <summary>
        /// This method retrieves the node's full path
        /// </summary>
        /// <param name="NodeID">Node key</param>
        /// <returns>Node's full path</returns>
        public string GetNodeFullPath(int NodeID, bool IncludeCategoryName)
        {
            // Climbs from NodeID through ParentID links and prepends each name with "/" until a
            // database node is reached. For example, the chain Plant (database), then Line1, then
            // Motor (category), started at Motor, yields "Plant/Line1/Motor", or "Plant/Line1"
            // when category names are excluded. If GetNode returns null at any step, the path
            // built so far is returned without a database segment; an unknown NodeID gives an
            // empty string.
            int ParentID = NodeID;
            string FullPath = string.Empty;
            try
            {
                NodeBase _Root;

                while (true)
                {
                    _Root = GetNode(ParentID, false, false, false, false);
                    if (_Root == null)
                        return FullPath;

                    if (_Root.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        MeasurementNode _CurrentCategory = _Root as MeasurementNode;
                        if (IncludeCategoryName)
                        {
                            if (FullPath == string.Empty)
                                FullPath = _CurrentCategory.NodeName;
                            else
                                FullPath = _CurrentCategory.NodeName + "/" + FullPath;
                        }

                        // A category still moves ParentID upward even when its own name is left
                        // out, so the walk continues past it.
                        ParentID = Convert.ToInt32(_CurrentCategory.ParentID);
                    }
                    else if (_Root.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        TreeNode _CurrentNode = _Root as TreeNode;
                        if (FullPath == string.Empty)
                            FullPath = _CurrentNode.NodeName;
                        else
                            FullPath = _CurrentNode.NodeName + "/" + FullPath;

                        ParentID = Convert.ToInt32(_CurrentNode.ParentID);
                    }
                    else if (_Root.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        break;
                    }
                }

                // At this point _Root is the database node that ended the loop, and its name
                // becomes the first path segment.
                if (FullPath == string.Empty)
                    FullPath = _Root.NodeName;
                else
                    FullPath = _Root.NodeName + "/" + FullPath;

                return FullPath;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetNodeFullPath(int NodeID, bool IncludeCategoryName)");
            }
        }

        /// <summary>
        /// Projects each database node from RetrieveDatabases into a view holding only its ID and
        /// name, in the same order. The result is an empty list when there are no databases.
        /// </summary>
        public List<RentaZo.Views.Node.DatabaseView> GetDatabaseViews()
        {
            NodeBusinessLogic ndBL = new NodeBusinessLogic();
            List<DatabaseNode> AllDatabases = ndBL.RetrieveDatabases();
            List<global::RentaZo.Views.Node.DatabaseView> VDbs = new global::RentaZo.Views.Node.DatabaseView[] {}.ToList();
            for (int i = 0; i < AllDatabases.Count;i++)
			{
                global::RentaZo.Views.Node.DatabaseView vdb = new global::RentaZo.Views.Node.DatabaseView();
                vdb.DatabaseID = AllDatabases[i].NodeID;
                vdb.DatabaseName = AllDatabases[i].NodeName;
                VDbs.Add(vdb);
			}

            return VDbs;
        }

        /// <summary>
        /// Climbs from the given node and parent pair until the parent is a database node, then
        /// loads the node that sits directly under that database. For the chain database 1, then
        /// tree node 5, then category 9, a call with (9, 5) loads node 5, moves to the pair (5, 1),
        /// stops at database 1, and returns node 5. If the first parent is already the database,
        /// the current node itself is returned.
        /// </summary>
        public NodeBase GetTreeBranchParent(int CurrentNodeID, int ParentNodeID)
        {
            int? NodeID = CurrentNodeID;
            int? ParentID = ParentNodeID;

            while (true)
            {
                NodeBase _PNodeBase = GetNode(Convert.ToInt32(ParentID));
                if (_PNodeBase.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
                    break;

                if (_PNodeBase.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
                {
                    TreeNode _Node = _PNodeBase as TreeNode;
                    NodeID = _Node.NodeID;
                    ParentID = _Node.ParentID;
                }
                else if (_PNodeBase.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    MeasurementNode _Category = _PNodeBase as MeasurementNode;
                    NodeID = _Category.NodeID;
                    ParentID = _Category.ParentID;
                }
            }

            return GetNode(Convert.ToInt32(NodeID));
        }

        /// <summary>
        /// Reports whether a node with this ID exists under this parent. On SQLite it queries
        /// tbl_mast_nodes directly. Other database types ask PersistenceFacade for a DatabaseNode,
        /// then a TreeNode, then a MeasurementNode with the same IDs, stopping at the first match.
        /// The result is logged at Verbose level either way.
        /// </summary>
        private bool IsNodeExists(int Node_ID, int Parent_ID)
        {
            bool exist = false;
            IDataReader _Rdr;

            if (_Database.DbType == RentaZo.Database.DAShared.DbTypes.SQLite)
            {
                _Rdr = null;

                _sSQL = string.Format("select node_id from tbl_mast_nodes where node_id={0} and node_parentid={1};", Node_ID, Parent_ID);
                try
                {
                    _Rdr = this.ExecuteReader(_sSQL, true);
                    if (_Rdr.Read())
                    {
                        exist = true;
                    }
                    _Rdr.Close();

                    Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " node id = " + Node_ID.ToString() + " with parent id = " + Parent_ID.ToString() + " exists = " + exist.ToString(), Log.Level.Verbose);

                    return exist;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (_Rdr != null)
                        _Rdr.Close();
                }
            }
            else
            {
                try
                {
                    List<object> _objs = global::RentaZo.Persistency.DAL.PersistenceFacade.GetInstance.Get(new DatabaseNode() { NodeID = Node_ID, ParentID = Parent_ID }, DatabaseNode.className);
                    if (_objs.Count > 0)
                        exist = true;
                    else
                    {
                        _objs = global::RentaZo.Persistency.DAL.PersistenceFacade.GetInstance.Get(new TreeNode() { NodeID = Node_ID, ParentID = Parent_ID }, TreeNode.className);
                        if (_objs.Count > 0)
                            exist = true;
                        else
                        {
                            _objs = global::RentaZo.Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode() { NodeID = Node_ID, ParentID = Parent_ID }, MeasurementNode.className);
                            if (_objs.Count > 0)
                                exist = true;
                        }
                    }

                    Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " node id = " + Node_ID.ToString() + " with parent id = " + Parent_ID.ToString() + " exists = " + exist.ToString(), Log.Level.Verbose);

                    return exist;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns the node_id of a category under ParentID whose detail row has the given soft_id,
        /// or null if none exists. Only the first row is read. The non-SQLite query also requires
        /// active=true, while the SQLite query does not filter on that column.
        /// </summary>
        public int? IsCategoryExists(int ParentID, string SoftID)
        {
            int? CategoryID = null;
            IDataReader _Rdr = null;
            // A null SoftID becomes an empty string, and single quotes are doubled to stay inside
            // the SQL literal; for example, ab'c becomes ab''c.
            string SafeSoftID = (SoftID ?? string.Empty).Replace("'", "''");

            if (_Database.DbType == RentaZo.Database.DAShared.DbTypes.SQLite)
                _sSQL = string.Format("select a.node_id as category_id from tbl_mast_nodes a,tbl_mast_categorydetail b where a.node_id=b.node_id and a.node_parentid={0} and b.soft_id='{1}';", ParentID, SafeSoftID);
            else
                _sSQL = string.Format("select a.node_id as category_id from tbl_mast_nodes a,tbl_mast_categorydetail b where a.active=true and a.node_id=b.node_id and a.node_parentid={0} and b.soft_id='{1}';", ParentID, SafeSoftID);

            try
            {
                _Rdr = this.ExecuteReader(_sSQL, true);
                if (_Rdr.Read())
                {
                    CategoryID = Convert.ToInt32(_Rdr["category_id"].ToString());
                }
                _Rdr.Close();

                if (CategoryID != null)
                    Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " measurement node exists under parent id = " + ParentID.ToString() + " for sensor soft id = " + SoftID, Log.Level.Verbose);
                else
                    Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " measurement node not exists under parent id = " + ParentID.ToString() + " for sensor soft id = " + SoftID, Log.Level.Verbose);

                return CategoryID;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (_Rdr != null)
                    _Rdr.Close();
            }
        }

        /// <summary>
        /// All writes share one transaction opened on _Database. The method commits and returns
        /// true only when RestoreEntireNode succeeds and every later step completes. It rolls back,
        /// clears the persistence cache and returns false when RestoreEntireNode returns false, and
        /// it does the same but rethrows on an exception. The finally block always disposes the
        /// transaction and closes the connection.
        /// </summary>
        public bool RestoreDatabase(DatabaseNode CurDatabase, bool Overwrite, bool SaveAsNew, BackupRestore.MeasureList MeasureList, Base_Classes.Statistics Counter)
        {
            bool SaveSuccess = false;
            IDbTransaction _Transaction = null;

            // These tables map backup IDs, held as strings, to newly assigned IDs. The restore
            // helpers fill them and later steps read them, which is why nodes are restored before
            // measurements, measurements before reference links, and both before the survey remap.
            Hashtable ImageIDsConvertion = new Hashtable();
            Hashtable NodeIDsConvertion = new Hashtable();
            Hashtable MeasureReferenceIDs = new Hashtable();
            Hashtable AreaIDsConvertion = new Hashtable();
            Hashtable MeasureIDsConvertion = new Hashtable();
            List<RentaZo.Alarm.AlarmReference> AlarmReferences = new List<RentaZo.Alarm.AlarmReference>();
            List<string> DeletedNodesIDs = new List<string>();
            List<string> DeletedNodesNames = new List<string>();

            _Database.BeginTransaction();
            _Transaction = _Database.CurrentTransaction;

            try
            {
                // Overwrite removes the existing database node inside the transaction before
                // anything is written, so a later failure rolls that deletion back as well.
                if (Overwrite)
                {
                    this.DeleteNode(Convert.ToInt32(CurDatabase.NodeID), _Transaction);
                }

                // Save Database Icon
                if (CurDatabase.DatabaseIcon != null)
                {
                    // The icon is saved only when no default icon setting exists or when the icon
                    // differs from the default. For example, a setting of "3" with icon ID 3 keeps
                    // the default and adds no mapping.
                    bool SaveImage = false;
                    RentaZo.SystemConfig.SysConfigBusinessLogic SysConfig = new global::RentaZo.SystemConfig.SysConfigBusinessLogic();
                    string SettingValue = SysConfig.RetrieveDefaultSetting(global::RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseIconID);
                    if (SettingValue != string.Empty)
                    {
                        if (Convert.ToInt32(CurDatabase.DatabaseIcon.ImageID) != Convert.ToInt32(SettingValue))
                        {
                            SaveImage = true;
                        }
                    }
                    else
                    {
                        SaveImage = true;
                    }

                    if (SaveImage)
                    {
                        RentaZo.SystemImage.ImageBusinessLogic _ImageBL = new RentaZo.SystemImage.ImageBusinessLogic();
                        int? ImageID = _ImageBL.SaveImage(CurDatabase.DatabaseIcon, _Transaction);

                        // The old-to-new image ID pair is recorded, and the icon's ID is updated
                        // in place so RestoreEntireNode sees the new ID.
                        ImageIDsConvertion.Add(CurDatabase.DatabaseIcon.ImageID.ToString(), ImageID.ToString());
                        CurDatabase.DatabaseIcon.ImageID = ImageID;
                    }
                }

                // When not saving as new, RemoveDeletedNodes fills the ID and name lists. Those
                // nodes are then deleted inside the transaction, and their names are reported to
                // Counter as one comma-separated string.
                if (!SaveAsNew)
                {
                    RemoveDeletedNodes(CurDatabase, DeletedNodesIDs, DeletedNodesNames);
                    for (int i = 0; i < DeletedNodesIDs.Count; i++)
                    {
                        DeleteNode(Convert.ToInt32(DeletedNodesIDs[i]), _Transaction);
                    }

                    Counter.DeletedNodeNames = string.Join(",", DeletedNodesNames.ToArray());
                }

                if (RestoreEntireNode(SaveAsNew, CurDatabase, _Transaction, NodeIDsConvertion, ImageIDsConvertion, MeasureReferenceIDs, AreaIDsConvertion, AlarmReferences, Counter))
                {
                    // Measurements are restored only after nodes, so NodeIDsConvertion is
                    // complete. Every sensor type's list shares MeasureIDsConvertion and
                    // AlarmReferences, which RestoreMeasureReferenceLink then reads together with
                    // MeasureReferenceIDs.
                    if (MeasureList != null)
                    {
                        RestoreMeasurements(SaveAsNew, MeasureList.RPMMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.TempretureMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.HumidityMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.MassFlowMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.UltrsoundBasicMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.AccelerometerStaticMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.AcousticBasicMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.UltrasoundExtendedMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.AccelerometerDynamicMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.AcousticExtendedMeasurements, NodeIDsConvertion, MeasureIDsConvertion, AlarmReferences, Counter);

                        RestoreMeasureReferenceLink(MeasureReferenceIDs, MeasureIDsConvertion, AlarmReferences);
                    }

                    //Re-map IXVILIO root ID and survey list item tree node ID
                    for (int i = 0; i < CurDatabase.GARRALIA170Surveys.Count; i++)
                    {
                        // Only IDs present in the table are replaced; others keep their backup
                        // value. Keys are strings, so each ID goes through ToString before lookup,
                        // and the stored value goes through Convert.ToInt32 on the way back.
                        if (NodeIDsConvertion.Contains(CurDatabase.GARRALIA170Surveys[i].RootID.ToString()))
                            CurDatabase.GARRALIA170Surveys[i].RootID = Convert.ToInt32(NodeIDsConvertion[CurDatabase.GARRALIA170Surveys[i].RootID.ToString()]);

                        for (int j = 0; j < CurDatabase.GARRALIA170Surveys[i].SurveyListItems.Count; j++)
                        {
                            if (NodeIDsConvertion.Contains(CurDatabase.GARRALIA170Surveys[i].SurveyListItems[j].TreeNodeID.ToString()))
                                CurDatabase.GARRALIA170Surveys[i].SurveyListItems[j].TreeNodeID = Convert.ToInt32(NodeIDsConvertion[CurDatabase.GARRALIA170Surveys[i].SurveyListItems[j].TreeNodeID.ToString()]);
                        }
                    }

                    //Re-map GARRALIA270 root ID and survey list item tree node ID
                    for (int i = 0; i < CurDatabase.GARRALIA270Surveys.Count; i++)
                    {
                        // The second survey collection is remapped in the same way, covering both
                        // its root ID and each list item's tree node ID.
                        if (NodeIDsConvertion.Contains(CurDatabase.GARRALIA270Surveys[i].RootID.ToString()))
                            CurDatabase.GARRALIA270Surveys[i].RootID = Convert.ToInt32(NodeIDsConvertion[CurDatabase.GARRALIA270Surveys[i].RootID.ToString()]);

                        for (int j = 0; j < CurDatabase.GARRALIA270Surveys[i].SurveyListItems.Count; j++)
                        {
                            if (NodeIDsConvertion.Contains(CurDatabase.GARRALIA270Surveys[i].SurveyListItems[j].TreeNodeID.ToString()))
                                CurDatabase.GARRALIA270Surveys[i].SurveyListItems[j].TreeNodeID = Convert.ToInt32(NodeIDsConvertion[CurDatabase.GARRALIA270Surveys[i].SurveyListItems[j].TreeNodeID.ToString()]);
                        }
                    }

                    RentaZo.SurveyList.SurveyListBusinessLogic SLBL = null;
                    
                    //Re-map survey list
                    SLBL = new global::RentaZo.SurveyList.SurveyListBusinessLogic(global::RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                    // Each survey collection is restored with its own list type, using the same
                    // transaction and Counter, and only after its node IDs have been remapped
                    // above.
                    SLBL.RestoreSurveyLists(CurDatabase.GARRALIA170Surveys, _Transaction, Counter, true);

                    SLBL = new global::RentaZo.SurveyList.SurveyListBusinessLogic(global::RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                    SLBL.RestoreSurveyLists(CurDatabase.GARRALIA270Surveys, _Transaction, Counter, true);

                    SaveSuccess = true;
                }

                // SaveSuccess is false here only when RestoreEntireNode returned false, because
                // every other failure path leaves through the catch block.
                if (SaveSuccess)
                {
                    _Database.CommitTransaction();
                }
                else
                {
                    _Database.RollBackTransaction();
                    // The facade cache is cleared together with the rollback, in both the
                    // false-result path and the exception path.
                    RentaZo.Persistency.DAL.PersistenceFacade.GetInstance.ClearCache();
                }

                return SaveSuccess;
            }
            catch (Exception ex)
            {
                _Database.RollBackTransaction();
                RentaZo.Persistency.DAL.PersistenceFacade.GetInstance.ClearCache();
                throw ex;
            }
            finally
            {
                // This runs on every exit, including after a commit, so the connection is closed
                // once the method returns.
                if (_Transaction != null)
                    _Transaction.Dispose();

                _Database.CloseConnection();
            }
        }
    }
}
