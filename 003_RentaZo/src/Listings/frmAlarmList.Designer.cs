namespace RentaZo.Listings
{
    partial class frmAlarmList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlarmList));
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lstAlarms = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.CloseFilterButton = new Infragistics.Win.Misc.UltraButton();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.optClipboard = new System.Windows.Forms.RadioButton();
            this.optReport = new System.Windows.Forms.RadioButton();
            this.optXML = new System.Windows.Forms.RadioButton();
            this.optText = new System.Windows.Forms.RadioButton();
            this.chkShowPoints = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdOk);
            this.panel1.Controls.Add(this.cmdClose);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.optClipboard);
            this.panel2.Controls.Add(this.optReport);
            this.panel2.Controls.Add(this.optXML);
            this.panel2.Controls.Add(this.optText);
            this.panel2.Controls.Add(this.chkShowPoints);
            this.panel2.Controls.Add(this.label1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.Click += new System.EventHandler(this.panel2_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lstAlarms);
            this.panel3.Controls.Add(this.panelFilter);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lstAlarms
            // 
            this.lstAlarms.CheckBoxes = true;
            this.lstAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.lstAlarms, "lstAlarms");
            this.lstAlarms.FullRowSelect = true;
            this.lstAlarms.Name = "lstAlarms";
            this.lstAlarms.UseCompatibleStateImageBehavior = false;
            this.lstAlarms.View = System.Windows.Forms.View.Details;
            this.lstAlarms.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstAlarms_KeyDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // panelFilter
            // 
            this.panelFilter.Controls.Add(this.CloseFilterButton);
            this.panelFilter.Controls.Add(this.textBoxFilter);
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Name = "panelFilter";
            // 
            // CloseFilterButton
            // 
            appearance38.Image = global::RentaZo.Properties.Resources.cancel;
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|";
            this.CloseFilterButton.Appearance = appearance38;
            resources.ApplyResources(this.CloseFilterButton, "CloseFilterButton");
            this.CloseFilterButton.Name = "CloseFilterButton";
            this.CloseFilterButton.MouseLeave += new System.EventHandler(this.CloseFilterButton_MouseLeave);
            this.CloseFilterButton.Click += new System.EventHandler(this.CloseFilterButton_Click);
            this.CloseFilterButton.MouseEnter += new System.EventHandler(this.CloseFilterButton_MouseEnter);
            // 
            // textBoxFilter
            // 
            resources.ApplyResources(this.textBoxFilter, "textBoxFilter");
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged_1);
            // 
            // optClipboard
            // 
            resources.ApplyResources(this.optClipboard, "optClipboard");
            this.optClipboard.Name = "optClipboard";
            this.optClipboard.UseVisualStyleBackColor = true;
            // 
            // optReport
            // 
            resources.ApplyResources(this.optReport, "optReport");
            this.optReport.Checked = true;
            this.optReport.Name = "optReport";
            this.optReport.TabStop = true;
            this.optReport.UseVisualStyleBackColor = true;
            // 
            // optXML
            // 
            resources.ApplyResources(this.optXML, "optXML");
            this.optXML.Name = "optXML";
            this.optXML.UseVisualStyleBackColor = true;
            // 
            // optText
            // 
            resources.ApplyResources(this.optText, "optText");
            this.optText.Name = "optText";
            this.optText.UseVisualStyleBackColor = true;
            // 
            // chkShowPoints
            // 
            resources.ApplyResources(this.chkShowPoints, "chkShowPoints");
            this.chkShowPoints.Name = "chkShowPoints";
            this.chkShowPoints.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmAlarmList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlarmList";
            this.Load += new System.EventHandler(this.frmAlarmList_Load);
            this.Shown += new System.EventHandler(this.frmAlarmList_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAlarmList_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListView lstAlarms;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Panel panelFilter;
        private Infragistics.Win.Misc.UltraButton CloseFilterButton;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.RadioButton optClipboard;
        private System.Windows.Forms.RadioButton optReport;
        private System.Windows.Forms.RadioButton optXML;
        private System.Windows.Forms.RadioButton optText;
        private System.Windows.Forms.CheckBox chkShowPoints;
        private System.Windows.Forms.Label label1;
    }
}
