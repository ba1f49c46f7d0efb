namespace RentaZo.Sensor
{
    partial class frmIntelligentSensorList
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
            this.lvSensors = new System.Windows.Forms.ListView();
            this.colSensorName = new System.Windows.Forms.ColumnHeader();
            this.colSoftID = new System.Windows.Forms.ColumnHeader();
            this.colHardID = new System.Windows.Forms.ColumnHeader();
            this.colGroup = new System.Windows.Forms.ColumnHeader();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cboGroup = new System.Windows.Forms.ComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblHardID = new System.Windows.Forms.Label();
            this.txtHardID = new System.Windows.Forms.TextBox();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvSensors
            // 
            this.lvSensors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSensorName,
            this.colSoftID,
            this.colHardID,
            this.colGroup});
            this.lvSensors.FullRowSelect = true;
            this.lvSensors.HideSelection = false;
            this.lvSensors.Location = new System.Drawing.Point(12, 12);
            this.lvSensors.MultiSelect = false;
            this.lvSensors.Name = "lvSensors";
            this.lvSensors.Size = new System.Drawing.Size(480, 220);
            this.lvSensors.View = System.Windows.Forms.View.Details;
            this.lvSensors.SelectedIndexChanged += new System.EventHandler(this.lvSensors_SelectedIndexChanged);
            // 
            // colSensorName
            // 
            this.colSensorName.Text = "Sensor";
            this.colSensorName.Width = 160;
            // 
            // colSoftID
            // 
            this.colSoftID.Text = "Soft ID";
            this.colSoftID.Width = 70;
            // 
            // colHardID
            // 
            this.colHardID.Text = "Hardware ID";
            this.colHardID.Width = 100;
            // 
            // colGroup
            // 
            this.colGroup.Text = "Sensor group";
            this.colGroup.Width = 140;
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(12, 247);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Sensor group";
            // 
            // cboGroup
            // 
            this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroup.Location = new System.Drawing.Point(100, 244);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(230, 21);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 276);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(100, 273);
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 20);
            // 
            // lblHardID
            // 
            this.lblHardID.AutoSize = true;
            this.lblHardID.Location = new System.Drawing.Point(12, 305);
            this.lblHardID.Name = "lblHardID";
            this.lblHardID.Text = "Hardware ID";
            // 
            // txtHardID
            // 
            this.txtHardID.Location = new System.Drawing.Point(100, 302);
            this.txtHardID.MaxLength = 15;
            this.txtHardID.Name = "txtHardID";
            this.txtHardID.Size = new System.Drawing.Size(230, 20);
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(342, 242);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(70, 25);
            this.cmdNew.Text = "New";
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(422, 242);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(70, 25);
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(342, 271);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(70, 25);
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(422, 300);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(70, 25);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmIntelligentSensorList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 337);
            this.Controls.Add(this.lvSensors);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cboGroup);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblHardID);
            this.Controls.Add(this.txtHardID);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIntelligentSensorList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Intelligent sensors";
            this.Load += new System.EventHandler(this.frmIntelligentSensorList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmIntelligentSensorList_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvSensors;
        private System.Windows.Forms.ColumnHeader colSensorName;
        private System.Windows.Forms.ColumnHeader colSoftID;
        private System.Windows.Forms.ColumnHeader colHardID;
        private System.Windows.Forms.ColumnHeader colGroup;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cboGroup;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblHardID;
        private System.Windows.Forms.TextBox txtHardID;
        private System.Windows.Forms.Button cmdNew;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdClose;
    }
}
