using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using RentaZo.Node;
using RentaZo.Persistency.DAL;
using RentaZo.Persistency.Model;
using RentaZo.Views.TreeView;

namespace RentaZo.Navigation
{
    /// <summary>
    /// The navigation pane of the main window: the navigation image of the selected tree node with
    /// a pin for each child node placed on it (tbl_mast_navigationpoints through NaviPoint), the
    /// path of the node as links, and a go-to-parent panel. For a measurement point the picture of
    /// its parent is shown. A tree node dropped on the picture gets a pin there. The owner learns
    /// of pin and link use through the PointHandler events, which carry the tree node key.
    /// </summary>
    public class Navigator
    {
        public delegate void PointHandler(string Key);

        /// <summary>A pin was added for the node with this key.</summary>
        public event PointHandler AfterAdded;
        /// <summary>A pin was clicked.</summary>
        public event PointHandler MouseClick;
        /// <summary>The mouse left a pin; carries the key of the node the picture belongs to.</summary>
        public event PointHandler MouseLeave;
        /// <summary>A path link or the go-to-parent panel asks for this node.</summary>
        public event PointHandler SelectNode;

        private UltraPictureBox _Picture;
        private Panel _FullPath;
        private Panel _GotoParent;
        private ContextMenuStrip _PanelMenu;
        private ContextMenuStrip _PointMenu;

        /// <summary>The node given to LoadPoints, and the tree node whose picture is shown.</summary>
        private UltraTreeNode _CurrentNode;
        private UltraTreeNode _PictureNode;
        private List<NaviPoint> _Points = new List<NaviPoint>();
        /// <summary>The pin chosen with Move, placed again by Move here or the next click.</summary>
        private NaviPoint _MovingPoint;
        /// <summary>Where the picture menu was opened, in picture coordinates.</summary>
        private Point _MenuLocation;

        public Navigator(UltraPictureBox Picture, Panel FullPath, Panel GotoParent, ContextMenuStrip NavigationPanelMenu, ContextMenuStrip NavPointMenu)
        {
            _Picture = Picture;
            _FullPath = FullPath;
            _GotoParent = GotoParent;
            _PanelMenu = NavigationPanelMenu;
            _PointMenu = NavPointMenu;

            _Picture.SizeMode = PictureBoxSizeMode.Zoom;
            _Picture.AllowDrop = true;
            _Picture.ContextMenuStrip = _PanelMenu;
            _Picture.DragEnter += new DragEventHandler(Picture_DragEnter);
            _Picture.DragDrop += new DragEventHandler(Picture_DragDrop);
            _Picture.MouseDown += new MouseEventHandler(Picture_MouseDown);
            _Picture.Resize += new EventHandler(delegate(object sender, EventArgs e) { PlacePins(); });

            Label parentLink = new Label();
            parentLink.Text = "..";
            parentLink.Dock = DockStyle.Fill;
            parentLink.Cursor = Cursors.Hand;
            parentLink.ForeColor = SystemColors.HotTrack;
            parentLink.Click += new EventHandler(GotoParent_Click);
            _GotoParent.Controls.Add(parentLink);
            _GotoParent.Click += new EventHandler(GotoParent_Click);

            WireMenuItem(_PanelMenu, "loadAllPointToolStripMenuItem", LoadAllPoints_Click);
            WireMenuItem(_PanelMenu, "allToolStripMenuItem", DeleteAllPoints_Click);
            WireMenuItem(_PanelMenu, "moveHereToolStripMenuItem", MoveHere_Click);
            WireMenuItem(_PanelMenu, "selectParentToolStripMenuItem", GotoParent_Click);
            WireMenuItem(_PanelMenu, "refreshToolStripMenuItem", Refresh_Click);
            WireMenuItem(_PointMenu, "moveToolStripMenuItem", MovePoint_Click);
            WireMenuItem(_PointMenu, "deleteToolStripMenuItem2", DeletePoint_Click);
        }

        /// <summary>Searches drop-down items too (Mono's Items.Find(Name, true) does not: Delete > All).</summary>
        private static void WireMenuItem(ToolStrip Menu, string Name, EventHandler Handler)
        {
            foreach (ToolStripItem item in Menu.Items)
            {
                if (item.Name == Name)
                    item.Click += Handler;
                else if (item is ToolStripDropDownItem && ((ToolStripDropDownItem)item).HasDropDownItems)
                    WireMenuItem(((ToolStripDropDownItem)item).DropDown, Name, Handler);
            }
        }

