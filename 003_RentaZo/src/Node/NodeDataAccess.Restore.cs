/*
 * Restores a backed-up node tree into the database inside the caller's transaction, walking
 * depth-first from a database node through its tree nodes down to their category nodes. As each
 * node is saved or updated, its backup ID is mapped to its stored ID in Hashtables shared by the
 * whole walk (nodes, images, alarms, operators), and relative-mode alarm references are gathered
 * in a list. The measurement step reads the node map to re-point each measurement at its stored
 * category, so it depends on the node walk having filled that map. It also records old-to-new
 * reference IDs, which the final step uses to rewrite relative-alarm rows for the restored alarms.
 */
using System;
using System.Data;
using System.Collections;
using RentaZo.Node;
using System.Collections.Generic;

namespace RentaZo.Node
{
    public partial class NodeDataAccess : Database.DataAccess
    {
        #region Class Level Statement
        #endregion

        #region Restore

        /// <summary>
        /// Dispatches on the node type: a database node or a tree node is saved or updated and then
        /// its children are restored by recursion; any other type does nothing. Every path that
        /// does not throw returns true. SaveAsNew passes down the recursion, so once it is true
        /// every descendant is inserted rather than matched against existing rows.
        /// </summary>
        public bool RestoreEntireNode(bool SaveAsNew, NodeBase CurrentNode, IDbTransaction Trans, Hashtable NodeIDs, Hashtable ImageIDs, Hashtable AlarmIDs, Hashtable OperatorIDs, List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            // Holds the stored ID of the current node, whether newly inserted or kept from an
            // existing row; children get it as their ParentID.
            int? ID = null;
            try
            {
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        int OldNodeID;
                        Node.DatabaseNode confDatabase = CurrentNode as DatabaseNode;
                        // Taken before saving so that the key written to NodeIDs is the backup's
                        // ID, not the one the save returns.
                        OldNodeID = Convert.ToInt32(confDatabase.NodeID);

                        // With SaveAsNew the database is always inserted, and the default-settings
                        // database entry is pointed at the new ID. The reload follows the update
                        // so the in-memory defaults match the stored value.
                        if (SaveAsNew)
                        {
                            ID = SaveDatabaseNode(confDatabase, Trans);
                            SystemConfig.SysConfigBusinessLogic blConfig = new SystemConfig.SysConfigBusinessLogic();
                            SystemConfig.SysConfig sysConfigDatabase = new SystemConfig.SysConfig(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseID, ID.ToString());
                            blConfig.UpdateSystemSetting(sysConfigDatabase, Trans);
                            blConfig.ReloadDefaultSettings();
                        }
                        else
                        {
                            // A database with the same node ID and parent ID is overwritten in
                            // place and keeps its ID.
                            if (IsNodeExists(Convert.ToInt32(confDatabase.NodeID), Convert.ToInt32(confDatabase.ParentID)))
                            {
                                UpdateDatabase(confDatabase, Trans);
                                ID = confDatabase.NodeID;
                            }
                            else
                            {
                                ID = SaveDatabaseNode(confDatabase, Trans);

                                // Register the newly saved database as the default database.
                                SystemConfig.SysConfigBusinessLogic blConfig = new SystemConfig.SysConfigBusinessLogic();
                                SystemConfig.SysConfig sysConfigDatabase = new SystemConfig.SysConfig(SystemConfig.SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SystemConfig.SysConfigBusinessLogic.DefaultSettings.DatabaseID, ID.ToString());
                                blConfig.UpdateSystemSetting(sysConfigDatabase, Trans);
                                blConfig.ReloadDefaultSettings();

                                // Only this call's copy of the flag changes, but it is passed to
                                // every child below, so the whole subtree is inserted under the
                                // new database instead of being matched against existing rows by
                                // ID.
                                SaveAsNew = true;
                            }
                        }
                        // Databases, tree nodes and categories share this map. Over an existing demo
                        // database the key is that database's own ID (RestoreDemodataTreeStructureBackup
                        // gives it, so that it is overwritten), which a backup node ID may equal: the
                        // tree nodes and categories then take the entry, as the measurements need.
                        NodeIDs.Add(OldNodeID.ToString(), ID.ToString());

                        // Operators are restored under the stored database ID, using the same
                        // OperatorIDs map and counter as the rest of the walk.
                        Operator.OperatorBusinessLogic blOperator = new Operator.OperatorBusinessLogic();
                        blOperator.RestoreOperators(Convert.ToInt32(ID), confDatabase.Operators, OperatorIDs, Trans, Counter);

                        // For all other nodes in current database...
                        for (int i = 0; i < confDatabase.ChildNodes.Count; i++)
                        {
                            TreeNode childTreeNode = confDatabase.ChildNodes[i] as TreeNode;
                            // Set before the existence check, so IsNodeExists looks for the child
                            // under the restored parent rather than the backup's parent.
                            childTreeNode.ParentID = ID;

                            // Only inserted children get a fresh position from GetNextOrderNumber;
                            // a child that already exists under this parent keeps the NodeOrder it
                            // carries. For example, with three children already stored, a new
                            // child gets the next number and lands after them.
                            if (SaveAsNew)
                            {
                                childTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(ID));
                            }
                            else
                            {
                                if (!IsNodeExists(Convert.ToInt32(childTreeNode.NodeID), Convert.ToInt32(childTreeNode.ParentID)))
                                {
                                    childTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(ID));
                                }
                            }
                            RestoreEntireNode(SaveAsNew, childTreeNode, Trans, NodeIDs, ImageIDs, AlarmIDs, OperatorIDs, AlarmRef, Counter);
                        }
                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        TreeNode treeNode = CurrentNode as TreeNode;

