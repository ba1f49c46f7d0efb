/*
 * Reads the node tree from the database: it finds which kind of node an id is (database, tree node
 * or measurement category), lists the child tree nodes and child categories of a parent in
 * node_order, and fills each category with its detail row, sensor, attached alarms and alarm
 * level. Each method has two paths. SQLite runs hand-built SQL through ExecuteReader and the
 * shared _sSQL field, and every other database type goes through the persistence facade. In the
 * SQLite list methods the reader is closed before the per-row follow-up loads run. Those loads set
 * _sSQL and open readers of their own, so they start only after the list query is finished. The
 * GetAllCategories overloads use GetNode to load the root and then collect categories below it.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RentaZo.Node
{
    public partial class NodeDataAccess : RentaZo.Database.DataAccess
    {
        /// <summary>
        /// Loads the tbl_mast_categorydetail row for one category node and returns null when there
        /// is none. The columns it selects depend on the database type and, for SQLite, on the
        /// schema version in PcInformationFromDeviceDB. Columns that are NULL or empty leave the
        /// default value of their property.
        /// </summary>
        private CategoryDetail GetCategoryDetail(int CategoryID)
        {
            IDataReader data = null;
            CategoryDetail categoryDetail = null;
            // Created up front but used only after the reader is closed, to attach the sensor that
            // matches soft_id.
            Sensor.SensorBusinessLogic sensorManager = new Sensor.SensorBusinessLogic();
            // Stays empty when no row is found. In that case categoryDetail is also null, so no
            // sensor lookup uses it.
            string sensorID = string.Empty;

            // SQLite stores a single filter column and a single mixer column, and the connected
            // device type decides which mk property receives them. Other databases keep the mk1
            // and mk2 values in separate columns.
            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                // Older SQLite schemas have only the four base columns. When the device
                // information is known and SQLiteVersion is below 7, only those are selected.
                // Example: version 6 selects 4 columns, while version 7 or a null
                // PcInformationFromDeviceDB selects all 9.
                if (RentaZo.Base_Classes.BLShared.PcInformationFromDeviceDB != null && RentaZo.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion < 7)
                {
                    // CategoryID is an int, so the formatted SQL contains only its digits.
                    _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id from tbl_mast_categorydetail where node_id={0};", CategoryID);
                }
                else
                {
                    _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate from tbl_mast_categorydetail where node_id={0};", CategoryID);
                }

                try
                {
                    data = ExecuteReader(_sSQL, true); 
                    // Only the first row is used. Any further rows with the same node_id are
                    // ignored.
                    if (data.Read())
                    {
                        categoryDetail = new CategoryDetail();
                        categoryDetail.CategoryID = CategoryID;
                        categoryDetail.DetailID = Convert.ToInt32(data["det_id"].ToString());

                        // DBNull.ToString() yields an empty string, so this test treats NULL and
                        // empty alike. intervel_type is read only inside this block, so a row with
                        // a non-empty cat_intervel must also have a numeric intervel_type or the
                        // conversion throws.
                        if (data["cat_intervel"].ToString() != string.Empty)
                        {
                            categoryDetail.CategoryIntervel = Convert.ToInt32(data["cat_intervel"].ToString());
                            categoryDetail.IntervelType = (NodeBusinessLogic.CategoryIntervels)Convert.ToInt32(data["intervel_type"].ToString());
                        }

                        // An empty soft_id is logged as an error but does not stop the load. The
                        // empty id is still passed to RetrieveSensor later.
                        sensorID = data["soft_id"].ToString();
                        if (data["soft_id"].ToString() == string.Empty)
                        {
                            Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: No soft_id for node " + CategoryID, Log.Level.Error);
                        }

                        // This repeats the version test that chose the query, inverted, so the
                        // extended columns are read only when they were selected. Asking the
                        // reader for a column missing from the result would fail.
                        if (RentaZo.Base_Classes.BLShared.PcInformationFromDeviceDB == null || RentaZo.Base_Classes.BLShared.PcInformationFromDeviceDB.SQLiteVersion >= 7)
                        {
                            if (data["emissivity"].ToString() != string.Empty)
                            {
                                categoryDetail.Emissivity = Convert.ToDouble(data["emissivity"].ToString());
                            }

                            // The single filter value is assigned by device type. Example: on an
                            // mk2 device, a filter of 3 sets Filter_mk2 = 3 and leaves Filter_mk1
                            // at its default. For any other device type the value is dropped.
                            if (data["filter"].ToString() != string.Empty)
                            {
                                if (RentaZo.Base_Classes.BLShared.DeviceTypeConnected == RentaZo.Base_Classes.BLShared.DeviceType.GARRALIA270_mk1)
                                {
                                    categoryDetail.Filter_mk1 = Convert.ToInt32(data["filter"].ToString());
                                }
                                else if (RentaZo.Base_Classes.BLShared.DeviceTypeConnected == RentaZo.Base_Classes.BLShared.DeviceType.GARRALIA270_mk2)
                                {
                                    categoryDetail.Filter_mk2 = Convert.ToInt32(data["filter"].ToString());
                                }
                            }

                            // Mixer follows the same device-type split as filter, and the value is
                            // likewise dropped for other device types.
                            if (data["mixer"].ToString() != string.Empty)
                            {
                                if (RentaZo.Base_Classes.BLShared.DeviceTypeConnected == RentaZo.Base_Classes.BLShared.DeviceType.GARRALIA270_mk1)
                                {
                                    categoryDetail.Mixer_mk1 = Convert.ToInt32(data["mixer"].ToString());
                                }
                                else if (RentaZo.Base_Classes.BLShared.DeviceTypeConnected == RentaZo.Base_Classes.BLShared.DeviceType.GARRALIA270_mk2)
                                {
                                    categoryDetail.Mixer_mk2 = Convert.ToInt32(data["mixer"].ToString());
                                }
                            }

                            if (data["recordtime"].ToString() != string.Empty)
                            {
                                categoryDetail.Recordtime = Convert.ToInt32(data["recordtime"].ToString());
                            }

                            if (data["samplerate"].ToString() != string.Empty)
                            {
                                categoryDetail.Samplerate = Convert.ToInt32(data["samplerate"].ToString());
                            }
                        }
                    }
                    // Closed before RetrieveSensor runs, so no reader from this method is open
                    // during the sensor lookup. The finally block also closes it on the error
                    // path.
                    data.Close();

                    // get measurement categories sensor informations
                    if (categoryDetail != null)
                    {
                        // The sensor is attached only when a row was found, and a null result is
                        // returned without a sensor call.
                        categoryDetail.CategorySensor = sensorManager.RetrieveSensor(sensorID);
                    }

                    return categoryDetail;
                }
                catch (Exception e)
                {
                    // The error is logged with the method name, then the same exception object is
                    // thrown again to the caller.
                    Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: " + e.Message, Log.Level.Error);
                    throw e;
                }
                finally
                {
                    if (data != null)
                    {
                        data.Close();
                    }
                }
            }
            else
            {
                // Non-SQLite schemas always carry the full column set, so no version check is
                // needed. mk1 and mk2 values come from their own columns.
                _sSQL = string.Format("select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate from tbl_mast_categorydetail where node_id={0};", CategoryID);

                try
                {
                    // Same single-row read as the SQLite path. Later rows for the node are
                    // ignored.
                    data = ExecuteReader(_sSQL, true);
                    if (data.Read())
                    {
                        categoryDetail = new CategoryDetail();
                        categoryDetail.CategoryID = CategoryID;
                        categoryDetail.DetailID = Convert.ToInt32(data["det_id"].ToString());

                        if (data["cat_intervel"].ToString() != string.Empty)
                        {
                            categoryDetail.CategoryIntervel = Convert.ToInt32(data["cat_intervel"].ToString());
                            categoryDetail.IntervelType = (NodeBusinessLogic.CategoryIntervels)Convert.ToInt32(data["intervel_type"].ToString());
                        }

                        sensorID = data["soft_id"].ToString();
                        if (data["soft_id"].ToString() == string.Empty)
                        {
                            Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: No soft_id for node " + CategoryID, Log.Level.Error);
                        }

                        if (data["emissivity"].ToString() != string.Empty)
                        {
                            categoryDetail.Emissivity = Convert.ToDouble(data["emissivity"].ToString());
                        }

                        // Here each mk column is filled on its own, whatever device type is
                        // connected. A row can therefore set both Filter_mk1 and Filter_mk2.
                        if (data["filter_mk1"].ToString() != string.Empty)
                        {
                            categoryDetail.Filter_mk1 = Convert.ToInt32(data["filter_mk1"].ToString());
                        }

                        if (data["mixer_mk1"].ToString() != string.Empty)
                        {
                            categoryDetail.Mixer_mk1 = Convert.ToInt32(data["mixer_mk1"].ToString());
                        }

                        if (data["filter_mk2"].ToString() != string.Empty)
                        {
                            categoryDetail.Filter_mk2 = Convert.ToInt32(data["filter_mk2"].ToString());
                        }

                        if (data["mixer_mk2"].ToString() != string.Empty)
                        {
                            categoryDetail.Mixer_mk2 = Convert.ToInt32(data["mixer_mk2"].ToString());
                        }

                        if (data["recordtime"].ToString() != string.Empty)
                        {
                            categoryDetail.Recordtime = Convert.ToInt32(data["recordtime"].ToString());
                        }

                        if (data["samplerate"].ToString() != string.Empty)
                        {
                            categoryDetail.Samplerate = Convert.ToInt32(data["samplerate"].ToString());
                        }
                    }
                    // Closed before the sensor lookup, as in the SQLite path.
                    data.Close();

                    // get measurement categories sensor informations
                    if (categoryDetail != null)
                    {
                        // RetrieveSensor receives the soft_id text as read, which is empty when
                        // the column was empty.
                        categoryDetail.CategorySensor = sensorManager.RetrieveSensor(sensorID);
                    }

                    return categoryDetail;
                }
                catch (Exception e)
                {
                    Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: " + e.Message, Log.Level.Error);
                    throw e;
                }
                finally
                {
                    if (data != null)
                    {
                        data.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the id in a one-element array and delegates to the array overload, so single
        /// lookups also use the static alarm cache. Example: 12 becomes {"12"}. The array overload
        /// already wraps its own errors, so they are wrapped again here under this method's name
        /// and keep only the message.
        /// </summary>
        public List<Alarm.Alarm> GetAttachedAlarms(int CategoryID)
        {
            try
            {
                // ToString on an int yields digits only, which the array overload parses back
                // without loss.
                string[] category = new string[1] { CategoryID.ToString() };
                return GetAttachedAlarms(category);
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "GetAttachedAlarms(int CategoryID)");
            }
        }

        /// <summary>
        /// Returns the alarms attached to one node, fetched through RetrieveAlarms with the
        /// WithAlarmLevel flag passed on. Unlike the array overload, it does not consult or fill
        /// the static alarm cache. It also does not apply distinct, so a duplicated link row
        /// repeats its id in the request.
        /// </summary>
        private List<Alarm.Alarm> GetAttachedAlarms(int CategoryID, bool WithAlarmLevel)
        {
            Alarm.AlarmBusinessLogic alarmManager = new Alarm.AlarmBusinessLogic();
            IDataReader data = null;
            List<Alarm.Alarm> alarmList = new List<Alarm.Alarm>(); // empty alarm list.
            List<string> alarmID = new List<string>();

            // CategoryID is an int, so only digits enter the SQL text.
            _sSQL = string.Format("select ah_id from tbl_mast_alarminnode where node_id={0};", CategoryID);
            try
            {
                data = ExecuteReader(_sSQL);
                while (data.Read())
                {
                    // Every linked ah_id is collected as text before any alarm is loaded, so the
                    // reader can be closed first.
                    alarmID.Add(data["ah_id"].ToString());
                }
                data.Close();

                // With no attached alarms, RetrieveAlarms is not called and the empty list from
                // the start is returned.
                if (alarmID.Count > 0)
                {
                    alarmList = alarmManager.RetrieveAlarms(alarmID.ToArray(), WithAlarmLevel);
                }

                return alarmList;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (data != null)
                {
                    data.Close();
                }
            } 
        }

        /// <summary>
        /// Returns the distinct alarms attached to any of the given nodes. Alarms already held by
        /// AlarmBusinessLogic come from that store. The rest are loaded in one batch and added to
        /// the store, so the next call finds them. Order: cached alarms in query order, then the
        /// new ones. Example: ids 3 (cached), 5 (not cached) and 8 (cached) give [3, 8, 5].
        /// </summary>
        public List<Alarm.Alarm> GetAttachedAlarms(string[] CategoryIDs)
        {
            Alarm.AlarmBusinessLogic alarmManager = new Alarm.AlarmBusinessLogic();
            IDataReader data = null;
            List<Alarm.Alarm> alarmList = new List<Alarm.Alarm>(); // empty alarm list.
            List<string> newAlarmIDs = new List<string>();

            try
            {
                // Each id is parsed to an integer and printed back, so only numbers reach the SQL
                // text. Example: {"7", " 12"} gives "node_id in (7,12)". A non-numeric id or a
                // null array throws before the query and is reported as GARRALIAException. A null
                // entry becomes 0. With distinct, an alarm attached to several of the nodes is
                // listed once.
                _sSQL = string.Format("select distinct ah_id from tbl_mast_alarminnode where node_id in ({0});", string.Join(",", Array.ConvertAll(CategoryIDs, id => Convert.ToInt32(id).ToString())));
                data = ExecuteReader(_sSQL);
                while (data.Read())
                {
                    // FindAlarm looks up the alarm by its numeric id in the shared store. A null
                    // result means the alarm must be loaded.
                    Alarm.Alarm stockAlarm = Alarm.AlarmBusinessLogic.FindAlarm(Convert.ToInt32(data["ah_id"].ToString()));
                    if (stockAlarm == null)
                    {
                        newAlarmIDs.Add(data["ah_id"].ToString());
                    }
                    else
                    {
                        alarmList.Add(stockAlarm);
                    }
                }
                // Closed before RetrieveAlarms, which runs its own database work.
                data.Close();

                if (newAlarmIDs.Count > 0)
                {
                    // One call loads every uncached alarm, rather than one call per id.
                    List<Alarm.Alarm> newAlarms = alarmManager.RetrieveAlarms(newAlarmIDs.ToArray());
                    // Added to the shared store before they are returned, so later calls for any
                    // node linked to these alarms take the cached branch.
                    Alarm.AlarmBusinessLogic.AddAlarms(newAlarms);
                    alarmList.AddRange(newAlarms);
                }

                return alarmList;
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "GetAttachedAlarms(string[] CategoryIDs)");
            }
            finally
            {
                if (data != null)
                {
                    data.Close();
                }
            } 
        }

        /// <summary>
        /// Returns the direct children of Parent_ID whose node_key marks them as tree nodes, in
        /// node_order. Each child carries its node icons, navigation image and events. An id with
        /// no such children gives an empty list.
        /// </summary>
        public List<TreeNode> GetSubTreeNodes(int Parent_ID)
        {
            IDataReader data = null;
            List<TreeNode> treeNodes = new List<TreeNode>(); // empty treenode to hold result set.
            // One event manager serves the event lookups of every child.
            Event.EventBusinessLogic evMgr = new RentaZo.Event.EventBusinessLogic();

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                // GetHashCode on an int-backed enum value returns that integer. node_key is
                // therefore compared with the same numeric type code that GetNode casts back to
                // TreeNodeTypes.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, NodeBusinessLogic.TreeNodeTypes.TreeNode.GetHashCode());
                try
                {
                    data = ExecuteReader(_sSQL);
                    while (data.Read())
                    {
                        TreeNode treeNode = new TreeNode();
                        treeNode.NodeID = Convert.ToInt32(data["node_id"].ToString());
                        treeNode.NodeName = data["node_name"].ToString();
                        if (_Database.DbType != RentaZo.Database.DAShared.DbTypes.SQLite)
                        {
                            treeNode.NodeName170 = data["node_name_170"].ToString();    
                        }
                        treeNode.ParentID = Convert.ToInt32(data["node_parentid"].ToString());
                        treeNode.NodeOrder = Convert.ToInt32(data["node_order"].ToString());
                        treeNodes.Add(treeNode);
                    }
                    // The list is complete before the per-node image and event queries start, so
                    // those queries never run while this reader is open.
                    data.Close();

                    // retrieve other tree node information
                    for (int i = 0; i < treeNodes.Count; i++)
                    {
                        // The three follow-up loads run once for each child, so a parent with n
                        // children costs 3n further lookups.
                        treeNodes[i].NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode((int)treeNodes[i].NodeID);
                        treeNodes[i].NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode((int)treeNodes[i].NodeID);
                        treeNodes[i].Events = evMgr.RetrieveEvents((int)treeNodes[i].NodeID);
                    }

                    return treeNodes;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (data != null)
                    {
                        data.Close();
                    }
                }
            }
            else
            {
                List<object> list;

                try
                {
                    // Queries by example: a TreeNode with only ParentID set selects the children,
                    // sorted by node_order. className selects the mapping, and each result is cast
                    // to TreeNode.
                    list = Persistency.DAL.PersistenceFacade.GetInstance.Get(new TreeNode() { ParentID = Parent_ID }, null, new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_order), TreeNode.className);
                    for (int c = 0; c < list.Count; c++)
                    {
                        ((TreeNode)list[c]).NodeIcons = _ImageManager.RetrieveNodeImagesAttachWithNode((int)((TreeNode)list[c]).NodeID);
                        ((TreeNode)list[c]).NavigationImage = _ImageManager.RetrieveNavigationImageAttachWithNode((int)((TreeNode)list[c]).NodeID);
                        ((TreeNode)list[c]).Events = evMgr.RetrieveEvents((int)((TreeNode)list[c]).NodeID);
                        // Children are enriched the same way as on the SQLite path before they are
                        // added, so both paths return fully filled nodes.
                        treeNodes.Add((TreeNode)list[c]);
                    }

                    return treeNodes;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns the direct child category nodes of Parent_ID in node_order. Each one gets its
        /// detail row, its attached alarms through the cached array overload, and an alarm level,
        /// and is logged at verbose level.
        /// </summary>
        public List<MeasurementNode> GetSubCategories(int Parent_ID)
        {
            IDataReader data = null;
            List<MeasurementNode> categories = new List<MeasurementNode>(); // empty treenode to hold result set.

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                // The query is the same as in GetSubTreeNodes except that node_key is the Category
                // type code.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
                try
                {
                    data = ExecuteReader(_sSQL);
                    while (data.Read())
                    {
                        MeasurementNode categoryNode = new MeasurementNode();
                        categoryNode.NodeID = Convert.ToInt32(data["node_id"].ToString());
                        categoryNode.NodeName = data["node_name"].ToString();
                        if (_Database.DbType != RentaZo.Database.DAShared.DbTypes.SQLite)
                        {
                            categoryNode.NodeName170 = data["node_name_170"].ToString(); 
                        }
                        categoryNode.ParentID = Convert.ToInt32(data["node_parentid"].ToString());
                        categoryNode.NodeOrder = Convert.ToInt32(data["node_order"].ToString());
                        categories.Add(categoryNode);
                    }
                    // Closed before the per-category loads, which all set _sSQL and open readers
                    // of their own.
                    data.Close();

                    // retrieve other tree node information
                    for (int i = 0; i < categories.Count; i++)
                    {
                        // GetCategoryDetail may return null when a category has no detail row.
                        // That null is stored as is.
                        categories[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(categories[i].NodeID));
                        categories[i].AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(categories[i].NodeID));
                        // GetAlarmLevel is given the node only after its detail and attached
                        // alarms have been set on it.
                        categories[i].AlarmLevel = GetAlarmLevel(categories[i]);
                        // Verbose log of each loaded category with its database type and ToString
                        // output.
                        Log.Instance.LogMsg("measurement node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + categories[i].ToString(), Log.Level.Verbose);
                    }

                    return categories;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (data != null)
                    {
                        data.Close();
                    }
                }
            }
            else
            {
                List<object> list;

                try
                {
                    // The example MeasurementNode carries only ParentID, so all child categories
                    // are matched and returned in node_order.
                    list = Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode() { ParentID = Parent_ID }, new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_order), MeasurementNode.className);
                    for (int c = 0; c < list.Count; c++)
                    {
                        ((MeasurementNode)list[c]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)list[c]).NodeID));
                        ((MeasurementNode)list[c]).AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(((MeasurementNode)list[c]).NodeID));
                        ((MeasurementNode)list[c]).AlarmLevel = GetAlarmLevel((MeasurementNode)list[c]);
                        // Same verbose log as the SQLite path, so both back ends trace each
                        // category alike.
                        Log.Instance.LogMsg("measurement node read from DB - " + _Database.DbType.ToString() + "\n\rInfo - " + ((MeasurementNode)list[c]).ToString(), Log.Level.Verbose);
                        categories.Add((MeasurementNode)list[c]);
                    }

                    return categories;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// extended version to have AlarmLevel included.
        /// </summary>
        /// <param name="Parent_ID"></param>
        /// <returns></returns>
        private List<MeasurementNode> GetSubCategories(int Parent_ID, bool WithAlarmLevel)
        {
            // Same as the public overload, except that attached alarms and alarm level are loaded
            // only when WithAlarmLevel is true, and nothing is logged. When the flag is false,
            // those two properties keep whatever value a new MeasurementNode or the facade gives
            // them.
            IDataReader data = null;
            List<MeasurementNode> categories = new List<MeasurementNode>(); // empty treenode to hold result set.

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
                try
                {
                    data = ExecuteReader(_sSQL);
                    while (data.Read())
                    {
                        MeasurementNode categoryNode = new MeasurementNode();
                        categoryNode.NodeID = Convert.ToInt32(data["node_id"].ToString());
                        categoryNode.NodeName = data["node_name"].ToString();
                        if (_Database.DbType != RentaZo.Database.DAShared.DbTypes.SQLite)
                        {
                            categoryNode.NodeName170 = data["node_name_170"].ToString();    
                        }
                        categoryNode.ParentID = Convert.ToInt32(data["node_parentid"].ToString());
                        categoryNode.NodeOrder = Convert.ToInt32(data["node_order"].ToString());
                        categories.Add(categoryNode);
                    }
                    data.Close();

                    // retrieve other tree node information
                    for (int i = 0; i < categories.Count; i++)
                    {
                        // The detail row is loaded for every category whatever the flag is.
                        categories[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(categories[i].NodeID));
                        // Skipping this block saves one alarm query and one level calculation per
                        // category.
                        if (WithAlarmLevel)
                        {
                            categories[i].AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(categories[i].NodeID));
                            categories[i].AlarmLevel = GetAlarmLevel(categories[i]);
                        }
                    }

                    return categories;
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (data != null)
                    {
                        data.Close();
                    }
                }
            }
            else
            {
                List<object> list;

                try
                {
                    // The facade query matches the public overload, and only the follow-up loads
                    // depend on the flag.
                    list = Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode() { ParentID = Parent_ID }, new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_order), MeasurementNode.className);
                    for (int c = 0; c < list.Count; c++)
                    {
                        ((MeasurementNode)list[c]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)list[c]).NodeID));
                        if (WithAlarmLevel)
                        {
                            ((MeasurementNode)list[c]).AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(((MeasurementNode)list[c]).NodeID));
                            ((MeasurementNode)list[c]).AlarmLevel = GetAlarmLevel((MeasurementNode)list[c]);
                        }
                        categories.Add((MeasurementNode)list[c]);
                    }

                    return categories;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// for report, user selects for which sensor(s) he wants the categories listed
        /// </summary>
        /// <param name="Parent_ID"></param>
        /// <param name="SoftIDs"></param>
        /// <returns></returns>
        private List<MeasurementNode> GetSubCategories(int ParentID, System.Collections.Generic.List<string> SoftIDs, bool WithAlarms)
        {
            // Like the other overloads, but it keeps only the child categories whose detail row
            // has a soft_id in SoftIDs, joined through tbl_mast_categorydetail. Alarms and level
            // are loaded only when WithAlarms is true. A category without a detail row cannot
            // match the join.
            IDataReader data = null;
            List<MeasurementNode> categories = new List<MeasurementNode>(); // empty treenode to hold result set.
            // Each single quote is doubled so every id stays inside its quoted SQL literal.
            // Example: {"A1", "O'X"} becomes 'A1','O''X'. string.Join writes a null entry as
            // empty, giving ''. An empty SoftIDs list gives in (''), which matches only an empty
            // soft_id.
            string[] escapedSoftIDs = SoftIDs.ConvertAll(id => id == null ? null : id.Replace("'", "''")).ToArray();

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                // The SQLite query has no active filter and does not select node_name_170.
                _sSQL = string.Format("select a.node_id, a.node_name, a.node_parentid, a.node_order from tbl_mast_nodes a,tbl_mast_categorydetail b where a.node_id=b.node_id and a.node_parentid={0} and a.node_key={1} and b.soft_id in ({2}) order by node_order;", ParentID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode(), "'" + string.Join("','", escapedSoftIDs) + "'");
            }
            else
            {
                // Non-SQLite rows must also have active=true and return node_name_170. Both back
                // ends use plain SQL here, not the facade.
                _sSQL = string.Format("select a.node_id, a.node_name, a.node_name_170, a.node_parentid, a.node_order from tbl_mast_nodes a,tbl_mast_categorydetail b where a.active=true and a.node_id=b.node_id and a.node_parentid={0} and a.node_key={1} and b.soft_id in ({2}) order by node_order;", ParentID, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode(), "'" + string.Join("','", escapedSoftIDs) + "'");
            }
            try
            {
                data = ExecuteReader(_sSQL);
                while (data.Read())
                {
                    MeasurementNode categoryNode = new MeasurementNode();
                    categoryNode.NodeID = Convert.ToInt32(data["node_id"].ToString());
                    categoryNode.NodeName = data["node_name"].ToString();
                    if (_Database.DbType != RentaZo.Database.DAShared.DbTypes.SQLite)
                    {
                        categoryNode.NodeName170 = data["node_name_170"].ToString();    
                    }
                    categoryNode.ParentID = Convert.ToInt32(data["node_parentid"].ToString());
                    categoryNode.NodeOrder = Convert.ToInt32(data["node_order"].ToString());
                    categories.Add(categoryNode);
                }
                // Closed before the per-category loads, as in the other list methods.
                data.Close();

                // retrieve other tree node information
                for (int i = 0; i < categories.Count; i++)
                {
                    // The detail comes from a separate query, even though the join already matched
                    // its row.
                    categories[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(categories[i].NodeID));
                    if (WithAlarms)
                    {
                        categories[i].AttachedAlarms = GetAttachedAlarms(Convert.ToInt32(categories[i].NodeID));
                        categories[i].AlarmLevel = GetAlarmLevel(categories[i]);
                    }
                }

                return categories;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (data != null)
                {
                    data.Close();
                }
            }
        }

        /// <summary>
        /// Returns every category at or below ParentID. A category root returns itself alone, and
        /// any other root has FillCategories collect categories from its subtree. An unknown id
        /// gives an empty list.
        /// </summary>
        public List<MeasurementNode> GetAllCategories(int ParentID)
        {
            List<MeasurementNode> categories = new List<MeasurementNode>();
            // Icons, navigation image and events are not needed to collect categories, so only the
            // alarm level is loaded.
            NodeBase node = GetNode(ParentID, false, false, false, true);

            if (node != null)
            {
                if (node.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    categories.Add(node as MeasurementNode);
                }
                else
                {
                    FillCategories(node, categories);
                }
            }

            return categories;
        }

        /// <summary>
        /// Same as the previous overload, but the caller chooses whether alarm levels are loaded
        /// for the root and for the collected categories.
        /// </summary>
        public List<MeasurementNode> GetAllCategories(int ParentID, bool WithAlarmLevel)
        {
            List<MeasurementNode> categories = new List<MeasurementNode>();
            NodeBase node = GetNode(ParentID, false, false, false, WithAlarmLevel);

            if (node != null)
            {
                if (node.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    categories.Add(node as MeasurementNode);
                }
                else
                {
                    FillCategories(node, categories, WithAlarmLevel);
                }
            }

            return categories;
        }

        /// <summary>
        /// Like GetAllCategories with a flag, but limited to categories whose sensor soft id is in
        /// SoftIDs. The match is exact and case-sensitive through List.IndexOf.
        /// </summary>
        public List<MeasurementNode> GetAllCategories(int ParentID, System.Collections.Generic.List<string> SoftIDs, bool WithAlarmLevel)
        {
            List<MeasurementNode> categories = new List<MeasurementNode>();
            NodeBase node = GetNode(ParentID, false, false, false, WithAlarmLevel);

            if (node != null)
            {
                if (node.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    MeasurementNode c = node as MeasurementNode;

                    // This expects a category root to have a CategoryDetail with a CategorySensor.
                    // The root is kept only when its sensor's SoftID is in the list.
                    if (SoftIDs.IndexOf(c.CategoryDetail.CategorySensor.SoftID) >= 0) // contains
                    {
                        categories.Add(node as MeasurementNode); 
                    }
                }
                else
                {
                    // Filtering of descendants is left to FillCategories, which receives the same
                    // id list and flag.
                    FillCategories(node, categories, SoftIDs, WithAlarmLevel);
                }
            }

            return categories;
        }

        /// <summary>
        /// Loads a node with all of its parts: icons, navigation image, events and alarm level. The
        /// inner overload already wraps its errors, so they are wrapped again here under this name
        /// and keep only the message.
        /// </summary>
        public NodeBase GetNode(int NodeID)
        {
            try
            {
                return GetNode(NodeID, true, true, true, true);
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "NodeDataAccess", "GetNode(int NodeID)");
            }
        }

        /// <summary>
        /// Works out which kind node_ID is and hands the id to that kind's loader. A database node
        /// uses only WithNodeIcons. A tree node uses icons, navigation image and events. A category
        /// uses only WithAlarmLevel. An id of no known kind returns null.
        /// </summary>
        public NodeBase GetNode(int node_ID, bool WithNodeIcons, bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)
        {
            IDataReader dataReader=null;
            // Starts as None, so an id with no row in tbl_mast_nodes falls through to the null
            // return.
            NodeBusinessLogic.TreeNodeTypes nodeType =NodeBusinessLogic.TreeNodeTypes.None;
            List<object> list;

            if (_Database.DbType == Database.DAShared.DbTypes.SQLite)
            {
                try
                {
                    // node_ID is an int, so only digits reach the SQL text.
                    _sSQL = string.Format("select node_key from tbl_mast_nodes where node_id={0};",node_ID);
                    dataReader = ExecuteReader(_sSQL);
                    if (dataReader.Read())
                    {
                        nodeType = (NodeBusinessLogic.TreeNodeTypes)Convert.ToInt32(dataReader["node_key"].ToString());
                    }
                    // Closed before the type-specific loader runs its own queries.
                    dataReader.Close();

                    if ((int)nodeType == (int)NodeBusinessLogic.TreeNodeTypes.Database)
                    {
                        return GetDatabase(node_ID, WithNodeIcons);
                    }
                    else if (nodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                    {
                        return GetTreeNode(node_ID, WithNodeIcons, WithNavigationImage, WithEvents);
                    }
                    else if (nodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        return GetCategory(node_ID, WithAlarmLevel);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception e)
                {
                    throw new GARRALIAException(e.Message, "NodeDataAccess", "GetNode(int NodeID, bool WithNodeIcons,bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)");
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // The facade has no single type column to read, so each class is probed in
                    // turn: database node, then tree node, then measurement node. The first class
                    // with exactly one match decides the kind. Example: id 40 with no DatabaseNode
                    // and one TreeNode goes to GetTreeNode, and MeasurementNode is never queried.
                    list = Persistency.DAL.PersistenceFacade.GetInstance.Get(new DatabaseNode() { NodeID = node_ID }, DatabaseNode.className);
                    if (list.Count > 0)
                    {
                        if (list.Count == 1)
                        {
                            return GetDatabase(node_ID, WithNodeIcons);
                        }
                        else
                        {
                            // More than one match for an id in a class is an error, and it is
                            // rethrown below under this method's name.
                            throw new System.Exception(string.Format("Dupplicates DatabaseNode for NodeID = {0}", node_ID));
                        }
                    }
                    
                    list = Persistency.DAL.PersistenceFacade.GetInstance.Get(new TreeNode() { NodeID = node_ID }, TreeNode.className);
                    if (list.Count > 0)
                    {
                        if (list.Count == 1)
                        {
                            return GetTreeNode(node_ID, WithNodeIcons, WithNavigationImage, WithEvents);
                        }
                        else
                        {
                            throw new System.Exception(string.Format("Dupplicates TreeNode for NodeID = {0}", node_ID));
                        }
                    }
                    
                    list = Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode() { NodeID = node_ID }, MeasurementNode.className);
                    if (list.Count > 0)
                    {
                        if (list.Count == 1)
                        {
                            return GetCategory(node_ID, WithAlarmLevel);
                        }
                        else
                        {
                            throw new System.Exception(string.Format("Dupplicates MeasurementNode for NodeID = {0}", node_ID));
                        }
                    }

                    // Reached only when no class has a row for the id, which matches the SQLite
                    // path's result for an unknown id.
                    return null;
                }
                catch (Exception e)
                {
                    throw new GARRALIAException(e.Message, "NodeDataAccess", "GetNode(int NodeID, bool WithNodeIcons,bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)");
                }
            }
        }
    }
}
