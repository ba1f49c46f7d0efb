/*
 * Holds one relative alarm level: a level type taken from AlarmBusinessLogic, plus an optional ID
 * and optional warning and danger differences. Each property stores and returns its value with no
 * checks, so callers decide what the differences mean.
 */
using System;

using DAShared = RentaZo.Database.DAShared;

namespace RentaZo.Alarm
{
    public class RelativeLevel
    {
        #region Private Member Fields
        private AlarmBusinessLogic.RelativeLevelTypes _LevelType;
        #endregion

        #region Public Member Fields
        /// <summary>
        /// Null until assigned, which keeps "not set" apart from zero for each of the nullable
        /// values.
        /// </summary>
        private Int32? _RelativeLevelID = null;
        private Double? _WarningDifference = null;
        private Double? _DangerDifference = null;
        #endregion

        #region Constructors
        /// <summary>
        /// LevelType keeps the enum's zero value unless it is set later.
        /// </summary>
        public RelativeLevel()
        {
        }

        public RelativeLevel(AlarmBusinessLogic.RelativeLevelTypes CurrentType)
        {
            _LevelType = CurrentType;
        }
        #endregion

        #region Public Properties
        public AlarmBusinessLogic.RelativeLevelTypes LevelType
        {
            get { return _LevelType; }
            set { _LevelType = value; }
        }

        public Int32? RelativeLevelID
        {
            get { return _RelativeLevelID; }
            set { _RelativeLevelID = value; }
        }
        public Double? WarningDifference
        {
            get { return _WarningDifference; }
            set { _WarningDifference = value; }
        }
        public Double? DangerDifference
        {
            get { return _DangerDifference; }
            set { _DangerDifference = value; }
        }
        #endregion
    }
}
