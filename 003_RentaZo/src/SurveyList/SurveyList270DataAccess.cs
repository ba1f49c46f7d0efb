/*
 * Reads and writes survey lists (tbl_mast_lists rows under a root node) and their items
 * (tbl_mast_listnodes rows that link a list to a tree node, with an order). Each method formats
 * SQL text into the shared _SQL field and runs it through the base-class ExecuteSQL/ExecuteReader
 * or through a command built on _Database. Rows are then mapped onto SurveyList and SurveyListItem
 * objects. Text values are quoted by doubling single quotes, and ID arrays pass through
 * JoinNumericIDs before reaching an IN list. On SQLite some inserts carry explicit IDs and reads
 * skip the active filters. Overloads that take an IDbTransaction let a caller write a list and its
 * items as one unit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using static RentaZo.Base_Classes.BLShared;
using RentaZo.Database;
namespace RentaZo.SurveyList
{
    public partial class SurveyList270DataAccess : SurverListDataAccess
    {
        /// <summary>
        /// Holds the SQL text of the most recent call; every method overwrites it before use, so it
        /// never carries state from one call to the next.
        /// </summary>
        private string _SQL = string.Empty;

        /// <summary>
        /// Keeps only entries that parse as long and re-emits them in canonical form, so only
        /// digits and a minus sign reach the IN list. Example: {"12", " 7", "abc", "007"} gives
        /// "12,7,7". A null or fully rejected input gives "null", which no ID matches.
        /// </summary>
        private static string JoinNumericIDs(IEnumerable<string> ids)
        {
            List<string> safeIDs = new List<string>();
            if (ids != null)
            {
                foreach (string id in ids)
                {
                    long value;
                    // TryParse accepts surrounding whitespace and a leading sign, so " 7" and "-3"
                    // pass, and ToString re-emits them without padding or leading zeros.
                    if (long.TryParse(id, out value))
                    { safeIDs.Add(value.ToString()); }
                }
            }
            // Returning "null" instead of an empty string keeps the statement "in (null)"
            // syntactically valid, because "in ()" would not parse.
            return safeIDs.Count == 0 ? "null" : string.Join(",", safeIDs.ToArray());
        }

        /// <summary>
        /// Inserts one list row and lets the sequence assign lst_id; the new ID is not returned.
        /// Any exception from ExecuteSQL becomes a false result, so callers must check the return
        /// value.
        /// </summary>
        public override bool SaveSurveyList(SurveyList CurrentList)
        {
            _SQL = "Insert into tbl_mast_lists (lst_name, df_id, lst_order) values ('{0}',{1},{2});";

            
            // Doubling quotes keeps a name such as Kid's list inside its literal as 'Kid''s list'.
            // A null SurverListName throws here, outside the try, so that exception reaches the
            // caller instead of becoming false.
            _SQL = string.Format(_SQL, CurrentList.SurverListName.Replace("'","''"), CurrentList.RootID, CurrentList.ListOrder);

            try 
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (System.Exception e)
            { return false; }
        }
        /// <summary>
        /// Rewrites name, root and order of the row matched by SurverListID; like SaveSurveyList, a
        /// failure returns false instead of throwing.
        /// </summary>
        public override bool UpdateSurveyList(SurveyList CurrentList)
        {
            _SQL = "Update tbl_mast_lists set lst_name='{0}',df_id={1}, lst_order={2} where lst_id={3};";

            _SQL = string.Format(_SQL, CurrentList.SurverListName.Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder, CurrentList.SurverListID);

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (System.Exception e)
            { return false; }
        }
        /// <summary>
        /// The cascading foreign key on tbl_mast_listnodes removes the list's item rows along with
        /// the list. Unlike the save and update methods, failures are rethrown.
        /// </summary>
        public override bool DeleteSurveyList(int CurrentListID)
        {
            _SQL = "Delete from tbl_mast_lists where lst_id={0};";

            _SQL = string.Format(_SQL, CurrentListID);
            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (System.Exception e)
            { throw e; }
        }
        /// <summary>
        /// ln_id is left to its sequence default, and the item's own SurveyListItemID is not used.
        /// </summary>
        public override bool SaveSurveyListItem(SurveyListItem CurrentListItem)
        {
            _SQL = "Insert into tbl_mast_listnodes (lst_id,node_id,ln_order) values({0},{1},{2});";

            _SQL = string.Format(_SQL, CurrentListItem.SureveyListID, CurrentListItem.TreeNodeID, CurrentListItem.ListItemOrder);

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (System.Exception e)
            { throw e; }

        }
        /// <summary>
        /// All inserts are concatenated into one script and sent in a single ExecuteSQL call, so
        /// they run in list order.
        /// </summary>
        public override bool SaveSurveyListItems(List<SurveyListItem> CurrentListItems)
        {
            _SQL = string.Empty;
            for (int index = 0; index < CurrentListItems.Count; index++)
            {
                _SQL += string.Format("Insert into tbl_mast_listnodes (lst_id,node_id,ln_order) values({0},{1},{2});", 
                    CurrentListItems[index].SureveyListID, 
                    CurrentListItems[index].TreeNodeID, 
                    CurrentListItems[index].ListItemOrder);
            }
            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (System.Exception e)
            { throw e; }

        }
        /// <summary>
        /// Because lst_id is also rewritten, this can move an item to another list as well as
        /// change its node or order; failures return false.
        /// </summary>
        public override bool UpdateSurveyListItem(SurveyListItem CurrentListItem)
        {
            _SQL = "Update tbl_mast_listnodes set lst_id={0},node_id={1},ln_order={2} where ln_id={3};";

            _SQL = string.Format(_SQL, CurrentListItem.SureveyListID, CurrentListItem.TreeNodeID, CurrentListItem.ListItemOrder, CurrentListItem.SurveyListItemID);

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (System.Exception e)
            { return false; }
        }
        /// <summary>
        /// Removes one item by ln_id; the list row is untouched, and failures return false.
        /// </summary>
        public override bool DeleteSurveyListItem(int CurrentListItemID)
        {
            _SQL = "Delete from tbl_mast_listnodes where ln_id={0};";
            _SQL = string.Format(_SQL, CurrentListItemID);
            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (System.Exception e)
            { return false; }
        }

        /// <summary>
        /// Loads every list under the root and then, with one extra query per list, fills each
        /// list's SurveyListItems in ln_order. For example, 3 lists cost 4 queries.
        /// </summary>
        public override List<SurveyList> RetrieveEntireSurvey(int CurrentRootID,bool usingNodeName170)
        {
            List<SurveyList> _SurveyList = new List<SurveyList>();
            System.Data.IDataReader _DR = null;

            _SQL = "Select lst_id, lst_name, df_id,lst_order from tbl_mast_lists where df_id={0} order by lst_order;";
            _SQL = string.Format(_SQL, CurrentRootID);

            try
            {
                // The first reader must be fully read and closed before the per-list queries run,
                // which is why the lists are collected into memory first.
                _DR = ExecuteReader(_SQL);

                while (_DR.Read())
                {

                    SurveyList _Survey = new SurveyList();
                    _Survey.SurverListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _Survey.SurverListName = _DR["lst_name"].ToString();
                    _Survey.RootID = System.Convert.ToInt32(_DR["df_id"].ToString());
                    _Survey.ListOrder = System.Convert.ToInt32(_DR["lst_order"].ToString());
                    // Logs each list as it is read, tagged with the database type, at verbose
                    // level.
                    Log.Instance.LogMsg("270 survey read from DB - " + _Database.DbType.ToString() + " Info - " + _Survey.ToString(), Log.Level.Verbose);

                    _SurveyList.Add(_Survey);
                }
            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }

            try
            {
                for (Int32 _Index = 0; _Index < _SurveyList.Count; _Index++)
                {
                    // Outside SQLite, items whose tree node has active=false are left out; the
                    // SQLite query has no active filter, so it returns them too.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        _SQL = "Select ln_id, lst_id, a.node_id,b.node_name,ln_order from tbl_mast_listnodes a, tbl_mast_nodes b " +
                                "where a.node_id=b.node_id and lst_id={0} order by ln_order;";
                    }
                    else
                    {
                        _SQL = "Select ln_id, lst_id, a.node_id,b.node_name,ln_order from tbl_mast_listnodes a, tbl_mast_nodes b " +
                                "where b.active=true and a.node_id=b.node_id and lst_id={0} order by ln_order;";
                    }

                    _SQL = string.Format(_SQL, _SurveyList[_Index].SurverListID);
                    _DR = ExecuteReader(_SQL);

                    while (_DR.Read())
                    {
                        SurveyListItem _ListItem = new SurveyListItem();
                        _ListItem.SurveyListItemID = System.Convert.ToInt32(_DR["ln_id"].ToString());
                        _ListItem.SureveyListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                        _ListItem.TreeNodeID = System.Convert.ToInt32(_DR["node_id"].ToString());
                        _ListItem.TreeNodeName = _DR["node_name"].ToString();
                        _ListItem.ListItemOrder = System.Convert.ToInt32(_DR["ln_order"].ToString());

                        // Items are appended to the list object already in _SurveyList, matched by
                        // index to the list whose ID went into the query.
                        _SurveyList[_Index].SurveyListItems.Add(_ListItem);
                    }

                    // Each reader is closed before the next iteration opens another; the finally
                    // block covers a reader left open by an exception.
                    _DR.Close();

                }
            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


            return _SurveyList;
        }

        /// <summary>
        /// Inserts a list and reads it back as stored. Returns null when the insert script yields
        /// no ID row.
        /// </summary>
        public override SurveyList SaveAndRetriveSurveyList(SurveyList CurrentList)
        {
            SurveyList _List = null;
            System.Data.IDataReader _DR = null;
            int? newID = null;

            _SQL = "Insert into tbl_mast_lists (lst_name, df_id,lst_order) values ('{0}',{1},{2});";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);
            // LastInsertID's text is appended so the same command returns the new key as its first
            // column; that is why this uses ExecuteReader instead of ExecuteSQL.
            _SQL += _Database.LastInsertID("");

            try
            {
                _DR = ExecuteReader(_SQL);

                // Only the first row's first column is read, since the appended query yields a
                // single key.
                if (_DR.Read())
                { newID = System.Convert.ToInt32(_DR[0].ToString()); }


            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }

            //Saving the survey item completed, retrieve the information from survey list table

            if (newID.HasValue)
            { _List = RetrieveSurveyList(System.Convert.ToInt32(newID)); }

            // The result comes from RetrieveSurveyList, so SurveyListItems is not loaded here.
            return _List;
        }
        /// <summary>
        /// Returns the list with this lst_id, or null when no row matches; items are not loaded.
        /// </summary>
        public override SurveyList RetrieveSurveyList(int CurrentListID)
        {
            SurveyList _List = null;
            System.Data.IDataReader _DR = null;

            _SQL = "Select lst_id, lst_name, df_id,lst_order from tbl_mast_lists where lst_id={0} order by lst_order;";

            _SQL = string.Format(_SQL, CurrentListID);

            try
            {
                _DR = ExecuteReader(_SQL);

                // lst_id is the primary key, so at most one row can be read here.
                if (_DR.Read())
                {
                    _List = new SurveyList();
                    _List.SurverListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _List.SurverListName = _DR["lst_name"].ToString();
                    _List.RootID = System.Convert.ToInt32(_DR["df_id"].ToString());
                    _List.ListOrder = System.Convert.ToInt32(_DR["lst_order"].ToString());
                }

            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


            return _List;

        }
        /// <summary>
        /// Looks a list up by exact name under one root and returns the first match or null. A null
        /// SurveyListName throws at the Replace call, before the query runs.
        /// </summary>
        public override SurveyList RetrieveSurveyList(string SurveyListName, int CurrentRootID)
        {
            SurveyList _List = null;
            System.Data.IDataReader _DR = null;

            _SQL = "Select lst_id, lst_name, df_id,lst_order from tbl_mast_lists where df_id={0} and lst_name='{1}' order by lst_order;";

            _SQL = string.Format(_SQL, CurrentRootID, SurveyListName.Replace("'","''"));

            try
            {
                _DR = ExecuteReader(_SQL);

                if (_DR.Read())
                {
                    _List = new SurveyList();
                    _List.SurverListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _List.SurverListName = _DR["lst_name"].ToString();
                    _List.RootID = System.Convert.ToInt32(_DR["df_id"].ToString());
                    _List.ListOrder = System.Convert.ToInt32(_DR["lst_order"].ToString());
                }

            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


            return _List;

        }
        /// <summary>
        /// The inner join with tbl_mast_nodes means an item whose node row is missing is returned
        /// as null, the same as an unknown ln_id. No active filter is applied.
        /// </summary>
        public override SurveyListItem RetrieveSurveyListItem(int CurrentListItemID)
        {
            SurveyListItem _ListItem = null;
            System.Data.IDataReader _DR = null;

            // node_name is joined in so the item carries its node's display name in TreeNodeName.
            _SQL = "Select ln_id, lst_id, a.node_id,b.node_name,ln_order from tbl_mast_listnodes a, tbl_mast_nodes b " +
                "where a.node_id=b.node_id and ln_id={0};";
            _SQL = string.Format(_SQL, CurrentListItemID);
            try
            {
                _DR = ExecuteReader(_SQL);

                if (_DR.Read())
                {
                    _ListItem = new SurveyListItem();
                    _ListItem.SurveyListItemID = System.Convert.ToInt32(_DR["ln_id"].ToString());
                    _ListItem.SureveyListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _ListItem.TreeNodeID = System.Convert.ToInt32(_DR["node_id"].ToString());
                    _ListItem.TreeNodeName = _DR["node_name"].ToString();
                    _ListItem.ListItemOrder = System.Convert.ToInt32(_DR["ln_order"].ToString());

                }

            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


            return _ListItem;

        }

        /// <summary>
        /// Same per-list item query and mapping as the loop inside RetrieveEntireSurvey, returning
        /// an empty list when the list has no visible items.
        /// </summary>
        public override List<SurveyListItem> RetrieveSurveyListItems(int CurrentListID, bool usingNodeName170)
        {
            System.Data.IDataReader _DR = null;
            List<SurveyListItem> _SurveyListItems = new List<SurveyListItem>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _SQL = "Select ln_id, lst_id, a.node_id,b.node_name,ln_order from tbl_mast_listnodes a, tbl_mast_nodes b " +
                   "where a.node_id=b.node_id and lst_id={0} order by ln_order;";
            }
            else
            {
                _SQL = "Select ln_id, lst_id, a.node_id,b.node_name,ln_order from tbl_mast_listnodes a, tbl_mast_nodes b " +
                    "where b.active=true and a.node_id=b.node_id and lst_id={0} order by ln_order;";
            }

            _SQL = string.Format(_SQL, CurrentListID);
            try
            {

                _DR = ExecuteReader(_SQL);

                while (_DR.Read())
                {
                    SurveyListItem _ListItem = new SurveyListItem();
                    _ListItem.SurveyListItemID = System.Convert.ToInt32(_DR["ln_id"].ToString());
                    _ListItem.SureveyListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _ListItem.TreeNodeID = System.Convert.ToInt32(_DR["node_id"].ToString());
                    _ListItem.TreeNodeName = _DR["node_name"].ToString();
                    _ListItem.ListItemOrder = System.Convert.ToInt32(_DR["ln_order"].ToString());

                    _SurveyListItems.Add(_ListItem);
                }

                return _SurveyListItems;

            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


        }
        /// <summary>
        /// Returns every item row across all lists, grouped by lst_id and then ln_order. There is
        /// no node join, so TreeNodeName stays unset.
        /// </summary>
        public override List<SurveyListItem> RetrieveSurveyListItems()
        {
            System.Data.IDataReader _DR = null;
            List<SurveyListItem> _SurveyListItems = new List<SurveyListItem>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _SQL = "Select ln_id, lst_id, node_id, ln_order from tbl_mast_listnodes order by lst_id, ln_order;";
            }
            else
            {
                // Outside SQLite this filters on the listnode row's own active flag, not on the
                // node's flag as the per-list queries do.
                _SQL = "Select ln_id, lst_id, node_id, ln_order from tbl_mast_listnodes where active=true order by lst_id, ln_order;";
            }
             
            try
            {

                _DR = ExecuteReader(_SQL);

                while (_DR.Read())
                {
                    SurveyListItem _ListItem = new SurveyListItem();
                    _ListItem.SurveyListItemID = System.Convert.ToInt32(_DR["ln_id"].ToString());
                    _ListItem.SureveyListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _ListItem.TreeNodeID = System.Convert.ToInt32(_DR["node_id"].ToString());
                    _ListItem.ListItemOrder = System.Convert.ToInt32(_DR["ln_order"].ToString());

                    _SurveyListItems.Add(_ListItem);
                }

                return _SurveyListItems;

            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


        }
        /// <summary>
        /// Lists under one root in lst_order, without their items; compare RetrieveEntireSurvey,
        /// which also loads items.
        /// </summary>
        public override List<SurveyList> RetrieveSurveyLists(int CurrentRootID)
        {
            List<SurveyList> _SurveyList = new List<SurveyList>();
            System.Data.IDataReader _DR = null;

            _SQL = "Select lst_id, lst_name, df_id,lst_order from tbl_mast_lists where df_id={0} order by lst_order;";
            _SQL = string.Format(_SQL, CurrentRootID);

            try
            {
                _DR = ExecuteReader(_SQL);

                while (_DR.Read())
                {

                    SurveyList _Survey = new SurveyList();
                    _Survey.SurverListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _Survey.SurverListName = _DR["lst_name"].ToString();
                    _Survey.RootID = System.Convert.ToInt32(_DR["df_id"].ToString());
                    _Survey.ListOrder = System.Convert.ToInt32(_DR["lst_order"].ToString());

                    _SurveyList.Add(_Survey);
                }
            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


            return _SurveyList;
        }
        /// <summary>
        /// Entries that do not parse as numbers are dropped by JoinNumericIDs; for example
        /// {"3","x","5"} queries lst_id in (3,5). Empty or null input yields an empty result.
        /// </summary>
        public override List<SurveyList> RetrieveSurveyLists(string[] ListIDs)
        {
            List<SurveyList> _SurveyList = new List<SurveyList>();
            System.Data.IDataReader _DR = null;

            _SQL = "Select lst_id, lst_name, df_id,lst_order from tbl_mast_lists where lst_id in ({0}) order by lst_order;";
            _SQL = string.Format(_SQL, JoinNumericIDs(ListIDs));

            try
            {
                _DR = ExecuteReader(_SQL);

                while (_DR.Read())
                {

                    SurveyList _Survey = new SurveyList();
                    _Survey.SurverListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _Survey.SurverListName = _DR["lst_name"].ToString();
                    _Survey.RootID = System.Convert.ToInt32(_DR["df_id"].ToString());
                    _Survey.ListOrder = System.Convert.ToInt32(_DR["lst_order"].ToString());

                    _SurveyList.Add(_Survey);
                }
            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


            return _SurveyList;
        }
        /// <summary>
        /// The given IDs are compared against tbl_mast_listnodes.node_id. The subquery form returns
        /// each list once even when several of its items match.
        /// </summary>
        public override List<SurveyList> RetrieveSurveyListsByListItems(string[] ListItemIDs)
        {
            List<SurveyList> _SurveyList = new List<SurveyList>();
            System.Data.IDataReader _DR = null;

            _SQL = "Select lst_id, lst_name, df_id,lst_order from tbl_mast_lists where lst_id in " +
                "(select lst_id from tbl_mast_listnodes where node_id in ({0})) order by lst_order;";
            _SQL = string.Format(_SQL, JoinNumericIDs(ListItemIDs));

            try
            {
                _DR = ExecuteReader(_SQL);

                while (_DR.Read())
                {

                    SurveyList _Survey = new SurveyList();
                    _Survey.SurverListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _Survey.SurverListName = _DR["lst_name"].ToString();
                    _Survey.RootID = System.Convert.ToInt32(_DR["df_id"].ToString());
                    _Survey.ListOrder = System.Convert.ToInt32(_DR["lst_order"].ToString());

                    _SurveyList.Add(_Survey);
                }
            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }


            return _SurveyList;
        }
        /// <summary>
        /// In NewEntry mode, any list under the same root with this name counts. In other modes, the
        /// list's own lst_id is excluded, so saving a list under its unchanged name is not reported
        /// as a clash.
        /// </summary>
        public override bool SurverListNameExsits(SurveyList CurrentList, BLShared.UIModes CurrentMode)
        {
            System.Data.IDataReader _DR = null;
            bool _IsExist = false;

            // A new list has no lst_id yet, so only the name and root are compared; see the
            // summary above for the other modes.
            if (CurrentMode == UIModes.NewEntry)
            {
                _SQL = "Select lst_id from tbl_mast_lists where df_id={0} and lst_name='{1}';";
                _SQL = string.Format(_SQL, CurrentList.RootID, CurrentList.SurverListName.Replace("'", "''"));
            }
            else
            {
                _SQL = "Select lst_id from tbl_mast_lists where df_id={0} and lst_name='{1}' and lst_id<>{2};";
                _SQL = string.Format(_SQL, CurrentList.RootID, CurrentList.SurverListName.Replace("'", "''"), CurrentList.SurverListID);
            }

            try
            {
                _DR = ExecuteReader(_SQL, true);

                if (_DR.Read())
                { _IsExist = true; }

                // Closed as soon as the check is done; the finally block closes it again on every
                // path, including an exception.
                _DR.Close();

            }
            catch (System.Exception e)
            { throw e; }
            finally
            {
                if (_DR != null)
                { _DR.Close(); }
            }
            // The log line records the list and the outcome of the check at verbose level.
            Log.Instance.LogMsg("270 survey reading from DB " + _Database.DbType.ToString() + " info " + CurrentList.ToString() + " exists = " + _IsExist.ToString(), Log.Level.Verbose);
            return _IsExist;

        }
        /// <summary>
        /// True when the list already holds an item for this tree node, whatever its order or
        /// ln_id.
        /// </summary>
        public override bool SurveyListItemExsits(SurveyListItem CurrentListItem)
        {
            System.Data.IDataReader _DR = null;
            bool _IsExist = false;

            _SQL = "Select ln_id from tbl_mast_listnodes where lst_id={0} and node_id={1};";
            _SQL = string.Format(_SQL, CurrentListItem.SureveyListID, CurrentListItem.TreeNodeID);
            try
            {
                _DR = ExecuteReader(_SQL);

                if (_DR.Read())
                { _IsExist = true; }
            }
            catch (System.Exception e)
            { throw e; }
            finally
            {
                if (_DR != null)
                { _DR.Close(); }
            }

            return _IsExist;
        }
        /// <summary>
        /// True when the list holds any of the given nodes. Empty or all non-numeric input becomes
        /// "in (null)", which matches nothing and gives false.
        /// </summary>
        public override bool SurveyListItemsExsits(int CurrentListID, string[] ListItemIDs)
        {
            System.Data.IDataReader _DR = null;
            bool _IsExist = false;

            _SQL = "Select ln_id from tbl_mast_listnodes where lst_id={0} and node_id in ({1});";
            _SQL = string.Format(_SQL, CurrentListID, JoinNumericIDs(ListItemIDs));
            try
            {
                _DR = ExecuteReader(_SQL);

                if (_DR.Read())
                { _IsExist = true; }
            }
            catch (System.Exception e)
            { throw e; }
            finally
            {
                if (_DR != null)
                { _DR.Close(); }
            }

            return _IsExist;
        }


        /// <summary>
        /// Runs on the caller's connection and transaction; the caller opens the connection and
        /// decides when to commit or roll back. The target list ID comes from CurrentListID, and
        /// each item's own SureveyListID is ignored.
        /// </summary>
        public override bool SaveSurveyListItems(int CurrentListID, List<SurveyListItem> CurrentListItems,System.Data.IDbTransaction Trans)
        {
            _SQL = string.Empty;
            for (int index = 0; index < CurrentListItems.Count; index++)
            {
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // On SQLite each item's SurveyListItemID is written as ln_id, so existing item
                    // IDs are carried into the new rows; other databases let the sequence assign
                    // ln_id.
                    _SQL += string.Format("Insert into tbl_mast_listnodes (ln_id, lst_id,node_id,ln_order) values({0},{1},{2},{3});", 
                        CurrentListItems[index].SurveyListItemID,CurrentListID, CurrentListItems[index].TreeNodeID, CurrentListItems[index].ListItemOrder);
                }
                else
                {
                    _SQL += string.Format("Insert into tbl_mast_listnodes (lst_id,node_id,ln_order) values({0},{1},{2});", 
                        CurrentListID, CurrentListItems[index].TreeNodeID, CurrentListItems[index].ListItemOrder);
                }
            }
            // A raw command is used instead of ExecuteSQL so the inserts join the transaction
            // passed in.
            System.Data.IDbCommand command = _Database.GetCommand();
            command.CommandText = _SQL;
            command.Connection = _Database.GetConnection();
            command.Transaction = Trans;

            try
            {
                command.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception e)
            { throw e; }
        }
        /// <summary>
        /// Replaces the list's items wholesale: one delete of every row for the list, then one
        /// insert per item. Rows get fresh ln_id values, and an empty CurrentListItems leaves the
        /// list with no items.
        /// </summary>
        public override bool UpdateSurveyListItems(int CurrentListID, List<SurveyListItem> CurrentListItems,System.Data.IDbTransaction Trans)
        {
            // The delete comes first in the same script, so the inserts cannot clash with the rows
            // being replaced.
            _SQL = string.Format("delete from tbl_mast_listnodes where lst_id={0};", CurrentListID);
            for (int index = 0; index < CurrentListItems.Count; index++)
            {
                _SQL += string.Format("insert into tbl_mast_listnodes (lst_id,node_id,ln_order) values({0},{1},{2});", 
                    CurrentListID, CurrentListItems[index].TreeNodeID, CurrentListItems[index].ListItemOrder);
            }
            System.Data.IDbCommand command = _Database.GetCommand();
            command.CommandText = _SQL;
            command.Connection = _Database.GetConnection();
            command.Transaction = Trans;

            try
            {
                command.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception e)
            { throw e; }
        }
        /// <summary>
        /// Inserts a list and all of its items in one transaction that this method owns. It opens
        /// the connection, commits after both steps, and rolls back if no new ID comes back or
        /// anything throws.
        /// </summary>
        public override bool SaveEntireSurveyList(SurveyList CurrentList)
        {
            System.Data.IDataReader _DR = null;
            System.Data.IDbTransaction _Trans = null;
            int? newID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // On SQLite the caller's SurverListID becomes lst_id, so the row keeps an ID
                // chosen elsewhere; other databases take it from seq_lists.
                _SQL = "Insert into tbl_mast_lists (lst_id, lst_name, df_id,lst_order) values ({0},'{1}',{2},{3});";
                _SQL = string.Format(_SQL, CurrentList.SurverListID, CurrentList.SurverListName.Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);
            }
            else
            {
                _SQL = "Insert into tbl_mast_lists (lst_name, df_id,lst_order) values ('{0}',{1},{2});";
                _SQL = string.Format(_SQL, CurrentList.SurverListName.Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);
            }
            // Appending LastInsertID's text makes the insert command also return the new key,
            // which the items then use as their lst_id.
            _SQL += _Database.LastInsertID("");

            System.Data.IDbCommand command = _Database.GetCommand();
            command.CommandText = _SQL;
            command.Connection = _Database.GetConnection();
            // The connection is opened before GetTransaction because the transaction is begun on
            // it; the finally block disposes the transaction and closes the connection.
            _Database.OpenConnection();
            _Trans = _Database.GetTransaction();
            command.Transaction = _Trans;
            try
            {
                _DR = command.ExecuteReader();

                if (_DR.Read())
                { newID = System.Convert.ToInt32(_DR[0].ToString()); }

                // The reader is closed before SaveSurveyListItems issues another command on the
                // same connection.
                _DR.Close();

                if (newID.HasValue)
                {
                    SaveSurveyListItems(System.Convert.ToInt32(newID), CurrentList.SurveyListItems, _Trans);
                    _Trans.Commit();
                }
                else
                { _Trans.Rollback(); }

                // Also reached after the rollback when no ID row came back, so true alone does not
                // prove the list was stored.
                return true;
            }
            catch (System.Exception e)
            {
                // Rolls back both the list insert and any item inserts before rethrowing.
                _Trans.Rollback();
                throw e;
            }
            finally
            {
                if (_DR != null)
                { _DR.Close(); }

                if (_Trans != null)
                { _Trans.Dispose(); }

                _Database.CloseConnection();
            }
        }
        /// <summary>
        /// Opens its own connection and transaction, updates the list row, then replaces all items
        /// through UpdateSurveyListItems on that same transaction.
        /// </summary>
        public override bool UpdateEntireSurveyList(SurveyList CurrentList)
        {
            System.Data.IDbTransaction _Trans = null;

            _SQL = "Update tbl_mast_lists set lst_name='{0}',df_id={1},lst_order={2} where lst_id={3};";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder, CurrentList.SurverListID);

            System.Data.IDbCommand command = _Database.GetCommand();
            command.CommandText = _SQL;
            command.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            _Trans = _Database.GetTransaction();
            command.Transaction = _Trans;
            try
            {
                command.ExecuteNonQuery();
                // Item rows are deleted and reinserted under SurverListID, so their ln_id values
                // change after this call.
                UpdateSurveyListItems(System.Convert.ToInt32(CurrentList.SurverListID), CurrentList.SurveyListItems, _Trans);
                // Logs the update, tagged with the database type, at verbose level.
                Log.Instance.LogMsg("survey updated to DB " + _Database.DbType.ToString() + " info " + CurrentList.ToString(), Log.Level.Verbose);
                return true;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Same insert as the one-argument overload, but the caller owns the connection and
        /// transaction; this method neither opens, commits nor rolls back.
        /// </summary>
        public override bool SaveEntireSurveyList(SurveyList CurrentList, System.Data.IDbTransaction Trans )
        {
            System.Data.IDataReader _DR = null;
            int? newID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _SQL = "Insert into tbl_mast_lists (lst_id, lst_name, df_id,lst_order) values ({0},'{1}',{2},{3});";
                _SQL = string.Format(_SQL, CurrentList.SurverListID, CurrentList.SurverListName.Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);
            }
            else
            {
                _SQL = "Insert into tbl_mast_lists (lst_name, df_id,lst_order) values ('{0}',{1},{2});";
                _SQL = string.Format(_SQL, CurrentList.SurverListName.Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);
            }
            _SQL += _Database.LastInsertID("");

            System.Data.IDbCommand command = _Database.GetCommand();
            command.CommandText = _SQL;
            command.Connection = _Database.GetConnection();
            command.Transaction = Trans;
            try
            {
                _DR = command.ExecuteReader();

                if (_DR.Read())
                { newID = System.Convert.ToInt32(_DR[0].ToString()); }

                // The reader is closed before the item inserts reuse the caller's connection.
                _DR.Close();

                if (newID.HasValue)
                {
                    // Items are written only when a new ID was read; without one the list insert
                    // stands alone inside the caller's transaction.
                    SaveSurveyListItems(System.Convert.ToInt32(newID), CurrentList.SurveyListItems, Trans);
                }
                // A null newID prints as an empty string in this log line.
                Log.Instance.LogMsg("survey saved to DB "+_Database.DbType.ToString()+" new id= "+newID.ToString()+" info "+ CurrentList.ToString(),Log.Level.Verbose);
                return true;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                if (_DR != null)
                { _DR.Close(); }
            }
        }
        /// <summary>
        /// The update and the item replacement run inside the caller's transaction, in that order;
        /// committing is left to the caller.
        /// </summary>
        public override bool UpdateEntireSurveyList(SurveyList CurrentList, System.Data.IDbTransaction Trans)
        {
            _SQL = "Update tbl_mast_lists set lst_name='{0}',df_id={1},lst_order={2} where lst_id={3};";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder, CurrentList.SurverListID);

            System.Data.IDbCommand command = _Database.GetCommand();
            command.CommandText = _SQL;
            command.Connection = _Database.GetConnection();
            command.Transaction = Trans;
            try
            {
                command.ExecuteNonQuery();
                UpdateSurveyListItems(System.Convert.ToInt32(CurrentList.SurverListID), CurrentList.SurveyListItems, Trans);

                return true;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Gives the next free lst_order under a root: one past the current maximum, or 0 when the
        /// root has no lists. For example, orders 0, 1 and 4 give 5. Gaps are not filled.
        /// </summary>
        public override int? GetNextSurveyListOrder(int CurrentRootID)
        {
            System.Data.IDataReader _DR = null;
            int? _NewOrder = null;

            _SQL = string.Format("select case when max(lst_order) is null then 0 else max(lst_order)+1 end as max_order from tbl_mast_lists where df_id={0};",CurrentRootID);

            try
            {
                _DR = ExecuteReader(_SQL);

                if (_DR.Read())
                { _NewOrder = System.Convert.ToInt32(_DR["max_order"].ToString()); }

                _DR.Close();

                return _NewOrder;
            }
            catch (System.Exception e)
            { throw e; }
            finally
            {
                if (_DR != null)
                { _DR.Close(); }

                // The connection is closed on every path, including after an exception.
                _Database.CloseConnection();
            }
        }
        /// <summary>
        /// Same rule for items within one list: existing ln_order values 0 and 2 give 3, and an
        /// empty list gives 0.
        /// </summary>
        public override int? GetNextSurveyListItemOrder(int CurrentListID)
        {
            System.Data.IDataReader _DR = null;
            int? _NewOrder = null;

            _SQL = string.Format("select case when max(ln_order) is null then 0 else max(ln_order)+1 end as max_order from tbl_mast_listnodes where lst_id={0};", CurrentListID);

            try
            {
                _DR = ExecuteReader(_SQL);

                if (_DR.Read())
                { _NewOrder = System.Convert.ToInt32(_DR["max_order"].ToString()); }

                _DR.Close();

                return _NewOrder;
            }
            catch (System.Exception e)
            { throw e; }
            finally
            {
                if (_DR != null)
                { _DR.Close(); }

                _Database.CloseConnection();
            }
        }
        /// <summary>
        /// Only lst_order is written, one update per list in a single script; names and roots are
        /// untouched.
        /// </summary>
        public override bool UpdateSurveyListOrder(List<SurveyList> CurrentLists)
        {
            try
            {
                _SQL = string.Empty;
                for (int index = 0; index < CurrentLists.Count; index++)
                { _SQL += string.Format("update tbl_mast_lists set lst_order={0} where lst_id={1};", CurrentLists[index].ListOrder, CurrentLists[index].SurverListID); }

                ExecuteSQL(_SQL);

                return true;
            }
            catch (System.Exception e)
            { throw e; }
        }
        /// <summary>
        /// Updates ln_order by ln_id for each item in one script, so each item must already carry
        /// its SurveyListItemID.
        /// </summary>
        public override bool UpdateSurveyListItemOrder(List<SurveyListItem> CurrentListItems)
        {
            try
            {
                _SQL = string.Empty;
                for (int index = 0; index < CurrentListItems.Count; index++)
                { _SQL += string.Format("update tbl_mast_listnodes set ln_order={0} where ln_id={1};", CurrentListItems[index].ListItemOrder, CurrentListItems[index].SurveyListItemID); }

                ExecuteSQL(_SQL);

                return true;
            }
            catch (System.Exception e)
            { throw e; }
        }
        /// <summary>
        /// Updates a single item's order, located by ln_id when known and otherwise by its list and
        /// node pair.
        /// </summary>
        public override bool UpdateSurveyListItemOrder(SurveyListItem surveyListItem)
        {
            try
            {
                _SQL = string.Empty;
                if (surveyListItem.SurveyListItemID != null)
                {
                    _SQL += string.Format("update tbl_mast_listnodes set ln_order={0} where ln_id={1};", surveyListItem.ListItemOrder, surveyListItem.SurveyListItemID);
                }
                else
                {
                    // Without an ln_id, every row with this list and node gets the new order.
                    _SQL += string.Format("update tbl_mast_listnodes set ln_order={0} where lst_id={1} and node_id={2};", surveyListItem.ListItemOrder, surveyListItem.SureveyListID, surveyListItem.TreeNodeID);
                }

                ExecuteSQL(_SQL);

                return true;
            }
            catch (System.Exception e)
            { throw e; }
        }

        /// <summary>
        /// Items from any list that point at the given nodes, in no stated order. There is no
        /// active filter, and non-numeric IDs are dropped by JoinNumericIDs.
        /// </summary>
        public override List<SurveyListItem> RetrieveSurveyListItemsByNodeIDs(List<string> NodeIDs)
        {
            System.Data.IDataReader _DR = null;
            List<SurveyListItem> _SurveyListItems = new List<SurveyListItem>();

            _SQL = "Select ln_id, lst_id, a.node_id,b.node_name,ln_order from tbl_mast_listnodes a, tbl_mast_nodes b " +
                    "where a.node_id=b.node_id and a.node_id in ({0});";

            _SQL = string.Format(_SQL, JoinNumericIDs(NodeIDs));
            try
            {

                _DR = ExecuteReader(_SQL);

                while (_DR.Read())
                {
                    SurveyListItem _ListItem = new SurveyListItem();
                    _ListItem.SurveyListItemID = System.Convert.ToInt32(_DR["ln_id"].ToString());
                    _ListItem.SureveyListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _ListItem.TreeNodeID = System.Convert.ToInt32(_DR["node_id"].ToString());
                    _ListItem.TreeNodeName = _DR["node_name"].ToString();
                    _ListItem.ListItemOrder = System.Convert.ToInt32(_DR["ln_order"].ToString());

                    _SurveyListItems.Add(_ListItem);
                }

            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }

            return _SurveyListItems;
        }

        /// <summary>
        /// Finds the item in one list whose node is a child of nodeParentID and whose category
        /// detail soft_id equals staticSoftID. Returns the first match or null.
        /// </summary>
        public override SurveyListItem RetreiveCorrespondingStaticSurveyItem(int surveyListID, int nodeParentID, string staticSoftID)
        {
            System.Data.IDataReader _DR = null;
            SurveyListItem _ListItem = null;
            _SQL = "select "+
                    "C.ln_id, "+
                    "C.lst_id, "+
                    "C.node_id, "+
                    "C.ln_order "+
                    "from " +
                    "tbl_mast_nodes A, " +
                    "tbl_mast_categorydetail B, " +
                    "tbl_mast_listnodes C " +
                    "where "+
                    "A.node_id = B.node_id and "+
                    "A.node_id = C.node_id and " +
                    "C.lst_id = {0} and " +
                    "A.node_parentid = {1} and " +
                    "B.soft_id = '{2}';";
            // A null staticSoftID is compared as an empty string rather than throwing; quotes are
            // doubled as in the other text literals.
            _SQL = string.Format(_SQL,surveyListID,nodeParentID,(staticSoftID ?? string.Empty).Replace("'", "''"));
            try
            {
                _DR = ExecuteReader(_SQL);

                if(_DR.Read())
                {
                    _ListItem = new SurveyListItem();

                    _ListItem.SurveyListItemID = System.Convert.ToInt32(_DR["ln_id"].ToString());
                    _ListItem.SureveyListID = System.Convert.ToInt32(_DR["lst_id"].ToString());
                    _ListItem.TreeNodeID = System.Convert.ToInt32(_DR["node_id"].ToString());
                    // TreeNodeName is left unset because this query does not select node_name.
                    _ListItem.ListItemOrder = System.Convert.ToInt32(_DR["ln_order"].ToString());
                }

            }
            catch (System.Exception e)
            { throw e; }
            finally
            { if (_DR != null) { _DR.Close(); } }

            return _ListItem;
        }

        
    }
    
}
