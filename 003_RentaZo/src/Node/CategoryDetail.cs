/*
 * Holds one category's measurement settings: an interval count with its unit, the sensor, and a
 * set of optional numeric acquisition values. Nullable fields let an unset value be told apart
 * from zero. frmMissedMeasure reads IntervelType, CategoryIntervel and CategorySensor.SensorName
 * to decide when a node is overdue and to label it.
 */
using System;
using RentaZo.Sensor;

namespace RentaZo.Node
{
    public class CategoryDetail
    {
        #region Private Data Member

        private Nullable<Int32> _DetailID = null;

        private Nullable<Int32> _CategoryID = null;

        /// <summary>
        /// Number of interval units between measurements. It is combined with IntervelType to
        /// compute the next due date.
        /// </summary>
        private Nullable<Int32> _CategoryIntervel = null;

        /// <summary>
        /// Unit for CategoryIntervel. The constructor sets None, which matches no case in the
        /// due-date switch and leaves the due date at DateTime.MinValue.
        /// </summary>
        private NodeBusinessLogic.CategoryIntervels _IntervelType;

        private Sensor.Sensor _CategorySensor;

        /// <summary>
        /// These optional values start as null and are only stored and returned here. Nothing in
        /// this class checks their ranges.
        /// </summary>
        private Nullable<double> _emissivity = null;

        private Nullable<int> _filter_mk1 = null;

        private Nullable<int> _mixer_mk1 = null;

        private Nullable<int> _filter_mk2 = null;

        private Nullable<int> _mixer_mk2 = null;
        private Nullable<int> _recordtime = null;

        private Nullable<int> _samplerate = null;        

        #endregion Private Data Member

        #region Constructor

        /// <summary>
        /// A new detail has no interval unit until IntervelType is assigned.
        /// </summary>
        public CategoryDetail()
        {
            this._IntervelType = NodeBusinessLogic.CategoryIntervels.None;
        }
        #endregion Constructor

        #region Public Peoperties

        public Nullable<Int32> DetailID
        {
            get { return this._DetailID; }
            set { this._DetailID = value; }
        }

        public Nullable<Int32> CategoryID
        {
            get { return this._CategoryID; }
            set { this._CategoryID = value; }
        }

        public Nullable<Int32> CategoryIntervel
        {
            get { return this._CategoryIntervel; }
            set { this._CategoryIntervel = value; }
        }

        public NodeBusinessLogic.CategoryIntervels IntervelType
        {
            get { return this._IntervelType; }
            set { this._IntervelType = value; }
        }

        /// <summary>
        /// Null on a new instance, because no sensor is created here.
        /// </summary>
        public RentaZo.Sensor.Sensor CategorySensor
        {
            get { return this._CategorySensor; }
            set { this._CategorySensor = value; }
        }

        public Nullable<double> Emissivity
        {
            get { return this._emissivity; }
            set { this._emissivity = value; }
        }


        public Nullable<int> Filter_mk1
        {
            get { return this._filter_mk1; }
            set { this._filter_mk1 = value; }
        }

        public Nullable<int> Mixer_mk1
        {
            get { return this._mixer_mk1; }
            set { this._mixer_mk1 = value; }
        }

        public Nullable<int> Filter_mk2
        {
            get { return this._filter_mk2; }
            set { this._filter_mk2 = value; }
        }

        public Nullable<int> Mixer_mk2
        {
            get { return this._mixer_mk2; }
            set { this._mixer_mk2 = value; }
        }

        public Nullable<int> Recordtime
        {
            get { return this._recordtime; }
            set { this._recordtime = value; }
        }

        public Nullable<int> Samplerate
        {
            get { return this._samplerate; }
            set { this._samplerate = value; }
        }

        #endregion Public Peoperties
    }
}
