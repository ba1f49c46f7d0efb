// Stands in for the report definition parts of the CrystalDecisions report engine that the
// program's report classes name: sections (kept only as a list, since no layout is read),
// parameter fields (the values given through SetParameterValue) and subreports.
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Section
    {
    }

    public class Sections : List<Section>
    {
    }

    public class ReportDefinition
    {
        private readonly Sections m_sections = new Sections();

        public Sections Sections
        {
            get { return m_sections; }
        }
    }

    public class ParameterFieldDefinition : IParameterField
    {
        private readonly string m_name;
        internal object m_value;

        internal ParameterFieldDefinition(string name)
        {
            m_name = name;
        }

        public string Name
        {
            get { return m_name; }
        }

        public object Value
        {
            get { return m_value; }
        }
    }

    /// <summary>
    /// The parameters in the order they were first set.
    /// </summary>
    public class ParameterFieldDefinitions : List<ParameterFieldDefinition>
    {
    }

    public class DataDefinition
    {
        private readonly ParameterFieldDefinitions m_parameterFields = new ParameterFieldDefinitions();

        public ParameterFieldDefinitions ParameterFields
        {
            get { return m_parameterFields; }
        }
    }

    public class Subreports : IEnumerable<ReportDocument>
    {
        private readonly List<ReportDocument> m_reports = new List<ReportDocument>();

        /// <summary>
        /// The subreport of that name; a name not seen before adds an empty one.
        /// </summary>
        public ReportDocument this[string name]
        {
            get
            {
                ReportDocument report = m_reports.Find(r => string.Equals(r.m_name, name, System.StringComparison.OrdinalIgnoreCase));
                if (report == null)
                {
                    report = new ReportDocument();
                    report.m_name = name;
                    m_reports.Add(report);
                }
                return report;
            }
        }

        public IEnumerator<ReportDocument> GetEnumerator()
        {
            return m_reports.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_reports.GetEnumerator();
        }
    }
}
