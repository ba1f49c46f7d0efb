/*
 * Describes one calibration run of a device: who ran it, which device, board and production batch
 * were involved, counters read from the unit, the outcome of each calibration and test stage, the
 * temperature and the calibration dates. It holds no logic; every value is a field with a get/set
 * pair, and nothing here checks ranges or keeps values consistent with each other.
 */
using System;

namespace GARRALIA.SharedClasses
{
    public class CalibrationSession
    {
        private int m_id;

        public int p_id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        
        private int m_operatorId;

        public int p_operatorId
        {
            get { return m_operatorId; }
            set { m_operatorId = value; }
        }

        private int m_deviceId;

        public int p_deviceId
        {
            get { return m_deviceId; }
            set { m_deviceId = value; }
        }
        private int m_equipmentNr;

        public int p_equipmentNr
        {
            get { return m_equipmentNr; }
            set { m_equipmentNr = value; }
        }

		private int m_pcbNr;

		public int p_pcbNr
		{
			get { return m_pcbNr; }
			set { m_pcbNr = value; }
		}

        private int m_pcbId;

        public int p_pcbId
        {
            get { return m_pcbId; }
            set { m_pcbId = value; }
        }
        /// <summary>
        /// Batch number, month and year are kept as three separate ints with no range check, so a
        /// month of 0 or 13 is stored as given.
        /// </summary>
        private int m_batchNr;

        public int p_batchNr
        {
            get { return m_batchNr; }
            set { m_batchNr = value; }
        }
        private int m_batchMonth;

        public int p_batchMonth
        {
            get { return m_batchMonth; }
            set { m_batchMonth = value; }
        }
        private int m_batchYear;

        public int p_batchYear
        {
            get { return m_batchYear; }
            set { m_batchYear = value; }
        }
        private int m_uptime;

        public int p_uptime
        {
            get { return m_uptime; }
            set { m_uptime = value; }
        }
        private int m_nrNeasurements;

        public int p_nrNeasurements
        {
            get { return m_nrNeasurements; }
            set { m_nrNeasurements = value; }
        }
        private int m_bootup;

        public int p_bootup
        {
            get { return m_bootup; }
            set { m_bootup = value; }
        }
        private int m_sinutestId;

        public int p_sinutestId
        {
            get { return m_sinutestId; }
            set { m_sinutestId = value; }
        }

        private bool m_active;

        public bool p_active
        {
            get { return m_active; }
            set { m_active = value; }
        }
        /// <summary>
        /// The four stage statuses are plain ints rather than an enum; their codes are assigned by
        /// whoever fills the session, and the class does not validate them.
        /// </summary>
        private int m_calibrationStatus;

        public int p_calibrationStatus
        {
            get { return m_calibrationStatus; }
            set { m_calibrationStatus = value; }
        }
        private int m_verificationPreStatus;

        public int p_verificationPreStatus
        {
            get { return m_verificationPreStatus; }
            set { m_verificationPreStatus = value; }
        }
        private int m_verificationPostStatus;

        public int p_verificationPostStatus
        {
            get { return m_verificationPostStatus; }
            set { m_verificationPostStatus = value; }
        }
        private int m_functionaltestStatus;

        public int p_functionaltestStatus
        {
            get { return m_functionaltestStatus; }
            set { m_functionaltestStatus = value; }
        }

        /// <summary>
        /// Temperature is a float with no unit conversion or range check in this class; it is
        /// stored exactly as given.
        /// </summary>
        private float m_temperature;

        public float p_temperature
        {
            get { return m_temperature; }
            set { m_temperature = value; }
        }


        /// <summary>
        /// Unset DateTime fields stay at DateTime.MinValue; p_nextCalibration is not derived from
        /// p_lastCalibration here, so callers must set both.
        /// </summary>
        private DateTime m_timestamp;

        public DateTime p_timestamp
        {
            get { return m_timestamp; }
            set { m_timestamp = value; }
        }
        private DateTime m_lastCalibration;

        public DateTime p_lastCalibration
        {
            get { return m_lastCalibration; }
            set { m_lastCalibration = value; }
        }
        private DateTime m_nextCalibration;

        public DateTime p_nextCalibration
        {
            get { return m_nextCalibration; }
            set { m_nextCalibration = value; }
        }

        /// <summary>
        /// Nullable so that a missing measurement (null) is kept apart from a measured 0.0;
        /// CompensationInfo.p_vgnd_0dB has no such distinction.
        /// </summary>
        private float? m_verification_vgnd_0db;
        public float? p_verification_vgnd_0db
        {
            get { return m_verification_vgnd_0db; }
            set { m_verification_vgnd_0db = value; }
        }

        /// <summary>
        /// Same null-means-not-measured rule as the verification value above, applied to the value
        /// recorded during calibration.
        /// </summary>
        private float? m_calibration_vgnd_0db;
        public float? p_calibration_vgnd_0db
        {
            get { return m_calibration_vgnd_0db; }
            set { m_calibration_vgnd_0db = value; }
        }
    }
}
