using System;
using System.Collections.Generic;

namespace RentaZo.Listings
{
    /// <summary>
    /// One alarm of the alarm list report, as frmAlarmList builds it: the header texts, the level
    /// rows of each mode and the attached nodes. The same objects feed the report, the XML file,
    /// the text file and the clipboard text.
    /// </summary>
    public class AlarmList
    {
        #region Attributes

        /// <summary>
        /// HeaderID alone starts null; every other text starts empty, so only HeaderID can be null
        /// before it is set.
        /// </summary>
        private string _HeaderID;
        private string _AlarmName = String.Empty;
        private string _SensorName = String.Empty;
        private string _CompareWith = String.Empty;
        private string _Unit = String.Empty;
        private string _RelativeMode = String.Empty;
        private string _ReferenceNodePath = String.Empty;
        /// <summary>
        /// The date is kept as text, not a DateTime, so its format is whatever the builder wrote.
        /// </summary>
        private string _ReferenceMesureDate = String.Empty;
        private string _ReferenceValue = String.Empty;
        /// <summary>
        /// The lists start empty, so an alarm without levels or nodes walks nothing; no setter
        /// checks for null, so null can still be put.
        /// </summary>
        private List<AlarmLevels> _AbsoluteLevels = new List<AlarmLevels>();
        private List<AlarmLevels> _SafeLevels = new List<AlarmLevels>();
        private List<AlarmLevels> _RelativeLevels = new List<AlarmLevels>();
        private List<AttachedNodes> _AttachedNodes = new List<AttachedNodes>();

        #endregion

        #region Properties

        public string HeaderID
        {
            get { return _HeaderID; }
            set { _HeaderID = value; }
        }
        public string AlarmName
        {
            get { return _AlarmName; }
            set { _AlarmName = value; }
        }
        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }
        public string CompareWith
        {
            get { return _CompareWith; }
            set { _CompareWith = value; }
        }
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
        public string RelativeMode
        {
            get { return _RelativeMode; }
            set { _RelativeMode = value; }
        }
        public string ReferenceNodePath
        {
            get { return _ReferenceNodePath; }
            set { _ReferenceNodePath = value; }
        }
        public string ReferenceMesureDate
        {
            get { return _ReferenceMesureDate; }
            set { _ReferenceMesureDate = value; }
        }
        public string ReferenceValue
        {
            get { return _ReferenceValue; }
            set { _ReferenceValue = value; }
        }
        /// <summary>
        /// The setter replaces the whole list, so rows added to the earlier list are no longer
        /// seen.
        /// </summary>
        public List<AlarmLevels> AbsoluteLevels
        {
            get { return _AbsoluteLevels; }
            set { _AbsoluteLevels = value; }
        }
        public List<AlarmLevels> SafeLevels
        {
            get { return _SafeLevels; }
            set { _SafeLevels = value; }
        }
        public List<AlarmLevels> RelativeLevels
        {
            get { return _RelativeLevels; }
            set { _RelativeLevels = value; }
        }
        public List<AttachedNodes> AttachedNodes
        {
            get { return _AttachedNodes; }
            set { _AttachedNodes = value; }
        }

        #endregion
    }
}
