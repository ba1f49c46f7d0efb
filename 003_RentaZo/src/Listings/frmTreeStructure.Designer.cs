namespace RentaZo.Listings
{
    partial class frmTreeStructure
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTreeStructure));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.optClipboard = new System.Windows.Forms.RadioButton();
            this.optReport = new System.Windows.Forms.RadioButton();
            this.optXML = new System.Windows.Forms.RadioButton();
            this.optText = new System.Windows.Forms.RadioButton();
            this.optSelect = new System.Windows.Forms.RadioButton();
            this.optEntireTree = new System.Windows.Forms.RadioButton();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.optSelect);
            this.groupBox1.Controls.Add(this.optEntireTree);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.optClipboard);
            this.groupBox2.Controls.Add(this.optReport);
            this.groupBox2.Controls.Add(this.optXML);
            this.groupBox2.Controls.Add(this.optText);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // optClipboard
            // 
            resources.ApplyResources(this.optClipboard, "optClipboard");
            this.optClipboard.Name = "optClipboard";
            this.optClipboard.TabStop = true;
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
            this.optXML.TabStop = true;
            this.optXML.UseVisualStyleBackColor = true;
            // 
            // optText
            // 
            resources.ApplyResources(this.optText, "optText");
            this.optText.Name = "optText";
            this.optText.TabStop = true;
            this.optText.UseVisualStyleBackColor = true;
            // 
            // optSelect
            // 
            resources.ApplyResources(this.optSelect, "optSelect");
            this.optSelect.Name = "optSelect";
            this.optSelect.TabStop = true;
            this.optSelect.UseVisualStyleBackColor = true;
            // 
            // optEntireTree
            // 
            resources.ApplyResources(this.optEntireTree, "optEntireTree");
            this.optEntireTree.Name = "optEntireTree";
            this.optEntireTree.TabStop = true;
            this.optEntireTree.UseVisualStyleBackColor = true;
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // frmTreeStructure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTreeStructure";
            this.Load += new System.EventHandler(this.frmTreeStructure_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTreeStructure_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton optSelect;
        private System.Windows.Forms.RadioButton optEntireTree;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton optClipboard;
        private System.Windows.Forms.RadioButton optReport;
        private System.Windows.Forms.RadioButton optXML;
        private System.Windows.Forms.RadioButton optText;
    }
}