                        // Restore All the Images...
                        SystemImage.ImageBusinessLogic blImage = new SystemImage.ImageBusinessLogic();
                        // Remaps each icon's image ID. The first icon that carries a given backup
                        // image ID settles its mapping in ImageIDs, and later icons with that ID
                        // only reuse it.
                        for (int i = 0; i < treeNode.NodeIcons.Count; i++)
                        {
                            if (ImageIDs.Contains(treeNode.NodeIcons[i].ImageID.ToString()))
                            {
                                treeNode.NodeIcons[i].ImageID = Convert.ToInt32(ImageIDs[treeNode.NodeIcons[i].ImageID.ToString()]);
                            }
                            else
                            {
                                // Since same imageid's of two different PC's will be different, check for the existence of it under current PC...
                                SystemImage.SysImage OldImage = blImage.RetrieveImage(Convert.ToInt32(treeNode.NodeIcons[i].ImageID));
                                // Backup image IDs may clash with local ones, so the local image
                                // with that ID is checked before it is reused.
                                if (OldImage != null)
                                {
                                    // Only the ID and ImageType are compared; when both match, the
                                    // local image is reused and the ID maps to itself without
                                    // saving.
                                    if (OldImage.ImageID == treeNode.NodeIcons[i].ImageID
                                        && OldImage.ImageType == treeNode.NodeIcons[i].ImageType)
                                    {   // Same image currently exists in PC...
                                        ImageIDs.Add(treeNode.NodeIcons[i].ImageID.ToString(), treeNode.NodeIcons[i].ImageID.ToString());
                                    }
                                    else
                                    {   // Same image id exists under PC...but donno corresponding details...
                                        // The ID belongs to a different local image, so the icon
                                        // is stored as a new image and the old ID maps to the new
                                        // one.
                                        int? ImageId = blImage.SaveImage(treeNode.NodeIcons[i], Trans);
                                        ImageIDs.Add(treeNode.NodeIcons[i].ImageID.ToString(), ImageId.ToString());
                                        treeNode.NodeIcons[i].ImageID = ImageId;
                                    }
                                }
                                else
                                {   // Never exists in PC, before backup restoration
                                    // No local image has this ID, so it is saved and the mapping
                                    // recorded in the same way.
                                    int? ImageId = blImage.SaveImage(treeNode.NodeIcons[i], Trans);
                                    ImageIDs.Add(treeNode.NodeIcons[i].ImageID.ToString(), ImageId.ToString());
                                    treeNode.NodeIcons[i].ImageID = ImageId;
                                }
                            }
                        }

