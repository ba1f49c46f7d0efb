/*
 * Stores and reads three kinds of chart annotations in the session database: cursor positions per
 * node, measurement and cursor type; text comments pinned to peaks of a wave file; and coloured
 * frequency bands per measurement. The private Create* builders return DDL text that
 * CreateDatabaseObjects joins and runs in one batch, and the two private column checks feed
 * VersionUpdate, which runs their SQL only when it is not empty. Every public method builds a SQL
 * string with string.Format, runs it through the base class's ExecuteSQL, AttachAndExecuteSQL or
 * ExecuteReader, and maps the rows onto GraphCursor, PeakComment or FrequencyBand objects. Every
 * failure is rethrown as GARRALIAException, carrying the original message and a class and method
 * label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RentaZo.Database;
using RentaZo.Base_Classes;

namespace RentaZo.DomainGraphs
{
    /// <summary>
    /// Data-access layer for the domain graph annotations; connection handling and statement
    /// execution come from the DataAccess base class.
    /// </summary>
    public class DomainGraphDataAccess : DataAccess
    {
        /// <summary>
        /// Scratch buffer for the statement being built. It is shared by almost every method, so
        /// each one overwrites it before use, and an instance should not be used by two callers at
        /// once. VersionUpdate declares its own local of the same name.
        /// </summary>
        private string _sSQL = string.Empty;

        public DomainGraphDataAccess() : base()
        {

        }

        /// <summary>
        /// Returns a script that drops and recreates the cursor table and its sequence, so any
        /// saved cursors are lost. The unique key on (node_id, mes_id, cur_type) allows only one
        /// cursor per node, measurement and type. SaveGraphCursor and GetCursor depend on this.
        /// Rows cascade away when their node in tbl_mast_nodes is deleted, so that table must
        /// already exist.
        /// </summary>
        private string CreateCursorCordinate()
        {
            // The table is dropped before the sequence because the table's pos_id default refers
            // to the sequence.
            string ReturnValue = "DROP TABLE IF EXISTS tbl_mast_cursorpossitions;" +
                "DROP SEQUENCE IF EXISTS seq_cursorpossitions;";
            ReturnValue += "CREATE SEQUENCE seq_cursorpossitions INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                "CREATE TABLE tbl_mast_cursorpossitions (  pos_id integer NOT NULL DEFAULT nextval('seq_cursorpossitions'::regclass),  " +
                "node_id integer NOT NULL,  mes_id integer NOT NULL,  cur_type integer NOT NULL,  xpos_val double precision NOT NULL,  " +
                "cur_comment character varying(50), uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_cursorpos PRIMARY KEY (pos_id),  " +
                "CONSTRAINT fk_cursornode FOREIGN KEY (node_id) " +
                "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE,  " +
                "CONSTRAINT uq_cursorpos UNIQUE (node_id, mes_id, cur_type))WITH (OIDS=FALSE);" +
                "ALTER TABLE tbl_mast_cursorpossitions OWNER TO postgres;";
            return ReturnValue;
        }

        /// <summary>
        /// Returns a script that drops and recreates the peak-comment table and its sequence. It
        /// already includes special_fft_function with default 0, so a fresh install matches what
        /// the column upgrade adds to older databases. Comments cascade away when their wave file
        /// in tbl_trans_wavefiles is deleted.
        /// </summary>
        private string CreateWaveComments()
        {
            string ReturnValue = "DROP TABLE IF EXISTS tbl_trans_wavepeakcomments;" +
            "DROP SEQUENCE IF EXISTS seq_wavecomments;";
            ReturnValue += "CREATE SEQUENCE seq_wavecomments  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                "ALTER TABLE seq_wavecomments OWNER TO postgres;CREATE TABLE tbl_trans_wavepeakcomments (  pc_id integer NOT NULL DEFAULT nextval('seq_wavecomments'::regclass),  " +
                "wave_id integer NOT NULL,  peak_x double precision NOT NULL,  peak_y double precision NOT NULL,  comm_x double precision NOT NULL,  comm_y double precision NOT NULL, " +
                "comm_text character varying(250), uid uuid, active boolean DEFAULT true, special_fft_function integer DEFAULT 0, CONSTRAINT pk_wavecomments PRIMARY KEY (pc_id),  CONSTRAINT fk_wavefile FOREIGN KEY (wave_id)      REFERENCES tbl_trans_wavefiles (wave_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE)WITH (OIDS=FALSE);" +
                "ALTER TABLE tbl_trans_wavepeakcomments OWNER TO postgres;";

            return ReturnValue;
        }

        /// <summary>
        /// Returns a script that drops and recreates the frequency-band table. There is no foreign
        /// key and no unique constraint, so several bands with the same name or range may exist for
        /// one measurement.
        /// </summary>
        private string CreateFrequencyBands()
        {
            string ReturnValue = "DROP TABLE IF EXISTS tbl_trans_freqbands;" +
            "DROP SEQUENCE IF EXISTS seq_frqbands;";
            // The sequence starts at 2, so the first band saved gets band_id 2, not 1.
            ReturnValue += "CREATE SEQUENCE seq_frqbands  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 2  CACHE 1;" +
                "ALTER TABLE seq_frqbands OWNER TO postgres;" +
                "CREATE TABLE tbl_trans_freqbands (  band_id integer NOT NULL DEFAULT nextval('seq_frqbands'::regclass)," +
                "  mes_id integer NOT NULL,  band_name character varying(50) NOT NULL,  " +
                "low_level double precision NOT NULL,  high_level double precision NOT NULL,  color_r integer NOT NULL,  " +
                "color_g integer NOT NULL,  color_b integer NOT NULL,  color_alpha integer NOT NULL, uid uuid, " +
                "active boolean DEFAULT true,  CONSTRAINT pk_frqbands PRIMARY KEY (band_id))" +
                "WITH (OIDS=FALSE);" +
                "ALTER TABLE tbl_trans_freqbands OWNER TO postgres;";

            return ReturnValue;
        }

        /// <summary>
        /// Builds the upgrade SQL for the peak-comment table. It queries information_schema within
        /// DAShared.SessionSchema and adds a DROP COLUMN only for comm_height or comm_width if that
        /// column still exists, so the script can run again on an upgraded table. The four type
        /// changes are always appended, so the result is never empty and VersionUpdate always
        /// executes it for this version.
        /// </summary>
        private string Point_Comment_Change_2009July14()
        {
            IDataReader _iDR = null;
            // This writes the shared field, not a local; the caller receives the same text as the
            // return value.
            _sSQL = string.Empty;
            try
            {
                _iDR = ExecuteReader("Select * from information_schema.columns where table_name='tbl_trans_wavepeakcomments' and table_schema='" + DAShared.SessionSchema + "' and column_name='comm_height';");
                if (_iDR.Read())
                {
                    _sSQL = "ALTER TABLE tbl_trans_wavepeakcomments DROP COLUMN comm_height;";
                }
                _iDR.Close();
                // Appended with += so a drop found by the first check is kept; if only comm_width
                // exists, the script starts with its DROP.
                _iDR = ExecuteReader("Select * from information_schema.columns where table_name='tbl_trans_wavepeakcomments' and table_schema='" + DAShared.SessionSchema + "' and column_name='comm_width';");
                if (_iDR.Read())
                {
                    _sSQL += "ALTER TABLE tbl_trans_wavepeakcomments DROP COLUMN comm_width;";
                }
                // Each reader is closed before the next query is issued on the connection. The
                // finally block closes the last reader again on both the normal path and the error
                // path.
                _iDR.Close();
                _sSQL += "ALTER TABLE tbl_trans_wavepeakcomments ALTER peak_x TYPE double precision;" +
                    "ALTER TABLE tbl_trans_wavepeakcomments ALTER peak_y TYPE double precision;" +
                    "ALTER TABLE tbl_trans_wavepeakcomments ALTER comm_x TYPE double precision;" +
                    "ALTER TABLE tbl_trans_wavepeakcomments ALTER comm_y TYPE double precision;";

                return _sSQL;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "Point_Comment_Change_2009July14()");
            }
            finally
            {
                if (_iDR != null)
                {
                    _iDR.Close();
                }
            }
        }

        /// <summary>
        /// Returns the ALTER that adds special_fft_function (default 0) only when the column is
        /// missing from the session schema. Otherwise it returns an empty string, which makes
        /// VersionUpdate report false and run nothing. Existing rows get 0, the value the delete
        /// and filtered read methods use for comments made before the column existed.
        /// </summary>
        private string Add_SpecialFFTFunction_Column_To_FFTComments_2014May06()
        {
            IDataReader _iDR = null;
            try
            {
                string _ReturnValue = string.Empty;
                bool _isColumnFound = false;
                _iDR = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_trans_wavepeakcomments' and table_schema='" + DAShared.SessionSchema + "' and column_name='special_fft_function';");
                if (_iDR.Read())
                {
                    _isColumnFound = true;
                }
                _iDR.Close();
                if (!_isColumnFound)
                {
                    _ReturnValue += "ALTER TABLE tbl_trans_wavepeakcomments ADD COLUMN special_fft_function integer DEFAULT 0;";
                }
                return _ReturnValue;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "Add_SpecialFFTFunction_Column_To_FFTComments_2014May06()");
            }
            finally
            {
                if (_iDR != null)
                {
                    _iDR.Close();
                }
            }
        }

        #region Public Functions

        /// <summary>
        /// Runs the three create scripts as a single batch through ExecuteSQL. It returns true or
        /// throws and never returns false. Calling it on a populated database empties all three
        /// tables, because each script starts by dropping its table.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                _sSQL = CreateCursorCordinate() + CreateWaveComments() +
                    CreateFrequencyBands();
                
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "CreateDatabaseObjects()");
            }
        }

        /// <summary>
        /// Maps a version step onto the SQL that applies it. Only the two peak-comment steps have
        /// SQL here; any other version leaves the text empty and returns false without touching the
        /// database. True means a script was executed, not that any column was changed.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool _ReturnValue = false;
                string _sSQL = string.Empty;
                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Point_Comment_Change_2009July14:
                        _sSQL = Point_Comment_Change_2009July14();
                        break;
                    case BLShared.UASVersions.Add_SpecialFFTFunction_Column_To_FFTComments_2014May06:
                        _sSQL = Add_SpecialFFTFunction_Column_To_FFTComments_2014May06();
                        break;
                    default:
                        break;
                }

                // An empty string comes from an unhandled version or from the column-add check
                // finding the column already present.
                if (_sSQL != string.Empty)
                {
                    AttachAndExecuteSQL(_sSQL);
                    _ReturnValue = true;
                }

                return _ReturnValue;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "MesParaDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Saves a cursor by deleting any row with the same node, measurement and type and then
        /// inserting a new one. Because the table's unique key covers those three columns, an
        /// insert without the delete would fail when saving a second time. Each save gets a fresh
        /// pos_id from the sequence, so an id read earlier is no longer valid afterwards. isAttach
        /// picks AttachAndExecuteSQL instead of ExecuteSQL.
        /// </summary>
        public bool SaveGraphCursor(GraphCursor CurrentCursor, bool isAttach)
        {
            try
            {
                _sSQL = "Delete from tbl_mast_cursorpossitions where node_id={0} and mes_id={1} and cur_type={2};" +
                    "insert into tbl_mast_cursorpossitions (node_id, mes_id, cur_type, xpos_val, cur_comment) " +
                    "values({3},{4},{5},{6},'{7}');";
                // Placeholders 0 to 2 and 3 to 5 get the same three values: first for the DELETE,
                // then for the INSERT. CursorTimeValue must have a value, because .Value on an
                // empty nullable throws. The comment is only used through Replace, so a null
                // comment also ends in the exception path. Doubling quotes turns it's into it''s
                // inside the SQL literal.
                _sSQL = string.Format(_sSQL, CurrentCursor.NodeID, CurrentCursor.MeasurementID,
                    (int)CurrentCursor.CursorType, CurrentCursor.NodeID, CurrentCursor.MeasurementID,
                    (int)CurrentCursor.CursorType, CurrentCursor.CursorTimeValue.Value.ToString(BLShared.DefaultCulture),
                    CurrentCursor.CursorComment.Replace("'", "''"));
                if (isAttach)
                {
                    AttachAndExecuteSQL(_sSQL);
                }
                else
                {
                    ExecuteSQL(_sSQL);
                }
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "SaveGraphCursor(GraphCursor CurrentCursor)");
            }
        }

        /// <summary>
        /// Moves an existing cursor by its pos_id and changes only xpos_val; the comment and keys
        /// stay as they are. An unknown id matches no row and still returns true.
        /// </summary>
        public bool UpdateGraphCursor(int CurosrID, double TimeValue)
        {
            try
            {
                // The value is formatted with BLShared.DefaultCulture rather than the thread's
                // culture, so the number text placed in the SQL does not depend on regional
                // settings.
                _sSQL = string.Format("update tbl_mast_cursorpossitions set xpos_val={0} where pos_id={1};", TimeValue.ToString(BLShared.DefaultCulture), CurosrID);
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "UpdateGraphCursor(int CurosrID,double TimeValue)");
            }
        }

        /// <summary>
        /// Deletes one cursor by its surrogate pos_id; returns true even if no row matched.
        /// </summary>
        public bool DeleteGraphCursor(int CursorID)
        {
            try
            {
                _sSQL = string.Format("delete from tbl_mast_cursorpossitions where pos_id={0};", CursorID);
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "DeleteGraphCursor(int CursorID)");
            }
        }

        /// <summary>
        /// Deletes by the natural key (node, measurement, type), the same key SaveGraphCursor
        /// replaces on, so it works without knowing the current pos_id.
        /// </summary>
        public bool DeleteGraphCursor(GraphCursor CurrentCursor)
        {
            try
            {
                _sSQL = "Delete from tbl_mast_cursorpossitions where node_id={0} and mes_id={1} and cur_type={2};";
                _sSQL = string.Format(_sSQL, CurrentCursor.NodeID, CurrentCursor.MeasurementID,
                    (int)CurrentCursor.CursorType);
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "DeleteGraphCursor(GraphCursor CurrentCursor)");
            }
        }

        /// <summary>
        /// Returns every cursor of a node across all measurements and types, or an empty list when
        /// none exist. NodeID comes from the argument, not from the row.
        /// </summary>
        public List<GraphCursor> GetCursors(int NodeID)
        {
            IDataReader _iDR = null;
            List<GraphCursor> _CursorValues = new List<GraphCursor>();
            try
            {
                _sSQL = "select pos_id, node_id, mes_id, cur_type, xpos_val, cur_comment from tbl_mast_cursorpossitions where node_id={0};";
                _sSQL = string.Format(_sSQL, NodeID);
                _iDR = ExecuteReader(_sSQL);
                while (_iDR.Read())
                {
                    // The stored integer is cast to the CursorTypes enum, so values written by
                    // SaveGraphCursor's (int) cast round-trip.
                    GraphCursor _Cursor = new GraphCursor((DomainGraphBusinessLogic.CursorTypes)Convert.ToInt32(_iDR["cur_type"].ToString()));
                    _Cursor.CursorPositionID = Convert.ToInt32(_iDR["pos_id"].ToString());
                    _Cursor.NodeID = NodeID;
                    _Cursor.MeasurementID = Convert.ToInt32(_iDR["mes_id"].ToString());
                    _Cursor.CursorTimeValue = Convert.ToDouble(_iDR["xpos_val"].ToString());
                    // cur_comment is nullable in the table; a database null converts to an empty
                    // string through DBNull's ToString.
                    _Cursor.CursorComment = _iDR["cur_comment"].ToString();
                    _CursorValues.Add(_Cursor);
                }
                // The explicit Close frees the reader before returning; the finally block repeats
                // it so the reader is also closed when a conversion throws.
                _iDR.Close();
                return _CursorValues;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", 
                    "GetCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)");
            }
            finally
            {
                if (_iDR != null) { _iDR.Close(); }
            }
        }

        /// <summary>
        /// Looks up the one cursor for a node, measurement and type. The unique key allows at most
        /// one row. Returns null when none is saved, so callers must check for null before use.
        /// </summary>
        public GraphCursor GetCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)
        {
            IDataReader _iDR = null;
            GraphCursor _returnValue = null;
            try
            {
                _sSQL = "select pos_id, node_id, mes_id, cur_type, xpos_val, cur_comment from tbl_mast_cursorpossitions where node_id={0} and mes_id={1} and cur_type={2};";
                _sSQL = string.Format(_sSQL, NodeID, MeasurementID, (int)CuresorType);
                _iDR = ExecuteReader(_sSQL);
                if (_iDR.Read())
                {
                    // Type, node and measurement are taken from the arguments, since the WHERE
                    // clause already forces the row to match them.
                    _returnValue = new GraphCursor(CuresorType);
                    _returnValue.CursorPositionID = Convert.ToInt32(_iDR["pos_id"].ToString());
                    _returnValue.NodeID = NodeID;
                    _returnValue.MeasurementID = MeasurementID;
                    _returnValue.CursorTimeValue = Convert.ToDouble(_iDR["xpos_val"].ToString());
                    _returnValue.CursorComment = _iDR["cur_comment"].ToString();
                }
                _iDR.Close();
                return _returnValue;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "GetCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)");
            }
            finally
            {
                if (_iDR != null) { _iDR.Close(); }
            }
        }

        /// <summary>
        /// Inserts a new peak comment. pc_id comes from the sequence, so saving the same comment
        /// twice creates two rows. Passing BLShared.DefaultCulture to string.Format formats every
        /// numeric coordinate with that culture. CommentText has its quotes doubled and so must not
        /// be null. This method always uses AttachAndExecuteSQL.
        /// </summary>
        public bool SavePeakComment(PeakComment CurrentComment)
        {
            try
            {
                _sSQL = "insert into tbl_trans_wavepeakcomments (wave_id, peak_x, peak_y, comm_x, comm_y, comm_text, special_fft_function) values ({0},{1},{2},{3},{4},'{5}',{6});";
                _sSQL = string.Format(BLShared.DefaultCulture, _sSQL, CurrentComment.WaveID, CurrentComment.PeakXCordinate,
                    CurrentComment.PeakYCordinate, CurrentComment.CommentXCordinate,
                    CurrentComment.CommentYCordinate,
                    CurrentComment.CommentText.Replace("'", "''"),
                    CurrentComment.SpecialFFTFunction);
                AttachAndExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "SavePeakComment(PeakComment CurrentComment)");
            }
        }

        /// <summary>
        /// Removes all comments of one wave file under one special FFT function value; comments
        /// stored under other values, including the default 0, stay.
        /// </summary>
        public bool DeletePeakComments(int WaveFileID, int SpecialFFTFunction)
        {
            try
            {
                _sSQL = string.Format("delete from tbl_trans_wavepeakcomments where wave_id={0} and special_fft_function={1};", WaveFileID, SpecialFFTFunction);
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "DeletePeakComments(int WaveFileID, int SpecialFFTFunction)");
            }
        }

        /// <summary>
        /// Returns all comments of a wave file whatever their special FFT function, or an empty
        /// list if there are none.
        /// </summary>
        public List<PeakComment> GetPeakComments(int WaveFileID)
        {
            IDataReader _iDR = null;
            List<PeakComment> _ReturnValues = new List<PeakComment>();
            try
            {
                _sSQL = string.Format("select pc_id, wave_id, peak_x, peak_y, comm_x, comm_y, comm_text, special_fft_function from tbl_trans_wavepeakcomments where wave_id={0};", WaveFileID);
                _iDR = ExecuteReader(_sSQL);
                while (_iDR.Read())
                {
                    // Each row is copied field by field; the text column may be null and then
                    // becomes an empty string.
                    PeakComment _CurrentCursor = new PeakComment();
                    _CurrentCursor.PeakCommentID = Convert.ToInt32(_iDR["pc_id"].ToString());
                    _CurrentCursor.WaveID = Convert.ToInt32(_iDR["wave_id"].ToString());
                    _CurrentCursor.PeakXCordinate = Convert.ToDouble(_iDR["peak_x"].ToString());
                    _CurrentCursor.PeakYCordinate = Convert.ToDouble(_iDR["peak_y"].ToString());
                    _CurrentCursor.CommentXCordinate = Convert.ToDouble(_iDR["comm_x"].ToString());
                    _CurrentCursor.CommentYCordinate = Convert.ToDouble(_iDR["comm_y"].ToString());
                    _CurrentCursor.CommentText = _iDR["comm_text"].ToString();
                    _CurrentCursor.SpecialFFTFunction = Convert.ToInt32(_iDR["special_fft_function"].ToString());
                    _ReturnValues.Add(_CurrentCursor);
                }
                _iDR.Close();
                return _ReturnValues;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "GetPeakComments(int WaveFileID)");
            }
            finally
            {
                if (_iDR != null) { _iDR.Close(); }
            }
        }

        /// <summary>
        /// Same mapping as the overload above, filtered to one special FFT function value. This
        /// matches the scope DeletePeakComments clears, so delete-then-save on the same pair
        /// replaces that set.
        /// </summary>
        public List<PeakComment> GetPeakComments(int WaveFileID, int SpecialFFTFunction)
        {
            IDataReader _iDR = null;
            List<PeakComment> _ReturnValues = new List<PeakComment>();
            try
            {
                _sSQL = string.Format("select pc_id, wave_id, peak_x, peak_y, comm_x, comm_y, comm_text, special_fft_function from tbl_trans_wavepeakcomments where wave_id={0} and special_fft_function={1};", WaveFileID, SpecialFFTFunction);
                _iDR = ExecuteReader(_sSQL);
                while (_iDR.Read())
                {
                    PeakComment _CurrentCursor = new PeakComment();
                    _CurrentCursor.PeakCommentID = Convert.ToInt32(_iDR["pc_id"].ToString());
                    _CurrentCursor.WaveID = Convert.ToInt32(_iDR["wave_id"].ToString());
                    _CurrentCursor.PeakXCordinate = Convert.ToDouble(_iDR["peak_x"].ToString());
                    _CurrentCursor.PeakYCordinate = Convert.ToDouble(_iDR["peak_y"].ToString());
                    _CurrentCursor.CommentXCordinate = Convert.ToDouble(_iDR["comm_x"].ToString());
                    _CurrentCursor.CommentYCordinate = Convert.ToDouble(_iDR["comm_y"].ToString());
                    _CurrentCursor.CommentText = _iDR["comm_text"].ToString();
                    _CurrentCursor.SpecialFFTFunction = Convert.ToInt32(_iDR["special_fft_function"].ToString());
                    _ReturnValues.Add(_CurrentCursor);
                }
                _iDR.Close();
                return _ReturnValues;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "GetPeakComments(int WaveFileID, int SpecialFFTFunction)");
            }
            finally
            {
                if (_iDR != null) { _iDR.Close(); }
            }
        }

        /// <summary>
        /// Inserts a new band; band_id comes from the sequence, so the object's BandID is not used.
        /// A null BandName is stored as an empty string, which satisfies the NOT NULL column. Both
        /// frequency limits must have values, because .Value on an empty nullable throws.
        /// </summary>
        public bool SaveFrequencyBand(FrequencyBand CurrentBand)
        {
            try
            {
                // color_R, color_G and color_B are unquoted and so fold to the lowercase columns
                // color_r, color_g and color_b created by the table script.
                _sSQL = "insert into tbl_trans_freqbands (mes_id, band_name, low_level, high_level, color_R, color_G, color_B, color_alpha) " +
                    "values ({0},'{1}',{2},{3},{4},{5},{6},{7});";
                // Only R, G and B are taken from BandColor; the alpha stored is ColorAlphaValue,
                // not BandColor's own alpha channel.
                _sSQL = string.Format(_sSQL, CurrentBand.MeasurementID, (CurrentBand.BandName ?? string.Empty).Replace("'", "''"), CurrentBand.LowerFrequencyLimit.Value.ToString(BLShared.DefaultCulture),
                    CurrentBand.UpperFrequencyLimit.Value.ToString(BLShared.DefaultCulture),
                    CurrentBand.BandColor.R, CurrentBand.BandColor.G, CurrentBand.BandColor.B, CurrentBand.ColorAlphaValue);
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "SaveFrequencyBand(FrequencyBand CurrentBand)");
            }
        }

        /// <summary>
        /// Overwrites the name, limits and colour of the band identified by BandID; mes_id is left
        /// unchanged, so a band cannot move to another measurement this way. A missing id updates
        /// nothing and still returns true.
        /// </summary>
        public bool UpdateFrequencyBand(FrequencyBand CurrentBand)
        {
            try
            {
                _sSQL = "update tbl_trans_freqbands set band_name='{0}', low_level={1}, high_level={2}, color_R={3}, color_G={4}, color_B={5}, color_alpha={6} where band_id={7}";
                _sSQL = string.Format(_sSQL, (CurrentBand.BandName ?? string.Empty).Replace("'", "''"), CurrentBand.LowerFrequencyLimit.Value.ToString(BLShared.DefaultCulture), CurrentBand.UpperFrequencyLimit.Value.ToString(BLShared.DefaultCulture),
                    CurrentBand.BandColor.R, CurrentBand.BandColor.G, CurrentBand.BandColor.B, CurrentBand.ColorAlphaValue, CurrentBand.BandID);
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "UpdateFrequencyBand(FrequencyBand CurrentBand)");
            }
        }

        /// <summary>
        /// Returns all bands of a measurement, or an empty list when there are none.
        /// </summary>
        public List<FrequencyBand> GetFrequencyBands(int MeasurementID)
        {
            IDataReader _iDR = null;
            List<FrequencyBand> ReturnValue = new List<FrequencyBand>();
            try
            {
                _sSQL = "select band_id, mes_id, band_name, low_level, high_level, color_R, color_G, color_B, color_alpha " +
                    "from tbl_trans_freqbands where mes_id={0};";
                _sSQL = string.Format(_sSQL, MeasurementID);
                _iDR = ExecuteReader(_sSQL);
                while (_iDR.Read())
                {
                    FrequencyBand _CurrentBand = new FrequencyBand();
                    _CurrentBand.BandID = Convert.ToInt32(_iDR["band_id"].ToString());
                    _CurrentBand.MeasurementID = Convert.ToInt32(_iDR["mes_id"].ToString());
                    _CurrentBand.BandName = _iDR["band_name"].ToString();
                    _CurrentBand.LowerFrequencyLimit = Convert.ToDouble(_iDR["low_level"].ToString());
                    _CurrentBand.UpperFrequencyLimit = Convert.ToDouble(_iDR["high_level"].ToString());
                    // FromArgb with three values yields a fully opaque colour; the stored
                    // transparency is kept separately in ColorAlphaValue. Any channel outside 0 to
                    // 255 makes FromArgb throw, which ends in the exception path.
                    _CurrentBand.BandColor = System.Drawing.Color.FromArgb(Convert.ToInt32(_iDR["color_R"].ToString()),
                        Convert.ToInt32(_iDR["color_G"].ToString()), Convert.ToInt32(_iDR["color_B"].ToString()));
                    _CurrentBand.ColorAlphaValue = Convert.ToInt32(_iDR["color_alpha"].ToString());
                    ReturnValue.Add(_CurrentBand);
                }
                _iDR.Close();
                return ReturnValue;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "GetFrequencyBands(int MeasurementID)");
            }
            finally
            {
                if (_iDR != null) { _iDR.Close(); }
            }
        }

        /// <summary>
        /// Reads a single band by id and returns null when no row has that id.
        /// </summary>
        public FrequencyBand GetFrequencyBand(int BandID)
        {
            IDataReader _iDR = null;
            FrequencyBand _CurrentBand = null;
            try
            {
                _sSQL = "select band_id, mes_id, band_name, low_level, high_level, color_R, color_G, color_B, color_alpha from tbl_trans_freqbands where band_id={0};";
                _sSQL = string.Format(_sSQL, BandID);
                _iDR = ExecuteReader(_sSQL);
                if (_iDR.Read())
                {
                    _CurrentBand = new FrequencyBand();
                    _CurrentBand.BandID = Convert.ToInt32(_iDR["band_id"].ToString());
                    _CurrentBand.MeasurementID = Convert.ToInt32(_iDR["mes_id"].ToString());
                    _CurrentBand.BandName = _iDR["band_name"].ToString();
                    _CurrentBand.LowerFrequencyLimit = Convert.ToDouble(_iDR["low_level"].ToString());
                    _CurrentBand.UpperFrequencyLimit = Convert.ToDouble(_iDR["high_level"].ToString());
                    _CurrentBand.BandColor = System.Drawing.Color.FromArgb(Convert.ToInt32(_iDR["color_R"].ToString()),
                        Convert.ToInt32(_iDR["color_G"].ToString()), Convert.ToInt32(_iDR["color_B"].ToString()));
                    _CurrentBand.ColorAlphaValue = Convert.ToInt32(_iDR["color_alpha"].ToString());
                }
                _iDR.Close();
                return _CurrentBand;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "GetFrequencyBand(int BandID)");
            }
            finally
            {
                if (_iDR != null) { _iDR.Close(); }
            }
        }

        /// <summary>
        /// Suggests a name of the form Band n, where n is the measurement's current band count plus
        /// one: with two bands saved, the result is Band 3. An aggregate count always returns one
        /// row, so the number is always appended, and with no bands the result is Band 1. The name
        /// is not checked against existing names: after Band 2 of three bands is deleted, the count
        /// is 2 and Band 3 is suggested again.
        /// </summary>
        public string GetDefaultBandName(int MeasurementID)
        {
            IDataReader _iDR = null;
            string ReturnValue = "Band ";
            try
            {
                _sSQL = string.Format("Select count(mes_id)+1 as cnt from tbl_trans_freqbands where mes_id={0}",
                    MeasurementID);
                _iDR = ExecuteReader(_sSQL);
                if (_iDR.Read())
                {
                    ReturnValue += _iDR["cnt"].ToString();
                }
                _iDR.Close();
                return ReturnValue;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "GetDefaultBandName(int MeasurementID)");
            }
            finally
            {
                if (_iDR != null) { _iDR.Close(); }
            }
        }

        /// <summary>
        /// Deletes a band by id. Nothing else references this table, so no other rows are removed,
        /// and the method returns true even if the id did not exist.
        /// </summary>
        public bool DeleteFrequencyBand(int BandID)
        {
            try
            {
                _sSQL = string.Format("delete from tbl_trans_freqbands where band_id={0};", BandID);
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception _e)
            {
                throw new GARRALIAException(_e.Message, "DomainGraphDataAccess", "DeleteFrequencyBand(int BandID)");
            }
        }

        #endregion
    }
}
