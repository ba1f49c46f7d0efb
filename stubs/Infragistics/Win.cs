// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win, the appearance and value-list objects, the UI elements the program tests for, and the shared enums.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>Colours, image and font of an element; the controls holding it show them and follow later changes.</summary>
    public class Appearance : SubObjectBase
    {
        private Color backColor = Color.Empty, foreColor = Color.Empty;
        private object image;

        public Appearance()
        {
            FontData = new FontData();
            FontData.Changed += (s, e) => OnChanged();
        }

        internal event EventHandler Changed;

        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        /// <summary>An Image, or a name the program gives (a name alone shows nothing).</summary>
        public object Image { get { return image; } set { image = value; OnChanged(); } }
        public FontData FontData { get; private set; }
        public Color BackColor2 { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public Color BorderColor { get; set; }
        public Alpha ImageBackgroundAlpha { get; set; }
        public TextTrimming TextTrimming { get; set; }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the set colours and font on a control.</summary>
        internal void ApplyTo(Control control)
        {
            if (!backColor.IsEmpty) control.BackColor = backColor;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            var font = FontData.ToFont(control.Font);
            if (font != null) control.Font = font;
        }

        internal Image ImageValue => image as Image;
    }

    /// <summary>An appearance property of a control: the control shows the appearance now and after each change of it.</summary>
    internal sealed class AppearanceSlot
    {
        private readonly Action apply;
        private readonly EventHandler handler;
        private Appearance value;

        internal AppearanceSlot(Action apply)
        {
            this.apply = apply;
            handler = (s, e) => apply();
            value = new Appearance();
            value.Changed += handler;
        }

        internal Appearance Value
        {
            get { return value; }
            set
            {
                if (this.value != null) this.value.Changed -= handler;
                this.value = value ?? new Appearance();
                this.value.Changed += handler;
                apply();
            }
        }
    }

    /// <summary>Font settings of an appearance, filled from the designer's resources.</summary>
    public class FontData
    {
        private string name;
        private float sizeInPoints;
        private DefaultableBoolean bold;

        internal event EventHandler Changed;

        public string Name { get { return name; } set { name = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public float SizeInPoints { get { return sizeInPoints; } set { sizeInPoints = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public DefaultableBoolean Bold { get { return bold; } set { bold = value; Changed?.Invoke(this, EventArgs.Empty); } }

        internal Font ToFont(Font baseFont)
        {
            if (string.IsNullOrEmpty(name) && sizeInPoints <= 0 && bold == DefaultableBoolean.Default) return null;
            var style = bold == DefaultableBoolean.True ? baseFont.Style | FontStyle.Bold
                : bold == DefaultableBoolean.False ? baseFont.Style & ~FontStyle.Bold : baseFont.Style;
            return new Font(string.IsNullOrEmpty(name) ? baseFont.FontFamily.Name : name, sizeInPoints > 0 ? sizeInPoints : baseFont.SizeInPoints, style);
        }
    }

    /// <summary>An entry of a value list: the value it stands for and the text shown.</summary>
    public class ValueListItem : SubObjectBase
    {
        public ValueListItem() { }

        internal ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        public object DataValue { get; set; }
        public string DisplayText { get; set; }

        public override string ToString() => DisplayText ?? DataValue?.ToString() ?? string.Empty;
    }

    /// <summary>The entries of an editor's value list; the editor is told of each change so it shows them.</summary>
    public class ValueListItemsCollection : Collection<ValueListItem>
    {
        private readonly Action changed;

        internal ValueListItemsCollection(Action changed)
        {
            this.changed = changed;
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            var item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }

        public void AddRange(ValueListItem[] items)
        {
            foreach (var item in items) Items.Add(item);
            changed();
        }

        protected override void InsertItem(int index, ValueListItem item) { base.InsertItem(index, item); changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void SetItem(int index, ValueListItem item) { base.SetItem(index, item); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    /// <summary>A part of a control under the mouse, with the part containing it and the object it shows.</summary>
    public class UIElement
    {
        private readonly object context;

        internal UIElement(UIElement parent, object context)
        {
            Parent = parent;
            this.context = context;
        }

        public UIElement Parent { get; }

        /// <summary>The object of the given type this element or a containing one shows, or null.</summary>
        public object GetContext(Type type)
        {
            for (var e = this; e != null; e = e.Parent)
                if (e.context != null && type.IsInstanceOfType(e.context)) return e.context;
            return null;
        }
    }

    /// <summary>The text part of an element.</summary>
    public class TextUIElement : UIElement
    {
        internal TextUIElement(UIElement parent, object context) : base(parent, context) { }
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element)
        {
            Element = element;
        }

        public UIElement Element { get; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    public enum DefaultableBoolean { Default, True, False }

    [Flags]
    public enum SpecialKeys { Alt = 1, Ctrl = 2, Shift = 4 }

    public enum Alpha { Default, Opaque, Transparent }

    public enum AutoCompleteMode { Default, None, Append }

    public enum DropDownStyle { Default, DropDown, DropDownList }

    public enum EditCheckStyle { Default, Button }

    public enum EmbeddableElementDisplayStyle { Default, Standard, Flat, VisualStudio, Office2007, WindowsVista, Office2010 }

    public enum GradientAlignment { Default, Element }

    public enum GradientStyle { Default, None, Horizontal, Vertical }

    public enum HeaderStyle { Default, WindowsXPCommand, WindowsVista }

    public enum TextTrimming { Default, EllipsisCharacter }

    public enum ToolTipDisplayStyle { Default, WindowsVista }

    public enum ToolTipImage { None, Default }

    public enum UIElementBorderStyle { Default, None, Solid, Dotted, FixedSingle, Rounded2, Rounded4, Rounded4Thick, WindowsVista }

    public enum UIElementButtonStyle
    {
        Default, Borderless, ButtonSoftFlat, FlatBorderless, Office2007RibbonButton, Office2010Button, OfficeXP2003Toolbar,
        VisualStudio2005Button, VisualStudio2005ButtonFlat, WindowsVista, WindowsVistaButton
    }

    internal static class Borders
    {
        /// <summary>The Windows Forms border nearest an element border style.</summary>
        internal static BorderStyle Of(UIElementBorderStyle style)
        {
            switch (style)
            {
                case UIElementBorderStyle.None: return BorderStyle.None;
                case UIElementBorderStyle.Default: return BorderStyle.Fixed3D;
                default: return BorderStyle.FixedSingle;
            }
        }
    }
}

namespace Infragistics.Win.Layout
{
    public enum DefaultableFlowLayoutAlignment { Default, Near, Center, Far }
}
