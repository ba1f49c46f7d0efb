/*
 * Holds the settings for a relative alarm header: an optional id, what the value is compared with,
 * and warning and danger values for growing up and growing down. All of these values are kept as
 * strings, and each property passes straight through to its backing field.
 */
using RentaZo.Sensor;

namespace RentaZo.Views.Alarm
{
    public class AlarmRelativeHeaderView
    {
        #region Properties
        public int? RelativeHeaderID
        {
            get { return _RelativeHeaderID; }
            set { _RelativeHeaderID = value; }
        }
        public string CompareWith
        {
            get { return _CompareWith; }
            set { _CompareWith = value; }
        }
        /// <summary>
        /// The backing field is _GrowUpWarning; the property and field names differ by the Value
        /// suffix.
        /// </summary>
        public string GrowUpWarningValue
        {
            get { return _GrowUpWarning; }
            set { _GrowUpWarning = value; }
        }
        public string GrowUpDangerValue
        {
            get { return _GrowUpDanger; }
            set { _GrowUpDanger = value; }
        }
        public string GrowDownWarningValue
        {
            get { return _GrowDownWarning; }
            set { _GrowDownWarning = value; }
        }
        public string GrowDownDangerValue
        {
            get { return _GrowDownDanger; }
            set { _GrowDownDanger = value; }
        }
        #endregion
        #region Varibles
        /// <summary>
        /// The id starts as null until one is set. All the string fields start empty rather than
        /// null, but the setters still accept null.
        /// </summary>
        private int? _RelativeHeaderID = null;
        private string _CompareWith = string.Empty;
        private string _GrowUpWarning = string.Empty;
        private string _GrowDownWarning = string.Empty;
        private string _GrowUpDanger = string.Empty;
        private string _GrowDownDanger = string.Empty;
        #endregion
    }
}
