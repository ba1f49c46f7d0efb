/*
 * Plain data object for one absolute alarm level: an optional ID, the alarm level it raises, an
 * optional threshold and the ValidOn choice from AlarmBusinessLogic, each behind a get/set
 * property with no checks.
 */
using RentaZo.SystemImage;
using RentaZo.Event;
using RentaZo.Node;


namespace RentaZo.Alarm
{
    public class AbsoluteLevel
    {
        private int? _AbsoluteLevelID;
        private AlarmLevel _AbsoluteAlarmLevel;
        /// <summary>
        /// Nullable, so an unset threshold stays null instead of reading as zero.
        /// </summary>
        private double? _ThresholdValue;
        private AlarmBusinessLogic.ValidOn _ValidOn;

        public int? AbsoluteLevelID
        {
            get { return _AbsoluteLevelID; }
            set { _AbsoluteLevelID = value; }
        }

        public AlarmLevel AbsoluteAlarmLevel
        {
            get { return _AbsoluteAlarmLevel; }
            set { _AbsoluteAlarmLevel = value; }
        }

        public double? ThresholdValue
        {
            get { return _ThresholdValue; }
            set { _ThresholdValue = value; }
        }

        public AlarmBusinessLogic.ValidOn ValidOn
        {
            get { return _ValidOn; }
            set { _ValidOn = value; }
        }
    }
}
