// Stands in for CrystalDecisions.CrystalReports.Engine.ReportDocument of the CrystalDecisions report
// engine. No layout is rendered: the report keeps the data source and the parameter values it is
// given (and those of its subreports), and CrystalReportViewer shows or exports them plainly.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly ReportDefinition m_reportDefinition = new ReportDefinition();
        private readonly DataDefinition m_dataDefinition = new DataDefinition();
        private readonly Subreports m_subreports = new Subreports();
        private object m_dataSource;

        /// <summary>
        /// The name shown for the report: the subreport name, or the report's class name.
        /// </summary>
        internal string m_name;

        public ReportDocument()
        {
            m_name = GetType().Name;
        }

        public ReportDefinition ReportDefinition
        {
            get { return m_reportDefinition; }
        }

        public DataDefinition DataDefinition
        {
            get { return m_dataDefinition; }
        }

        /// <summary>
        /// The subreports, by name; a name not seen before adds an empty subreport.
        /// </summary>
        public Subreports Subreports
        {
            get { return m_subreports; }
        }

        /// <summary>
        /// Keeps the rows the report shows: a list, a DataTable or a DataSet (its first table).
        /// </summary>
        public void SetDataSource(object dataSource)
        {
            m_dataSource = dataSource;
        }

        /// <summary>
        /// Sets the named parameter (names match without regard to case), adding it when new.
        /// </summary>
        public void SetParameterValue(string name, object val)
        {
            ParameterFieldDefinition field = m_dataDefinition.ParameterFields.Find(
                p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            if (field == null)
            {
                field = new ParameterFieldDefinition(name);
                m_dataDefinition.ParameterFields.Add(field);
            }
            field.m_value = val;
        }

        /// <summary>
        /// Sets the named parameter of the named subreport.
        /// </summary>
        public void SetParameterValue(string name, object val, string subreport)
        {
            m_subreports[subreport].SetParameterValue(name, val);
        }

        /// <summary>
        /// The data source as a list a grid can show, or null when there is none.
        /// </summary>
        internal IList Rows
        {
            get
            {
                DataSet dataSet = m_dataSource as DataSet;
                if (dataSet != null)
                    return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : null;
                DataTable table = m_dataSource as DataTable;
                if (table != null)
                    return table.DefaultView;
                IList list = m_dataSource as IList;
                if (list != null)
                    return list;
                IEnumerable items = m_dataSource as IEnumerable;
                if (items != null)
                {
                    ArrayList copy = new ArrayList();
                    foreach (object item in items)
                        copy.Add(item);
                    return copy;
                }
                return null;
            }
        }

        /// <summary>
        /// Writes the report's name, its parameters and its rows (one tab-separated line each,
        /// after a line of column names), then each subreport the same way.
        /// </summary>
        internal void WriteText(TextWriter writer)
        {
            writer.WriteLine(m_name);
            foreach (ParameterFieldDefinition field in m_dataDefinition.ParameterFields)
                writer.WriteLine(field.Name + ": " + Convert.ToString(field.Value));
            IList rows = Rows;
            if (rows != null)
            {
                PropertyDescriptorCollection columns = ListBindingHelper.GetListItemProperties(rows);
                string[] cells = new string[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                    cells[i] = columns[i].DisplayName;
                writer.WriteLine(string.Join("\t", cells));
                foreach (object row in rows)
                {
                    for (int i = 0; i < columns.Count; i++)
                        cells[i] = Convert.ToString(columns[i].GetValue(row));
                    writer.WriteLine(string.Join("\t", cells));
                }
            }
            writer.WriteLine();
            foreach (ReportDocument subreport in m_subreports)
                subreport.WriteText(writer);
        }
    }
}
