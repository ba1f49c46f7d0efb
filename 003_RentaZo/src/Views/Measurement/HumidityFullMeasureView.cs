/*
 * Extends the basic measurement view with dew point and measured relative humidity values. Both
 * are held as strings exactly as given, with no parsing or conversion.
 */
using System;

namespace RentaZo.Views.Measurement
{
    public class HumidityFullMeasureView:BasicMeasureView
    {
        private String _DewPointValue;
        private String _MeasuredRelativeHumidityValue;


        // Constructor
        public HumidityFullMeasureView()
            : base()
        {
        }

        public String DewPointValue
        {
            get { return _DewPointValue; }
            set { _DewPointValue = value; }
        }

        public String MeasuredRelativeHumidityValue
        {
            get { return _MeasuredRelativeHumidityValue; }
            set { _MeasuredRelativeHumidityValue = value; }
        }
    }
}