                        // Restore TreeNode
                        int OldTreeNodeID = Convert.ToInt32(treeNode.NodeID);
                        // Saving or updating follows the same rule as for the database node:
                        // insert when SaveAsNew is true or no node has this ID and parent,
                        // otherwise update and keep the ID.
                        if (SaveAsNew)
                        {
                            ID = SaveTreeNodeNode(treeNode, Trans);
                        }
                        else
                        {
                            if (IsNodeExists(Convert.ToInt32(treeNode.NodeID), Convert.ToInt32(treeNode.ParentID)))
                            {
                                UpdateTreeNode(treeNode, Trans);
                                ID = treeNode.NodeID;
                            }
                            else
                            {
                                ID = SaveTreeNodeNode(treeNode, Trans);
                            }
                        }

                        // Restore the Associated Events of the TreeNode...
                        Event.EventBusinessLogic blEvent = new Event.EventBusinessLogic();
                        // Events are attached to the stored node ID, so this has to run after the
                        // save or update has set ID.
                        blEvent.RestoreEvents(Convert.ToInt32(ID), treeNode.Events, Trans, Counter, false);

                        // The indexer overwrites an existing key, whereas Hashtable.Add on the
                        // database path throws ArgumentException when the key is already present.
                        NodeIDs[OldTreeNodeID.ToString()] = ID.ToString();

                        // For all other nodes in current treenode...
                        for (int i = 0; i < treeNode.ChildNodes.Count; i++)
                        {
                            // Tree-node children are restored by recursion; category children are
                            // restored inline below; children of any other type are skipped.
                            if (treeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                TreeNode childTreeNode = treeNode.ChildNodes[i] as TreeNode;
                                childTreeNode.ParentID = ID;

                                if (SaveAsNew)
                                {
                                    childTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(ID));
                                }
                                else
                                {
                                    if (!IsNodeExists(Convert.ToInt32(childTreeNode.NodeID), Convert.ToInt32(childTreeNode.ParentID)))
                                    {
                                        childTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(ID));
                                    }
                                }
                                RestoreEntireNode(SaveAsNew, childTreeNode, Trans, NodeIDs, ImageIDs, AlarmIDs, OperatorIDs, AlarmRef, Counter);
                            }
                            else if (treeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {
                                // Restore Associated Alarms...
                                int? CategoryNodeID = null;
                                MeasurementNode childMeasureNode = treeNode.ChildNodes[i] as MeasurementNode;
                                // Set first, because IsCategoryExists and GetNextOrderNumber below
                                // both read ParentID.
                                childMeasureNode.ParentID = ID;

                                Alarm.AlarmBusinessLogic blAlarm = new Alarm.AlarmBusinessLogic();
                                // AlarmIDs maps backup alarm IDs to stored ones, so an alarm
                                // attached to several categories is restored only once and later
                                // attachments reuse its new ID.
                                for (int k = 0; k < childMeasureNode.AttachedAlarms.Count; k++)
                                {
                                    if (!AlarmIDs.Contains(childMeasureNode.AttachedAlarms[k].AlarmID.ToString()))
                                    {
                                        // Add the dependent alarms for updating.
                                        if (childMeasureNode.AttachedAlarms[k].RelativeModeAlarm != null
                                            && childMeasureNode.AttachedAlarms[k].RelativeModeAlarm.Reference != null)
                                        {
                                            AlarmRef.Add(childMeasureNode.AttachedAlarms[k].RelativeModeAlarm.Reference);
                                        }

                                        // Kept because the AlarmIDs key has to be the backup ID,
                                        // captured before the alarm is replaced by its restored
                                        // ID.
                                        int? TempAlarmID = childMeasureNode.AttachedAlarms[k].AlarmID;
                                        int? NewAlarmID = blAlarm.RestoreAlarm(childMeasureNode.AttachedAlarms[k], Trans, Counter);
                                        if (NewAlarmID.HasValue)
                                        {
                                            // Add alarm ids to hashtable
                                            AlarmIDs.Add(TempAlarmID.ToString(), NewAlarmID.ToString());
                                            childMeasureNode.AttachedAlarms[k].AlarmID = NewAlarmID;
                                        }
                                        else
                                        {
                                            Log.Instance.LogMsg("Unable to restore the attached alarm of the measurement node - " + childMeasureNode.ToString(), Log.Level.Error);
                                            // Clearing the list also ends the loop, because Count
                                            // drops to zero. This drops every attached alarm of
                                            // this category, including any already remapped in
                                            // earlier passes.
                                            childMeasureNode.AttachedAlarms.Clear();
                                        }
                                    }
                                    else
                                    {
                                        // The alarm was restored earlier in the walk, so only its
                                        // new ID is applied.
                                        childMeasureNode.AttachedAlarms[k].AlarmID = Convert.ToInt32(AlarmIDs[childMeasureNode.AttachedAlarms[k].AlarmID.ToString()]);
                                    }
                                }

                                // Restore MeasurementNodes
                                int OldCategoryNodeID = Convert.ToInt32(childMeasureNode.NodeID);

                                //Set 'Position in Tree' (node order) for category only
                                if (SaveAsNew)
                                {
                                    // Categories are matched by parent and sensor SoftID, not by
                                    // node ID. A position is assigned only when the category will
                                    // be inserted, so an existing category keeps its order.
                                    childMeasureNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(childMeasureNode.ParentID));
                                }
                                else
                                {
                                    if (!IsCategoryExists(Convert.ToInt32(childMeasureNode.ParentID), childMeasureNode.CategoryDetail.CategorySensor.SoftID).HasValue)
                                    {
                                        childMeasureNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(childMeasureNode.ParentID));
                                    }
                                }
                                // End Set 'Position in Tree' (node order) for category only


