/*
 * Creates and seeds the table holding default event narrative remarks as one step of the version
 * update sequence. VersionUpdate dispatches on the version value to
 * Create_Event_Narrative_2009Sept09. That method asks information_schema whether
 * tbl_mast_event_narratives exists in the session schema and, only if it does not, calls
 * CreateDatabaseObjects. CreateDatabaseObjects rebuilds the Narrative table through the
 * persistence facade and then seeds it with the default remarks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RentaZo.Persistency.DAL;
using RentaZo.Database;
using RentaZo.Persistency.Model;
using BLShared = RentaZo.Base_Classes.BLShared;


namespace RentaZo.Narration
{
    /// <summary>
    /// Inherits ExecuteReader from DataAccess, which runs the schema existence query.
    /// </summary>
    class NarrativeDataAccess: DataAccess
    {

        /// <summary>
        /// Stores one Narrative per default remark, in list order. Any failure is wrapped in an
        /// GARRALIAException naming this class and method.
        /// </summary>
        private void InsertDefaultData()
        {

            try
            {
                List<string> narrativeList = new List<string>();
                narrativeList.Add("Abnormal vibration");
                narrativeList.Add("Abnormal temperature");
                narrativeList.Add("Abnormal noise");
                narrativeList.Add("Over greased");
                narrativeList.Add("Lubrication needed");
                narrativeList.Add("Electrical defect");
                narrativeList.Add("Fixation defect");
                narrativeList.Add("Belt wear");
                narrativeList.Add("Coupling wear");
                narrativeList.Add("Oil level");
                narrativeList.Add("Defective operation");
                narrativeList.Add("Leakage");
                narrativeList.Add("Air leak");
                narrativeList.Add("Steam leak");
                narrativeList.Add("Vacuum leak");

                // A failure stops the loop, so remarks after the failing one are not stored.
                for (int index = 0; index < narrativeList.Count; index++)
                {
                    Narrative narrative = new Narrative();
                    narrative.m_message = narrativeList[index];
                    PersistenceFacade.GetInstance.Set(narrative);
                }
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, GetType().Name, "InsertDefaultData()");
            }
        }


        /// <summary>
        /// The table is rebuilt before seeding because InsertDefaultData writes into it. Returns
        /// true on success and otherwise rethrows.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                PersistenceFacade.GetInstance.RecreateTable(Narrative.className);
                InsertDefaultData();
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private bool Create_Event_Narrative_2009Sept09()
        {
            IDataReader dataReader = null;
            bool isTableDoesNotExists = true;
            try
            {
                // Single quotes in the schema name are doubled so the value stays inside the SQL
                // string literal. A null schema is compared as an empty string.
                dataReader = ExecuteReader("Select table_name from information_schema.tables where table_name='tbl_mast_event_narratives' and table_schema='" + (DAShared.SessionSchema ?? string.Empty).Replace("'", "''") + "';");

                // Any returned row means the table already exists. The reader is closed before any
                // creation work runs.
                if (dataReader.Read())
                {
                    isTableDoesNotExists = false;
                }
                dataReader.Close();
                if (isTableDoesNotExists)
                {
                    this.CreateDatabaseObjects();
                }
                // Returns true both when the table already existed and when it was just created.
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Versions with no step here return false. Errors are wrapped in GARRALIAException.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            bool isSuccess = false;
            try
            {
                isSuccess = false;

                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.Create_Event_Narrative_2009Sept09:
                        isSuccess = this.Create_Event_Narrative_2009Sept09();
                        break;

                    default:
                        break;
                }
                return isSuccess;
            }
            catch (Exception e)
            {

                throw new GARRALIAException(e.Message, GetType().Name, "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
    }
}
