/*
 * Holds the display values for one alarm level row, namely ID, level name, icon, threshold text
 * and validity text, each behind a plain get/set property with no checks.
 */
using System.Drawing;

namespace RentaZo.Views.Alarm
{
    public class AlarmAbsoluteView
    {
        private Image _LevelIcon;
        private string _ThValue;

        public int? AbosuluteID
        {
            get { return _AbosuluteID; }
            set { _AbosuluteID = value; }
        }

        public string LevelName
        {
            get { return _LevelName; }
            set { _LevelName = value; }
        }

        public Image LevelIcon
        {
            get { return _LevelIcon; }
            set { _LevelIcon = value; }
        }

        public string ThValue
        {
            get { return _ThValue; }
            set { _ThValue = value; }
        }

        public string ValidOn
        {
            get { return _ValidOn; }
            set { _ValidOn = value; }
        }

        #region Internal Variables

        /// <summary>
        /// Defaults when a value is never set: the ID is null and the name and validity text are
        /// empty strings, while LevelIcon and ThValue stay null.
        /// </summary>
        private int? _AbosuluteID = null;
        private string _LevelName = string.Empty;
        private string _ValidOn = string.Empty;

        #endregion

    }
}
