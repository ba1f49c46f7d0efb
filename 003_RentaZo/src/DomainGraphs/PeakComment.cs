using System;

namespace RentaZo.DomainGraphs
{
    /// <summary>
    /// Every nullable member starts as null, meaning not yet set. The peak point and the comment's
    /// position are stored separately, so the text can sit away from the peak it marks.
    /// </summary>
    public class PeakComment
    {
        #region Properties and Members

        /// <summary>
        /// Starts as null, not as an empty string.
        /// </summary>
        private String _CommentText;

        /// <summary>
        /// Id of the peakcomment
        /// </summary>
        public int? PeakCommentID
        {
            get { return _PeakCommentID; }
            set { _PeakCommentID = value; }
        } private int? _PeakCommentID = null;

        /// <summary>
        /// ID of the Wave on which the peakcomment is attached
        /// </summary>
        public int? WaveID
        {
            get { return _WaveID; }
            set { _WaveID = value; }
        } private int? _WaveID = null;

        /// <summary>
        /// X Cordinate of the Peak of the FFT graph
        /// </summary>
        public double? PeakXCordinate
        {
            get { return _PeakXCordinate; }
            set { _PeakXCordinate = value; }
        } private double? _PeakXCordinate = null;

        /// <summary>
        /// Y Cordinate of the Peak of the FFT graph
        /// </summary>
        public double? PeakYCordinate
        {
            get { return _PeakYCordinate; }
            set { _PeakYCordinate = value; }
        } private double? _PeakYCordinate = null;

        /// <summary>
        /// X Cordinate of the peakcomment in the FFT graph
        /// </summary>
        public double? CommentXCordinate
        {
            get { return _CommentXCordinate; }
            set { _CommentXCordinate = value; }
        } private double? _CommentXCordinate = null;

        /// <summary>
        /// Y Cordinate of the peakcotmment in the FFT graph
        /// </summary>
        public double? CommentYCordinate
        {
            get { return _CommentYCordinate; }
            set { _CommentYCordinate = value; }
        } private double? _CommentYCordinate = null;

        /// <summary>
        /// Comment Text of the peakcomment
        /// </summary>
        public String CommentText
        {
            get { return _CommentText; }
            set { _CommentText = value; }
        }

        /// <summary>
        /// Special FFT Function ID that the Peak Comment is attached to. This Member is set to null by default.
        /// </summary>
        public int? SpecialFFTFunction
        {
            // Null unless assigned. It is independent of WaveID and the coordinates.
            get { return _SpecialFFTFunction; }
            set { _SpecialFFTFunction = value; }
        } private int? _SpecialFFTFunction = null;
        #endregion
    }
}
