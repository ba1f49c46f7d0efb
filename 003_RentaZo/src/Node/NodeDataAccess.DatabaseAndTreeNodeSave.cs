/*
 * Inserts node rows into tbl_mast_nodes for database, tree and category (MeasurementNode) nodes
 * and returns the new node id, or null when none could be read back. Each method has two paths.
 * For SQLite it builds a literal insert in the shared _sSQL field, appends
 * _Database.LastInsertID(), and reads the id from the first column of the returned row. For other
 * database types it hands the object to PersistenceFacade.Set and reads the id back through
 * PersistenceFacade.Get. Icons, navigation images, category details and attached alarms are
 * written in the same transaction as the node row, so a failure in any of them undoes the whole
 * save. The overloads that take an IDbTransaction run their SQLite work inside the caller's
 * transaction without committing it. The tree-node and category methods then put a clone carrying
 * the new id into _TreeNodeList through AddTreeNode or AddCategory.
 */
using System;
using System.Collections.Generic;
using System.Data;

using RentaZo.Database;
using RentaZo.Persistency.DAL;

namespace RentaZo.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        /// <summary>
        /// Saves a DatabaseNode and returns its id. PreserveID decides whether the node's current
        /// NodeID is written as node_id or dropped so the database assigns one. WithIcons together
        /// with a non-null DatabaseIcon decides whether the icon is stored. On the SQLite path this
        /// method opens the connection, begins, commits or rolls back, and disposes its own
        /// transaction, then closes the connection before returning.
        /// </summary>
        private int? SaveDatabaseNode(DatabaseNode CurrentDatabase, bool WithIcons, bool PreserveID)
        {
            IDataReader _DataReader = null;
            IDbTransaction _Transaction = null;
            int? _DatabaseID = null;

            // A database node without a parent is placed under the id from GetRootParentID. This
            // changes the caller's object, so ParentID stays set after the call even if the save
            // fails.
            if (CurrentDatabase.ParentID == null)
            {
                CurrentDatabase.ParentID = GetRootParentID();
            }

            if (PreserveID)
            {
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // node_id is written explicitly from NodeID. Apostrophes in the name are
                    // doubled so it fits inside the quoted SQL literal; for example Pump's becomes
                    // Pump''s. TreeNodeType is stored in node_key as its integer value.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_key, node_parentid, node_order) values ({0},'{1}',{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentDatabase.NodeID, CurrentDatabase.NodeName.Replace("'", "''"), (int)CurrentDatabase.TreeNodeType, CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);
                    // The text from LastInsertID is appended to the insert, so the one command
                    // both inserts the row and returns a row whose first column is read below as
                    // the new id.
                    _sSQL += _Database.LastInsertID();

                    IDbCommand _Command = _Database.GetCommand();
                    _Command.CommandText = _sSQL;
                    _Command.Connection = _Database.GetConnection();
                    // The connection is opened before GetTransaction, and the command is enlisted
                    // in that transaction. The node insert and the icon insert therefore commit or
                    // roll back together.
                    _Database.OpenConnection();
                    _Transaction = _Database.GetTransaction();
                    _Command.Transaction = _Transaction;
                    try
                    {
                        _DataReader = _Command.ExecuteReader();

                        // If the reader returns no row, _DatabaseID stays null. The transaction is
                        // then rolled back in the else branch, and the method returns null instead
                        // of throwing.
                        if (_DataReader.Read())
                        {
                            // The value is turned into text and then parsed, so any numeric type
                            // the provider returns is accepted as long as it fits an Int32.
                            _DatabaseID = Convert.ToInt32(_DataReader[0].ToString());
                        }

                        // The reader is closed here, before SaveNodeImage runs another command on
                        // the same connection and transaction. The finally block closes it again
                        // on every exit.
                        _DataReader.Close();

                        if (_DatabaseID != null)
                        {
                            // The icon is stored only when both WithIcons and a non-null
                            // DatabaseIcon are present. An exception from SaveNodeImage reaches
                            // the catch below and rolls back the node row as well.
                            if (WithIcons && CurrentDatabase.DatabaseIcon != null)
                            {
                                SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(_DatabaseID), _Transaction);
                            }

                            _Transaction.Commit();
                        }
                        else
                        {
                            _Transaction.Rollback();
                        }
                    }
                    catch (Exception _Exc)
                    {
                        _Transaction.Rollback();
                        throw _Exc;
                    }
                    finally
                    {
                        // This runs on every exit from the try, including the normal return below.
                        // It releases the reader and the transaction and closes the connection
                        // this method opened.
                        if (_DataReader != null)
                        {
                            _DataReader.Close();
                        }

                        if (_Transaction != null)
                        {
                            _Transaction.Dispose();
                        }

                        _Database.CloseConnection();
                    }

                    return _DatabaseID;
                }

                // For database types other than SQLite, _Database owns the transaction. The icon
                // save below joins it through _Database.CurrentTransaction, and CommitTransaction
                // or RollBackTransaction ends it.
                _Database.OpenConnection();
                _Database.BeginTransaction();

                try
                {
                    // Set writes the node and Get reads back the matching objects. An id is taken
                    // only when Get returns exactly one object. With zero or several matches,
                    // _DatabaseID stays null, no icon is saved, and the transaction is still
                    // committed.
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    List<Object> _Node = PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);

                    if (_Node.Count == 1)
                    {
                        _DatabaseID = Convert.ToInt32(((DatabaseNode)_Node[0]).NodeID);

                        if (WithIcons && CurrentDatabase.DatabaseIcon != null)
                        {
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(_DatabaseID), _Database.CurrentTransaction);
                        }
                    }

                    _Database.CommitTransaction();

                    return _DatabaseID;
                }
                catch (Exception _Exc)
                {
                    // After the rollback, the facade cache is cleared before the exception is
                    // rethrown, so later Get calls do not see objects from the Set that was
                    // undone.
                    _Database.RollBackTransaction();
                    PersistenceFacade.GetInstance.ClearCache();
                    throw _Exc;
                }
            }
            else
            {
                // Without PreserveID, the caller's NodeID is discarded and the database assigns a
                // new id. The caller's object keeps the null NodeID afterwards, and the new id is
                // only returned.
                CurrentDatabase.NodeID = null;

                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // This is the same insert without the node_id column, so SQLite supplies the
                    // key. Values follow the column order name, node_key, parent, order.
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_key, node_parentid, node_order) values ('{0}',{1},{2},{3});";
                    _sSQL = string.Format(_sSQL, CurrentDatabase.NodeName.Replace("'", "''"), (int)CurrentDatabase.TreeNodeType, CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);
                    _sSQL += _Database.LastInsertID();

                    IDbCommand _Command = _Database.GetCommand();
                    _Command.CommandText = _sSQL;
                    _Command.Connection = _Database.GetConnection();
                    // Same sequence as the PreserveID branch: open the connection, bind a fresh
                    // transaction, and enlist the command before executing it.
                    _Database.OpenConnection();
                    _Transaction = _Database.GetTransaction();
                    _Command.Transaction = _Transaction;
                    try
                    {
                        _DataReader = _Command.ExecuteReader();

                        // A missing result row leaves the id null and leads to the rollback in the
                        // else branch.
                        if (_DataReader.Read())
                        {
                            _DatabaseID = Convert.ToInt32(_DataReader[0].ToString());
                        }

                        _DataReader.Close();

                        // The icon and the node row share _Transaction, so they are committed as
                        // one unit only once an id is known.
                        if (_DatabaseID != null)
                        {
                            if (WithIcons && CurrentDatabase.DatabaseIcon != null)
                            {
                                SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(_DatabaseID), _Transaction);
                            }

                            _Transaction.Commit();
                        }
                        else
                        {
                            _Transaction.Rollback();
                        }
                    }
                    catch (Exception _Exc)
                    {
                        _Transaction.Rollback();
                        throw _Exc;
                    }
                    finally
                    {
                        // This cleanup runs on every exit, including the normal return, and closes
                        // the connection this method opened.
                        if (_DataReader != null)
                        {
                            _DataReader.Close();
                        }

                        if (_Transaction != null)
                        {
                            _Transaction.Dispose();
                        }

                        _Database.CloseConnection();
                    }

                    return _DatabaseID;
                }

                _Database.OpenConnection();
                _Database.BeginTransaction();

                // NodeID and m_guid are reset on the facade path before Set, so the object is
                // handed over without its previous identity values.
                CurrentDatabase.NodeID = null;
                CurrentDatabase.m_guid = Guid.Empty;
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    List<Object> _Node = PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);

                    // As in the PreserveID branch, only a single result from Get yields an id.
                    // Otherwise null is returned after the commit.
                    if (_Node.Count == 1)
                    {
                        _DatabaseID = Convert.ToInt32(((DatabaseNode)_Node[0]).NodeID);

                        if (WithIcons && CurrentDatabase.DatabaseIcon != null)
                        {
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(_DatabaseID), _Database.CurrentTransaction);
                        }
                    }

                    _Database.CommitTransaction();

                    return _DatabaseID;
                }
                catch (Exception _Exc)
                {
                    // The rollback and cache clear mirror the PreserveID branch before the
                    // exception is rethrown.
                    _Database.RollBackTransaction();
                    PersistenceFacade.GetInstance.ClearCache();
                    throw _Exc;
                }
            }
        }

        /// <summary>
        /// Same as the overload above, except that the SQLite path runs inside the caller's Trans.
        /// Here it neither opens nor closes the connection, and never commits or rolls back, so the
        /// caller must already have the connection open and owns the outcome. The non-SQLite path
        /// still begins and commits its own transaction through _Database.
        /// </summary>
        private int? SaveDatabaseNode(DatabaseNode CurrentDatabase, bool WithIcons, bool PreserveID, IDbTransaction Trans)
        {
            IDataReader _DataReader = null;
            int? _DatabaseID = null;

            if (CurrentDatabase.ParentID == null)
            {
                CurrentDatabase.ParentID = GetRootParentID();
            }

            if (PreserveID)
            {
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // node_id is taken from NodeID, and apostrophes in the name are doubled for
                    // the SQL literal.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_key, node_parentid, node_order) values ({0},'{1}',{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentDatabase.NodeID, CurrentDatabase.NodeName.Replace("'", "''"), (int)CurrentDatabase.TreeNodeType, CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);
                    _sSQL += _Database.LastInsertID();

                    IDbCommand _Command = _Database.GetCommand();
                    _Command.CommandText = _sSQL;
                    _Command.Connection = _Database.GetConnection();
                    // The command is enlisted in the caller's Trans. OpenConnection is not called
                    // here, so the connection must already be open.
                    _Command.Transaction = Trans;
                    try
                    {
                        _DataReader = _Command.ExecuteReader();

                        if (_DataReader.Read())
                        {
                            _DatabaseID = Convert.ToInt32(_DataReader[0].ToString());
                        }

                        _DataReader.Close();

                        // No commit happens here. If no id came back, Trans is left as it is and
                        // null is returned for the caller to act on.
                        if (_DatabaseID != null)
                        {
                            if (WithIcons && CurrentDatabase.DatabaseIcon != null)
                            {
                                // The icon is written inside Trans, so it lives or dies with
                                // whatever the caller does with that transaction.
                                SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(_DatabaseID), Trans);
                            }
                        }
                    }
                    catch (Exception _Exc)
                    {
                        // The exception is rethrown without a rollback; rolling back Trans is the
                        // caller's decision.
                        throw _Exc;
                    }
                    finally
                    {
                        // Only the reader is released here. The transaction and connection belong
                        // to the caller.
                        if (_DataReader != null)
                        {
                            _DataReader.Close();
                        }
                    }

                    return _DatabaseID;
                }

                // This branch uses _Database's own transaction and commits it itself, rather than
                // joining Trans.
                _Database.OpenConnection();
                _Database.BeginTransaction();
                try
                {
                    // An id is returned only when Get finds exactly one object. Otherwise the
                    // commit still happens and null is returned.
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    List<Object> _Node = PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);

                    if (_Node.Count == 1)
                    {
                        _DatabaseID = Convert.ToInt32(((DatabaseNode)_Node[0]).NodeID);

                        if (WithIcons && CurrentDatabase.DatabaseIcon != null)
                        {
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(_DatabaseID), _Database.CurrentTransaction);
                        }
                    }

                    _Database.CommitTransaction();

                    return _DatabaseID;
                }
                catch (Exception _Exc)
                {
                    _Database.RollBackTransaction();
                    PersistenceFacade.GetInstance.ClearCache();
                    throw _Exc;
                }
            }
            else
            {
                // Without PreserveID the caller's NodeID is discarded, and SQLite assigns a new
                // key.
                CurrentDatabase.NodeID = null;

                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // This insert omits node_id, so the database generates it. The value order is
                    // name, node_key, parent, order.
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_key, node_parentid, node_order) values ('{0}',{1},{2},{3});";
                    _sSQL = string.Format(_sSQL, CurrentDatabase.NodeName.Replace("'", "''"), (int)CurrentDatabase.TreeNodeType, CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);
                    _sSQL += _Database.LastInsertID();

                    IDbCommand _Command = _Database.GetCommand();
                    _Command.CommandText = _sSQL;
                    _Command.Connection = _Database.GetConnection();
                    // The command joins the caller's Trans, and the connection state is left to
                    // the caller.
                    _Command.Transaction = Trans;
                    try
                    {
                        _DataReader = _Command.ExecuteReader();

                        if (_DataReader.Read())
                        {
                            _DatabaseID = Convert.ToInt32(_DataReader[0].ToString());
                        }

                        _DataReader.Close();

                        // Nothing is committed here; Trans stays open for the caller whether or
                        // not an id was read.
                        if (_DatabaseID != null)
                        {
                            if (WithIcons && CurrentDatabase.DatabaseIcon != null)
                            {
                                SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(_DatabaseID), Trans);
                            }
                        }
                    }
                    catch (Exception _Exc)
                    {
                        // The exception is rethrown with Trans untouched.
                        throw _Exc;
                    }
                    finally
                    {
                        if (_DataReader != null)
                        {
                            _DataReader.Close();
                        }
                    }

                    return _DatabaseID;
                }

                // The facade path manages its own transaction through _Database, independent of
                // Trans.
                _Database.OpenConnection();
                _Database.BeginTransaction();

                // The identity fields are reset before Set, so the facade receives the object
                // without its former NodeID and m_guid.
                CurrentDatabase.NodeID = null;
                CurrentDatabase.m_guid = Guid.Empty;
                try
                {
                    // Exactly one result from Get is needed to obtain the id that the icon save
                    // uses.
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    List<Object> _Node = PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);

                    if (_Node.Count == 1)
                    {
                        _DatabaseID = Convert.ToInt32(((DatabaseNode)_Node[0]).NodeID);

                        if (WithIcons && CurrentDatabase.DatabaseIcon != null)
                        {
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(_DatabaseID), _Database.CurrentTransaction);
                        }
                    }

                    _Database.CommitTransaction();

                    return _DatabaseID;
                }
                catch (Exception _Exc)
                {
                    _Database.RollBackTransaction();
                    PersistenceFacade.GetInstance.ClearCache();
                    throw _Exc;
                }
            }
        }

        /// <summary>
        /// Saves a TreeNode as a new row and returns its id. NodeIcons, when non-empty, and
        /// NavigationImage, when set, are always stored in the same transaction. A clone carrying
        /// the new id is then registered in _TreeNodeList. NodeIcons must be non-null because its
        /// Count is read.
        /// </summary>
        private int? SaveTreeNodeNode(TreeNode CurrentTreeNode)
        {
            IDataReader _DataReader = null;
            IDbTransaction _Transaction = null;
            int? _TreeNodeID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // node_parentid comes before node_key in this column list, and the format
                // arguments follow that order: name, parent, node type as an int, and order.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID, (int)CurrentTreeNode.TreeNodeType, CurrentTreeNode.NodeOrder);
                // The appended LastInsertID text makes the command return the generated id as the
                // first column of its result row.
                _sSQL += _Database.LastInsertID();

                IDbCommand _Command = _Database.GetCommand();
                _Command.CommandText = _sSQL;
                _Command.Connection = _Database.GetConnection();
                // The connection is opened and a fresh transaction is bound to the command. The
                // node row and all image rows share that transaction.
                _Database.OpenConnection();
                _Transaction = _Database.GetTransaction();
                _Command.Transaction = _Transaction;
                try
                {
                    _DataReader = _Command.ExecuteReader();

                    // No result row leaves _TreeNodeID null, which sends control to the rollback
                    // branch.
                    if (_DataReader.Read())
                    {
                        _TreeNodeID = Convert.ToInt32(_DataReader[0].ToString());
                    }

                    // The reader is closed before the image saves run further commands on the same
                    // connection.
                    _DataReader.Close();

                    if (_TreeNodeID != null)
                    {
                        // SaveNodeImages stores the whole icon collection, and SaveNodeImage
                        // stores the single navigation image. Both run under the same _Transaction
                        // as the insert.
                        if (CurrentTreeNode.NodeIcons.Count > 0)
                        {
                            SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(_TreeNodeID), _Transaction);
                        }

                        if (CurrentTreeNode.NavigationImage != null)
                        {
                            SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(_TreeNodeID), _Transaction);
                        }

                        // The commit happens before _TreeNodeList is touched, so the in-memory
                        // list only gains the node once its row is committed.
                        _Transaction.Commit();

                        // A clone of the caller's node gets the new id, so the caller's own object
                        // keeps its old NodeID. Any existing entry under that id is removed first
                        // so that AddTreeNode registers the clone fresh. For example, a new id 42
                        // replaces a stale list entry with key 42.
                        TreeNode _Node = CurrentTreeNode.Clone() as TreeNode;
                        _Node.NodeID = _TreeNodeID;

                        if (_TreeNodeList.ContainsKey(_TreeNodeID))
                        {
                            _TreeNodeList.Remove(_TreeNodeID);
                        }                        

                        AddTreeNode(_Node);                        
                    }
                    else
                    {
                        _Transaction.Rollback();
                    }

                    // Returning from inside the try still runs the finally block, which disposes
                    // the transaction and closes the connection.
                    return _TreeNodeID;
                }
                catch (Exception _Exc)
                {
                    _Transaction.Rollback();
                    throw _Exc;
                }
                finally
                {
                    // This cleanup runs on both success and failure and closes the connection
                    // opened above.
                    if (_DataReader != null)
                    {
                        _DataReader.Close();
                    }

                    if (_Transaction != null)
                    {
                        _Transaction.Dispose();
                    }

                    _Database.CloseConnection();
                }
            }

            // For non-SQLite databases, the transaction is begun through _Database, and the image
            // saves join it via CurrentTransaction.
            _Database.OpenConnection();
            _Database.BeginTransaction();

            try
            {
                // The identity fields are cleared before Set, so this overload always produces a
                // new node rather than reusing the caller's id.
                CurrentTreeNode.m_guid = Guid.Empty;
                CurrentTreeNode.NodeID = null;

                PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                List<Object> _Node = PersistenceFacade.GetInstance.Get(CurrentTreeNode, TreeNode.className);

                // An id is taken only when Get returns exactly one TreeNode.
                if (_Node.Count == 1)
                {
                    _TreeNodeID = Convert.ToInt32(((TreeNode)_Node[0]).NodeID);
                }
                
                // The image saves are skipped unless an id was obtained, because they need a node
                // id to attach to.
                if (_TreeNodeID != null && CurrentTreeNode.NodeIcons.Count > 0)
                {
                    SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(_TreeNodeID), _Database.CurrentTransaction);
                }

                if (_TreeNodeID != null && CurrentTreeNode.NavigationImage != null)
                {
                    SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(_TreeNodeID), _Database.CurrentTransaction);
                }

                // The commit comes before the list update, matching the SQLite branch.
                _Database.CommitTransaction();

                // The same clone-and-replace step as on the SQLite path keeps _TreeNodeList keyed
                // by the new id.
                TreeNode _Nodes = CurrentTreeNode.Clone() as TreeNode;
                _Nodes.NodeID = _TreeNodeID;
                if (_TreeNodeList.ContainsKey(_TreeNodeID))
                {
                    _TreeNodeList.Remove(_TreeNodeID);
                }

                AddTreeNode(_Nodes);               

                return _TreeNodeID;
            }
            catch (Exception _Exc)
            {
                // Rolls back the facade's transaction and clears its cache before rethrowing.
                _Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw _Exc;
            }
        }
      
        /// <summary>
        /// Saves a TreeNode. PreserveID chooses between writing the existing NodeID and letting the
        /// database assign one. WithIcons decides whether NodeIcons and NavigationImage are stored.
        /// The method opens and closes its own connection and transaction on the SQLite path.
        /// </summary>
        private int? SaveTreeNodeNode(TreeNode CurrentTreeNode, bool WithIcons, bool PreserveID)
        {
            IDataReader _DataReader = null;
            IDbTransaction _Transaction = null;
            int? _TreeNodeID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                if (PreserveID)
                {
                    // The PreserveID variant writes node_id from NodeID as the first value,
                    // followed by name, parent, node type as an int, and order.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_parentid, node_key, node_order) values ({0},'{1}',{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeID, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID, (int)CurrentTreeNode.TreeNodeType, CurrentTreeNode.NodeOrder);
                }
                else
                {
                    // Without PreserveID, node_id is left out, so SQLite generates the key.
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                    _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID, (int)CurrentTreeNode.TreeNodeType, CurrentTreeNode.NodeOrder);
                }

                // The id-returning statement is appended after whichever insert was chosen above.
                _sSQL += _Database.LastInsertID();

                IDbCommand _Command = _Database.GetCommand();
                _Command.CommandText = _sSQL;
                _Command.Connection = _Database.GetConnection();
                // Opens the connection and enlists the command in a new transaction that the image
                // saves share.
                _Database.OpenConnection();
                _Transaction = _Database.GetTransaction();
                _Command.Transaction = _Transaction;
                try
                {
                    _DataReader = _Command.ExecuteReader();

                    if (_DataReader.Read())
                    {
                        _TreeNodeID = Convert.ToInt32(_DataReader[0].ToString());
                    }

                    _DataReader.Close();

                    // A null id means no row came back; the else branch rolls back and null is
                    // returned.
                    if (_TreeNodeID != null)
                    {
                        // With WithIcons false, the node row is saved without any images, even if
                        // the node carries some.
                        if (WithIcons)
                        {
                            if (CurrentTreeNode.NodeIcons.Count > 0)
                            {
                                SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(_TreeNodeID), _Transaction);
                            }

                            if (CurrentTreeNode.NavigationImage != null)
                            {
                                SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(_TreeNodeID), _Transaction);
                            }
                        }

                        _Transaction.Commit();

                        TreeNode _Node = CurrentTreeNode.Clone() as TreeNode;
                        _Node.NodeID = _TreeNodeID;
                    }
                    else
                    {
                        _Transaction.Rollback();
                    }

                    return _TreeNodeID;
                }
                catch (Exception _Exc)
                {
                    _Transaction.Rollback();
                    throw _Exc;
                }
                finally
                {
                    // This cleanup runs on every exit and closes the connection this method
                    // opened.
                    if (_DataReader != null)
                    {
                        _DataReader.Close();
                    }

                    if (_Transaction != null)
                    {
                        _Transaction.Dispose();
                    }

                    _Database.CloseConnection();
                }
            }

            // With PreserveID, the facade receives the node's existing NodeID and m_guid
            // unchanged. Without it, both are reset so a fresh identity is produced.
            if (!PreserveID)
            {
                CurrentTreeNode.m_guid = Guid.Empty;
                CurrentTreeNode.NodeID = null;
            }

            // On the facade path, _Database begins the transaction that the image saves join
            // through CurrentTransaction.
            _Database.OpenConnection();
            _Database.BeginTransaction();
            try
            {               
                PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                List<Object> _Node = PersistenceFacade.GetInstance.Get(CurrentTreeNode, TreeNode.className);

                // Exactly one result from Get is needed for an id. The images are stored only in
                // that case and only with WithIcons.
                if (_Node.Count == 1)
                {
                    _TreeNodeID = Convert.ToInt32(((TreeNode)_Node[0]).NodeID);

                    if (WithIcons)
                    {
                        if (CurrentTreeNode.NodeIcons.Count > 0)
                        {
                            SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(_TreeNodeID), _Database.CurrentTransaction);
                        }

                        if (CurrentTreeNode.NavigationImage != null)
                        {
                            SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(_TreeNodeID), _Database.CurrentTransaction);
                        }
                    }
                }

                // Here _TreeNodeList is updated with the clone before CommitTransaction, and both
                // steps sit inside the try.
                TreeNode _Nodes = CurrentTreeNode.Clone() as TreeNode;
                _Nodes.NodeID = _TreeNodeID;
                if (_TreeNodeList.ContainsKey(_TreeNodeID))
                {
                    _TreeNodeList.Remove(_TreeNodeID);
                }

                AddTreeNode(_Nodes);
                _Database.CommitTransaction();

                return _TreeNodeID;
            }
            catch (Exception _Exc)
            {
                // Rolls back, clears the facade cache and rethrows.
                _Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw _Exc;
            }
        }

        /// <summary>
        /// TreeNode save under the caller's Trans. On the SQLite path it neither opens nor closes
        /// the connection and does no commit or rollback, but it still registers the clone in
        /// _TreeNodeList as soon as the insert returns an id. The non-SQLite path runs its own
        /// _Database transaction.
        /// </summary>
        private int? SaveTreeNodeNode(TreeNode CurrentTreeNode, bool WithIcons, bool PreserveID, IDbTransaction Trans)
        {
            IDataReader _DataReader = null;
            int? _TreeNodeID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                if (PreserveID)
                {
                    // The column order is node_id, name, parent, node type, order, matching the
                    // format arguments.
                    _sSQL = "insert into tbl_mast_nodes (node_id, node_name, node_parentid, node_key, node_order) values ({0},'{1}',{2},{3},{4});";
                    _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeID, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID, (int)CurrentTreeNode.TreeNodeType, CurrentTreeNode.NodeOrder);
                }
                else
                {
                    _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                    _sSQL = string.Format(_sSQL, CurrentTreeNode.NodeName.Replace("'", "''"), CurrentTreeNode.ParentID, (int)CurrentTreeNode.TreeNodeType, CurrentTreeNode.NodeOrder);
                }

                // The appended text makes the command return the generated or given id in its
                // first column.
                _sSQL += _Database.LastInsertID();

                IDbCommand _Command = _Database.GetCommand();
                _Command.CommandText = _sSQL;
                _Command.Connection = _Database.GetConnection();
                // The command joins the caller's Trans, and the connection must already be open.
                _Command.Transaction = Trans;
                try
                {
                    _DataReader = _Command.ExecuteReader();

                    if (_DataReader.Read())
                    {
                        _TreeNodeID = Convert.ToInt32(_DataReader[0].ToString());
                    }

                    _DataReader.Close();

                    // Images and the list update happen only when an id came back. Otherwise null
                    // is returned and Trans is left untouched.
                    if (_TreeNodeID != null)
                    {
                        if (WithIcons)
                        {
                            if (CurrentTreeNode.NodeIcons.Count > 0)
                            {
                                SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(_TreeNodeID), Trans);
                            }

                            if (CurrentTreeNode.NavigationImage != null)
                            {
                                SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(_TreeNodeID), Trans);
                            }
                        }

                        // A clone carrying the new id replaces any list entry under the same key,
                        // and the caller's object is left unchanged.
                        TreeNode _Node = CurrentTreeNode.Clone() as TreeNode;
                        _Node.NodeID = _TreeNodeID;

                        if (_TreeNodeList.ContainsKey(_TreeNodeID))
                        {
                            _TreeNodeList.Remove(_TreeNodeID);
                        }

                        AddTreeNode(_Node);
                    }

                    return _TreeNodeID;
                }
                catch (Exception _Exc)
                {
                    // The exception is rethrown with no rollback, leaving the decision about Trans
                    // to the caller.
                    throw _Exc;
                }
                finally
                {
                    if (_DataReader != null)
                    {
                        _DataReader.Close();
                    }
                }
            }

            // The identity fields are reset only when the existing id is not to be kept.
            if (!PreserveID)
            {
                CurrentTreeNode.m_guid = Guid.Empty;
                CurrentTreeNode.NodeID = null;
            }

            // The facade path begins and commits its own transaction through _Database rather than
            // joining Trans.
            _Database.OpenConnection();
            _Database.BeginTransaction();
            
            try
            {
                PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                List<Object> _Node = PersistenceFacade.GetInstance.Get(CurrentTreeNode, TreeNode.className);

                if (_Node.Count == 1)
                {
                    _TreeNodeID = Convert.ToInt32(((TreeNode)_Node[0]).NodeID);

                    if (WithIcons)
                    {
                        if (CurrentTreeNode.NodeIcons.Count > 0)
                        {
                            SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(_TreeNodeID), _Database.CurrentTransaction);
                        }

                        if (CurrentTreeNode.NavigationImage != null)
                        {
                            SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(_TreeNodeID), _Database.CurrentTransaction);
                        }
                    }
                }

                // The list is updated before CommitTransaction, with the id obtained from Get.
                TreeNode _Nodes = CurrentTreeNode.Clone() as TreeNode;
                _Nodes.NodeID = _TreeNodeID;
                if (_TreeNodeList.ContainsKey(_TreeNodeID))
                {
                    _TreeNodeList.Remove(_TreeNodeID);
                }

                AddTreeNode(_Nodes);

                _Database.CommitTransaction();

                return _TreeNodeID;
            }
            catch (Exception _Exc)
            {
                // Rolls back the facade transaction and clears its cache before rethrowing.
                _Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw _Exc;
            }
        }

        /// <summary>
        /// Saves a MeasurementNode as a new row. Under the same transaction it then stores
        /// CategoryDetail, stamped with the new id, and any AttachedAlarms, and finally registers a
        /// clone in _TreeNodeList through AddCategory. CategoryDetail and AttachedAlarms must be
        /// non-null, since both are dereferenced once an id exists.
        /// </summary>
        private int? SaveCategoryNode(MeasurementNode CurrentCategory)
        {
            IDataReader _DataReader = null;
            IDbTransaction _Transaction = null;
            int? _AnalyzedMeasurementID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // node_id is not written, so the database always assigns the id. The column order
                // is name, parent, node type, order.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('{0}',{1},{2},{3});";
                _sSQL = string.Format(_sSQL, CurrentCategory.NodeName.Replace("'", "''"), CurrentCategory.ParentID, (int)CurrentCategory.TreeNodeType, CurrentCategory.NodeOrder);
                _sSQL += _Database.LastInsertID();

                IDbCommand _Command = _Database.GetCommand();
                _Command.CommandText = _sSQL;
                _Command.Connection = _Database.GetConnection();
                // Opens the connection and binds a new transaction shared by the node, detail and
                // alarm inserts.
                _Database.OpenConnection();
                _Transaction = _Database.GetTransaction();
                _Command.Transaction = _Transaction;
                try
                {
                    _DataReader = _Command.ExecuteReader();

                    // Without a result row the id stays null, and the else branch rolls back.
                    if (_DataReader.Read())
                    {
                        _AnalyzedMeasurementID = Convert.ToInt32(_DataReader[0].ToString());
                    }

                    _DataReader.Close();

                    if (_AnalyzedMeasurementID != null)
                    {
                        // CategoryID is set on the caller's CategoryDetail before it is saved, so
                        // the detail row carries the new node's id. The caller's detail object
                        // keeps that id afterwards.
                        CurrentCategory.CategoryDetail.CategoryID = _AnalyzedMeasurementID;

                        SaveCategoryDetail(CurrentCategory.CategoryDetail, _Transaction);

                        // Alarms are saved only when at least one is attached. A failure there
                        // rolls back the node and detail rows too.
                        if (CurrentCategory.AttachedAlarms.Count > 0)
                        {
                            SaveAttachedAlarms(Convert.ToInt32(_AnalyzedMeasurementID), CurrentCategory.AttachedAlarms, _Transaction);
                        }

                        // The commit precedes the list update, so AddCategory only ever sees
                        // committed nodes on this path.
                        _Transaction.Commit();

                        // A clone with the new id replaces any list entry under the same key
                        // before AddCategory registers it.
                        MeasurementNode _Node = CurrentCategory.Clone() as MeasurementNode;
                        _Node.NodeID = _AnalyzedMeasurementID;

                        if (_TreeNodeList.ContainsKey(_AnalyzedMeasurementID))
                        {
                            _TreeNodeList.Remove(_AnalyzedMeasurementID);
                        }

                        AddCategory(_Node);
                    }
                    else
                    {
                        _Transaction.Rollback();
                    }

                    return _AnalyzedMeasurementID;
                }
                catch (Exception _Exc)
                {
                    _Transaction.Rollback();
                    throw _Exc;
                }
                finally
                {
                    // Runs on every exit and closes the connection this method opened.
                    if (_DataReader != null)
                    {
                        _DataReader.Close();
                    }

                    if (_Transaction != null)
                    {
                        _Transaction.Dispose();
                    }

                    _Database.CloseConnection();
                }
            }

            // On the facade path, _Database owns the transaction that the detail and alarm saves
            // join via CurrentTransaction.
            _Database.OpenConnection();
            _Database.BeginTransaction();

            // NodeID and m_guid are reset so the category is always saved as a new object.
            CurrentCategory.NodeID = null;
            CurrentCategory.m_guid = Guid.Empty;
            try
            {
                PersistenceFacade.GetInstance.Set(CurrentCategory);
                List<Object> _Node = PersistenceFacade.GetInstance.Get(CurrentCategory, MeasurementNode.className);

                // The detail and alarms are stored only when Get returns exactly one
                // MeasurementNode.
                if (_Node.Count == 1)
                {
                    _AnalyzedMeasurementID = Convert.ToInt32(((MeasurementNode)_Node[0]).NodeID);

                    if (_AnalyzedMeasurementID != null)
                    {
                        CurrentCategory.CategoryDetail.CategoryID = _AnalyzedMeasurementID;

                        SaveCategoryDetail(CurrentCategory.CategoryDetail, _Database.CurrentTransaction);

                        if (CurrentCategory.AttachedAlarms.Count > 0)
                        {
                            SaveAttachedAlarms(Convert.ToInt32(_AnalyzedMeasurementID), CurrentCategory.AttachedAlarms, _Database.CurrentTransaction);
                        }
                    }
                }

                // The clone is placed into _TreeNodeList through AddCategory before
                // CommitTransaction, inside the try.
                MeasurementNode _Nodes = CurrentCategory.Clone() as MeasurementNode;
                _Nodes.NodeID = _AnalyzedMeasurementID;
                if (_TreeNodeList.ContainsKey(_AnalyzedMeasurementID))
                {
                    _TreeNodeList.Remove(_AnalyzedMeasurementID);
                }

                AddCategory(_Nodes);     

                _Database.CommitTransaction();

                return _AnalyzedMeasurementID;
            }
            catch (Exception _Exc)
            {
                // Rolls back, clears the facade cache and rethrows the original exception object.
                _Database.RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();
                throw _Exc;
            }
        }        
    }
}
