// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinGrid, the data side shared by the grid and the grid combo: bands and columns made
// from the bound list's item type (a list property gives a child band), and the rows and cells over its items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, NoEdit, Disabled }

    /// <summary>What a control showing rows is told when its rows or their settings change.</summary>
    internal interface IRowsOwner
    {
        /// <summary>The rows or the bands' columns changed: the display is rebuilt.</summary>
        void RowsChanged();

        void RowExpandedChanged(UltraGridRow row);

        void RowSelectedChanged(UltraGridRow row);
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn column;
        private string caption;
        private int visiblePosition;

        internal ColumnHeader(UltraGridColumn column)
        {
            this.column = column;
        }

        /// <summary>The header text; the column key until set.</summary>
        public string Caption
        {
            get { return caption ?? column.Key; }
            set { caption = value; column.Changed(); }
        }

        public int VisiblePosition
        {
            get { return visiblePosition; }
            set { visiblePosition = value; column.Changed(); }
        }
    }

    public class UltraGridColumn : KeyedSubObjectBase
    {
        private bool hidden;
        private int width;

        public UltraGridColumn(string key)
        {
            Key = key;
            Header = new ColumnHeader(this);
        }

        public ColumnHeader Header { get; }
        /// <summary>
        /// AutoCompleteMode, MinWidth and CellActivation are only stored in this stub, so nothing
        /// limits a column's width or a cell's editing, unlike Infragistics, which applies them.
        /// </summary>
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public int MinWidth { get; set; }
        public Activation CellActivation { get; set; }
        public UltraGridBand Band { get; internal set; }

        public bool Hidden
        {
            get { return hidden || Property == null; }
            set { hidden = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        /// <summary>The item property the column shows; null for a column of the layout the data does not have.</summary>
        internal PropertyDescriptor Property { get; set; }

        internal void Changed() => Band?.Changed();
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();
        private readonly UltraGridBand band;

        internal ColumnsCollection(UltraGridBand band)
        {
            this.band = band;
        }

        public int Count => columns.Count;
        public UltraGridColumn this[int index] => columns[index];
        public UltraGridColumn this[string key] => columns.FirstOrDefault(c => c.Key == key) ?? throw new ArgumentException("No column " + key);

        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn column in columns) Add(column);
        }

        internal void Add(UltraGridColumn column)
        {
            column.Band = band;
            columns.Add(column);
        }

        internal bool Exists(string key) => columns.Any(c => c.Key == key);

        /// <summary>The shown columns, in header position order.</summary>
        internal List<UltraGridColumn> Visible()
            => columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ThenBy(c => columns.IndexOf(c)).ToList();

        public IEnumerator<UltraGridColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One level of the data: the root list, or a list property of its items.</summary>
    public class UltraGridBand : KeyedSubObjectBase
    {
        private bool colHeadersVisible = true;

        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            ParentIndex = parentIndex;
            Columns = new ColumnsCollection(this);
            Override = new UltraGridOverride(Changed);
        }

        public ColumnsCollection Columns { get; }
        public UltraGridOverride Override { get; }

        public bool ColHeadersVisible
        {
            get { return colHeadersVisible; }
            set { colHeadersVisible = value; Changed(); }
        }

        public int Index => Bands == null ? -1 : Bands.IndexOf(this);

        internal int ParentIndex { get; set; }
        internal BandsCollection Bands { get; set; }
        internal UltraGridBand ParentBand { get; set; }
        internal PropertyDescriptor ListProperty { get; set; }
        internal bool HiddenBand { get; set; }
        internal List<UltraGridBand> ChildBands { get; } = new List<UltraGridBand>();

        internal void Changed() => Bands?.Owner?.RowsChanged();
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> bands = new List<UltraGridBand>();

        internal BandsCollection(IRowsOwner owner)
        {
            Owner = owner;
        }

        internal IRowsOwner Owner { get; }

        public int Count => bands.Count;
        public UltraGridBand this[int index] => bands[index];
        public UltraGridBand this[string key] => bands.FirstOrDefault(b => b.Key == key);

        internal int IndexOf(UltraGridBand band) => bands.IndexOf(band);

        internal void Add(UltraGridBand band)
        {
            band.Bands = this;
            bands.Add(band);
        }

        internal void Clear() => bands.Clear();

        public IEnumerator<UltraGridBand> GetEnumerator() => bands.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Makes the bands for a bound list: the root band (keyed by the list's type name) and one band for each list
        /// property of an item, found again in <paramref name="layoutBands"/> by key (the root by having no parent) so
        /// the layout's column settings hold. With hideNewBands, a band the layout does not name stays hidden.
        /// </summary>
        internal UltraGridBand Build(object list, IList<UltraGridBand> layoutBands, bool hideNewBands)
        {
            bands.Clear();
            var root = MakeBand(list.GetType().Name, -1, ItemProperties(list), null, layoutBands, hideNewBands);
            return root;
        }

        private UltraGridBand MakeBand(string key, int parentIndex, PropertyDescriptorCollection properties, UltraGridBand parent,
            IList<UltraGridBand> layoutBands, bool hideNewBands)
        {
            var band = layoutBands.FirstOrDefault(b => b.Key == key)
                ?? (parentIndex < 0 ? layoutBands.FirstOrDefault(b => b.ParentIndex < 0) : null);
            bool isNew = band == null;
            if (isNew) band = new UltraGridBand(key, parentIndex);
            band.Key = key;
            band.ParentIndex = parentIndex;
            band.ParentBand = parent;
            band.HiddenBand = isNew && hideNewBands && layoutBands.Count > 0 || parent != null && parent.HiddenBand;
            band.ChildBands.Clear();
            foreach (var column in band.Columns) column.Property = null;
            Add(band);
            var lists = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor property in properties)
            {
                if (IsList(property.PropertyType))
                {
                    lists.Add(property);
                    continue;
                }
                if (!band.Columns.Exists(property.Name))
                {
                    var added = new UltraGridColumn(property.Name);
                    added.Header.VisiblePosition = band.Columns.Count;
                    band.Columns.Add(added);
                }
                band.Columns[property.Name].Property = property;
            }
            foreach (var property in lists)
            {
                var child = MakeBand(property.Name, band.Index, TypeDescriptor.GetProperties(ItemType(property.PropertyType)), band,
                    layoutBands, hideNewBands);
                child.ListProperty = property;
                band.ChildBands.Add(child);
            }
            return band;
        }

        internal static PropertyDescriptorCollection ItemProperties(object list)
        {
            if (list is ITypedList typed) return typed.GetItemProperties(null);
            var type = ItemType(list.GetType());
            if (type == typeof(object) && list is IEnumerable items)
                foreach (var item in items) return TypeDescriptor.GetProperties(item);
            return TypeDescriptor.GetProperties(type);
        }

        private static bool IsList(Type type)
            => type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type) && !(type.IsArray && type.GetElementType().IsPrimitive);

        private static Type ItemType(Type listType)
        {
            if (listType.IsArray) return listType.GetElementType();
            var enumerable = listType.IsGenericType && listType.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? listType
                : listType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable?.GetGenericArguments()[0] ?? typeof(object);
        }
    }

    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }

        /// <summary>The item's property value; setting it writes the item's property and shows the new value.</summary>
        public object Value
        {
            get { return Row.GetCellValue(Column); }
            set
            {
                if (Column.Property == null || Column.Property.IsReadOnly) throw new InvalidOperationException("Column " + Column.Key + " cannot be written");
                Column.Property.SetValue(Row.ListObject, value);
                Row.Owner.RowsChanged();
            }
        }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow row;

        internal CellsCollection(UltraGridRow row)
        {
            this.row = row;
        }

        public UltraGridCell this[string key] => new UltraGridCell(row, row.Band.Columns[key]);

        public bool Exists(string key) => row.Band.Columns.Exists(key);
    }

    /// <summary>The rows of one child band under a row.</summary>
    public class UltraGridChildBand
    {
        internal UltraGridChildBand(UltraGridBand band, RowsCollection rows)
        {
            Band = band;
            Rows = rows;
        }

        public UltraGridBand Band { get; }
        public RowsCollection Rows { get; }
    }

    public class ChildBandsCollection : IEnumerable<UltraGridChildBand>
    {
        private readonly List<UltraGridChildBand> childBands;

        internal ChildBandsCollection(List<UltraGridChildBand> childBands)
        {
            this.childBands = childBands;
        }

        public int Count => childBands.Count;
        public UltraGridChildBand this[int index] => childBands[index];

        public IEnumerator<UltraGridChildBand> GetEnumerator() => childBands.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraGridRow
    {
        private readonly List<UltraGridChildBand> childBands = new List<UltraGridChildBand>();
        private bool expanded, hidden, selected;
        private Activation activation;

        internal UltraGridRow(UltraGridBand band, object listObject, UltraGridRow parentRow, IRowsOwner owner)
        {
            Band = band;
            ListObject = listObject;
            ParentRow = parentRow;
            Owner = owner;
            Cells = new CellsCollection(this);
            ChildBands = new ChildBandsCollection(childBands);
            CellAppearance = new Appearance();
            CellAppearance.Changed += (s, e) => Owner.RowsChanged();
            foreach (var child in band.ChildBands)
            {
                var rows = new RowsCollection(child, owner);
                if (child.ListProperty.GetValue(listObject) is IEnumerable items)
                    foreach (var item in items) rows.AddRow(new UltraGridRow(child, item, this, owner));
                childBands.Add(new UltraGridChildBand(child, rows));
            }
        }

        internal IRowsOwner Owner { get; }

        public UltraGridBand Band { get; }
        public object ListObject { get; }
        internal UltraGridRow ParentRow { get; }
        public CellsCollection Cells { get; }
        public ChildBandsCollection ChildBands { get; }
        public Appearance CellAppearance { get; }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                Owner.RowExpandedChanged(this);
            }
        }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; Owner.RowsChanged(); }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                selected = value;
                Owner.RowSelectedChanged(this);
            }
        }

        /// <summary>Disabled rows show greyed and cannot be chosen.</summary>
        public Activation Activation
        {
            get { return activation; }
            set { activation = value; Owner.RowsChanged(); }
        }

        public object GetCellValue(UltraGridColumn column) => column.Property?.GetValue(ListObject);

        public bool HasChild() => childBands.Any(c => !c.Band.HiddenBand && c.Rows.Count > 0);

        public bool HasParent() => ParentRow != null;

        internal void SetSelected(bool value) => selected = value;

        /// <summary>This row and the rows under it, depth first.</summary>
        internal IEnumerable<UltraGridRow> WithDescendants()
        {
            yield return this;
            foreach (var child in childBands)
                foreach (var row in child.Rows)
                    foreach (var descendant in row.WithDescendants()) yield return descendant;
        }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> rows = new List<UltraGridRow>();
        private readonly IRowsOwner owner;

        internal RowsCollection(UltraGridBand band, IRowsOwner owner)
        {
            Band = band;
            this.owner = owner;
        }

        public UltraGridBand Band { get; }
        public int Count => rows.Count;
        public UltraGridRow this[int index] => rows[index];

        /// <summary>The rows not hidden.</summary>
        public int VisibleRowCount => rows.Count(r => !r.Hidden);

        /// <summary>Expands every row with children, and with recursive also the rows under them.</summary>
        public void ExpandAll(bool recursive)
        {
            foreach (var row in rows)
            {
                if (row.HasChild()) row.Expanded = true;
                if (recursive)
                    foreach (var child in row.ChildBands) child.Rows.ExpandAll(true);
            }
        }

        public void Move(UltraGridRow row, int index)
        {
            rows.Remove(row);
            rows.Insert(index, row);
            owner.RowsChanged();
        }

        internal void AddRow(UltraGridRow row) => rows.Add(row);

        internal void Sort(UltraGridColumn column, bool descending)
        {
            var sorted = rows.Select((r, i) => new { r, i }).OrderBy(x => x.r.GetCellValue(column), Comparer.Instance).ThenBy(x => x.i)
                .Select(x => x.r).ToList();
            if (descending) sorted.Reverse();
            rows.Clear();
            rows.AddRange(sorted);
        }

        internal IEnumerable<UltraGridRow> AllRows() => rows.SelectMany(r => r.WithDescendants());

        public IEnumerator<UltraGridRow> GetEnumerator() => rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private sealed class Comparer : IComparer<object>
        {
            internal static readonly Comparer Instance = new Comparer();

            public int Compare(object x, object y)
            {
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                if (x is IComparable comparable && x.GetType() == y.GetType()) return comparable.CompareTo(y);
                return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }
        }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> rows;

        internal SelectedRowsCollection(List<UltraGridRow> rows)
        {
            this.rows = rows;
        }

        public int Count => rows.Count;
        public UltraGridRow this[int index] => rows[index];

        public IEnumerator<UltraGridRow> GetEnumerator() => rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The selected parts of a grid.</summary>
    public class Selected
    {
        private readonly Func<List<UltraGridRow>> rows;

        internal Selected(Func<List<UltraGridRow>> rows)
        {
            this.rows = rows;
        }

        /// <summary>The selected rows, in display order.</summary>
        public SelectedRowsCollection Rows => new SelectedRowsCollection(rows());
    }
}
