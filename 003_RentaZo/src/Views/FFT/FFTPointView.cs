/*
 * Holds three nullable integers for one FFT point: ID, number and point lines, each with a plain
 * get/set property.
 */
namespace RentaZo.Views.FFT
{
    public class FFTPointView
    {
        public int? PointID
        {
            get { return _PointID; }
            set { _PointID = value; }
        }

        public int? PointNumber
        {
            get { return _PointNumber; }
            set { _PointNumber = value; }
        }

         public int? PointLines
        {
            get { return _PointLines; }
            set { _PointLines = value; }
        }


         #region Internal Variables

         /// <summary>
         /// All three start null, which stands for not yet assigned.
         /// </summary>
         private int? _PointID = null;
         private int? _PointNumber = null;
         private int? _PointLines = null;

         #endregion

    }
}
