/*
 * Schema upgrade step for list tables: it adds the para_one and para_two integer columns to
 * tbl_mast_lists only where information_schema shows them missing in the session schema.
 * Add_270Survey_Parameter_Columns_2009Nov04 only builds the ALTER text, and VersionUpdate picks
 * that step from the version enum and runs the text through AttachAndExecuteSQL. When both columns
 * already exist the text is empty, nothing runs and VersionUpdate returns false, so the step can
 * run again without effect.
 */
using RentaZo.Base_Classes;
using RentaZo.Database;

namespace RentaZo.SurveyList
{
    partial class SurveyList270DataAccess
    {
        /// <summary>
        /// Returns zero, one or two ALTER statements. For example, if para_one exists but para_two
        /// does not, only the para_two ALTER is returned.
        /// </summary>
        private string Add_270Survey_Parameter_Columns_2009Nov04()
        {
            System.Data.IDataReader dr = null;
            try
            {
                string _StrSQL = string.Empty;
                bool isTabcolExists = false;


                // The lookup is limited to DAShared.SessionSchema, so a tbl_mast_lists in another
                // schema does not count as already having the column.
                dr = ExecuteReader("SELECT column_name FROM information_schema.columns " +
                                "where table_name='tbl_mast_lists' " +
                                "and table_schema='" + DAShared.SessionSchema + "' " +
                                "and column_name='para_one';");


                // Any row at all means the column is present; the value itself is not read.
                if (dr.Read())//column exist
                { isTabcolExists = true; }

                // The reader is closed before dr is reused for the second query.
                dr.Close();

                if (!isTabcolExists)
                {
                    _StrSQL += "ALTER TABLE tbl_mast_lists" +
                        " ADD COLUMN para_one integer;";
                }

                // Reset so the para_two check does not inherit the result of the para_one check.
                isTabcolExists = false;

                dr = ExecuteReader("SELECT column_name FROM information_schema.columns " +
                                "where table_name='tbl_mast_lists' " +
                                "and table_schema='" + DAShared.SessionSchema + "' " +
                                "and column_name='para_two';");


                if (dr.Read())//column exist
                { isTabcolExists = true; }

                dr.Close();

                if (!isTabcolExists)
                {
                    _StrSQL += "ALTER TABLE tbl_mast_lists" +
                        " ADD COLUMN para_two integer;";
                }

                return _StrSQL;
            }
            catch(System.Exception e)
            {
                // Failures are rethrown as GARRALIAException carrying the class and method names
                // with the original message.
                throw new GARRALIAException(e.Message, "SurveyList270DataAccess", "Add_270Survey_Parameter_Columns_2009Nov04()");
            }
            finally
            {
                // Closes whichever reader dr last held, on both the success and the failure path.
                if (dr != null)
                { dr.Close(); }
            }
        }

        /// <summary>
        /// Returns true only when the chosen step produced SQL and that SQL ran without throwing.
        /// </summary>
        public override bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            bool isVersionUpdated = false;
            string _StrSql = string.Empty;

            try
            {
                // Any version value without a case leaves _StrSql empty, so nothing runs and the
                // method returns false.
                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Add_270Survey_Parameter_Columns_2009Nov04:
                        _StrSql = Add_270Survey_Parameter_Columns_2009Nov04();
                        break;
                }


                // An empty string means every column was already present, so the ALTER call is
                // skipped.
                if (_StrSql != string.Empty)
                {
                    AttachAndExecuteSQL(_StrSql);
                    isVersionUpdated = true;
                }

                return isVersionUpdated;
            }
            catch(System.Exception e)
            { throw e; }
        }
    }
}
