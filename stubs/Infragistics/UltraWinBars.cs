// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinProgressBar and Infragistics.Win.UltraWinScrollBar, on ProgressBar and HScrollBar.
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, SegmentedPartial }

    public class UltraProgressBar : System.Windows.Forms.ProgressBar
    {
        private ProgressBarStyle style;

        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>SegmentedPartial shows the bar in blocks.</summary>
        public new ProgressBarStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                base.Style = value == ProgressBarStyle.SegmentedPartial ? System.Windows.Forms.ProgressBarStyle.Blocks : System.Windows.Forms.ProgressBarStyle.Continuous;
            }
        }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle { Default, Office2007, Office2010 }

    /// <summary>The scroll bar's range and behaviour, kept on the scroll bar itself.</summary>
    public class ScrollBarInfo
    {
        private readonly ScrollBar bar;

        internal ScrollBarInfo(ScrollBar bar)
        {
            this.bar = bar;
        }

        public bool Enabled { get { return bar.Enabled; } set { bar.Enabled = value; } }
        public int LargeChange { get { return bar.LargeChange; } set { bar.LargeChange = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
        public bool SetFocusOnClick { get; set; }
        public ScrollBarViewStyle ViewStyle { get; set; }
    }

    public class UltraScrollBar : HScrollBar, ISupportInitialize
    {
        public UltraScrollBar()
        {
            ScrollBarInfo = new ScrollBarInfo(this);
        }

        public ScrollBarInfo ScrollBarInfo { get; }
        public System.Drawing.Size NonAutoSize { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
