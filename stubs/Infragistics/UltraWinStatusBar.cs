// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinStatusBar, the status bar on a StatusStrip. Its panels are status labels found by key;
// date, time and key-state panels keep themselves current.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum KeyState { NumLock, CapsLock, ScrollLock }

    public enum PanelSizingMode { Default, Fixed, Automatic, Spring }

    /// <summary>
    /// A ProgressBar panel is only a text label in this stub, unlike Infragistics, which draws a
    /// progress bar in it.
    /// </summary>
    public enum PanelStyle { Text, Date, Time, KeyState, ProgressBar }

    public enum ViewStyle { Default, Office2007 }

    public class KeyStateInfo
    {
        public KeyState Key { get; set; }
    }

    public class UltraStatusPanel : ToolStripStatusLabel
    {
        private PanelSizingMode sizingMode;

        public UltraStatusPanel()
        {
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public string Key { get { return Name; } set { Name = value; } }
        public PanelStyle Style { get; set; }
        public KeyStateInfo KeyStateInfo { get; } = new KeyStateInfo();
        public string DateTimeFormat { get; set; }
        public IFormatProvider FormatInfo { get; set; }
        public int MinWidth { get; set; }
        public DefaultableBoolean WrapText { get; set; }

        /// <summary>Space around the text: the horizontal and vertical margin.</summary>
        public new Size Padding
        {
            get { return new Size(base.Padding.Left, base.Padding.Top); }
            set { base.Padding = new System.Windows.Forms.Padding(value.Width, value.Height, value.Width, value.Height); }
        }

        /// <summary>Automatic fits the text; Spring takes the bar's spare width.</summary>
        public PanelSizingMode SizingMode
        {
            get { return sizingMode; }
            set
            {
                sizingMode = value;
                Spring = value == PanelSizingMode.Spring;
                AutoSize = value == PanelSizingMode.Automatic;
            }
        }

        /// <summary>The text a date, time or key-state panel shows now.</summary>
        internal void ShowState()
        {
            var now = DateTime.Now;
            switch (Style)
            {
                case PanelStyle.Date: Text = now.ToString(string.IsNullOrEmpty(DateTimeFormat) ? "d" : DateTimeFormat, FormatInfo); break;
                case PanelStyle.Time: Text = now.ToString(string.IsNullOrEmpty(DateTimeFormat) ? "t" : DateTimeFormat, FormatInfo); break;
                case PanelStyle.KeyState:
                    var key = KeyStateInfo.Key == KeyState.CapsLock ? Keys.CapsLock : KeyStateInfo.Key == KeyState.ScrollLock ? Keys.Scroll : Keys.NumLock;
                    Text = Control.IsKeyLocked(key) ? (key == Keys.CapsLock ? "CAPS" : key == Keys.Scroll ? "SCRL" : "NUM") : string.Empty;
                    break;
            }
            if (Width < MinWidth) Width = MinWidth;
        }
    }

    public class UltraStatusPanelsCollection : IEnumerable<UltraStatusPanel>
    {
        private readonly UltraStatusBar bar;

        internal UltraStatusPanelsCollection(UltraStatusBar bar)
        {
            this.bar = bar;
        }

        public UltraStatusPanel this[string key] => this.FirstOrDefault(p => p.Key == key) ?? throw new ArgumentException("No panel " + key);

        public void AddRange(UltraStatusPanel[] panels)
        {
            bar.Items.AddRange(panels);
            bar.ShowStates();
        }

        public IEnumerator<UltraStatusPanel> GetEnumerator() => bar.Items.OfType<UltraStatusPanel>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraStatusBar : StatusStrip, ISupportInitialize
    {
        private readonly Timer timer = new Timer { Interval = 1000 };

        public UltraStatusBar()
        {
            Panels = new UltraStatusPanelsCollection(this);
            timer.Tick += (s, e) => ShowStates();
            timer.Start();
        }

        public UltraStatusPanelsCollection Panels { get; }
        /// <summary>
        /// ViewStyle is kept but changes nothing here, while Infragistics draws the bar in the
        /// chosen style.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }

        internal void ShowStates()
        {
            foreach (var panel in Panels) panel.ShowState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
