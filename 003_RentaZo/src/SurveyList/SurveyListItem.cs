using System;

namespace RentaZo.SurveyList
{
    /// <summary>
    /// This class is the base object to contain a survey list item
    /// </summary>
    public class SurveyListItem
    {
        #region public attributes


        /// <summary>
        /// Retrieves or sets the surveylistitem id database value
        /// <remarks>Value is retrieved and set from the database.</remarks>
        /// </summary>
        public int? SurveyListItemID
        {
            get
            {
                return _SurverListItemID;
            }
            set
            {
                _SurverListItemID = value;
            }
        }

        /// <summary>
        /// Retrieves or sets the survey list id database value
        /// <remarks>Value is retrieved and set from the database.</remarks>
        /// </summary>
        public int? SureveyListID
        {
            get
            {
                return _SureveyListID;
            }
            set
            {
                _SureveyListID = value;
            }
        }

        /// <summary>
        /// Id of the tree node this item refers to; null until assigned.
        /// </summary>
        public int? TreeNodeID
        {
            get
            {
                return _TreeNodeID;
            }
            set
            {
                _TreeNodeID = value;
            }
        }

        /// <summary>
        /// PrepareFile in GARRALIA170Sync writes this name as the point name sent to the instrument.
        /// </summary>
        public string TreeNodeName
        {
            get
            {
                return _TreeNodeName;
            }
            set
            {
                _TreeNodeName = value;
            }
        }

        /// <summary>
        /// PrepareFile numbers points by their position in SurveyListItems, not by this value; null
        /// by default.
        /// </summary>
        public int? ListItemOrder
        {
            get
            {
                return _ListItemOrder;
            }
            set
            {
                _ListItemOrder = value;
            }
        }

        #endregion

        #region private attributes


        /// <summary>
        /// Attribute for the survey list item ID
        /// </summary>
        /// <remarks>Retrieved and set from the Database</remarks>
        private int? _SurverListItemID;

        /// <summary>
        /// Attribute for the survey list ID
        /// </summary>
        /// <remarks>Retrieved and set from the Database</remarks>
        private int? _SureveyListID;

       /// <summary>
       /// TreeNode ID. 
       /// </summary>
        private int? _TreeNodeID;

        /// <summary>
        /// TreeNode Name
        /// </summary>
        private string _TreeNodeName;

        /// <summary>
        /// List Item Order position (only used for those on Survey Lists)
        /// </summary>
        private int? _ListItemOrder;

        #endregion

        #region constructurs

        /// <summary>
        /// Empty constructor, assignes defaults to attributes
        /// </summary>
        public SurveyListItem()
        {
            // All ids start null and the name starts empty, never null, so an item not yet loaded
            // has no database identity.
            _SurverListItemID = (int?)null;
            _SureveyListID = (int?)null;
            _TreeNodeID = (int?)null;
            _TreeNodeName = string.Empty;
            _ListItemOrder = (int?)null;
        }

        #endregion
    }
}
