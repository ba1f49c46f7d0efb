namespace RentaZo.Operator
{
    partial class frmOperatorList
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
            this.lvOperators = new System.Windows.Forms.ListView();
            this.colOperatorName = new System.Windows.Forms.ColumnHeader();
            this.colOperatorActive = new System.Windows.Forms.ColumnHeader();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.lblDatabases = new System.Windows.Forms.Label();
            this.clbDatabases = new System.Windows.Forms.CheckedListBox();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvOperators
            // 
            this.lvOperators.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colOperatorName,
            this.colOperatorActive});
            this.lvOperators.FullRowSelect = true;
            this.lvOperators.HideSelection = false;
            this.lvOperators.Location = new System.Drawing.Point(12, 12);
            this.lvOperators.MultiSelect = false;
            this.lvOperators.Name = "lvOperators";
            this.lvOperators.Size = new System.Drawing.Size(260, 300);
            this.lvOperators.View = System.Windows.Forms.View.Details;
            this.lvOperators.SelectedIndexChanged += new System.EventHandler(this.lvOperators_SelectedIndexChanged);
            // 
            // colOperatorName
            // 
            this.colOperatorName.Text = "Operator";
            this.colOperatorName.Width = 180;
            // 
            // colOperatorActive
            // 
            this.colOperatorActive.Text = "Active";
            this.colOperatorActive.Width = 60;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(284, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(284, 32);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(220, 20);
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Checked = true;
            this.chkActive.Location = new System.Drawing.Point(284, 60);
            this.chkActive.Name = "chkActive";
            this.chkActive.Text = "Active";
            // 
            // lblDatabases
            // 
            this.lblDatabases.AutoSize = true;
            this.lblDatabases.Location = new System.Drawing.Point(284, 88);
            this.lblDatabases.Name = "lblDatabases";
            this.lblDatabases.Text = "Databases";
            // 
            // clbDatabases
            // 
            this.clbDatabases.CheckOnClick = true;
            this.clbDatabases.Location = new System.Drawing.Point(284, 105);
            this.clbDatabases.Name = "clbDatabases";
            this.clbDatabases.Size = new System.Drawing.Size(220, 139);
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(284, 256);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(70, 25);
            this.cmdNew.Text = "New";
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(359, 256);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(70, 25);
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(434, 256);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(70, 25);
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(434, 287);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(70, 25);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmOperatorList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 324);
            this.Controls.Add(this.lvOperators);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.chkActive);
            this.Controls.Add(this.lblDatabases);
            this.Controls.Add(this.clbDatabases);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOperatorList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Operators";
            this.Load += new System.EventHandler(this.frmOperatorList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmOperatorList_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvOperators;
        private System.Windows.Forms.ColumnHeader colOperatorName;
        private System.Windows.Forms.ColumnHeader colOperatorActive;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.Label lblDatabases;
        private System.Windows.Forms.CheckedListBox clbDatabases;
        private System.Windows.Forms.Button cmdNew;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdClose;
    }
}
