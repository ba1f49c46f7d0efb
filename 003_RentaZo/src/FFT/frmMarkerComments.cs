using System;
using System.Windows.Forms;

namespace RentaZo.FFT
{
    /// <summary>
    /// Dialog for the comment of a time-domain marker. The caller sets Comment before showing it,
    /// and should read it back only when CommentAdded is true.
    /// </summary>
    public class frmMarkerComments : System.Windows.Forms.Form
    {
        #region Member Variables

        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        /// <summary>
        /// Never reset, so one dialog shown again after an earlier OK still reads true.
        /// </summary>
        public bool CommentAdded;

        #endregion

        #region Constructor

        public frmMarkerComments()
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
            // Reads the text box live, so after Cancel it still holds whatever was typed.
            get { return this.txtComment.Text; }
            set { this.txtComment.Text = value; }
        }

        #endregion

        #region Event Methods

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // Set only on this path. Cancel and the title bar close leave it false.
            this.CommentAdded = true;
            // cmdOk has no DialogResult, and Close on a modal form returns Cancel. Callers must
            // test CommentAdded, not the result of ShowDialog.
            Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // CommentAdded stays false here, but the typed text remains in Comment.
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
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(12, 12);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(300, 80);
            this.txtComment.TabIndex = 0;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(156, 102);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(237, 102);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmMarkerComments
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(324, 137);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMarkerComments";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Marker comment";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }//end class
}//end namespace
