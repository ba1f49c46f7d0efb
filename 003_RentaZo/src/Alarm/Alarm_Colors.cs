/*
 * Holds the data for an alarm level. Each AlarmLevel pairs an optional ID and a name with an
 * AlarmColor, which carries its own ID, a color name and an icon. A drawing color is derived from
 * the color name whenever it is read.
 */
namespace RentaZo.Alarm
{
    public class AlarmLevel
    {
        int? _LevelID = null;
        string _LevelName = string.Empty;
        /// <summary>
        /// Starts null, so LevelColor returns null until an AlarmColor is assigned.
        /// </summary>
        AlarmColor _LevelColor;

        public AlarmLevel()
        {

        }

        public int? LevelID
        {
            get { return this._LevelID; }
            set { this._LevelID = value; }
        }

        public string LevelName
        {
            get { return this._LevelName; }
            set { this._LevelName = value; }
        }

        public AlarmColor LevelColor
        {
            get { return this._LevelColor; }
            set { this._LevelColor = value; }
        }
    }

    public class AlarmColor
    {
        int? _ColorID = null;
        string _ColorName = string.Empty;
        SystemImage.SysImage _ColorIcon;

        #region Public Properties
        public int? ColorID
        {
            get { return this._ColorID; }
            set { this._ColorID = value; }
        }

        public string ColorName
        {
            get { return this._ColorName; }
            set { this._ColorName = value; }
        }

        public SystemImage.SysImage ColorIcon
        {
            get { return this._ColorIcon; }
            set { this._ColorIcon = value; }
        }
        #endregion

        /// <summary>
        /// Read-only and rebuilt on every read from ColorName through Color.FromName. A name that
        /// is not a predefined color, including the empty default, gives a Color whose ARGB value
        /// is 0 rather than an exception.
        /// </summary>
        public System.Drawing.Color LevelColor
        {
            get { return System.Drawing.Color.FromName(this._ColorName); }
        }
    }
}
