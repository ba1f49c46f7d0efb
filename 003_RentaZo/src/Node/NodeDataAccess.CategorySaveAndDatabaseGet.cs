/*
 * Saves category nodes and reads, checks and updates database nodes of a node tree, and every
 * method branches on the store type. For SQLite it builds SQL text in the shared _sSQL field, runs
 * it through IDbCommand or ExecuteReader and maps the rows by hand. For any other store it hands a
 * template object to the PersistenceFacade singleton, using Set to write and Get to read matching
 * objects back. Category saves insert the node row, read back its id, save the category detail and
 * any attached alarms under that same transaction, and then replace the node's entry in the
 * in-memory _TreeNodeList with a clone carrying the new id. Database getters copy the node columns
 * into DatabaseNode objects and then take the first image returned by _ImageManager as the icon.
 * On failure the transaction is rolled back, the facade cache is cleared on the non-SQLite path,
 * and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;


using RentaZo.Database;
using RentaZo.SystemImage;

using RentaZo.Persistency.DAL;
using RentaZo.Persistency.Model.Filters;

namespace RentaZo.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        #region private methods

        /// <summary>
        /// Saves one category inside a transaction it opens, commits and closes itself; returns the
        /// id read back after the insert, or null when no id comes back.
        /// </summary>
        private int? SaveCategoryNode(MeasurementNode CurrentCategory, bool PreserveID)
        {
            // Declared outside the try so the finally block can close the reader and dispose the
            // transaction on every exit path.
            IDataReader rs = null;
            IDbTransaction trans = null;
            int? categoryID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                if (PreserveID)
                {
                    // With PreserveID the caller's NodeID is written into node_id; single quotes
                    // in the name are doubled so a name such as It's becomes It''s inside the SQL
                    // literal.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_parentid, node_key, node_order) values ({0},'{1}',{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentCategory.NodeID, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID,
                        (int)CurrentCategory.TreeNodeType, CurrentCategory.NodeOrder);
                }
                else
                {
                    // Without PreserveID the node_id column is left out, so the database assigns
                    // the id.
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                    _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID,
                        (int)CurrentCategory.TreeNodeType, CurrentCategory.NodeOrder);
                }

                // The statement from LastInsertID is appended to the insert, so the single
                // ExecuteReader call below both inserts the row and returns the generated id in
                // column 0 of the first row.
                _sSQL += _Database.LastInsertID("");

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                // The connection is opened and the transaction is attached to the command, so the
                // insert, the category detail and the alarms all run in one transaction that
                // commits or rolls back as a unit.
                _Database.OpenConnection();

                trans = _Database.GetTransaction();
                cmd.Transaction = trans;

                try
                {
                    rs = cmd.ExecuteReader();
                    if (rs.Read())
                    {
                        categoryID = Convert.ToInt32(rs[0].ToString());
                    }
                    // The reader is closed before SaveCategoryDetail runs further commands on the
                    // same connection; the finally block closes it again only to cover the
                    // exception path.
                    rs.Close();
                    if (categoryID != null)
                    {
                        // The detail is stamped with the new id before it is saved, so it refers
                        // to the row just inserted.
                        CurrentCategory.CategoryDetail.CategoryID = categoryID;
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, trans);
                        if (CurrentCategory.AttachedAlarms.Count > 0)
                        {
                            SaveAttachedAlarms(Convert.ToInt32(categoryID), CurrentCategory.AttachedAlarms, trans);
                        }
                        // The commit comes only after the detail and alarms were both saved; a
                        // throw from either goes to the catch block, which rolls back the node row
                        // as well.
                        trans.Commit();

                        // The cache gets a clone that carries the new id; on this path the
                        // caller's CurrentCategory.NodeID is not updated.
                        MeasurementNode newCategory = CurrentCategory.Clone() as MeasurementNode;
                        newCategory.NodeID = categoryID;

                        // Any entry already stored under this id is removed first, for example
                        // when PreserveID writes an id that is already cached, so AddCategory
                        // starts from no entry for that id.
                        if (_TreeNodeList.ContainsKey(categoryID))
                        {
                            _TreeNodeList.Remove(categoryID);
                        }

                        AddCategory(newCategory);
                    }
                    else
                    {
                        // When no id was read back, nothing is committed, the cache is not
                        // touched, and the method returns null.
                        trans.Rollback();
                    }
                    return categoryID;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    // The rollback happens before the rethrow; the finally block then closes the
                    // reader, disposes the transaction and closes the connection.
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    _Database.CloseConnection();
                }
            }
            else
            {
                // When the id is not preserved, NodeID and m_guid are cleared on the caller's own
                // object before it is handed to Set, so the caller sees these fields reset.
                if (!PreserveID)
                {
                    CurrentCategory.m_guid = Guid.Empty;
                    CurrentCategory.NodeID = null;
                }

                _Database.OpenConnection();
                // The transaction is held by _Database and reached through CurrentTransaction, so
                // the detail and alarm saves below share it with the facade write.
                _Database.BeginTransaction();

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentCategory);
                    // The saved node is read back with the same object as the template; only
                    // exactly one match produces an id. With zero or several matches, categoryID
                    // stays null, nothing else is saved, and execution still goes on to cache a
                    // clone and commit.
                    List<object> ccs = PersistenceFacade.GetInstance.Get(CurrentCategory, MeasurementNode.className);

                    if (ccs.Count == 1)
                    {
                        // Convert.ToInt32 turns a null NodeID into 0, so once a single match is
                        // found, categoryID is not null and the check below passes.
                        categoryID = Convert.ToInt32(((MeasurementNode)ccs[0]).NodeID);

                        if (categoryID != null)
                        {
                            CurrentCategory.CategoryDetail.CategoryID = categoryID;
                            SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                            if (CurrentCategory.AttachedAlarms.Count > 0)
                            {
                                SaveAttachedAlarms(Convert.ToInt32(categoryID), CurrentCategory.AttachedAlarms, _Database.CurrentTransaction);
                            }
                        }
                    }

                    // The cache is updated before the commit, so a throw from AddCategory still
                    // reaches the catch block and rolls back the store.
                    MeasurementNode newCategory = CurrentCategory.Clone() as MeasurementNode;
                    newCategory.NodeID = categoryID;

                    if (_TreeNodeList.ContainsKey(categoryID))
                    {
                        _TreeNodeList.Remove(categoryID);
                    }

                    AddCategory(newCategory);

                    _Database.CommitTransaction();
                    return categoryID;
                }
                catch (Exception ex)
                {
                    _Database.RollBackTransaction();
                    // The facade cache is cleared after the rollback so it does not keep objects
                    // from the Set that was just undone.
                    PersistenceFacade.GetInstance.ClearCache();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Overload that works inside a transaction owned by the caller. It always inserts under a
        /// new id and saves alarms only when WithAlarms is true. On the SQLite path it neither
        /// commits, rolls back nor closes the connection. On the other path Trans is not used, and
        /// the method opens and commits its own transaction through _Database.
        /// </summary>
        private int? SaveCategoryNode(MeasurementNode CurrentCategory, bool WithAlarms, IDbTransaction Trans)
        {
            IDataReader rs = null;
            int? categoryID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // There is no PreserveID here, so node_id is always left for the database to
                // assign; the name quotes are doubled as in the other overload.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID,
                    (int)CurrentCategory.TreeNodeType, CurrentCategory.NodeOrder);

                _sSQL += _Database.LastInsertID("");

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                // The command joins the caller's transaction; opening the connection is left to
                // the caller.
                cmd.Transaction = Trans;
                try
                {
                    rs = cmd.ExecuteReader();
                    if (rs.Read())
                    {
                        categoryID = Convert.ToInt32(rs[0].ToString());
                    }
                    // The reader is closed before the detail and alarm commands run under the same
                    // transaction.
                    rs.Close();
                    if (categoryID != null)
                    {
                        CurrentCategory.CategoryDetail.CategoryID = categoryID;
                        SaveCategoryDetail(CurrentCategory.CategoryDetail, Trans);
                        if (CurrentCategory.AttachedAlarms.Count > 0)
                        {
                            // With WithAlarms false, the node and its detail are still saved, but
                            // no alarm rows are written.
                            if (WithAlarms)
                            {
                                SaveAttachedAlarms(Convert.ToInt32(categoryID), CurrentCategory.AttachedAlarms, Trans);
                            }
                        }

                        MeasurementNode newCategory = CurrentCategory.Clone() as MeasurementNode;
                        newCategory.NodeID = categoryID;

                        if (_TreeNodeList.ContainsKey(categoryID))
                        {
                            _TreeNodeList.Remove(categoryID);
                        }

                        AddCategory(newCategory);
                    }
                    // This log line runs whether or not an id was read back, so it can report a
                    // null id.
                    Log.Instance.LogMsg("measurement node saved to DB " + _Database.DbType + " new id= " + categoryID + " info " + CurrentCategory.ToString(), Log.Level.Verbose);
                    return categoryID;
                }
                catch (Exception ex)
                {
                    // No rollback happens here: the caller owns Trans and decides whether to roll
                    // it back.
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                }
            }
            else
            {
                // Trans is not used on this path; the method begins its own transaction on
                // _Database and commits it below.
                _Database.OpenConnection();
                _Database.BeginTransaction();

                // The id and guid are always cleared on the caller's object, so this path always
                // stores the node as a new one.
                CurrentCategory.NodeID = null;
                CurrentCategory.m_guid = Guid.Empty;

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentCategory);
                    List<object> ccs = PersistenceFacade.GetInstance.Get(CurrentCategory, MeasurementNode.className);

                    // As in the other overload, only exactly one match read back yields an id;
                    // otherwise no detail or alarms are saved.
                    if (ccs.Count == 1)
                    {
                        categoryID = Convert.ToInt32(((MeasurementNode)ccs[0]).NodeID);

                        if (categoryID != null)
                        {
                            CurrentCategory.CategoryDetail.CategoryID = categoryID;
                            SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);
                            if (CurrentCategory.AttachedAlarms.Count > 0)
                            {
                                if (WithAlarms)
                                {
                                    SaveAttachedAlarms(Convert.ToInt32(categoryID), CurrentCategory.AttachedAlarms, _Database.CurrentTransaction);
                                }
                            }
                        }
                    }

                    MeasurementNode newCategory = CurrentCategory.Clone() as MeasurementNode;
                    newCategory.NodeID = categoryID;

                    if (_TreeNodeList.ContainsKey(categoryID))
                    {
                        _TreeNodeList.Remove(categoryID);
                    }

                    AddCategory(newCategory);

                    _Database.CommitTransaction();

                    return categoryID;
                }
                catch (Exception ex)
                {
                    _Database.RollBackTransaction();
                    // The rollback covers only the transaction begun above, and the facade cache
                    // is cleared so the undone write is not served later.
                    PersistenceFacade.GetInstance.ClearCache();
                    throw ex;
                }
            }
        }

        #endregion

        #region public database methods

        /// <summary>
        /// Returns true exactly when SaveDatabaseNode gives back an id; exceptions from the save
        /// pass through.
        /// </summary>
        public bool SaveDatabase(DatabaseNode CurrentDatabase)
        {
            if (SaveDatabaseNode(CurrentDatabase) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the node, then reloads it through GetDatabase(int), so the result carries the
        /// stored values and icon; returns null when the save gave no id or the reload found
        /// nothing.
        /// </summary>
        public DatabaseNode SaveAndGetDatabase(DatabaseNode CurrentDatabase)
        {
            DatabaseNode dd = null;
            int? nodeID = SaveDatabaseNode(CurrentDatabase);

            if (nodeID != null)
            {
                dd = GetDatabase(Convert.ToInt32(nodeID));
            }
            return dd;
        }

        /// <summary>
        /// Returns true on success and otherwise throws, so false is never returned. The node row
        /// and its image change in one transaction, and the in-memory copy is modified only after
        /// the commit.
        /// </summary>
        public bool UpdateDatabase(DatabaseNode CurrentDatabase)
        {
            IDbTransaction trans = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Only node_name and node_order are changed on this path; node_parentid and
                // node_key keep their stored values.
                _sSQL = "update tbl_mast_nodes set node_name='{0}', node_order={1} where node_id={2};";
                _sSQL = string.Format(_sSQL, CurrentDatabase.NodeName.Replace("'", "''"), CurrentDatabase.NodeOrder, CurrentDatabase.NodeID);

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = _sSQL;
                cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                trans = _Database.GetTransaction();
                cmd.Transaction = trans;

                try
                {
                    // The row update and the image update share trans, so a failing image update
                    // also undoes the name and order change.
                    cmd.ExecuteNonQuery();

                    /// Update database image
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage,
                    CurrentDatabase.DatabaseIcon, Convert.ToInt32(CurrentDatabase.NodeID), trans);

                    trans.Commit();
                    // ModifyDatabase runs only after a successful commit, so the cache never shows
                    // a change that was rolled back.
                    ModifyDatabase(CurrentDatabase);
                    return true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    // The rollback happens first; the finally block then disposes the transaction
                    // and closes the connection on both the success and failure paths.
                    throw ex;
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    _Database.CloseConnection();
                }
            }
            else
            {
                _Database.OpenConnection();
                _Database.BeginTransaction();

                try
                {
                    // The facade writes the whole object, not only the name and order as the
                    // SQLite path does.
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);

                    /// Update database image
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage,
                    CurrentDatabase.DatabaseIcon, Convert.ToInt32(CurrentDatabase.NodeID), _Database.CurrentTransaction);

                    _Database.CommitTransaction();
                    // The in-memory copy is refreshed only after the commit, matching the SQLite
                    // path.
                    ModifyDatabase(CurrentDatabase);
                    return true;
                }
                catch (Exception ex)
                {
                    _Database.RollBackTransaction();
                    PersistenceFacade.GetInstance.ClearCache();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Looks up a node by id and attaches its first image as the icon. Returns null when
        /// nothing matches. The SQLite query does not filter on node_key, so a node of any type
        /// with this id comes back as a DatabaseNode.
        /// </summary>
        public DatabaseNode GetDatabase(int DatabaseID)
        {
            IDataReader rs = null;
            DatabaseNode db = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id={0};", DatabaseID);
                try
                {
                    rs = ExecuteReader(_sSQL);
                    // Only the first row is read; node_id is expected to match one row at most.
                    if (rs.Read())
                    {
                        db = new DatabaseNode();
                        db.NodeID = Convert.ToInt32(rs["node_id"].ToString());
                        db.NodeName = rs["node_name"].ToString();

                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            db.NodeName170 = rs["node_name_170"].ToString();
                        }
                        db.ParentID = Convert.ToInt32(rs["node_parentid"].ToString());
                        db.NodeOrder = Convert.ToInt32(rs["node_order"].ToString());
                    }
                    // The reader is closed before the image lookup, which runs its own query.
                    rs.Close();

                    if (db != null)
                    {
                        // Only the first image in the list is used as the icon; with no images,
                        // DatabaseIcon keeps whatever the new object holds.
                        List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(DatabaseID);
                        if (imgs.Count > 0)
                        {
                            db.DatabaseIcon = imgs[0];
                        }
                    }
                    return db;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // The template carries only NodeID, and exactly one match is required; zero or
                    // several matches return null.
                    List<object> dbs = PersistenceFacade.GetInstance.Get(new DatabaseNode() { NodeID = DatabaseID }, DatabaseNode.className);

                    if (dbs.Count == 1)
                    {
                        db = (DatabaseNode)dbs[0];

                        List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(DatabaseID);
                        if (imgs.Count > 0)
                        {
                            db.DatabaseIcon = imgs[0];
                        }
                    }
                    return db;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Looks up a node by name. On SQLite the first row returned is used when several nodes
        /// share the name. On the facade path, several matches return null because exactly one is
        /// required.
        /// </summary>
        public DatabaseNode GetDatabase(string DatabaseName)
        {
            IDataReader rs = null;
            DatabaseNode db = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // The name is quoted by doubling single quotes, as in the save methods.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_name='{0}';",
                    DatabaseName.Replace("'", "''"));
                try
                {
                    rs = ExecuteReader(_sSQL);
                    if (rs.Read())
                    {
                        db = new DatabaseNode();
                        db.NodeID = Convert.ToInt32(rs["node_id"].ToString());
                        db.NodeName = rs["node_name"].ToString();

                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            db.NodeName170 = rs["node_name_170"].ToString();
                        }
                        db.ParentID = Convert.ToInt32(rs["node_parentid"].ToString());
                        db.NodeOrder = Convert.ToInt32(rs["node_order"].ToString());
                    }
                    rs.Close();
                    if (db != null)
                    {
                        // The image lookup uses the id read from the row, since the caller passed
                        // only a name.
                        List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(db.NodeID));
                        if (imgs.Count > 0)
                        {
                            db.DatabaseIcon = imgs[0];
                        }
                    }

                    return db;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // The template carries only NodeName, and the match must be unique for a node
                    // to be returned.
                    List<object> dbs = PersistenceFacade.GetInstance.Get(new DatabaseNode() { NodeName = DatabaseName }, DatabaseNode.className);

                    if (dbs.Count == 1)
                    {
                        db = (DatabaseNode)dbs[0];

                        List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(db.NodeID));
                        if (imgs.Count > 0)
                        {
                            db.DatabaseIcon = imgs[0];
                        }
                    }
                    return db;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Reports whether any node has this exact name. The SQLite query does not filter on
        /// node_key, and the facade path accepts one match or more, unlike GetDatabase(string),
        /// which needs exactly one.
        /// </summary>
        public bool GetDatabaseExists(string DatabaseName)
        {
            // SQLite
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                IDataReader rs = null;
                bool found = false;

                _sSQL = string.Format("select node_id from tbl_mast_nodes where node_name='{0}';", DatabaseName.Replace("'", "''"));
                try
                {
                    rs = ExecuteReader(_sSQL);
                    // A single row is enough to report that the name exists; no other columns are
                    // read.
                    if (rs.Read())
                    {
                        found = true;
                    }
                    rs.Close();
                    return found;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                }
            }
            else
            {
                bool found = false;
                try
                {
                    List<object> dbs = PersistenceFacade.GetInstance.Get(new DatabaseNode() { NodeName = DatabaseName }, DatabaseNode.className);

                    // Any positive count counts as found, so duplicate names still return true
                    // here.
                    if (dbs.Count > 0)
                    {
                        found = true;
                    }

                    return found;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// gets the database node, overload function take additional attribute
        /// to specify weather to get icons for node currently read.
        /// </summary>
        /// <param name="WithIcons">true for icons, false for not to get icons,
        /// in that case nothing will be retrieved.</param>
        public DatabaseNode GetDatabase(int DatabaseID, bool WithIcons)
        {
            IDataReader rs = null;
            DatabaseNode db = null;
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_id={0};",
                    DatabaseID);
                try
                {
                    rs = ExecuteReader(_sSQL);
                    // The row is mapped as in GetDatabase(int); only the icon step below depends
                    // on WithIcons.
                    if (rs.Read())
                    {
                        db = new DatabaseNode();
                        db.NodeID = Convert.ToInt32(rs["node_id"].ToString());
                        db.NodeName = rs["node_name"].ToString();

                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            db.NodeName170 = rs["node_name_170"].ToString();
                        }
                        db.ParentID = Convert.ToInt32(rs["node_parentid"].ToString());
                        db.NodeOrder = Convert.ToInt32(rs["node_order"].ToString());
                    }
                    rs.Close();
                    if (db != null)
                    {
                        // With WithIcons false, no image query runs and DatabaseIcon is left
                        // unset.
                        if (WithIcons == true)
                        {
                            List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(DatabaseID);
                            if (imgs.Count > 0)
                            {
                                db.DatabaseIcon = imgs[0];
                            }
                        }
                    }

                    // The log line handles a missing node by writing null instead of calling
                    // ToString on it.
                    Log.Instance.LogMsg("database node read from DB - " + _Database.DbType + " Info - " + (db != null ? db.ToString() : "null"), Log.Level.Verbose);
                    return db;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                }
            }
            else
            {
                try
                {
                    List<object> dbs = PersistenceFacade.GetInstance.Get(new DatabaseNode() { NodeID = DatabaseID }, DatabaseNode.className);

                    // As in the other id lookup, anything other than exactly one facade match
                    // returns null.
                    if (dbs.Count == 1)
                    {
                        db = (DatabaseNode)dbs[0];

                        if (WithIcons == true)
                        {
                            List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(DatabaseID);
                            if (imgs.Count > 0)
                            {
                                db.DatabaseIcon = imgs[0];
                            }
                        }
                    }

                    Log.Instance.LogMsg("database node read from DB - " + _Database.DbType + "\n\rInfo - " + (db != null ? db.ToString() : "null"), Log.Level.Verbose);
                    return db;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns every node whose node_key is the Database tree type, ordered by node_id, each
        /// with its first image as the icon. The result is an empty list, never null, when there
        /// are no such nodes.
        /// </summary>
        public List<DatabaseNode> GetDatabases()
        {
            IDataReader rs = null;
            List<DatabaseNode> dblist = new List<DatabaseNode>();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_key={0} order by node_id;", 
                    (int)NodeBusinessLogic.TreeNodeTypes.Database);
                try
                {
                    rs = ExecuteReader(_sSQL);

                    // All rows are collected and the reader is closed before the image lookups,
                    // since each lookup runs its own query; this means one image query per
                    // database node.
                    while (rs.Read())
                    {
                        DatabaseNode db = new DatabaseNode();
                        db.NodeID = Convert.ToInt32(rs["node_id"].ToString());
                        db.NodeName = rs["node_name"].ToString();

                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            db.NodeName170 = rs["node_name_170"].ToString();
                        }
                        db.ParentID = Convert.ToInt32(rs["node_parentid"].ToString());
                        db.NodeOrder = Convert.ToInt32(rs["node_order"].ToString());

                        dblist.Add(db);
                    }
                    rs.Close();

                    /// get database icons.
                    for (int i = 0; i < dblist.Count; i++)
                    {
                        List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(dblist[i].NodeID));

                        if (imgs.Count > 0)
                        {
                            dblist[i].DatabaseIcon = imgs[0];
                        }
                    }
                    return dblist;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // Ordering by node_id keeps the facade result in the same order as the SQLite
                    // query.
                    OrderFilter orderFilter = new OrderFilter(OrderBy.node_id);

                    // An empty DatabaseNode template is passed with the class name; each returned
                    // object is cast to DatabaseNode below.
                    List<object> objs = PersistenceFacade.GetInstance.Get(new DatabaseNode(), orderFilter, DatabaseNode.className);

                    for (int i = 0; i < objs.Count; i++)
                    {
                        List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((DatabaseNode)objs[i]).NodeID));

                        if (imgs.Count > 0)
                        {
                            ((DatabaseNode)objs[i]).DatabaseIcon = imgs[0];
                        }
                        // Icons are set on the objects returned by the facade before they are
                        // added to the result list.
                        dblist.Add((DatabaseNode)objs[i]);
                    }
                    return dblist;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// gets all database node present in application.
        /// </summary>
        /// <param name="WithIcon">if true gets the database icon attached with node,
        /// if false doesn't get any image.</param>
        /// <returns></returns>
        public List<DatabaseNode> GetDatabases(bool WithIcon)
        {
            // Same as GetDatabases(), but the per-node image queries run only when WithIcon is
            // true, and each node read is logged at verbose level.
            IDataReader rs = null;
            List<DatabaseNode> dblist = new List<DatabaseNode>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_key={0} order by node_id;",
                        (int)NodeBusinessLogic.TreeNodeTypes.Database);
                try
                {
                    rs = ExecuteReader(_sSQL);

                    while (rs.Read())
                    {
                        DatabaseNode db = new DatabaseNode();
                        db.NodeID = Convert.ToInt32(rs["node_id"].ToString());
                        db.NodeName = rs["node_name"].ToString();

                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            db.NodeName170 = rs["node_name_170"].ToString();
                        }
                        db.ParentID = Convert.ToInt32(rs["node_parentid"].ToString());
                        db.NodeOrder = Convert.ToInt32(rs["node_order"].ToString());

                        Log.Instance.LogMsg("database node read from DB - " + _Database.DbType + "\nInfo - " + db.ToString(), Log.Level.Verbose);
                        dblist.Add(db);
                    }
                    rs.Close();

                    // Skipping this loop saves one image query per database node when icons are
                    // not needed.
                    if (WithIcon == true)
                    {
                        /// get database icons.
                        for (int i = 0; i < dblist.Count; i++)
                        {
                            List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(dblist[i].NodeID));

                            if (imgs.Count > 0)
                            {
                                dblist[i].DatabaseIcon = imgs[0];
                            }
                        }
                    }
                    return dblist;
                }
                catch (Exception ex)
                {
                    // Only this SQLite branch logs the error before rethrowing; the facade branch
                    // rethrows without logging.
                    Log.Instance.LogMsg("List<Database> GetDatabases(bool WithIcon) Exception: " + ex.Message, Log.Level.Error);
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                }
            }
            else
            {
                try
                {
                    OrderFilter orderFilter = new OrderFilter(OrderBy.node_id);

                    List<object> objs = PersistenceFacade.GetInstance.Get(new DatabaseNode(),orderFilter, DatabaseNode.className);
                    for (int i = 0; i < objs.Count; i++)
                    {
                        // The WithIcon check is made inside the loop, so nodes are still logged
                        // and collected when icons are skipped.
                        if (WithIcon == true)
                        {
                            List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((DatabaseNode)objs[i]).NodeID));

                            if (imgs.Count > 0)
                            {
                                ((DatabaseNode)objs[i]).DatabaseIcon = imgs[0];
                            }
                        }

                        Log.Instance.LogMsg("database node read from DB - " + _Database.DbType + "\nInfo - " + ((DatabaseNode)objs[i]).ToString(), Log.Level.Verbose);
                        dblist.Add((DatabaseNode)objs[i]);
                    }
                    return dblist;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// gets all database associate with passed Ids
        /// </summary>
        /// <param name="DatabaseIDs">database id list</param>
        /// <returns>list of database</returns>
        public List<DatabaseNode> GetDatabases(string[] DatabaseIDs)
        {
            // Returns the database nodes whose ids are in the given list, ordered by node_id, with
            // their icons. On SQLite, ids that are not integers are dropped.
            IDataReader rs = null;
            List<DatabaseNode> dblist = new List<DatabaseNode>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                List<string> safeIDs = new List<string>();
                // Each id is parsed with int.TryParse and written back in canonical form; for
                // example, {"3", "x", "07"} becomes "3,7". When none parse, the in-list is empty
                // and no rows come back.
                foreach (string id in DatabaseIDs)
                {
                    int parsedID;
                    if (int.TryParse(id, out parsedID))
                    {
                        safeIDs.Add(parsedID.ToString());
                    }
                }
                // node_key is filtered as well, so ids of nodes that are not databases are ignored
                // even when listed.
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_key={0} and node_id in ({1}) order by node_id;",
                    (int)NodeBusinessLogic.TreeNodeTypes.Database, string.Join(",", safeIDs.ToArray()));
                try
                {
                    rs = ExecuteReader(_sSQL, true);

                    while (rs.Read())
                    {
                        DatabaseNode db = new DatabaseNode();
                        db.NodeID = Convert.ToInt32(rs["node_id"].ToString());
                        db.NodeName = rs["node_name"].ToString();

                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            db.NodeName170 = rs["node_name_170"].ToString();
                        }
                        db.ParentID = Convert.ToInt32(rs["node_parentid"].ToString());
                        db.NodeOrder = Convert.ToInt32(rs["node_order"].ToString());

                        dblist.Add(db);
                    }
                    rs.Close();
                    // Icons are fetched only after the reader is closed, with one image query per
                    // node found.
                    for (int i = 0; i < dblist.Count; i++)
                    {
                        List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(dblist[i].NodeID));

                        if (imgs.Count > 0)
                        {
                            dblist[i].DatabaseIcon = imgs[0];
                        }
                    }
                    return dblist;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // The facade path passes the raw id strings to NodeIDListFilter without the
                    // integer parsing used on the SQLite path.
                    List<object> objs = PersistenceFacade.GetInstance.Get(new DatabaseNode(), new NodeIDListFilter(DatabaseIDs),
                        new OrderFilter(OrderBy.node_id), DatabaseNode.className);

                    for (int i = 0; i < objs.Count; i++)
                    {
                        List<SysImage> imgs = _ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((DatabaseNode)objs[i]).NodeID));

                        if (imgs.Count > 0)
                        {
                            ((DatabaseNode)objs[i]).DatabaseIcon = imgs[0];
                        }
                        dblist.Add((DatabaseNode)objs[i]);
                    }
                    return dblist;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Loads the whole tree under this id through GetTreeStructure; the as cast yields null
        /// instead of throwing when the root is not a DatabaseNode.
        /// </summary>
        public DatabaseNode GetEntireDatabase(int DatabaseID)
        {
            return GetTreeStructure(DatabaseID) as DatabaseNode;
        }
        /// <summary>
        /// The four flags are passed unchanged to GetTreeStructure, which decides what each one
        /// loads; the result is cast with as in the same way.
        /// </summary>
        public DatabaseNode GetEntireDatabase(int DatabaseID,
            bool WithNodeIcons, bool WithNavigationImage, bool WithEvents, bool WithAlarmLevel)
        {      
        return GetTreeStructure(DatabaseID, WithNodeIcons, WithNavigationImage, WithEvents, WithAlarmLevel) as DatabaseNode;
              
        }

        #endregion
    }
}
