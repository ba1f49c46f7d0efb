/*
 * Builds one SQL script that drops and recreates the list tables and their sequences, then runs it
 * in a single ExecuteSQL call. CreateList and CreateListNode each return drop-then-create text,
 * and CreateDatabaseObjects joins them in that order so tbl_mast_lists exists before
 * tbl_mast_listnodes references it. The script is kept in the shared _SQL field before it runs.
 * Both tables point at tbl_mast_nodes, which must already exist.
 */
using System.Text;
using RentaZo.Base_Classes;
using static RentaZo.Base_Classes.BLShared;

namespace RentaZo.SurveyList
{
    partial class SurveyList270DataAccess
    {
        private string CreateList()
        {
            // tbl_mast_listnodes has a foreign key to tbl_mast_lists, so it is dropped first;
            // otherwise dropping tbl_mast_lists would fail while the referencing table still
            // exists.
            string dropSQL = "DROP TABLE IF EXISTS tbl_mast_listnodes;DROP TABLE IF EXISTS tbl_mast_lists;DROP SEQUENCE IF EXISTS seq_lists;";
            // ON DELETE CASCADE on df_id means deleting a tbl_mast_nodes row also deletes every
            // list rooted at it. lst_id takes its value from seq_lists when no value is supplied.
            string createSQL = "CREATE SEQUENCE seq_lists  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                "ALTER TABLE seq_lists OWNER TO postgres;" +
                "CREATE TABLE tbl_mast_lists ( lst_id integer NOT NULL DEFAULT nextval('seq_lists'::regclass), lst_name character varying(50) NOT NULL, df_id integer NOT NULL," +
                "lst_order integer NOT NULL, uid uuid, active boolean DEFAULT true, para_one integer, para_two integer, CONSTRAINT pk_lists PRIMARY KEY (lst_id),  " +
                "CONSTRAINT fk_listdatabaseid FOREIGN KEY (df_id)      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE)" +
                "WITH (OIDS=FALSE);ALTER TABLE tbl_mast_lists OWNER TO postgres;";
            return dropSQL + createSQL;
        }

        /// <summary>
        /// Runs after CreateList in the combined script, so tbl_mast_lists already exists when
        /// fk_lists is created.
        /// </summary>
        private string CreateListNode()
        {
            // Dropping tbl_mast_listnodes again is harmless here because of IF EXISTS; the table
            // was already dropped by CreateList's text.
            string dropSQL = "DROP TABLE IF EXISTS tbl_mast_listnodes;DROP SEQUENCE IF EXISTS seq_listnodes;";
            // Both foreign keys cascade, so deleting either a list or a tree node removes the
            // listnode rows that point at it.
            string createSQL = "CREATE SEQUENCE seq_listnodes  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                "ALTER TABLE seq_listnodes OWNER TO postgres;" +
                "CREATE TABLE tbl_mast_listnodes ( ln_id integer NOT NULL DEFAULT nextval('seq_listnodes'::regclass),  lst_id integer NOT NULL,  node_id integer NOT NULL," +
                "ln_order integer NOT NULL, uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_listnodes PRIMARY KEY (ln_id),  " +
                "CONSTRAINT fk_lists FOREIGN KEY (lst_id)      REFERENCES tbl_mast_lists (lst_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE,  " +
                "CONSTRAINT fk_nodes FOREIGN KEY (node_id)      REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE)" +
                "WITH (OIDS=FALSE);ALTER TABLE tbl_mast_listnodes OWNER TO postgres;";
            return dropSQL + createSQL;
        }

        /// <summary>
        /// Returns true once the script has run; any failure from ExecuteSQL is rethrown instead of
        /// being turned into false.
        /// </summary>
        public override bool CreateDatabaseObjects()
        {
            try
            {
                StringBuilder suSQL = new StringBuilder();
                suSQL.Append(CreateList());
                suSQL.Append(CreateListNode());
                _SQL = suSQL.ToString();

                ExecuteSQL(_SQL);

                return true;
            }
            catch (System.Exception e)
            { throw e; }
        }


    }
}
