/*
 * PCB types with explicit numbers: GARRALIA270ATEX takes 2 implicitly, BLOKATEX is 4 and BLOK 5,
 * and 3 is unassigned.
 */
namespace GARRALIA.SharedClasses.Enums
{
    public enum PcbType
    {
        GARRALIA270 = 1,
        GARRALIA270ATEX,
        BLOK = 5,
        BLOKATEX = 4,
        GARRALIA200MK2 = 6,
        GARRALIA200MK2ATEX = 7,
        GARRALIA270MK2 = 8,
        GARRALIA270MK2ATEX = 9,
        GARRALIA280 = 10,
        GARRALIA280ATEX = 11
    }
}
