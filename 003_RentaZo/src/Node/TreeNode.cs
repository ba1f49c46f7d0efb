/*
 * A tree node type that adds a navigation image, alarm level, icon list and event list to
 * NodeBase, and marks each instance with the TreeNode type in both constructors.
 */
using System.Collections.Generic;

namespace RentaZo.Node
{
    public class TreeNode : NodeBase
    {
        private SystemImage.SysImage _NavigationImage;
        private Alarm.AlarmLevel _AlarmLevel;

        /// <summary>
        /// Both lists start empty, so a new node returns no null list unless a setter assigns one.
        /// </summary>
        private List<SystemImage.SysImage> _NodeIcons = new List<SystemImage.SysImage>();
        private List<Event.Event> _Events = new List<Event.Event>();

        public TreeNode()
        {
            this.TreeNodeType = NodeBusinessLogic.TreeNodeTypes.TreeNode;
        }

        /// <summary>
        /// Copies only what NodeBase copies; icons, events, image and alarm level start fresh.
        /// </summary>
        public TreeNode(TreeNode treeNode): base(treeNode)
        {
            this.TreeNodeType = NodeBusinessLogic.TreeNodeTypes.TreeNode;
        }

        #region Getters and Setters

        public List<SystemImage.SysImage> NodeIcons
        {
            get { return _NodeIcons; }
            // Stores the given reference, so caller and node share one list.
            set { _NodeIcons = value; }
        }

        public SystemImage.SysImage NavigationImage
        {
            get { return _NavigationImage; }
            set { _NavigationImage = value; }
        }

        public List<Event.Event> Events
        {
            get { return _Events; }
            set { _Events = value; }
        }

        public Alarm.AlarmLevel AlarmLevel
        {
            get { return _AlarmLevel; }
            set { _AlarmLevel = value; }
        }

        public static string className { get { return "TreeNode"; } }
        #endregion
    }
}
