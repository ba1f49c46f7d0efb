/*
 * Fixed calibration tolerances, and the VGND bounds that VerificationDataCollection.IsConform
 * compares a measured VGND_0db value against.
 */
namespace GARRALIA.SharedClasses
{
    public static class CalibrationTresholds
    {
        public const float TOLERANCE = 0.5f;
        public const float TOLERANCE_10DB = 1.5f;
        public const float TOLERANCE_AUDIO = 1.0f;
        public const float TOLERANCE_AUDIO_10DB = 1.5f;
        public const float VGND_MIN = 30f;
        public const float VGND_MAX = 45f;
    }
}
