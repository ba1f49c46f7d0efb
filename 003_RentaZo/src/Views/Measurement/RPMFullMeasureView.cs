/*
 * Adds no members; it only gives RPM readings their own view type.
 */
namespace RentaZo.Views.Measurement
{
    public class RPMFullMeasureView:BasicMeasureView
    {
        public RPMFullMeasureView()
            : base()
        {
        }
    }
}
