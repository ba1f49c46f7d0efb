using System;
using RentaZo.Base_Classes;
using static RentaZo.Base_Classes.BLShared;
using RentaZo.Database;
using RentaZo.Persistency.Model;
using RentaZo.Persistency.Model.Filters;

namespace RentaZo.Navigation
{
    /// <summary>
    /// Class of Navigation Business Logic
    /// </summary>
    public class NaviBusinessLogic
    {

        #region private member
        /// <summary>
        /// Reference to the Data Access Layer
        /// </summary>
        private NaviDataAccess _DataAccess = new NaviDataAccess();
        #endregion


        #region Public member functions
        /// <summary>
        /// Creates the database objects used by the navigation.
        /// </summary>
        public void InitializeNavigation()
        {
            // Any failure is passed on as a GARRALIAException that keeps only the message of the
            // original exception.
            try
            {
                _DataAccess.CreateDatabaseObjects();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NaviBusinessLogic", "InitializeNarrative()");
            }
        }

        /// <summary>
        /// does the version update if required and returns true when the update is done.
        /// </summary>
        public static bool VersionUpdate(UASVersions CurrentVersion)
        {
            // Because the method is static, it works through its own NaviDataAccess instance.
            // Failures are wrapped, and only their message is kept.
            try
            {
                NaviDataAccess da = new NaviDataAccess();
                // The result of the data access update is returned to the caller unchanged.
                return da.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NaviBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #endregion
    }
}
