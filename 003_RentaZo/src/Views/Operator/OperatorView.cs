/*
 * Data holder for an operator: an optional ID, a name that starts empty, and an active flag.
 */
namespace RentaZo.Views.Operator
{
    public class OperatorView
    {
        //Attributes
        int? _OperatorID = null;
        string _OperatorName = string.Empty;
        /// <summary>
        /// New instances count as active until this is set to false.
        /// </summary>
        bool _OperatorActive = true;

        //Constructor
        public OperatorView()
        {

        }

        #region Public Properties
        public int? OperatorID
        {
            get { return this._OperatorID; }
            set { this._OperatorID = value; }
        }

        public string OperatorName
        {
            get { return this._OperatorName; }
            set { this._OperatorName = value; }
        }

        public bool OperatorActive
        {
            get { return this._OperatorActive; }
            set { this._OperatorActive = value; }
        }
        #endregion
    }
}