        #region Loading
        /// <summary>
        /// Shows the picture, pins, path and parent link for Node (null clears the pane).
        /// </summary>
        public void LoadPoints(UltraTreeNode Node)
        {
            _CurrentNode = Node;
            _PictureNode = null;
            _MovingPoint = null;
            _Points.Clear();
            _Picture.Image = null;

            if (Node != null)
            {
                NodeBaseView view = NodeBusinessLogic.TreeNodes[Convert.ToInt32(Node.Key)] as NodeBaseView;
                if (view is CategoryView)
                    _PictureNode = Node.Parent;
                else if (view is TreeNodeView)
                    _PictureNode = Node;
            }

            if (_PictureNode != null)
            {
                TreeNodeView pictureView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(_PictureNode.Key)] as TreeNodeView;
                if (pictureView != null && pictureView.NavigationImage != null)
                {
                    _Picture.Image = pictureView.NavigationImage.OriginalSystemImage;
                }

                if (_Picture.Image != null)
                {
                    NaviPoint filter = new NaviPoint();
                    filter.NodeID = Convert.ToInt32(_PictureNode.Key);
                    foreach (object item in PersistenceFacade.GetInstance.Get(filter, NaviPoint.className))
                    {
                        NaviPoint point = item as NaviPoint;
                        // A pin whose node is no longer a child of the picture node is not shown.
                        if (point != null && FindChild(point.LinkedNodeID.ToString()) != null)
                        {
                            point.NavImageSize = _Picture.Image.Size;
                            _Points.Add(point);
                        }
                    }
                }
            }

            PlacePins();
            FillFullPath();
        }

        /// <summary>
        /// One pin per point, at the point's place on the zoomed picture. The pin of the node given
        /// to LoadPoints is drawn highlighted.
        /// </summary>
        private void PlacePins()
        {
            while (_Picture.Controls.Count > 0)
                _Picture.Controls[0].Dispose();
            if (_Picture.Image == null)
                return;

            Rectangle imageArea = ImageArea();
            foreach (NaviPoint point in _Points)
            {
                UltraTreeNode linkedNode = FindChild(point.LinkedNodeID.ToString());
                Label pin = new Label();
                // GDI+ text: Mono's TextRenderer sizes and draws no text in a bordered auto-sized label.
                pin.UseCompatibleTextRendering = true;
                pin.AutoSize = true;
                pin.Text = linkedNode.Text;
                pin.Tag = point;
                pin.BorderStyle = BorderStyle.FixedSingle;
                pin.Cursor = Cursors.Hand;
                bool isCurrent = _CurrentNode != null && _CurrentNode.Key == linkedNode.Key;
                pin.BackColor = isCurrent ? Color.Orange : Color.LightYellow;
                pin.ForeColor = Color.Black;
                pin.Location = new Point(imageArea.X + (int)(point.XRatio * imageArea.Width),
                                         imageArea.Y + (int)(point.YRatio * imageArea.Height));
                pin.ContextMenuStrip = _PointMenu;
                pin.MouseClick += new MouseEventHandler(Pin_MouseClick);
                pin.MouseLeave += new EventHandler(Pin_MouseLeave);
                _Picture.Controls.Add(pin);
            }
        }

        private UltraTreeNode FindChild(string Key)
        {
            foreach (UltraTreeNode child in _PictureNode.Nodes)
            {
                if (child.Key == Key)
                    return child;
            }
            return null;
        }

        /// <summary>
        /// The path of the node as one link per level, the database first.
        /// </summary>
        private void FillFullPath()
        {
            while (_FullPath.Controls.Count > 0)
                _FullPath.Controls[0].Dispose();
            List<UltraTreeNode> path = new List<UltraTreeNode>();
            for (UltraTreeNode node = _CurrentNode; node != null; node = node.Parent)
                path.Insert(0, node);

            FlowLayoutPanel links = new FlowLayoutPanel();
            links.Dock = DockStyle.Fill;
            links.WrapContents = false;
            links.AutoScroll = true;
            foreach (UltraTreeNode node in path)
            {
                LinkLabel link = new LinkLabel();
                link.AutoSize = true;
                link.Text = node.Text;
                link.Tag = node.Key;
                link.LinkClicked += new LinkLabelLinkClickedEventHandler(PathLink_Clicked);
                links.Controls.Add(link);
            }
            _FullPath.Controls.Add(links);
        }

        /// <summary>
        /// The part of the picture box the zoomed image covers.
        /// </summary>
        private Rectangle ImageArea()
        {
            Size image = _Picture.Image.Size;
            Size box = _Picture.ClientSize;
            float scale = Math.Min((float)box.Width / image.Width, (float)box.Height / image.Height);
            int width = (int)(image.Width * scale);
            int height = (int)(image.Height * scale);
            return new Rectangle((box.Width - width) / 2, (box.Height - height) / 2, width, height);
        }

        /// <summary>
        /// A point of the picture box in the pixels of the image, kept inside the image.
        /// </summary>
        private Point ToImageLocation(Point ClientLocation)
        {
            Rectangle imageArea = ImageArea();
            Size image = _Picture.Image.Size;
            int x = imageArea.Width == 0 ? 0 : (ClientLocation.X - imageArea.X) * image.Width / imageArea.Width;
            int y = imageArea.Height == 0 ? 0 : (ClientLocation.Y - imageArea.Y) * image.Height / imageArea.Height;
            return new Point(Math.Max(0, Math.Min(image.Width - 1, x)), Math.Max(0, Math.Min(image.Height - 1, y)));
        }
        #endregion

