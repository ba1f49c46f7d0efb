/*
 * Holds an icon and a count for each of three alarm levels (warning, alert and danger) as plain
 * get/set properties with no checks, so counts may be negative and icons null.
 */
namespace RentaZo.Views.Alarm
{
    public class SelectedAlarmCountView
    {
        private System.Drawing.Image _WarningIcon;
        private int _WarningCount;
        private System.Drawing.Image _AlertIcon;
        private int _AlertCount;
        private System.Drawing.Image _DangerIcon;
        private int _DangerCount;


        /// <summary>
        /// Each icon goes with the count of the same level, but nothing here ties them together, so
        /// callers must set both for a level.
        /// </summary>
        public System.Drawing.Image WarningIcon
        {
            get { return _WarningIcon; }
            set
            {
                _WarningIcon = value;
            }
        }

        public int WarningCount
        {
            get { return _WarningCount; }
            set
            {
                _WarningCount = value;
            }
        }

        public System.Drawing.Image AlertIcon
        {
            get { return _AlertIcon; }
            set
            {
                _AlertIcon = value;
            }
        }

        public int AlertCount
        {
            get { return _AlertCount; }
            set
            {
                _AlertCount = value;
            }
        }


        public System.Drawing.Image DangerIcon
        {
            get { return _DangerIcon; }
            set
            {
                _DangerIcon = value;
            }
        }

        public int DangerCount
        {
            get { return _DangerCount; }
            set
            {
                _DangerCount = value;
            }
        }

        /// <summary>
        /// Leaves every icon null and every count zero until callers set the properties.
        /// </summary>
        public SelectedAlarmCountView()
        {
        }
    }
}
