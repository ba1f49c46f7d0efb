/*
 * Holds display data for tree nodes. NodeBaseView carries the identity, parent link, names, order,
 * type tags and child id list that every node has, and CategoryView adds alarm, interval and
 * sensor data and marks itself as a Category node. The properties store values as given; only the
 * two name getters shorten their text. Clone makes a shallow copy, so a copy shares its lists and
 * referenced objects with the original.
 */
using System;
using System.Collections.Generic;

using RentaZo.Node;
using RentaZo.Sensor;

namespace RentaZo.Views.TreeView
{
    /// <summary>
    /// NodeBaseView is a common base class that contains common properties
    /// of all types of tree nodes.
    /// </summary>
    public class NodeBaseView : System.ICloneable
    {
        //-----------------------------
        // Variables
        //-----------------------------
        private NodeBusinessLogic.TreeNodeTypes _TreeNodeType;
        private NodeBusinessLogic.ChildNodeTypes _ChildNodeType;
        /// <summary>
        /// The ids and the order are nullable and stay null until they are assigned.
        /// </summary>
        private int? _ParentID = null;
        private int? _NodeID = null;
        private String _NodeName = String.Empty;
        private String _NodeName170 = String.Empty;
        private int? _NodeOrder = null;
        /// <summary>
        /// Starts empty, so ChildNodes is never null unless a caller sets it to null.
        /// </summary>
        private List<Int32> _ChildNodes = new List<int>();


        //-----------------------------
        //CONSTRUCTOR
        //-----------------------------
        public NodeBaseView()
        {
            _TreeNodeType = NodeBusinessLogic.TreeNodeTypes.None;
            _ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
        }

        public int? NodeID
        {
            get { return _NodeID; }
            set
            {
                    _NodeID = value;
            }
        }

        public int? ParentID
        {
            get { return _ParentID; }
            set
            {
                    _ParentID = value;
            }
        }

        public String NodeName
        {
            get 
            {
                // Only the returned text is shortened and the full name is kept, so a 60-character
                // name reads back as its first 50 characters. Setting null makes this getter throw
                // NullReferenceException.
                if (_NodeName.Length > 50)
                    return _NodeName.Substring(0, 50);
                else
                    return _NodeName; 
            }
            set 
            {
                _NodeName = value;
            }
        }

    public String NodeName170
        {
            get 
            {
                // Same rule with a 12-character limit: "ABCDEFGHIJKLMNOP" reads back as
                // "ABCDEFGHIJKL".
                if (_NodeName170.Length > 12)
                    return _NodeName170.Substring(0, 12);
                else
                    return _NodeName170; 
            }
            set
            {
                _NodeName170 = value;
            }
        }

        public int? NodeOrder
        {
            get { return _NodeOrder; }
            set
            {
                    _NodeOrder = value;
            }
        }

        public NodeBusinessLogic.TreeNodeTypes TreeNodeType
        {
            get { return _TreeNodeType; }
            set
            {
                    _TreeNodeType = value;
            }
        }

        public NodeBusinessLogic.ChildNodeTypes ChildNodeType
        {
            get { return _ChildNodeType; }
            set
            {
                    _ChildNodeType = value;
            }
        }

        public List<Int32> ChildNodes
        {
            get { return _ChildNodes; }
            set 
            {
                    _ChildNodes = value;
            }
        }


        public object Clone()
        {
            System.Object TempObject = new System.Object();
            // MemberwiseClone copies the fields one by one and keeps the runtime type, so cloning
            // a CategoryView gives a CategoryView. ChildNodes, AttachedAlarms and the
            // CategorySensor object are shared, so adding a child id through the copy also changes
            // the original.
            TempObject = this.MemberwiseClone();
            return TempObject;
        }
    }

    /// <summary>
    /// Category class extends NodeBaseView class 
    /// </summary>
    public class CategoryView : NodeBaseView
    {
        //-----------------------------
        // Variables
        //-----------------------------
        private RentaZo.Alarm.AlarmLevel _AlarmLevel;
        /// <summary>
        /// Not set in the constructor, so this, _AlarmLevel and _CategorySensor start at their
        /// types' default values, and _IsExtended starts false.
        /// </summary>
        private NodeBusinessLogic.CategoryIntervels _IntervelType;
        private Int32? _CategoryIntervel = null;
        private RentaZo.Sensor.Sensor _CategorySensor;
        /// <summary>
        /// Starts empty, so AttachedAlarms is not null unless a caller sets it to null.
        /// </summary>
        private List<RentaZo.Alarm.Alarm> _AttachedAlarms = new List<RentaZo.Alarm.Alarm>();
        private Boolean _IsExtended;


        //-----------------------------
        //CONSTRUCTOR
        //-----------------------------

        public CategoryView()
        {
            // The base constructor runs first and sets both types to None. This replaces only the
            // tree type, so ChildNodeType stays None.
            TreeNodeType = NodeBusinessLogic.TreeNodeTypes.Category;
        }

        public List<RentaZo.Alarm.Alarm> AttachedAlarms
        {
            get { return _AttachedAlarms; }
            set 
            {
                    _AttachedAlarms = value;
            }
        }

        public RentaZo.Alarm.AlarmLevel AlarmLevel
        {
            get { return _AlarmLevel; }
            set
            {
                    _AlarmLevel = value;
            }
        }

        public Int32? CategoryIntervel
        {
            get { return _CategoryIntervel; }
            set
            {
                    _CategoryIntervel = value;
            }
        }

        public NodeBusinessLogic.CategoryIntervels IntervelType
        {
            get { return _IntervelType; }
            set 
            {
                    _IntervelType = value;
            }
        }

        public RentaZo.Sensor.Sensor CategorySensor
        {
            get { return _CategorySensor; }
            set 
            {
                    _CategorySensor = value;
            }
        }

        public Boolean IsExtended
        {
            get { return _IsExtended; }
            set
            {
                    _IsExtended = value;
            }
        }
    }
}
