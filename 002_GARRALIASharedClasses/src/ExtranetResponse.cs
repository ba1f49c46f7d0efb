/*
 * Bundles what a server call returns to the client: a status with an optional message, plus any
 * XML documents, objects, named files, action strings and a newly created record id.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace GARRALIA.SharedClasses
{
    public class ExtranetResponse
    {
        public enum Status { OK = 0, NOK = 1 };

        /// <summary>
        /// A fresh response reports OK; a caller must set NOK explicitly on failure.
        /// </summary>
        private Status m_status = Status.OK;
        public Status status 
        {
            get { return m_status; }
            set { m_status = value; }
        }

        private String m_message = null;

        public String message
        {
            get { return m_message; }
            set { m_message = value; }
        }
        /// <summary>
        /// The collections start empty rather than null, so callers can add without a check, though
        /// the setters accept null.
        /// </summary>
        private List<XmlDocument> m_xmlDocs = new List<XmlDocument>();

        public List<XmlDocument> xmlDocs
        {
            get { return m_xmlDocs; }
            set { m_xmlDocs = value; }
        }

        private List<Object> m_objects = new List<Object>();

        public List<Object> objects
        {
            get { return m_objects; }
            set { m_objects = value; }
        }
        private Dictionary<string, Byte[]> m_files = new Dictionary<string, byte[]>();

        public Dictionary<string, Byte[]> files
        {
            get { return m_files; }
            set { m_files = value; }
        }

        private List<string> m_actions = new List<string>();

        public List<string> actions
        {
            get { return m_actions; }
            set { m_actions = value; }
        }

        /// <summary>
        /// -1 means no new id was assigned.
        /// </summary>
        private int m_newId = -1;

        public int newId
        {
            get { return m_newId; }
            set { m_newId = value; }
        }
    }
}
