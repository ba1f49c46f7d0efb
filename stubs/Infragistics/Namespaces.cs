// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// the namespaces the program names only in using lines (chart, application styling, Excel export). Nothing in
// them is used; each holds one internal marker so the namespace exists for those lines.
namespace Infragistics.Win.AppStyling { internal static class NamespaceMarker { } }
namespace Infragistics.Win.AppStyling.Runtime { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinChart { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinGrid.ExcelExport { internal static class NamespaceMarker { } }
namespace Infragistics.Documents.Excel { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Core.Axis { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Core.Layers { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Core.Layout { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Core.Primitives { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Core.Style { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Data { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Data.Style { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Resources.Appearance { internal static class NamespaceMarker { } }
namespace Infragistics.UltraChart.Shared.Events { internal static class NamespaceMarker { } }
