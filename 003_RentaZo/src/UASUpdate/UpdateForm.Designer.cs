namespace RentaZo.UASUpdate
{
    partial class UpdateForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lbl_UpdateStatus = new System.Windows.Forms.Label();
            this.btn_Update = new System.Windows.Forms.Button();
            this.lbl_DownloadStatus = new System.Windows.Forms.Label();
            this.lbl_TransferRate = new System.Windows.Forms.Label();
            this.lbl_TimeRemaining = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // lbl_UpdateStatus
            // 
            resources.ApplyResources(this.lbl_UpdateStatus, "lbl_UpdateStatus");
            this.lbl_UpdateStatus.Name = "lbl_UpdateStatus";
            // 
            // btn_Update
            // 
            resources.ApplyResources(this.btn_Update, "btn_Update");
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.UseVisualStyleBackColor = true;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // lbl_DownloadStatus
            // 
            resources.ApplyResources(this.lbl_DownloadStatus, "lbl_DownloadStatus");
            this.lbl_DownloadStatus.Name = "lbl_DownloadStatus";
            // 
            // lbl_TransferRate
            // 
            resources.ApplyResources(this.lbl_TransferRate, "lbl_TransferRate");
            this.lbl_TransferRate.Name = "lbl_TransferRate";
            // 
            // lbl_TimeRemaining
            // 
            resources.ApplyResources(this.lbl_TimeRemaining, "lbl_TimeRemaining");
            this.lbl_TimeRemaining.Name = "lbl_TimeRemaining";
            // 
            // UpdateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_TimeRemaining);
            this.Controls.Add(this.lbl_TransferRate);
            this.Controls.Add(this.lbl_DownloadStatus);
            this.Controls.Add(this.btn_Update);
            this.Controls.Add(this.lbl_UpdateStatus);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.progressBar);
            this.Name = "UpdateForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label lbl_UpdateStatus;
        private System.Windows.Forms.Button btn_Update;
        private System.Windows.Forms.Label lbl_DownloadStatus;
        private System.Windows.Forms.Label lbl_TransferRate;
        private System.Windows.Forms.Label lbl_TimeRemaining;
    }
}
