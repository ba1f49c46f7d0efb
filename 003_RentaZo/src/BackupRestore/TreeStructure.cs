/*
 * Bundles one database node with a list of tree nodes, a list of measurement nodes used as
 * categories, and a measure list. It is a plain container whose get/set properties have no logic
 * of their own.
 */
using System.Collections.Generic;
using RentaZo.Node;

namespace RentaZo.BackupRestore
{
        public class TreeStructure
        {
            #region Private fields

            private DatabaseNode _Database;
            /// <summary>
            /// The three collections start empty, so callers can enumerate or add to them before
            /// any setter runs. The database node starts null until it is assigned. A setter can
            /// still replace a list with null.
            /// </summary>
            private List<TreeNode> _TreeNodeList = new List<TreeNode>();
            private List<MeasurementNode> _CategoryList = new List<MeasurementNode>();
            private MeasureList _Measurements = new MeasureList();

            #endregion

            #region ctor

            public TreeStructure()
            {
            }

            #endregion

            #region Properties

            public DatabaseNode DatabaseNode
            {
                get { return _Database; }
                set { _Database = value; }
            }

            public List<TreeNode> TreeNodeList
            {
                get { return _TreeNodeList; }
                set { _TreeNodeList = value; }
            }

            public List<MeasurementNode> CategoryList
            {
                get { return _CategoryList; }
                set { _CategoryList = value; }
            }

            public MeasureList Measurements
            {
                get { return _Measurements; }
                set { _Measurements = value; }
            }

            #endregion
        }
}
