/*
 * Data holder for an alarm reference: an optional ID, a category path and a reference value. Both
 * strings start empty rather than null.
 */
namespace RentaZo.Views.Alarm
{
    public class AlarmReferenceView
    {
        //Attributes
        int? _ReferenceID = null;
        string _CategoryPath = string.Empty;
        string _ReferenceValue = string.Empty;

        //Constructor
        public AlarmReferenceView()
        {

        }

        #region Public Properties
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public int? ReferenceID
        {
            get { return this._ReferenceID; }
            set { this._ReferenceID = value; }
        }

        public string CategoryPath
        {
            get { return this._CategoryPath; }
            set { this._CategoryPath = value; }
        }

        public string ReferenceValue
        {
            get { return this._ReferenceValue; }
            set { this._ReferenceValue = value; }
        }
        #endregion
    }
}
