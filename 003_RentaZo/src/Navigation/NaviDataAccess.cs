#region Namespaces

using System;
using System.Data;
using System.Windows.Forms;

using RentaZo.Base_Classes;
using static RentaZo.Base_Classes.BLShared;
using RentaZo.Database;

#endregion


namespace RentaZo.Navigation
{
	/// <summary>
    /// The intent of a Data Access object is to provide strongly typed public method 
    /// into the database layer. This one creates the navigation database objects 
    /// when a version update requires them.
	/// </summary>
	public class NaviDataAccess : DataAccess
	{
        #region Constructor

        #endregion

        #region Data Methods
        /// <summary>
        /// Creates the database objects for the navigation points.
        /// </summary>
        /// <returns></returns>
        public bool CreateDatabaseObjects() 
        {
            try
            {
                RentaZo.Persistency.DAL.PersistenceFacade.GetInstance.RecreateTable(Persistency.Model.NaviPoint.className);

                return true;
            }
            catch (Exception exThrown)
            {
                throw exThrown;
            }
        }

        /// <summary>
        /// This is the most recent database objects installaiton needed for this object.
        /// </summary>
        /// <returns></returns>
        private bool Add_Navigation_Pane_2010Mar08()
        {
            //Inialize value of the os readers and variables.
            IDataReader iDataReader = null;
            bool blCreateDBObjects = true;

            try
            {
                // The schema name goes into a quoted SQL literal, so single quotes are doubled; a
                // null schema becomes an empty string.
                string sessionSchema = (RentaZo.Database.DAShared.SessionSchema ?? string.Empty).Replace("'", "''");
                // Filtering by schema means a table of this name in another schema does not count
                // as present.
                iDataReader = ExecuteReader("Select table_name from information_schema.tables where table_name='tbl_mast_navigationpoints' and table_schema='" + sessionSchema + "';");
                if (iDataReader.Read())
                {
                    blCreateDBObjects = false;
                }
                iDataReader.Close();

                // A second run, such as the bug-fix rerun, finds the table and leaves it as it is.
                if (blCreateDBObjects) 
                {
                    CreateDatabaseObjects();
                }

                // Returns true whether or not the table had to be created.
                return(true);                      
            }
            catch (Exception exThrown)
            {
                throw exThrown;
            }
        }


		/// <summary>
		/// Runs the database update for the given version.  It returns true if an Object has been Updated.  
		/// Returns false if no updateds were necessary.
		/// </summary>
		/// <param name="CurrentVersion">The version to update to.</param>
		/// <returns></returns>
		public bool VersionUpdate(BLShared.UASVersions CurrentVersion) 
		{
            bool UpdateCheck = false;
			try 
			{
				UpdateCheck = false;
                switch (CurrentVersion)
				{
                    case BLShared.UASVersions.Add_Navigation_Pane_2010Mar08:
                    // The rerun version shares the same step as the original version.
                    case BLShared.UASVersions.Add_Navigation_Pane_2010Mar08_RerunForBugFix:
						UpdateCheck = this.Add_Navigation_Pane_2010Mar08();
                        break;
                }
                // Versions not listed here return false.
                return (UpdateCheck);
			}
			catch (Exception exThrown) 
			{
                // Every failure reaches the caller as an GARRALIAException carrying the original
                // message.
                throw (new GARRALIAException(exThrown.Message, "SysConfigDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)"));
			}
		}
        #endregion

        }
}