        #region Adding, moving and deleting points
        private void Picture_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DraggedNode(e) != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void Picture_DragDrop(object sender, DragEventArgs e)
        {
            UltraTreeNode dragged = DraggedNode(e);
            if (dragged != null)
            {
                AddPoint(dragged, ToImageLocation(_Picture.PointToClient(new Point(e.X, e.Y))));
            }
        }

        /// <summary>
        /// Only a child of the picture node can be pinned, and only where the picture has an image.
        /// </summary>
        private UltraTreeNode DraggedNode(DragEventArgs e)
        {
            if (_PictureNode == null || _Picture.Image == null || !e.Data.GetDataPresent(typeof(UltraTreeNode)))
                return null;
            UltraTreeNode dragged = e.Data.GetData(typeof(UltraTreeNode)) as UltraTreeNode;
            if (dragged == null || dragged.Parent != _PictureNode)
                return null;
            return dragged;
        }

        /// <summary>
        /// Saves a pin for Node at Location (image pixels); a node already pinned is moved there.
        /// </summary>
        private void AddPoint(UltraTreeNode Node, Point Location)
        {
            NaviPoint point = _Points.Find(p => p.LinkedNodeID.ToString() == Node.Key);
            if (point == null)
            {
                point = new NaviPoint();
                point.NodeID = Convert.ToInt32(_PictureNode.Key);
                point.LinkedNodeID = Convert.ToInt32(Node.Key);
            }
            point.Location = Location;
            PersistenceFacade.GetInstance.Set(point);
            LoadPoints(_CurrentNode);
            if (AfterAdded != null)
                AfterAdded(Node.Key);
        }

        private void Picture_MouseDown(object sender, MouseEventArgs e)
        {
            if (_Picture.Image == null)
                return;
            if (e.Button == MouseButtons.Right)
            {
                _MenuLocation = ToImageLocation(e.Location);
            }
            else if (e.Button == MouseButtons.Left && _MovingPoint != null)
            {
                MovePointTo(ToImageLocation(e.Location));
            }
        }

        private void MovePointTo(Point Location)
        {
            NaviPoint point = _MovingPoint;
            _MovingPoint = null;
            point.Location = Location;
            PersistenceFacade.GetInstance.Set(point);
            LoadPoints(_CurrentNode);
        }

        /// <summary>
        /// Places a pin for every child of the picture node that has none, in rows from the top
        /// left corner of the image.
        /// </summary>
        private void LoadAllPoints_Click(object sender, EventArgs e)
        {
            if (_PictureNode == null || _Picture.Image == null)
                return;
            Size image = _Picture.Image.Size;
            int step = Math.Max(1, image.Height / 12);
            int x = step / 2, y = step / 2;
            foreach (UltraTreeNode child in _PictureNode.Nodes)
            {
                if (_Points.Exists(p => p.LinkedNodeID.ToString() == child.Key))
                    continue;
                NaviPoint point = new NaviPoint();
                point.NodeID = Convert.ToInt32(_PictureNode.Key);
                point.LinkedNodeID = Convert.ToInt32(child.Key);
                point.Location = new Point(x, y);
                PersistenceFacade.GetInstance.Set(point);
                y += step;
                if (y >= image.Height - step / 2)
                {
                    y = step / 2;
                    x += image.Width / 4;
                }
            }
            LoadPoints(_CurrentNode);
        }

        private void DeleteAllPoints_Click(object sender, EventArgs e)
        {
            foreach (NaviPoint point in _Points)
                PersistenceFacade.GetInstance.Remove(point, true);
            LoadPoints(_CurrentNode);
        }

        private void MoveHere_Click(object sender, EventArgs e)
        {
            if (_MovingPoint != null)
                MovePointTo(_MenuLocation);
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            LoadPoints(_CurrentNode);
        }

        private void MovePoint_Click(object sender, EventArgs e)
        {
            _MovingPoint = MenuPoint();
        }

        private void DeletePoint_Click(object sender, EventArgs e)
        {
            NaviPoint point = MenuPoint();
            if (point != null)
            {
                PersistenceFacade.GetInstance.Remove(point, true);
                LoadPoints(_CurrentNode);
            }
        }

        /// <summary>The point of the pin the point menu was opened on.</summary>
        private NaviPoint MenuPoint()
        {
            Control pin = _PointMenu.SourceControl;
            return pin == null ? null : pin.Tag as NaviPoint;
        }
        #endregion

        #region Selecting
        private void Pin_MouseClick(object sender, MouseEventArgs e)
        {
            NaviPoint point = ((Control)sender).Tag as NaviPoint;
            if (e.Button == MouseButtons.Left && point != null && MouseClick != null)
                MouseClick(point.LinkedNodeID.ToString());
        }

        private void Pin_MouseLeave(object sender, EventArgs e)
        {
            if (_CurrentNode != null && MouseLeave != null)
                MouseLeave(_CurrentNode.Key);
        }

        private void PathLink_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SelectNode != null)
                SelectNode(((LinkLabel)sender).Tag.ToString());
        }

        private void GotoParent_Click(object sender, EventArgs e)
        {
            if (_CurrentNode != null && _CurrentNode.Parent != null && SelectNode != null)
                SelectNode(_CurrentNode.Parent.Key);
        }
        #endregion
    }
}
