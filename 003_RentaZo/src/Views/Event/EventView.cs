/*
 * Plain data holder for one event row: nullable event and node IDs, plus a date-time and a
 * description that are kept as strings and start empty rather than null.
 */
using System;

namespace RentaZo.Views.Event
{
    public class EventView
    {
        private Nullable<int> _EventID = null;

        public Nullable<int> EventID
        {
            get { return _EventID; }
            set { _EventID = value; }
        }

        private Nullable<int> _NodeID = null;

        public Nullable<int> NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        /// <summary>
        /// Stored as text, so no parsing or format check happens here.
        /// </summary>
        private string _EventDateTime = string.Empty;

        public string EventDateTime
        {
            get { return _EventDateTime; }
            set { _EventDateTime = value; }
        }

        private string _EventDescription = string.Empty;

        public string EventDescription
        {
            get { return _EventDescription; }
            set { _EventDescription = value; }
        }
    }
}
