namespace RentaZo.Views.Alarm
{
    /// <summary>
    /// Safe-mode settings of an alarm as shown in the alarm grid: the range as text and whether
    /// each bound belongs to the safe range.
    /// </summary>
    public class AlarmSafeView
    {
        #region Properties
        public int? SafeID
        {
            get { return _SafeID; }
            set { _SafeID = value; }
        }
        public string SafeRange
        {
            get { return _SafeRange; }
            set { _SafeRange = value; }
        }
        public bool InluedLowerBound
        {
            get { return _InluedLowerBound; }
            set { _InluedLowerBound = value; }
        }
        public bool InluedUpperBound
        {
            get { return _InluedUpperBound; }
            set { _InluedUpperBound = value; }
        }
        #endregion

        #region Varibles
        private int? _SafeID = null;
        private string _SafeRange = string.Empty;
        private bool _InluedLowerBound;
        private bool _InluedUpperBound;
        #endregion
    }
}
