/*
 * Caches a branch of the node tree, with everything attached to it, so it can later be pasted
 * elsewhere in the current schema or into another one. PrepareDataForPaste reads the branch root
 * and its child nodes, navigation points, category alarms, measurements, references, graph
 * cursors, operators and peak comments into lists. IsValidPaste checks the cached branch against a
 * target by depth and node type and records an error code. Paste either re-parents the branch in
 * place or calls TranferData, which writes copies in a fixed order. While writing, TranferData
 * fills dictionaries that map old source IDs to new IDs so later steps can rewrite references.
 */
using System;
using System.Collections.Generic;
using RentaZo.SystemImage;
using ImageBLogic = RentaZo.SystemImage.ImageBusinessLogic;
using RentaZo.Event;
using RentaZo.Alarm;
using RentaZo.Measurement;
using RentaZo.Operator;
using RentaZo.DomainGraphs;
using RentaZo.Database;
using RentaZo.SystemConfig;

using AlarmBLogic = RentaZo.Alarm.AlarmBusinessLogic;
using MeasBLogic = RentaZo.Measurement.MeasurementBusinessLogic;
using OperatorBLogic = RentaZo.Operator.OperatorBusinessLogic;
using RentaZo.Persistency.DAL;

namespace RentaZo.Node
{
    /// <summary>
    /// Single shared instance reached through Instance; the cached branch and ID maps persist
    /// between PrepareDataForPaste and Paste, so those calls must come in that order on the same
    /// object. _Database comes from the DataAccess base.
    /// </summary>
    public sealed class DataTransfer:DataAccess
    {
        #region Constants and Members
        /// <summary>
        /// Created lazily by the Instance getter and then reused for every later call.
        /// </summary>
        private static DataTransfer thisObject;

        //Managers
        private NodeBusinessLogic nodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Node icons and navigation images go through separate managers and have separate ID maps,
        /// iconIds and navImageIds.
        /// </summary>
        private ImageBLogic iconManager = new ImageBLogic(ImageBLogic.ImageTypes.NodeImage);
        private ImageBLogic navImageManager = new ImageBLogic(ImageBLogic.ImageTypes.NavigationImage);
        private EventBusinessLogic eventManager = new EventBusinessLogic();
        private AlarmBusinessLogic alarmManager = new AlarmBusinessLogic();
        private OperatorBusinessLogic operatorManager = new OperatorBusinessLogic();
        private DomainGraphBusinessLogic domainGraphManager = new DomainGraphBusinessLogic();

        //Objects
        private NodeBase nodeforPaste;

        //Lists
        private List<MeasurementBase> measurList = new List<MeasurementBase>();
        /// <summary>
        /// References of every cached category, tagged with the source category ID so
        /// SaveMeasureRefs can pick each category's share.
        /// </summary>
        private List<MeasureRef> measurRefs = new List<MeasureRef>();
        /// <summary>
        /// Filled by SaveAlarms with saved alarms in ReferenceValue relative mode, then read by
        /// UpdateRelativeAlarms once the reference IDs have been remapped.
        /// </summary>
        private List<Alarm.Alarm> relativeAlarms = new List<Alarm.Alarm>();
        /// <summary>
        /// Held as object because PersistenceFacade.Get returns untyped items; SaveNavigationPoints
        /// casts each one back to NaviPoint and skips any that do not cast.
        /// </summary>
        private List<object> navPoints = new List<object>();
        private List<GraphCursor> graphCursors = new List<GraphCursor>();
        private List<DomainGraphs.PeakComment> peakComments = new List<DomainGraphs.PeakComment>();
        private List<Alarm.Alarm> alarms = new List<Alarm.Alarm>();
        private List<Operator.Operator> operators = new List<Operator.Operator>();

        //values
        private int sourceNodeId = -1;
        /// <summary>
        /// Set from rootId in Paste and passed to SaveOperatorAndGetId when a new operator is
        /// written.
        /// </summary>
        private int destinationDbId = -1;
        /// <summary>
        /// Number of levels in the cached branch, added to the target level in IsValidPaste.
        /// </summary>
        private int depthOfBranch;

        //types

        private NodeBusinessLogic.TreeNodeTypes typeOfLastNode = NodeBusinessLogic.TreeNodeTypes.TreeNode; // Measurement category or tree
        private NodeBusinessLogic.CopyTypes typeOfCopy = NodeBusinessLogic.CopyTypes.None; // Cut or copy
        private string schemaName = string.Empty; // Source database schema name
        /// <summary>
        /// Deepest level allowed for a tree node (6) and for a measurement category (7);
        /// IsValidPaste compares target level plus branch depth against these.
        /// </summary>
        private int lastTreeNodeLevel = 6;
        private int lastMeasureNodeLevel = 7;

