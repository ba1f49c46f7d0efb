// Stands in for the CrystalDecisions.Shared types the program names: IParameterField (a report
// parameter and its value) and ExportOptions (named only by the program's ToolboxBitmap attributes;
// export is done by CrystalReportViewer).
namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
        object Value { get; }
    }

    public class ExportOptions
    {
    }
}
