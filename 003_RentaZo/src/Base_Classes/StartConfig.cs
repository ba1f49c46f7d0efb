/*
 * Holds two startup settings, an optional culture number and a user name, as plain get/set
 * properties with no checks.
 */
namespace RentaZo.Base_Classes
{
	/// <summary>
	/// Startup settings: culture and user name.
	/// </summary>
	public class StartConfig
    {
        #region Members


        #region CultureID
        /// <summary>
        /// Null means no culture has been chosen yet; the user name below starts as an empty string
        /// rather than null.
        /// </summary>
        private int? _CultureID = null;
        public int? CultureID
        {
            get { return _CultureID; }
            set { _CultureID = value; }
        }
        #endregion
        #region UserName
        private string _UserName = string.Empty;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        #endregion
        #endregion Members
    }
}
