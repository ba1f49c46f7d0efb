/*
 * Three environment identifiers: PROD, TEST and DEV, in that ordinal order.
 */
namespace GARRALIA.SharedClasses.Enums
{
    public enum Environment
    {
        PROD,
        TEST,
        DEV
    }
}
