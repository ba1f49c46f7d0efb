namespace RentaZo.Alarm
{
    partial class frmAlarmList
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
            this.lvAlarms = new System.Windows.Forms.ListView();
            this.colAlarmName = new System.Windows.Forms.ColumnHeader();
            this.colSensor = new System.Windows.Forms.ColumnHeader();
            this.colTriggerOn = new System.Windows.Forms.ColumnHeader();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvAlarms
            // 
            this.lvAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAlarmName,
            this.colSensor,
            this.colTriggerOn});
            this.lvAlarms.FullRowSelect = true;
            this.lvAlarms.HideSelection = false;
            this.lvAlarms.Location = new System.Drawing.Point(12, 12);
            this.lvAlarms.MultiSelect = false;
            this.lvAlarms.Name = "lvAlarms";
            this.lvAlarms.Size = new System.Drawing.Size(480, 300);
            this.lvAlarms.View = System.Windows.Forms.View.Details;
            this.lvAlarms.SelectedIndexChanged += new System.EventHandler(this.lvAlarms_SelectedIndexChanged);
            this.lvAlarms.DoubleClick += new System.EventHandler(this.lvAlarms_DoubleClick);
            // 
            // colAlarmName
            // 
            this.colAlarmName.Text = "Alarm";
            this.colAlarmName.Width = 190;
            // 
            // colSensor
            // 
            this.colSensor.Text = "Sensor";
            this.colSensor.Width = 150;
            // 
            // colTriggerOn
            // 
            this.colTriggerOn.Text = "Trigger on";
            this.colTriggerOn.Width = 120;
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(502, 12);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(80, 25);
            this.cmdNew.Text = "New";
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Location = new System.Drawing.Point(502, 43);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(80, 25);
            this.cmdEdit.Text = "Edit";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(502, 74);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(80, 25);
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(502, 287);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(80, 25);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmAlarmList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 324);
            this.Controls.Add(this.lvAlarms);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlarmList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmAlarmList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmAlarmList_KeyUp);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvAlarms;
        private System.Windows.Forms.ColumnHeader colAlarmName;
        private System.Windows.Forms.ColumnHeader colSensor;
        private System.Windows.Forms.ColumnHeader colTriggerOn;
        private System.Windows.Forms.Button cmdNew;
        private System.Windows.Forms.Button cmdEdit;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdClose;
    }
}
