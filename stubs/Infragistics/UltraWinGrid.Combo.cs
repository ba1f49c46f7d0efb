// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinGrid.UltraCombo, the grid combo on a ComboBox: its list is the bound rows that are not
// hidden (disabled rows show greyed and cannot be chosen), each shown by its DisplayMember cell.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraComboStyle { DropDown, DropDownList }

    /// <summary>The check-box column settings of a grid combo.</summary>
    public class CheckedListSettings
    {
        /// <summary>The item property holding a row's check state; empty for none.</summary>
        public string CheckStateMember { get; set; }
    }

    public class UltraCombo : ComboBox, IRowsOwner, ISupportInitialize
    {
        private object dataSource;
        private string valueMember = string.Empty, displayMember = string.Empty;
        private RowsCollection rows;
        private UltraComboStyle dropDownStyle;
        private bool showing, choosing;
        private int lastIndex = -1;

        public UltraCombo()
        {
            DisplayLayout = new UltraGridLayout(this);
            rows = new RowsCollection(new UltraGridBand(string.Empty, -1), this);
            DrawMode = DrawMode.OwnerDrawFixed;
            FormattingEnabled = true;
        }

        public UIElementBorderStyle BorderStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public CheckedListSettings CheckedListSettings { get; } = new CheckedListSettings();
        public Size PreferredDropDownSize { get; set; }
        public bool ReadOnly { get; set; }

        public RowsCollection Rows => rows;

        /// <summary>The bands; the designer's band and column settings are kept through binding.</summary>
        public UltraGridLayout DisplayLayout { get; }

        /// <summary>The chosen row, or null.</summary>
        public UltraGridRow SelectedRow => SelectedItem as UltraGridRow;

        public new UltraComboStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set
            {
                dropDownStyle = value;
                base.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set { SetDataBinding(value, null, false); }
        }

        /// <summary>The column whose cell is the row's Value.</summary>
        public new string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? string.Empty; }
        }

        /// <summary>The column whose cell is shown for a row.</summary>
        public new string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; ShowRows(); }
        }

        public event EventHandler ValueChanged;

        public void SetDataBinding(object dataSource, string dataMember, bool hideNewBands)
        {
            this.dataSource = dataSource is IListSource source ? source.GetList() : dataSource;
            if (this.dataSource == null) rows = new RowsCollection(new UltraGridBand(string.Empty, -1), this);
            else
            {
                var root = DisplayLayout.Bands.Build(this.dataSource, DisplayLayout.BandsSerializer, hideNewBands);
                rows = new RowsCollection(root, this);
                foreach (var item in (IEnumerable)this.dataSource) rows.AddRow(new UltraGridRow(root, item, null, this));
            }
            ShowRows();
        }

        /// <summary>The chosen row's ValueMember cell; with no row chosen, the typed text in a drop-down, else null.</summary>
        public object Value
        {
            get
            {
                if (SelectedItem is UltraGridRow row) return CellOf(row, valueMember);
                return dropDownStyle == UltraComboStyle.DropDownList || Text.Length == 0 ? null : Text;
            }
            set
            {
                var row = rows.FirstOrDefault(r => !r.Hidden && Equals(CellOf(r, valueMember)?.ToString(), value?.ToString()) && value != null);
                if (row != null) Choose(row);
                else
                {
                    SelectedIndex = -1;
                    if (dropDownStyle == UltraComboStyle.DropDown) Text = value?.ToString() ?? string.Empty;
                }
            }
        }

        /// <summary>Whether a shown row's text is the given text.</summary>
        public bool IsItemInList(string text) => rows.Any(r => !r.Hidden && TextOf(r) == text);

        private object CellOf(UltraGridRow row, string member)
            => member.Length > 0 && row.Band.Columns.Exists(member) ? row.GetCellValue(row.Band.Columns[member]) : row.ListObject;

        private string TextOf(UltraGridRow row) => Convert.ToString(CellOf(row, displayMember));

        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            if (e.ListItem is UltraGridRow row) e.Value = TextOf(row);
            else base.OnFormat(e);
        }

        void IRowsOwner.RowsChanged() => ShowRows();

        void IRowsOwner.RowExpandedChanged(UltraGridRow row) { }

        /// <summary>A row set Selected becomes the chosen row.</summary>
        void IRowsOwner.RowSelectedChanged(UltraGridRow row)
        {
            if (row.Selected) Choose(row);
            else if (SelectedItem == row) SelectedIndex = -1;
        }

        /// <summary>Chooses a row from code; a disabled row can be chosen this way, though not by the user.</summary>
        private void Choose(UltraGridRow row)
        {
            choosing = true;
            try
            {
                SelectedItem = row;
            }
            finally
            {
                choosing = false;
            }
        }

        private void ShowRows()
        {
            var chosen = SelectedItem as UltraGridRow;
            showing = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                foreach (var row in rows) if (!row.Hidden) Items.Add(row);
                SelectedIndex = chosen != null ? Items.IndexOf(chosen) : -1;
                EndUpdate();
            }
            finally
            {
                showing = false;
            }
            if (SelectedItem != chosen) OnChosen();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedItem is UltraGridRow row && row.Activation == Activation.Disabled && !showing && !choosing)
            {
                SelectedIndex = lastIndex;
                return;
            }
            base.OnSelectedIndexChanged(e);
            if (!showing) OnChosen();
        }

        private void OnChosen()
        {
            lastIndex = SelectedIndex;
            foreach (var row in rows) row.SetSelected(row == SelectedItem);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (dropDownStyle == UltraComboStyle.DropDown && SelectedIndex < 0 && !showing) ValueChanged?.Invoke(this, e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && Items[e.Index] is UltraGridRow row)
            {
                var color = row.Activation == Activation.Disabled ? SystemColors.GrayText : e.ForeColor;
                TextRenderer.DrawText(e.Graphics, TextOf(row), e.Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (ReadOnly) BeginInvoke(new MethodInvoker(() => DroppedDown = false));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ReadOnly && e.KeyCode != Keys.Tab) e.SuppressKeyPress = e.Handled = true;
            base.OnKeyDown(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
