using System;

namespace RentaZo.DomainGraphs
{
    /// <summary>
    /// One saved marker of a time-domain graph (a row of tbl_mast_cursorpossitions). Every
    /// nullable member starts as null, meaning not yet set.
    /// </summary>
    public class GraphCursor
    {
        #region Constructors

        public GraphCursor()
        {
        }

        public GraphCursor(DomainGraphBusinessLogic.CursorTypes CursorType)
        {
            _CursorType = CursorType;
        }

        #endregion

        #region Properties and Members

        /// <summary>
        /// Id of the stored cursor position (pos_id)
        /// </summary>
        public int? CursorPositionID
        {
            get { return _CursorPositionID; }
            set { _CursorPositionID = value; }
        } private int? _CursorPositionID = null;

        /// <summary>
        /// Marker the position belongs to
        /// </summary>
        public DomainGraphBusinessLogic.CursorTypes CursorType
        {
            get { return _CursorType; }
            set { _CursorType = value; }
        } private DomainGraphBusinessLogic.CursorTypes _CursorType;

        /// <summary>
        /// Measurement category node of the wave file
        /// </summary>
        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        } private int? _NodeID = null;

        /// <summary>
        /// Measurement that owns the wave file
        /// </summary>
        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        } private int? _MeasurementID = null;

        /// <summary>
        /// X position of the marker on the time axis, in seconds
        /// </summary>
        public double? CursorTimeValue
        {
            get { return _CursorTimeValue; }
            set { _CursorTimeValue = value; }
        } private double? _CursorTimeValue = null;

        /// <summary>
        /// Comment shown with the marker
        /// </summary>
        public String CursorComment
        {
            get { return _CursorComment; }
            set { _CursorComment = value; }
        } private String _CursorComment;

        #endregion
    }
}
