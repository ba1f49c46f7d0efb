using System.Collections.Generic;

namespace RentaZo.Views.Measurement
{
    /// <summary>
    /// One row of the measurement grid: a measurement category with its full path, and the
    /// measurements of that category in the list that matches its sensor group. The property
    /// names are the band keys of the grid. Lists of the other groups stay empty.
    /// </summary>
    public class MeasurementView
    {
        /// <summary>
        /// Starts null. The name below holds the category's full path as text.
        /// </summary>
        private int? _CategoryID = null;
        public int? CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        private string _CategoryName = string.Empty;
        public string CategoryName
        {
            get { return _CategoryName; }
            set { _CategoryName = value; }
        }

        /// <summary>
        /// Every list starts empty, and only the one that matches the category's sensor group gets
        /// items. The others bind as empty bands. Each property name is its band key, so renaming
        /// one, even this humidity list with its Basic prefix, changes the key.
        /// </summary>
        private List<HumidityFullMeasureView> _BasicFullHumidityViewList = new List<HumidityFullMeasureView>();
        public List<HumidityFullMeasureView> BasicFullHumidityViewList
        {
            get { return _BasicFullHumidityViewList; }
            set { _BasicFullHumidityViewList = value; }
        }

        /// <summary>
        /// Ultrasound and acoustic rows share this one list, because both use BasicFullMeasureView.
        /// </summary>
        private List<BasicFullMeasureView> _BasicFullMeasureViewList = new List<BasicFullMeasureView>();
        public List<BasicFullMeasureView> BasicFullMeasureViewList
        {
            get { return _BasicFullMeasureViewList; }
            set { _BasicFullMeasureViewList = value; }
        }

        private List<ExtMeasureView> _ExtMeasureViewList = new List<ExtMeasureView>();
        public List<ExtMeasureView> ExtMeasureViewList
        {
            get { return _ExtMeasureViewList; }
            set { _ExtMeasureViewList = value; }
        }

        /// <summary>
        /// Accelerometer rows use two lists: basic measurements go here, and wave-file recordings
        /// go in AcceleroDynamicMeasureViewList.
        /// </summary>
        private List<AcceleroStaticFullMeasureView> _BasicFullAcceleroViewList = new List<AcceleroStaticFullMeasureView>();
        public List<AcceleroStaticFullMeasureView> BasicFullAcceleroViewList
        {
            get { return _BasicFullAcceleroViewList; }
            set { _BasicFullAcceleroViewList = value; }
        }

        private List<AcceleroDynamicMeasureView> _AcceleroDynamicMeasureViewList = new List<AcceleroDynamicMeasureView>();
        public List<AcceleroDynamicMeasureView> AcceleroDynamicMeasureViewList
        {
            get { return _AcceleroDynamicMeasureViewList; }
            set { _AcceleroDynamicMeasureViewList = value; }
        }

        private List<RPMFullMeasureView> _RPMFullViewList = new List<RPMFullMeasureView>();
        public List<RPMFullMeasureView> RPMFullViewList
        {
            get { return _RPMFullViewList; }
            set { _RPMFullViewList = value; }
        }

        private List<MFLFullMeasureView> _MFLFullViewList = new List<MFLFullMeasureView>();
        public List<MFLFullMeasureView> MFLFullViewList
        {
            get { return _MFLFullViewList; }
            set { _MFLFullViewList = value; }
        }

        private List<TemperatureFullMeasureView> _TemperatureFullViewList = new List<TemperatureFullMeasureView>();
        public List<TemperatureFullMeasureView> TemperatureFullViewList
        {
            get { return _TemperatureFullViewList; }
            set { _TemperatureFullViewList = value; }
        }
    }
}
