// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinTabbedMdi, the tabbed MDI manager: a tab strip at the top of the MDI parent with a tab
// for each MDI child; the child of the chosen tab is maximized and brought to the front.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public enum ViewStyle { Default, Office2007 }

    public enum MdiTabPosition { Before, After }

    public class MdiTabGroupSettings
    {
        public TabOrientation TabOrientation { get; set; }
    }

    /// <summary>The tab of one MDI child.</summary>
    public class MdiTab
    {
        internal MdiTab(Form form, MdiTabGroup tabGroup)
        {
            Form = form;
            TabGroup = tabGroup;
            Page = new TabPage { Text = form.Text, Tag = this };
        }

        internal TabPage Page { get; }

        public Form Form { get; }
        public MdiTabGroup TabGroup { get; }

        public string ToolTip
        {
            get { return Page.ToolTipText; }
            set { Page.ToolTipText = value; }
        }

        /// <summary>Moves this tab before or after another tab of the group.</summary>
        public void Reposition(MdiTab tab, MdiTabPosition position) => TabGroup.Move(this, tab, position);
    }

    /// <summary>The tabs of the strip.</summary>
    public class MdiTabGroup
    {
        internal MdiTabGroup(MdiTabGroupsCollection groups)
        {
            Groups = groups;
        }

        internal MdiTabGroupsCollection Groups { get; }
        internal List<MdiTab> Tabs { get; } = new List<MdiTab>();
        internal TabControl Strip { get; set; }

        public int Index => Groups.IndexOf(this);

        public MdiTab FirstDisplayedTab => Strip.TabPages.Count > 0 ? (MdiTab)Strip.TabPages[0].Tag : null;

        internal void Move(MdiTab tab, MdiTab anchor, MdiTabPosition position)
        {
            if (tab == anchor || !Strip.TabPages.Contains(anchor.Page)) return;
            bool selected = Strip.SelectedTab == tab.Page;
            Strip.TabPages.Remove(tab.Page);
            int index = Strip.TabPages.IndexOf(anchor.Page) + (position == MdiTabPosition.After ? 1 : 0);
            Strip.TabPages.Insert(index, tab.Page);
            if (!selected) return;
            Strip.SelectedTab = tab.Page;
            tab.Form.Activate();
        }
    }

    public class MdiTabGroupsCollection : IEnumerable<MdiTabGroup>
    {
        private readonly List<MdiTabGroup> groups = new List<MdiTabGroup>();

        public int Count => groups.Count;
        public MdiTabGroup this[int index] => groups[index];

        internal void Add(MdiTabGroup group) => groups.Add(group);
        internal void Remove(MdiTabGroup group) => groups.Remove(group);
        internal int IndexOf(MdiTabGroup group) => groups.IndexOf(group);

        public IEnumerator<MdiTabGroup> GetEnumerator() => groups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class MdiTabEventArgs : EventArgs
    {
        internal MdiTabEventArgs(MdiTab tab)
        {
            Tab = tab;
        }

        public MdiTab Tab { get; }
    }

    public delegate void MdiTabEventHandler(object sender, MdiTabEventArgs e);

    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        private readonly MdiTabGroup group;
        /// <summary>
        /// One strip docked at the top holds every tab. TabGroupSettings.TabOrientation and
        /// AllowNestedTabGroups are ignored in this stub, while Infragistics places the tabs by
        /// orientation and can split them into several groups.
        /// </summary>
        private readonly TabControl strip = new TabControl { Dock = DockStyle.Top, Height = 24, ShowToolTips = true };
        private Form mdiParent;
        private MdiTab hovered;
        private bool selecting;

        public UltraTabbedMdiManager(IContainer container)
        {
            container?.Add(this);
            group = new MdiTabGroup(TabGroups) { Strip = strip };
            strip.Visible = false;
            strip.SelectedIndexChanged += (s, e) => ActivateSelected();
            strip.MouseMove += OnStripMouseMove;
            strip.MouseLeave += (s, e) => Hover(null);
        }

        public MdiTabGroupsCollection TabGroups { get; } = new MdiTabGroupsCollection();
        public MdiTabGroupSettings TabGroupSettings { get; } = new MdiTabGroupSettings();
        public bool AllowMaximize { get; set; }
        public DefaultableBoolean AllowNestedTabGroups { get; set; }
        public string SettingsKey { get; set; }
        /// <summary>
        /// ViewStyle is kept but changes nothing here, unlike Infragistics.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }

        public bool ShowToolTips
        {
            get { return strip.ShowToolTips; }
            set { strip.ShowToolTips = value; }
        }

        public event MdiTabEventHandler TabDisplaying;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate -= OnMdiChildActivate;
                    mdiParent.Controls.Remove(strip);
                }
                mdiParent = value;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate += OnMdiChildActivate;
                    mdiParent.Controls.Add(strip);
                }
            }
        }

        /// <summary>The tab of an MDI child, or null when the form has no tab.</summary>
        public MdiTab TabFromForm(Form form) => group.Tabs.FirstOrDefault(t => t.Form == form);

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            var form = mdiParent.ActiveMdiChild;
            if (form == null) return;
            var tab = TabFromForm(form);
            if (tab == null)
            {
                tab = new MdiTab(form, group);
                group.Tabs.Add(tab);
                if (group.Tabs.Count == 1) TabGroups.Add(group);
                form.TextChanged += (s, a) => tab.Page.Text = form.Text;
                form.FormClosed += (s, a) => RemoveTab(tab);
                selecting = true;
                strip.TabPages.Add(tab.Page);
                selecting = false;
                strip.Visible = true;
                TabDisplaying?.Invoke(this, new MdiTabEventArgs(tab));
                if (AllowMaximize) form.WindowState = FormWindowState.Maximized;
            }
            selecting = true;
            strip.SelectedTab = tab.Page;
            selecting = false;
        }

        private void RemoveTab(MdiTab tab)
        {
            group.Tabs.Remove(tab);
            strip.TabPages.Remove(tab.Page);
            if (group.Tabs.Count == 0)
            {
                TabGroups.Remove(group);
                strip.Visible = false;
            }
        }

        private void ActivateSelected()
        {
            if (selecting || !(strip.SelectedTab?.Tag is MdiTab tab)) return;
            tab.Form.Activate();
            tab.Form.BringToFront();
        }

        private void OnStripMouseMove(object sender, MouseEventArgs e)
        {
            MdiTab over = null;
            for (int i = 0; i < strip.TabCount; i++)
                if (strip.GetTabRect(i).Contains(e.Location)) over = (MdiTab)strip.TabPages[i].Tag;
            Hover(over);
        }

        private void Hover(MdiTab tab)
        {
            if (tab == hovered) return;
            if (hovered != null) MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new UIElement(null, hovered)));
            hovered = tab;
            if (tab != null) MouseEnterElement?.Invoke(this, new UIElementEventArgs(new UIElement(null, tab)));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
