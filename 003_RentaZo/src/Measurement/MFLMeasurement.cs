/*
 * Measurement type deriving from MeasurementBase that adds no members. Its ToString returns the
 * base text unchanged.
 */
namespace RentaZo.Measurement
{
    public class MFLMeasurement: MeasurementBase
    {
        public MFLMeasurement()
        {

        }

        public override string ToString()
        {
            string returnValue = string.Empty;
            returnValue = base.ToString();
            return returnValue;
        }

    }
}
