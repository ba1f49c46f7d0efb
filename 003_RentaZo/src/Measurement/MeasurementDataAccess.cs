/*
 * Builds and runs PostgreSQL DDL for measurement storage. Each private Create method returns,
 * without executing it, a script that drops one sequence and one table and then recreates them.
 * CreateDatabaseObjects joins all twelve scripts and passes them to the base class in a single
 * ExecuteSQL call. Two helpers for existing databases first query information_schema in the
 * session schema and act only on what is missing: one returns create scripts for absent humidity
 * and accelerometer tables, the other adds a compressed column to the wave-file table and reports
 * progress through a BackgroundWorker. The master tables for nodes, operators, sensors and
 * category details must already exist, because the created tables declare foreign keys to them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Npgsql;
using RentaZo.Database;
using RentaZo.Sensor;
using System.ComponentModel;
using Flac2Wav;

namespace RentaZo.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        /// <summary>
        /// Backed by the static field waveFileCacheIsActive, so one assignment changes the flag for
        /// every MeasurementDataAccess instance in the process rather than for a single object.
        /// </summary>
        public static bool IsWaveCacheActive
        {
            get { return MeasurementDataAccess.waveFileCacheIsActive; }
            set { MeasurementDataAccess.waveFileCacheIsActive = value; }
        }


        #region Initial Structure Queries

        #region Sensor Queries

        #region Old Queries

        /// <summary>
        /// Drops and recreates tbl_tran_measur_ultrabasic and its sequence, so running the returned
        /// script on a populated database discards every row of that table. The table is dropped
        /// before the sequence because its mes_id default uses nextval on that sequence, and
        /// PostgreSQL refuses to drop a sequence that a column default still depends on unless
        /// CASCADE is given.
        /// </summary>
        private string CreateUtraBasic()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_ultrabasic;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_ultrasoundbasic;";

            // MAXVALUE is the largest signed 64-bit value. CACHE 1 means no block of numbers is
            // preallocated, so each nextval call takes exactly one value from the sequence.
            _ssql += "CREATE SEQUENCE seq_ultrasoundbasic INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            // OWNER TO postgres needs a role with that name and enough privilege to transfer
            // ownership; otherwise this statement fails and the batch raises an exception.
            _ssql += "ALTER TABLE seq_ultrasoundbasic OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_ultrabasic (  ";
            // Inserts that leave out mes_id draw the next number from seq_ultrasoundbasic, so
            // callers do not supply the key.
            _ssql += "mes_id integer NOT NULL DEFAULT nextval('seq_ultrasoundbasic'::regclass),  ";
            _ssql += "node_id integer NOT NULL,  ";
            _ssql += "mes_flag smallint NOT NULL,  ";
            // Six characters wide to match the sensor soft_id that fk_sensors points at; a longer
            // value is rejected on insert.
            _ssql += "mes_softid character varying(6) NOT NULL,  ";
            _ssql += "mes_rms double precision,  ";
            _ssql += "mes_peak double precision,  ";
            _ssql += "mes_sensivity double precision,  ";
            _ssql += "mes_filter integer,  ";
            _ssql += "mes_resonant integer,  ";
            _ssql += "mes_mixer integer,  ";
            _ssql += "mes_datetime timestamp without time zone NOT NULL,  ";
            _ssql += "mes_senserial integer,  ";
            _ssql += "mes_instserial integer,  ";
            _ssql += "mes_senlcdate timestamp without time zone,  ";
            _ssql += "mes_inslcdate timestamp without time zone,  ";
            _ssql += "mes_op_id integer NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true, ";
            _ssql += "mes_realpeak double precision, ";
            _ssql += "mes_recordtime integer, ";
            // Rows inserted without a sample rate get 128000 here, whereas the accelerometer basic
            // table declares mes_samplerate with no default, so the same omission leaves NULL
            // there.
            _ssql += "mes_samplerate integer DEFAULT 128000, ";
            _ssql += "CONSTRAINT pk_ultrasoundbasic PRIMARY KEY (mes_id),  ";
            // Deleting a node deletes all of its rows in this table. ON UPDATE NO ACTION makes
            // PostgreSQL reject any change to the node_id of a node that is still referenced.
            _ssql += "CONSTRAINT fk_nodes FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)      ";
            _ssql += "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            // This key cascades both ways: renaming a sensor's soft_id rewrites mes_softid, and
            // deleting the sensor deletes its measurements.
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)      ";
            _ssql += "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE)";
            // The closing parenthesis of the previous fragment keeps ")WITH" a valid token
            // boundary, so no space is needed between the two pieces.
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_ultrabasic OWNER TO postgres;";

            return _ssql;
        }

        /// <summary>
        /// Follows the ultrabasic layout for the extended table but adds mes_avgrpm and has no
        /// mes_samplerate column.
        /// </summary>
        private string CreateUtraExtended()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_ultraextended;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_ultrasoundextended;";

            _ssql += "CREATE SEQUENCE seq_ultrasoundextended  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_ultrasoundextended OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_ultraextended (  ";
            _ssql += "mes_id integer NOT NULL DEFAULT nextval('seq_ultrasoundextended'::regclass),  ";
            _ssql += "node_id integer NOT NULL,  ";
            _ssql += "mes_flag smallint NOT NULL,  ";
            _ssql += "mes_softid character varying(6) NOT NULL,  ";
            _ssql += "mes_rms double precision,  ";
            _ssql += "mes_peak double precision,  ";
            _ssql += "mes_sensivity double precision,  ";
            _ssql += "mes_filter integer,  ";
            _ssql += "mes_resonant integer,  ";
            _ssql += "mes_mixer integer, ";
            _ssql += "mes_datetime timestamp without time zone NOT NULL,  ";
            _ssql += "mes_senserial integer,  ";
            _ssql += "mes_instserial integer,  ";
            _ssql += "mes_senlcdate timestamp without time zone,  ";
            _ssql += "mes_inslcdate timestamp without time zone,  ";
            _ssql += "mes_avgrpm integer,  ";
            _ssql += "mes_op_id integer NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true, ";
            _ssql += "mes_realpeak double precision, ";
            _ssql += "mes_recordtime integer, ";
            _ssql += "CONSTRAINT pk_ultrasoundextended PRIMARY KEY (mes_id),  ";
            _ssql += "CONSTRAINT fk_nodes FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)      ";
            _ssql += "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)      ";
            _ssql += "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_ultraextended OWNER TO postgres;";

            return _ssql;
        }

        /// <summary>
        /// The acoustic basic table keeps only mes_rms, mes_peak and mes_sensivity as readings; it
        /// has none of the filter, resonant, mixer, realpeak or recordtime columns found in the
        /// ultrasound tables.
        /// </summary>
        private string CreateAccousticBasic()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_acousticbasic;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_accousticbasic;";

            _ssql += "CREATE SEQUENCE seq_accousticbasic  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_accousticbasic OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_acousticbasic (  ";
            _ssql += "mes_id integer NOT NULL DEFAULT nextval('seq_accousticbasic'::regclass),  ";
            _ssql += "node_id integer NOT NULL,  ";
            _ssql += "mes_flag smallint NOT NULL,  ";
            _ssql += "mes_softid character varying(6) NOT NULL,  ";
            _ssql += "mes_rms double precision,  ";
            _ssql += "mes_peak double precision,  ";
            _ssql += "mes_sensivity double precision,  ";
            _ssql += "mes_datetime timestamp without time zone NOT NULL,  ";
            _ssql += "mes_senserial integer,  ";
            _ssql += "mes_instserial integer,  ";
            _ssql += "mes_senlcdate timestamp without time zone,  ";
            _ssql += "mes_inslcdate timestamp without time zone,  ";
            _ssql += "mes_op_id integer NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true,  ";
            _ssql += "CONSTRAINT pk_accousticbasic PRIMARY KEY (mes_id),  ";
            _ssql += "CONSTRAINT fk_nodes FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)      ";
            _ssql += "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)      ";
            _ssql += "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_acousticbasic OWNER TO postgres;";

            return _ssql;
        }

        private string CreateAccousticExtended()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_acousticextended;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_accousticextended;";

            // The sequence statement is split over three appends. The spaces at the fragment
            // edges, such as "START 1 " followed by " CACHE 1;", keep the words apart; dropping
            // them would run the keywords together.
            _ssql += "CREATE SEQUENCE seq_accousticextended ";
            _ssql += "INCREMENT 1 MINVALUE 1 MAXVALUE 9223372036854775807 START 1 "; 
            _ssql += " CACHE 1;";
            _ssql += "ALTER TABLE seq_accousticextended OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_acousticextended ";
            _ssql += "( mes_id integer NOT NULL DEFAULT nextval('seq_accousticextended'::regclass), ";
            _ssql += "node_id integer NOT NULL, ";
            _ssql += "mes_flag smallint NOT NULL, ";
            _ssql += "mes_softid character varying(6) NOT NULL, ";
            _ssql += "mes_rms double precision, ";
            _ssql += "mes_peak double precision, ";
            _ssql += "mes_sensivity double precision, ";
            _ssql += "mes_datetime timestamp without time zone NOT NULL, ";
            _ssql += "mes_senserial integer, ";
            _ssql += "mes_instserial integer, ";
            _ssql += "mes_senlcdate timestamp without time zone, ";
            _ssql += "mes_inslcdate timestamp without time zone, ";
            _ssql += "mes_avgrpm integer, ";
            _ssql += "mes_op_id integer NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true, ";
            _ssql += "CONSTRAINT pk_accousticextended PRIMARY KEY (mes_id), ";
            // Here a fragment ends without a trailing space and the next one begins with spaces,
            // as in "(node_id)" followed by "    REFERENCES". The spacing therefore has to be kept
            // on the leading side when editing these lines.
            _ssql += "CONSTRAINT fk_nodes FOREIGN KEY (node_id)";
            _ssql += "    REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE";
            _ssql += "   ON UPDATE NO ACTION ON DELETE CASCADE, ";
            _ssql += "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)";
            _ssql += "     REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE";
            _ssql += "     ON UPDATE NO ACTION ON DELETE CASCADE, ";
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)";
            _ssql += "     REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE";
            _ssql += "     ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_acousticextended OWNER TO postgres;";

            return _ssql;
        }

        /// <summary>
        /// The temperature table stores a single mes_rms reading plus mes_emissivity, which becomes
        /// 1 for any insert that does not set it.
        /// </summary>
        private string CreateTempreture()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_tempbasic;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_tempbasic;";

            _ssql += "CREATE SEQUENCE seq_tempbasic  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_tempbasic OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_tempbasic ( ";
            _ssql += "mes_id integer NOT NULL DEFAULT nextval('seq_tempbasic'::regclass), ";
            _ssql += "node_id integer NOT NULL, ";
            _ssql += "mes_flag smallint NOT NULL,  ";
            _ssql += "mes_softid character varying(6) NOT NULL,  ";
            _ssql += "mes_rms double precision,  ";
            _ssql += "mes_datetime timestamp without time zone NOT NULL,  ";
            _ssql += "mes_senserial integer,  ";
            _ssql += "mes_instserial integer,  ";
            _ssql += "mes_senlcdate timestamp without time zone,  ";
            _ssql += "mes_inslcdate timestamp without time zone,  ";
            _ssql += "mes_op_id integer NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true, ";
            _ssql += "mes_emissivity double precision DEFAULT 1,  ";
            _ssql += "CONSTRAINT pk_tempbasic PRIMARY KEY (mes_id),  ";
            _ssql += "CONSTRAINT fk_nodes FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)      ";
            _ssql += "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)      ";
            _ssql += "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_tempbasic OWNER TO postgres;";

            return _ssql;
        }

        /// <summary>
        /// The RPM table has the same columns as the temperature table except mes_emissivity; only
        /// the table, sequence and constraint names differ.
        /// </summary>
        private string CreateRPM()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_rpmbasic;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_rpmbasic;";

            _ssql += "CREATE SEQUENCE seq_rpmbasic INCREMENT 1 MINVALUE 1 MAXVALUE 9223372036854775807 ";
            _ssql += "START 1 CACHE 1;";
            _ssql += "ALTER TABLE seq_rpmbasic OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_rpmbasic ( ";
            _ssql += "mes_id integer NOT NULL DEFAULT nextval('seq_rpmbasic'::regclass), ";
            _ssql += "node_id integer NOT NULL, ";
            _ssql += "mes_flag smallint NOT NULL,  ";
            _ssql += "mes_softid character varying(6) NOT NULL,  ";
            _ssql += "mes_rms double precision,  ";
            _ssql += "mes_datetime timestamp without time zone NOT NULL,  ";
            _ssql += "mes_senserial integer,  ";
            _ssql += "mes_instserial integer,  ";
            _ssql += "mes_senlcdate timestamp without time zone,  ";
            _ssql += "mes_inslcdate timestamp without time zone,  ";
            _ssql += "mes_op_id integer NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true,  ";
            _ssql += "CONSTRAINT pk_rpmbasic PRIMARY KEY (mes_id),  ";
            _ssql += "CONSTRAINT fk_nodes FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)      ";
            _ssql += "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)      ";
            _ssql += "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_rpmbasic OWNER TO postgres;";

            return _ssql;
        }

        /// <summary>
        /// The mass-flow table repeats the RPM table's column set under its own table, sequence and
        /// constraint names.
        /// </summary>
        private string CreateMassFlowBasic()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_massflowbasic;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_massflowbasic;";

            _ssql += "CREATE SEQUENCE seq_massflowbasic  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_massflowbasic OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_massflowbasic ( ";
            _ssql += "mes_id integer NOT NULL DEFAULT nextval('seq_massflowbasic'::regclass), ";
            _ssql += "node_id integer NOT NULL, ";
            _ssql += "mes_flag smallint NOT NULL,  ";
            _ssql += "mes_softid character varying(6) NOT NULL,  ";
            _ssql += "mes_rms double precision,  ";
            _ssql += "mes_datetime timestamp without time zone NOT NULL,  ";
            _ssql += "mes_senserial integer,  ";
            _ssql += "mes_instserial integer,  ";
            _ssql += "mes_senlcdate timestamp without time zone,  ";
            _ssql += "mes_inslcdate timestamp without time zone,  ";
            _ssql += "mes_op_id integer NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true,  ";
            _ssql += "CONSTRAINT pk_massflowbasic PRIMARY KEY (mes_id),  ";
            _ssql += "CONSTRAINT fk_nodes FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)      ";
            _ssql += "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)      ";
            _ssql += "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_massflowbasic OWNER TO postgres;";

            return _ssql;

        }
        #endregion

        /// <summary>
        /// Wave data is stored as bytea together with its name, sample rate, sample count and bits
        /// per sample. mes_id links to a measurement only by value, because no foreign key ties it
        /// to any measurement table.
        /// </summary>
        private string CreateWaveFile()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_trans_wavefiles;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_wavefiles;";

            _ssql += "CREATE SEQUENCE seq_wavefiles  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_wavefiles OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_trans_wavefiles (  ";
            _ssql += "wave_id integer NOT NULL DEFAULT nextval('seq_wavefiles'::regclass),  ";
            _ssql += "mes_id integer NOT NULL,  ";
            _ssql += "node_id integer NOT NULL,  ";
            _ssql += "wave_data bytea NOT NULL,  ";
            _ssql += "wave_name character varying(100) NOT NULL,  ";
            _ssql += "sample_rate integer NOT NULL,  ";
            _ssql += "noof_samples integer NOT NULL,  ";
            _ssql += "bits_persample integer NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true,";
            // This is the same column definition that the compressed-column method adds to
            // existing tables, so freshly created and upgraded wave-file tables end up with the
            // same shape.
            _ssql += "compressed smallint NOT NULL DEFAULT 0, ";
            _ssql += "CONSTRAINT pk_wavefiles PRIMARY KEY (wave_id),  ";
            // This constraint is a foreign key to tbl_mast_nodes, so deleting a node also deletes
            // its wave files.
            _ssql += "CONSTRAINT pk_nodes FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            // At most one wave row can exist per (mes_id, node_id) pair; a second insert for the
            // same pair fails with a unique violation.
            _ssql += "CONSTRAINT uq_wavefiles UNIQUE (mes_id, node_id))";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_trans_wavefiles OWNER TO postgres;";

            return _ssql;
        }

        /// <summary>
        /// Maps a (mes_id, node_id) pair to a sensor soft_id. Its node_id references
        /// tbl_mast_categorydetail rather than tbl_mast_nodes, so that table's node_id needs a
        /// primary key or unique constraint, or the CREATE fails.
        /// </summary>
        private string CreateMeasureReference()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_mast_mesreference;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_mesreference;";

            _ssql += "CREATE SEQUENCE seq_mesreference  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_mesreference OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_mast_mesreference (  ";
            _ssql += "ref_id integer NOT NULL DEFAULT nextval('seq_mesreference'::regclass),  ";
            _ssql += "mes_id integer NOT NULL,  ";
            _ssql += "node_id integer NOT NULL,  ";
            _ssql += "soft_id character varying(6) NOT NULL, ";
            _ssql += "uid uuid, active boolean DEFAULT true,  ";
            _ssql += "CONSTRAINT pk_mesreference PRIMARY KEY (ref_id),  ";
            _ssql += "CONSTRAINT fk_category FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_categorydetail (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (soft_id)      ";
            _ssql += "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE      ";
            // A trailing comma is needed here because the uq_reference constraint follows; this
            // makes each pair map to at most one row.
            _ssql += "ON UPDATE CASCADE ON DELETE CASCADE,";
            _ssql += "CONSTRAINT uq_reference UNIQUE (mes_id, node_id))";           
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_mast_mesreference OWNER TO postgres;";

            return _ssql;

        }
        /// <summary>
        /// The humidity table replaces the rms and peak readings with mes_dry and
        /// mes_relativehumidity, and draws its keys from seq_humidity.
        /// </summary>
        private string CreateHumidity()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_humiditybasic;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_humidity;";

            _ssql += "CREATE SEQUENCE seq_humidity  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_humidity OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_humiditybasic (";
            _ssql += "mes_id integer NOT NULL DEFAULT nextval('seq_humidity'::regclass),  ";
            _ssql += "node_id integer NOT NULL,  ";
            _ssql += "mes_flag smallint NOT NULL,  ";
            _ssql += "mes_softid character varying(6) NOT NULL,  ";
            _ssql += "mes_dry double precision,  ";
            _ssql += "mes_relativehumidity double precision,  ";
            _ssql += "mes_datetime timestamp without time zone NOT NULL,  ";
            _ssql += "mes_senserial integer,  ";
            _ssql += "mes_instserial integer,  ";
            _ssql += "mes_senlcdate timestamp without time zone,  ";
            _ssql += "mes_inslcdate timestamp without time zone,  ";
            _ssql += "mes_op_id integer NOT NULL,  ";
            _ssql += "uid uuid,  ";
            _ssql += "active boolean DEFAULT true,  ";
            _ssql += "CONSTRAINT pk_humiditybasic PRIMARY KEY (mes_id),  ";
            _ssql += "CONSTRAINT fk_nodes FOREIGN KEY (node_id)      ";
            _ssql += "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)      ";
            _ssql += "REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE NO ACTION ON DELETE CASCADE,  ";
            _ssql += "CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)      ";
            _ssql += "REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE      ";
            _ssql += "ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_humiditybasic OWNER TO postgres;";

            return _ssql;

        }

        /// <summary>
        /// Extends the shared measurement layout with mes_realpeak, filter, resonant and mixer
        /// settings, plus mes_speed, mes_recordtime and mes_samplerate; the sample rate has no
        /// default.
        /// </summary>
        private string CreateAcceleroBasic()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_accelerobasic;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_accelerometerbasic;";

            _ssql += "CREATE SEQUENCE seq_accelerometerbasic  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_accelerometerbasic OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_accelerobasic";
            // No space is needed before this fragment, because the opening parenthesis separates
            // it from the table name on the line above.
            _ssql += "( mes_id integer NOT NULL DEFAULT nextval('seq_accelerometerbasic'::regclass),";
            _ssql += "  node_id integer NOT NULL,";
            _ssql += "  mes_flag smallint NOT NULL,";
            _ssql += "  mes_softid character varying(6) NOT NULL,";
            _ssql += "  mes_rms double precision,";
            _ssql += "  mes_realpeak double precision,";
            _ssql += "  mes_sensivity double precision,";
            _ssql += "  mes_filter integer,";
            _ssql += "  mes_resonant integer,";
            _ssql += "  mes_mixer integer,";
            _ssql += "  mes_datetime timestamp without time zone NOT NULL,";
            _ssql += "  mes_senserial integer,";
            _ssql += "  mes_instserial integer,";
            _ssql += "  mes_senlcdate timestamp without time zone,";
            _ssql += "  mes_inslcdate timestamp without time zone,";
            _ssql += "  mes_op_id integer NOT NULL,";
            _ssql += "  uid uuid,";
            _ssql += "  active boolean DEFAULT true,";
            _ssql += " mes_speed double precision,";
            _ssql += " mes_recordtime integer,";
            _ssql += " mes_samplerate integer,";
            _ssql += " CONSTRAINT pk_accelerometerbasic PRIMARY KEY (mes_id),";
            _ssql += "  CONSTRAINT fk_nodes FOREIGN KEY (node_id)";
            _ssql += "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE";
            _ssql += "      ON UPDATE NO ACTION ON DELETE CASCADE,";
            _ssql += "  CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)";
            _ssql += "      REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE";
            _ssql += "      ON UPDATE NO ACTION ON DELETE CASCADE,";
            _ssql += "  CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)";
            _ssql += "      REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE";
            _ssql += "      ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_accelerobasic OWNER TO postgres;";

            return _ssql;

        }

        /// <summary>
        /// The accelerometer extended table adds mes_avgrpm, mes_recordtime and mes_speed, but
        /// unlike the basic variant it has no mes_samplerate column.
        /// </summary>
        private string CreateAcceleroExtended()
        {
            string _ssql = "DROP TABLE IF EXISTS tbl_tran_measur_acceleroextended;";
            _ssql += "DROP SEQUENCE IF EXISTS seq_accelerometerextended;";

            _ssql += "CREATE SEQUENCE seq_accelerometerextended  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;";
            _ssql += "ALTER TABLE seq_accelerometerextended OWNER TO postgres;";

            _ssql += "CREATE TABLE tbl_tran_measur_acceleroextended";
            _ssql += "(  mes_id integer NOT NULL DEFAULT nextval('seq_accelerometerextended'::regclass),";
            _ssql += "  node_id integer NOT NULL,";
            _ssql += "  mes_flag smallint NOT NULL,";
            _ssql += "  mes_softid character varying(6) NOT NULL,";
            _ssql += "  mes_rms double precision,";
            _ssql += "  mes_realpeak double precision,";
            _ssql += "  mes_sensivity double precision,";
            _ssql += "  mes_filter integer,";
            _ssql += "  mes_resonant integer,";
            _ssql += "  mes_mixer integer,";
            _ssql += "  mes_datetime timestamp without time zone NOT NULL,";
            _ssql += "  mes_senserial integer,";
            _ssql += "  mes_instserial integer,";
            _ssql += "  mes_senlcdate timestamp without time zone,";
            _ssql += "  mes_inslcdate timestamp without time zone,";
            _ssql += "  mes_avgrpm integer,";
            _ssql += "  mes_op_id integer NOT NULL,";
            _ssql += "  uid uuid,";
            _ssql += "  active boolean DEFAULT true,";
            _ssql += " mes_recordtime integer,";
            _ssql += " mes_speed double precision,";
            _ssql += " CONSTRAINT pk_accelerometerextended PRIMARY KEY (mes_id),";
            _ssql += "  CONSTRAINT fk_nodes FOREIGN KEY (node_id)";
            _ssql += "      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE";
            _ssql += "      ON UPDATE NO ACTION ON DELETE CASCADE,";
            _ssql += "  CONSTRAINT fk_operators FOREIGN KEY (mes_op_id)";
            _ssql += "      REFERENCES tbl_mast_operators (op_id) MATCH SIMPLE";
            _ssql += "      ON UPDATE NO ACTION ON DELETE CASCADE,";
            _ssql += "  CONSTRAINT fk_sensors FOREIGN KEY (mes_softid)";
            _ssql += "      REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE";
            _ssql += "      ON UPDATE CASCADE ON DELETE CASCADE)";
            _ssql += "WITH (OIDS=FALSE);";
            _ssql += "ALTER TABLE tbl_tran_measur_acceleroextended OWNER TO postgres;";

            return _ssql;

        }
        #endregion

        #region Database Creation

        /// <summary>
        /// Create required database tables
        /// </summary>
        /// <returns>true on successful execution; otherwise the exception is thrown</returns>
        public bool CreateDatabaseObjects()
        {
            try
            {
                // None of the twelve scripts references another's table, so their order does not
                // matter. Each one drops its own sequence and table before recreating it, so
                // calling this on a database that already holds data empties all twelve tables.
                _sSQL = CreateUtraBasic() +
                        CreateUtraExtended() +
                        CreateAccousticBasic() +
                        CreateAccousticExtended() +
                        CreateTempreture() +
                        CreateRPM() +
                        CreateMassFlowBasic() +
                        CreateWaveFile()+
                        CreateMeasureReference()+
                        CreateHumidity()+
                        CreateAcceleroBasic()+
                        CreateAcceleroExtended();

                // The whole concatenated script is passed to the base class in one call, so any
                // failing statement, such as a foreign key to a missing master table, makes this
                // call throw.
                base.ExecuteSQL(_sSQL);

                // Reached only when ExecuteSQL returns without throwing. Failures never produce
                // false; they always propagate to the caller as exceptions.
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal; for
        /// example a'b becomes a''b. A null input yields string.Empty instead of throwing.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns DDL text and does not run it, so the caller has to execute the result. For each
        /// of three tables it issues one information_schema lookup in the session schema and
        /// appends that table's create script only when the lookup returns no row.
        /// </summary>
        private string Add_Humidity_Accelarometer_Tables_2010Mar12()
        {

            // Declared outside the try block so the finally block can still close a reader that an
            // exception left open.
            IDataReader dr = null;
            try
            {
                string _ssql = string.Empty;
                bool _temp = false;

                // Any row returned means the table already exists in the session schema. The
                // schema name goes through QuoteLiteral because it is concatenated into the
                // literal.
                dr = base.ExecuteReader("SELECT table_name FROM information_schema.tables " +
                                            "where table_schema='" + QuoteLiteral(DAShared.SessionSchema) + "' " +
                                            "and table_name='tbl_tran_measur_humiditybasic';");

                if (dr.Read())
                {
                    _temp = true;
                }

                // The reader is closed before the variable is reassigned to the next ExecuteReader
                // result, so each lookup finishes before the next one starts.
                dr.Close();

                if (!_temp)
                {
                    // This runs only when the table is absent. The script's DROP TABLE then finds
                    // nothing to drop, but its DROP SEQUENCE still removes a seq_humidity that
                    // exists without its table.
                    _ssql += CreateHumidity();
                }


                // The flag is cleared before each new lookup; otherwise a hit for the humidity
                // table would also skip the accelerometer tables.
                _temp = false;

                dr = base.ExecuteReader("SELECT table_name FROM information_schema.tables " +
                                            "where table_schema='" + QuoteLiteral(DAShared.SessionSchema) + "' " +
                                            "and table_name='tbl_tran_measur_accelerobasic';");

                if (dr.Read())
                {
                    _temp = true;
                }

                dr.Close();

                if (!_temp)
                {
                    _ssql += CreateAcceleroBasic();
                }

                _temp = false;

                dr = base.ExecuteReader("SELECT table_name FROM information_schema.tables " +
                                            "where table_schema='" + QuoteLiteral(DAShared.SessionSchema) + "' " +
                                            "and table_name='tbl_tran_measur_acceleroextended';");

                if (dr.Read())
                {
                    _temp = true;
                }

                dr.Close();

                if (!_temp)
                {
                    _ssql += CreateAcceleroExtended();
                }

                // Holds zero to three create scripts in humidity, accelerometer basic,
                // accelerometer extended order. It is empty when all three tables already exist.
                return _ssql;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // On the normal path the reader was already closed after the last lookup; this
                // covers an exception thrown between an ExecuteReader and its Close.
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Adds the compressed column to tbl_trans_wavefiles only when information_schema shows it
        /// missing in the session schema, so repeated runs just perform the lookup. bg must not be
        /// null and must have WorkerReportsProgress enabled, because ReportProgress throws
        /// InvalidOperationException otherwise, and the catch block wraps that exception like any
        /// other failure.
        /// </summary>
        public void Add_Compressed_Column_To_WaveFile_2010Aug19(BackgroundWorker bg)
        {
            IDataReader dr = null;
            try
            {
                string _ssql = string.Empty;
                bool _temp = false;

                // Matches on table name, session schema and column name together, so a compressed
                // column on a table of the same name in another schema does not count.
                dr = base.ExecuteReader("SELECT column_name FROM information_schema.columns " +
                                        "where table_name='tbl_trans_wavefiles' " +
                                        "and table_schema='" + QuoteLiteral(DAShared.SessionSchema) + "' " +
                                        "and column_name='compressed';");

                if (dr.Read())
                {
                    _temp = true;
                }

                dr.Close();
                // 30 is reported after the lookup, whether or not the column was found.
                bg.ReportProgress(30);

                if (!_temp)
                {
                    // DEFAULT 0 fills existing rows with 0, which lets the NOT NULL column be
                    // added to a table that already holds wave files.
                    _ssql += "ALTER TABLE tbl_trans_wavefiles ADD COLUMN compressed smallint NOT NULL DEFAULT 0;";
                }


                // When the column already exists the script stays empty and nothing is executed.
                if (_ssql != string.Empty)
                {
                    base.AttachAndExecuteSQL(_ssql);
                }

                // 70 is reported on both paths, whether the column was added or already present.
                bg.ReportProgress(70);
            }
            catch (Exception e)
            {
                // Only the message of the original exception is passed on to GARRALIAException.
                throw (new GARRALIAException(e.Message, "NodeDataAccess", "Add_Compressed_Column_To_WaveFile_2010Aug19()"));
            }
            finally
            {
                // The reader is already closed after the lookup on the normal path; this branch
                // closes it when ExecuteReader or Read threw first.
                if (dr != null)
                {
                    dr.Close();
                }
            }

        }

        #endregion Database Creation
        #endregion

    }
}
