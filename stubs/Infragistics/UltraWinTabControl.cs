// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinTabControl and Infragistics.Win.UltraWinTabs, the tab control on a TabControl. Each
// UltraTab names its page by key; a hidden tab keeps its place in Tabs but its page leaves the strip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabLayoutStyle { Default, SingleRowAutoSize, MultiRowSizeToFit }

    public enum TabOrientation { Default, LeftTop, TopLeft, BottomLeft }

    public enum TabStyle { Default, VisualStudio2005 }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Office2007Ribbon }

    public enum ViewStyle { Default, Office2003, Office2007 }

    public class UltraTab : KeyedSubObjectBase
    {
        private string text;
        private bool visible = true;

        internal UltraTabControlBase Control { get; set; }

        public UltraTabPageControl TabPage { get; set; }

        /// <summary>The caption; the key until set.</summary>
        public string Text
        {
            get { return text ?? Key; }
            set { text = value; if (TabPage != null) TabPage.Text = Text; }
        }

        public int Index => Control?.Tabs.IndexOf(this) ?? -1;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Control?.ShowPages(); }
        }

        public bool Selected
        {
            get { return Control != null && Control.SelectedTab == this; }
            set { if (value && Control != null && visible) Control.SelectedTab = this; }
        }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> tabs = new List<UltraTab>();
        private readonly UltraTabControlBase control;

        internal UltraTabsCollection(UltraTabControlBase control)
        {
            this.control = control;
        }

        public int Count => tabs.Count;
        public UltraTab this[int index] => tabs[index];
        public UltraTab this[string key] => tabs.FirstOrDefault(t => t.Key == key) ?? throw new ArgumentException("No tab " + key);

        public void AddRange(UltraTab[] tabs)
        {
            foreach (var tab in tabs)
            {
                tab.Control = control;
                this.tabs.Add(tab);
            }
            control.ShowPages();
        }

        internal int IndexOf(UltraTab tab) => tabs.IndexOf(tab);

        public IEnumerator<UltraTab> GetEnumerator() => tabs.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraTabPageControl : TabPage { }

    /// <summary>The page whose controls all tabs share; it holds them off the tab strip.</summary>
    public class UltraTabSharedControlsPage : TabPage { }

    public class UltraTabControlBase : TabControl
    {
        private UltraTabSharedControlsPage sharedControlsPage;
        private bool showing;

        public UltraTabControlBase()
        {
            Tabs = new UltraTabsCollection(this);
        }

        public UltraTabsCollection Tabs { get; }
        /// <summary>
        /// ViewStyle, like Style below, is kept but draws nothing different in this stub, unlike
        /// Infragistics.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }

        /// <summary>
        /// Setting the page only takes it off the strip, so its controls show on no tab in this
        /// stub; in Infragistics they show on every tab.
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return sharedControlsPage; }
            set
            {
                sharedControlsPage = value;
                if (value != null && TabPages.Contains(value)) TabPages.Remove(value);
            }
        }

        /// <summary>The selected tab.</summary>
        public new UltraTab SelectedTab
        {
            get { return Tabs.FirstOrDefault(t => t.TabPage != null && t.TabPage == base.SelectedTab); }
            set { if (value?.TabPage != null && TabPages.Contains(value.TabPage)) base.SelectedTab = value.TabPage; }
        }

        /// <summary>Puts the visible tabs' pages on the strip in tab order, captioned by the tabs.</summary>
        internal void ShowPages()
        {
            var selected = base.SelectedTab;
            showing = true;
            try
            {
                var pages = Tabs.Where(t => t.Visible && t.TabPage != null).Select(t => (TabPage)t.TabPage).ToList();
                foreach (var tab in Tabs) if (tab.TabPage != null) tab.TabPage.Text = tab.Text;
                foreach (var page in TabPages.Cast<TabPage>().ToList())
                    if (!pages.Contains(page) && Tabs.Any(t => t.TabPage == page)) TabPages.Remove(page);
                for (int i = 0; i < pages.Count; i++)
                {
                    if (i < TabPages.Count && TabPages[i] == pages[i]) continue;
                    if (TabPages.Contains(pages[i])) TabPages.Remove(pages[i]);
                    TabPages.Insert(i, pages[i]);
                }
                if (selected != null && TabPages.Contains(selected)) base.SelectedTab = selected;
            }
            finally
            {
                showing = false;
            }
            if (selected != base.SelectedTab) OnSelectedIndexChanged(EventArgs.Empty);
        }

        internal bool Showing => showing;
    }

    public class ActiveTabChangedEventArgs : EventArgs
    {
        internal ActiveTabChangedEventArgs(UltraTab tab)
        {
            Tab = tab;
        }

        public UltraTab Tab { get; }
    }

    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    public class UltraTabControl : UltraTabControlBase, ISupportInitialize
    {
        private TabLayoutStyle tabLayoutStyle;

        public UltraTabControlStyle Style { get; set; }

        /// <summary>MultiRowSizeToFit puts the tabs on as many rows as they need.</summary>
        public TabLayoutStyle TabLayoutStyle
        {
            get { return tabLayoutStyle; }
            set { tabLayoutStyle = value; Multiline = value == TabLayoutStyle.MultiRowSizeToFit; }
        }

        public UltraTab ActiveTab => SelectedTab;

        public event ActiveTabChangedEventHandler ActiveTabChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!Showing) ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs(SelectedTab));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
