using System.Collections.Generic;

namespace RentaZo.Filters
{
    /// <summary>
    /// The output-band filters a measurement point can use, by the filter order stored in
    /// tbl_mast_categorydetail and mes_filter: 30 heterodyned and 150 raw ultrasound, 170 and 180
    /// the two vibration bands (the defaults NodeDataAccess sets per sensor, with their minimum
    /// sample rates 8K, 128K, 8K and 32K).
    /// </summary>
    class FilterBusinessLogic
    {
        static readonly List<Filter> _UltrasoundHeterodynedFilters = new List<Filter>
        {
            new Filter(30, 8, "US-Ht", "Heterodyned")
        };

        static readonly List<Filter> _UltrasoundRawFilters = new List<Filter>
        {
            new Filter(150, 128, "US-Rw", "Raw")
        };

        /// <summary>
        /// Index 0 and 1 match the two soft IDs of an accelerometer (0x0C01 and 0x0C02), which
        /// frmCategory picks by the selected index.
        /// </summary>
        static readonly List<Filter> _VibrationFilters = new List<Filter>
        {
            new Filter(170, 8, "VIB-1K", "10 Hz - 1 kHz"),
            new Filter(180, 32, "VIB-10K", "10 Hz - 10 kHz")
        };

        /// <summary>
        /// The ultrasound filters: heterodyned when Heterodyned is true, otherwise raw.
        /// </summary>
        public List<Filter> GetFilterListUltrasound(bool Heterodyned)
        {
            return new List<Filter>(Heterodyned ? _UltrasoundHeterodynedFilters : _UltrasoundRawFilters);
        }

        public List<Filter> GetFilterListVibration()
        {
            return new List<Filter>(_VibrationFilters);
        }

        /// <summary>
        /// The name of the filter with this order; an order no filter has is shown as the number.
        /// </summary>
        public static string GetFilterDisplayValue(int FilterOrder)
        {
            foreach (List<Filter> list in new List<Filter>[] { _UltrasoundHeterodynedFilters, _UltrasoundRawFilters, _VibrationFilters })
            {
                Filter filter = list.Find(f => f.p_FilterOrder == FilterOrder);
                if (filter != null)
                    return filter.p_FilterName;
            }
            return FilterOrder.ToString();
        }
    }
}
