/*
 * Converts between SurveyList objects and the per-instrument log of surveys sent to a device. The
 * public SaveLogRecords flattens surveys into log records with their items and hands them to a
 * private overload, which deletes the serial's existing rows and saves the new ones inside one
 * transaction. RetrieveUploadedSurveys runs the other way, rebuilding surveys and items from
 * stored records. The delete and existence checks turn surveys or IDs into lists of ID strings for
 * the data access layer, passing null for the serial when no instrument is given.
 */
using System;
using System.Collections.Generic;
using RentaZo.Database;

namespace RentaZo.SurveyList.GARRALIA170Log
{
    /// <summary>
    /// Wraps GARRALIA170LogDataAccess for the log of surveys sent to each instrument. Except for
    /// InitializeGARRALIA170Log, every method rethrows failures as GARRALIAException with the class name and
    /// a method label, so callers see one exception type.
    /// </summary>
    public class GARRALIA170LogBusinessLogic
    {
        /// <summary>
        /// Shared by all instance methods; the static VersionUpdate cannot use it and creates its
        /// own data access object.
        /// </summary>
        private GARRALIA170LogDataAccess _DataAccess = new GARRALIA170LogDataAccess();
        /// <summary>
        /// Creates the database objects used by the log.
        /// </summary>
        /// <returns></returns>
        public bool InitializeGARRALIA170Log()
        {
            // Returns true only once creation completes. A failure reaches the caller as the
            // original exception, not wrapped in GARRALIAException.
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates db with information from the Current version.
        /// </summary>
        /// <param name="CurrentVersion">CurrentVersion of the Ultranalysis Application</param>
        /// <returns>True if table is updated correctly</returns>
        public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                GARRALIA170LogDataAccess DA = new GARRALIA170LogDataAccess();
                // The data access result is returned unchanged; any failure is rewrapped with this
                // method's label.
                return DA.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }

        }

