// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Win.UltraWinToolTip, the tool tip manager on a ToolTip.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo() { }

        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText;
            ToolTipImage = toolTipImage;
            ToolTipTitle = toolTipTitle;
            Enabled = enabled;
        }

        public string ToolTipText { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public string ToolTipTitle { get; set; }
        public DefaultableBoolean Enabled { get; set; }
    }

    public class UltraToolTipManager : Component
    {
        private readonly ToolTip toolTip = new ToolTip();

        public UltraToolTipManager(IContainer container)
        {
            container?.Add(this);
        }

        public Control ContainingControl { get; set; }
        public ToolTipDisplayStyle DisplayStyle { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance ToolTipTitleAppearance { get; set; }

        /// <summary>Shows the info's text (under its title, if any) when the mouse rests on the control.</summary>
        public void SetUltraToolTip(Control control, UltraToolTipInfo toolTipInfo)
        {
            var text = toolTipInfo == null || toolTipInfo.Enabled == DefaultableBoolean.False ? null
                : string.IsNullOrEmpty(toolTipInfo.ToolTipTitle) ? toolTipInfo.ToolTipText : toolTipInfo.ToolTipTitle + "\n" + toolTipInfo.ToolTipText;
            toolTip.SetToolTip(control, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
