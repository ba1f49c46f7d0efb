using System;

namespace RentaZo.Listings
{
    class AlarmModeCountList
    {
        public int NodeID;  
        /// <summary>
        /// Text fields start empty, not null.
        /// </summary>
        public string NodeAlarmLevel = string.Empty;
        public string NodePath = string.Empty;        
        public string PrimeValue = string.Empty;
        /// <summary>
        /// This field hides the System.DateTime type inside this class; write System.DateTime
        /// there.
        /// </summary>
        public string DateTime = string.Empty;
        public string Unit = string.Empty;
        public string AlarmName = string.Empty;
        public string LevelName = string.Empty;
        public string AlarmMode = string.Empty;
        public string ModeCount = string.Empty;
        public string Narrative = string.Empty;
    }
}
