/*
 * Keeps per-instrument upload logs in PostgreSQL: a header table tbl_mast_upload_survey170, unique
 * on survey name plus instrument serial, and a child items table whose rows are deleted along with
 * their header. Private builders return DDL text, and the version-check methods assemble it after
 * querying information_schema; VersionUpdate then runs the result through AttachAndExecuteSQL. The
 * save, retrieve, check and delete methods build SQL by string formatting, passing text through
 * SqlText and ID lists through SqlIDList. Each method writes its statement into the shared _sSQL
 * field before running it, and any reader it opens is closed in a finally block, even when a
 * GARRALIAException is thrown.
 */
namespace RentaZo.SurveyList.GARRALIA170Log
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using RentaZo.Base_Classes;
    using RentaZo.Database;

    /// <summary>
    /// Relies on the DataAccess base for ExecuteReader, ExecuteSQL, their Attach variants and
    /// _Database.
    /// </summary>
    public class GARRALIA170LogDataAccess : DataAccess
    {
        /// <summary>
        /// Builds the script but does not run it. The table is dropped before the sequence because
        /// the table's logrec_id default depends on the sequence. The sequence is created before
        /// the table so that nextval resolves. The foreign key needs tbl_mast_survey_ixvilio to
        /// exist already. Deleting a survey there removes its log rows.
        /// </summary>
        private string CreateLogRec()
        {
            string sSQL = "DROP TABLE IF EXISTS tbl_mast_uploadsdt170_logrec; DROP SEQUENCE IF EXISTS seq_garralia170logrec;";

            // MAXVALUE is the largest signed 64-bit value, but logrec_id is a 32-bit integer
            // column, so the column's range is what bounds the ids.
            string psqlTable = "CREATE SEQUENCE seq_garralia170logrec  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE seq_garralia170logrec OWNER TO postgres;CREATE TABLE tbl_mast_uploadsdt170_logrec (  logrec_id integer NOT NULL DEFAULT nextval('seq_garralia170logrec'::regclass),  survey_id integer NOT NULL,  lastmod_date timestamp without time zone,  lastupl_date timestamp without time zone,  inst_serial integer, uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_garralia170logrec PRIMARY KEY (logrec_id),  CONSTRAINT fk_survey170 FOREIGN KEY (survey_id)      REFERENCES tbl_mast_survey_ixvilio (survey_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE)WITH (OIDS=FALSE);ALTER TABLE tbl_mast_uploadsdt170_logrec OWNER TO postgres;";
            
            sSQL += psqlTable;

            return (sSQL);
        }

        /// <summary>
        /// Uses the same drop pair that opens CreateLogRec, table before sequence, with no
        /// recreation afterwards.
        /// </summary>
        private string DropLogRec()
        {
            string sSQL = "DROP TABLE IF EXISTS tbl_mast_uploadsdt170_logrec; DROP SEQUENCE IF EXISTS seq_garralia170logrec;";

            return (sSQL);
        }

        /// <summary>
        /// Builds the header and item table script without running it. The items table is dropped
        /// first because its fk_upload170 references the header, and each table is dropped before
        /// the sequence its nextval default uses. Running the script erases any existing upload
        /// data.
        /// </summary>
        private string CreateUploadSurvey()
        {
            string sSQL = "DROP TABLE IF EXISTS tbl_mast_upload_survey170items; DROP TABLE IF EXISTS tbl_mast_upload_survey170; DROP SEQUENCE IF EXISTS seq_upload170survey; DROP SEQUENCE IF EXISTS seq_upload170item;";

            // uq_upload170surveyname allows only one header per survey_name and inst_serial pair,
            // so saving the same pair twice fails in the database. ON DELETE CASCADE removes items
            // along with their header, which both DeleteLogRecord overloads depend on.
            string psqlTable = "CREATE SEQUENCE seq_upload170survey  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE seq_upload170survey OWNER TO postgres;CREATE SEQUENCE seq_upload170item  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE seq_upload170item OWNER TO postgres; CREATE TABLE tbl_mast_upload_survey170(  upload_id integer NOT NULL DEFAULT nextval('seq_upload170survey'::regclass),  survey_id integer NOT NULL,  survey_name character varying(50) NOT NULL,  inst_serial integer NOT NULL, uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_upload170survey PRIMARY KEY (upload_id),  CONSTRAINT uq_upload170surveyname UNIQUE (survey_name, inst_serial))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_upload_survey170 OWNER TO postgres;CREATE TABLE tbl_mast_upload_survey170items (  upload_item_id integer NOT NULL DEFAULT nextval('seq_upload170item'::regclass),  upload_id integer NOT NULL,  item_id integer NOT NULL,  item_uploadname character varying(50) NOT NULL,  node_id integer NOT NULL,  CONSTRAINT pk_uploaditem170 PRIMARY KEY (upload_item_id),  CONSTRAINT fk_upload170 FOREIGN KEY (upload_id)      REFERENCES tbl_mast_upload_survey170 (upload_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE)WITH (OIDS=FALSE);ALTER TABLE tbl_mast_upload_survey170items OWNER TO postgres;";

            sSQL += psqlTable;
            
            return (sSQL);
        }
        
        /// <summary>
        /// Returns the log-table script only when information_schema shows no
        /// tbl_mast_uploadsdt170_logrec in the session schema. Otherwise it returns an empty
        /// string, which VersionUpdate treats as nothing to run.
        /// </summary>
        private string Create_IXVILIO_SurveyLog_2009May28()
        {
            IDataReader vReader = null;
            bool IsTableMissing = true;

            try
            {
                string sSQL = string.Empty;

                // Filtering on table_schema limits the check to DAShared.SessionSchema, so a table
                // with the same name in another schema does not count.
                vReader = ExecuteReader("Select table_name from information_schema.tables where table_name='tbl_mast_uploadsdt170_logrec' and table_schema='" + DAShared.SessionSchema + "';");
                if (vReader.Read()) { IsTableMissing = false; }
                vReader.Close();

                if (IsTableMissing == true)
                {
                    sSQL = CreateLogRec();
                }
                return (sSQL);
            }
            catch (System.Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "Create_IXVILIO_SurveyLog_2009May28()");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// Builds the migration script: it drops the old log table if present, then adds the upload
        /// tables if the items table is absent. Example: with the log table present and the items
        /// table missing, the result is the DropLogRec text followed by the CreateUploadSurvey
        /// text; if neither condition holds, the result is an empty string.
        /// </summary>
        private string Create_IXVILIO_SurveyUpload_2009June10()
        {
            IDataReader vReader = null;
            bool IsLogrecExists = false;
            bool IsUploadSurveyMissing = true;

            try
            {
                string sSQL = string.Empty;

                //log record drop
                //force table recreation if the old table exist
                vReader = ExecuteReader("Select table_name from information_schema.tables where table_name='tbl_mast_uploadsdt170_logrec' and table_schema='" + DAShared.SessionSchema + "';");
                if (vReader.Read()) { IsLogrecExists = true; }
                // The first reader must be closed before vReader is reassigned, because the
                // finally block only closes the last reader.
                vReader.Close();
                if (IsLogrecExists == true) { sSQL = DropLogRec(); }


                //upload survey table create
                vReader = ExecuteReader("Select table_name from information_schema.tables where table_name='tbl_mast_upload_survey170items' and table_schema='" + DAShared.SessionSchema + "';");

                // Only the items table is checked. If the header table exists without it, the
                // drops in CreateUploadSurvey remove the header before both tables are recreated.
                if (vReader.Read()) { IsUploadSurveyMissing = false; }
                vReader.Close();
                if (IsUploadSurveyMissing == true)
                {
                    // Appending keeps the drop text from the first step ahead of the creates, so
                    // one script runs them in order.
                    sSQL += CreateUploadSurvey();
                }

                return (sSQL);
            }
            catch (System.Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "Create_IXVILIO_SurveyUpload_2009June10()");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// Runs the migration tied to CurrentVersion and returns true only when a script was
        /// produced and executed. Any version without a case leaves SQLQuery empty, so nothing runs
        /// and the result is false.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            bool UpdateNeeded = false;
            string SQLQuery = string.Empty;

            try
            {
                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Create_IXVILIO_SurveyUpload_2009June10:
                        SQLQuery = Create_IXVILIO_SurveyUpload_2009June10();
                        break;
                }

                #region DatabaseUpdate
                //Call Database Update
                if (SQLQuery != string.Empty)
                {
                    AttachAndExecuteSQL(SQLQuery); //Attach and ExecuteSQL
                    UpdateNeeded = true;
                }
                #endregion
                return (UpdateNeeded);
            }

            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Drops and recreates the upload tables and sequences through CreateUploadSurvey without
        /// any existence check, so existing upload rows are lost. It returns true or throws.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                _sSQL = CreateUploadSurvey();
                ExecuteSQL(_sSQL);
                return (true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Holds the statement being built. Every method assigns it before use, so no value carries
        /// from one call to the next.
        /// </summary>
        string _sSQL = string.Empty;

        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal; for example, it's
        /// becomes it''s. A null stays null, and string.Format renders a null argument as empty,
        /// which produces ''.
        /// </summary>
        private static string SqlText(string Value)
        {
            return (Value == null ? null : Value.Replace("'", "''"));
        }

        /// <summary>
        /// Keeps only the entries that int.TryParse accepts and rewrites them in canonical form for
        /// an IN list. Example: {"3", " 07", "x"} gives "3,7", because default parsing allows
        /// surrounding spaces and leading zeros, and x is dropped. If nothing parses, the result is
        /// an empty string.
        /// </summary>
        private static string SqlIDList(List<string> IDs)
        {
            List<string> vIDs = new List<string>();
            foreach (string sID in IDs)
            {
                int iID;
                if (int.TryParse(sID, out iID)) { vIDs.Add(iID.ToString()); }
            }
            return (string.Join(",", vIDs.ToArray()));
        }

        #region saving
        /// <summary>
        /// Writes each log record as one header insert followed by one batch of item inserts.
        /// Returns false immediately for an empty list and true after the loop. A database error,
        /// such as a duplicate survey name and serial, surfaces as a GARRALIAException.
        /// </summary>
        public bool SaveLogRecords(List<GARRALIA170Logrec> LogRecords)
        {
            IDataReader vReader = null;

            try
            {
                if (LogRecords.Count == 0) { return (false); }
                for (int i = 0; i < LogRecords.Count; i++)
                {
                    int? RecordID = null;

                    // The statement from _Database.LastInsertID is appended so the same command
                    // returns the new upload_id, which is read as column 0 of the first row.
                    _sSQL = "insert into tbl_mast_upload_survey170 (survey_id,survey_name,inst_serial) values ({0},'{1}',{2});" + _Database.LastInsertID("");
                    _sSQL = string.Format(_sSQL, LogRecords[i].SurveyID.ToString(), SqlText(LogRecords[i].SurveyName), LogRecords[i].SerialNumber);
                    vReader = AttachAndExecuteReader(_sSQL);

                    // If no row comes back, RecordID stays null and this record's items are
                    // skipped rather than inserted without a parent.
                    if (vReader.Read()) { RecordID = Convert.ToInt32(vReader[0].ToString()); }
                    // Closed here as well as in finally, because the loop reuses vReader for the
                    // next record.
                    vReader.Close();

                    if (RecordID != null)
                    {
                        // Reset so the batch holds only this record's item inserts.
                        _sSQL = string.Empty;
                        //record header ok, now, insert the record items
                        for (int k = 0; k < LogRecords[i].LogItems.Count; k++)
                        {
                            string sSQLItem = string.Empty;
                            sSQLItem = "insert into tbl_mast_upload_survey170items (upload_id,item_id,item_uploadname,node_id) values ({0},{1},'{2}',{3});";
                            sSQLItem = string.Format(sSQLItem, RecordID.ToString(), LogRecords[i].LogItems[k].ItemID, SqlText(LogRecords[i].LogItems[k].ItemName), LogRecords[i].LogItems[k].NodeID);
                            // Each statement ends in a semicolon, so the concatenated batch runs
                            // in one AttachAndExecuteSQL call per record.
                            _sSQL = _sSQL + sSQLItem;
                        }
                        AttachAndExecuteSQL(_sSQL);
                    }

                }
                return (true);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "public bool SaveLogRecord(List<GARRALIA170Logrec> LogRecords)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }
        #endregion

        #region retrieving
        /// <summary>
        /// Loads every item whose upload_id equals LogRecordID and returns an empty list when there
        /// are none. LogRecordID is copied onto each item from the argument, not read from the row.
        /// </summary>
        private List<GARRALIA170LogItem> RetrieveLogItems(int LogRecordID)
        {
            IDataReader vReader = null;

            try
            {
                List<GARRALIA170LogItem> retRecItems = new List<GARRALIA170LogItem>();
                _sSQL = string.Format("SELECT upload_item_id, item_id, item_uploadname, node_id FROM tbl_mast_upload_survey170items where upload_id={0};", LogRecordID);
                vReader = ExecuteReader(_sSQL);

                //'get log items
                while (vReader.Read())
                {
                    GARRALIA170LogItem vLogItem = new GARRALIA170LogItem();
                    vLogItem.LogItemID = Convert.ToInt32(vReader["upload_item_id"].ToString());
                    vLogItem.LogRecordID = LogRecordID;
                    vLogItem.ItemID = Convert.ToInt32(vReader["item_id"].ToString());
                    vLogItem.ItemName = vReader["item_uploadname"].ToString();
                    vLogItem.NodeID = Convert.ToInt32(vReader["node_id"].ToString());
                    retRecItems.Add(vLogItem);
                }
                vReader.Close();

                return (retRecItems);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "RetrieveLogItems(int LogRecordID)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// Looks up the node_id of an item name within the upload for a given survey name and
        /// serial. Returns null when no row matches. If several rows match, the first one read
        /// wins, and with no ORDER BY the database decides which row that is.
        /// </summary>
        public int? RetrieveUploadNodeID(int InstrumentSerial, string SurveyName, string ItemName)
        {
            IDataReader vReader = null;

            int? iRet = null;
            try
            {
                _sSQL = "Select b.node_id from tbl_mast_upload_survey170 a,tbl_mast_upload_survey170items b where a.upload_id=b.upload_id and a.inst_serial={0} and a.survey_name='{1}' and b.item_uploadname='{2}';";
                _sSQL = string.Format(_sSQL, InstrumentSerial, SqlText(SurveyName), SqlText(ItemName));

                vReader = ExecuteReader(_sSQL);

                if (vReader.Read())
                {
                    iRet = Convert.ToInt32(vReader["node_id"].ToString());
                }
                vReader.Close();

                return (iRet);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "RetrieveUploadNodeID(int InstrumentSerial, string SurveyName, string ItemName)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// This function will retrieve all the record from the log file as well as all items under it
        /// </summary>
        public List<GARRALIA170Logrec> RetrieveLogRecords(int InstrumentSerial)
        {
            IDataReader vReader = null;

            try
            {
                List<GARRALIA170Logrec> retRecord = new List<GARRALIA170Logrec>();

                _sSQL = string.Format("Select upload_id, survey_id, survey_name from tbl_mast_upload_survey170 where inst_serial={0};", InstrumentSerial);
                vReader = ExecuteReader(_sSQL);

                while (vReader.Read())
                {
                    GARRALIA170Logrec vRec = new GARRALIA170Logrec();
                    vRec.LogRecordID = Convert.ToInt32(vReader["upload_id"].ToString());
                    vRec.SurveyID = Convert.ToInt32(vReader["survey_id"].ToString());
                    vRec.SurveyName = vReader["survey_name"].ToString();
                    vRec.SerialNumber = InstrumentSerial;
                    retRecord.Add(vRec);
                }
                // The header reader is closed before the items are fetched so only one reader is
                // open at a time. RetrieveLogItems then runs one query per header.
                vReader.Close();

                //'get log items
                for (int i = 0; i < retRecord.Count; i++)
                {
                    retRecord[i].LogItems = RetrieveLogItems(Convert.ToInt32(retRecord[i].LogRecordID));
                }

                return (retRecord);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "RetrieveLogRecords(int InstrumentSerial)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// This function will retrieve all the record from the log file as well as all items under it
        /// </summary>
        public GARRALIA170Logrec RetrieveLogRecord(string SurveyName, int? InstrumentSerial)
        {
            IDataReader vReader = null;

            try
            {
                // When no header matches, only LogItems is assigned, so the other fields keep the
                // defaults of a new GARRALIA170Logrec.
                GARRALIA170Logrec retRecord = new GARRALIA170Logrec();

                _sSQL = string.Format("Select upload_id, survey_id from tbl_mast_upload_survey170 where survey_name='{0}' and inst_serial={1};", SqlText(SurveyName), InstrumentSerial);
                vReader = ExecuteReader(_sSQL);

                if (vReader.Read())
                {
                    retRecord.LogRecordID = Convert.ToInt32(vReader["upload_id"].ToString());
                    retRecord.SurveyID = Convert.ToInt32(vReader["survey_id"].ToString());
                    // SurveyName and SerialNumber are copied from the arguments, not read back
                    // from the row.
                    retRecord.SurveyName = SurveyName;
                    retRecord.SerialNumber = InstrumentSerial;
                }
                vReader.Close();

                retRecord.LogItems = RetrieveLogItems(Convert.ToInt32(retRecord.LogRecordID));

                return (retRecord);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "RetrieveLogRecords(string SurveyName, int? InstrumentSerial)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// Returns each distinct inst_serial as text, in whatever order the database gives.
        /// </summary>
        public List<string> RetrieveUploadedSerials()
        {
            IDataReader vReader = null;

            try
            {
                List<string> SerialNumbers = new List<string>();
                _sSQL = "Select distinct inst_serial as inst_serial from tbl_mast_upload_survey170;";
                vReader = ExecuteReader(_sSQL);
                // A null column reads as DBNull, whose ToString is an empty string, so the check
                // below is what drops null serials.
                while (vReader.Read())
                {
                    //Condition:  not including the empty string or NULL records
                    if (vReader["inst_serial"].ToString() != string.Empty) { SerialNumbers.Add(vReader["inst_serial"].ToString()); }
                }
                vReader.Close();

                return (SerialNumbers);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "RetrieveUploadedSerials()");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }
        #endregion
        #region checking
        /// <summary>
        /// The survey name is matched against tbl_mast_survey_ixvilio through survey_id, not
        /// against the name stored on the upload header. Returns true if at least one upload row
        /// matches.
        /// </summary>
        public bool IsReadyToDownload(string SurveyName, int? InstrumentSerial)
        {
            IDataReader vReader = null;
            bool LogExists = false;

            try
            {
                // A null serial needs "is null", because comparing with = null never matches in
                // SQL.
                if (InstrumentSerial == null)
                { 
                    _sSQL = string.Format("Select a.upload_id from tbl_mast_upload_survey170 a,tbl_mast_survey_ixvilio b where a.survey_id=b.survey_id and a.inst_serial is null and b.survey_name='{0}';", SqlText(SurveyName)); 
                }
                else 
                { 
                    _sSQL = string.Format("Select a.upload_id from tbl_mast_upload_survey170 a,tbl_mast_survey_ixvilio b where a.survey_id=b.survey_id and b.survey_name='{0}' and a.inst_serial={1};", SqlText(SurveyName), InstrumentSerial); 
                }
                vReader = ExecuteReader(_sSQL);

                // Only whether a first row exists matters; matches are not counted.
                if (vReader.Read())
                {
                    LogExists = true;
                }
                return (LogExists);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "IsLogRecordExists(string SurveyName, int? InstrumentSerial)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// Returns true when any header exists for the serial.
        /// </summary>
        public bool IsLogRecordExists(int InstrumentSerial)
        {
            IDataReader vReader = null;
            bool LogExists = false;

            try
            {
                _sSQL = string.Format("Select upload_id from tbl_mast_upload_survey170 where inst_serial={0};", InstrumentSerial);
                vReader = ExecuteReader(_sSQL);

                if (vReader.Read())
                {
                    LogExists = true;
                }
                return (LogExists);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "IsLogRecordExists(int InstrumentSerial)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// With a null serial, no serial filter is applied at all. This differs from
        /// DeleteLogRecord(int?), where null selects rows whose inst_serial is null.
        /// </summary>
        public bool IsLogRecordExists(List<string> SurveyIDs, int? InstrumentSerial)
        {
            IDataReader vReader = null;
            bool LogExists = false;

            try
            {
                if (InstrumentSerial == null)
                {
                    _sSQL = string.Format("Select upload_id from tbl_mast_upload_survey170 where survey_id in ({0});", SqlIDList(SurveyIDs));
                }
                else
                {
                    _sSQL = string.Format("Select upload_id from tbl_mast_upload_survey170 where survey_id in ({0}) and inst_serial={1};", SqlIDList(SurveyIDs), InstrumentSerial);
                }

                vReader = ExecuteReader(_sSQL);

                if (vReader.Read())
                {
                    LogExists = true;
                }
                return (LogExists);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "IsLogRecordExists(List<string> SurveyIDs, int? InstrumentSerial)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        /// <summary>
        /// Matches on item_id across all uploads, whatever survey or serial they belong to.
        /// </summary>
        public bool IsLogItemRecordExists(int SurveyListItemID)
        {
            IDataReader vReader = null;
            bool LogItemExists = false;

            try
            {
                _sSQL = string.Format("select upload_item_id from tbl_mast_upload_survey170items where item_id={0};", SurveyListItemID);
                vReader = ExecuteReader(_sSQL);

                if (vReader.Read())
                {
                    LogItemExists = true;
                }
                return (LogItemExists);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "IsLogRecordExists(int SurveyListItemID)");
            }
            finally
            {
                if (vReader != null) { vReader.Close(); }
            }
        }

        #endregion

        #region deleting
        /// <summary>
        /// Deletes the headers for the parsed survey ids, and fk_upload170's ON DELETE CASCADE
        /// removes their items. This overload runs through ExecuteSQL, while the serial overload
        /// uses AttachAndExecuteSQL.
        /// </summary>
        public bool DeleteLogRecord(List<string> SurveyIDs)
        {
            try
            {
                _sSQL = string.Format("delete from tbl_mast_upload_survey170 where survey_id in ({0});", SqlIDList(SurveyIDs));
                ExecuteSQL(_sSQL);
                return (true);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "DeleteLogRecord(int SurveyID)");
            }
        }

        /// <summary>
        /// A null serial selects headers whose inst_serial is null; otherwise the given serial is
        /// matched. Items are removed with their headers by the cascade. Returns true unless the
        /// database throws.
        /// </summary>
        public bool DeleteLogRecord(int? InstrumentSerial)
        {
            try
            {
                if (InstrumentSerial == null)
                { _sSQL = "delete from tbl_mast_upload_survey170 where inst_serial is null;"; }
                else
                { _sSQL = string.Format("delete from tbl_mast_upload_survey170 where inst_serial={0};", InstrumentSerial); }
                AttachAndExecuteSQL(_sSQL);
                return (true);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogDataAccess", "DeleteLogRecord(int? InstrumentSerial)");
            }
        }
        #endregion
    }
}
