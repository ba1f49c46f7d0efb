/*
 * Data holder for a named survey list with its IDs, order and items. The properties read and write
 * their fields with no checks.
 */
using System.Collections.Generic;

namespace RentaZo.SurveyList
{
    public class SurveyList
    {
        private int?  _SurveyListID = null;
        private string _SurverListName = string.Empty;
        private int? _RootID = null;
        private int? _ListOrder = null;

        /// <summary>
        /// Starts as an empty list, so items can be added without creating one first.
        /// </summary>
        private List<SurveyListItem> _SurveyListItems = new List<SurveyListItem>();

        public SurveyList() { }

        public int? SurverListID
        {
            get { return _SurveyListID; }
            set { _SurveyListID = value; }
        }
        public string SurverListName
        {
            get { return _SurverListName; }
            set { _SurverListName = value; }
        }
        public int? RootID
        {
            get { return _RootID; }
            set { _RootID = value; }
        }
        public int? ListOrder
        {
            get { return _ListOrder; }
            set { _ListOrder = value; }
        }
        public List<SurveyListItem> SurveyListItems
        {
            get { return _SurveyListItems; }
            set { _SurveyListItems = value; }
        }

        public override string ToString()
        {
            // A null SurverListID prints as an empty string. For example, ID 5 with name A gives
            // "survey id = 5 survey name = A", while no ID gives "survey id =  survey name = A".
            return "survey id = " + SurverListID.ToString() + " survey name = " + SurverListName;
        }
    }


}
