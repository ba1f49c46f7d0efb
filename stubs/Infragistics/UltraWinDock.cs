// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinDock, the dock manager. The designer puts each pane's control in a DockableWindow inside
// a WindowDockingArea on the host form; the manager docks each area to its side at its size, at most a third of the
// host (with a splitter to resize it), shows and closes panes by key, and saves and loads the panes' state as XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }

    public enum DefaultableOrientation { Default, Horizontal, Vertical }

    public enum DragWindowStyle { Default, TabbedMdiStyle }

    public enum Location { Default, Top, Bottom }

    public enum WindowStyle { Default, SlidingTab }

    public class DockableGroupSettings
    {
        public DefaultableOrientation SlidingGroupOrientation { get; set; }
        public Location TabLocation { get; set; }
        public TabStyle TabStyle { get; set; }
    }

    public class DockablePaneBase
    {
        /// <summary>Lets the pane's control grow again: removes its maximum size.</summary>
        public void ResetMaximumSize()
        {
            if (this is DockableControlPane pane && pane.Control != null) pane.Control.MaximumSize = Size.Empty;
        }
    }

    public class DockableControlPane : DockablePaneBase
    {
        private bool closed;

        public DockableControlPane(Guid id, Guid parentId, int parentIndex, Guid dockAreaId, int dockAreaIndex) { }

        internal UltraDockManager Manager { get; set; }
        internal DockAreaPane Area { get; set; }

        public Control Control { get; set; }
        public string Key { get; set; }
        public Size FlyoutSize { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
        public Size Size { get; set; }

        public bool Closed => closed;

        public void Show()
        {
            closed = false;
            Manager?.ShowArea(Area);
        }

        public void Close()
        {
            closed = true;
            Manager?.ShowArea(Area);
            Manager?.OnPaneHidden(this);
        }

        internal void SetClosed(bool value) => closed = value;
    }

    public class DockablePanesCollection : IEnumerable<DockablePaneBase>
    {
        private readonly List<DockablePaneBase> panes = new List<DockablePaneBase>();

        public void AddRange(DockablePaneBase[] panes) => this.panes.AddRange(panes);

        public IEnumerator<DockablePaneBase> GetEnumerator() => panes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The panes docked together on one side of the host.</summary>
    public class DockAreaPane : DockablePaneBase
    {
        public DockAreaPane(DockedLocation location, Guid id)
        {
            DockedLocation = location;
        }

        public DockedLocation DockedLocation { get; }
        public DockablePanesCollection Panes { get; } = new DockablePanesCollection();
        public Guid DockedBefore { get; set; }
        public Point FloatingLocation { get; set; }
        public Size Size { get; set; }

        internal WindowDockingArea DockingArea { get; set; }
        internal Splitter Splitter { get; set; }
    }

    public class DockAreasCollection : IEnumerable<DockAreaPane>
    {
        private readonly List<DockAreaPane> areas = new List<DockAreaPane>();

        public void AddRange(DockAreaPane[] areas) => this.areas.AddRange(areas);

        public IEnumerator<DockAreaPane> GetEnumerator() => areas.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DockableControlPanesCollection
    {
        private readonly UltraDockManager manager;

        internal DockableControlPanesCollection(UltraDockManager manager)
        {
            this.manager = manager;
        }

        public DockableControlPane this[string key] => manager.AllPanes().FirstOrDefault(p => p.Key == key) ?? throw new ArgumentException("No pane " + key);
    }

    public class PaneEventArgs : EventArgs
    {
        internal PaneEventArgs(DockablePaneBase pane)
        {
            Pane = pane;
        }

        public DockablePaneBase Pane { get; }
    }

    public delegate void PaneEventHandler(object sender, PaneEventArgs e);

    public class PaneHiddenEventArgs : EventArgs
    {
        internal PaneHiddenEventArgs(DockableControlPane pane)
        {
            Pane = pane;
        }

        public DockableControlPane Pane { get; }
    }

    public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

    /// <summary>The host's area for the panes of one side.</summary>
    public class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>The window holding one pane's control.</summary>
    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>The host's strip for the tabs of unpinned panes; no pane is unpinned here, so it stays hidden.</summary>
    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>The fly-out of an unpinned pane; no pane is unpinned here, so it stays hidden.</summary>
    public class AutoHideControl : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    public class UltraDockManager : Component, ISupportInitialize
    {
        private Control hostControl;

        public UltraDockManager(IContainer container)
        {
            container?.Add(this);
            ControlPanes = new DockableControlPanesCollection(this);
        }

        public DockAreasCollection DockAreas { get; } = new DockAreasCollection();
        public DockableControlPanesCollection ControlPanes { get; }
        public DockableGroupSettings DefaultGroupSettings { get; } = new DockableGroupSettings();
        public DragWindowStyle DragWindowStyle { get; set; }
        public string SettingsKey { get; set; }
        public TabStyle UnpinnedTabStyle { get; set; }
        public WindowStyle WindowStyle { get; set; }

        public Control HostControl
        {
            get { return hostControl; }
            set
            {
                if (hostControl != null) hostControl.HandleCreated -= OnHostHandleCreated;
                if (hostControl != null) hostControl.Resize -= OnHostResize;
                hostControl = value;
                if (hostControl != null) hostControl.HandleCreated += OnHostHandleCreated;
                if (hostControl != null) hostControl.Resize += OnHostResize;
            }
        }

        /// <summary>Raised when a pane is docked elsewhere; panes here stay where the designer put them, so it never is.</summary>
#pragma warning disable CS0067
        public event PaneEventHandler AfterDockChange;
#pragma warning restore CS0067
        public event PaneHiddenEventHandler PaneHidden;

        internal IEnumerable<DockableControlPane> AllPanes() => DockAreas.SelectMany(a => a.Panes.OfType<DockableControlPane>());

        internal void OnPaneHidden(DockableControlPane pane) => PaneHidden?.Invoke(this, new PaneHiddenEventArgs(pane));

        private void OnHostHandleCreated(object sender, EventArgs e) => DockPanes();

        private void OnHostResize(object sender, EventArgs e)
        {
            foreach (var area in DockAreas) FitArea(area);
        }

        /// <summary>Gives a docked area its size, but at most a third of the host's client area, so that the
        /// document area between the docked areas keeps room on a host smaller than the areas' sizes need.</summary>
        private void FitArea(DockAreaPane area)
        {
            if (area.DockingArea == null) return;
            if (area.DockingArea.Dock == DockStyle.Left || area.DockingArea.Dock == DockStyle.Right)
                area.DockingArea.Width = Math.Min(area.Size.Width, hostControl.ClientSize.Width / 3);
            else area.DockingArea.Height = Math.Min(area.Size.Height, hostControl.ClientSize.Height / 3);
        }

        /// <summary>Docks each area to its side at its size and hides the areas and strips without panes.</summary>
        private void DockPanes()
        {
            if (hostControl == null) return;
            foreach (var area in DockAreas)
            {
                foreach (var pane in area.Panes.OfType<DockableControlPane>())
                {
                    pane.Manager = this;
                    pane.Area = area;
                    if (pane.Control == null) continue;
                    pane.Control.Dock = DockStyle.Fill;
                    if (pane.Control.Parent is DockableWindow window)
                    {
                        window.Dock = DockStyle.Fill;
                        area.DockingArea = window.Parent as WindowDockingArea;
                    }
                }
                if (area.DockingArea == null) continue;
                var dock = area.DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left
                    : area.DockedLocation == DockedLocation.DockedRight ? DockStyle.Right
                    : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : DockStyle.Bottom;
                area.DockingArea.Dock = dock;
                FitArea(area);
                if (area.Splitter == null && area.DockingArea.Parent != null)
                {
                    var parent = area.DockingArea.Parent;
                    area.Splitter = new Splitter { Dock = dock };
                    area.Splitter.SplitterMoved += (s, e) => area.Size = area.DockingArea.Size;
                    parent.Controls.Add(area.Splitter);
                    parent.Controls.SetChildIndex(area.Splitter, parent.Controls.GetChildIndex(area.DockingArea));
                }
                ShowArea(area);
            }
            var used = DockAreas.Select(a => a.DockingArea).ToList();
            foreach (Control control in hostControl.Controls)
                if (control is WindowDockingArea empty && empty.Owner == this && !used.Contains(empty)
                    || control is UnpinnedTabArea unpinned && unpinned.Owner == this
                    || control is AutoHideControl autoHide && autoHide.Owner == this)
                    control.Visible = false;
        }

        internal void ShowArea(DockAreaPane area)
        {
            if (area?.DockingArea == null) return;
            bool open = area.Panes.OfType<DockableControlPane>().Any(p => !p.Closed);
            area.DockingArea.Visible = open;
            if (area.Splitter != null) area.Splitter.Visible = open;
        }

        /// <summary>Writes each pane's key, closed state and area size in a SOAP envelope, below the nodes the
        /// program looks for in its body after the save (ControlPanes, DefaultGroupSettings, DockableControlPanesCollection).</summary>
        public void SaveAsXML(string fileName)
        {
            const string soap = "http://schemas.xmlsoap.org/soap/envelope/";
            using (var writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("SOAP-ENV", "Envelope", soap);
                writer.WriteStartElement("SOAP-ENV", "Body", soap);
                writer.WriteStartElement("UltraDockManager");
                writer.WriteElementString("DefaultGroupSettings", "");
                writer.WriteStartElement("ControlPanes");
                writer.WriteStartElement("DockableControlPanesCollection");
                foreach (var area in DockAreas)
                    foreach (var pane in area.Panes.OfType<DockableControlPane>())
                    {
                        writer.WriteStartElement("Pane");
                        writer.WriteAttributeString("Key", pane.Key);
                        writer.WriteAttributeString("Closed", pane.Closed ? "true" : "false");
                        writer.WriteAttributeString("Width", area.Size.Width.ToString(CultureInfo.InvariantCulture));
                        writer.WriteAttributeString("Height", area.Size.Height.ToString(CultureInfo.InvariantCulture));
                        writer.WriteEndElement();
                    }
                writer.WriteEndDocument();
            }
        }

        /// <summary>Reads back what SaveAsXML wrote: each known pane's closed state and its area's size.</summary>
        public void LoadFromXML(string fileName)
        {
            var document = new XmlDocument();
            document.Load(fileName);
            foreach (XmlElement element in document.GetElementsByTagName("Pane"))
            {
                var area = DockAreas.FirstOrDefault(a => a.Panes.OfType<DockableControlPane>().Any(p => p.Key == element.GetAttribute("Key")));
                if (area == null) continue;
                var pane = area.Panes.OfType<DockableControlPane>().First(p => p.Key == element.GetAttribute("Key"));
                pane.SetClosed(element.GetAttribute("Closed") == "true");
                area.Size = new Size(int.Parse(element.GetAttribute("Width"), CultureInfo.InvariantCulture),
                    int.Parse(element.GetAttribute("Height"), CultureInfo.InvariantCulture));
            }
            DockPanes();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() => DockPanes();
    }
}
