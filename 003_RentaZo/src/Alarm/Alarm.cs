/*
 * Alarm extends AlarmBase with three mode-specific alarm objects: absolute, safe and relative.
 * Each is held as a plain get/set property that starts as null.
 */
using RentaZo.Sensor;

namespace RentaZo.Alarm
{
    /// <summary>
    /// Name, sensor, trigger field and display name come from AlarmBase. The three mode objects
    /// here are independent, so any of them may be set or left null.
    /// </summary>
    public class Alarm : AlarmBase
    {
        
        #region properties

        private AbsoluteModeAlarm _AbsoluteModeAlarm;

        public AbsoluteModeAlarm AbsoluteModeAlarm
        {
            get { return _AbsoluteModeAlarm; }
            set { _AbsoluteModeAlarm = value; }
        }

        private SafeModeAlarm _SafeModeAlarm;

        public SafeModeAlarm SafeModeAlarm
        {
            get { return _SafeModeAlarm; }
            set { _SafeModeAlarm = value; }
        }

        private RelativeModeAlarm _RelativeModeAlarm;

        public RelativeModeAlarm RelativeModeAlarm
        {
            get { return _RelativeModeAlarm; }
            set { _RelativeModeAlarm = value; }
        }

        #endregion


    }
}
