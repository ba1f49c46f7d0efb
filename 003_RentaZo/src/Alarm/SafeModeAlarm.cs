/*
 * Holds one safe-mode alarm range: a nullable ID, nullable lower and upper limits, and flags
 * saying whether each limit belongs to the range itself. Every value is kept in a private backing
 * field and set or read only through its property.
 */
using System;

namespace RentaZo.Alarm
{
    public class SafeModeAlarm
    {
        /// <summary>
        /// All three nullable fields start as null, so an unset ID or limit reads as null rather
        /// than zero.
        /// </summary>
        private Nullable<int> _SafeModeID = null;

        public Nullable<int> SafeModeID
        {
            get { return _SafeModeID; }
            set { _SafeModeID = value; }
        }

        private Nullable<Double> _LowerLimit = null;

        public Nullable<Double> LowerLimit
        {
            get { return _LowerLimit; }
            set { _LowerLimit = value; }
        }

        private Nullable<Double> _UpperLimit = null;

        public Nullable<Double> UpperLimit
        {
            get { return _UpperLimit; }
            set { _UpperLimit = value; }
        }

        /// <summary>
        /// Both include flags default to false until a caller sets them.
        /// </summary>
        bool _IncludeLowerLimit;
        public bool IncludeLowerLimit
        {
            get { return _IncludeLowerLimit; }
            set { _IncludeLowerLimit = value;}
        }

        bool _IncludeUpperLimit;
        public bool IncludeUpperLimit
        {
            get { return _IncludeUpperLimit; }
            set { _IncludeUpperLimit = value; }
        }

        /// <summary>
        /// Reads the same backing field as LowerLimit, so it returns the stored value unchanged,
        /// null included, whatever IncludeLowerLimit holds.
        /// </summary>
        public Nullable<double> RealLowerLimt
        {
            get
            {
                if (this._IncludeLowerLimit)
                {
                    return this._LowerLimit;
                }
                else
                {
                    return this._LowerLimit;
                }
            }
        }

        /// <summary>
        /// Reads the same backing field as UpperLimit and returns it unchanged, null included.
        /// </summary>
        public Nullable<double> RealUpperLimit
        {
            get
            {
                if (this._IncludeUpperLimit)
                {
                    return this._UpperLimit;
                }
                else
                {
                    return this._UpperLimit;
                }
            }
        }
    }
}
