/*
 * A mutable pair of int bounds; nothing checks that min is at most max.
 */
using System;

namespace GARRALIA.SharedClasses
{
    public class Range
    {
        public int min;
        public int max;
        public Range(int _min, int _max)
        {
            min = _min;
            max = _max;
        }


    }
}
