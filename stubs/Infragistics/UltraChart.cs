// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.UltraChart.Shared.Styles.LineDrawStyle, the line styles the trending settings list by name. The
// settings store a style's index and the graphs read it back as a System.Drawing.Drawing2D.DashStyle, so the
// names follow DashStyle's order.
namespace Infragistics.UltraChart.Shared.Styles
{
    public enum LineDrawStyle { Solid, Dash, Dot, DashDot, DashDotDot }
}
