/*
 * Reads and writes survey lists and their ordered points. Lists live in tbl_mast_survey_ixvilio
 * and points in tbl_mast_survey_ixvilio_nodes, while a few methods read or reorder
 * tbl_mast_listnodes instead. Each method builds its SQL as text in the shared _SQL field,
 * uppercasing names and doubling single quotes, then runs it through the base class helpers or
 * through a command built from _Database. The schema method has to run before the rest, because it
 * creates both tables and their sequences. The single-row saves report failure as false, while
 * reads, ordering and the whole-list saves rethrow; the whole-list saves either own a transaction
 * or join one passed in, and write the list row before its points.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Infragistics.Win.UltraWinTree;

using SystemDB = RentaZo.Database;
using BLUASShared = RentaZo.Base_Classes.BLShared;


namespace RentaZo.SurveyList
{
    /// <summary>
    /// Data access for survey lists of the 170 model, stored in tbl_mast_survey_ixvilio and its
    /// points table. Reads behave differently on SQLite, where the active flag is not filtered.
    /// </summary>
    public class SurveyList170DataAccess : SurverListDataAccess
    {
        /// <summary>
        /// Holds the text of the statement being built. Every method assigns it afresh before
        /// running it. Nested calls overwrite it: SaveEntireSurveyList calls SaveSurveyListItems,
        /// so after that call _SQL holds the point inserts rather than the list insert.
        /// </summary>
        private string _SQL = string.Empty;

        /// <summary>
        /// Parses each ID as a 64-bit integer and rewrites it in invariant form, so only digits
        /// reach the IN clause. For example, {"7", " 12", "+3", "007"} gives "7,12,3,7". Leading
        /// and trailing spaces and a sign are accepted. Text that is not a number throws
        /// FormatException, and a value beyond the long range throws OverflowException, both before
        /// any SQL is built. An empty sequence yields "null", which no ID matches.
        /// </summary>
        private static string JoinIDs(IEnumerable<string> IDs)
        {
            List<string> Values = new List<string>();
            foreach (string ID in IDs)
            {
                Values.Add(long.Parse(ID, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            return Values.Count == 0 ? "null" : string.Join(",", Values.ToArray());
        }

        /// <summary>
        /// Builds a PostgreSQL script that drops the point table, the list table and the list
        /// sequence, then recreates that sequence and the list table. The point table is dropped
        /// first because its foreign key references the list table, and PostgreSQL will not drop a
        /// referenced table without CASCADE. survey_id defaults to nextval of the sequence, which
        /// is why every insert in this class leaves that column out.
        /// </summary>
        private string CreateList()
        {
            string DropClause = "DROP TABLE IF EXISTS tbl_mast_survey_ixvilio_nodes;DROP TABLE IF EXISTS tbl_mast_survey_ixvilio;DROP SEQUENCE IF EXISTS seq_garralia170lists;";

            // With INCREMENT 1, START 1 and CACHE 1, each nextval hands out the next integer, so
            // the first list saved gets survey_id 1, the next 2, and so on.
            string CreateQuery = "CREATE SEQUENCE seq_garralia170lists " +
                                    " INCREMENT 1 " +
                                    " MINVALUE 1 " +
                                    " MAXVALUE 9223372036854775807 " +
                                    " START 1 " +
                                    " CACHE 1; " +
                                "ALTER TABLE seq_garralia170lists OWNER TO postgres;";            
            // tree_id must name an existing tbl_mast_nodes row. ON DELETE CASCADE removes a tree
            // node's lists, and the point table's own cascade then removes their points. No insert
            // in this class sets uid or active, so new rows have a null uid and active true.
            CreateQuery += "CREATE TABLE tbl_mast_survey_ixvilio ( " +
                            "  survey_id integer NOT NULL DEFAULT nextval('seq_garralia170lists'::regclass), " +
                            "  survey_name character varying(50) NOT NULL, " +
                            "  tree_id integer NOT NULL," +                            
                            "survey_order integer NOT NULL, uid uuid, active boolean DEFAULT true, " +
                            "  CONSTRAINT pk_garralia170lists PRIMARY KEY (survey_id), " +
                            "  CONSTRAINT fk_treenodeid FOREIGN KEY (tree_id) " +
                            "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                            "      ON UPDATE NO ACTION ON DELETE CASCADE" +
                            ")WITH (OIDS=FALSE);" +
                            "ALTER TABLE tbl_mast_survey_ixvilio OWNER TO postgres;";

            // The drops come first so that the script can run again on a database that already
            // holds these objects, at the cost of every stored list.
            return DropClause + CreateQuery;
        }

        /// <summary>
        /// Builds the script for the point table and its sequence only. It drops just those two
        /// objects and leaves the list table in place.
        /// </summary>
        private string CreateListNode()
        {

            string DropClause = "DROP TABLE IF EXISTS tbl_mast_survey_ixvilio_nodes;DROP SEQUENCE IF EXISTS seq_garralia170listnodes;";                        
            string CreateQuery="CREATE SEQUENCE seq_garralia170listnodes " +
                                    " INCREMENT 1 " +
                                    " MINVALUE 1 " +
                                    " MAXVALUE 9223372036854775807 " +
                                    " START 1 " +
                                    " CACHE 1; " +
                                "ALTER TABLE seq_garralia170listnodes OWNER TO postgres;";
            // survey_id must match a row of tbl_mast_survey_ixvilio, and deleting a list deletes
            // all its points through the cascade. node_id has no foreign key here, so only the
            // read queries' join ties points to tree nodes.
            CreateQuery += "CREATE TABLE tbl_mast_survey_ixvilio_nodes ( " +
                            "  point_id integer NOT NULL DEFAULT nextval('seq_garralia170listnodes'::regclass), " +
                            "  survey_id integer NOT NULL, " +
                            "  point_name character varying(50) NOT NULL, " +
                            "  node_id integer NOT NULL,point_order integer NOT NULL, uid uuid, active boolean DEFAULT true, " +
                            "  CONSTRAINT pk_garralia170listnodes PRIMARY KEY (point_id), " +
                            "  CONSTRAINT fk_garralia170list FOREIGN KEY (survey_id) " +
                            "      REFERENCES tbl_mast_survey_ixvilio (survey_id) MATCH SIMPLE " +
                            "      ON UPDATE NO ACTION ON DELETE CASCADE" +
                            ")WITH (OIDS=FALSE);" +
                            "ALTER TABLE tbl_mast_survey_ixvilio_nodes OWNER TO postgres;";

            return DropClause + CreateQuery;
        }

        //----------------------------------------------virtual overridden methods---------------------------------------------------------
        public override bool CreateDatabaseObjects()
        {
            try
            {
                // The list table is created before the point table because fk_garralia170list
                // references it. tbl_mast_nodes must already exist for the list table's own
                // foreign key.
                _SQL = CreateList() + CreateListNode();
                // The combined script drops the point table twice, once from each builder. By the
                // second drop the table is already gone, and IF EXISTS turns that drop into a
                // no-op. Running this deletes every existing list and point.
                ExecuteSQL(_SQL);
                // True is returned only when ExecuteSQL did not throw. Any failure reaches the
                // caller through the rethrow below rather than through the return value.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //-------------------------Version Updates---------------------------------
        private string Validate_Survey_Names_2009Sept15()
        {
            try
            {
                // Only point names are rewritten. Survey names in the list table are not touched
                // by this statement.
                return "update tbl_mast_survey_ixvilio_nodes set point_name=upper(point_name);";
            }
            catch (Exception ex)
            {
                {
                    throw ex;
                }
            }
        }            

        public override bool VersionUpdate(BLUASShared.UASVersions CurrentVersion)
        {
            // Maps a version step to its SQL. Only one version member has work in this class, so
            // for any other version UpdateSQL stays empty, nothing runs, and false is returned.
            try
            {
                bool Updated = false;
                string UpdateSQL = string.Empty;

                switch (CurrentVersion)
                {                  
                    case BLUASShared.UASVersions.Validate_Survey_Names_2009Sept15:                        
                        {
                            UpdateSQL = Validate_Survey_Names_2009Sept15();
                            break;
                        }
                }

                // An empty string means this version has no update here, which is how unmatched
                // versions end with false.
                if (UpdateSQL != string.Empty)
                {
                    AttachAndExecuteSQL(UpdateSQL);
                    Updated = true;
                }

                return Updated;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //-------------------------Version Updates---------------------------------

//-------------------------------------------------------------DML---------------------------------------------------
        
        public override bool SaveSurveyList(SurveyList CurrentList)
        {
            // The name is stored uppercased with single quotes doubled, so a'b is written as
            // 'A''B' inside the literal. survey_id comes from the sequence default. RootID and
            // ListOrder are formatted in as they are, so a null in either formats as empty text,
            // the statement fails, and the method returns false.
            _SQL = "Insert into tbl_mast_survey_ixvilio (survey_name, tree_id, survey_order) values ('{0}',{1},{2});";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.ToUpper().Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);

            // Any exception, including a foreign key failure on tree_id, is swallowed and reported
            // as false. The read methods rethrow instead. A null SurverListName throws before this
            // try, so that case is not turned into false.
            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool UpdateSurveyList(SurveyList CurrentList)
        {
            // Rewrites name, root and order of the row with that survey_id. An ID that matches no
            // row updates nothing and still returns true, because only an exception yields false.
            _SQL = "Update tbl_mast_survey_ixvilio set survey_name='{0}',tree_id={1}, survey_order={2} where survey_id={3};";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.ToUpper().Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder, CurrentList.SurverListID);

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool DeleteSurveyList(int CurrentListID)
        {
            // An ID that matches no row deletes nothing and still returns true.
            _SQL = "Delete from tbl_mast_survey_ixvilio where survey_id={0};";
            _SQL = string.Format(_SQL, CurrentListID);

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool SaveSurveyListItem(SurveyListItem CurrentListItem)
        {
                        
            // Inserts one point and leaves point_id to the sequence default. SureveyListID must
            // name an existing list, or the foreign key check fails and false is returned. The
            // stored point_name is the uppercased TreeNodeName; a null TreeNodeName throws before
            // the try.
            _SQL = "Insert into tbl_mast_survey_ixvilio_nodes (survey_id,node_id,point_name,point_order) values({0},{1},'{2}',{3});";
            _SQL = string.Format(_SQL, CurrentListItem.SureveyListID, CurrentListItem.TreeNodeID, CurrentListItem.TreeNodeName.ToUpper().Replace("'", "''"), CurrentListItem.ListItemOrder);

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool SaveSurveyListItems(List<SurveyListItem> CurrentListItems)
        {
            // Concatenates one INSERT per item and sends them in a single ExecuteSQL call. Each
            // item carries its own SureveyListID, so one batch may cover several lists. Two items
            // give two semicolon-terminated INSERTs back to back. With no items, _SQL stays empty
            // and the empty text is passed to ExecuteSQL.
            _SQL = string.Empty;

            for (int i = 0; i < CurrentListItems.Count; i++)
            {
                _SQL += string.Format("Insert into tbl_mast_survey_ixvilio_nodes (survey_id,node_id,point_name,point_order) values({0},{1},'{2}',{3});", CurrentListItems[i].SureveyListID, CurrentListItems[i].TreeNodeID, CurrentListItems[i].TreeNodeName.ToUpper().Replace("'", "''"), CurrentListItems[i].ListItemOrder);                
            }

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool UpdateSurveyListItem(SurveyListItem CurrentListItem)
        {
            // Matches on point_id and writes every column except it, so changing SureveyListID
            // moves the point into another list.
            _SQL = "Update tbl_mast_survey_ixvilio_nodes set survey_id={0},node_id={1},point_name='{2}',point_order={3} where point_id={4};";
            _SQL = string.Format(_SQL, CurrentListItem.SureveyListID, CurrentListItem.TreeNodeID, CurrentListItem.TreeNodeName.ToUpper().Replace("'", "''"), CurrentListItem.ListItemOrder, CurrentListItem.SurveyListItemID);

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool DeleteSurveyListItem(int CurrentListItemID)
        {
            // The remaining points keep their point_order values, so deleting leaves a gap in the
            // sequence of orders until new orders are written.
            _SQL = "Delete from tbl_mast_survey_ixvilio_nodes where point_id={0};";
            _SQL = string.Format(_SQL, CurrentListItemID);

            try
            {
                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override List<SurveyList> RetrieveEntireSurvey(int CurrentRootID, bool usingNodeName170)
        {
            // Loads every list under one tree root in survey_order, then fills each list's points
            // with one query per list, so N lists cost N+1 queries. The first reader is closed in
            // its finally before the point loop opens new readers on the same variable.
            List<SurveyList> list = new List<SurveyList>();
            IDataReader rDataReader = null;
            _SQL = "Select survey_id, survey_name, tree_id,survey_order from tbl_mast_survey_ixvilio where tree_id={0} order by survey_order;";
            _SQL = string.Format(_SQL, CurrentRootID);
            try
            {
                rDataReader = ExecuteReader(_SQL);
                while (rDataReader.Read())
                {
                    SurveyList item = new SurveyList();
                    // Every column is read through ToString and Convert.ToInt32. A NULL column
                    // reads as empty text, which throws FormatException.
                    item.SurverListID = new int?(Convert.ToInt32(rDataReader["survey_id"].ToString()));
                    item.SurverListName = rDataReader["survey_name"].ToString();
                    item.RootID = new int?(Convert.ToInt32(rDataReader["tree_id"].ToString()));
                    item.ListOrder = new int?(Convert.ToInt32(rDataReader["survey_order"].ToString()));
                    list.Add(item);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (rDataReader != null)
                {
                    rDataReader.Close();
                }
            }
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // On SQLite the join does not filter on b.active; on any other database, only
                    // points whose tree node is active come back. In both cases the inner join
                    // drops points whose node_id has no row in tbl_mast_nodes.
                    if (this._Database.DbType == SystemDB.DAShared.DbTypes.SQLite)
                    {
                        this._SQL = "Select point_id, survey_id, a.node_id,b.node_name_170,point_order from tbl_mast_survey_ixvilio_nodes a, tbl_mast_nodes b where a.node_id=b.node_id and survey_id={0} order by point_order;";
                    }
                    else
                    {
                        this._SQL = "Select point_id, survey_id, a.node_id,b.node_name_170,point_order from tbl_mast_survey_ixvilio_nodes a, tbl_mast_nodes b where b.active=true and a.node_id=b.node_id and survey_id={0} order by point_order;";
                    }
                    this._SQL = string.Format(this._SQL, list[i].SurverListID);
                    // Point_ID restarts at 1 for each list and counts rows in read order, that is
                    // in point_order. Three points with orders 0, 5 and 9 and no usable node name
                    // become POINT 1, POINT 2 and POINT 3. The stored point_name column is never
                    // read.
                    int Point_ID = 1;
                    rDataReader = ExecuteReader(this._SQL);
                    while (rDataReader.Read())
                    {
                        SurveyListItem item2 = new SurveyListItem();
                        item2.SurveyListItemID = new int?(Convert.ToInt32(rDataReader["point_id"].ToString()));
                        item2.SureveyListID = new int?(Convert.ToInt32(rDataReader["survey_id"].ToString()));
                        item2.TreeNodeID = new int?(Convert.ToInt32(rDataReader["node_id"].ToString()));
                        // Both the flag and a non-empty node_name_170 are needed to use the node's
                        // name. A NULL column reads as empty text and also falls back to the POINT
                        // n name.
                        if (usingNodeName170 && (rDataReader["node_name_170"].ToString() != string.Empty))
                        {
                            item2.TreeNodeName = rDataReader["node_name_170"].ToString();
                        }
                        else
                        {
                            item2.TreeNodeName = "POINT " + Point_ID.ToString();
                        }
                        item2.ListItemOrder = new int?(Convert.ToInt32(rDataReader["point_order"].ToString()));
                        // Points are added to the list object that is already in the result, so
                        // the returned lists carry their points.
                        list[i].SurveyListItems.Add(item2);
                        Point_ID++;
                    }
                    // Each reader is closed inside the loop before the next list's query reuses
                    // rDataReader. If an exception breaks the loop, the finally closes only the
                    // reader open at that moment.
                    rDataReader.Close();
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (rDataReader != null)
                {
                    rDataReader.Close();
                }
            }
        }

        public override SurveyList SaveAndRetriveSurveyList(SurveyList CurrentList)
        {
            // Inserts a list and returns it as stored. ResultList stays null if the insert
            // produces no ID row.
            SurveyList ResultList = null;
            IDataReader CurrentReader = null;
            int? NewSurveyListID = null;

            _SQL = "Insert into tbl_mast_survey_ixvilio ( survey_name, tree_id,survey_order) values ('{0}',{1},{2});";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.ToUpper().Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);
            // The statement from _Database.LastInsertID is appended after the INSERT's semicolon,
            // so both travel in one command. The first column of the first row read back is taken
            // as the new survey_id.
            _SQL = _SQL + _Database.LastInsertID("");

            try
            {
                CurrentReader = ExecuteReader(_SQL);

                if (CurrentReader.Read())
                {
                    NewSurveyListID = Convert.ToInt32(CurrentReader[0].ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }

            // The reader is already closed here, so the reload opens its own reader. The returned
            // list comes from RetrieveSurveyList and therefore has no points loaded.
            if (NewSurveyListID != null)
            {
                ResultList = RetrieveSurveyList(Convert.ToInt32(NewSurveyListID));
            }

            return ResultList;
        }

        public override SurveyList RetrieveSurveyList(int CurrentListID)
        {
            // Returns null when no row has that survey_id. SurveyListItems is not filled;
            // RetrieveSurveyListItems loads the points of one list.
            SurveyList ResultList = null;
            IDataReader CurrentReader = null;

            _SQL = "Select survey_id, survey_name, tree_id,survey_order from tbl_mast_survey_ixvilio where survey_id={0};";
            _SQL = string.Format(_SQL, CurrentListID);
            try
            {
                CurrentReader = ExecuteReader(_SQL);
                // Only the first row is read. survey_id is the primary key, so at most one row can
                // match.
                if (CurrentReader.Read())
                {
                    ResultList = new SurveyList();
                    ResultList.SurverListID = Convert.ToInt32(CurrentReader["survey_id"].ToString());
                    ResultList.SurverListName = CurrentReader["survey_name"].ToString();
                    ResultList.RootID = Convert.ToInt32(CurrentReader["tree_id"].ToString());
                    ResultList.ListOrder = Convert.ToInt32(CurrentReader["survey_order"].ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }

            return ResultList;
        }

        public override SurveyList RetrieveSurveyList(string SurveyListName, int CurrentRootID)
        {
            // Returns the first list under the root whose stored name equals the uppercased
            // argument. Trailing spaces still count in the comparison. The query has no ORDER BY,
            // so if several lists share the name, which one is returned is not fixed.
            SurveyList ResultList = null;
            IDataReader CurrentReader = null;

            _SQL = "Select survey_id, survey_name, tree_id,survey_order from tbl_mast_survey_ixvilio where tree_id={0} and survey_name='{1}';";
            // As in the name check, the name is uppercased here to match the stored names.
            _SQL = string.Format(_SQL, CurrentRootID, SurveyListName.ToUpper().Replace("'", "''"));
            try
            {
                CurrentReader = ExecuteReader(_SQL);
                if (CurrentReader.Read())
                {
                    ResultList = new SurveyList();
                    ResultList.SurverListID = Convert.ToInt32(CurrentReader["survey_id"].ToString());
                    ResultList.SurverListName = CurrentReader["survey_name"].ToString();
                    ResultList.RootID = Convert.ToInt32(CurrentReader["tree_id"].ToString());
                    ResultList.ListOrder = Convert.ToInt32(CurrentReader["survey_order"].ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }

            return ResultList;

        }

        public override SurveyListItem RetrieveSurveyListItem(int CurrentListItemID)
        {
            // Looks up one point by point_id, joined to its tree node. It has no active filter on
            // any database and no POINT n fallback. If the node row is missing, the join yields
            // nothing and null is returned.
            SurveyListItem ResultItem = null;
            IDataReader CurrentReader = null;
            _SQL = "Select point_id, survey_id, a.node_id,b.node_name_170,point_order from tbl_mast_survey_ixvilio_nodes a, tbl_mast_nodes b where a.node_id=b.node_id and point_id={0} order by point_order;";
            _SQL = string.Format(_SQL, CurrentListItemID);
            try
            {
                CurrentReader = ExecuteReader(_SQL);
                if (CurrentReader.Read())
                {
                    ResultItem = new SurveyListItem();
                    ResultItem.SurveyListItemID = Convert.ToInt32(CurrentReader["point_id"].ToString());
                    ResultItem.SureveyListID = Convert.ToInt32(CurrentReader["survey_id"].ToString());
                    ResultItem.TreeNodeID = Convert.ToInt32(CurrentReader["node_id"].ToString());
                    // TreeNodeName here is node_name_170 as read, so it can be empty text rather
                    // than a POINT n name.
                    ResultItem.TreeNodeName = CurrentReader["node_name_170"].ToString();
                    ResultItem.ListItemOrder = Convert.ToInt32(CurrentReader["point_order"].ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }
            return ResultItem;
        }

        /// <summary>
        /// Reads tbl_mast_listnodes rather than the ixvilio point table, across all lists, ordered
        /// by list and then by order. TreeNodeName is left unset.
        /// </summary>
        public override List<SurveyListItem> RetrieveSurveyListItems()
        {
            IDataReader CurrentReader = null;
            List<SurveyListItem> ListItems = new List<SurveyListItem>();

            // As with the point reads, SQLite skips the active filter. Here the filter applies to
            // tbl_mast_listnodes rows themselves rather than to the node table.
            if (_Database.DbType == SystemDB.DAShared.DbTypes.SQLite)
            {
                _SQL = "Select ln_id, lst_id, node_id, ln_order from tbl_mast_listnodes order by lst_id, ln_order;";
            }
            else
            {
                _SQL = "Select ln_id, lst_id, node_id, ln_order from tbl_mast_listnodes where active=true order by lst_id, ln_order;";
            }

            try
            {
                CurrentReader = ExecuteReader(_SQL);
                while (CurrentReader.Read())
                {
                    SurveyListItem TempItem = new SurveyListItem();
                    TempItem.SurveyListItemID = Convert.ToInt32(CurrentReader["ln_id"].ToString());
                    TempItem.SureveyListID = Convert.ToInt32(CurrentReader["lst_id"].ToString());
                    TempItem.TreeNodeID = Convert.ToInt32(CurrentReader["node_id"].ToString());
                    TempItem.ListItemOrder = Convert.ToInt32(CurrentReader["ln_order"].ToString());

                    ListItems.Add(TempItem);
                }

                return ListItems;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }
        }

        public override List<SurveyListItem> RetrieveSurveyListItems(int CurrentListID, bool usingNodeName170)
        {
            IDataReader CurrentReader = null;
            List<SurveyListItem> ListItems = new List<SurveyListItem>();
            // Uses the same query and naming rule as the per-list loop of RetrieveEntireSurvey,
            // for one list. PointCount counts returned rows, so with the flag off, a list of four
            // points is named POINT 1 to POINT 4 in point_order.
            int PointCount = 1;  
          

            if (_Database.DbType == SystemDB.DAShared.DbTypes.SQLite)
            {
                _SQL = "Select point_id, survey_id, a.node_id,b.node_name_170,point_order from tbl_mast_survey_ixvilio_nodes a, tbl_mast_nodes b where a.node_id=b.node_id and survey_id={0} order by point_order;";
            }
            else
            {
                _SQL = "Select point_id, survey_id, a.node_id,b.node_name_170,point_order from tbl_mast_survey_ixvilio_nodes a, tbl_mast_nodes b where b.active=true and a.node_id=b.node_id and survey_id={0} order by point_order;";
            }

            _SQL = string.Format(_SQL, CurrentListID);
            try
            {
                CurrentReader = ExecuteReader(_SQL);
                while (CurrentReader.Read())
                {
                    SurveyListItem TempItem = new SurveyListItem();
                    TempItem.SurveyListItemID = Convert.ToInt32(CurrentReader["point_id"].ToString());
                    TempItem.SureveyListID = Convert.ToInt32(CurrentReader["survey_id"].ToString());
                    TempItem.TreeNodeID = Convert.ToInt32(CurrentReader["node_id"].ToString());                    
                    if ((usingNodeName170) && (CurrentReader["node_name_170"].ToString() != string.Empty))
                    {
                        TempItem.TreeNodeName = CurrentReader["node_name_170"].ToString();
                    }
                    else
                    {
                        TempItem.TreeNodeName = "POINT " + PointCount.ToString();
                    }

                    TempItem.ListItemOrder = Convert.ToInt32(CurrentReader["point_order"].ToString());

                    ListItems.Add(TempItem);
                    PointCount++;
                }

                return ListItems;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }
        }

        public override List<SurveyList> RetrieveSurveyLists(int CurrentRootID)
        {

            // Returns the lists under one root in survey_order, without their points. An unknown
            // root gives an empty list, never null.
            List<SurveyList> ResultList = new List<SurveyList>();
            IDataReader CurrentReader = null;

            _SQL = "Select survey_id, survey_name, tree_id,survey_order from tbl_mast_survey_ixvilio where tree_id={0} order by survey_order;";
            _SQL = string.Format(_SQL, CurrentRootID);
            try
            {
                CurrentReader = ExecuteReader(_SQL);
                while (CurrentReader.Read())
                {
                    SurveyList TempList = new SurveyList();
                    TempList.SurverListID = Convert.ToInt32(CurrentReader["survey_id"].ToString());
                    TempList.SurverListName = CurrentReader["survey_name"].ToString();
                    TempList.RootID = Convert.ToInt32(CurrentReader["tree_id"].ToString());
                    TempList.ListOrder = Convert.ToInt32(CurrentReader["survey_order"].ToString());

                    ResultList.Add(TempList);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }
            return ResultList;
        }

        public override List<SurveyList> RetrieveSurveyLists(string[] ListIDs)
        {
            List<SurveyList> ResultList = new List<SurveyList>();
            IDataReader CurrentReader = null;

            _SQL = "Select survey_id, survey_name, tree_id,survey_order from tbl_mast_survey_ixvilio where survey_id in ({0}) order by survey_order;";
            // The IDs pass through JoinIDs, so a non-numeric entry throws before any query runs.
            // IDs that match no row are simply absent from the result, and an ID given twice still
            // returns its row once.
            _SQL = string.Format(_SQL, JoinIDs(ListIDs));

            try
            {
                CurrentReader = ExecuteReader(_SQL);
                while (CurrentReader.Read())
                {
                    SurveyList TempList = new SurveyList();
                    TempList.SurverListID = Convert.ToInt32(CurrentReader["survey_id"].ToString());
                    TempList.SurverListName = CurrentReader["survey_name"].ToString();
                    TempList.RootID = Convert.ToInt32(CurrentReader["tree_id"].ToString());
                    TempList.ListOrder = Convert.ToInt32(CurrentReader["survey_order"].ToString());

                    ResultList.Add(TempList);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }            
            return ResultList;
        }

        public override List<SurveyList> RetrieveSurveyListsByListItems(string[] ListItemIDs)
        {
            List<SurveyList> ResultList = new List<SurveyList>();
            IDataReader CurrentReader = null;

            // The given IDs are matched against the points' node_id column. The result is every
            // list that has a point on any of those tree nodes, each list once, in survey_order.
            _SQL = "Select survey_id, survey_name, tree_id,survey_order from tbl_mast_survey_ixvilio where survey_id in (select survey_id from tbl_mast_survey_ixvilio_nodes where node_id in ({0})) order by survey_order;";
            _SQL = string.Format(_SQL, JoinIDs(ListItemIDs));

            try
            {
                CurrentReader = ExecuteReader(_SQL);
                while (CurrentReader.Read())
                {
                    SurveyList TempList = new SurveyList();
                    TempList.SurverListID = Convert.ToInt32(CurrentReader["survey_id"].ToString());
                    TempList.SurverListName = CurrentReader["survey_name"].ToString();
                    TempList.RootID = Convert.ToInt32(CurrentReader["tree_id"].ToString());
                    TempList.ListOrder = Convert.ToInt32(CurrentReader["survey_order"].ToString());

                    ResultList.Add(TempList);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }            
            return ResultList;
        }

        public override bool SurverListNameExsits(SurveyList CurrentList, BLUASShared.UIModes CurrentMode)
        {
            IDataReader CurrentReader = null;
            bool Exisits = false;

            // In NewEntry mode any list under the root with this name counts as a clash. Otherwise the
            // list's own row is excluded, so saving a list under its current name is not a clash.
            if (CurrentMode == BLUASShared.UIModes.NewEntry)
            {
                _SQL = "Select survey_id from tbl_mast_survey_ixvilio where tree_id={0} and survey_name='{1}';";
                // The name is escaped and uppercased, as every save stores names in upper
                // case.
                _SQL = string.Format(_SQL, CurrentList.RootID, CurrentList.SurverListName.ToUpper().Replace("'", "''"));
            }
            else
            {
                _SQL = "Select survey_id from tbl_mast_survey_ixvilio where tree_id={0} and survey_name ='{1}' and survey_id<>{2};";
                _SQL = string.Format(_SQL, CurrentList.RootID, CurrentList.SurverListName.ToUpper().Replace("'", "''"), CurrentList.SurverListID);
            }

            try
            {
                CurrentReader = ExecuteReader(_SQL, true);
                // Any matching row counts as a clash; the returned survey_id itself is not read.
                if (CurrentReader.Read())
                {
                    Exisits = true;
                }
                CurrentReader.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }

            return Exisits;

        }

        public override bool SurveyListItemExsits(SurveyListItem CurrentListItem)
        {
            // True when the list already has a point on that tree node. point_id is not
            // considered, so this checks for a repeated node within the list, not for the point
            // itself.
            IDataReader CurrentReader = null;
            bool Exisits = false;

            _SQL = "Select point_id from tbl_mast_survey_ixvilio_nodes where survey_id={0} and node_id={1};";
            _SQL = string.Format(_SQL, CurrentListItem.SureveyListID, CurrentListItem.TreeNodeID);

            try
            {
                CurrentReader = ExecuteReader(_SQL);
                if (CurrentReader.Read())
                {
                    Exisits = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }

            return Exisits;

        }

        public override bool SurveyListItemsExsits(int CurrentListID, string[] ListItemIDs)
        {
            // True when the list has a point on at least one of the given node IDs. An empty array
            // becomes IN (null), which matches nothing, so the result is false.
            IDataReader CurrentReader = null;
            bool result = false;

            _SQL = "Select point_id from tbl_mast_survey_ixvilio_nodes where survey_id={0} and node_id in ({1});";
            _SQL = string.Format(_SQL, CurrentListID, JoinIDs(ListItemIDs));

            try
            {
                CurrentReader = ExecuteReader(_SQL);
                if (CurrentReader.Read())
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }

            return result;
        }

        public override bool SaveEntireSurveyList(SurveyList CurrentList)
        {
            // Inserts the list and all its points in a transaction this method owns. The INSERT
            // and the last-insert statement run first, the new survey_id is read, and then
            // SaveSurveyListItems writes the points under the same transaction, so both commit
            // together.
            IDataReader CurrentReader = null;
            IDbTransaction CurrentTransaction = null;
            int? NewSurveyListID = null;

            _SQL = "Insert into tbl_mast_survey_ixvilio (survey_name, tree_id,survey_order) values ('{0}',{1},{2});";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.ToUpper().Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);
            _SQL = _SQL + _Database.LastInsertID("");           

            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = _SQL;
            cmd.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            CurrentTransaction = _Database.GetTransaction();
            cmd.Transaction = CurrentTransaction;
            try
            {
                CurrentReader = cmd.ExecuteReader();

                if (CurrentReader.Read())
                {
                    NewSurveyListID = Convert.ToInt32(CurrentReader[0].ToString());
                }

                // The reader is closed before SaveSurveyListItems runs its own command on the same
                // connection.
                CurrentReader.Close();

                if (NewSurveyListID != null)
                {
                    // Points are written with the new ID, not with each item's own SureveyListID.
                    SaveSurveyListItems(Convert.ToInt32(NewSurveyListID), CurrentList.SurveyListItems, CurrentTransaction);
                    CurrentTransaction.Commit();
                }
                else
                {
                    // When no ID comes back, the insert is rolled back, yet true is still returned
                    // below.
                    CurrentTransaction.Rollback();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the insert or the point batch rolls back both before
                // rethrowing. The finally then disposes the transaction and closes the connection.
                CurrentTransaction.Rollback();
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }

                if (CurrentTransaction != null)
                {
                    CurrentTransaction.Dispose();
                }

                _Database.CloseConnection();
            }

        }
        
        public override bool SaveEntireSurveyList(SurveyList CurrentList, IDbTransaction Trans)
        {
            // Same insert as the other overload, but inside the caller's transaction. It does not
            // open or close the connection and never commits or rolls back; the owner of Trans
            // does that. When no ID is read, the points are skipped and true is still returned.
            IDataReader CurrentReader = null;
            int? NewSurveyListID = null;

            _SQL = "Insert into tbl_mast_survey_ixvilio (survey_name, tree_id,survey_order) values ('{0}',{1},{2});";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.ToUpper().Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder);
            _SQL = _SQL + _Database.LastInsertID("");

            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = _SQL;
            cmd.Connection = _Database.GetConnection();
            cmd.Transaction = Trans;
            try
            {
                CurrentReader = cmd.ExecuteReader();

                if (CurrentReader.Read())
                {
                    NewSurveyListID = Convert.ToInt32(CurrentReader[0].ToString());
                }

                CurrentReader.Close();

                if (NewSurveyListID != null)
                {
                    SaveSurveyListItems(Convert.ToInt32(NewSurveyListID), CurrentList.SurveyListItems, Trans);
                }                

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }
        }

        public override bool UpdateEntireSurveyList(SurveyList CurrentList)
        {
            // Updates the list row and replaces all its points in a transaction this method owns.
            // A rollback undoes both the row update and the deletion of the old points.
            IDbTransaction CurrentTransaction = null;

            _SQL = "Update tbl_mast_survey_ixvilio set survey_name='{0}',tree_id={1},survey_order={2} where survey_id={3};";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.ToUpper().Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder, CurrentList.SurverListID);

            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = _SQL;
            cmd.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            CurrentTransaction = _Database.GetTransaction();
            cmd.Transaction = CurrentTransaction;

            try
            {
                cmd.ExecuteNonQuery();
                // UpdateSurveyListItems deletes every existing point of the list and inserts the
                // given ones, so the points get new point_ids from the sequence.
                UpdateSurveyListItems(Convert.ToInt32(CurrentList.SurverListID), CurrentList.SurveyListItems, CurrentTransaction);
                CurrentTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                CurrentTransaction.Rollback();
                throw ex;
            }
            finally
            {
                if (CurrentTransaction != null)
                {
                    CurrentTransaction.Dispose();
                }
                _Database.CloseConnection();
            }
        }
        
        public override bool UpdateEntireSurveyList(SurveyList CurrentList, IDbTransaction Trans)
        {
            // Same as the other overload, but on the caller's transaction. There is no commit,
            // rollback or connection handling here, and exceptions pass up so that the owner of
            // Trans can roll back.
            _SQL = "Update tbl_mast_survey_ixvilio set survey_name='{0}',tree_id={1},survey_order={2} where survey_id={3};";
            _SQL = string.Format(_SQL, CurrentList.SurverListName.ToUpper().Replace("'", "''"), CurrentList.RootID, CurrentList.ListOrder, CurrentList.SurverListID);

            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = _SQL;
            cmd.Connection = _Database.GetConnection();
            cmd.Transaction = Trans;

            try
            {
                cmd.ExecuteNonQuery();
                UpdateSurveyListItems(Convert.ToInt32(CurrentList.SurverListID), CurrentList.SurveyListItems, Trans);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override bool SaveSurveyListItems(int CurrentListID, List<SurveyListItem> CurrentListItems, IDbTransaction Trans)
        {
            // Builds one batch of INSERTs that all use CurrentListID and runs it on the caller's
            // transaction. For ID 12 with items A on node 5 at order 0 and B on node 9 at order 1,
            // the batch holds values(12,5,'A',0) and then values(12,9,'B',1). With no items, the
            // command text is empty.
            _SQL = string.Empty;

            for (int i = 0; i < CurrentListItems.Count; i++)
            {
                _SQL += string.Format("Insert into tbl_mast_survey_ixvilio_nodes (survey_id,node_id,point_name,point_order) values({0},{1},'{2}',{3});", CurrentListID, CurrentListItems[i].TreeNodeID, CurrentListItems[i].TreeNodeName.ToUpper().Replace("'", "''"), CurrentListItems[i].ListItemOrder);
            }

            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = _SQL;
            cmd.Connection = _Database.GetConnection();
            cmd.Transaction = Trans;

            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public override bool UpdateSurveyListItems(int CurrentListID, List<SurveyListItem> CurrentListItems, IDbTransaction Trans)
        {
            // The batch starts by deleting every point of the list and then adds one INSERT per
            // item. The list therefore ends with exactly the given items, and an empty item list
            // leaves it with no points. Because both parts run in one command on Trans, a failed
            // INSERT can be rolled back together with the delete.
            _SQL = string.Format("delete from tbl_mast_survey_ixvilio_nodes where survey_id={0};", CurrentListID);
            for (int i = 0; i < CurrentListItems.Count; i++)
            {
                _SQL += string.Format("insert into tbl_mast_survey_ixvilio_nodes (survey_id,node_id,point_name,point_order) values({0},{1},'{2}',{3});", CurrentListID, CurrentListItems[i].TreeNodeID, CurrentListItems[i].TreeNodeName.ToUpper().Replace("'", "''"), CurrentListItems[i].ListItemOrder);
            }

            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = _SQL;
            cmd.Connection = _Database.GetConnection();
            cmd.Transaction = Trans;

            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public override int? GetNextSurveyListOrder(int CurrentRootID)
        {
            IDataReader CurrentReader = null;
            int? CurrentListOrder = null;

            // Returns one past the highest survey_order under the root, or 0 when the root has no
            // lists, since MAX over no rows is NULL. Orders 0, 1 and 4 give 5. The finally also
            // calls CloseConnection after closing the reader.
            _SQL = "select case when max(survey_order) is null then 0 else max(survey_order)+1 end as max_order from tbl_mast_survey_ixvilio where tree_id={0};";
            _SQL = string.Format(_SQL, CurrentRootID);
            try
            {
                CurrentReader = ExecuteReader(_SQL);

                if (CurrentReader.Read())
                {
                    CurrentListOrder = Convert.ToInt32(CurrentReader["max_order"].ToString());
                }

                CurrentReader.Close();

                return CurrentListOrder;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
                _Database.CloseConnection();
            }
        }

        public override int? GetNextSurveyListItemOrder(int CurrentListID)
        {
            IDataReader CurrentReader = null;
            int? CurrentListItemOrder = null;

            // The same rule applies to points within one list: no points give 0, and orders 0 and
            // 1 give 2. Orders freed by deleted points are not reused.
            _SQL = "select case when max(point_order) is null then 0 else max(point_order)+1 end as max_order from tbl_mast_survey_ixvilio_nodes where survey_id={0};";
            _SQL = string.Format(_SQL, CurrentListID);
            try
            {
                CurrentReader = ExecuteReader(_SQL);

                if (CurrentReader.Read())
                {
                    CurrentListItemOrder = Convert.ToInt32(CurrentReader["max_order"].ToString());
                }

                CurrentReader.Close();

                return CurrentListItemOrder;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
                _Database.CloseConnection();
            }
        }

        public override bool UpdateSurveyListOrder(List<SurveyList> CurrentLists)
        {
            try
            {
                // Writes each list's ListOrder by survey_id in one batch. Lists not in the
                // argument keep their order, and equal orders are not rejected. Unlike
                // SaveSurveyList, a failure here is rethrown rather than reported as false.
                _SQL = string.Empty;

                for (int i = 0; i < CurrentLists.Count; i++)
                {
                    _SQL += string.Format("update tbl_mast_survey_ixvilio set survey_order={0} where survey_id={1};", CurrentLists[i].ListOrder, CurrentLists[i].SurverListID);
                }

                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        public override bool UpdateSurveyListItemOrder(List<SurveyListItem> CurrentListItems)
        {
            try
            {
                // Same as UpdateSurveyListOrder for points, matched by point_id in the ixvilio
                // point table.
                _SQL = string.Empty;

                for (int i = 0; i < CurrentListItems.Count; i++)
                {
                    _SQL += string.Format("update tbl_mast_survey_ixvilio_nodes set point_order={0} where point_id={1};", CurrentListItems[i].ListItemOrder, CurrentListItems[i].SurveyListItemID);
                }

                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This overload writes to tbl_mast_listnodes, not to the ixvilio point table. With no item
        /// ID it matches the row by list ID and node ID, which updates every row with that pair.
        /// </summary>
        public override bool UpdateSurveyListItemOrder(SurveyListItem surveyListItem)
        {
            try
            {
                _SQL = string.Empty;

                // A set SurveyListItemID selects exactly one row. Otherwise the order is written
                // to every row with that list and node pair.
                if (surveyListItem.SurveyListItemID.HasValue)
                {
                    _SQL += string.Format("update tbl_mast_listnodes set ln_order={0} where ln_id={1};", surveyListItem.ListItemOrder, surveyListItem.SurveyListItemID);
                }
                else
                {
                    _SQL += string.Format("update tbl_mast_listnodes set ln_order={0} where lst_id={1} and node_id={2};", surveyListItem.ListItemOrder, surveyListItem.SureveyListID, surveyListItem.TreeNodeID);
                }

                ExecuteSQL(_SQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override List<SurveyListItem> RetrieveSurveyListItemsByNodeIDs(List<string> NodeIDs)
        {
            // Returns every point on any of the given tree nodes, across all lists. The rows are
            // sorted by point_order only, so points from different lists interleave. TreeNodeName
            // is node_name_170 with no fallback and no active filter.
            List<SurveyListItem> ResultItems = new List<SurveyListItem>();
            IDataReader CurrentReader = null;
            _SQL = "Select point_id, survey_id, a.node_id,b.node_name_170,point_order from tbl_mast_survey_ixvilio_nodes a, tbl_mast_nodes b where a.node_id=b.node_id and a.node_id in ({0}) order by point_order;";
            _SQL = string.Format(_SQL, JoinIDs(NodeIDs));
            try
            {
                CurrentReader = ExecuteReader(_SQL);
                while (CurrentReader.Read())
                {
                    SurveyListItem TempItem = new SurveyListItem();
                    TempItem.SurveyListItemID = Convert.ToInt32(CurrentReader["point_id"].ToString());
                    TempItem.SureveyListID = Convert.ToInt32(CurrentReader["survey_id"].ToString());
                    TempItem.TreeNodeID = Convert.ToInt32(CurrentReader["node_id"].ToString());
                    TempItem.TreeNodeName = CurrentReader["node_name_170"].ToString();                    
                    TempItem.ListItemOrder = Convert.ToInt32(CurrentReader["point_order"].ToString());

                    ResultItems.Add(TempItem);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }
            return ResultItems;
        }
        
        public override SurveyListItem RetreiveCorrespondingStaticSurveyItem( int surveyListID,  int nodeParentID, string staticSoftID)
        {

            IDataReader CurrentReader = null;
            SurveyListItem ResultItems = null;

            // Finds, in list surveyListID of tbl_mast_listnodes, the entry whose node is a child
            // of nodeParentID and whose category detail has the given soft_id. Only the first
            // match is returned, and null when none matches.
            _SQL = "select C.ln_id, C.lst_id, C.node_id, C.ln_order from tbl_mast_nodes A,	tbl_mast_categorydetail B, tbl_mast_listnodes C where A.node_id = B.node_id and	A.node_id = C.node_id and C.lst_id = {0} and A.node_parentid = {1} and B.soft_id = '{2}';";
            // The soft_id is quote-escaped. A null staticSoftID is passed through unchanged and
            // string.Format writes it as empty text, so the query then compares soft_id with an
            // empty literal.
            _SQL = string.Format(_SQL, surveyListID, nodeParentID, staticSoftID == null ? staticSoftID : staticSoftID.Replace("'", "''"));

            try
            {
                CurrentReader = ExecuteReader(_SQL);

                if (CurrentReader.Read())
                {
                    ResultItems = new SurveyListItem();
                    ResultItems.SurveyListItemID = Convert.ToInt32(CurrentReader["ln_id"].ToString());
                    ResultItems.SureveyListID = Convert.ToInt32(CurrentReader["lst_id"].ToString());
                    ResultItems.TreeNodeID = Convert.ToInt32(CurrentReader["node_id"].ToString());
                    // TreeNodeName is left unset, as in the other tbl_mast_listnodes read.
                    ResultItems.ListItemOrder = Convert.ToInt32(CurrentReader["ln_order"].ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (CurrentReader != null)
                {
                    CurrentReader.Close();
                }
            }

            return ResultItems;
        }
    }
}
