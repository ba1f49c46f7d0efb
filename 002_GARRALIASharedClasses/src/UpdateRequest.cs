/*
 * Base for update requests: an id, the software making the request, the target environment and a
 * force flag. The constructor leaves requestingSoftwareInfo non-null and forceUpdate false.
 */
using System;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    public abstract class UpdateRequest
    {
        private int m_id;
        private SoftwareInfo m_requestingSoftwareInfo;
        /// <summary>
        /// Fully qualified because using System also brings System.Environment into scope.
        /// </summary>
        private GARRALIA.SharedClasses.Enums.Environment m_environment;
        private Boolean m_forceUpdate;

        public UpdateRequest()
        {
            m_requestingSoftwareInfo = new SoftwareInfo();
            m_forceUpdate = false;
        }

        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public SoftwareInfo requestingSoftwareInfo
        {
            get { return m_requestingSoftwareInfo; }
            set { m_requestingSoftwareInfo = value; }
        }
        /// <summary>
        /// Starts at the enum's zero value until a caller sets it.
        /// </summary>
        public GARRALIA.SharedClasses.Enums.Environment environment
        {
            get { return m_environment; }
            set { m_environment = value; }
        }
        public Boolean forceUpdate
        {
            get { return m_forceUpdate; }
            set { m_forceUpdate = value; }
        }
    }
}
