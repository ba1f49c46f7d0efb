/*
 * Holds one verification measurement on an input channel: the signal level and band fed in, and
 * the output read at each dB setting, kept in a dictionary keyed by dB. The m_output…dB properties
 * are shortcuts for keys 0 to 90 in steps of 10 and return 0 for a missing key. IsConform picks
 * the output at the setting that matches the input level and checks it against the input level
 * plus or minus a tolerance.
 */
using System;
using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    public class VerificationData
    {
        /// <summary>
        /// Most state is public fields with m_ names; only m_outputValues is private and is reached
        /// through SetOutputValue, OutputValues and the m_output…dB properties.
        /// </summary>
        public int m_id;
        public int m_sessionId;
        public int m_inputChannel;
        public int m_type;
        public bool m_finalVerification;
		public bool m_standardBand;
        public float m_inputLevel;
        public float m_inputFreqDown;
        public float m_inputFreqTop;
        public float m_temperature;
        public bool m_active;
        public DateTime m_timestamp;
        private Dictionary<int, float> m_outputValues = new Dictionary<int, float>();
        public int m_retry;

        /// <summary>
        /// Only the final-verification flag is set here; every other field keeps its default until
        /// assigned.
        /// </summary>
        public VerificationData(bool _finalVerification)
        {
            m_finalVerification = _finalVerification;
        }
        /// <summary>
        /// Adds the key or overwrites it, so setting the same dB twice keeps the last value instead
        /// of throwing.
        /// </summary>
        public void SetOutputValue(int _key, float _value)
        {
            if (m_outputValues.ContainsKey(_key))
                m_outputValues[_key] = _value;
            else
                m_outputValues.Add(_key, _value);
        }

        public Dictionary<int, float> OutputValues
        {
            get { return m_outputValues; }
            set { m_outputValues = value; }
        }

        /// <summary>
        /// Returns 0 when key 0 was never set, the same as a measured 0; the other nine properties
        /// follow this pattern with their own key.
        /// </summary>
        public float m_output0dB
        {
            get
            {
                int key = 0;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(0, value); }
        }

        public float m_output10dB
        {
            get
            {
                int key = 10;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(10, value); }
        }


        public float m_output20dB
        {
            get
            {
                int key = 20;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(20, value); }
        }

        public float m_output30dB
        {
            get
            {
                int key = 30;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(30, value); }
        }

        public float m_output40dB
        {
            get
            {
                int key = 40;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(40, value); }
        }


        public float m_output50dB
        {
            get
            {
                int key = 50;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(50, value); }
        }

        public float m_output60dB
        {
            get
            {
                int key = 60;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(60, value); }
        }

        public float m_output70dB
        {
            get
            {
                int key = 70;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(70, value); }
        }

        public float m_output80dB
        {
            get
            {
                int key = 80;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(80, value); }
        }

        public float m_output90dB
        {
            get
            {
                int key = 90;

                if (m_outputValues.ContainsKey(key))
                    return m_outputValues[key];
                else
                    return 0;
            }
            set { SetOutputValue(90, value); }
        }

        private string m_ConformValidationError;

        public string ConformValidationError
        {
            get { return m_ConformValidationError; }
            set { m_ConformValidationError = value; }
        }
        public int p_retry
        {
            get { return m_retry; }
            set { m_retry = value; }
        }

        /// <summary>
        /// The input level is truncated before subtracting, so 70.6 gives 100 - 70 = 30.
        /// </summary>
        public int OptimateAmp
        {
            get
            {
                return 100 - (int)m_inputLevel;
            }
        }
        /// <summary>
        /// Maps input level L to the output at key 100 - L; for example, L 70 reads m_output30dB.
        /// Levels that are not a multiple of 10 between 10 and 100, such as 75 or 0, give 0. The
        /// leading zeros are ordinary decimal literals, so 090 is 90.
        /// </summary>
        public float OutputAtOptimateAmp
        {

            get
            {
                switch ((int)m_inputLevel)
                {
                    case 100: return m_output0dB;
                    case 090: return m_output10dB;
                    case 080: return m_output20dB;
                    case 070: return m_output30dB;
                    case 060: return m_output40dB;
                    case 050: return m_output50dB;
                    case 040: return m_output60dB;
                    case 030: return m_output70dB;
                    case 020: return m_output80dB;
                    case 010: return m_output90dB;
                    default: return 0;
                }
            }
        }
        /// <summary>
        /// The accepted window is inputLevel ± tolerance and is checked only for a positive level.
        /// Example: level 70 with tolerance 2 gives 68-72, so an output of 71.5 conforms and 73
        /// does not. A level such as 75 has no matching output, reads 0 and fails.
        /// </summary>
        public bool IsConform(float _tolerance)
        {
            bool conform = true;

            float outputAtOptimateAmp = OutputAtOptimateAmp;
            float minAccepted = m_inputLevel - _tolerance;
            float maxAccepted = m_inputLevel + _tolerance;

            if (m_inputLevel > 0 && (outputAtOptimateAmp < minAccepted || outputAtOptimateAmp > maxAccepted))
            {
                // The error text is set only on failure and never cleared, so a message from an
                // earlier failing call remains after a later pass.
                conform = false;
                ConformValidationError = String.Format("Measured value of {0} on channel {1} for signal {2} is outside the accepted range ({3}-{4}).", outputAtOptimateAmp, m_inputChannel, m_inputLevel, minAccepted, maxAccepted);
            }

            return conform;
        }

    }
}
