namespace RentaZo.Alarm
{
    partial class frmReferenceList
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
            this.lvReferences = new System.Windows.Forms.ListView();
            this.colCategoryPath = new System.Windows.Forms.ColumnHeader();
            this.colReferenceValue = new System.Windows.Forms.ColumnHeader();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvReferences
            // 
            this.lvReferences.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCategoryPath,
            this.colReferenceValue});
            this.lvReferences.FullRowSelect = true;
            this.lvReferences.HideSelection = false;
            this.lvReferences.Location = new System.Drawing.Point(12, 12);
            this.lvReferences.MultiSelect = false;
            this.lvReferences.Name = "lvReferences";
            this.lvReferences.Size = new System.Drawing.Size(460, 260);
            this.lvReferences.View = System.Windows.Forms.View.Details;
            this.lvReferences.DoubleClick += new System.EventHandler(this.lvReferences_DoubleClick);
            // 
            // colCategoryPath
            // 
            this.colCategoryPath.Text = "Measurement point";
            this.colCategoryPath.Width = 320;
            // 
            // colReferenceValue
            // 
            this.colReferenceValue.Text = "Reference value";
            this.colReferenceValue.Width = 120;
            // 
            // cmdSelect
            // 
            this.cmdSelect.Location = new System.Drawing.Point(316, 282);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(75, 25);
            this.cmdSelect.Text = "Select";
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(397, 282);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmReferenceList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 319);
            this.Controls.Add(this.lvReferences);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReferenceList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reference values";
            this.Load += new System.EventHandler(this.frmReferenceList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmReferenceList_KeyUp);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvReferences;
        private System.Windows.Forms.ColumnHeader colCategoryPath;
        private System.Windows.Forms.ColumnHeader colReferenceValue;
        private System.Windows.Forms.Button cmdSelect;
        private System.Windows.Forms.Button cmdCancel;
    }
}
