/*
 * Holds the settings of one named frequency band for a measurement: its ID, lower and upper
 * frequency limits, a color and an alpha value, each exposed through a plain get/set property with
 * no checks.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RentaZo.DomainGraphs
{
    public class FrequencyBand
    {
        #region Attributes

        int? _BandID = null;
        int? _MeasurementID = null;
        string _BandName = string.Empty;
        /// <summary>
        /// The limits start as null rather than zero, so an unset limit stays distinct from a limit
        /// of zero; nothing here checks that the lower limit is below the upper one.
        /// </summary>
        double? _LowerLimit = null;
        double? _HigherLimit = null;
        Color _BandColor = Color.Transparent;
        int? _ColorAlpha = null;

        #endregion

        #region Properties

        public int? BandID
        {
            get { return _BandID; }
            set { _BandID = value; }
        }

        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        public string BandName
        {
            get { return _BandName; }
            set { _BandName = value; }
        }

        public double? LowerFrequencyLimit
        {
            get { return _LowerLimit; }
            set { _LowerLimit = value; }
        }

        public double? UpperFrequencyLimit
        {
            get { return _HigherLimit; }
            set { _HigherLimit = value; }
        }

        public Color BandColor
        {
            get { return _BandColor; }
            set { _BandColor = value; }
        }

        public int? ColorAlphaValue
        {
            get { return _ColorAlpha; }
            set { _ColorAlpha = value; }
        }

        #endregion
    }
}
