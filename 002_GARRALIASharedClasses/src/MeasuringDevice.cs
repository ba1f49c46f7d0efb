namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// A measuring instrument (multimeter or sinus tester, see MeasuringDeviceType) used during a functional test.
    /// </summary>
    public class MeasuringDevice
    {
    }
}
