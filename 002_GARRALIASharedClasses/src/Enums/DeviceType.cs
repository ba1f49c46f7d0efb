/*
 * Device models; Enum.Parse maps extranet device type code text onto these member names.
 */
namespace GARRALIA.SharedClasses.Enums
{
    public enum DeviceType
    {
        GARRALIA270,
        BLOK,
        GARRALIA200,
        KMUS,
        GARRALIA270MK2,
        BLOKMK2,
        GARRALIA200MK2,
        KMUSMK2,
        Undefined
    }
}
