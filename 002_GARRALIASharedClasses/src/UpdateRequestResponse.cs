/*
 * Answer to an update request: a status code with a validity flag, status and user-facing text,
 * the PCB issue, and the list of images to install.
 */
using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    public class UpdateRequestResponse
    {
        private int m_id;
        private string m_statusCode;
        /// <summary>
        /// isValid defaults to false and is set independently of statusCode; nothing here keeps the
        /// two consistent.
        /// </summary>
        private bool m_isValid;
        private string m_statusText;
        private string m_friendlyMessage;
        /// <summary>
        /// Starts as an empty list, so a response with nothing to install has zero images rather
        /// than null.
        /// </summary>
        private List<UpdateImage> m_updateImages = new List<UpdateImage>();
        private int m_pcbIssue;
        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public string statusCode
        {
            get { return m_statusCode; }
            set { m_statusCode = value; }
        }
        public bool isValid
        {
            get { return m_isValid; }
            set { m_isValid = value; }
        }
        public string statusText
        {
            get { return m_statusText; }
            set { m_statusText = value; }
        }
        public string friendlyMessage
        {
            get { return m_friendlyMessage; }
            set { m_friendlyMessage = value; }
        }
        public List<UpdateImage> updateImages
        {
            get { return m_updateImages; }
            set { m_updateImages = value; }
        }
        public int pcbIssue
        {
            get { return m_pcbIssue; }
            set { m_pcbIssue = value; }
        }
    }
}