        /// <summary>
        /// Reset to -1 by PrepareDataForPaste and set only by IsValidPaste; read by callers through
        /// ErrorCode after a failed check.
        /// </summary>
        private  int errroCode = -1; // 0 Out of bounds, 1 Invalid action, 2 No data to paste
        //Mapping values
        Dictionary<int, int> nodeIds = new Dictionary<int, int>();
        /// <summary>
        /// Each map holds source ID to new ID for one kind of record and is filled while
        /// TranferData runs; lookups in later steps depend on earlier steps having filled them.
        /// </summary>
        Dictionary<int, int> iconIds = new Dictionary<int, int>();
        Dictionary<int, int> navImageIds = new Dictionary<int, int>();
        Dictionary<int, int> alarmIds = new Dictionary<int, int>();
        /// <summary>
        /// Holds measurement category node IDs, not measurement IDs: SaveMeasurementNode adds the
        /// old category ID and the new one it got on save.
        /// </summary>
        Dictionary<int, int> measurIds = new Dictionary<int, int>();
        Dictionary<int, int> refMeasurIds = new Dictionary<int, int>();
        /// <summary>
        /// Keyed by "categoryId-measurementId" in source IDs, for example "12-345", mapped to the
        /// new measurement ID; the key includes the category because lookups always happen inside
        /// one category.
        /// </summary>
        Dictionary<string, int> measurDataIds = new Dictionary<string, int>();
        /// <summary>
        /// Old wave file ID to new one, built in SaveMeasurements and needed by SavePeakComments.
        /// </summary>
        Dictionary<int, int> waveFileIds = new Dictionary<int, int>();

        #endregion

        #region Properties
        /// <summary>
        /// DataTransfer class instance
        /// </summary>
        public static DataTransfer Instance
        {
            get
            {
                // First access creates the instance; every later access returns the same object
                // and its cached state.
                if (thisObject == null)
                {
                    thisObject = new DataTransfer();
                }
                return thisObject;
            }
        }

        /// <summary>
        /// Returns dictionary having old and new measurement IDs
        /// </summary>
        public Dictionary<int, int> MeasurementIds
        {
            get
            {
                // Exposes the category map from the latest Paste; it is emptied again by the next
                // PrepareDataForPaste, Paste or Clean.
                return measurIds;
            }
        }

        /// <summary>
        /// Returns pasting database schema name
        /// </summary>
        public string SchemaName
        {
            get
            {
                // Schema that was active when the branch was cached; Paste and SaveAlarms compare
                // it with the active schema to tell a same-schema paste from a cross-schema one.
                return schemaName;
            }
        }

