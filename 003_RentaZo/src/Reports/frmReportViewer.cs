using System;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace RentaZo.Reports
{
    /// <summary>
    /// Window of one report. The listing forms fill a report, set it as ReportViewer.ReportSource
    /// and show this window modeless; the viewer shows the report's rows and exports them.
    /// </summary>
    public class frmReportViewer : Form
    {
        public CrystalReportViewer ReportViewer;

        public frmReportViewer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ReportViewer = new CrystalReportViewer();
            this.SuspendLayout();
            // 
            // ReportViewer
            // 
            this.ReportViewer.Dock = DockStyle.Fill;
            this.ReportViewer.Name = "ReportViewer";
            // 
            // frmReportViewer
            // 
            this.ClientSize = new Size(900, 650);
            this.Controls.Add(this.ReportViewer);
            this.Name = "frmReportViewer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmReportViewer_Load);
            this.ResumeLayout(false);
        }

        private void frmReportViewer_Load(object sender, EventArgs e)
        {
            // The window is named after the report it shows (e.g. rptNodeList), so several open
            // viewers can be told apart.
            if (this.ReportViewer.ReportSource != null)
                this.Text = this.ReportViewer.ReportSource.GetType().Name;
        }
    }
}
