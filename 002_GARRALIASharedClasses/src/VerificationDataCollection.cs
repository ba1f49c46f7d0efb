/*
 * A list of VerificationData entries that judges itself conform and collects error and warning
 * text explaining the result. IsConform resets both messages, then checks entries in list order
 * with a tolerance chosen per entry by m_standardBand, stops checking entries after the first
 * failure, and finally checks VGND_0db against the CalibrationTresholds range. The messages remain
 * readable through the two properties until the next call.
 */
using System.Collections.Generic;
using GARRALIA.SharedClasses;

namespace GARRALIA.SharedClasses
{
    public class VerificationDataCollection : List<VerificationData>
    {
        private string m_ConformValidationError;
        private string m_ConformValidationWarning;

        /// <summary>
        /// Indicates if this verification data collection is considered to be "conform", ie all calibration data
        /// is within the tresholds defined by CalibrationTresholds.
        /// </summary>
        public bool IsConform(float _Tolerance, int specificChannel, float? _VGND_0db, float _Tolerance10db, float _ToleranceAudio, float _ToleranceAudio10db)
        {
            bool isConform = true;
            ConformValidationError = "";
            ConformValidationWarning = "";
            foreach (VerificationData verification in this)
            {
                // Once an entry fails, isConform stays false and later entries are skipped, so the
                // error text names only the first failing entry, while warnings from earlier
                // entries remain.
                if (isConform)
                {
                    // Special case - 10 dB levels that do not conform will get a second opinion with a higher tolerance
                    if (verification.m_inputLevel == 10)
                    {
                        // Level 10 entries first get the normal tolerance; only on failure are
                        // they retried with the wider 10 dB one.
                        isConform = verification.IsConform(verification.m_standardBand ? _Tolerance : _ToleranceAudio);
                        if (!isConform)
                        {
                            // E.g. with _Tolerance 0.5 and _Tolerance10db 1.5, a standard-band
                            // entry failing at 0.5 but passing at 1.5 counts as conform and adds a
                            // warning naming 1.5 instead of an error.
                            isConform = verification.IsConform(verification.m_standardBand ? _Tolerance10db : _ToleranceAudio10db);
                            if (!isConform)
                                ConformValidationError += verification.ConformValidationError + " ";
                            else
                                ConformValidationWarning += verification.ConformValidationError + " Verification retry OK with tolerance of " + (verification.m_standardBand ? _Tolerance10db : _ToleranceAudio10db) + "db";
                        }
                    }
                    else
                    {
                        isConform = verification.IsConform(verification.m_standardBand ? _Tolerance : _ToleranceAudio);
                        if (!isConform)
                            ConformValidationError += verification.ConformValidationError + " ";
                    }
                }
            }
            // A _VGND_0db of -1 skips the range check, and so does null, because null compares
            // unequal to -1 and false under both < and >. Otherwise a value such as 28 fails
            // against 30 to 45 and sets isConform false even when every entry passed.
            if (_VGND_0db != -1 && (_VGND_0db < CalibrationTresholds.VGND_MIN || _VGND_0db > CalibrationTresholds.VGND_MAX))
            {
                isConform = false;
                // Appends text such as "VGND_0db of 28 is outside the accepted range (30-45)."
                // after any entry errors.
                ConformValidationError += string.Format("VGND_0db of {0} is outside the accepted range ({1}-{2}).", _VGND_0db, CalibrationTresholds.VGND_MIN, CalibrationTresholds.VGND_MAX);
            }

            return isConform;
        }

        public string ConformValidationError
        {
            get { return m_ConformValidationError; }
            set { m_ConformValidationError = value; }
        }
        public string ConformValidationWarning
        {
            get { return m_ConformValidationWarning; }
            set { m_ConformValidationWarning = value; }
        }
    }

}
