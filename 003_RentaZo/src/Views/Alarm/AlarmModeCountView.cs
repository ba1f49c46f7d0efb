namespace RentaZo.Views.Alarm
{
    /// <summary>
    /// Counts, for one alarm attached to a node, how many of its levels the last full measurement
    /// exceeds, per mode and level. NodeBusinessLogic.GetAlarmLevelCount fills it and the
    /// alarm-mode count report reads it. Every count starts at zero.
    /// </summary>
    public class AlarmModeCountView
    {
        public global::RentaZo.Alarm.Alarm _Alarm;

        public int _SafeDangerCnt;

        public int _AbosluteAlertCnt;
        public int _AbosluteWarningCnt;
        public int _AbosluteDangerCnt;

        public int _RelateUpWarningCnt;
        public int _RelateUpDangerCnt;
        public int _RelateDownWarningCnt;
        public int _RelateDownDangerCnt;
    }
}
