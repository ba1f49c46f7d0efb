/*
 * Holds the list of absolute alarm levels and exposes its warning, alert and danger entries. On
 * first read, each of the three properties searches the list through GetLevel and caches the match
 * in its own field. A level that is not found stays null and is searched for again on the next
 * read.
 */
using System.Collections.Generic;

namespace RentaZo.Alarm
{
    /// <summary>
    /// defines data access for alarm levels in absolute mode
    /// </summary>
        public class AbsoluteModeAlarm
        {
            private List<AbsoluteLevel> _AbsoluteLevels = new List<AbsoluteLevel>();

            private AbsoluteLevel _AlertLevel;
            private AbsoluteLevel _WarningLevel;
            private AbsoluteLevel _DangerLevel;

            /// <summary>
            /// access data access for alarm levels
            /// </summary>
            public List<AbsoluteLevel> AbsoluteLevels
            {
                // Replacing the list does not clear levels already cached by the three properties,
                // so assign it before reading any of them.
                set { _AbsoluteLevels = value; }
                get { return _AbsoluteLevels; }
            }

            /// <summary>
            /// warning level
            /// </summary>
            public AbsoluteLevel AbsoluteWarningLevel
            {
                get
                {
                    if (_WarningLevel == null)
                    {
                        _WarningLevel = GetLevel(AlarmBusinessLogic.AlarmLevels.Warning);
                    }
                    return _WarningLevel;
                }
            }

            /// <summary>
            /// alert level
            /// </summary>
            public AbsoluteLevel AbsoluteAlertLevel
            {
                get
                {
                    if (_AlertLevel == null)
                    {
                        _AlertLevel = GetLevel(AlarmBusinessLogic.AlarmLevels.Alert);
                    }
                    return _AlertLevel;
                }
            }

            /// <summary>
            /// danger level
            /// </summary>
            public AbsoluteLevel AbsoluteDangerLevel
            {
                get
                {
                    if (_DangerLevel == null)
                    {
                        _DangerLevel = GetLevel(AlarmBusinessLogic.AlarmLevels.Danger);
                    }
                    return _DangerLevel;

                }
            }
            /// <summary>
            /// get the level from the AlarmBusinessLogic.AlarmLevels
            /// </summary>
            /// <param name="AlarmLevel"></param>
            /// <returns></returns>
            private AbsoluteLevel GetLevel(AlarmBusinessLogic.AlarmLevels AlarmLevel)
            {
                // Find returns the first matching entry, or null when none matches, so duplicate
                // IDs resolve to the earliest one in the list.
                AbsoluteLevel level = _AbsoluteLevels.Find(delegate(AbsoluteLevel Level)
                {
                    int? levelID = Level.AbsoluteAlarmLevel.LevelID;
                    // Compares the level's ID with the hash code of the requested AlarmLevels
                    // value. The HasValue check excludes entries with no ID: a null LevelID gives
                    // 0 from GetValueOrDefault, which would otherwise match a value whose hash
                    // code is 0.
                    return (levelID.GetValueOrDefault() == AlarmLevel.GetHashCode()) && levelID.HasValue;
                });
                return level;
            }
        }


    
}
