// Stands in for CrystalDecisions.Windows.Forms.CrystalReportViewer of the CrystalDecisions viewer:
// shows the report set as ReportSource plainly, one tab per report and subreport with its
// parameters above a grid of its rows, and its Export button writes the same as tab-separated text.
using System;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TabControl m_tabs = new TabControl();
        private ReportDocument m_report;
        private object m_reportSource;

        public CrystalReportViewer()
        {
            ToolStrip tools = new ToolStrip();
            ToolStripButton export = new ToolStripButton("Export...");
            export.Click += Export_Click;
            tools.Items.Add(export);
            m_tabs.Dock = DockStyle.Fill;
            Controls.Add(m_tabs);
            Controls.Add(tools);
        }

        /// <summary>
        /// A ReportDocument, or an ICachedReport whose CreateReport gives one.
        /// </summary>
        public object ReportSource
        {
            get { return m_reportSource; }
            set
            {
                m_reportSource = value;
                ICachedReport cached = value as ICachedReport;
                // In this stub a file path string leaves the viewer empty, unlike the
                // CrystalDecisions viewer, which loads the report from that path.
                m_report = cached != null ? cached.CreateReport() : value as ReportDocument;
                m_tabs.TabPages.Clear();
                if (m_report != null)
                {
                    AddPage(m_report);
                    foreach (ReportDocument subreport in m_report.Subreports)
                        AddPage(subreport);
                }
            }
        }

        private void AddPage(ReportDocument report)
        {
            TabPage page = new TabPage(report.m_name);
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.DataSource = report.Rows;
            page.Controls.Add(grid);

            if (report.DataDefinition.ParameterFields.Count > 0)
            {
                TextBox parameters = new TextBox();
                parameters.Multiline = true;
                parameters.ReadOnly = true;
                parameters.ScrollBars = ScrollBars.Vertical;
                parameters.Dock = DockStyle.Top;
                parameters.Height = 100;
                string[] lines = new string[report.DataDefinition.ParameterFields.Count];
                for (int i = 0; i < lines.Length; i++)
                {
                    IParameterField field = report.DataDefinition.ParameterFields[i];
                    lines[i] = field.Name + ": " + Convert.ToString(field.Value);
                }
                parameters.Lines = lines;
                page.Controls.Add(parameters);
            }
            m_tabs.TabPages.Add(page);
        }

        private void Export_Click(object sender, EventArgs e)
        {
            if (m_report == null)
                return;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Text (*.txt)|*.txt";
                dialog.FileName = m_report.m_name + ".txt";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                using (StreamWriter writer = new StreamWriter(dialog.FileName))
                    m_report.WriteText(writer);
            }
        }
    }
}
