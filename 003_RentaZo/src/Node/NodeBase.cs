/*
 * Holds one tree node's ID, names, order, parent link and children on top of DatabaseItem's data,
 * and lets callers copy it. The copy constructor takes the IDs, names, order and parent, but it
 * starts with an empty child list and sets both type flags back to None. Clone makes a shallow
 * copy that shares the original's child list. Both name getters cut long values to a fixed length
 * but leave the stored text unchanged.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Forms;
using static RentaZo.Node.NodeBusinessLogic;
using RentaZo.Persistency.Model;
using RentaZo.Persistency;

namespace RentaZo.Node
{
    public class NodeBase : DatabaseItem, ICloneable
    {
        #region members
        private string _NodeName;
        private string _NodeName170;
        private int? _ParentID = null;
        private int? _NodeID = null;
        private int? _NodeOrder = null;
        private TreeNodeTypes _TreeNodeType;

        private List<NodeBase> _ChildNodes = new List<NodeBase>();
        private ChildNodeTypes _ChildNodeType;

        protected NodeBase _NodeFound = null;
        protected bool _Found;
        protected List<MeasurementNode> _CategoryList = new List<MeasurementNode>();
        #endregion

        #region c'tors
        public NodeBase()
        {
            _TreeNodeType = TreeNodeTypes.None;
            _ChildNodeType = ChildNodeTypes.None;
        }

        public NodeBase(NodeBase node) :
            base(node)
        {
            NodeID = node.NodeID;
            NodeName = node.NodeName;
            NodeName170 = node.NodeName170;
            NodeOrder = node.NodeOrder;
            // The parent is copied through the field, not the property. Child nodes are not
            // copied, so the new node starts with an empty list.
            _ParentID = node._ParentID;
            _TreeNodeType = TreeNodeTypes.None;
            _ChildNodeType = ChildNodeTypes.None;
        }

        #endregion

        #region properties
        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }


        public int? ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }

        public string NodeName
        {
            get 
            {
                // A read never returns more than 50 characters: a 60-character name comes back as
                // its first 50, while the field keeps all 60.
                if (_NodeName != null && _NodeName.Length > 50)
                {
                    return _NodeName.Substring(0, 50);
                }
                return _NodeName;
            }
            set { _NodeName = value; }
        }

        public string NodeName170
        {
            get
            {
                // Capped at 12 characters on read, e.g. "ABCDEFGHIJKLMNOP" returns "ABCDEFGHIJKL";
                // null is returned as null.
                if (_NodeName170 != null && _NodeName170.Length > 12)
                {
                    return _NodeName170.Substring(0, 12);
                }
                return _NodeName170;
            }
            set { _NodeName170 = value; }
        }


        public int? NodeOrder
        {
            get { return _NodeOrder; }
            set { _NodeOrder = value; }
        }

        public TreeNodeTypes TreeNodeType
        {
            get { return _TreeNodeType; }
            set { _TreeNodeType = value; }
        }

        public List<NodeBase> ChildNodes
        {
            get { return _ChildNodes; }
            set { _ChildNodes = value; }
        }

        public ChildNodeTypes ChildNodeType
        {
            get { return _ChildNodeType; }
            set { _ChildNodeType = value; }
        }

        public static string className
        {
            get { return typeof(NodeBase).Name; }
        }

        #endregion

        #region methods
        public override string ToString()
        {
            // ToString on an unset nullable ID or parent gives an empty string, so a node without
            // IDs still prints without an exception.
            return "node id = " + NodeID.ToString() + " node name = " + NodeName + " parent id = " + ParentID.ToString() + " " + base.ToString();
        }


        #region ICloneable Members

        public object Clone()
        {
            // Shallow copy: the clone and the original share one ChildNodes list, so a child added
            // to either shows up in both.
            return this.MemberwiseClone();
        }

        #endregion
        #endregion
    }
}
