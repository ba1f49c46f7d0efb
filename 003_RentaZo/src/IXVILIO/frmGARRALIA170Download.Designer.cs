namespace RentaZo.IXVILIO
{
  partial class frmGARRALIA170Download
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
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGARRALIA170Download));
      this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
      this.labelCOM = new System.Windows.Forms.Label();
      this.combo_SerialPorts = new System.Windows.Forms.ComboBox();
      this.btn_Download = new Infragistics.Win.Misc.UltraButton();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
      this.ultraGroupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ultraGroupBox1
      // 
      this.ultraGroupBox1.Controls.Add(this.labelCOM);
      this.ultraGroupBox1.Controls.Add(this.combo_SerialPorts);
      resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
      this.ultraGroupBox1.Name = "ultraGroupBox1";
      this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
      // 
      // labelCOM
      // 
      resources.ApplyResources(this.labelCOM, "labelCOM");
      this.labelCOM.Name = "labelCOM";
      // 
      // combo_SerialPorts
      // 
      this.combo_SerialPorts.FormattingEnabled = true;
      resources.ApplyResources(this.combo_SerialPorts, "combo_SerialPorts");
      this.combo_SerialPorts.Name = "combo_SerialPorts";
      // 
      // btn_Download
      // 
      this.btn_Download.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
      resources.ApplyResources(this.btn_Download, "btn_Download");
      this.btn_Download.Name = "btn_Download";
      this.btn_Download.Click += new System.EventHandler(this.btn_Download_Click);
      // 
      // frmGARRALIA170Download
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btn_Download);
      this.Controls.Add(this.ultraGroupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmGARRALIA170Download";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGARRALIA170Download_FormClosed);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
      this.ultraGroupBox1.ResumeLayout(false);
      this.ultraGroupBox1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
    private Infragistics.Win.Misc.UltraButton btn_Download;
    private System.Windows.Forms.ComboBox combo_SerialPorts;
    private System.Windows.Forms.Label labelCOM;
  }
}
