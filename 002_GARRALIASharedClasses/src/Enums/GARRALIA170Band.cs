/*
 * Bands get implicit values from 0 in declaration order, so BandInternal38k4Hz is 0, Band0kHz is
 * 2, Band200kHz is 22 and BanddBA is 26; inserting or reordering members shifts every later value.
 */
namespace GARRALIA.SharedClasses.Enums
{
    public enum GARRALIA170Band
    {
        BandInternal38k4Hz,
        BandExternal38k4Hz,
        Band0kHz,
        Band10kHz,
        Band20kHz,
        Band30kHz,
        Band40kHz,
        Band50kHz,
        Band60kHz,
        Band70kHz,
        Band80kHz,
        Band90kHz,
        Band100kHz,
        Band110kHz,
        Band120kHz,
        Band130kHz,
        Band140kHz,
        Band150kHz,
        Band160kHz,
        Band170kHz,
        Band180kHz,
        Band190kHz,
        Band200kHz,
        BandContactSensor0kHzSlowMec,
        BandContactSensor0kHzMec,
        BandContactSensor38k4Hz,
        BanddBA
    }
}
