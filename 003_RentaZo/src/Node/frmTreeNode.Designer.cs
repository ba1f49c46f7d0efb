namespace RentaZo.Node
{
  partial class frmTreeNode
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTreeNode));
      this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
      this.TxtGARRALIA170Name = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.LabelIXVILIO = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
      this.cmdRemoveImage = new Infragistics.Win.Misc.UltraButton();
      this.cmdAddImage = new Infragistics.Win.Misc.UltraButton();
      this.picNavigationImage = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
      this.cmdRemoveIcon = new Infragistics.Win.Misc.UltraButton();
      this.cmdAddIcon = new Infragistics.Win.Misc.UltraButton();
      this.pImages = new System.Windows.Forms.Panel();
      this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
      this.txtNodeName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
      this.cmdSave = new Infragistics.Win.Misc.UltraButton();
      this.uflmImages = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
      this.ultraGroupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.TxtGARRALIA170Name)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNodeName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uflmImages)).BeginInit();
      this.SuspendLayout();
      // 
      // ultraGroupBox1
      // 
      this.ultraGroupBox1.Controls.Add(this.TxtGARRALIA170Name);
      this.ultraGroupBox1.Controls.Add(this.LabelIXVILIO);
      this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
      this.ultraGroupBox1.Controls.Add(this.cmdRemoveImage);
      this.ultraGroupBox1.Controls.Add(this.cmdAddImage);
      this.ultraGroupBox1.Controls.Add(this.picNavigationImage);
      this.ultraGroupBox1.Controls.Add(this.cmdRemoveIcon);
      this.ultraGroupBox1.Controls.Add(this.cmdAddIcon);
      this.ultraGroupBox1.Controls.Add(this.pImages);
      this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
      this.ultraGroupBox1.Controls.Add(this.txtNodeName);
      this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
      resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
      this.ultraGroupBox1.Name = "ultraGroupBox1";
      this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
      // 
      // TxtGARRALIA170Name
      // 
      this.TxtGARRALIA170Name.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
      this.TxtGARRALIA170Name.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
      resources.ApplyResources(this.TxtGARRALIA170Name, "TxtGARRALIA170Name");
      this.TxtGARRALIA170Name.MaxLength = 12;
      this.TxtGARRALIA170Name.Name = "TxtGARRALIA170Name";
      this.TxtGARRALIA170Name.ValueChanged += new System.EventHandler(this.TxtGARRALIA170Name_ValueChanged);
      this.TxtGARRALIA170Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtGARRALIA170Name_KeyPress);
      // 
      // LabelIXVILIO
      // 
      resources.ApplyResources(this.LabelIXVILIO, "LabelIXVILIO");
      this.LabelIXVILIO.Name = "LabelIXVILIO";
      // 
      // ultraLabel3
      // 
      resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
      this.ultraLabel3.Name = "ultraLabel3";
      // 
      // cmdRemoveImage
      // 
      this.cmdRemoveImage.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.cmdRemoveImage, "cmdRemoveImage");
      this.cmdRemoveImage.Name = "cmdRemoveImage";
      this.cmdRemoveImage.Click += new System.EventHandler(this.cmdRemoveImage_Click);
      // 
      // cmdAddImage
      // 
      this.cmdAddImage.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.cmdAddImage, "cmdAddImage");
      this.cmdAddImage.Name = "cmdAddImage";
      this.cmdAddImage.Click += new System.EventHandler(this.cmdAddImage_Click);
      // 
      // picNavigationImage
      // 
      this.picNavigationImage.BackColor = System.Drawing.SystemColors.Window;
      this.picNavigationImage.BorderShadowColor = System.Drawing.Color.Empty;
      this.picNavigationImage.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      resources.ApplyResources(this.picNavigationImage, "picNavigationImage");
      this.picNavigationImage.Name = "picNavigationImage";
      // 
      // cmdRemoveIcon
      // 
      this.cmdRemoveIcon.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.cmdRemoveIcon, "cmdRemoveIcon");
      this.cmdRemoveIcon.Name = "cmdRemoveIcon";
      this.cmdRemoveIcon.Click += new System.EventHandler(this.cmdRemoveIcon_Click);
      // 
      // cmdAddIcon
      // 
      this.cmdAddIcon.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.cmdAddIcon, "cmdAddIcon");
      this.cmdAddIcon.Name = "cmdAddIcon";
      this.cmdAddIcon.Click += new System.EventHandler(this.cmdAddIcon_Click);
      // 
      // pImages
      // 
      resources.ApplyResources(this.pImages, "pImages");
      this.pImages.BackColor = System.Drawing.SystemColors.Window;
      this.pImages.Name = "pImages";
      // 
      // ultraLabel2
      // 
      resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
      this.ultraLabel2.Name = "ultraLabel2";
      // 
      // txtNodeName
      // 
      this.txtNodeName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
      this.txtNodeName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
      resources.ApplyResources(this.txtNodeName, "txtNodeName");
      this.txtNodeName.MaxLength = 50;
      this.txtNodeName.Name = "txtNodeName";
      this.txtNodeName.ValueChanged += new System.EventHandler(this.txtNodeName_ValueChanged);
      this.txtNodeName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNodeName_KeyPress);
      // 
      // ultraLabel1
      // 
      resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
      this.ultraLabel1.Name = "ultraLabel1";
      // 
      // cmdSave
      // 
      this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
      resources.ApplyResources(this.cmdSave, "cmdSave");
      this.cmdSave.Name = "cmdSave";
      this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
      // 
      // uflmImages
      // 
      this.uflmImages.ContainerControl = this.pImages;
      this.uflmImages.HorizontalAlignment = Infragistics.Win.Layout.DefaultableFlowLayoutAlignment.Near;
      // 
      // openFileDialog1
      // 
      resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
      // 
      // frmTreeNode
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cmdSave);
      this.Controls.Add(this.ultraGroupBox1);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmTreeNode";
      this.Load += new System.EventHandler(this.frmTreeNode_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTreeNode_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTreeNode_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
      this.ultraGroupBox1.ResumeLayout(false);
      this.ultraGroupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.TxtGARRALIA170Name)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNodeName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uflmImages)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
    private Infragistics.Win.Misc.UltraButton cmdSave;
    private Infragistics.Win.Misc.UltraLabel ultraLabel1;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtNodeName;
    private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    private System.Windows.Forms.Panel pImages;
    private Infragistics.Win.Misc.UltraButton cmdRemoveIcon;
    private Infragistics.Win.Misc.UltraButton cmdAddIcon;
    private Infragistics.Win.UltraWinEditors.UltraPictureBox picNavigationImage;
    private Infragistics.Win.Misc.UltraButton cmdRemoveImage;
    private Infragistics.Win.Misc.UltraButton cmdAddImage;
    private Infragistics.Win.Misc.UltraLabel ultraLabel3;
    private Infragistics.Win.Misc.UltraFlowLayoutManager uflmImages;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor TxtGARRALIA170Name;
    private Infragistics.Win.Misc.UltraLabel LabelIXVILIO;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
  }
}
