/*
 * Extends the basic measurement view with an emissivity value, kept as a string with no parsing or
 * range check.
 */
using System;

namespace RentaZo.Views.Measurement
{
    public class TemperatureFullMeasureView:BasicMeasureView
    {
        private String _Emissivity;

        public TemperatureFullMeasureView()
            : base()
        {
        }

        public String Emissivity
        {
            get { return _Emissivity; }
            set { _Emissivity = value; }
        }
    }
}
