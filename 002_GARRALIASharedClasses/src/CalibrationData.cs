/*
 * Carries one stored calibration result: every compensation value inherited from CompensationInfo,
 * plus the session it belongs to, the frequency band, signal type, an active flag and a timestamp,
 * all as plain field-backed properties.
 */
using System;

namespace GARRALIA.SharedClasses
{
    public class CalibrationData : CompensationInfo
    {
        private int m_id;

        public int p_id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public int m_sessionId;
        
        /// <summary>
        /// This field and p_upperFrequency reuse names declared in CompensationInfo and hide them,
        /// so code holding the object as a CompensationInfo reads and writes the base field, which
        /// is a separate value.
        /// </summary>
        public int m_upperFrequency;

        public int p_upperFrequency
        {
            get { return m_upperFrequency; }
            set { m_upperFrequency = value; }
        }

        public int m_lowerFrequency;

        public int p_lowerFrequency
        {
            get { return m_lowerFrequency; }
            set { m_lowerFrequency = value; }
        }
        public int m_signalType;

        public int p_signalType
        {
            get { return m_signalType; }
            set { m_signalType = value; }
        }
        public int p_sessionId
        {
            get { return m_sessionId; }
            set { m_sessionId = value; }
        }
        private bool m_active;

        public bool p_active
        {
            get { return m_active; }
            set { m_active = value; }
        }
        private DateTime m_timestamp;

        public DateTime p_timestamp
        {
            get { return m_timestamp; }
            set { m_timestamp = value; }
        }
    }
}
