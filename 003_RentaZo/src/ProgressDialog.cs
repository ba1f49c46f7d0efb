/*
 * A fixed-size dialog showing a label, a progress bar and a cancel button for a transfer. Worker
 * threads call SetupProgressBar, UpdateProgressBar and TransferCompleted, and each of these
 * re-invokes itself on the UI thread through Control.Invoke when called from another thread.
 * Pressing cancel updates the label, sets bCancelledByUser and then calls whatever
 * m_DelegateCancelTransfer holds.
 */
using System;
using System.Reflection;
using System.Resources;
using RentaZo.Base_Classes;

namespace RentaZo
{
    /// <summary>
    /// Summary description for progress.
    /// </summary>
    public class ProgressDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read only in the cancel handler, to load the label text shown after cancelling in the
        /// current UI culture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.IXVILIO.GARRALIA170Strings", Assembly.GetExecutingAssembly());
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        public bool bCancelledByUser;
        /// <summary>
        /// Public and preset by the constructor to the empty CancelTransfer method, so callers can
        /// assign another method to act on cancel. It must not be null when cancel is clicked.
        /// </summary>
        public DelegateCancelTransfer m_DelegateCancelTransfer;

        public ProgressDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            m_DelegateCancelTransfer = new DelegateCancelTransfer(CancelTransfer);
            progressBar.Minimum = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // lblFile
            // 
            resources.ApplyResources(this.lblFile, "lblFile");
            this.lblFile.Name = "lblFile";
            // 
            // ProgressDialog
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ResumeLayout(false);

        }
        #endregion
        public void HideCancelBtn()
        {
            cmdCancel.Visible = false;
        }

        private void CancelTransfer()
        {

        }

        //------------------------------------------
        // To avoid illegal cross-thread calls, 
        // use a delegate and Control.Invoke
        delegate void LocalDelegateSetupProgressBarSync170(int min, int max, int value, string textMsg);
        public void SetupProgressBar(int min, int max, int value, string textMsg)
        {
            LocalDelegateSetupProgressBarSync170 ldSetupPB = SetupProgressBar;
            if (progressBar.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the call, so the
                // bar is set up before the worker continues.
                progressBar.Invoke(ldSetupPB, new object[] { min, max, value, textMsg });
            }
            else
            {
                lblFile.Text = textMsg;
                // Order matters: ProgressBar throws if Value lies outside Minimum..Maximum when
                // assigned, so both bounds are set first. For example, min 0, max 100 and value
                // 150 throws.
                progressBar.Minimum = min;
                progressBar.Maximum = max;
                progressBar.Value = value;
                progressBar.Invalidate();
                Log.Instance.LogMsg(string.Format("min {0} max {1}", min, max), Log.Level.Verbose);
            }
        }

        //------------------------------------------
        // To avoid illegal cross-thread calls, 
        // use a delegate and Control.Invoke
        delegate void LocalDelegateTransferCompleted(string msg);
        public void TransferCompleted(string msg)
        {
            LocalDelegateTransferCompleted ldTransferCompleted = TransferCompleted;
            if (InvokeRequired)
            {
                Invoke(ldTransferCompleted, new object[] { msg });
            }
            else
            {
                Log.Instance.LogMsg("File transfer is ended.", Log.Level.Verbose);
            }
        }

        //------------------------------------------
        // To avoid illegal cross-thread calls, 
        // use a delegate and Control.Invoke
        delegate void LocalDelegateUpdateProgressBar(int BytesTransferred);
        public void UpdateProgressBar(int BytesTransferred)
        {
            LocalDelegateUpdateProgressBar ldUpdatePB = UpdateProgressBar;
            if (progressBar.InvokeRequired)
            {
                progressBar.Invoke(ldUpdatePB, new object[] { BytesTransferred });
            }
            else
            {
                // Values above Maximum are ignored and leave the bar where it was; a value below
                // Minimum still reaches the setter, which throws.
                if (BytesTransferred <= progressBar.Maximum)
                {
                    progressBar.Value = BytesTransferred;
                }
                progressBar.Invalidate();
                Log.Instance.LogMsg("BytesTransferred " + BytesTransferred, Log.Level.Verbose);
            }

        }


        private void cmdCancel_Click(object sender, EventArgs e)
        {
            lblFile.Text = _ResManager.GetString("String28", BLShared.CurrentUICulture);
            bCancelledByUser = true;
            // The button's DialogResult is Cancel, so on a modally shown dialog the click also
            // closes it. The label and flag are set first, so bCancelledByUser is already true
            // when the delegate runs.
            m_DelegateCancelTransfer();
        }

    }
}
