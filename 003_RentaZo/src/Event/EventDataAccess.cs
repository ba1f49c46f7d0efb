using System;
using System.Collections.Generic;
using RentaZo.Database;
using System.Data;

namespace RentaZo.Event
{
    public class EventDataAccess : DataAccess
    {
        #region "Variables"

        /// <summary>
        /// Each method overwrites this with the statement it builds before running it, so it holds
        /// only the most recent SQL text.
        /// </summary>
        private string _sSQL = string.Empty;

        #endregion

        #region "Create Functions"

        #region "CreateEvent"

        /// <summary>
        /// creates the Event tables for events table in and the seq_events.
        /// </summary>
        /// <returns></returns>
        private string CreateEvent()
        {
            #region "Drop Queries"

            // The table is dropped before the sequence because its event_id default depends on
            // seq_events, and PostgreSQL will not drop a sequence that is still in use. Running
            // this script deletes every stored event.
            string sDropTable = "DROP TABLE IF EXISTS tbl_mast_events;";
            string sDropSeq = @"DROP SEQUENCE IF EXISTS seq_events;";

            #endregion

            #region "Create Queries"
            // Ids start at 1 and rise by 1. With CACHE 1, no block of values is reserved ahead per
            // session.
            string sCreateSeq = "CREATE SEQUENCE seq_events " +
                                      "INCREMENT 1 " +
                                      "MINVALUE 1 " +
                                      "MAXVALUE 9223372036854775807 " +
                                      "START 1 " +
                                      "CACHE 1;" +
                                      "ALTER TABLE seq_events OWNER TO postgres;";

            // The table is created after the sequence because the event_id default calls nextval
            // on seq_events. Deleting a node row also deletes its events through the cascade.
            // Inserts in this class leave uid null and active true, and no method here reads
            // either column.
            string sCreateTable =
                         "CREATE TABLE tbl_mast_events " +
                         "(  " +
                         "event_id                      integer NOT NULL DEFAULT nextval('seq_events'::regclass), " +// Primary Key
                         "node_id                  integer NOT NULL, " + // FK to node table
                         "event_date                 timestamp without time zone NOT NULL, " +
                         "event_desc                 character varying(500) NOT NULL, " +
						 "uid uuid, " + 
						 "active boolean DEFAULT true, " +
                         "CONSTRAINT pk_event PRIMARY KEY(event_id), " +
                         "CONSTRAINT fk_eventnode FOREIGN KEY (node_id) " +
                          "REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE " +
                          "ON UPDATE NO ACTION ON DELETE CASCADE) " +
                          "WITH (OIDS=FALSE);" +
						  "ALTER TABLE tbl_mast_events OWNER TO postgres;";
            #endregion

            // The four scripts run as one batch in this order: drop table, drop sequence, create
            // sequence, create table.
            return sDropTable + sDropSeq + sCreateSeq + sCreateTable;
        }

        #endregion