                                if (SaveAsNew)
                                {
                                    // NewCategories counts inserted categories only; categories
                                    // that are overwritten do not add to it.
                                    CategoryNodeID = SaveCategoryNode(childMeasureNode, Trans);
                                    Counter.NewCategories++;
                                }
                                else
                                {
                                    int? CategoryID = IsCategoryExists(Convert.ToInt32(childMeasureNode.ParentID), childMeasureNode.CategoryDetail.CategorySensor.SoftID);
                                    if (CategoryID.HasValue)
                                    {
                                        // The stored category's ID replaces the backup's ID, so
                                        // that UpdateCategory writes to the existing row.
                                        childMeasureNode.NodeID = CategoryID;
                                        UpdateCategory(childMeasureNode, Trans);
                                        CategoryNodeID = childMeasureNode.NodeID;
                                    }
                                    else
                                    {
                                        CategoryNodeID = SaveCategoryNode(childMeasureNode, Trans);
                                        Counter.NewCategories++;
                                    }
                                }

                                // RestoreMeasurements looks up a measurement's backup CategoryID
                                // in this map, so each category must be recorded here before its
                                // measurements are restored.
                                NodeIDs[OldCategoryNodeID.ToString()] = CategoryNodeID.ToString();
                            }
                        }
                        break;
                }

                // Reached for every node type, including types the switch ignores; errors only
                // leave through the rethrow.
                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Recursively collects the IDs and names of stored children whose parent is in the backup
        /// tree but which are missing from that parent's backup child list. It deletes nothing; the
        /// caller's lists only grow. A backup node without children issues no query, which also
        /// keeps the NOT IN list from being empty.
        /// </summary>
        private void RemoveDeletedNodes(NodeBase CurrentNode, List<string> DeleteIds, List<string> DeleteNames)
        {
            List<string> lstExistingIds = new List<string>();
            IDataReader dr = null;
            try
            {
                if (CurrentNode.ChildNodes.Count > 0)
                {
                    lstExistingIds.Clear();
                    for (int i = 0; i < CurrentNode.ChildNodes.Count; i++)
                    {
                        lstExistingIds.Add(CurrentNode.ChildNodes[i].NodeID.ToString());
                    }

                    // The SQLite query has no active filter; for other database types only rows
                    // with active=true are returned.
                    if (_Database.DbType == RentaZo.Database.DAShared.DbTypes.SQLite)
                    {
                        _sSQL = string.Format("select node_id,node_name from tbl_mast_nodes where node_parentid={0} and node_id not in ({1});", CurrentNode.NodeID, string.Join(",", lstExistingIds.ToArray()));
                    }
                    else
                    {
                        _sSQL = string.Format("select node_id,node_name from tbl_mast_nodes where active=true and node_parentid={0} and node_id not in ({1});", CurrentNode.NodeID, string.Join(",", lstExistingIds.ToArray()));
                    }
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        DeleteIds.Add(dr["node_id"].ToString());
                        DeleteNames.Add(dr["node_name"].ToString());
                    }
                    // Closed before recursing, so each level holds no open reader while its
                    // children run their queries.
                    dr.Close();

                    for (int i = 0; i < CurrentNode.ChildNodes.Count; i++)
                    {
                        RemoveDeletedNodes(CurrentNode.ChildNodes[i], DeleteIds, DeleteNames);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure is rethrown as a GARRALIAException that carries the inner message
                // and the class and method text.
                throw new GARRALIAException(exc.Message, "NodeDataAccess", "RemoveDeletedNodes(NodeBase CurrentNode, IDbTransaction Trans, Base_Classes.Statistics Counter)");
            }
            finally
            {
                if (dr != null) dr.Close();
            }

        }
        #endregion

        #region Common Methods - For both Restore and NodeReference
        /// <summary>
        /// Restores one measurement under its stored category and, when a queued alarm reference
        /// belongs to it, saves a new measurement reference and records the old-to-new reference ID
        /// in MesRefIDs.
        /// </summary>
        private bool RestoreMeasurements(bool SaveAsNew, Measurement.MeasurementBase CureMeasurement, Hashtable NodeIDs, Hashtable MesRefIDs
            , List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            int? NewMesID = null;
            RentaZo.Alarm.AlarmReference currentAlarmRef = null;
            try
            {
                #region Set alarm references of the measurements
                // Matched against the backup CategoryID, so this loop has to run before CategoryID
                // is reassigned below. If several references match, the last one wins.
                for (int i = 0; i < AlarmRef.Count; i++)
                {
                    if (AlarmRef[i].MeasurementID == CureMeasurement.MeasurementID
                            && AlarmRef[i].NodeID == CureMeasurement.CategoryID)
                    {
                        currentAlarmRef = AlarmRef[i];
                    }
                }
                #endregion

                // Update the categoryid, since it is already exists as an independent node of DBType.
                int? CategoryID = Convert.ToInt32(NodeIDs[CureMeasurement.CategoryID.ToString()]);

                // The business logic object is bound to the stored category, so the save or
                // restore below writes under it.
                Measurement.MeasurementBusinessLogic blMeasurement = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(CategoryID));
                CureMeasurement.CategoryID = CategoryID;

                // Keep the category of the attached wave file in step with the measurement.
                Measurement.ExtendedMeasurement oExtMeasurement = CureMeasurement as Measurement.ExtendedMeasurement;

                if (oExtMeasurement != null && oExtMeasurement.AttachedWaveFile != null)
                {
                    oExtMeasurement.AttachedWaveFile.CategoryID = CategoryID;
                }

                // Both branches return the measurement's stored ID; SaveAsNew uses the insert
                // path, otherwise the restore path is used.
                if (SaveAsNew)
                {
                    NewMesID = blMeasurement.SaveMeasurementAndRetrieveLastID(CureMeasurement, true);
                }
                else
                {
                    NewMesID = blMeasurement.RestoreMeasurementAndRetrieveLastID(CureMeasurement);
                }
                // Only a measurement whose returned ID differs from its backup ID is counted; one
                // restored under the same ID is not.
                if (NewMesID != CureMeasurement.MeasurementID)
                {   // Increment the statistics whenever the restoring worked for measurement...
                    Counter.NewMeasurements++;
                }

                if (currentAlarmRef != null)
                {
                    // If AlarmReference Exists...the priority of this will be high when comparing with other measurements that are using this.
                    int? MesRefId = null;
                    MesRefId = blMeasurement.AttachAndSaveMeasurementReference(Convert.ToInt32(NewMesID), CureMeasurement.Sensor.SoftID);
                    if (MesRefId.HasValue)
                    {   // If MesRefID properly saved...
                        // Hashtable.Add throws if two measurements carry the same ReferenceID, so
                        // each reference should match one measurement only.
                        MesRefIDs.Add(currentAlarmRef.ReferenceID.ToString(), MesRefId.ToString());
                    }
                    else
                    {   // If MesRefID not saved for some reason...use old refid as defaultnew refid...
                        // Mapping the reference to itself keeps the later update from skipping it;
                        // that update then rewrites refval_id to the same value.
                        MesRefIDs.Add(currentAlarmRef.ReferenceID.ToString(), currentAlarmRef.ReferenceID.ToString());
                    }
                }

                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Each list overload forwards every item to the single-measurement version in order and
        /// stops at the first exception.
        /// </summary>
        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.MeasurementBase> Measurements, Hashtable NodeIDs
            , Hashtable MesRefIDs, List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, AlarmRef, Counter);
                }
                return true;
            }
            catch (Exception exc)
            { throw exc; }
        }
        /// <summary>
        /// List&lt;T&gt; is invariant in C#, so a List&lt;BasicMeasurement&gt; cannot be passed as
        /// List&lt;MeasurementBase&gt;; that is why each measurement type has its own loop.
        /// </summary>
        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.BasicMeasurement> Measurements, Hashtable NodeIDs
            , Hashtable MesRefIDs, List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, AlarmRef, Counter);
                }
                return true;
            }
            catch (Exception exc)
            { throw exc; }
        }
        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.AcceleroStaticMeasurement> Measurements, Hashtable NodeIDs
            , Hashtable MesRefIDs, List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, AlarmRef, Counter);
                }
                return true;
            }
            catch (Exception exc)
            { throw exc; }
        }
        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.TemperatureMeasurement> Measurements, Hashtable NodeIDs
            , Hashtable MesRefIDs, List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, AlarmRef, Counter);
                }
                return true;
            }
            catch (Exception exc)
            { throw exc; }
        }
        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.HumidityMeasurement> Measurements, Hashtable NodeIDs
            , Hashtable MesRefIDs, List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, AlarmRef, Counter);
                }
                return true;
            }
            catch (Exception exc)
            { throw exc; }
        }
        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.ExtendedMeasurement> Measurements, Hashtable NodeIDs
            , Hashtable MesRefIDs, List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, AlarmRef, Counter);
                }
                return true;
            }
            catch (Exception exc)
            { throw exc; }
        }

        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.AcceleroDynamicMeasurement> Measurements, Hashtable NodeIDs
            , Hashtable MesRefIDs, List<Alarm.AlarmReference> AlarmRef, Base_Classes.Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, AlarmRef, Counter);
                }
                return true;
            }
            catch (Exception exc)
            { throw exc; }
        }

        /// <summary>
        /// Builds one batch of UPDATE statements, one per queued reference that has a MesRefIDs
        /// entry, and executes it only when the batch is not empty.
        /// </summary>
        private bool RestoreMeasureReferenceLink(Hashtable AlarmIDs, Hashtable MesRefIDs, List<Alarm.AlarmReference> AlarmRef)
        {
            // AlarmIDs values are the stored alarm IDs, so each update is limited to
            // relative-alarm rows of alarms restored in this run.
            string[] ids = new string[AlarmIDs.Count];
            AlarmIDs.Values.CopyTo(ids, 0);

            _sSQL = string.Empty;
            try
            {
                for (int i = 0; i < AlarmRef.Count; i++)
                {
                    // Skipped when no alarm was restored, which would leave the IN list empty, or
                    // when the reference never got a mapping.
                    if (ids.Length == 0 || MesRefIDs[AlarmRef[i].ReferenceID.ToString()] == null)
                        continue;
                    // For example, reference 4 mapped to "19" with restored alarms 101 and 102
                    // yields: update tbl_mast_relativealarm set refval_id=19 where refval_id=4 and
                    // ah_id in (101,102);
                    _sSQL += string.Format("update tbl_mast_relativealarm set refval_id={0} where refval_id={1} and ah_id in ({2});",
                       MesRefIDs[AlarmRef[i].ReferenceID.ToString()], AlarmRef[i].ReferenceID, string.Join(",", ids));
                }
                if (_sSQL.Length > 0)
                    AttachAndExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception exc)
            { throw exc; }
        }

        /// <summary>
        /// Walks up from ChildParentID through FullList, inserting each ancestor at the front so
        /// that BranchList ends up root-first. For example, nodes 1 (parent 0) and 5 (parent 1),
        /// called with 5, give [1, 5]; the walk stops at 0 because no node has that ID. A found
        /// node whose ParentID is null makes .Value throw InvalidOperationException.
        /// </summary>
        private void FillStructure(List<NodeBase> FullList, int ChildParentID, List<NodeBase> BranchList)
        {
            NodeBase node = FullList.Find(Nd => Nd.NodeID.Value == ChildParentID);
            if (node != null)
            {
                BranchList.Insert(0, node);
                FillStructure(FullList, node.ParentID.Value, BranchList);
            }
        }
        #endregion
    }
}
