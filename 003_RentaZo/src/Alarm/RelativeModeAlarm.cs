/*
 * Plain data holder that ties an alarm reference to a relative mode, with an optional id and a
 * list of relative levels; it has no logic of its own.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace RentaZo.Alarm
{
    public class RelativeModeAlarm
    {
        private AlarmReference _Reference;
        private AlarmBusinessLogic.RelativeModes _Mode;

        #region Properties and Members
        /// <summary>
        /// The unique Id of this Relative Mode.
        /// </summary>
        public int? RelativeModeID
        {
            get { return _RelativeModeID; }
            set { _RelativeModeID = value; }
        } private int? _RelativeModeID = null;

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add levels at once; the setter
        /// can still replace it with null.
        /// </summary>
        public List<RelativeLevel> RelativeLevels
        {
            get { return _RelativeLevels; }
            set { _RelativeLevels = value; }
        } private List<RelativeLevel> _RelativeLevels = new List<RelativeLevel>();

        public AlarmBusinessLogic.RelativeModes Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        public AlarmReference Reference
        {
            get { return _Reference; }
            set { _Reference = value; }
        }
        #endregion
    }
}
