using System;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using RentaZo.Base_Classes;
using System.Resources;
using System.Reflection;
using System.Data;
using System.Data.Common;
using RentaZo.Views.Event;
using RentaZo.Listings;
using RentaZo.Views.Node;

namespace RentaZo.Event
{
    /// <summary>
    /// This class implements the Event & Integrated Event related functions.
    /// </summary>
    public class EventBusinessLogic
    {
        #region Member
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Event.EventStrings", Assembly.GetExecutingAssembly());
        
        private EventDataAccess _DataAccess = new EventDataAccess();
        #endregion

        #region Initialization Methods
        /// <summary>
        /// This function creates required EventsDB on the Database.
        /// </summary>
        public bool InitializeEvent()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception e)
            {
                /// The calling method will take care about any error exception thrown by this method
                throw e;
            }
        }
        #endregion

        #region Save Functions 
        /// <summary>
        /// This function invokes to save a new event to the database
        /// </summary>
        /// <param name="NodeID">Specifies the node id to whcih the event has to be appended</param>
        /// <param name="EventDateTime">Specifeis the date of the event</param>
        /// <param name="EventDescription">Brief description about the Event</param>
        public bool SaveEvent(int NodeID, DateTime EventDateTime, string EventDescription)
        {
            Event CurrentEvent = new Event();

            CurrentEvent.NodeID = NodeID;
            CurrentEvent.EventDateTime = EventDateTime;
            CurrentEvent.EventDescription = EventDescription;

            return _DataAccess.SaveEvent(CurrentEvent);
        }
        /// <summary>
        /// This function invokes to save a new event to the database
        /// </summary>
        /// <param name="CurrentEvent">The event to be saved</param>
        /// <param name="Trans">A Db transaction parameter</param>
        public bool SaveEvent(Event CurrentEvent, IDbTransaction Trans)
        {
            return _DataAccess.SaveEvent(CurrentEvent, Trans);
        }

        /// <summary>
        /// This function will save and retrieve the saved event.
        /// </summary>
        /// <param name="NodeID">Node ID</param>
        /// <param name="EventDateTime">Event Date & Time</param>
        /// <param name="EventDescription">EventDescription</param>
        /// <returns>Returns Saved Event. If the events are not saved, it will returns null.</returns>
        public Event SaveAndRetrieveEvent(int NodeID, DateTime EventDateTime, string EventDescription)
        {
            Event CurrentEvent = new Event();

            CurrentEvent.NodeID = NodeID;
            CurrentEvent.EventDateTime = EventDateTime;
            CurrentEvent.EventDescription = EventDescription;
            return _DataAccess.SaveAndGetEvent(CurrentEvent);
        }
        #endregion

        #region Update Functions
        /// <summary>
        /// This function invokes to update the specified event in the database
        /// </summary>
        /// <param name="EventID">Specifies which event should be updated</param>
        /// <param name="NodeID">Updated the Node ID</param>
        /// <param name="EventDateTime">Updated Event Time</param>
        /// <param name="EventDescription">Updated Event Description</param>
        public bool UpdateEvent(int EventID, int NodeID, DateTime EventDateTime, string EventDescription)
        {
            Event CurrentEvent = new Event();

            CurrentEvent.EventID = EventID;
            CurrentEvent.NodeID = NodeID;
            CurrentEvent.EventDateTime = EventDateTime;
            CurrentEvent.EventDescription = EventDescription;

            return _DataAccess.UpdateEvent(CurrentEvent);
        }

        /// <summary>
        /// This function invokes to update the specified event in the database
        /// </summary>
        /// <param name="CurrentEvent">The event to be updated</param>
        /// <param name="Trans">A Db transaction parameter</param>
        public bool UpdateEvent(Event CurrentEvent, IDbTransaction Trans)
        {
            return _DataAccess.UpdateEvent(CurrentEvent, Trans);
        }

        #endregion

        #region Delete Functions
        /// <summary>
        /// This functions invokes to delete event from the database
        /// </summary>
        /// <param name="EventID">Specifies which event shold be deleted</param>
        public bool DeleteEvent(int EventID)
        {
            // Nothing is deleted unless the user confirms. Returns false on No or when the data
            // layer fails.
            if (MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (_DataAccess.DeleteEvent(EventID))
                { 
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        
        #endregion

        #region Restore Functions
        /// <summary>
        /// Restores the Events from Selected records of a Events Report File
        /// </summary>
        /// <param name="NodeID">Required NodeID</param>
        /// <param name="Events">Collection of selected records</param>
        /// <param name="Trans">A Db transaction parameter</param>
        /// <param name="Counter">It maintains the restore counter information of the current restore action</param>
        /// <param name="InsertOnly">If true, existing events are not updated</param>
        /// <returns>True on successfully restoring all events and False on any unexpected failure.</returns>
        public bool RestoreEvents(int NodeID, List<Event> Events, IDbTransaction Trans, Statistics Counter, bool InsertOnly )
        {            
            // Incoming events are matched to stored ones by node and exact date-time, not by
            // EventID. A matched event is updated unless InsertOnly is set, and the rest are
            // inserted. If a save or update returns false, the method stops and returns false.
            for (int i = 0; i < Events.Count; i++)
            {
                // Reassigns the caller's event objects to the target node before the check and the
                // write, so restored rows belong to NodeID whatever node they came from.
                Events[i].NodeID = NodeID;
                if (_DataAccess.IsEventExists(NodeID, Events[i].EventDateTime))
                {
                    if (!InsertOnly)
                    {
                        if (!this.UpdateEvent(Events[i], Trans))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    if (!this.SaveEvent(Events[i], Trans))
                    {
                        return false;
                    }
                    // Only inserts are counted. Updated events and events skipped under InsertOnly
                    // leave the counter unchanged.
                    Counter.NewEvents++;                    
                }
            }
            
            return true;
        }
        #endregion

        #region Retrieve Functions
        public Event RetrieveEvent(int EventID)
        {
            return _DataAccess.GetEvent(EventID);
        }

        public List<Event> RetrieveEvents(int NodeID)
        {
            return _DataAccess.GetEvents(NodeID);
        }

        /// <summary>
        /// Builds one display row per event, in the order the data layer returns them.
        /// </summary>
        public List<EventView> RetrieveEventViews(int NodeID)
        {
            List<EventView> Ret = new List<EventView>();
            List<Event> LstEvents = _DataAccess.GetEvents(NodeID);
            for (int i = 0; i < LstEvents.Count; i++)
            {
                EventView CurrentRow = new EventView();
                CurrentRow.NodeID = LstEvents[i].NodeID;
                CurrentRow.EventID = LstEvents[i].EventID;
                // Keeps only the date, in the short date pattern of BLShared.PCCulture, so the
                // time of day is dropped. For example, 17 January 2012 14:30 shows as "1/17/2012"
                // under en-US.
                CurrentRow.EventDateTime = string.Format(BLShared.PCCulture, "{0:d}", LstEvents[i].EventDateTime);
                CurrentRow.EventDescription = LstEvents[i].EventDescription;
                Ret.Add(CurrentRow);
            }
            return Ret;

        }

        public List<Event> RetrieveAllEvents()
        {
            return _DataAccess.GetAllEvents();
        }

        public List<Event> RetrieveEvents(int NodeID, bool WithChildEvents)
        {
            return _DataAccess.GetEvents(NodeID, WithChildEvents);
        }
        /// <summary>
        /// Gets all the events for the given node IDs
        /// </summary>        
        /// <param name="NodeIDs">NOde Ids given as string array</param>
        /// <returns>Events list.</returns>
        public List<Event> RetrieveEvents(string[] NodeIDs)
        {
            return _DataAccess.GetEvents(NodeIDs);
        }
        #endregion
    }
}
