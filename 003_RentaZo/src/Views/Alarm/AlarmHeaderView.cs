using System.Collections.Generic;

namespace RentaZo.Views.Alarm
{
    /// <summary>
    /// One row of the main window's alarm grid: an alarm attached to a node, with one child list
    /// per alarm mode. A mode the alarm lacks keeps its list empty.
    /// </summary>
    public class AlarmHeaderView
    {
        #region Properties
        public int? AlarmID
        {
            get { return _AlarmID; }
            set { _AlarmID = value; }
        }
        public int CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }
        public string AlarmName
        {
            get { return _AlarmName; }
            set { _AlarmName = value; }
        }
        public string TriggerOn
        {
            get { return _TriggerOn; }
            set { _TriggerOn = value; }
        }
        public List<AlarmAbsoluteView> AbsoluteLevels
        {
            get { return _AbsoluteLevels; }
            set { _AbsoluteLevels = value; }
        }
        public List<AlarmSafeView> SafeAlarm
        {
            get { return _SafeAlarm; }
            set { _SafeAlarm = value; }
        }
        public List<AlarmRelativeHeaderView> RelativeAlarm
        {
            get { return _RelativeAlarm; }
            set { _RelativeAlarm = value; }
        }
        #endregion

        #region Varibles
        /// <summary>
        /// AlarmID starts null and the texts start empty. CategoryID is not nullable and starts at
        /// 0.
        /// </summary>
        private int? _AlarmID = null;
        private int _CategoryID;
        private string _AlarmName = string.Empty;
        private string _TriggerOn = string.Empty;
        /// <summary>
        /// The three mode lists start empty, not null, so a mode the alarm lacks needs no null
        /// check. The setters replace a list outright.
        /// </summary>
        private List<AlarmAbsoluteView> _AbsoluteLevels = new List<AlarmAbsoluteView>();
        private List<AlarmSafeView> _SafeAlarm = new List<AlarmSafeView>();
        private List<AlarmRelativeHeaderView> _RelativeAlarm = new List<AlarmRelativeHeaderView>();
        #endregion
    }
}
