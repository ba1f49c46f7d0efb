// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinListView, the list view on a ListView. Each UltraListViewItem keeps its key, value,
// check state, group and image and is shown by a ListViewItem of its own; a hidden item stays in Items but not on
// screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle { List, Details, Icons, Thumbnails, Tiles }

    public enum AutoFitColumns { None, ResizeAllColumns }

    public enum CheckBoxStyle { None, CheckBox }

    public enum SelectionType { Default, None, Single, Extended }

    public class UltraListViewDetailsSettings
    {
        public bool AllowColumnSizing { get; set; } = true;
        public AutoFitColumns AutoFitColumns { get; set; }
        public CheckBoxStyle CheckBoxStyle { get; set; }
        public Size ColumnHeaderImageSize { get; set; }
        public HeaderStyle ColumnHeaderStyle { get; set; }
        public bool FullRowSelect { get; set; }
        public Size ImageSize { get; set; } = new Size(16, 16);
    }

    public class UltraListViewListSettings
    {
        public CheckBoxStyle CheckBoxStyle { get; set; }
        public int ColumnWidth { get; set; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public bool MultiColumn { get; set; } = true;
    }

    /// <summary>Image size of the icon, thumbnail and tile views.</summary>
    public class UltraListViewIconsSettings
    {
        public Size ImageSize { get; set; } = new Size(32, 32);
    }

    public class UltraListViewThumbnailsSettings
    {
        public Size ImageSize { get; set; } = new Size(96, 96);
    }

    public class UltraListViewTilesSettings
    {
        public Size ImageSize { get; set; } = new Size(32, 32);
    }

    public class UltraListViewItemSettings
    {
        public DefaultableBoolean AllowEdit { get; set; }
        public Image DefaultImage { get; set; }
        public bool HideSelection { get; set; } = true;
        public bool HotTracking { get; set; }
        public SelectionType SelectionType { get; set; }
        public bool SubItemsVisibleInToolTipByDefault { get; set; }
    }

    /// <summary>The look of a list view's scroll bars.</summary>
    public class ScrollBarLook
    {
        public DefaultableBoolean ShowMinMaxButtons { get; set; }
        public ScrollBarViewStyle ViewStyle { get; set; }
    }

    /// <summary>The column of the items' values in the details view.</summary>
    public class UltraListViewMainColumn
    {
        internal readonly ColumnHeader Header = new ColumnHeader { Width = 120 };

        public string Key { get { return Header.Name; } set { Header.Name = value; } }
        public string Text { get { return Header.Text; } set { Header.Text = value; } }
        public int Width { get { return Header.Width; } set { Header.Width = value; } }
        public int VisiblePositionInDetailsView { get; set; }
    }

    /// <summary>A column of the details view; sub-items go to the columns by their index in SubItemColumns.</summary>
    public class UltraListViewSubItemColumn : KeyedSubObjectBase
    {
        internal readonly ColumnHeader Header = new ColumnHeader { Width = 100 };

        public UltraListViewSubItemColumn(string key)
        {
            Key = key;
        }

        public override string Key { get { return Header.Name; } set { Header.Name = value; if (string.IsNullOrEmpty(Header.Text)) Header.Text = value; } }
        public string Text { get { return Header.Text; } set { Header.Text = value; } }
        public int Width { get { return Header.Width; } set { Header.Width = value; } }
        public int VisiblePositionInDetailsView { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance SubItemAppearance { get; set; }
    }

    public class UltraListViewSubItemColumnsCollection : IEnumerable<UltraListViewSubItemColumn>
    {
        private readonly List<UltraListViewSubItemColumn> columns = new List<UltraListViewSubItemColumn>();
        private readonly UltraListView listView;

        internal UltraListViewSubItemColumnsCollection(UltraListView listView)
        {
            this.listView = listView;
        }

        public int Count => columns.Count;
        public UltraListViewSubItemColumn this[int index] => columns[index];
        public UltraListViewSubItemColumn this[string key] => columns.Find(c => c.Key == key);

        public void AddRange(UltraListViewSubItemColumn[] columns)
        {
            this.columns.AddRange(columns);
            listView.ShowColumns();
        }

        public IEnumerator<UltraListViewSubItemColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraListViewSubItem
    {
        public object Value { get; set; }
    }

    public class UltraListViewGroup
    {
        internal readonly ListViewGroup Shown = new ListViewGroup();

        public string Key { get { return Shown.Name; } set { Shown.Name = value; } }
        public string Text { get { return Shown.Header; } set { Shown.Header = value; } }
    }

    public class UltraListViewGroupsCollection
    {
        private readonly List<UltraListViewGroup> groups = new List<UltraListViewGroup>();
        private readonly UltraListView listView;

        internal UltraListViewGroupsCollection(UltraListView listView)
        {
            this.listView = listView;
        }

        public UltraListViewGroup this[string key] => groups.FirstOrDefault(g => g.Key == key) ?? throw new ArgumentException("No group " + key);

        public UltraListViewGroup Add(UltraListViewGroup group)
        {
            groups.Add(group);
            listView.ShownGroups.Add(group.Shown);
            return group;
        }

        public bool Exists(string key) => groups.Any(g => g.Key == key);
    }

    public class UltraListViewItem
    {
        private readonly UltraListViewSubItem[] subItems;
        private readonly AppearanceSlot appearance;
        private object value;
        private bool visible = true;
        private CheckState checkState;
        private UltraListViewGroup group;

        public UltraListViewItem() : this(null, null) { }

        public UltraListViewItem(object value, UltraListViewSubItem[] subItems)
        {
            Shown = new ListViewItem { Tag = this };
            this.subItems = subItems ?? new UltraListViewSubItem[0];
            appearance = new AppearanceSlot(() => ListView?.ShowItem(this));
            Value = value;
        }

        public UltraListViewItem(object value, UltraListViewSubItem[] subItems, Appearance appearance) : this(value, subItems)
        {
            if (appearance != null) Appearance = appearance;
        }

        internal ListViewItem Shown { get; }
        internal UltraListView ListView { get; set; }
        internal IEnumerable<UltraListViewSubItem> SubItems => subItems;

        public string Key { get { return Shown.Name; } set { Shown.Name = value; } }
        public object Tag { get; set; }
        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }

        /// <summary>The item's value, shown as its text.</summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; Shown.Text = value?.ToString() ?? string.Empty; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set { checkState = value; Shown.Checked = value == CheckState.Checked; }
        }

        public UltraListViewGroup Group
        {
            get { return group; }
            set { group = value; Shown.Group = value?.Shown; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; ListView?.ShowItem(this); }
        }

        public int Index => ListView?.Items.IndexOf(this) ?? -1;
        public bool IsSelected => visible && Shown.Selected;

        internal void ShownChecked(bool isChecked) => checkState = isChecked ? CheckState.Checked : CheckState.Unchecked;
    }

    public class UltraListViewItemsCollection : IEnumerable<UltraListViewItem>
    {
        private readonly List<UltraListViewItem> items = new List<UltraListViewItem>();
        private readonly UltraListView listView;

        internal UltraListViewItemsCollection(UltraListView listView)
        {
            this.listView = listView;
        }

        public int Count => items.Count;
        public UltraListViewItem this[int index] => items[index];
        public UltraListViewItem this[string key] => items.FirstOrDefault(i => i.Key == key) ?? throw new ArgumentException("No item " + key);

        public UltraListViewItem Add(UltraListViewItem item)
        {
            item.ListView = listView;
            items.Add(item);
            listView.ShowItem(item);
            return item;
        }

        public void AddRange(UltraListViewItem[] items)
        {
            foreach (var item in items) Add(item);
        }

        public void Clear()
        {
            foreach (var item in items) item.ListView = null;
            items.Clear();
            listView.ShownItems.Clear();
        }

        public void RemoveAt(int index)
        {
            var item = items[index];
            items.RemoveAt(index);
            item.ListView = null;
            listView.ShownItems.Remove(item.Shown);
        }

        public bool Exists(string key) => items.Any(i => i.Key == key);
        public int IndexOf(string key) => items.FindIndex(i => i.Key == key);
        internal int IndexOf(UltraListViewItem item) => items.IndexOf(item);

        public IEnumerator<UltraListViewItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Items picked from a list view (checked or selected), in list order.</summary>
    public class UltraListViewSelectedItemsCollection : IEnumerable<UltraListViewItem>
    {
        private readonly List<UltraListViewItem> items;

        internal UltraListViewSelectedItemsCollection(IEnumerable<UltraListViewItem> items)
        {
            this.items = items.ToList();
        }

        public int Count => items.Count;
        public UltraListViewItem this[int index] => items[index];

        public IEnumerator<UltraListViewItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ItemActivatedEventArgs : EventArgs
    {
        internal ItemActivatedEventArgs(UltraListViewItem item)
        {
            Item = item;
        }

        public UltraListViewItem Item { get; }
    }

    public delegate void ItemActivatedEventHandler(object sender, ItemActivatedEventArgs e);

    public class UltraListView : ListView, ISupportInitialize
    {
        private UltraListViewStyle view;
        private UIElementBorderStyle borderStyle;

        public UltraListView()
        {
            Items = new UltraListViewItemsCollection(this);
            Groups = new UltraListViewGroupsCollection(this);
            SubItemColumns = new UltraListViewSubItemColumnsCollection(this);
            SmallImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            LargeImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            ShowColumns();
        }

        public new UltraListViewItemsCollection Items { get; }
        public new UltraListViewGroupsCollection Groups { get; }
        public UltraListViewSubItemColumnsCollection SubItemColumns { get; }
        public UltraListViewMainColumn MainColumn { get; } = new UltraListViewMainColumn();
        public UltraListViewDetailsSettings ViewSettingsDetails { get; } = new UltraListViewDetailsSettings();
        public UltraListViewListSettings ViewSettingsList { get; } = new UltraListViewListSettings();
        public UltraListViewIconsSettings ViewSettingsIcons { get; } = new UltraListViewIconsSettings();
        public UltraListViewThumbnailsSettings ViewSettingsThumbnails { get; } = new UltraListViewThumbnailsSettings();
        public UltraListViewTilesSettings ViewSettingsTiles { get; } = new UltraListViewTilesSettings();
        public UltraListViewItemSettings ItemSettings { get; } = new UltraListViewItemSettings();
        public ScrollBarLook ScrollBarLook { get; } = new ScrollBarLook();

        internal ListViewItemCollection ShownItems => base.Items;
        internal ListViewGroupCollection ShownGroups => base.Groups;

        public new UltraListViewSelectedItemsCollection CheckedItems => new UltraListViewSelectedItemsCollection(Items.Where(i => i.CheckState == CheckState.Checked));
        public new UltraListViewSelectedItemsCollection SelectedItems => new UltraListViewSelectedItemsCollection(Items.Where(i => i.IsSelected));

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.Of(value); }
        }

        public DefaultableBoolean GroupHeadersVisible
        {
            get { return ShowGroups ? DefaultableBoolean.True : DefaultableBoolean.False; }
            set { ShowGroups = value != DefaultableBoolean.False; }
        }

        /// <summary>Details and List show as such; Icons and Thumbnails as large icons; Tiles as tiles.</summary>
        public new UltraListViewStyle View
        {
            get { return view; }
            set { view = value; ShowView(); }
        }

        public event ItemActivatedEventHandler ItemActivated;

        /// <summary>Puts the main column and the sub-item columns on the details view, in visible position order.</summary>
        internal void ShowColumns()
        {
            Columns.Clear();
            Columns.Add(MainColumn.Header);
            foreach (var column in SubItemColumns) Columns.Add(column.Header);
            var order = new[] { MainColumn.VisiblePositionInDetailsView }.Concat(SubItemColumns.Select(c => c.VisiblePositionInDetailsView))
                .Select((position, index) => new { position, index }).OrderBy(x => x.position).ThenBy(x => x.index).Select(x => x.index).ToList();
            for (int i = 0; i < order.Count; i++) Columns[order[i]].DisplayIndex = i;
        }

        private void ShowView()
        {
            switch (view)
            {
                case UltraListViewStyle.Details: base.View = System.Windows.Forms.View.Details; break;
                case UltraListViewStyle.List: base.View = System.Windows.Forms.View.List; break;
                case UltraListViewStyle.Tiles: base.View = System.Windows.Forms.View.Tile; break;
                default: base.View = System.Windows.Forms.View.LargeIcon; break;
            }
            CheckBoxes = view == UltraListViewStyle.Details ? ViewSettingsDetails.CheckBoxStyle == CheckBoxStyle.CheckBox
                : view == UltraListViewStyle.List && ViewSettingsList.CheckBoxStyle == CheckBoxStyle.CheckBox;
            FullRowSelect = ViewSettingsDetails.FullRowSelect;
            MultiSelect = ItemSettings.SelectionType != SelectionType.Single;
            HideSelection = ItemSettings.HideSelection;
            HotTracking = ItemSettings.HotTracking;
            ShowItemToolTips = ItemSettings.SubItemsVisibleInToolTipByDefault;
            var small = view == UltraListViewStyle.Details ? ViewSettingsDetails.ImageSize : ViewSettingsList.ImageSize;
            var large = view == UltraListViewStyle.Thumbnails ? ViewSettingsThumbnails.ImageSize
                : view == UltraListViewStyle.Tiles ? ViewSettingsTiles.ImageSize : ViewSettingsIcons.ImageSize;
            ImageSizes(SmallImageList, small);
            ImageSizes(LargeImageList, large);
            foreach (var item in Items) ShowItem(item);
        }

        private static void ImageSizes(ImageList images, Size size)
        {
            size = new Size(Math.Max(1, Math.Min(256, size.Width)), Math.Max(1, Math.Min(256, size.Height)));
            if (images.ImageSize != size)
            {
                images.Images.Clear();
                images.ImageSize = size;
            }
        }

        /// <summary>Shows an item as it stands: on screen when visible, with its sub-items, tooltip and image.</summary>
        internal void ShowItem(UltraListViewItem item)
        {
            var shown = item.Shown;
            if (!item.Visible || item.ListView != this)
            {
                if (shown.ListView == this) base.Items.Remove(shown);
                return;
            }
            while (shown.SubItems.Count > 1) shown.SubItems.RemoveAt(1);
            foreach (var subItem in item.SubItems) shown.SubItems.Add(subItem?.Value?.ToString() ?? string.Empty);
            // The item's tooltip shows its sub-items, each after its column's text.
            shown.ToolTipText = !ItemSettings.SubItemsVisibleInToolTipByDefault ? string.Empty : string.Join(Environment.NewLine,
                item.SubItems.Select((subItem, index) => (index < SubItemColumns.Count ? SubItemColumns[index].Text + ": " : string.Empty) + subItem?.Value));
            var image = item.Appearance.ImageValue ?? ItemSettings.DefaultImage;
            shown.ImageKey = image == null ? string.Empty : ImageKeyOf(image);
            if (shown.ListView == this) return;
            int index = Items.TakeWhile(i => i != item).Count(i => i.Visible && i.Shown.ListView == this);
            base.Items.Insert(index, shown);
            shown.Checked = item.CheckState == CheckState.Checked;
        }

        private string ImageKeyOf(Image image)
        {
            var key = RuntimeHelpers.GetHashCode(image).ToString();
            if (!SmallImageList.Images.ContainsKey(key)) SmallImageList.Images.Add(key, image);
            if (!LargeImageList.Images.ContainsKey(key)) LargeImageList.Images.Add(key, image);
            return key;
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            (e.Item.Tag as UltraListViewItem)?.ShownChecked(e.Item.Checked);
        }

        /// <summary>An item becoming selected is the activated item.</summary>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            if (e.IsSelected && e.Item?.Tag is UltraListViewItem item) ItemActivated?.Invoke(this, new ItemActivatedEventArgs(item));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() => ShowView();
    }
}
