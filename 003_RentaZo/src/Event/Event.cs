/*
 * Holds one event record: a nullable event ID and node ID that stay null until they are set, a
 * timestamp that starts at DateTime.MinValue, and a description that starts empty. The properties
 * only store and return their backing fields, with no checks.
 */
using System;

namespace RentaZo.Event
{
    public class Event
    {
        private int? _EventID = null;
        private int? _NodeID = null;
        private DateTime _EventDateTime = DateTime.MinValue;
        private string _EventDescription = string.Empty;

        public Event()
        {
        }

        public int? EventID 
        { 
            get 
            { 
                return _EventID; 
            }
            set
            {
                _EventID = value;
            }
        }

        public int? NodeID
        {
            get
            {
                return _NodeID;
            }
            set
            {
                _NodeID = value;
            }
        }

        public DateTime EventDateTime 
        {
            get
            {
                return _EventDateTime;
            }
            set
            {
                _EventDateTime = value;
            }
        }

        public string EventDescription
        {
            get
            {
                return _EventDescription;
            }
            set
            {
                _EventDescription = value;
            }
        }
    }
}
