using System;
using System.Windows.Forms;

namespace RentaZo.DomainGraphs
{
    /// <summary>
    /// Dialog to edit or delete a peak comment of the FFT graph. The caller sets Comment before
    /// showing it; afterwards HasChanged tells that new text was accepted and Deleted that the
    /// comment is to be removed. Cancel leaves both false.
    /// </summary>
    public class frmComments : System.Windows.Forms.Form
    {
        #region Member Variables

        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdCancel;
        private string _OriginalComment = string.Empty;
        private bool _HasChanged = false;
        private bool _Deleted = false;

        #endregion

        #region Constructor

        public frmComments()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The comment shown in the dialog; after OK, the text typed in it.
        /// </summary>
        public string Comment
        {
            get { return this.txtComment.Text; }
            set
            {
                _OriginalComment = value;
                this.txtComment.Text = value;
            }
        }

        /// <summary>
        /// True when OK was pressed with text different from the comment passed in.
        /// </summary>
        public bool HasChanged
        {
            get { return _HasChanged; }
        }

        /// <summary>
        /// True when Delete was pressed.
        /// </summary>
        public bool Deleted
        {
            get { return _Deleted; }
        }

        #endregion

        #region Event Methods

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            _HasChanged = this.txtComment.Text != _OriginalComment;
            Close();
        }

        private void cmdDelete_Click(object sender, System.EventArgs e)
        {
            _Deleted = true;
            Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            this.txtComment = new System.Windows.Forms.TextBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Location = new System.Drawing.Point(12, 12);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(300, 80);
            this.txtComment.TabIndex = 0;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(75, 102);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(156, 102);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(75, 23);
            this.cmdDelete.TabIndex = 2;
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(237, 102);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmComments
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(324, 137);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComments";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Comment";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }//end class
}//end namespace
