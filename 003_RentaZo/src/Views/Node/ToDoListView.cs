/*
 * Holds one to-do list row: a nullable category ID plus text for the category path and the last
 * and next dates, which are kept as strings rather than date values.
 */
namespace RentaZo.Views.Node
{
    public class ToDoListView
    {

        public int? CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        public string CategoryPath
        {
            get { return _CategoryPath; }
            set { _CategoryPath = value; }
        }

        public string LastDate
        {
            get { return _LastDate; }
            set { _LastDate = value; }
        }

        public string NextDate
        {
            get { return _NextDate; }
            set { _NextDate = value; }
        }
        #region Internal Variables

        /// <summary>
        /// The text fields start as empty strings, so they are null only if a caller sets them to
        /// null.
        /// </summary>
        private int? _CategoryID = null;
        private string _CategoryPath = string.Empty;
        private string _LastDate = string.Empty;
        private string _NextDate = string.Empty;

        #endregion

    }
}
