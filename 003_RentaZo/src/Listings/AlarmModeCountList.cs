using System;

namespace RentaZo.Listings
{
    class AlarmModeCountList
    {
        public int NodeID { get; set; }  
        /// <summary>
        /// Texts start empty, not null.
        /// </summary>
        public string NodeAlarmLevel { get; set; } = string.Empty;
        public string NodePath { get; set; } = string.Empty;        
        public string PrimeValue { get; set; } = string.Empty;
        /// <summary>
        /// This property hides the System.DateTime type inside this class; write System.DateTime
        /// there.
        /// </summary>
        public string DateTime { get; set; } = string.Empty;
        public string Unit { get; set; } = string.Empty;
        public string AlarmName { get; set; } = string.Empty;
        public string LevelName { get; set; } = string.Empty;
        public string AlarmMode { get; set; } = string.Empty;
        public string ModeCount { get; set; } = string.Empty;
        public string Narrative { get; set; } = string.Empty;
    }
}
