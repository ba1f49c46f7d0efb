/*
 * Plain data holders for frequency bands. FreqBands is a named band with double bounds and a fill
 * color. ExtendedPoints ties a date, a time, a rank and IDs to a list of ExtendedBands, each
 * holding float bounds, separate RGB parts and a power value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace RentaZo.FFT
{
    class FreqBands
    {
        public String BandName = String.Empty;
        public double LowLevel = 0;
        public double HighLevel = 0;
        public Color FillColor;
    }

    public class ExtendedPoints
    {
        public DateTime dtDate;
        public Single dtTime;
        public int iRank;
        public int iMesID;
        public int iNodeID;
        /// <summary>
        /// Starts as an empty list, never null, so bands can be added at once.
        /// </summary>
        public List<ExtendedBands> Bands = new List<ExtendedBands>();
    }

    public class ExtendedBands
    {
        public String BandName = String.Empty;
        public Single LowLevel = 0;
        public Single HighLevel = 0;
        public int RColor = 0;
        public int GColor = 0;
        public int BColor = 0;
        public Single Power = 0;
    }
}
