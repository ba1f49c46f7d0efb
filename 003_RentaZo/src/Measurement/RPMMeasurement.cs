/*
 * Measurement type for revolution readings; it adds no fields and its ToString returns the base
 * text unchanged.
 */
namespace RentaZo.Measurement
{
    /// <summary>
    /// Defines measurement for RPM Rev Types
    /// </summary>
    public class RPMMeasurement : MeasurementBase
    {
        #region Constructors
        public RPMMeasurement()
        {
            
        }
        #endregion //Constructors

        public override string ToString()
        {
            string answer = string.Empty;

            answer = base.ToString();

            return answer;
        }
    }
}