        /// <summary>
        /// The method that does the actual work of saving the log.
        /// </summary>
        /// <param name="LogRecords">A list of logging records to be saved</param>
        /// <returns></returns>
        private bool SaveLogRecords(List<GARRALIA170Logrec> LogRecords, int InstrumentSerial)
        {
            try
            {
                // Deleting the serial's old records and saving the new ones in one transaction
                // lets a failure in either step be rolled back, leaving the previous log as it
                // was.
                DAShared.GetDatabase().BeginTransaction();
                _DataAccess.DeleteLogRecord(InstrumentSerial);
                _DataAccess.SaveLogRecords(LogRecords);
                DAShared.GetDatabase().CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                // The rollback runs before the exception is wrapped, undoing a delete that
                // succeeded when the save then failed.
                DAShared.GetDatabase().RollBackTransaction();
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "SaveLogRecords(List<GARRALIA170Logrec> LogRecords)");
            }
        }

        /// <summary>
        /// Builds one GARRALIA170Logrec per survey and one GARRALIA170LogItem per survey list item, all
        /// stamped with InstrumentSerial. These replace whatever was logged for that serial.
        /// </summary>
        public bool SaveLogRecords(List<SurveyList> Surveys, int InstrumentSerial)
        {
            try
            {
                // An empty list returns false before any database call, so an existing log for
                // this serial is kept rather than cleared.
                if (Surveys.Count == 0) { return false; }
                List<GARRALIA170Logrec> LogRecords = new List<GARRALIA170Logrec>();
                for (int i = 0; i < Surveys.Count; i++)
                {
                    GARRALIA170Logrec LogRec = new GARRALIA170Logrec();
                    // Each record copies the survey's ID and name and is stamped with the serial
                    // passed in; items copy their ID, tree node ID and node name.
                    LogRec.SurveyID = Surveys[i].SurverListID;
                    LogRec.SerialNumber = InstrumentSerial;
                    LogRec.SurveyName = Surveys[i].SurverListName;
                    for (int j = 0; j < Surveys[i].SurveyListItems.Count; j++)
                    {
                        GARRALIA170LogItem LogItem = new GARRALIA170LogItem();
                        LogItem.ItemID = Surveys[i].SurveyListItems[j].SurveyListItemID;
                        LogItem.NodeID = Surveys[i].SurveyListItems[j].TreeNodeID;
                        LogItem.ItemName = Surveys[i].SurveyListItems[j].TreeNodeName;
                        LogRec.LogItems.Add(LogItem);
                    }
                    LogRecords.Add(LogRec);
                }
                // A GARRALIAException from the private overload is caught below and wrapped again
                // with this method's label, keeping only its message.
                return SaveLogRecords(LogRecords, InstrumentSerial);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "SaveLogRecords(List<int> SurveyIDs, int? InstrumentSerial)");
            }

        }

        /// <summary>
        /// Deletes by survey ID only, without a serial; IDs are sent as strings, and an empty list
        /// still reaches the data access layer.
        /// </summary>
        public bool DeleteLogRecord(List<SurveyList> Surveys)
        {
            try
            {
                List<String> SIDs = new List<String>();
                for (int i = 0; i < Surveys.Count; i++)
                {
                    SIDs.Add(Surveys[i].SurverListID.ToString());
                }
                return _DataAccess.DeleteLogRecord(SIDs);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "DeleteLogRecord(List<SurveyList> Surveys)");
            }
        }

        /// <summary>
        /// Wraps the single ID in a one-element list to reuse the list-based delete.
        /// </summary>
        public bool DeleteLogRecord(int SurveyID)
        {
            try
            {
                List<String> SIDs = new List<String>();
                SIDs.Add(SurveyID.ToString());
                return _DataAccess.DeleteLogRecord(SIDs);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "DeleteLogRecord(int SurveyID)");
            }
        }

        /// <summary>
        /// A null serial is passed through to the data access layer, which the ID-only overloads
        /// below rely on.
        /// </summary>
        public bool IsLogRecordExists(int SurveyID, System.Nullable<int> InstrumentSerial)
        {
            try
            {
                List<String> SIDs = new List<String>();
                SIDs.Add(SurveyID.ToString());
                return _DataAccess.IsLogRecordExists(SIDs, InstrumentSerial);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "IsLogRecordExists(int SurveyID)");
            }

        }

        /// <summary>
        /// Looks up by survey name and serial rather than ID; the result comes straight from the
        /// data access layer.
        /// </summary>
        public bool IsReadyToDownload(string SurveyName, System.Nullable<int> InstrumentSerial)
        {
            try
            {
                return _DataAccess.IsReadyToDownload(SurveyName, InstrumentSerial);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "IsLogRecordExists(int SurveyID)");
            }
        }
        /// <summary>
        /// Asks whether anything is logged for the serial, using the data access overload that
        /// takes only an int.
        /// </summary>
        public bool IsLogRecordExistsWithDevice(int InstrumentSerial)
        {
            try
            {
                return _DataAccess.IsLogRecordExists(InstrumentSerial);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "IsLogRecordExists(int SurveyID)");
            }
        }


        public bool IsLogRecordExists(int SurveyID)
        {
            try
            {
                // Calls the overload above with a null serial; an exception from it arrives
                // already wrapped and is wrapped once more here.
                return IsLogRecordExists(SurveyID, null);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "IsLogRecordExists(int SurveyID)");
            }
        }

        public bool IsLogItemRecordExists(int SurveyListItemID)
        {
            try
            {
                // Checks by item ID rather than survey ID.
                return _DataAccess.IsLogItemRecordExists(SurveyListItemID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "IsLogRecordExists(int SurveyListItemID)");
            }
        }

        public bool IsLogRecordExists(List<SurveyList> Surveys)
        {
            try
            {
                List<String> SIDs = new List<String>();
                for (int i = 0; i < Surveys.Count; i++)
                {
                    SIDs.Add(Surveys[i].SurverListID.ToString());
                }
                // Same null serial as the single-ID form, here with every survey's ID in one list.
                return _DataAccess.IsLogRecordExists(SIDs, null);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "IsLogRecordExists(List<SurveyList> Surveys)");
            }

        }

        /// <summary>
        /// Returns the stored records for the serial as they are, unlike RetrieveUploadedSurveys,
        /// which rebuilds survey objects from the same call.
        /// </summary>
        public List<GARRALIA170Logrec> RetrieveLogRecords(int InstrumentSerial)
        {
            try
            {
                return _DataAccess.RetrieveLogRecords(InstrumentSerial);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "RetrieveLogRecords(int InstrumentSerial)");
            }
        }

        /// <summary>
        /// Returns a single record chosen by survey name and serial; the serial may be null.
        /// </summary>
        public GARRALIA170Logrec RetrieveLogRecord(string SurveyName, System.Nullable<int>  InstrumentSerial)
        {
            try
            {
                return _DataAccess.RetrieveLogRecord(SurveyName, InstrumentSerial);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "RetrieveLogRecord(string SurveyName, int? InstrumentSerial)");
            }
        }

        /// <summary>
        /// Undoes the mapping in SaveLogRecords: each stored record becomes one SurveyList, and
        /// each item takes the record's SurveyID as its parent ID. For example, a record with ID 5
        /// and three items yields one survey holding three items, each with SureveyListID 5.
        /// </summary>
        public List<SurveyList> RetrieveUploadedSurveys(int InstrumentSerial)
        {
            try
            {
                List<SurveyList> Surveys = new List<SurveyList>();
                List<GARRALIA170Logrec> LogRecords = _DataAccess.RetrieveLogRecords(InstrumentSerial);
                for (int i = 0; i < LogRecords.Count; i++)
                {
                    SurveyList Survey = new SurveyList();
                    Survey.SurverListID = LogRecords[i].SurveyID;
                    Survey.SurverListName = LogRecords[i].SurveyName;
                    for (int j = 0; j < LogRecords[i].LogItems.Count; j++)
                    {
                        SurveyListItem Item = new SurveyListItem();
                        Item.SurveyListItemID = LogRecords[i].LogItems[j].ItemID;
                        Item.SureveyListID = LogRecords[i].SurveyID;
                        Item.TreeNodeID = LogRecords[i].LogItems[j].NodeID;
                        Item.TreeNodeName = LogRecords[i].LogItems[j].ItemName;
                        Survey.SurveyListItems.Add(Item);
                    }
                    Surveys.Add(Survey);
                }
                return Surveys;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "RetrieveUploadedSurveys(int InstrumentSerial)");
            }
        }

        public List<string> RetrieveUploadedSerials()
        {
            try
            {
                // Returns the serials as strings, as the data access layer supplies them.
                return _DataAccess.RetrieveUploadedSerials();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "RetrieveUploadedSerials()");
            }
        }


        public System.Nullable<int> RetrieveUploadNodeID(int InstrumentSerial, string SurveyName, string ItemName)
        {
            try
            {
                // Finds a tree node ID from serial, survey name and item name; the nullable result
                // is returned as is, so a caller must handle null.
                return _DataAccess.RetrieveUploadNodeID(InstrumentSerial, SurveyName, ItemName);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "RetrieveUploadNodeID(int InstrumentSerial, string SurveyName, string ItemName)");
            }
        }
 
    }
}
