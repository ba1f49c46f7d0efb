/*
 * Describes a tree node of type Database whose children are tree nodes. It carries an icon, a list
 * of operators and two lists of survey lists. Both constructors stamp the two node-type values, so
 * the type always follows the class. NodeDataAccess.FillNodeList switches on that type to choose
 * the cast and the view it builds. That view copies only the icon from the fields declared here.
 */
using System.Collections.Generic;
using RentaZo.SystemImage;
using RentaZo.Operator;
using RentaZo.SurveyList;
using RentaZo.Base_Classes;

namespace RentaZo.Node
{
    public class DatabaseNode : NodeBase
    {
        #region Members

        SysImage _DatabaseIcon;
        List<Operator.Operator> _Operators = new List<Operator.Operator>();
        /// <summary>
        /// The three lists start empty, so callers can add to them at once. A setter can still
        /// replace a list with any other list, null included.
        /// </summary>
        List<SurveyList.SurveyList> _GARRALIA170Surveys = new List<SurveyList.SurveyList>();
        List<SurveyList.SurveyList> _GARRALIA270Surveys = new List<SurveyList.SurveyList>();
        #endregion Members

        #region Constructors

        public DatabaseNode()
        {
            this.TreeNodeType = NodeBusinessLogic.TreeNodeTypes.Database;
            this.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
        }

        /// <summary>
        /// Base fields are copied by NodeBase(node) first. Both type values are then overwritten,
        /// so the copy is a Database node whatever the base copy set.
        /// </summary>
        public DatabaseNode(DatabaseNode node)
            : base(node)
        {
            this.TreeNodeType = NodeBusinessLogic.TreeNodeTypes.Database;
            this.ChildNodeType = NodeBusinessLogic.ChildNodeTypes.TreeNode;
        }

        #endregion Constructors
        #region Properties

        public SysImage DatabaseIcon
        {
            get { return _DatabaseIcon; }
            set { _DatabaseIcon = value; }
        }

        public List<Operator.Operator> Operators
        {
            get { return _Operators; }
            set { _Operators = value; }
        }

        public List<SurveyList.SurveyList> GARRALIA170Surveys
        {
            get { return _GARRALIA170Surveys; }
            set { _GARRALIA170Surveys = value; }
        }

        public List<SurveyList.SurveyList> GARRALIA270Surveys
        {
            get { return _GARRALIA270Surveys; }
            set { _GARRALIA270Surveys = value; }
        }

        #endregion Properties

        #region function

        #region static

        /// <summary>
        /// Fixed class key that UpdateNodeOrder passes to PersistenceFacade.Get to fetch stored
        /// database nodes. It is a literal, so renaming the class does not change it.
        /// </summary>
        public static string className
        {
            get
            {
                return "DatabaseNode";
            }
        }

        #endregion static

        #endregion
    }
}
