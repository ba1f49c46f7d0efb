/*
 * Measurement view that adds a single nullable measured value, null until set, so a missing
 * reading stays distinct from zero.
 */
using RentaZo.Event;

namespace RentaZo.Views.Measurement
{
    public class TempMeasureView_Delete : BasicMeasureViewBase
    {
        private double? _MeasuredValue = null;

        public double? MeasuredValue
        {
            get { return _MeasuredValue; }
            set { _MeasuredValue = value; }
        }
    }
}