        /// <summary>
        /// -1 means no error was recorded since the last prepare, 0 means too deep, 1 means the
        /// target or node type is not allowed or a name clashes, 2 means nothing is cached.
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return errroCode;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Prepare data for paste
        /// </summary>
        /// <param name="nodeid">Root node ID of copying node</param>
        /// <param name="branchDepth">Depth of copying branch</param>
        /// <param name="lastNodeType">Type of the last element from the deepest level of branch</param>
        /// <param name="copyType">Cut or Copy</param>
        public void PrepareDataForPaste(int nodeid, int branchDepth, NodeBusinessLogic.TreeNodeTypes lastNodeType, NodeBusinessLogic.CopyTypes copyType)
        {
            try
            {
                // Lists and maps from an earlier prepare are dropped first, so a new copy never
                // carries data from the previous one.
                ClearCacheLists();
                ClearIdMappings();

                // Captured here because Paste may run after the session has switched to another
                // schema.
                schemaName = DAShared.ConnectionSettings.Schema;
                errroCode = -1;
                depthOfBranch = branchDepth;
                typeOfLastNode = lastNodeType;
                typeOfCopy = copyType;
                sourceNodeId = nodeid;

                // The whole branch is loaded as one object; SaveNode later walks its ChildNodes
                // recursively.
                nodeforPaste = nodeManager.RetrieveEntireNode(nodeid);

                //Copy NodePoints
                List<string> nodesList = nodeManager.RetrieveNodeIDs(nodeid);
                for (int i = 0; i < nodesList.Count; i++)
                {
                    Persistency.Model.NaviPoint np = new Persistency.Model.NaviPoint();
                    np.NodeID = Convert.ToInt32(nodesList[i]);
                    navPoints.AddRange(PersistenceFacade.GetInstance.Get(np, "NaviPoint"));   
                }

                // Measurement categories found under the branch root; measurements, references and
                // cursors are gathered per category.
                List<Views.TreeView.CategoryView> measurNodes = NodeBusinessLogic.RetrieveCategories(nodeid);

                for (int i = 0; i < measurNodes.Count; i++)
                {
                    for (int j = 0; j < measurNodes[i].AttachedAlarms.Count; j++)
                    {
                        // An alarm attached to several categories is kept once, matched by
                        // AlarmID, so SaveAlarms writes it only once.
                        if (alarms.Find(n => n.AlarmID == measurNodes[i].AttachedAlarms[j].AlarmID) == null)
                        {
                            alarms.Add(measurNodes[i].AttachedAlarms[j]);
                        }
                    }
                    MeasBLogic mbl = new MeasBLogic(measurNodes[i].NodeID.Value);
                    measurList.AddRange(mbl.RetrieveMeasurements(true, false, true, true));
                    measurRefs.AddRange(mbl.ReferencedMeasurements());
                    // Cursors keep their source category NodeID, which SaveGraphCursors uses to
                    // select them per category.
                    graphCursors.AddRange(domainGraphManager.RetrieveGraphCursors(measurNodes[i].NodeID.Value));

                }

                //eleminates duplicate operator items
                for (int i = 0; i < measurList.Count; i++)
                {
                    // Operators are collected once per OperatorID, skipping measurements without
                    // one. SaveOperators later rewrites the OperatorID on measurList[j].Operator,
                    // not on these collected entries.
                    if (measurList[i].Operator != null &&
                        operators.Find(n => n.OperatorID == measurList[i].Operator.OperatorID) == null)
                    {
                        operators.Add((Operator.Operator)measurList[i].Operator.Clone());
                    }
                }

                //Retrieve hard peak comments
                List<MeasurementBase> extendedMeas = measurList.FindAll(n => n.Sensor.IsExtended);
                for (int i = 0; i < extendedMeas.Count; i++)
                {
                    if (extendedMeas[i] is ExtendedMeasurement)
                    {
                        ExtendedMeasurement em = extendedMeas[i] as ExtendedMeasurement;
                        if (em.AttachedWaveFile != null)
                        {
                            peakComments.AddRange(domainGraphManager.RetrievePeakComments(em.AttachedWaveFile.WaveFileID.Value));
                        }
                    }
                    else if (extendedMeas[i] is AcceleroDynamicMeasurement)
                    {
                        AcceleroDynamicMeasurement adm = extendedMeas[i] as AcceleroDynamicMeasurement;
                        if (adm.AttachedWaveFile != null)
                        {
                            peakComments.AddRange(domainGraphManager.RetrievePeakComments(adm.AttachedWaveFile.WaveFileID.Value));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        /// <summary>
        /// Clears all the readed data in cache objects
        /// </summary>
        public void Clean()
        {
            // After Clean, nodeforPaste is null, so IsValidPaste returns false with error code 2
            // and Paste does nothing until the next prepare.
            ClearCacheLists();
            ClearIdMappings();

            nodeforPaste = null;
            // Forces a collection so the released lists, which may hold many measurements, are
            // reclaimed now.
            GC.Collect();
        }

        #region Cleaning functions
        /// <summary>
        /// Run at the start of each prepare and each Paste, so every paste builds its ID maps from
        /// scratch and MeasurementIds reflects only that paste.
        /// </summary>
        private void ClearIdMappings()
        {
            nodeIds.Clear();
            iconIds.Clear();
            navImageIds.Clear();
            alarmIds.Clear();
            measurIds.Clear();
            refMeasurIds.Clear();
            measurDataIds.Clear();
            waveFileIds.Clear();
        }

        /// <summary>
        /// Empties every cached list, including relativeAlarms, which only SaveAlarms fills.
        /// </summary>
        private  void ClearCacheLists()
        {
            measurList.Clear();
            measurRefs.Clear();
            relativeAlarms.Clear();
            navPoints.Clear();
            graphCursors.Clear();
            peakComments.Clear();
            alarms.Clear();
            operators.Clear();
        }
        #endregion

        /// <summary>
        /// Validate paste action
        /// </summary>
        /// <param name="targetLavel">Node level where paste was invoked</param>
        /// <param name="targetNodeId">Node ID of the node where paste was invoked</param>
        /// <returns>true for valid</returns>
        public bool IsValidPaste(int targetLavel, int targetNodeId)
        {
            // Starts valid and becomes invalid at the first failed rule; the later checks can
            // overwrite errroCode, but each of them sets 1.
            bool result = true;
            if (nodeforPaste != null)
            {
                // Depth check: with a tree node as the last element, target level 4 and branch
                // depth 3 give 7 > 6, so code 0; with a category as the last element the limit is
                // 7, so the same numbers pass.
                if (typeOfLastNode == NodeBusinessLogic.TreeNodeTypes.TreeNode && targetLavel + 
                    depthOfBranch > lastTreeNodeLevel)
                {
                    errroCode = 0;
                    result = false;
                }
                else if (typeOfLastNode == NodeBusinessLogic.TreeNodeTypes.Category && targetLavel + 
                    depthOfBranch > lastMeasureNodeLevel)
                {
                    errroCode = 0;
                    result = false;
                }

                // Type checks run only if the depth check passed, and they load the target node to
                // see what it is and what it may hold.
                if (result)
                {
                    NodeBase n = nodeManager.RetrieveEntireNode(targetNodeId);
                    // A category target is refused whatever the source is, because a category may
                    // not be a parent.
                    if (n.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        Log.Instance.LogMsg("Invalid paste. target node is a measurement category. " +
                            "A measurement category can not be a parent of another node", Log.Level.Error);
                        result = false;
                        errroCode = 1;
                    }

                    // The source type must match the kind of child the target holds: a tree node
                    // cannot go under a node that holds categories, and a category cannot go under
                    // one that holds tree nodes.
                    switch (nodeforPaste.TreeNodeType)
                    {
                        case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                            if (n.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
                            {
                                Log.Instance.LogMsg(
                                    "Invalid paste. only a measurement category can paste under selected node.",
                                    Log.Level.Error);
                                result = false;
                                errroCode = 1;
                            }
                            break;
                        case NodeBusinessLogic.TreeNodeTypes.Category:
                            if (n.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.TreeNode)
                            {
                                Log.Instance.LogMsg(
                                    "Invalid paste. only a tree node can paste under selected node.",
                                    Log.Level.Error);
                                result = false;
                                errroCode = 1;
                            }
                            // A category whose name already exists under the target is refused
                            // here instead of being renamed later.
                            if (nodeManager.IsNodeNameExists(nodeforPaste, targetNodeId,
                                Base_Classes.BLShared.UIModes.NewEntry))
                            {
                                Log.Instance.LogMsg(
                                    "Invalid paste. source node name is already exists under the target node.",
                                    Log.Level.Error);
                                result = false;
                                errroCode = 1;
                            }


                            break;
                        // Any source type other than tree node or category is refused.
                        default:
                            Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
                            result = false;
                            errroCode = 1;
                            break;

                    }
                    n = null;
                }
            }
            else
            {
                // Nothing cached, either because no prepare has run or because Clean was called:
                // code 2.
                result = false;
                errroCode = 2;
            }

            return result;
        }

        /// <summary>
        /// Paste data
        /// </summary>
        /// <param name="parentId">Parent node ID of pasting node</param>
        /// <param name="rootId">Node ID of the database root</param>
        public void Paste(int parentId, int rootId)
        {
            try
            {
                if (nodeforPaste != null)
                {
                    // Maps from an earlier Paste of the same cached branch are dropped, so the
                    // same data can be pasted more than once.
                    ClearIdMappings();

                    destinationDbId = rootId;
                    // Only the root is re-parented here; child ParentIDs still hold source IDs and
                    // are rewritten in SaveNode as new IDs become known.
                    nodeforPaste.ParentID = parentId;

                    // A cut within the same schema moves the existing rows: the root is updated in
                    // place and all IDs stay. A cut across schemas copies the branch and then
                    // deletes the source.
                    if (typeOfCopy == NodeBusinessLogic.CopyTypes.Cut)
                    {
                        if (schemaName == DAShared.ConnectionSettings.Schema)
                        {
                            // Moving a branch under one of its own nodes would make it its own
                            // ancestor, so that target throws.
                            if (nodeManager.RetrieveNodeIDs(sourceNodeId).Exists(n => Convert.ToInt32(n) == parentId))
                            {
                                throw new InvalidOperationException("Invalid paste. target node is inside the branch being moved.");
                            }

                            // On a clash the moved node gets a name from GetPasteNodeName for the
                            // new parent.
                            if (nodeManager.IsNodeNameExsits(nodeforPaste, Base_Classes.BLShared.UIModes.EditEntry))
                            {
                                nodeforPaste.NodeName = nodeManager.GetPasteNodeName(parentId, nodeforPaste.NodeName);
                            }

                            // The moved node is placed after the parent's existing children.
                            nodeforPaste.NodeOrder = nodeManager.GetNextOrderNumber(parentId);
                            nodeManager.UpdateNode(nodeforPaste);
                        }
                        else
                        {
                            // The copy is written and committed first; only then is the session
                            // switched to the source schema to delete the original branch.
                            TranferData();

                            string destinationSchema = DAShared.ConnectionSettings.Schema;
                            SysConfigBusinessLogic sysMgr = new SysConfigBusinessLogic();
                            sysMgr.SetSessionSchema(schemaName);
                            try
                            {
                                nodeManager.DeleteNode(sourceNodeId);
                            }
                            finally
                            {
                                // The destination schema is restored even if the delete throws, so
                                // later calls do not run against the source schema.
                                sysMgr.SetSessionSchema(destinationSchema);
                            }
                        }
                    }
                    else if (typeOfCopy == NodeBusinessLogic.CopyTypes.Copy)
                    {
                        // A copy writes new records whether or not the schema changed.
                        TranferData();
                    }
                }


            }
            catch (Exception x)
            {
                throw x;
            }
        }
        /// <summary>
        /// Data transfer method
        /// </summary>
        private void TranferData()
        {
            System.Data.IDbTransaction trans = null;
            try
            {
                // The transaction object is taken after BeginTransaction and handed to the save
                // steps that accept it.
                _Database.BeginTransaction();
                trans = _Database.CurrentTransaction;

                // Only the root is checked here; deeper tree nodes are checked one by one in
                // SaveTreeNode.
                if (nodeManager.IsNodeNameExsits(nodeforPaste, Base_Classes.BLShared.UIModes.NewEntry))
                {
                    nodeforPaste.NodeName = 
                        nodeManager.GetPasteNodeName(nodeforPaste.ParentID.Value, nodeforPaste.NodeName);
                }

                // Order matters: operators before SaveNode, because SaveMeasurements writes
                // measurements whose operator IDs SaveOperators has rewritten. SaveNode before
                // UpdateRelativeAlarms, SaveNavigationPoints and SavePeakComments, because it
                // fills refMeasurIds, nodeIds, measurIds and waveFileIds.
                SaveAlarms(alarms, trans);
                SaveOperators(trans);
                SaveNode(nodeforPaste, trans);
                UpdateRelativeAlarms(trans);
                SaveNavigationPoints();
                SavePeakComments();

                _Database.CommitTransaction();
            }
            catch (Exception x)
            {
                // Any failure rolls back and rethrows, so Paste's caller sees the error.
                _Database.RollBackTransaction();
                throw x;
            }
            finally
            {
                trans = null;
            }
        }

        /// <summary>
        /// Save specified node in the cache object
        /// </summary>
        /// <param name="node">Node to save</param>
        /// <param name="trans">Current transaction object</param>
        private void SaveNode(NodeBase node, System.Data.IDbTransaction trans)
        {
            // Depth-first: each tree node is saved before its children, so its new ID is in
            // nodeIds by the time the children's ParentIDs are rewritten.
            switch (node.TreeNodeType)
            {
                case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                    TreeNode tempTreeNode = node as TreeNode;

                    SaveIcons(tempTreeNode.NodeIcons, trans);
                    SaveNavigationImage(tempTreeNode.NavigationImage, trans);
                    SaveTreeNode(tempTreeNode, trans);
                    SaveEvents(tempTreeNode.Events, trans);

                    //save recursivly
                    for (int i = 0; i < tempTreeNode.ChildNodes.Count; i++)
                    {
                        // Example: a child with ParentID 10, where its parent was saved as 57,
                        // gets ParentID 57. A parent that got no new ID is missing from nodeIds,
                        // and the lookup throws.
                        tempTreeNode.ChildNodes[i].ParentID = nodeIds[tempTreeNode.ChildNodes[i].ParentID.Value];
                        SaveNode(tempTreeNode.ChildNodes[i], trans);
                    }
                    break;
                case NodeBusinessLogic.TreeNodeTypes.Category:
                    MeasurementNode tempMeasNode = node as MeasurementNode;
                    // The source category ID is kept because the cached measurements, references
                    // and cursors are filtered by it, while measurIds supplies the new ID.
                    int oldNodeId = node.NodeID.Value;

                    SaveMeasurementNode(tempMeasNode, trans);
                    SaveMeasurements(oldNodeId);
                    SaveMeasureRefs(oldNodeId);
                    SaveGraphCursors(oldNodeId);
                    break;

            }
        }

        /// <summary>
        /// Save specified icon images if not exits in the destination
        /// </summary>
        /// <param name="iconList">Icons to save</param>
        /// <param name="trans">Transaction object</param>
        private void SaveIcons(List<SysImage> iconList, System.Data.IDbTransaction trans)
        {
            for (int i = 0; i < iconList.Count; i++)
            {
                // Default images are not copied. An icon already copied for an earlier node is not
                // saved again; this node's entry just takes the mapped ID.
                if (iconList[i].ImageType != RentaZo.SystemImage.ImageBusinessLogic.ImageTypes.DefaultImages)
                {
                    if (iconIds.ContainsKey(iconList[i].ImageID.Value))
                    {
                        //this icon already saved in the dabase so skip it
                        iconList[i].ImageID = iconIds[iconList[i].ImageID.Value];
                    }
                    else
                    {
                        int oldImageId = iconList[i].ImageID.Value;

                        // Only a save that returns an ID is mapped; otherwise the same icon is
                        // tried again for the next node that uses it.
                        int? newImageId = iconManager.SaveImage(iconList[i], trans);
                        if (newImageId.HasValue)
                        {
                            iconIds.Add(oldImageId, newImageId.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save navigation image in the destination
        /// </summary>
        /// <param name="navImage">Navigation image</param>
        /// <param name="trans">Transaction object</param>
        private void SaveNavigationImage(SysImage navImage, System.Data.IDbTransaction trans)
        {
            // A node with no navigation image is skipped. An image shared by several nodes is
            // saved once and then reused through navImageIds.
            if (navImage != null )
            {
                if (navImageIds.ContainsKey(navImage.ImageID.Value))
                {
                    //this image already saved in the destination so skip it
                    navImage.ImageID = navImageIds[navImage.ImageID.Value];
                }
                else
                {
                    int oldNavImage = navImage.ImageID.Value;

                    int? newNavImgID = navImageManager.SaveImage(navImage, trans);
                    if (newNavImgID.HasValue)
                    {
                        navImageIds.Add(oldNavImage, newNavImgID.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Save tree node
        /// </summary>
        /// <param name="node">Tree node to save</param>
        /// <param name="trans">Transaction object</param>
        private void SaveTreeNode(TreeNode node, System.Data.IDbTransaction trans)
        {
            // The source ID is kept before saving so it can be paired with the new one in nodeIds.
            int oldNodeId = node.NodeID.Value;

            if (nodeManager.IsNodeNameExsits(node, Base_Classes.BLShared.UIModes.NewEntry))
            {
                node.NodeName = nodeManager.GetPasteNodeName(node.ParentID.Value, node.NodeName);
            }

            // Each copied node goes after the existing children of its already remapped parent.
            node.NodeOrder = nodeManager.GetNextOrderNumber(node.ParentID.Value);
            int? newNodeId = nodeManager.SaveTreeNodeAndRetrieveID(node, trans);
            if (newNodeId.HasValue)
            {
                nodeIds.Add(oldNodeId, newNodeId.Value);
            }
        }

        /// <summary>
        /// Save events
        /// </summary>
        /// <param name="eventList">List of events of a specific node</param>
        /// <param name="trans">Transaction object</param>
        private void SaveEvents(List<RentaZo.Event.Event> eventList, System.Data.IDbTransaction trans)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                // Only events whose NodeID is in nodeIds are written, with that NodeID replaced by
                // the new one; others are skipped.
                if (nodeIds.ContainsKey(eventList[i].NodeID.Value))
                {
                    eventList[i].NodeID = nodeIds[eventList[i].NodeID.Value];
                    eventManager.SaveEvent(eventList[i], trans);
                }
            }
        }

        /// <summary>
        /// Save alarms
        /// </summary>
        /// <param name="alarmList">List of alarms</param>
        /// <param name="trans">Transaction object</param>
        private void SaveAlarms(List<Alarm.Alarm> alarmList, System.Data.IDbTransaction trans)
        {
            // Alarms are copied only across schemas; in a same-schema copy the measurements keep
            // pointing at the existing alarms.
            if (schemaName != DAShared.ConnectionSettings.Schema)
            {
                for (int i = 0; i < alarmList.Count; i++)
                {
                    int oldAlarmId = alarmList[i].AlarmID.Value;
                    // Retrieve and save Alarms
                    alarmList[i].AlarmID = null;

                    if (alarmManager.IsAlarmNameExists(alarmList[i]))
                    {
                        // On a name clash a random number in parentheses is appended. If that
                        // exceeds 50 characters, the middle is cut: for a 60-character name diff
                        // is 10, so the first 18 characters, "-" and the last 28 characters give
                        // 47.
                        Random rnd = new Random();
                        string alarmName = alarmList[i].AlarmName + "(" + rnd.Next() + ")";
                        if (alarmName.Length > 50)
                        {
                            int diff = alarmName.Length - 50;
                            alarmName = alarmName.Substring(0, alarmName.Length / 2 - diff - 2) + "-" +
                                    alarmName.Substring(alarmName.Length / 2 + 2);
                        }
                        alarmList[i].AlarmName = alarmName;
                    }

                    // The alarm object in the list takes the new ID, or null if none came back.
                    int? newAlarmsId = alarmManager.SaveAndRetriveAlarmID(alarmList[i], trans);
                    alarmList[i].AlarmID = newAlarmsId;

                    if (newAlarmsId.HasValue)
                    {
                        // Only ReferenceValue alarms go to relativeAlarms, since their reference
                        // ID can be remapped only after SaveMeasureRefs has run.
                        alarmIds.Add(oldAlarmId, newAlarmsId.Value);

                        //Relative mode handling
                        if (alarmList[i].RelativeModeAlarm != null &&
                            alarmList[i].RelativeModeAlarm.Mode == AlarmBLogic.RelativeModes.ReferenceValue)
                        {
                            //add to relative collection for processing reference ids later
                            relativeAlarms.Add(alarmList[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save category node
        /// </summary>
        /// <param name="node">Node to save</param>
        /// <param name="trans">Transaction object</param>
        private void SaveMeasurementNode(MeasurementNode node, System.Data.IDbTransaction trans)
        {
            int oldNodeId = node.NodeID.Value;

            // Categories are placed last under their new parent and are not renamed here; a name
            // clash at the root was already refused by IsValidPaste.
            node.NodeOrder = nodeManager.GetNextOrderNumber(node.ParentID.Value);

            int? newNodeId = nodeManager.SaveCategoryAndRetrieveID(node, trans);
            if (newNodeId.HasValue)
            {
                measurIds.Add(oldNodeId, newNodeId.Value);
            }
        }

        /// <summary>
        /// Save measurement
        /// </summary>
        /// <param name="nodeid">Source database nodeid of measurement category</param>
        private void SaveMeasurements(int nodeid)
        {
            //used local object to obtain mappings inside categories
            List<MeasurementBase> tempMeasList = measurList.FindAll(n => n.CategoryID == nodeid);
            // The new category ID from SaveMeasurementNode, which runs just before, is needed
            // here; a category that failed to save has no entry and the lookup throws.
            MeasBLogic measManager = new MeasBLogic(measurIds[nodeid]);

            for (int i = 0; i < tempMeasList.Count; i++)
            {
                int oldMeasId = tempMeasList[i].MeasurementID.Value;
                int? oldWaveID = null;
                int? newWaveID = null;

                // The old wave file ID is read before saving, because the saved measurement's wave
                // file is fetched afterwards under the new measurement ID.
                if (tempMeasList[i].Sensor.IsExtended)
                {
                    if (tempMeasList[i] is ExtendedMeasurement)
                    {
                        ExtendedMeasurement tmpExtMeas = tempMeasList[i] as ExtendedMeasurement;
                        if (tmpExtMeas.AttachedWaveFile != null)
                        {
                            oldWaveID = tmpExtMeas.AttachedWaveFile.WaveFileID;
                        }
                    }
                    else if (tempMeasList[i] is AcceleroDynamicMeasurement)
                    {
                        AcceleroDynamicMeasurement atmpExtMeas = tempMeasList[i] as AcceleroDynamicMeasurement;
                        if (atmpExtMeas.AttachedWaveFile != null)
                        {
                            oldWaveID = atmpExtMeas.AttachedWaveFile.WaveFileID;
                        }
                    }
                }

                // The measurement is moved into the new category before it is saved.
                tempMeasList[i].CategoryID = measurIds[nodeid];
                int? newMeasId = measManager.SaveMeasurementAndRetrieveLastID(tempMeasList[i], true);
                if (newMeasId.HasValue)
                {
                    // Stored under the category-qualified key, such as "12-345", for
                    // SaveMeasureRefs and SaveGraphCursors.
                    measurDataIds.Add(nodeid.ToString() + "-" + oldMeasId.ToString(), newMeasId.Value);

                    if (tempMeasList[i].Sensor.IsExtended)
                    {
                        WaveFile wf = measManager.RetrieveMeasurementWaveFile(newMeasId.Value, false);
                        if (wf != null)
                        {
                            newWaveID = wf.WaveFileID;
                        }
                    }

                    // A wave file is mapped only when both the old and new IDs are known; peak
                    // comments of unmapped files are skipped later.
                    if(oldWaveID.HasValue && newWaveID.HasValue)
                        waveFileIds.Add(oldWaveID.Value, newWaveID.Value); //mapping ids
                }
            }
        }

        /// <summary>
        /// Save opretors
        /// </summary>
        /// <param name="trans">Transaction object</param>
        private void SaveOperators(System.Data.IDbTransaction trans)
        {
            // One flag per measurement stops a measurement from being moved twice. If operator A
            // with ID 3 matches destination ID 5, its measurements become 5; without the flag, a
            // later operator B whose source ID is 5 would take them too.
            bool[] remapped = new bool[measurList.Count];
            for (int i = 0; i < operators.Count; i++)
            {
                // The default operator is not copied or looked up, so measurements that use it
                // keep its ID.
                if (operators[i].OperatorName != Base_Classes.BLShared.DefaultOperatorName)
                {
                    // Looked up by name in the active, destination schema; a match is reused
                    // instead of adding a duplicate.
                    Operator.Operator checkExist = operatorManager.RetrieveOperator(operators[i].OperatorName);
                    if (checkExist != null)
                    {
                        //same operator name found
                        int? oldID = checkExist.OperatorID;
                        int? currID = operators[i].OperatorID;
                        if (oldID != currID)
                        {
                            //change reference operatorids in measurement collection
                            for (int j = 0; j < measurList.Count; j++)
                            {
                                if (!remapped[j] && measurList[j].Operator != null &&
                                    measurList[j].Operator.OperatorID == operators[i].OperatorID)
                                {
                                    remapped[j] = true;
                                    measurList[j].Operator.OperatorID = checkExist.OperatorID;
                                }
                            }
                        }

                        // The entry is replaced by the existing destination operator.
                        operators[i] = checkExist;
                    }
                    else
                    {
                        // With no match by name, the operator is saved under the destination root
                        // and its measurements are pointed at the new ID.
                        int? newOpID = operatorManager.SaveOperatorAndGetId(destinationDbId, operators[i], trans);

                        if (newOpID.HasValue)
                        {
                            //change reference operatorids in measurement collection
                            for (int j = 0; j < measurList.Count; j++)
                            {
                                if (!remapped[j] && measurList[j].Operator != null &&
                                    measurList[j].Operator.OperatorID == operators[i].OperatorID)
                                {
                                    remapped[j] = true;
                                    measurList[j].Operator.OperatorID = newOpID;
                                }
                            }

                            // The entry is replaced by the operator as stored in the destination.
                            operators[i] = operatorManager.RetrieveOperator(newOpID.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save measurement references
        /// </summary>
        /// <param name="nodeid">Source database measurement category node ID</param>
        private void SaveMeasureRefs(int nodeid)
        {
            // Only references of the category that was just saved are handled, and a category with
            // none skips creating a manager.
            List<MeasureRef> tempMeasReference = measurRefs.FindAll(n => n.MeasureNodeId == nodeid);
            if (tempMeasReference.Count > 0)
            {
                MeasBLogic measManager = new MeasBLogic(measurIds[nodeid]);

                for (int i = 0; i < tempMeasReference.Count; i++)
                {
                    // A reference is reattached only if its measurement was copied; refMeasurIds
                    // then maps the old RefId to the new one for UpdateRelativeAlarms.
                    if (measurDataIds.ContainsKey(nodeid.ToString() + "-" + tempMeasReference[i].MeasureId.ToString()))
                    {
                        int measureId = measurDataIds[nodeid.ToString() + "-" + tempMeasReference[i].MeasureId.ToString()];
                        int? refid = measManager.AttachAndSaveMeasurementReference(measureId, tempMeasReference[i].SoftId);
                        if (refid.HasValue)
                        {
                            refMeasurIds.Add(tempMeasReference[i].RefId, refid.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save graph cursors
        /// </summary>
        /// <param name="nodeid">Source databse measurement category node ID</param>
        private void SaveGraphCursors(int nodeid)
        {
            // A cursor is saved only when both its category and its measurement have new IDs;
            // otherwise it is skipped.
            List<GraphCursor> currentGraphCursors = graphCursors.FindAll(n => n.NodeID == nodeid);

            for (int i = 0; i < currentGraphCursors.Count; i++)
            {
                int? currentNodeId = null;
                int? currentMeasId = null;

                if (measurIds.ContainsKey(nodeid))
                {
                    currentNodeId = measurIds[nodeid];
                }
                if (measurDataIds.ContainsKey(nodeid.ToString() + "-" + 
                    currentGraphCursors[i].MeasurementID.ToString()))
                {
                    currentMeasId = measurDataIds[nodeid.ToString() + "-" + 
                        currentGraphCursors[i].MeasurementID.ToString()];
                }

                if (currentNodeId.HasValue && currentMeasId.HasValue)
                {
                    currentGraphCursors[i].MeasurementID = currentMeasId;
                    currentGraphCursors[i].NodeID = currentNodeId;

                    domainGraphManager.AttachAndSaveGraphCursor(currentGraphCursors[i]);
                }   
            }
        }

        /// <summary>
        /// Method to update reference measurement Ids in a alarm object
        /// </summary>
        /// <param name="trans">Transaction object</param>
        private void UpdateRelativeAlarms(System.Data.IDbTransaction trans)
        {
            // Runs after SaveNode, so refMeasurIds holds every copied reference. A relative alarm
            // whose reference is absent or was not copied keeps its old reference ID and is not
            // updated.
            for (int i = 0; i < relativeAlarms.Count; i++)
            {
                if (relativeAlarms[i].RelativeModeAlarm.Reference != null)
                {
                    if (refMeasurIds.ContainsKey(relativeAlarms[i].RelativeModeAlarm.Reference.ReferenceID.Value))
                    {
                        relativeAlarms[i].RelativeModeAlarm.Reference.ReferenceID =
                            refMeasurIds[relativeAlarms[i].RelativeModeAlarm.Reference.ReferenceID.Value];

                        alarmManager.UpdateAlarm(relativeAlarms[i], trans);
                    }
                }
            }
        }

        /// <summary>
        /// Save navigation points
        /// </summary>
        private void SaveNavigationPoints()
        {
            // A point is written only if its NodeID is a copied tree node and its LinkedNodeID is
            // a copied tree node or category; points that link outside the branch are dropped.
            for (int i = 0; i < navPoints.Count; i++)
            {
                Persistency.Model.NaviPoint temp = navPoints[i] as Persistency.Model.NaviPoint;
                if (temp != null)
                {
                    int? dbLinkedNodedId = null;
                    int? dbNodeId = null;

                    // Linked nodes are looked up first among tree nodes and then among categories,
                    // since the two maps are kept apart.
                    if (nodeIds.ContainsKey(temp.LinkedNodeID.Value))
                    {
                        dbLinkedNodedId = nodeIds[temp.LinkedNodeID.Value];
                    }
                    else if (measurIds.ContainsKey(temp.LinkedNodeID.Value))
                    {
                        dbLinkedNodedId = measurIds[temp.LinkedNodeID.Value];
                    }

                    if (nodeIds.ContainsKey(temp.NodeID.Value))
                    {
                        dbNodeId = nodeIds[temp.NodeID.Value];
                    }

                    if ((dbLinkedNodedId != null) && (dbNodeId != null))
                    {
                        // The point is written with both node IDs taken from the new copies.
                        temp.m_guid = Guid.Empty;
                        temp.NodeID = dbNodeId.Value;
                        temp.LinkedNodeID = dbLinkedNodedId.Value;

                        PersistenceFacade.GetInstance.Set(temp);
                    }

                }
            }
        }

        /// <summary>
        /// Save peak comments
        /// </summary>
        private void SavePeakComments()
        {
            // Each comment is written against the new wave file from waveFileIds; comments whose
            // wave file was not mapped are skipped.
            for (int i = 0; i < peakComments.Count; i++)
            {
                if (waveFileIds.ContainsKey(peakComments[i].WaveID.Value))
                {
                    int newWaveId = waveFileIds[peakComments[i].WaveID.Value]; 

                    domainGraphManager.SavePeakComment(newWaveId, peakComments[i].PeakXCordinate.Value,
                       peakComments[i].PeakYCordinate.Value, peakComments[i].CommentXCordinate.Value,
                       peakComments[i].CommentYCordinate.Value, peakComments[i].CommentText,
                       peakComments[i].SpecialFFTFunction.Value);
                }
            }
        }
        #endregion
    }
}
