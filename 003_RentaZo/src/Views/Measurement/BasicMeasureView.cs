namespace RentaZo.Views.Measurement
{
    /// <summary>
    /// Grid row of a basic (single value) measurement. The prime value is display text, already
    /// converted to the display unit and rounded by MeasurementBusinessLogic.
    /// </summary>
    public class BasicMeasureView : BasicMeasureViewBase
    {
        private string _MeasuredPrimeValue = string.Empty;

        public BasicMeasureView()
        {
        }

        public string MeasuredPrimeValue
        {
            get { return _MeasuredPrimeValue; }
            set { _MeasuredPrimeValue = value; }
        }
    }
}
