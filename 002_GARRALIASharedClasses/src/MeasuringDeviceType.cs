/*
 * Measuring device kinds with explicit values: Sinutest 0, Multimeter 1.
 */
namespace GARRALIA.SharedClasses
{
    public enum MeasuringDeviceType
    {
        Sinutest = 0,
        Multimeter = 1
    }
}
