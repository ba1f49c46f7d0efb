namespace RentaZo.Views.Measurement
{
    /// <summary>
    /// Grid row of a mass-flow measurement. Declares no members of its own; the band of the
    /// measurement grid needs a type of its own.
    /// </summary>
    public class MFLFullMeasureView : BasicMeasureView
    {
        public MFLFullMeasureView()
            : base()
        {
        }
    }
}