        /// <summary>
        /// creates all the databaseobjects in event
        /// </summary>
        /// <returns></returns>
        public bool CreateDatabaseObjects()
        {
            try
            {
                _sSQL = CreateEvent();
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "Save and Update Data"

        #region "SaveNewEvent"

        /// <summary>
        /// Returns new Event ID
        /// </summary>
        /// <param name="CurrentEvent"></param>
        /// <returns></returns>
        private int? SaveNewEvent(Event CurrentEvent)
        {
            IDataReader Dr = null;
            int? iLastInsertID = null;

            // This overload stores seconds, so 2010-03-05 14:05:37 is written as 14:05:37.
            // Single quotes in the description are doubled so the text stays
            // inside its SQL literal; for example, it's becomes it''s. event_desc holds at most
            // 500 characters, and PostgreSQL rejects a longer value.
            _sSQL = string.Format("Insert into tbl_mast_events (node_id, event_date, event_desc) values ({0},'{1}','{2}');",
                CurrentEvent.NodeID, CurrentEvent.EventDateTime.ToString("yyyy/MM/dd HH:mm:ss"), CurrentEvent.EventDescription.Replace("'", "''"));

            // The id query runs in the same batch as the insert, so the reader's first row carries
            // the new event_id in column 0. Null is returned when no row comes back.
            _sSQL += _Database.LastInsertID("");
            try
            {
                Dr = ExecuteReader(_sSQL);
                if (Dr.Read())
                {
                    iLastInsertID = Convert.ToInt32(Dr[0].ToString());
                }
                Dr.Close();
                return iLastInsertID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Returns new Event ID
        /// This method uses transaction and connection
        /// </summary>
        /// <param name="CurrentEvent"></param>
        /// <param name="Trans"></param>
        /// <returns></returns>
        private int? SaveNewEvent(Event CurrentEvent, IDbTransaction Trans)
        {
            IDataReader Dr = null;
            int? iLastInsertID = null;

            // Like the overload without a transaction, this one keeps seconds: 14:05:37 stays
            // 14:05:37.
            _sSQL = string.Format("Insert into tbl_mast_events (node_id, event_date, event_desc) values ({0},'{1}','{2}');",
                CurrentEvent.NodeID, CurrentEvent.EventDateTime.ToString("yyyy/MM/dd HH:mm:ss"), CurrentEvent.EventDescription.Replace("'", "''"));

            _sSQL += _Database.LastInsertID("");
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = _sSQL;
            // Binding the command to the shared connection and the caller's transaction makes the
            // insert commit or roll back with that transaction. Committing is left to the caller.
            cmd.Connection = _Database.GetConnection();
            cmd.Transaction = Trans;
            try
            {
                Dr = cmd.ExecuteReader();
                if (Dr.Read())
                {
                    iLastInsertID = Convert.ToInt32(Dr[0].ToString());
                }
                Dr.Close();
                return iLastInsertID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        #endregion

        #region "Save"

        /// <summary>
        /// Saves new Event. Returns true, if save is successful. else throws exception.
        /// </summary>
        /// <param name="CurrentEvent"></param>
        /// <returns></returns>
        public bool SaveEvent(Event CurrentEvent)
        {
            if (SaveNewEvent(CurrentEvent).HasValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Saves new Event. Returns true, if save is successful. else throws exception.
        /// This method uses transaction and connection
        /// </summary>
        /// <param name="CurrentEvent"></param>
        /// <param name="Trans"></param>
        /// <returns></returns>
        public bool SaveEvent(Event CurrentEvent, IDbTransaction Trans)
        {
            if (SaveNewEvent(CurrentEvent, Trans).HasValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Saves new Event. Returns the Event saved.
        /// </summary>
        /// <param name="CurrentEvent"></param>
        /// <returns></returns>
        public Event SaveAndGetEvent(Event CurrentEvent)
        {
            Event tEvent = null;
            int? lastInsertEventId = SaveNewEvent(CurrentEvent);
            if (lastInsertEventId.HasValue)
            {
                // Reloading the row returns the values as stored, so a date saved through this
                // path comes back with its seconds. Null is returned when no id was produced.
                tEvent = GetEvent(Convert.ToInt32(lastInsertEventId));
            }
            return tEvent;
        }
        #endregion

        #region "Update"

        /// <summary>
        /// Updates Event. Returns true, if update is successful. else throws exception.
        /// </summary>
        /// <param name="CurrentEvent"></param>
        /// <returns></returns>
        public bool UpdateEvent(Event CurrentEvent)
        {
            // Only the date and description change; node_id is kept. As in SaveNewEvent, the date
            // is stored to the second. True is returned whenever no exception occurs, even if no
            // row has that event_id.
            _sSQL = string.Format("update tbl_mast_events set event_date='{0}',event_desc='{1}' where event_id={2};", CurrentEvent.EventDateTime.ToString("yyyy/MM/dd HH:mm:ss"),
                CurrentEvent.EventDescription.Replace("'", "''"), CurrentEvent.EventID);

            try
            {
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates Event. Returns true, if update is successful. else throws exception.
        /// This method uses transaction and connection        
        /// </summary>
        /// <param name="CurrentEvent"></param>
        /// <param name="Trans"></param>
        /// <returns></returns>
        public bool UpdateEvent(Event CurrentEvent, IDbTransaction Trans)
        {
            // This overload keeps seconds. The row count from ExecuteNonQuery is not checked, so a
            // missing event_id still yields true.
            _sSQL = string.Format("update tbl_mast_events set event_date='{0}',event_desc='{1}' where event_id={2};", CurrentEvent.EventDateTime.ToString("yyyy/MM/dd HH:mm:ss"),
                CurrentEvent.EventDescription.Replace("'", "''"), CurrentEvent.EventID);

            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = _sSQL;
            cmd.Connection = _Database.GetConnection();
            cmd.Transaction = Trans;
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #endregion

        #region "Delete Data"

        /// <summary>
        /// deletes the event based on the eventId
        /// </summary>
        /// <param name="EventID"></param>
        /// <returns></returns>
        public bool DeleteEvent(int EventID)
        {
            // Deleting an event_id that does not exist still returns true.
            _sSQL = string.Format("delete from tbl_mast_events where event_id={0};", EventID);

            try
            {
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion



        #region "Retrieve Data"
        /// <summary>
        /// returns if the event already exists based on the node_id and eventDatetime
        /// </summary>
        /// <param name="NodeID"></param>
        /// <param name="EventDate"></param>
        /// <returns></returns>
        public bool IsEventExists(int NodeID, DateTime EventDate)
        {
            IDataReader Dr = null;
            bool Exists = false;

            // The date is matched to the second. An event saved by SaveEvent(Event) keeps its
            // seconds, so a query time of 14:05:37 finds it.
            _sSQL = string.Format("select event_id from tbl_mast_events where node_id={0} and event_date='{1}';", NodeID, EventDate.ToString("yyyy/MM/dd HH:mm:ss"));
            try
            {
                Dr = ExecuteReader(_sSQL, true);
                if (Dr.Read())
                {
                    Exists = true;
                }
                Dr.Close();
                return Exists;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }
        /// <summary>
        /// returns the event based on the event id
        /// </summary>
        /// <param name="EventID"></param>
        /// <returns></returns>
        public Event GetEvent(int EventID)
        {
            IDataReader Dr = null;
            Event newEvent = null;

            // Returns null when no row has this id.
            _sSQL = string.Format("select event_id, node_id, event_date, event_desc from tbl_mast_events where event_id={0};", EventID);

            try
            {
                Dr = ExecuteReader(_sSQL);
                if (Dr.Read())
                {
                    newEvent = new Event();
                    newEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    newEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    newEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    newEvent.EventDescription = Dr["event_desc"].ToString();
                }
                return newEvent;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// returns the list of all events based on node
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public List<Event> GetEvents(int NodeID)
        {
            IDataReader Dr = null;
            List<Event> tEvents = new List<Event>();

            // There is no ORDER BY, so events come back in whatever order the database returns
            // them, and rows with active false are included.
            _sSQL = string.Format("select event_id, node_id, event_date, event_desc from tbl_mast_events where node_id={0};", NodeID);

            try
            {
                Dr = ExecuteReader(_sSQL);

                while (Dr.Read())
                {
                    Event newEvent = new Event();
                    newEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    newEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    newEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    newEvent.EventDescription = Dr["event_desc"].ToString();

                    tEvents.Add(newEvent);
                }
                return tEvents;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// returns all the event list
        /// </summary>
        /// <returns></returns>
        public List<Event> GetAllEvents()
        {
            IDataReader Dr = null;
            List<Event> tEvents = new List<Event>();

            _sSQL = string.Format("select event_id, node_id, event_date, event_desc from tbl_mast_events;");

            try
            {
                Dr = ExecuteReader(_sSQL);

                while (Dr.Read())
                {
                    Event newEvent = new Event();
                    newEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    newEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    newEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    newEvent.EventDescription = Dr["event_desc"].ToString();

                    tEvents.Add(newEvent);
                }
                return tEvents;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// returns the list of all the events from all the child nodes 
        /// based on the nodeid and if withchild node is true
        /// </summary>
        /// <param name="NodeID"></param>
        /// <param name="WithChildNodeEvents"></param>
        /// <returns></returns>
        public List<Event> GetEvents(int NodeID, bool WithChildNodeEvents)
        {

            try
            {
                if (WithChildNodeEvents)
                {
                    List<Event> tEvents = new List<Event>();

                    List<string> AllNodeIDs = RentaZo.Node.NodeBusinessLogic.RetrieveIDs(NodeID);
                    // An empty id list returns an empty list without querying, because "in ()" is
                    // not valid SQL.
                    if (AllNodeIDs.Count > 0)
                    {
                        tEvents = GetEvents(AllNodeIDs.ToArray());
                    }

                    return tEvents;
                }
                else
                {
                    return GetEvents(NodeID);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Gets Events for Array of NodeIDs as an Argument
        /// </summary>
        /// <param name="NodeIDs"></param>
        /// <returns></returns>
        public List<Event> GetEvents(string[] NodeIDs)
        {
            IDataReader Dr = null;
            List<Event> tEvents = new List<Event>();

            // The ids are joined without quotes, so each string must be a plain integer; for
            // example, {"3","7"} gives "in (3,7)". An empty array produces "in ()", which the
            // database rejects.
            _sSQL = string.Format("select event_id, node_id, event_date, event_desc from tbl_mast_events where node_id in ({0});", string.Join(",", NodeIDs));

            try
            {
                Dr = ExecuteReader(_sSQL);

                while (Dr.Read())
                {
                    Event newEvent = new Event();
                    newEvent.EventID = Convert.ToInt32(Dr["event_id"].ToString());
                    newEvent.NodeID = Convert.ToInt32(Dr["node_id"].ToString());
                    newEvent.EventDateTime = Convert.ToDateTime(Dr["event_date"].ToString());
                    newEvent.EventDescription = Dr["event_desc"].ToString();

                    tEvents.Add(newEvent);
                }
                return tEvents;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Dr != null) Dr.Close();
            }
        }
        #endregion
    }
}
