// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinTree, the tree on a TreeView. Each UltraTreeNode keeps its key, tag, visibility,
// check state and images and is shown by a TreeNode of its own; a hidden node stays in its collection but not on
// screen. The active node is the TreeView's selected node; further selected nodes show highlighted. Selecting a
// node in code, or clicking it without Ctrl, replaces the selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum NodeConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised }

    public enum NodeStyle { Default, Standard, CheckBox }

    public enum NodePosition { First, Last, Previous, Next }

    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended }

    public enum UltraTreeDisplayStyle { Standard, WindowsVista }

    public enum UpdateMode { OnActiveNodeChange, OnUpdate }

    public class NodeEventArgs : EventArgs
    {
        internal NodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        public UltraTreeNode TreeNode { get; }
    }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    /// <summary>
    /// Carries nothing in this stub, whereas Infragistics gives the new selection in these
    /// arguments.
    /// </summary>
    public class SelectEventArgs : EventArgs { }

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    /// <summary>Node settings for a whole tree or for one node.</summary>
    public class Override
    {
        private readonly AppearanceSlot nodeAppearance;

        public Override()
        {
            nodeAppearance = new AppearanceSlot(() => Changed?.Invoke(this, EventArgs.Empty));
        }

        internal event EventHandler Changed;

        /// <summary>Its colour is the nodes' text colour.</summary>
        public Appearance NodeAppearance { get { return nodeAppearance.Value; } set { nodeAppearance.Value = value; } }
        /// <summary>
        /// Only the tree's Override turns check boxes on, and then for every node. A node's own
        /// NodeStyle is ignored in this stub, unlike Infragistics, where a node's Override can give
        /// that node alone a check box.
        /// </summary>
        public NodeStyle NodeStyle { get; set; }
        public DefaultableBoolean ReserveImageSpace { get; set; }
        public SelectType SelectionType { get; set; }
    }

    /// <summary>The images shown beside a node; the node is redrawn after each change.</summary>
    public class ImagesCollection : IEnumerable<Image>
    {
        private readonly List<Image> images = new List<Image>();
        private readonly Action changed;

        internal ImagesCollection(Action changed)
        {
            this.changed = changed;
        }

        public int Count => images.Count;

        public void Add(Image image)
        {
            images.Add(image);
            changed();
        }

        public void Clear()
        {
            images.Clear();
            changed();
        }

        public IEnumerator<Image> GetEnumerator() => images.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();
        private readonly UltraTree tree;

        internal TreeNodesCollection(UltraTreeNode parentNode, UltraTree tree)
        {
            ParentNode = parentNode;
            this.tree = tree;
        }

        internal UltraTreeNode ParentNode { get; }
        internal UltraTree Tree => tree ?? ParentNode?.Control;

        public int Count => nodes.Count;
        public UltraTreeNode this[int index] => nodes[index];
        public UltraTreeNode this[string key] => nodes.FirstOrDefault(n => n.Key == key) ?? throw new ArgumentException("No node " + key);
        public bool Exists(string key) => nodes.Any(n => n.Key == key);

        public UltraTreeNode Add(UltraTreeNode node)
        {
            Insert(nodes.Count, node);
            return node;
        }

        public void Clear()
        {
            foreach (var node in nodes.ToList()) Remove(node);
        }

        internal int IndexOf(UltraTreeNode node) => nodes.IndexOf(node);

        internal void Insert(int index, UltraTreeNode node)
        {
            node.Collection?.Remove(node);
            nodes.Insert(Math.Min(index, nodes.Count), node);
            node.Collection = this;
            Show(node);
            if (ParentNode != null && ParentNode.Expanded) ParentNode.Shown.Expand();
            Tree?.NodeAdded(node);
        }

        internal void Remove(UltraTreeNode node)
        {
            if (node.Shown.Parent != null || node.Shown.TreeView != null) node.Shown.Remove();
            nodes.Remove(node);
            node.Collection = null;
            Tree?.NodeRemoved(node);
        }

        /// <summary>Puts a node's TreeNode on screen at its place among the visible nodes, or takes it off when hidden.</summary>
        internal void Show(UltraTreeNode node)
        {
            var shownNodes = ParentNode != null ? ParentNode.Shown.Nodes : tree?.ShownNodes;
            if (shownNodes == null) return;
            if (shownNodes.Contains(node.Shown)) node.Shown.Remove();
            if (!node.Visible) return;
            int shownIndex = nodes.Take(nodes.IndexOf(node)).Count(n => n.Visible);
            shownNodes.Insert(shownIndex, node.Shown);
            if (node.Expanded) node.Shown.Expand();
        }

        internal IEnumerable<UltraTreeNode> All() => nodes.SelectMany(n => new[] { n }.Concat(n.Nodes.All()));

        public IEnumerator<UltraTreeNode> GetEnumerator() => nodes.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();
        private readonly UltraTree tree;

        internal SelectedNodesCollection(UltraTree tree)
        {
            this.tree = tree;
        }

        public int Count => nodes.Count;
        public UltraTreeNode this[int index] => nodes[index];

        public void Clear()
        {
            foreach (var node in nodes.ToList()) tree.SetSelected(node, false);
        }

        internal bool Contains(UltraTreeNode node) => nodes.Contains(node);
        internal void Add(UltraTreeNode node) => nodes.Add(node);
        internal void Remove(UltraTreeNode node) => nodes.Remove(node);

        public IEnumerator<UltraTreeNode> GetEnumerator() => nodes.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraTreeNode
    {
        private bool visible = true, expanded;
        private CheckState checkedState;

        public UltraTreeNode() : this(null, null) { }

        public UltraTreeNode(string key, string text)
        {
            Shown = new TreeNode { Tag = this };
            Key = key;
            Text = text;
            Nodes = new TreeNodesCollection(this, null);
            LeftImages = new ImagesCollection(ImagesChanged);
            RightImages = new ImagesCollection(ImagesChanged);
            Override = new Override();
            Override.Changed += (s, e) => Shown.ForeColor = TextColor;
        }

        /// <summary>This node's own settings.</summary>
        public Override Override { get; }

        /// <summary>The node's own text colour, or empty for the tree's.</summary>
        internal Color TextColor => Override.NodeAppearance.ForeColor;

        internal TreeNode Shown { get; }
        internal TreeNodesCollection Collection { get; set; }

        public string Key { get { return Shown.Name; } set { Shown.Name = value; } }
        public string Text { get { return Shown.Text; } set { Shown.Text = value ?? string.Empty; } }
        public object Tag { get; set; }
        public TreeNodesCollection Nodes { get; }
        public ImagesCollection LeftImages { get; }
        public ImagesCollection RightImages { get; }

        public UltraTreeNode Parent => Collection?.ParentNode;
        public UltraTreeNode RootNode => Parent == null ? this : Parent.RootNode;
        public UltraTree Control => Collection?.Tree;
        public int Index => Collection?.IndexOf(this) ?? -1;
        public int Level => Parent == null ? 0 : Parent.Level + 1;
        public bool IsRootLevelNode => Parent == null;
        public string FullPath => Parent == null ? Text : Parent.FullPath + (Control?.PathSeparator ?? "\\") + Text;

        public bool Expanded
        {
            get { return Shown.TreeView != null && Shown.Nodes.Count > 0 ? Shown.IsExpanded : expanded; }
            set
            {
                expanded = value;
                if (value) Shown.Expand();
                else Shown.Collapse(true);
            }
        }

        /// <summary>A hidden node keeps its place in Nodes but is not shown.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Collection?.Show(this);
            }
        }

        public bool Selected
        {
            get { return Control != null && Control.SelectedNodes.Contains(this); }
            set { Control?.SetSelected(this, value); }
        }

        public CheckState CheckedState
        {
            get { return checkedState; }
            set
            {
                checkedState = value;
                Shown.Checked = value == CheckState.Checked;
            }
        }

        internal void ShownChecked(bool isChecked) => checkedState = isChecked ? CheckState.Checked : CheckState.Unchecked;

        internal void ShownExpanded(bool isExpanded) => expanded = isExpanded;

        public void BringIntoView() => Shown.EnsureVisible();

        public void ExpandAll()
        {
            foreach (var node in new[] { this }.Concat(Nodes.All())) node.expanded = node.Nodes.Count > 0 || node.expanded;
            Shown.ExpandAll();
        }

        public void CollapseAll()
        {
            foreach (var node in new[] { this }.Concat(Nodes.All())) node.expanded = false;
            Shown.Collapse(false);
        }

        public bool IsAncestorOf(UltraTreeNode node)
        {
            for (var parent = node?.Parent; parent != null; parent = parent.Parent)
                if (parent == this) return true;
            return false;
        }

        public void Remove() => Collection?.Remove(this);

        /// <summary>Moves the node to the end of a collection.</summary>
        public void Reposition(TreeNodesCollection nodes) => nodes.Insert(nodes.Count, this);

        /// <summary>Moves the node to an index of a collection.</summary>
        public void Reposition(TreeNodesCollection nodes, int index)
        {
            if (nodes == Collection && Index < index) index--;
            nodes.Insert(index, this);
        }

        /// <summary>Moves the node beside another node, or first or last among its siblings.</summary>
        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            var nodes = node.Collection;
            if (nodes == Collection) Remove();
            switch (position)
            {
                case NodePosition.First: nodes.Insert(0, this); break;
                case NodePosition.Last: nodes.Insert(nodes.Count, this); break;
                case NodePosition.Previous: nodes.Insert(node.Index, this); break;
                default: nodes.Insert(node.Index + 1, this); break;
            }
        }

        /// <summary>A copy of the node and the nodes under it, in no tree.</summary>
        public UltraTreeNode Clone()
        {
            var clone = new UltraTreeNode(Key, Text) { Tag = Tag, visible = visible, expanded = expanded };
            clone.CheckedState = checkedState;
            foreach (var image in LeftImages) clone.LeftImages.Add(image);
            foreach (var image in RightImages) clone.RightImages.Add(image);
            foreach (var child in Nodes) clone.Nodes.Add(child.Clone());
            return clone;
        }

        private void ImagesChanged() => Control?.ShowImages(this);
    }

    public class UltraTree : TreeView, System.ComponentModel.ISupportInitialize
    {
        private UltraTreeNode activeNode;
        private Override @override = new Override();
        private NodeConnectorStyle nodeConnectorStyle;
        private UIElementBorderStyle borderStyle;
        private Size leftImagesSize = new Size(16, 16), rightImagesSize = new Size(16, 16);
        private int leftImageCount;
        private bool selecting;
        private static readonly StringFormat CentredText = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(null, this);
            SelectedNodes = new SelectedNodesCollection(this);
            HideSelection = false;
        }

        public new TreeNodesCollection Nodes { get; }
        public SelectedNodesCollection SelectedNodes { get; }
        /// <summary>
        /// DisplayStyle, ImageTransparentColor and UpdateMode are kept but have no effect in this
        /// stub, unlike Infragistics.
        /// </summary>
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
        public DefaultableBoolean DrawsFocusRect { get; set; }
        public Color ImageTransparentColor { get; set; }
        public UpdateMode UpdateMode { get; set; }

        internal TreeNodeCollection ShownNodes => base.Nodes;

        public new event AfterNodeChangedEventHandler AfterExpand;
        public new event AfterNodeChangedEventHandler AfterCollapse;
        public event AfterNodeChangedEventHandler AfterActivate;
        public new event AfterNodeSelectEventHandler AfterSelect;
        public event EventHandler SelectionDragStart;

        public UltraTreeNode ActiveNode
        {
            get { return activeNode; }
            set
            {
                selecting = true;
                try
                {
                    SelectedNode = value?.Shown.TreeView == this ? value.Shown : null;
                }
                finally
                {
                    selecting = false;
                }
                SetActive(value);
            }
        }

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.Of(value); }
        }

        /// <summary>None hides the lines between nodes.</summary>
        public NodeConnectorStyle NodeConnectorStyle
        {
            get { return nodeConnectorStyle; }
            // Every style but None draws the same TreeView lines here; Infragistics draws dotted,
            // dashed, solid, inset and raised connectors differently.
            set { nodeConnectorStyle = value; ShowLines = value != NodeConnectorStyle.None; }
        }

        public Color NodeConnectorColor { get { return LineColor; } set { LineColor = value; } }

        /// <summary>NodeStyle CheckBox gives every node a check box; NodeAppearance's colour is the text colour.</summary>
        public Override Override
        {
            get { return @override; }
            set
            {
                if (@override != null) @override.Changed -= OnOverrideChanged;
                @override = value ?? new Override();
                @override.Changed += OnOverrideChanged;
                OnOverrideChanged(@override, EventArgs.Empty);
            }
        }

        private void OnOverrideChanged(object sender, EventArgs e)
        {
            CheckBoxes = @override.NodeStyle == NodeStyle.CheckBox;
            if (!@override.NodeAppearance.ForeColor.IsEmpty) ForeColor = @override.NodeAppearance.ForeColor;
        }

        public Size LeftImagesSize
        {
            get { return leftImagesSize; }
            set { leftImagesSize = value; leftImageCount = 0; ShowAllImages(); }
        }

        public Size RightImagesSize
        {
            get { return rightImagesSize; }
            set { rightImagesSize = value; Invalidate(); }
        }

        /// <summary>The node with the key, anywhere in the tree (hidden nodes too), or null.</summary>
        public UltraTreeNode GetNodeByKey(string key) => Nodes.All().FirstOrDefault(n => n.Key == key);

        public UltraTreeNode GetNodeFromPoint(Point point) => GetNodeAt(point)?.Tag as UltraTreeNode;

        internal void SetSelected(UltraTreeNode node, bool selected, bool extend = false)
        {
            if (selected == SelectedNodes.Contains(node)) return;
            if (selected)
            {
                if (!extend) SelectedNodes.Clear();
                SelectedNodes.Add(node);
            }
            else SelectedNodes.Remove(node);
            node.Shown.BackColor = selected && node != activeNode ? SystemColors.Highlight : Color.Empty;
            node.Shown.ForeColor = selected && node != activeNode ? SystemColors.HighlightText : node.TextColor;
            AfterSelect?.Invoke(this, new SelectEventArgs());
        }

        private void SetActive(UltraTreeNode node)
        {
            var old = activeNode;
            activeNode = node;
            foreach (var changed in new[] { old, node })
                if (changed != null)
                {
                    bool highlight = changed != node && SelectedNodes.Contains(changed);
                    changed.Shown.BackColor = highlight ? SystemColors.Highlight : Color.Empty;
                    changed.Shown.ForeColor = highlight ? SystemColors.HighlightText : changed.TextColor;
                }
            if (old != node) AfterActivate?.Invoke(this, new NodeEventArgs(node));
        }

        internal void NodeAdded(UltraTreeNode node)
        {
            foreach (var added in new[] { node }.Concat(node.Nodes.All())) ShowImages(added);
        }

        internal void NodeRemoved(UltraTreeNode node)
        {
            foreach (var removed in new[] { node }.Concat(node.Nodes.All()))
            {
                SelectedNodes.Remove(removed);
                removed.Shown.BackColor = Color.Empty;
                removed.Shown.ForeColor = removed.TextColor;
                if (removed == activeNode) activeNode = null;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (selecting || !(e.Node?.Tag is UltraTreeNode node)) return;
            // Only Extended with Ctrl adds to the selection in this stub. Shift selects no range,
            // and None still selects the clicked node, unlike Infragistics.
            bool add = @override.SelectionType == SelectType.Extended && (ModifierKeys & Keys.Control) != 0;
            SetActive(node);
            if (add) SetSelected(node, !SelectedNodes.Contains(node), true);
            else if (SelectedNodes.Count != 1 || SelectedNodes[0] != node)
            {
                foreach (var other in SelectedNodes.ToList()) SelectedNodes.Remove(other);
                foreach (TreeNode shown in AllShown(base.Nodes))
                {
                    shown.BackColor = Color.Empty;
                    shown.ForeColor = ((UltraTreeNode)shown.Tag).TextColor;
                }
                SetSelected(node, true);
            }
        }

        private static IEnumerable<TreeNode> AllShown(TreeNodeCollection nodes)
            => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllShown(n.Nodes)));

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (e.Node?.Tag is UltraTreeNode node)
            {
                node.ShownExpanded(true);
                AfterExpand?.Invoke(this, new NodeEventArgs(node));
            }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (e.Node?.Tag is UltraTreeNode node)
            {
                node.ShownExpanded(false);
                AfterCollapse?.Invoke(this, new NodeEventArgs(node));
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            (e.Node?.Tag as UltraTreeNode)?.ShownChecked(e.Node.Checked);
        }

        /// <summary>Dragging a node selects it and starts a drag of the selection.</summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (e.Item is TreeNode shown && shown.Tag is UltraTreeNode node && !SelectedNodes.Contains(node))
            {
                SelectedNode = shown;
            }
            SelectionDragStart?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows a node's left images side by side as its TreeView image (the image list widens to the most images a
        /// node has), and draws its right images after its text.
        /// </summary>
        internal void ShowImages(UltraTreeNode node)
        {
            if (node.RightImages.Count > 0 && DrawMode == TreeViewDrawMode.Normal) DrawMode = TreeViewDrawMode.OwnerDrawText;
            if (node.LeftImages.Count == 0 && ImageList == null) return;
            if (node.LeftImages.Count > leftImageCount)
            {
                leftImageCount = node.LeftImages.Count;
                ShowAllImages();
                return;
            }
            node.Shown.ImageKey = node.Shown.SelectedImageKey = ImageKeyOf(node);
        }

        private void ShowAllImages()
        {
            var all = Nodes.All().ToList();
            leftImageCount = Math.Max(leftImageCount, all.Select(n => n.LeftImages.Count).DefaultIfEmpty(0).Max());
            if (leftImageCount == 0) return;
            if (ImageList == null) ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            ImageList.Images.Clear();
            ImageList.ImageSize = new Size(Math.Min(256, leftImagesSize.Width * leftImageCount), Math.Min(256, leftImagesSize.Height));
            ImageList.Images.Add(string.Empty, new Bitmap(1, 1));
            ImageKey = SelectedImageKey = string.Empty;
            foreach (var node in all) node.Shown.ImageKey = node.Shown.SelectedImageKey = ImageKeyOf(node);
        }

        private string ImageKeyOf(UltraTreeNode node)
        {
            if (node.LeftImages.Count == 0) return string.Empty;
            var key = string.Join(",", node.LeftImages.Select(i => RuntimeHelpers.GetHashCode(i)));
            if (!ImageList.Images.ContainsKey(key))
            {
                var size = ImageList.ImageSize;
                var strip = new Bitmap(size.Width, size.Height);
                using (var graphics = Graphics.FromImage(strip))
                {
                    int x = 0;
                    foreach (var image in node.LeftImages)
                    {
                        if (image != null) graphics.DrawImage(image, new Rectangle(x, 0, leftImagesSize.Width, size.Height));
                        x += leftImagesSize.Width;
                    }
                }
                ImageList.Images.Add(key, strip);
            }
            return key;
        }

        /// <summary>A left click on a node's text activates it on mouse down, before the click events are raised.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = HitTest(e.Location);
            if (e.Button == MouseButtons.Left && hit.Node != null && hit.Node != SelectedNode
                && (hit.Location == TreeViewHitTestLocations.Label || hit.Location == TreeViewHitTestLocations.Image)) SelectedNode = hit.Node;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Draws an owner-drawn node's text itself: highlighted when the node is selected. (Mono's default drawing writes
        /// the node it highlights, the active one or one pressed with the right button, in the highlight text colour
        /// without a background, and does not highlight the selected node while the tree is not focused.)
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            var node = e.Node.Tag as UltraTreeNode;
            bool highlight = node != null && node.Selected && (Focused || !HideSelection);
            if (highlight) e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Node.Bounds);
            var textColor = highlight ? SystemColors.HighlightText : node?.TextColor ?? Color.Empty;
            using (var text = new SolidBrush(textColor.IsEmpty ? ForeColor : textColor))
                e.Graphics.DrawString(e.Node.Text, e.Node.NodeFont ?? Font, text, e.Node.Bounds, CentredText);
            if (Focused && (e.State & TreeNodeStates.Focused) != 0 && DrawsFocusRect != DefaultableBoolean.False) ControlPaint.DrawFocusRectangle(e.Graphics, e.Node.Bounds);
            base.OnDrawNode(e);
            if (node == null || e.Bounds.IsEmpty) return;
            int x = e.Bounds.Right + 2;
            foreach (var image in node.RightImages)
            {
                if (image != null) e.Graphics.DrawImage(image, new Rectangle(x, e.Bounds.Top, rightImagesSize.Width, Math.Min(rightImagesSize.Height, e.Bounds.Height)));
                x += rightImagesSize.Width;
            }
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
