using System.Drawing;

namespace RentaZo.Views.Measurement
{
    /// <summary>
    /// Adds the alarm state of a measurement (icon and translated level name) to the shared view
    /// fields. Both stay unset when the measurement has no alarm level.
    /// </summary>
    public class BasicMeasureViewBase : MeasureViewBase
    {
        private Image _AlarmIcon = null;
        public Image AlarmIcon
        {
            get { return _AlarmIcon; }
            set { _AlarmIcon = value; }
        }

        private string _AlarmLevelName = string.Empty;
        public string AlarmLevelName
        {
            get { return _AlarmLevelName; }
            set { _AlarmLevelName = value; }
        }
    }
}
