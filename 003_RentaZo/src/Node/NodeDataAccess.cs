/*
 * Builds and runs the PostgreSQL script that recreates the node tables, and produces per-version
 * upgrade SQL that is run against the current schema. It also keeps an in-memory cache of tree
 * views in step with node adds, edits and removals, and inserts new database nodes. VersionUpdate
 * picks one private builder. The builder may query information_schema to decide which statements
 * to include, returns them as one string, and VersionUpdate runs that string only when it is
 * non-empty. The cache methods share _TreeNodeList (views keyed by int node id), _CategoryViewList
 * (the same CategoryView objects) and the _TreeNodeListChanged flag. A parent view lists its
 * children's ids in ChildNodes, so each add, move or remove updates both the hashtable and the
 * parent's list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Npgsql;

using RentaZo.Views.TreeView;
using RentaZo.Node;
using RentaZo.Database;
using RentaZo.Persistency.DAL;
using RentaZo.Sensor;
using RentaZo.Alarm;
using RentaZo.SystemImage;

namespace RentaZo.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        /// <summary>
        /// Bound to IncreaseCounter in the constructor, so the delegate is ready as soon as an
        /// instance exists.
        /// </summary>
        private NodeInsertUpdateCounter _NodeCounterDelegate;
        /// <summary>
        /// Starts at zero for every new instance.
        /// </summary>
        private int _CntNode;

        /// <summary>
        /// Holds the insert batch built by the SQLite branch of SaveDatabaseNode. It is an instance
        /// field, so each call on the same object overwrites it.
        /// </summary>
        private string _sSQL = string.Empty;
        private ImageBusinessLogic _ImageManager = new ImageBusinessLogic();
        

        /// <summary>
        /// Resets the counter and binds the counter delegate. The tree caches used elsewhere in
        /// this class are static, so they are not touched here.
        /// </summary>
        public NodeDataAccess()
        {
            _CntNode = 0;
            _NodeCounterDelegate = new NodeInsertUpdateCounter(IncreaseCounter);
        }

        /// <summary>
        /// Returns the drop-and-create script for tbl_mast_nodes and its id sequence. The string is
        /// only returned; CreateDatabaseObjects runs it.
        /// </summary>
        private string CreateNodeMaster()
        {
            // CASCADE lets the node table be dropped even while other tables still hold foreign
            // keys to it. Those dependent constraints are dropped with it, and the dependent
            // tables are recreated later in the same batch.
            string strResult = "DROP TABLE IF EXISTS tbl_mast_nodes CASCADE;" +
                                     "DROP SEQUENCE IF EXISTS seq_nodeid;";
            // node_id defaults to nextval of seq_nodeid, so inserts that omit node_id get 1, 2, 3
            // and so on. node_parentid is nullable, which allows top-level rows.
            string strQry = "CREATE SEQUENCE seq_nodeid " +
                                    "INCREMENT 1 " +
                                    "MINVALUE 1 " +
                                    "MAXVALUE 9223372036854775807 " +
                                    "START 1 " +
                                    "CACHE 1;" +
                                     "ALTER TABLE seq_nodeid OWNER TO postgres;" +
                                     "CREATE TABLE tbl_mast_nodes " +
                                     "( " +
                                     "  node_id integer NOT NULL DEFAULT nextval('seq_nodeid'::regclass), " +
                                     "  node_name character varying(50) NOT NULL, " +
                                     "  node_name_170 character varying(12), " +
                                     "  node_parentid integer, " +
                                     "  node_key smallint NOT NULL, " +
                                     "  node_order integer NOT NULL, " +
                                        "uid uuid, active boolean DEFAULT true," +
                                     "  CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id) " +
                                     ") " +
                                     "WITH (OIDS=FALSE); " +
                                        "ALTER TABLE tbl_mast_nodes OWNER TO postgres;";

            strResult += strQry;

            return strResult;
        }

        /// <summary>
        /// Returns the script for the node-to-image link table. It must run after the node script,
        /// because its foreign key names tbl_mast_nodes.
        /// </summary>
        private string CreateNodeIcons()
        {
            string strResult = "DROP TABLE IF EXISTS tbl_mast_nodeimages;" +
                                     "DROP SEQUENCE IF EXISTS seq_nodeimages;";
            // Deleting a node cascades to its image links. Deleting a system image is blocked
            // while links remain (NO ACTION). tbl_mast_sysimages must already exist when this
            // runs.
            string strQry = "CREATE SEQUENCE seq_nodeimages " +
                                    "INCREMENT 1 " +
                                    "MINVALUE 1 " +
                                    "MAXVALUE 9223372036854775807 " +
                                    "START 1 " +
                                    "CACHE 1;" +
                                     "ALTER TABLE seq_nodeimages OWNER TO postgres;" +
                                     "CREATE TABLE tbl_mast_nodeimages " +
                                     "( " +
                                     "  ni_id integer NOT NULL DEFAULT nextval('seq_nodeimages'::regclass), " +
                                     "  node_id integer NOT NULL, " +
                                     "  img_id integer NOT NULL, " +
                                        "uid uuid, active boolean DEFAULT true," +
                                     "  CONSTRAINT pk_nodeimages PRIMARY KEY (ni_id), " +
                                     "  CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                     "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                     "      ON UPDATE NO ACTION ON DELETE CASCADE, " +
                                     "  CONSTRAINT fk_sysimages FOREIGN KEY (img_id) " +
                                     "      REFERENCES tbl_mast_sysimages (img_id) MATCH SIMPLE " +
                                     "      ON UPDATE NO ACTION ON DELETE NO ACTION " +
                                     ") " +
                                     "WITH (OIDS=FALSE); " +
                                     "ALTER TABLE tbl_mast_nodeimages OWNER TO postgres;";

            strResult += strQry;

            return strResult;
        }

        /// <summary>
        /// Returns the script for per-node category settings. UNIQUE (node_id) allows at most one
        /// detail row per node.
        /// </summary>
        private string CreateCategoryDetail()
        {
            string strResult = "DROP TABLE IF EXISTS tbl_mast_categorydetail CASCADE;" +
                                     "DROP SEQUENCE IF EXISTS seq_catdetails;";
            // The soft_id foreign key cascades on both update and delete, so renaming or removing
            // a sensor's soft_id changes or deletes the matching detail rows. tbl_mast_sensors
            // must already exist.
            string strQry = "CREATE SEQUENCE seq_catdetails " +
                                    "INCREMENT 1 " +
                                    "MINVALUE 1 " +
                                    "MAXVALUE 9223372036854775807 " +
                                    "START 1 " +
                                    "CACHE 1;" +
                                     "ALTER TABLE seq_catdetails OWNER TO postgres;" +
                                     "CREATE TABLE tbl_mast_categorydetail " +
                                     "(" +
                                     " det_id integer NOT NULL DEFAULT nextval('seq_catdetails'::regclass), " +
                                     "  node_id integer NOT NULL, " +
                                     "  cat_intervel smallint, " +
                                     "  intervel_type smallint, " +
                                     "  soft_id character varying(6) NOT NULL, " +
                                        "uid uuid, active boolean DEFAULT true," +
                                        "emissivity double precision, " +
                                        "filter integer, " +
                                        "mixer integer, " +
                                        "recordtime integer, " +
                                        "samplerate integer," +
                                        "filter_mk2 integer, " +
                                        "mixer_mk2 integer, " +

                                     "  CONSTRAINT pk_categorydetails PRIMARY KEY (det_id), " +
                                     "  CONSTRAINT fk_mastnodes FOREIGN KEY (node_id) " +
                                     "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                     "      ON UPDATE NO ACTION ON DELETE CASCADE,"+
                                    "CONSTRAINT fk_sensors FOREIGN KEY (soft_id) " +
                                    "      REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE " +
                                    "      ON UPDATE CASCADE ON DELETE CASCADE, " +
                                     "  CONSTRAINT uq_mastnode UNIQUE (node_id) " +
                                     ")" +
                                     "WITH (OIDS=FALSE); " +
                                      "ALTER TABLE tbl_mast_categorydetail OWNER TO postgres;";

            strResult += strQry;

            return strResult;
        }

        /// <summary>
        /// Returns the script linking alarm headers to nodes. UNIQUE (ah_id, node_id) stops the
        /// same alarm from being attached twice to one node, and deleting either side removes the
        /// link.
        /// </summary>
        private string CreateAlarmInNodes()
        {
            string strResult = "DROP TABLE IF EXISTS tbl_mast_alarminnode;" +
                                     "DROP SEQUENCE IF EXISTS seq_alarminnodes;";
            string strQry = "CREATE SEQUENCE seq_alarminnodes " +
                                    "INCREMENT 1 " +
                                    "MINVALUE 1 " +
                                    "MAXVALUE 9223372036854775807 " +
                                    "START 1 " +
                                    "CACHE 1;" +
                                     "ALTER TABLE seq_alarminnodes OWNER TO postgres;" +
                                     "CREATE TABLE tbl_mast_alarminnode " +
                                     "( " +
                                     "  an_id integer NOT NULL DEFAULT nextval('seq_alarminnodes'::regclass), " +
                                     "  ah_id integer NOT NULL, " +
                                     "  node_id integer NOT NULL, " +
                                     "  CONSTRAINT pk_alarminnodes PRIMARY KEY (an_id), " +
                                        "uid uuid, active boolean DEFAULT true," +
                                     "  CONSTRAINT fk_alarm FOREIGN KEY (ah_id) " +
                                     "      REFERENCES tbl_mast_alarmheader (ah_id) MATCH SIMPLE " +
                                     "      ON UPDATE NO ACTION ON DELETE CASCADE, " +
                                     "  CONSTRAINT fk_nodes FOREIGN KEY (node_id) " +
                                     "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                                     "      ON UPDATE NO ACTION ON DELETE CASCADE, " +
                                     "  CONSTRAINT uq_alarminnodes UNIQUE (ah_id, node_id) " +
                                     ") " +
                                     "WITH (OIDS=FALSE); " +
                                     "ALTER TABLE tbl_mast_alarminnode OWNER TO postgres;";

            strResult += strQry;

            return strResult;
        }

        /// <summary>
        /// Drops and recreates all four node tables in a single batch, so any rows they held are
        /// lost. It returns true on success and otherwise throws; it never returns false.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                // Order matters: tbl_mast_nodes is created first because the other three tables
                // reference it.
                string strSQL = CreateNodeMaster() +
                                CreateNodeIcons() +
                                CreateCategoryDetail() +
                                CreateAlarmInNodes();

                ExecuteSQL(strSQL);

                return true;
            }
            catch (Exception ex)
            {
                // Any failure from building or running the script reaches the caller as the caught
                // exception.
                throw ex;
            }
        }
        /// <summary>
        /// Builds an update that attaches every parentless node_key 0 row to the id GetRootParentID
        /// returns. For example, a root id of 1 gives "...set node_parentid=1 where node_key=0 and
        /// node_parentid is null;". Rows that already have a parent are left alone.
        /// </summary>
        private string Include_Root_Parent_2009Apr10()
        {
            try{
                int rootParentID = GetRootParentID();
                return string.Format("update tbl_mast_nodes set node_parentid={0} where node_key=0 and node_parentid is null;", rootParentID);
            }
            catch (Exception ex)
            {
                // Wraps any failure, including one from GetRootParentID, with this class and
                // method name.
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "Include_Root_Parent_2009Apr10()");
            }
        }
        /// <summary>
        /// Builds the upgrade batch for the category detail columns. The old filter and mixer
        /// columns are renamed with an _mk1 suffix, the _mk2 columns are added when missing, and
        /// then the _mk2 values are filled in. Column checks run now; the returned statements run
        /// later, in order, as one batch.
        /// </summary>
        private string Update_CategoryDetails_Columns_2014December12()
        {
            IDataReader iDataReader = null;
            try
            {
                string str = string.Empty;
                bool blnCol = false;

                // Each check asks information_schema for one column of tbl_mast_categorydetail in
                // the session's schema. Any row returned means the column exists. The reader is
                // closed before the next query opens another one.
                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='filter';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                // The rename is added only while a column named filter still exists, so running
                // the builder again after the batch has run does not add it a second time.
                if (blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail RENAME COLUMN filter to filter_mk1;";
                }

                blnCol = false;
                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='mixer';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                if (blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail RENAME COLUMN mixer to mixer_mk1;";
                }


                blnCol = false;
                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='filter_mk2';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                // Added only when absent, so repeat runs do not fail on an existing column.
                if (!blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN filter_mk2 integer;";
                }

                blnCol = false;
                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='mixer_mk2';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                if (!blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN mixer_mk2 integer;";
                }

                blnCol = false;
                // Gives filter_mk2 a fixed value for each listed soft_id group, overwriting any
                // value already there. Rows whose soft_id appears in none of the four statements
                // keep whatever filter_mk2 holds.
                str = str + "update tbl_mast_categorydetail set filter_mk2 = 219 where soft_id in ('0x020A', '0x030A', '0x0208', '0x0308', '0x0211', '0x0311', '0x0411');";  
                str = str + "update tbl_mast_categorydetail set filter_mk2 = 218 where soft_id in ('0x0203', '0x0303', '0x0202', '0x0302', '0x0204', '0x0304', '0x0205', '0x0305', '0x0201', '0x0301', '0x020C', '0x030C', '0x020E', '0x030E', '0x020F', '0x030F', '0x0210', '0x0310', '0x020D', '0x030D');";
                str = str + "update tbl_mast_categorydetail set filter_mk2 = 214 where soft_id = '0x0C01' or soft_id = '0x0E01';";
                str = str + "update tbl_mast_categorydetail set filter_mk2 = 215 where soft_id = '0x0C02' or soft_id = '0x0E02';";

                // mixer_mk1 = 1 maps to mixer_mk2 = 0 and mixer_mk1 = 2 maps to 2; rows with any
                // other mixer_mk1, and the two excluded soft_ids, keep their mixer_mk2. These
                // statements need mixer_mk1 to exist at run time, either from an earlier run or
                // from the rename placed earlier in this same batch.
                str = str + "update tbl_mast_categorydetail set mixer_mk2 = 0 where mixer_mk1 = 1 and (soft_id <> '0x020B' and soft_id <> '0x030B');";
                str = str + "update tbl_mast_categorydetail set mixer_mk2 = 2 where mixer_mk1 = 2 and (soft_id <> '0x020B' and soft_id <> '0x030B');";
                

                // The result is never empty, so VersionUpdate always runs it for this version.
                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "Update_CategoryDetails_Columns_2014December12()");
            }
            finally
            {
                // Closes whichever reader is still open if a query or Read threw partway through.
                if (iDataReader != null)
                {
                    iDataReader.Close();
                }
            }
        }
        /// <summary>
        /// Returns one fixed update; nothing is read from the database, so the reader stays null
        /// and the finally block does nothing.
        /// </summary>
        private string Update_ParaDish1_Default_Mixer_2014December12()
        {
            IDataReader iDataReader = null;
            try
            {
                string str = string.Empty;
                // Sets mixer to 2 for the two listed soft_ids. The statement needs a column named
                // mixer on tbl_mast_categorydetail when the batch runs.
                str = str + "update tbl_mast_categorydetail set mixer = 2 where soft_id = '0x020B' or soft_id = '0x030B';"; 
                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Update_ParaDish1_Default_Mixer_2014December12()");
            }
            finally
            {
                if (iDataReader != null)
                {
                    iDataReader.Close();
                }
            }
        }
        /// <summary>
        /// Copies the parent id of the lowest-numbered node_key 0 row onto every node_key 0 row.
        /// For example, with rows (node_id 3, parent 1) and (node_id 7, parent 5), the result is
        /// "...set node_parentid = 1 where node_key = 0;", so node 7 moves under 1.
        /// </summary>
        private string Update_root_parent_id_2013February15()
        {
            IDataReader iDataReader = null;
            try
            {
                string strSQL = string.Empty;
                int? rootParent;
                rootParent = null;

                // The ordering by node_id with limit 1 makes the chosen row deterministic: the
                // oldest root-level node.
                iDataReader = ExecuteReader("select node_parentid, node_id from tbl_mast_nodes where node_key = 0 order by node_id asc limit 1;");
                if (iDataReader.Read())
                {
                    // A null node_parentid reads as an empty string here, and Convert.ToInt32
                    // throws on it, which surfaces as GARRALIAException. A table with no node_key
                    // 0 rows leaves rootParent null and yields no statement.
                    rootParent = Convert.ToInt32(iDataReader["node_parentid"].ToString());
                }
                iDataReader.Close();

                // An empty string makes VersionUpdate skip execution and return false.
                if (rootParent != null)
                {
                    strSQL = string.Format("update tbl_mast_nodes set node_parentid = {0} where node_key = 0;", rootParent);
                }
                return strSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "Update_root_parent_id_2013February15()");
            }
            finally
            {
                if (iDataReader != null)
                {
                    iDataReader.Close();
                }
            }
        }
        /// <summary>
        /// Builds the batch that adds the emissivity, filter, mixer, recordtime and samplerate
        /// columns to tbl_mast_categorydetail, adding each only when information_schema shows it
        /// missing in the session schema.
        /// </summary>
        private string Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
        {
            IDataReader iDataReader = null;
            try
            {
                string str = string.Empty;
                bool blnCol = false;

                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='emissivity';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                // Only the ALTER is conditional. The emissivity update just below is always
                // appended.
                if (!blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN emissivity double precision;";
                }

                blnCol = false;
                // This update is placed after the conditional ALTER in the same batch, so on a
                // schema that lacked the column it runs once the column has been added.
                str = str + "update tbl_mast_categorydetail set emissivity = 1 where soft_id = '0x0902' or soft_id = '0x0903';";
                    
                // The remaining four checks repeat the same pattern. blnCol is reset to false
                // before each one, so one column's result never carries over to the next.
                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='filter';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                if (!blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN filter integer;";
                }

                blnCol = false;
                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='mixer';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                if (!blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN mixer integer;";
                }

                blnCol = false;
                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='recordtime';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                if (!blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN recordtime integer;";
                }

                blnCol = false;
                iDataReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_categorydetail' and table_schema='" + DAShared.SessionSchema + "' and column_name='samplerate';");
                if (iDataReader.Read())
                {
                    blnCol = true;
                }
                iDataReader.Close();
                if (!blnCol)
                {
                    str = str + "ALTER TABLE tbl_mast_categorydetail ADD COLUMN samplerate integer;";
                }

                // Never empty, because the emissivity update is always included.
                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()");
            }
            finally
            {
                if (iDataReader != null)
                {
                    iDataReader.Close();
                }
            }
        }

        /// <summary>
        /// Returns a fixed batch of data updates. No query is made, so the reader is never opened.
        /// </summary>
        private string UpdateCategoryDetail_2012November16()
        {
            IDataReader iDataReader = null;
            try
            {
                string strSQL = string.Empty;

                strSQL = strSQL + "update tbl_mast_categorydetail set emissivity = 1 where soft_id = '0x0902' or soft_id = '0x0903';";
                // Remaps filter 190 to 170 and 200 to 180. Neither target value is a source value,
                // so the two updates cannot affect each other's rows whichever runs first.
                strSQL = strSQL + "update tbl_mast_categorydetail set filter = 170 where filter = 190;";
                strSQL = strSQL + "update tbl_mast_categorydetail set filter = 180 where filter = 200;";
                // Only rows that already have a mixer value are changed; null mixers on these two
                // soft_ids stay null.
                strSQL = strSQL + "update tbl_mast_categorydetail set mixer = 2 where (soft_id = '0x0219' or soft_id = '0x0229') and mixer is not null;";
                return strSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "UpdateCategoryDetail_2012November16()");
            }
            finally
            {
                if (iDataReader != null)
                {
                    iDataReader.Close();
                }
            }
        }

        /// <summary>
        /// Runs the node-table upgrade for one version step. It returns true only when that step
        /// produced SQL and the SQL ran without throwing. A version with no node-table work,
        /// including any value not listed, returns false and touches nothing.
        /// </summary>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool result = false;
                string strSQL = string.Empty;

                // Each builder is called only for its own version, so schema checks such as the
                // information_schema queries run only when that step is requested.
                switch (CurrentVersion)
                {
                    case Base_Classes.BLShared.UASVersions.Include_Root_Parent_2009Apr10:
                        strSQL = Include_Root_Parent_2009Apr10();
                        break;
                    case Base_Classes.BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        strSQL = Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17();
                        break;
                    case Base_Classes.BLShared.UASVersions.Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16:
                        strSQL = UpdateCategoryDetail_2012November16();
                        break;
                    case Base_Classes.BLShared.UASVersions.Update_root_parent_id_2013February15:
                        strSQL = Update_root_parent_id_2013February15();
                        break;
                    case Base_Classes.BLShared.UASVersions.Update_ParaDish1_Default_Mixer_2014December12:
                        strSQL = Update_ParaDish1_Default_Mixer_2014December12();
                        break;
                    case Base_Classes.BLShared.UASVersions.Update_CategoryDetails_Columns_2014December12:
                        strSQL = Update_CategoryDetails_Columns_2014December12();
                        break;
                    // This version has no node-table work here; strSQL stays empty and the method
                    // returns false.
                    case Base_Classes.BLShared.UASVersions.Add_SpecialFFTFunction_Column_To_FFTComments_2014May06:
                        break;
                    default:
                        break;
                }

                if (strSQL != string.Empty)
                {
                    // The whole batch goes through a single call, so its statements run in the
                    // order the builder appended them.
                    AttachAndExecuteSQL(strSQL);
                    result = true;
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Static, so the flag is shared by every instance. The add, modify and remove methods set
        /// it to true, and nothing shown here resets it.
        /// </summary>
        public static bool TreeNodeListChanged
        {
            get { return _TreeNodeListChanged; }
            set { _TreeNodeListChanged = value; }
        }

        /// <summary>
        /// Exposes the shared hashtable of views keyed by node id. Callers get the live table, not
        /// a snapshot.
        /// </summary>
        public static Hashtable TreeNodes
        {
            get { return _TreeNodeList; }
        }

        /// <summary>
        /// Exposes the shared list of category views. It holds the same objects stored in
        /// TreeNodes.
        /// </summary>
        public static List<CategoryView> CategoryViews
        {
            get { return _CategoryViewList; }
        }

        /// <summary>
        /// Renames the cached view of a database node. It returns false, and leaves the change flag
        /// alone, when the id isn't cached or its entry isn't a DatabaseView.
        /// </summary>
        private bool ModifyDatabase(DatabaseNode CurrentDatabase)
        {
            try
            {
                // The id is converted to Int32 first. Hashtable compares keys by both value and
                // type, so a boxed key of another numeric type would miss an int entry.
                DatabaseView DbView = _TreeNodeList[Convert.ToInt32(CurrentDatabase.NodeID)] as DatabaseView;
                if (DbView != null)
                {
                    // Only the name is updated; the parent, order and child list of the cached
                    // view stay as they were.
                    DbView.NodeName = CurrentDatabase.NodeName;
                    _TreeNodeListChanged = true;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "UpdateDatabase(Database CurrentDatabase)");
            }
        }

        /// <summary>
        /// Copies the identity, position, name, type, image, alarm level and icon properties from
        /// the node onto the view. It is shared by AddTreeNode and ModifyTreeNode, so both paths
        /// fill the same fields. It returns true or throws.
        /// </summary>
        private bool PrepareTreeNodeView(TreeNodeView NodeView, TreeNode CurrentTreeNode)
        {
            try
            {
                NodeView.NodeID = CurrentTreeNode.NodeID;
                NodeView.NodeOrder = CurrentTreeNode.NodeOrder;
                NodeView.ParentID = CurrentTreeNode.ParentID;
                NodeView.NodeName = CurrentTreeNode.NodeName;
                NodeView.NodeName170 = CurrentTreeNode.NodeName170;
                NodeView.TreeNodeType = CurrentTreeNode.TreeNodeType;
                NodeView.NavigationImage = CurrentTreeNode.NavigationImage;
                NodeView.AlarmLevel = CurrentTreeNode.AlarmLevel;
                NodeView.NodeIcons = CurrentTreeNode.NodeIcons;

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "PrepareTreeNodeView(TreeNodeView NodeView, TreeNode CurrentTreeNode)");
            }
        }

        /// <summary>
        /// Caches a new tree-node view under its parent. It returns false with nothing changed when
        /// the parent id is not in the cache, so parents must be added before their children.
        /// </summary>
        private bool AddTreeNode(TreeNode CurrentTreeNode)
        {
            try
            {

                NodeBaseView ParentView = _TreeNodeList[CurrentTreeNode.ParentID] as NodeBaseView;

                if (ParentView == null)
                {
                    return false;
                }

                TreeNodeView NodeView = new TreeNodeView();

                // A newly added node starts with no alarm level. This clears the caller's object
                // as well as the view built from it.
                CurrentTreeNode.AlarmLevel = null;
                // A duplicate id makes Hashtable.Add below throw ArgumentException. That surfaces
                // as GARRALIAException, with the caller's AlarmLevel already cleared and the
                // change flag not yet set.
                PrepareTreeNodeView(NodeView, CurrentTreeNode);
                

                //Add to the hashtable
                _TreeNodeList.Add(NodeView.NodeID, NodeView);
                _TreeNodeListChanged = true;

                //Add to the parent childnodes
                if (!ParentView.ChildNodes.Contains(Convert.ToInt32(NodeView.NodeID)))
                {
                    // The Contains check above keeps the parent's child list free of duplicates
                    // when the id is already listed.
                    ParentView.ChildNodes.Add(Convert.ToInt32(NodeView.NodeID));
                }

                // The parent is marked as holding tree nodes, whatever kind of child it held
                // before.
                ParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;


                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "AddTreeNode(TreeNode CurrentTreeNode)");
            }
        }

        /// <summary>
        /// Applies an edited tree node to its cached view and moves it between parents' child lists
        /// when ParentID changed. It returns false when the id is not cached or its entry isn't a
        /// TreeNodeView.
        /// </summary>
        private bool ModifyTreeNode(TreeNode CurrentTreeNode)
        {
            try
            {
                //check if this treenode exists in the hashtable
                TreeNodeView NodeView = _TreeNodeList[CurrentTreeNode.NodeID] as TreeNodeView;
                // ParentView is the old parent, read before the view is overwritten. NewParentView
                // is read afterwards, once the view carries the new ParentID.
                NodeBaseView ParentView;
                NodeBaseView NewParentView;

                if (NodeView != null)
                {
                    //remove child order fromonlder
                    if (NodeView.ParentID != CurrentTreeNode.ParentID)
                    {
                        // The old parent must be cached. If it isn't, ParentView is null and the
                        // call surfaces as GARRALIAException before the view is changed.
                        ParentView = _TreeNodeList[NodeView.ParentID] as NodeBaseView;

                        ParentView.ChildNodes.Remove(Convert.ToInt32(NodeView.NodeID));

                        // An old parent left with no children falls back to ChildNodeType None.
                        if (ParentView.ChildNodes.Count == 0)
                        {
                            ParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
                        }
                    }

                    // A null incoming alarm level keeps the level already cached, so an edit that
                    // carries no alarm data does not clear it.
                    if (CurrentTreeNode.AlarmLevel == null)
                    {
                        CurrentTreeNode.AlarmLevel = NodeView.AlarmLevel;
                    }

                    PrepareTreeNodeView(NodeView, CurrentTreeNode);
                    _TreeNodeListChanged = true;

                    // When the new parent is not cached, the view is still updated but sits in no
                    // parent's child list.
                    NewParentView = _TreeNodeList[NodeView.ParentID] as NodeBaseView;

                    if (NewParentView != null)
                    {
                        // The parent's child type follows the moved node's type. Node types other
                        // than TreeNode and Category leave it unchanged.
                        if (NodeView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        {
                            NewParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                        }
                        else if (NodeView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                        {
                            NewParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;
                        }

                        // The id is added only when missing, so an edit that keeps the same parent
                        // does not duplicate it.
                        if (NewParentView.ChildNodes.IndexOf(Convert.ToInt32(NodeView.NodeID)) < 0)
                        {
                            NewParentView.ChildNodes.Add(Convert.ToInt32(NodeView.NodeID));
                        }
                    }

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "AddTreeNode(TreeNode CurrentTreeNode)");
            }
        }

        /// <summary>
        /// CategoryDetail and its CategorySensor must be non-null. If either is missing, this
        /// throws and surfaces as GARRALIAException.
        /// </summary>
        private bool PrepareCategoryView(CategoryView CategoryView, MeasurementNode CurrentCategory)
        {
            try
            {
                // Unlike PrepareTreeNodeView, this copies no second name, navigation image or
                // icons. It adds the alarms list and the interval, sensor and extended flag from
                // CategoryDetail.
                CategoryView.NodeID = CurrentCategory.NodeID;
                CategoryView.NodeOrder = CurrentCategory.NodeOrder;
                CategoryView.ParentID = CurrentCategory.ParentID;
                CategoryView.NodeName = CurrentCategory.NodeName;
                CategoryView.TreeNodeType = CurrentCategory.TreeNodeType;
                CategoryView.AttachedAlarms = CurrentCategory.AttachedAlarms;
                CategoryView.AlarmLevel = CurrentCategory.AlarmLevel;

                CategoryView.CategoryIntervel = CurrentCategory.CategoryDetail.CategoryIntervel;
                CategoryView.IntervelType = CurrentCategory.CategoryDetail.IntervelType;
                CategoryView.CategorySensor = CurrentCategory.CategoryDetail.CategorySensor;
                CategoryView.IsExtended = CurrentCategory.CategoryDetail.CategorySensor.IsExtended;

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "PrepareCategoryView(CategoryView CategoryView, Category CurrentCategory)");
            }
        }

        /// <summary>
        /// Caches a new category view under its parent and also adds it to the category list. It
        /// returns false with nothing changed when the parent is not cached.
        /// </summary>
        private bool AddCategory(MeasurementNode CurrentCategory)
        {
            try
            {
                NodeBaseView ParentView = _TreeNodeList[CurrentCategory.ParentID] as NodeBaseView;

                if (ParentView == null)
                {
                    return false;
                }

                // New categories start with no alarm level; this clears it on the caller's object
                // too.
                CurrentCategory.AlarmLevel = null;

                CategoryView NodeView = new CategoryView();
                // A CategoryDetail or sensor that is null makes this throw before anything is
                // cached.
                PrepareCategoryView(NodeView, CurrentCategory);
                
                
                //Add to the hashtable
                _TreeNodeList.Add(NodeView.NodeID, NodeView);
                // The same view object goes into both collections, so later in-place edits show in
                // both. Because the hashtable add comes first, a duplicate id throws before the
                // list gains a second entry.
                _CategoryViewList.Add(NodeView);
                _TreeNodeListChanged = true;

                //Add to the parent childnodes
                ParentView.ChildNodes.Add(Convert.ToInt32(NodeView.NodeID));
                // The parent is marked as holding categories. Unlike AddTreeNode, the child id is
                // added without a Contains check.
                ParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "AddCategory(Category CurrentCategory)");
            }
        }

        /// <summary>
        /// Applies an edited category to its cached view, moving it between parents when needed.
        /// The view is updated in place, so the copy held in the category list changes with it and
        /// needs no update of its own.
        /// </summary>
        private bool ModifyCategory(MeasurementNode CurrentCategory)
        {
            try
            {
                //check if this treenode exists in the hashtable
                CategoryView NodeView = _TreeNodeList[CurrentCategory.NodeID] as CategoryView;
                // As in ModifyTreeNode, the old parent is read before the view changes and the new
                // one after. Here a missing old parent makes the call throw.
                NodeBaseView ParentView;
                NodeBaseView NewParentView;

                if (NodeView != null)
                {
                    //remove child order fromonlder
                    if (NodeView.ParentID != CurrentCategory.ParentID)
                    {
                        ParentView = _TreeNodeList[NodeView.ParentID] as NodeBaseView;

                        ParentView.ChildNodes.Remove(Convert.ToInt32(NodeView.NodeID));

                        if (ParentView.ChildNodes.Count == 0)
                        {
                            ParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
                        }
                    }

                    // An empty alarm list keeps the cached alarms. A null AttachedAlarms throws
                    // here and surfaces as GARRALIAException.
                    if (CurrentCategory.AttachedAlarms.Count == 0)
                    {
                        CurrentCategory.AttachedAlarms = NodeView.AttachedAlarms;
                    }

                    // A null alarm level keeps the cached level.
                    if (CurrentCategory.AlarmLevel == null)
                    {
                        CurrentCategory.AlarmLevel = NodeView.AlarmLevel;
                    }

                    PrepareCategoryView(NodeView, CurrentCategory);
                    _TreeNodeListChanged = true;

                    // After the copy, NodeView.ParentID is the new parent id. When that parent is
                    // not cached, the view is left outside any child list.
                    NewParentView = _TreeNodeList[NodeView.ParentID] as NodeBaseView;

                    if (NewParentView != null)
                    {
                        if (NodeView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        {
                            NewParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
                        }
                        else if (NodeView.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                        {
                            NewParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.Category;
                        }

                        if (NewParentView.ChildNodes.IndexOf(Convert.ToInt32(NodeView.NodeID)) < 0)
                        {
                            NewParentView.ChildNodes.Add(Convert.ToInt32(NodeView.NodeID));
                        }
                    }

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "ModifyCategory(Category CurrentCategory)");
            }
        }

        /// <summary>
        /// NodeIds[0] is the node detached from its parent's child list, and then every id in the
        /// list, the first included, is dropped from the cache. It returns false with nothing
        /// removed when the first id isn't cached. An empty list throws and surfaces as
        /// GARRALIAException. Later ids missing from the cache are passed over, since
        /// Hashtable.Remove ignores absent keys.
        /// </summary>
        private bool RemoveNode(List<string> NodeIds)
        {
            try
            {
                //check if this treenode exists in the hashtable
                NodeBaseView NodeView = _TreeNodeList[Convert.ToInt32(NodeIds[0])] as NodeBaseView;
                // Callers must list every descendant they want removed; only the listed ids leave
                // the cache.
                NodeBaseView ParentView;

                if (NodeView == null)
                {
                    return false;
                }

                //remove child order fromonlder
                if (NodeView.ParentID != null)
                {
                    // A node whose ParentID is null, or whose parent is not cached, skips this
                    // detach step and is still removed below.
                    ParentView = _TreeNodeList[Convert.ToInt32(NodeView.ParentID)] as NodeBaseView;

                    if (ParentView != null)
                    {
                        ParentView.ChildNodes.Remove(Convert.ToInt32(NodeIds[0]));

                        // A parent left with no children reverts to ChildNodeType None.
                        if (ParentView.ChildNodes.Count == 0)
                        {
                            ParentView.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
                        }
                    }
                }


                for (int i = 0; i < NodeIds.Count; i++)
                {
                    // Category views are also dropped from the category list, so the list never
                    // keeps a view the hashtable no longer holds.
                    CategoryView RemovedCategory = _TreeNodeList[Convert.ToInt32(NodeIds[i])] as CategoryView;
                    if (RemovedCategory != null)
                    {
                        _CategoryViewList.Remove(RemovedCategory);
                    }
                    _TreeNodeList.Remove(Convert.ToInt32(NodeIds[i]));
                }

                // Set only after every listed id has been processed.
                _TreeNodeListChanged = true;

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess",
                    "RemoveNode(int NodeID)");
            }
        }


        /// <summary>
        /// Inserts a database node row and saves its icon inside the same transaction. It returns
        /// the new node id, or null when no id could be read back.
        /// </summary>
        private int? SaveDatabaseNode(DatabaseNode CurrentDatabase)
        {
            IDataReader iDataReader = null;
            IDbTransaction iDbTansaction = null;
            int? insertednodeid=null;
            
            //this will set the root parentid if this is the first node to insert
            if (CurrentDatabase.ParentID==null)
            {
                // A missing parent defaults to the root parent id, so the new row is always stored
                // with a parent.
                CurrentDatabase.ParentID = GetRootParentID();
            }

            // SQLite goes through a hand-built command. Every other database type goes through
            // PersistenceFacade.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_mast_nodes (node_name, node_key, node_parentid, node_order) values ('{0}',{1},{2},{3});";

                // Single quotes in the name are doubled so the name stays inside its SQL string
                // literal; for example, O'Neil becomes 'O''Neil'.
                _sSQL = string.Format(_sSQL, CurrentDatabase.NodeName.Replace("'", "''"), CurrentDatabase.TreeNodeType.GetHashCode(),
                    CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);

                // The LastInsertID text is appended to the insert so that a single ExecuteReader
                // call returns the new id.
                _sSQL += _Database.LastInsertID(string.Empty);

                IDbCommand iDBCmd = _Database.GetCommand();

                iDBCmd.CommandText = _sSQL;
                iDBCmd.Connection = _Database.GetConnection();

                // The connection is opened and the transaction is taken before execution, so the
                // insert and the icon save commit or roll back together.
                _Database.OpenConnection();
                iDbTansaction = _Database.GetTransaction();
                iDBCmd.Transaction = iDbTansaction;

                try
                {
                    iDataReader = iDBCmd.ExecuteReader();

                    if (iDataReader.Read())
                    {
                        // The first column of the first returned row is taken as the new node id.
                        insertednodeid = Convert.ToInt32(iDataReader[0].ToString());
                    }

                    iDataReader.Close();

                    // The transaction commits only when an id was read back. With no id it is
                    // rolled back and null is returned.
                    if (insertednodeid != null)
                    {
                        if (CurrentDatabase.DatabaseIcon != null)
                        {
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(insertednodeid), iDbTansaction);
                        }

                        iDbTansaction.Commit();
                    }
                    else
                    {
                        iDbTansaction.Rollback();
                    }

                    return insertednodeid;
                }
                catch (Exception ex)
                {
                    // On any failure the insert is undone and the exception rethrown; the finally
                    // block still runs.
                    iDbTansaction.Rollback();
                    throw ex;
                }
                finally
                {
                    // Cleanup always runs, whether the method commits, rolls back or throws: the
                    // reader is closed, the transaction disposed and the connection closed.
                    if (iDataReader != null)
                    {
                        iDataReader.Close();
                    }

                    if (iDbTansaction != null)
                    {
                        iDbTansaction.Dispose();
                    }

                    _Database.CloseConnection();
                }
            }
            else
            {
                _Database.OpenConnection();
                _Database.BeginTransaction();

                // The id and guid are cleared before Set, so the object carries no earlier
                // identity into the save.
                CurrentDatabase.NodeID = null;
                CurrentDatabase.m_guid = Guid.Empty;
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    // The saved object is read back with the same object as the query. Its id is
                    // taken only when exactly one match returns.
                    List<object> insertednodes = PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);

                    if (insertednodes.Count == 1)
                    {
                        insertednodeid = Convert.ToInt32(((DatabaseNode)insertednodes[0]).NodeID);
                    }

                    // Unlike the SQLite branch, the icon is passed without a null check. When no
                    // single match was found, Convert.ToInt32 turns the null id into 0.
                    SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(insertednodeid), _Database.CurrentTransaction);

                    _Database.CommitTransaction();
                    //commit the transaction
                    return insertednodeid;
                }
                catch (Exception ex)
                {
                    // Rollback is paired with clearing the facade's cache, and the exception is
                    // then rethrown.
                    _Database.RollBackTransaction();
                    PersistenceFacade.GetInstance.ClearCache();
                    throw ex;
                }
            }
        }

        
    }
}
