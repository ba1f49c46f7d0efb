/*
 * Tree view node that carries what is shown for one node: its icons, a navigation image, an alarm
 * level and its events, with the node type set to TreeNode in the constructor. FindEvent looks an
 * event up by EventID in that event list.
 */
using System.Collections.Generic;

using RentaZo.SystemImage;
using RentaZo.Alarm;
using RentaZo.Event;
using RentaZo.Node;

namespace RentaZo.Views.TreeView
{
    /// <summary>
    /// Usage:
    /// Views.TreeNodeView widget = new Views.TreeNodeView();
    /// widget.ID = 1;
    /// widget.Text = "Test widget";
    /// this.trvTree.Nodes.Add(widget);
    /// </summary>
    public class TreeNodeView : NodeBaseView
    {
        /// <summary>
        /// Both lists start empty instead of null, but their setters take any list passed in, null
        /// included.
        /// </summary>
        private List<SysImage> _NodeIcons = new List<SysImage>();
        private SysImage _NavigationImage;
        private AlarmLevel _AlarmLevel;
        private List<RentaZo.Event.Event> _Events = new List<RentaZo.Event.Event>();

        public TreeNodeView()
        {
            this.TreeNodeType = RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode;
        }

        public List<SysImage> NodeIcons
        {
            get {return _NodeIcons;}
            set { _NodeIcons = value; }
        }

        public SysImage NavigationImage
        {
            get {return _NavigationImage;}
            set { _NavigationImage = value; }
        }

        public AlarmLevel AlarmLevel
        {
            get { return _AlarmLevel; }
            set { _AlarmLevel = value; }
        }

        public List<RentaZo.Event.Event> Events
        {
            get { return _Events; }
            set { _Events = value; }
        }

        /// <summary>
        /// Returns the first event whose EventID matches, or null when none matches, since
        /// List.Find gives the default value for a reference type.
        /// </summary>
        public RentaZo.Event.Event FindEvent(int EventID)
        {
            RentaZo.Event.Event Result = _Events.Find(delegate(RentaZo.Event.Event CurEvent) {
                return CurEvent.EventID == EventID;
                });

            return Result;
        }


    }
}
