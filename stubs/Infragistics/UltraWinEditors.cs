// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinEditors, the value editors (check, combo, colour, date, numeric, text, option set,
// picture, track bar), each on the nearest Windows Forms control.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double }

    public enum TrackBarViewStyle { Default, Office2007 }

    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        private EditCheckStyle style;

        public UltraCheckEditor()
        {
            appearance = new AppearanceSlot(() => appearance.Value.ApplyTo(this));
        }

        public new Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
        /// <summary>
        /// Stored but not applied in this stub; Infragistics draws the check editor's button in
        /// this style.
        /// </summary>
        public UIElementButtonStyle ButtonStyle { get; set; }

        /// <summary>The colour behind the check box itself.</summary>
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }

        /// <summary>Button shows the editor as a toggle button.</summary>
        public EditCheckStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                base.Appearance = value == EditCheckStyle.Button ? System.Windows.Forms.Appearance.Button : System.Windows.Forms.Appearance.Normal;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The drop-down editors: a combo box holding a value.</summary>
    public class TextEditorControlBase : ComboBox, ISupportInitialize
    {
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A combo box whose Value is the data value of the chosen entry (a value-list item, or a bound row's ValueMember).</summary>
    public class UltraComboEditor : TextEditorControlBase
    {
        private DropDownStyle dropDownStyle;

        public UltraComboEditor()
        {
            Items = new ValueListItemsCollection(ShowItems);
        }

        public new ValueListItemsCollection Items { get; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool ReadOnly { get; set; }

        public new DropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set
            {
                dropDownStyle = value;
                base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;

        /// <summary>An index past the entries (as on a list not filled yet) chooses no entry.</summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = value < base.Items.Count ? value : -1; }
        }

        /// <summary>The chosen entry's data value; with no entry chosen, the typed text in a drop-down, else null.</summary>
        public object Value
        {
            get
            {
                var item = SelectedIndex >= 0 ? base.Items[SelectedIndex] : null;
                if (item is ValueListItem listItem) return listItem.DataValue;
                if (item != null) return string.IsNullOrEmpty(ValueMember) ? item : FilterItemOnProperty(item, ValueMember);
                return dropDownStyle == DropDownStyle.DropDownList || Text.Length == 0 ? null : Text;
            }
            set
            {
                int index = IndexOfValue(value);
                if (index < 0 && dropDownStyle != DropDownStyle.DropDownList)
                {
                    SelectedIndex = -1;
                    Text = value?.ToString() ?? string.Empty;
                }
                else SelectedIndex = index;
            }
        }

        /// <summary>The chosen entry as a value-list item (for a bound row: its value and text), or null.</summary>
        public new ValueListItem SelectedItem
        {
            get
            {
                var item = SelectedIndex >= 0 ? base.Items[SelectedIndex] : null;
                return item as ValueListItem ?? (item == null ? null : new ValueListItem(Value, GetItemText(item)));
            }
        }

        /// <summary>Empties the editor's value; the list stays.</summary>
        public void Clear()
        {
            SelectedIndex = -1;
            Text = string.Empty;
        }

        private int IndexOfValue(object value)
        {
            if (value == null) return -1;
            for (int i = 0; i < base.Items.Count; i++)
            {
                var item = base.Items[i];
                var data = item is ValueListItem listItem ? listItem.DataValue
                    : string.IsNullOrEmpty(ValueMember) ? item : FilterItemOnProperty(item, ValueMember);
                if (Equals(data, value) || data != null && data.ToString() == value.ToString()) return i;
            }
            for (int i = 0; i < base.Items.Count; i++)
                if (GetItemText(base.Items[i]) == value.ToString()) return i;
            return -1;
        }

        private void ShowItems()
        {
            if (DataSource != null) DataSource = null;
            base.Items.Clear();
            foreach (var item in Items) base.Items.Add(item);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, e);
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (dropDownStyle != DropDownStyle.DropDownList && SelectedIndex < 0) ValueChanged?.Invoke(this, e);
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

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (ReadOnly && e is HandledMouseEventArgs handled) handled.Handled = true;
            else base.OnMouseWheel(e);
        }
    }

    /// <summary>A drop-down of the named colours, each drawn with its swatch; Value and Color are the chosen colour.</summary>
    public class UltraColorPicker : TextEditorControlBase
    {
        private Color defaultColor = Color.Empty;

        public UltraColorPicker()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
            {
                var color = Color.FromKnownColor(known);
                if (!color.IsSystemColor) Items.Add(color);
            }
        }

        /// <summary>The colour shown when no colour is chosen.</summary>
        public Color DefaultColor
        {
            get { return defaultColor; }
            set { defaultColor = value; Invalidate(); }
        }

        public Color Color => SelectedItem is Color color ? color : defaultColor;

        /// <summary>A Color, or a colour name.</summary>
        public object Value
        {
            get { return Color; }
            set
            {
                var color = value is Color c ? c : value == null ? Color.Empty : Color.FromName(value.ToString());
                int index = -1;
                for (int i = 0; i < Items.Count; i++)
                    if (((Color)Items[i]).Name == color.Name) index = i;
                if (index < 0 && !color.IsEmpty) index = Items.Add(color);
                SelectedIndex = index;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            var color = e.Index >= 0 ? (Color)Items[e.Index] : defaultColor;
            var swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4);
            using (var brush = new SolidBrush(color)) e.Graphics.FillRectangle(brush, swatch);
            e.Graphics.DrawRectangle(Pens.Black, swatch);
            TextRenderer.DrawText(e.Graphics, color.IsEmpty ? string.Empty : color.Name, e.Font,
                new Point(swatch.Right + 4, e.Bounds.Top + 1), e.ForeColor);
            e.DrawFocusRectangle();
        }
    }

    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        private UIElementBorderStyle borderStyle;

        public UltraTextEditor()
        {
            appearance = new AppearanceSlot(() => appearance.Value.ApplyTo(this));
        }

        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.Of(value); }
        }

        /// <summary>The text; setting it takes the value's text.</summary>
        public object Value
        {
            get { return Text; }
            set { Text = value?.ToString() ?? string.Empty; }
        }

        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraNumericEditorBase : NumericUpDown
    {
        /// <summary>
        /// Ignored here; Infragistics shows this character in the input mask's unfilled positions.
        /// </summary>
        public char PromptChar { get; set; }

        // Mono leaves ChangingText set when the formatted text equals the old one (no TextChanged follows),
        // so the user's next one-key edit would not count as an edit and Value would keep the old number.
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }

    /// <summary>
    /// A numeric up-down whose Value is an int, or a double with NumericType Double; MaskInput sets the decimals
    /// shown ("-nnn,nnn.nn", "{double:-9.4}"); with Nullable a null value shows NullText.
    /// </summary>
    public class UltraNumericEditor : UltraNumericEditorBase
    {
        private readonly AppearanceSlot appearance;
        private NumericType numericType;
        private string maskInput;
        private UIElementBorderStyle borderStyle;
        private bool isNull;

        public UltraNumericEditor()
        {
            appearance = new AppearanceSlot(() => appearance.Value.ApplyTo(this));
            Minimum = -1000000000000m;
            Maximum = 1000000000000m;
        }

        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public bool Nullable { get; set; }
        public string NullText { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.Of(value); }
        }

        public IFormatProvider FormatProvider
        {
            get { return numberFormat; }
            set
            {
                numberFormat = value;
                ShowDecimals();
            }
        }
        private IFormatProvider numberFormat;

        public NumericType NumericType
        {
            get { return numericType; }
            set { numericType = value; ShowDecimals(); }
        }

        /// <summary>
        /// Here the mask only sets the decimals and the thousands separator. Infragistics also
        /// limits what may be typed to the mask.
        /// </summary>
        public string MaskInput
        {
            get { return maskInput; }
            set { maskInput = value; ShowDecimals(); }
        }

        public object MinValue { get { return Minimum; } set { Minimum = Convert.ToDecimal(value); } }
        public object MaxValue { get { return Maximum; } set { Maximum = Convert.ToDecimal(value); } }

        public new object Value
        {
            get
            {
                if (isNull) return null;
                if (numericType == NumericType.Double) return (double)base.Value;
                return (int)Math.Round(base.Value);
            }
            set
            {
                if (value == null || value is DBNull)
                {
                    isNull = Nullable;
                    base.Value = Math.Max(Minimum, Math.Min(Maximum, 0m));
                    if (isNull) Text = NullText ?? string.Empty;
                    return;
                }
                isNull = false;
                base.Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value, CultureInfo.CurrentCulture)));
                UpdateEditText();
            }
        }

        /// <summary>Selects the whole text.</summary>
        public void SelectAll() => Select(0, Text.Length);

        private void ShowDecimals()
        {
            int decimals = numericType == NumericType.Double ? 2 : 0;
            if (!string.IsNullOrEmpty(maskInput))
            {
                int dot = maskInput.LastIndexOf('.');
                var tail = dot < 0 ? string.Empty : maskInput.Substring(dot + 1).TrimEnd('}');
                decimals = tail.Length > 0 && tail.All(char.IsDigit) ? int.Parse(tail) : tail.Count(c => c == 'n');
                ThousandsSeparator = maskInput.Contains(",");
            }
            if (numericType == NumericType.Integer) decimals = 0;
            DecimalPlaces = decimals;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (isNull && Text.Length > 0 && Text != NullText) isNull = false;
            base.OnTextChanged(e);
        }
    }

    /// <summary>A date-time picker whose Value is the DateTime, or null when Nullable and empty; MaskInput "{date}" or "{date} {time}".</summary>
    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        private string maskInput;
        private IFormatProvider formatProvider;
        private bool isNull;

        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public bool Nullable { get; set; }

        public IFormatProvider FormatProvider
        {
            get { return formatProvider; }
            set { formatProvider = value; ShowFormat(); }
        }

        /// <summary>
        /// Here only "{time}" in the mask matters, choosing the short date and time patterns.
        /// Infragistics enforces the mask while typing.
        /// </summary>
        public string MaskInput
        {
            get { return maskInput; }
            set { maskInput = value; ShowFormat(); }
        }

        public DateTime DateTime
        {
            get { return base.Value; }
            set { Value = value; }
        }

        public new object Value
        {
            get { return isNull ? null : (object)base.Value; }
            set
            {
                isNull = Nullable && (value == null || value is DBNull);
                if (!isNull && value != null && !(value is DBNull))
                {
                    var date = Convert.ToDateTime(value, formatProvider ?? CultureInfo.CurrentCulture);
                    base.Value = date < MinDate ? MinDate : date > MaxDate ? MaxDate : date;
                }
                ShowFormat();
            }
        }

        private void ShowFormat()
        {
            var dates = DateTimeFormatInfo.GetInstance(formatProvider ?? CultureInfo.CurrentCulture);
            Format = DateTimePickerFormat.Custom;
            if (isNull) CustomFormat = " ";
            else if (maskInput != null && maskInput.Contains("{time}")) CustomFormat = dates.ShortDatePattern + " " + dates.ShortTimePattern;
            else CustomFormat = dates.ShortDatePattern;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (isNull)
            {
                isNull = false;
                ShowFormat();
            }
            base.OnValueChanged(eventargs);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A set of option buttons, one for each item; CheckedIndex is the chosen one.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        private int itemSpacingVertical;
        private UIElementBorderStyle borderStyle;

        public UltraOptionSet()
        {
            Items = new ValueListItemsCollection(ShowItems);
        }

        public ValueListItemsCollection Items { get; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public int ItemSpacingVertical
        {
            get { return itemSpacingVertical; }
            set { itemSpacingVertical = value; ShowItems(); }
        }

        public int CheckedIndex
        {
            get
            {
                for (int i = 0; i < Controls.Count; i++)
                    if (((RadioButton)Controls[i]).Checked) return i;
                return -1;
            }
            set
            {
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
            }
        }

        private void ShowItems()
        {
            int checkedIndex = CheckedIndex;
            Controls.Clear();
            int y = 0;
            foreach (var item in Items)
            {
                var button = new RadioButton { Text = item.ToString(), AutoSize = true, Location = new Point(0, y) };
                Controls.Add(button);
                y += button.PreferredSize.Height + itemSpacingVertical;
            }
            CheckedIndex = checkedIndex;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraPictureBox : PictureBox
    {
        private UIElementBorderStyle borderStyle;

        /// <summary>
        /// Ignored here; Infragistics uses it for the shadow of its shadowed border styles.
        /// </summary>
        public Color BorderShadowColor { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = Borders.Of(value); }
        }
    }

    /// <summary>The middle mark of a track bar.</summary>
    public class TrackBarMidpointSettings
    {
        public int Value { get; set; }
    }

    public class UltraTrackBar : TrackBar
    {
        public TrackBarViewStyle ViewStyle { get; set; }
        public TrackBarMidpointSettings MidpointSettings { get; } = new TrackBarMidpointSettings();
        public int MinValue { get { return Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return Maximum; } set { Maximum = value; } }

        /// <summary>The value as an object, for designer code.</summary>
        public object ValueObject { get { return Value; } set { Value = Convert.ToInt32(value); } }
    }
}
