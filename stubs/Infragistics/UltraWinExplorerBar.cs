// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinExplorerBar, the explorer bar on a Panel: the selected group's caption over its items
// (flat buttons with image and text, raising ItemClick), and a button for each group to select it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum ItemDragStyle { None, Copy }

    public enum ItemHotTrackStyle { Default, Glow, UnderlineOnHover }

    public enum UltraExplorerBarStyle { Default, OutlookNavPane, OutlookNavigationPane }

    public enum UltraExplorerBarViewStyle { Default, BeveledEmboss3D, Office2007 }

    /// <summary>The small and large image appearance of items.</summary>
    public class ItemAppearances
    {
        private readonly AppearanceSlot appearance;

        internal ItemAppearances(Action changed)
        {
            appearance = new AppearanceSlot(changed);
        }

        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
    }

    public class UltraExplorerBarItemSettings
    {
        internal UltraExplorerBarItemSettings(Action changed)
        {
            AppearancesSmall = new ItemAppearances(changed);
            AppearancesLarge = new ItemAppearances(changed);
        }

        public ItemAppearances AppearancesSmall { get; }
        public ItemAppearances AppearancesLarge { get; }
        /// <summary>
        /// Drag, edit and hot-track settings are only stored in this stub, so items are never
        /// dragged, edited or hot-tracked, unlike Infragistics, which does all three.
        /// </summary>
        public ItemDragStyle AllowDragCopy { get; set; }
        public ItemDragStyle AllowDragMove { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
        public UIElementBorderStyle HotTrackBorderStyle { get; set; }
        public ItemHotTrackStyle HotTrackStyle { get; set; }
    }

    public class UltraExplorerBarGroupSettings
    {
        public DefaultableBoolean AllowEdit { get; set; }
        public DefaultableBoolean AllowItemDrop { get; set; }
        public DefaultableBoolean AllowItemUncheck { get; set; }
        public UIElementButtonStyle HeaderButtonStyle { get; set; }
    }

    public class UltraExplorerBarItem : KeyedSubObjectBase
    {
        private string text, toolTipText;
        private bool visible = true;

        public UltraExplorerBarItem() : this(null) { }

        public UltraExplorerBarItem(string key)
        {
            Key = key;
            Settings = new UltraExplorerBarItemSettings(Changed);
        }

        internal UltraExplorerBarGroup Group { get; set; }

        public UltraExplorerBarItemSettings Settings { get; }

        /// <summary>The caption; the key until set.</summary>
        public string Text { get { return text ?? Key; } set { text = value; Changed(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }

        private void Changed() => Group?.Changed();
    }

    public class UltraExplorerBarItemsCollection : IEnumerable<UltraExplorerBarItem>
    {
        private readonly List<UltraExplorerBarItem> items = new List<UltraExplorerBarItem>();
        private readonly UltraExplorerBarGroup group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
        {
            this.group = group;
        }

        public int Count => items.Count;
        public UltraExplorerBarItem this[int index] => items[index];
        public UltraExplorerBarItem this[string key] => items.FirstOrDefault(i => i.Key == key) ?? throw new ArgumentException("No item " + key);

        public UltraExplorerBarItem Add(UltraExplorerBarItem item)
        {
            item.Group = group;
            items.Add(item);
            group.Changed();
            return item;
        }

        public void AddRange(UltraExplorerBarItem[] items)
        {
            foreach (var item in items) Add(item);
        }

        public void Clear()
        {
            items.Clear();
            group.Changed();
        }

        public IEnumerator<UltraExplorerBarItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraExplorerBarGroup : KeyedSubObjectBase
    {
        private string text;

        public UltraExplorerBarGroup()
        {
            Items = new UltraExplorerBarItemsCollection(this);
        }

        internal UltraExplorerBar Bar { get; set; }

        public UltraExplorerBarItemsCollection Items { get; }

        /// <summary>The caption; the key until set.</summary>
        public string Text { get { return text ?? Key; } set { text = value; Changed(); } }

        public int Index => Bar?.Groups.IndexOf(this) ?? -1;

        internal void Changed() => Bar?.ShowGroups();
    }

    public class UltraExplorerBarGroupsCollection : IEnumerable<UltraExplorerBarGroup>
    {
        private readonly List<UltraExplorerBarGroup> groups = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar bar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
        {
            this.bar = bar;
        }

        public int Count => groups.Count;
        public UltraExplorerBarGroup this[int index] => groups[index];
        public UltraExplorerBarGroup this[string key] => groups.FirstOrDefault(g => g.Key == key) ?? throw new ArgumentException("No group " + key);

        public void AddRange(UltraExplorerBarGroup[] groups)
        {
            foreach (var group in groups)
            {
                group.Bar = bar;
                this.groups.Add(group);
            }
            bar.ShowGroups();
        }

        /// <summary>Takes the group off the bar.</summary>
        public void Remove(UltraExplorerBarGroup group, bool dispose)
        {
            // The dispose argument is ignored in this stub, so a removed group is only taken off
            // the bar and never disposed.
            groups.Remove(group);
            group.Bar = null;
            bar.ShowGroups();
        }

        internal int IndexOf(UltraExplorerBarGroup group) => groups.IndexOf(group);

        public IEnumerator<UltraExplorerBarGroup> GetEnumerator() => groups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ItemEventArgs : EventArgs
    {
        internal ItemEventArgs(UltraExplorerBarItem item)
        {
            Item = item;
        }

        public UltraExplorerBarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    public class UltraExplorerBar : Panel, ISupportInitialize
    {
        private readonly ToolTip toolTip = new ToolTip();
        private UltraExplorerBarGroup selectedGroup;
        private UIElementBorderStyle borderStyle;
        private Size imageSizeSmall = new Size(16, 16);
        private int initializing;

        public UltraExplorerBar()
        {
            Groups = new UltraExplorerBarGroupsCollection(this);
            ItemSettings = new UltraExplorerBarItemSettings(ShowGroups);
            AutoScroll = true;
        }

        public UltraExplorerBarGroupsCollection Groups { get; }
        public UltraExplorerBarItemSettings ItemSettings { get; }
        public UltraExplorerBarGroupSettings GroupSettings { get; } = new UltraExplorerBarGroupSettings();
        /// <summary>
        /// Style and ViewStyle are only stored in this stub and leave the drawing unchanged, unlike
        /// Infragistics, where they set the bar's look.
        /// </summary>
        public UltraExplorerBarStyle Style { get; set; }
        public UltraExplorerBarViewStyle ViewStyle { get; set; }
        public string SettingsKey { get; set; }
        public bool ShowDefaultContextMenu { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.Of(value); }
        }

        public Size ImageSizeSmall
        {
            get { return imageSizeSmall; }
            set { imageSizeSmall = value; ShowGroups(); }
        }

        /// <summary>The group whose items show; the first group until set.</summary>
        public UltraExplorerBarGroup SelectedGroup
        {
            get { return selectedGroup != null && selectedGroup.Bar == this ? selectedGroup : Groups.FirstOrDefault(); }
            set { selectedGroup = value; ShowGroups(); }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Rebuilds the shown caption, item buttons and group buttons.</summary>
        internal void ShowGroups()
        {
            if (initializing > 0) return;
            SuspendLayout();
            foreach (Control old in Controls.Cast<Control>().ToList()) old.Dispose();
            Controls.Clear();
            toolTip.RemoveAll();
            var group = SelectedGroup;
            if (group != null)
            {
                if (Groups.Count > 1)
                    foreach (var other in Groups.Reverse())
                    {
                        var groupButton = new Button { Text = other.Text, Dock = DockStyle.Bottom, FlatStyle = FlatStyle.Flat, Height = 26 };
                        groupButton.Font = new Font(Font, other == group ? FontStyle.Bold : FontStyle.Regular);
                        groupButton.Click += (s, e) => SelectedGroup = other;
                        Controls.Add(groupButton);
                    }
                var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
                foreach (var item in group.Items.Where(i => i.Visible)) panel.Controls.Add(ItemButton(item));
                Controls.Add(panel);
                panel.BringToFront();
                var caption = new Label { Text = group.Text, Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight };
                caption.Font = new Font(Font, FontStyle.Bold);
                Controls.Add(caption);
            }
            ResumeLayout();
        }

        private Button ItemButton(UltraExplorerBarItem item)
        {
            var image = item.Settings.AppearancesSmall.Appearance.ImageValue ?? ItemSettings.AppearancesSmall.Appearance.ImageValue;
            var button = new Button
            {
                Text = item.Text,
                FlatStyle = FlatStyle.Flat,
                TextAlign = ContentAlignment.MiddleLeft,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                AutoSize = true,
                MinimumSize = new Size(Math.Max(40, ClientSize.Width - 24), imageSizeSmall.Height + 6),
                Image = image == null ? null : new Bitmap(image, imageSizeSmall),
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += (s, e) => ItemClick?.Invoke(this, new ItemEventArgs(item));
            if (!string.IsNullOrEmpty(item.ToolTipText)) toolTip.SetToolTip(button, item.ToolTipText);
            return button;
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            foreach (var panel in Controls.OfType<FlowLayoutPanel>())
                foreach (Control button in panel.Controls) button.MinimumSize = new Size(Math.Max(40, ClientSize.Width - 24), button.MinimumSize.Height);
        }

        void ISupportInitialize.BeginInit() => initializing++;

        void ISupportInitialize.EndInit()
        {
            initializing--;
            ShowGroups();
        }
    }
}
