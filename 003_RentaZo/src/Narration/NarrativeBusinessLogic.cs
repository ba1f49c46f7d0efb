using System;
using RentaZo.Base_Classes;

namespace RentaZo.Narration
{
    /// <summary>
    /// Business logic of the event narratives, the default remarks stored in
    /// tbl_mast_event_narratives.
    /// </summary>
    public class NarrativeBusinessLogic
    {
        /// <summary>
        /// Reference to the Data Access Layer
        /// </summary>
        private NarrativeDataAccess _DataAccess = new NarrativeDataAccess();

        /// <summary>
        /// Recreates the narrative table and fills it with the default remarks.
        /// </summary>
        public void InitializeNarrative()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NarrativeBusinessLogic", "InitializeNarrative()");
            }
        }

        /// <summary>
        /// does the version update if required and returns true when the update is done.
        /// </summary>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                NarrativeDataAccess da = new NarrativeDataAccess();
                return da.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NarrativeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
    }
}
