/*
 * Stores a relative humidity reading next to the base measurement's prime value and derives a dew
 * point from the two. The dew point is computed when read, using two constant sets of the same
 * formula chosen by the sign of the result, and is null whenever either reading is missing.
 */
using System;

namespace RentaZo.Measurement
{
    /// <summary>
    /// Defines measurement for HUMIDITY Types
    /// </summary>
    public class HumidityMeasurement :  MeasurementBase
    {
        
        #region Private Variables
        /// <summary>
        /// Relative humidity in percent; the dew point formula divides it by 100.
        /// </summary>
        private double? _MeasuredRelativeHumidityValue = null;
        #endregion

        #region Constructors
        public HumidityMeasurement()
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Dew Point measurement generated after receiving
        /// temperature, and relative humidity readings
        /// </summary>
        public double? DewPointValue
        {
            // With T the prime value used as temperature in °C and n = ln(RH/100) + x·T/(λ+T), the
            // dew point is λ·n/(x − n). It is first computed with λ = 272.62, x = 22.46; if that
            // result is 0 or more, it is recomputed with 243.12 and 17.62 and clamped at 0.
            // Example: T = 20, RH = 50 gives about 10.6 from the first set, then about 9.3 from
            // the second.
            get
            {
                double? returnValue = null;
                double alpha, beta, lambda, variablex, variabley, variablen;
                if (MeasuredPrimeValue != null && MeasuredRelativeHumidityValue != null)
                {
                    alpha = 243.12;
                    beta = 17.62;
                    lambda = 272.62;
                    variablex = 22.46;

                    try
                    {
                        // Math.Log does not throw, so an RH of 0 gives a negative infinite log,
                        // and the property returns NaN rather than null.
                        variablen = Math.Log(((double)MeasuredRelativeHumidityValue/100)) + ((variablex * (double)MeasuredPrimeValue)/(lambda + (double)MeasuredPrimeValue));
                        variabley = variablex - Math.Log(((double)MeasuredRelativeHumidityValue / 100)) - (variablex * (double)MeasuredPrimeValue) / ((lambda + (double)MeasuredPrimeValue));
                        returnValue = (lambda * variablen) / (variabley);
                        if (returnValue >= 0)        //At or above 0 °C use the formula over water
                        {
                            variablen = Math.Log(((double)MeasuredRelativeHumidityValue / 100)) + ( beta* (double)MeasuredPrimeValue)/(alpha + (double)MeasuredPrimeValue);
                            variabley = beta - Math.Log(((double)MeasuredRelativeHumidityValue / 100)) - (beta * (double)MeasuredPrimeValue) / ((alpha + (double)MeasuredPrimeValue));
                            returnValue = (alpha * variablen) / (variabley);
                            // A second-set result below 0 can only follow a first-set result of 0
                            // or more, so it returns 0 instead of a negative value.
                            if (returnValue < 0)        //Clamp to 0 °C
                            {
                                returnValue = 0;
                            }
                        }
                    }
                    catch (Exception)
                    { 
                        returnValue = null; 
                    }
                }
                else
                {
                    returnValue = null;
                }

                return returnValue; 
            }
        }


        public double? MeasuredRelativeHumidityValue
        {
            get { return _MeasuredRelativeHumidityValue; }
            set { _MeasuredRelativeHumidityValue = value; }
        }
        #endregion

        public override string ToString()
        {
            string answer = string.Empty;

            answer = base.ToString();

            // Adds the humidity line only when a reading exists, after whatever base.ToString
            // produces.
            if( MeasuredRelativeHumidityValue != null )
                answer = answer + " Secondary Reading - " + MeasuredRelativeHumidityValue.ToString() + "\n";

            return answer;
        }
    }
}
