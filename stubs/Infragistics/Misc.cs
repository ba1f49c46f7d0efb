// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.Misc, the label, button, group boxes, panel, flow layout manager and desktop alert.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle { Default, Office2003, Office2007, VisualStudio2005 }

    public class UltraLabel : Label
    {
        private readonly AppearanceSlot appearance;

        public UltraLabel()
        {
            appearance = new AppearanceSlot(() => appearance.Value.ApplyTo(this));
        }

        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
    }

    public class UltraButton : Button
    {
        private readonly AppearanceSlot appearance;

        public UltraButton()
        {
            appearance = new AppearanceSlot(() =>
            {
                appearance.Value.ApplyTo(this);
                Image = appearance.Value.ImageValue;
            });
        }

        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public Size ImageSize { get; set; }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public GroupBoxViewStyle ViewStyle { get; set; }
        public UIElementBorderStyle HeaderBorderStyle { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The area of an UltraPanel that holds its controls.</summary>
    public class UltraPanelClientArea : Panel
    {
        internal UltraPanelClientArea()
        {
            Dock = DockStyle.Fill;
        }
    }

    public class UltraPanel : Panel
    {
        public UltraPanel()
        {
            ClientArea = new UltraPanelClientArea();
            Controls.Add(ClientArea);
        }

        public UltraPanelClientArea ClientArea { get; }
    }

    /// <summary>The area of an UltraExpandableGroupBox that holds its controls.</summary>
    public class UltraExpandableGroupBoxPanel : Panel
    {
        public UltraExpandableGroupBoxPanel()
        {
            Dock = DockStyle.Fill;
        }
    }

    public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
    {
        /// <summary>The size when expanded; the box starts expanded, so this is its size.</summary>
        public Size ExpandedSize { get { return Size; } set { Size = value; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Lays the controls of a container out in rows, left to right, wrapping at its width.</summary>
    public class UltraFlowLayoutManager : Component, ISupportInitialize
    {
        private Control containerControl;

        public UltraFlowLayoutManager() { }

        public UltraFlowLayoutManager(IContainer container)
        {
            container?.Add(this);
        }

        public DefaultableFlowLayoutAlignment HorizontalAlignment { get; set; }

        public Control ContainerControl
        {
            get { return containerControl; }
            set
            {
                if (containerControl != null) containerControl.Layout -= OnContainerLayout;
                containerControl = value;
                if (containerControl != null)
                {
                    containerControl.Layout += OnContainerLayout;
                    containerControl.PerformLayout();
                }
            }
        }

        private void OnContainerLayout(object sender, LayoutEventArgs e)
        {
            var area = containerControl.DisplayRectangle;
            int x = area.Left, y = area.Top, rowHeight = 0;
            foreach (Control control in containerControl.Controls)
            {
                if (!control.Visible) continue;
                var size = control.Size + control.Margin.Size;
                if (x > area.Left && x + size.Width > area.Right)
                {
                    x = area.Left;
                    y += rowHeight;
                    rowHeight = 0;
                }
                control.Location = new Point(x + control.Margin.Left, y + control.Margin.Top);
                x += size.Width;
                rowHeight = Math.Max(rowHeight, size.Height);
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DesktopAlertLinkClickedEventArgs : EventArgs { }

    public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);

    /// <summary>The desktop alert window's settings; the program sets them and never opens an alert.</summary>
    public class UltraDesktopAlert : Component, ISupportInitialize
    {
        public UltraDesktopAlert(IContainer container)
        {
            container?.Add(this);
        }

        public Appearance Appearance { get; set; }
        public DefaultableBoolean TreatCaptionAsLink { get; set; }
        public DefaultableBoolean TreatTextAsLink { get; set; }

        /// <summary>Raised when a link in an open alert is clicked; the program opens none, so it never is.</summary>
#pragma warning disable CS0067
        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;
#pragma warning restore CS0067

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
