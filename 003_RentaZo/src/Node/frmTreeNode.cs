/*
 * Runs a dialog that creates or edits one tree node: its name, a short uppercase second name, a
 * panel of icon images and one navigation image. The constructor fixes the mode, Load sets the
 * title and, in edit mode, fills the controls from the stored node before resetting the status.
 * Every user edit sets the status to ModifyInProgress, which FormClosing checks to ask before
 * discarding changes. Save sends the mode to SaveTreeNode or UpdateTreeNode; on success it marks
 * the status Completted and closes. After the dialog closes, the caller reads TreeNodeID,
 * CurrentStatus and SurveyRefershNeeded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Base = RentaZo.Base_Classes.BLShared;
using Img = RentaZo.SystemImage;
using System.Resources;
using RentaZo.SystemImage;


namespace RentaZo.Node
{
  public partial class frmTreeNode : Form
  {
    #region Constructor
    /// <summary>
    /// With no parent ID, _ParentNodeID stays null, and SaveTreeNode later passes it through
    /// Convert.ToInt32, which turns null into 0.
    /// </summary>
    public frmTreeNode()
    {
      _CurrentMode = Base.UIModes.NewEntry;
      _CurrentStatus = Base.UIStatus.None;
      InitializeComponent();
    }

    public frmTreeNode(Base.UIModes CurrentMode, int ParentNodeID)
    {
      _CurrentMode = CurrentMode;
      _CurrentStatus = Base.UIStatus.None;
      _ParentNodeID = ParentNodeID;
      InitializeComponent();
    }

    /// <summary>
    /// TreeNodeID is needed for edit mode, because LoadTreeNode returns without doing anything when
    /// it is null. The ParentNodeID given here is replaced by the stored parent once LoadTreeNode
    /// runs.
    /// </summary>
    public frmTreeNode(Base.UIModes CurrentMode, int ParentNodeID, int TreeNodeID)
    {
      _CurrentMode = CurrentMode;
      _CurrentStatus = Base.UIStatus.None;
      _TreeNodeID = TreeNodeID;
      _ParentNodeID = ParentNodeID;
      InitializeComponent();
    }
    #endregion
     
    #region Member Variables
    private ImageBusinessLogic _ImageManager;
    private Base.UIModes _CurrentMode;
    private Base.UIStatus _CurrentStatus;
    /// <summary>
    /// Supplies every caption and message on this form, looked up by key in the culture from
    /// Base.CurrentUICulture.
    /// </summary>
    private ResourceManager _ResManager = new ResourceManager("RentaZo.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
    private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
    /// <summary>
    /// Holds the icon box last clicked in pImages; cmdRemoveIcon_Click removes this box and then
    /// clears the field.
    /// </summary>
    private PictureBox _SelectedBox = null;
    /// <summary>
    /// Stays Guid.Empty unless LoadTreeNode reads a node; UpdateTreeNode passes it on together with
    /// the node ID.
    /// </summary>
    private Guid _uid = Guid.Empty;
    private int? _TreeNodeID = null;
    private int? _ParentNodeID = null;
    private int? _NodeOrder = null;
    private bool _SurveyRefersh = false;
    /// <summary>
    /// Holds the navigation image the node will be saved with; null means the node has none.
    /// </summary>
    private SysImage navImage = null;
    #endregion

    #region Methods
    /// <summary>
    /// Any mode other than NewEntry or EditEntry falls through to the third caption.
    /// </summary>
    private string GetFormText()
    {
      string FormText = string.Empty;

      if (_CurrentMode == Base.UIModes.NewEntry)
        FormText = _ResManager.GetString("String42", Base.CurrentUICulture);
      else if (_CurrentMode == Base.UIModes.EditEntry)
        FormText = _ResManager.GetString("String43", Base.CurrentUICulture);
      else
        FormText = _ResManager.GetString("String44", Base.CurrentUICulture);
      return FormText;
    }

    /// <summary>
    /// Shows the second-name label and box in new mode. Otherwise it loads the full node and shows
    /// them only when its child type is Category or it has no child nodes.
    /// </summary>
    private void ShowGARRALIA170NameIfNeeded()
    {
      if (_CurrentMode == Base.UIModes.NewEntry)
      {
        LabelIXVILIO.Visible = true;
        TxtGARRALIA170Name.Visible = true;
      }
      else
      {
        if (_TreeNodeID.HasValue == false)
          return;

        NodeBase nch = _NodeManager.RetrieveEntireNode(Convert.ToInt32(_TreeNodeID));
        if (nch.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category || nch.ChildNodes.Count == 0)
        {
          LabelIXVILIO.Visible = true;
          TxtGARRALIA170Name.Visible = true;
        }
      }
    }

    public int? TreeNodeID
    {
      get { return _TreeNodeID; }
    }

    public Base.UIStatus CurrentStatus
    {
      get { return _CurrentStatus; }
    }

    public bool SurveyRefershNeeded
    {
      get { return _SurveyRefersh; }
    }

    /// <summary>
    /// Copies the stored node into both the fields and the controls. _uid, _ParentNodeID and
    /// _NodeOrder must be filled here because UpdateTreeNode sends them back unchanged.
    /// </summary>
    private void LoadTreeNode()
    {
      if (_TreeNodeID.HasValue == false)
        return;

      TreeNode oNodes = _NodeManager.RetrieveTreeNode(Convert.ToInt32(_TreeNodeID));

      _uid = oNodes.m_guid;
      _ParentNodeID = oNodes.ParentID;
      _NodeOrder = oNodes.NodeOrder;
      txtNodeName.Text = oNodes.NodeName;
      // The ID kept in the Tag is the node's own, apart from _TreeNodeID.
      txtNodeName.Tag = oNodes.NodeID.ToString();
      TxtGARRALIA170Name.Text = oNodes.NodeName170;

      // Each stored icon passes through AddNodeIcon, so loaded icons get the same click and hover
      // handlers as icons added later.
      for (int i = 0; i < oNodes.NodeIcons.Count; i++)
      {
        AddNodeIcon(oNodes.NodeIcons[i]);
      }

      if (oNodes.NavigationImage != null)
      {
        navImage = oNodes.NavigationImage;
        picNavigationImage.Image = oNodes.NavigationImage.OriginalSystemImage;
        picNavigationImage.Tag = oNodes.NavigationImage.ImageID;
      }
      else
      {
        navImage = null;
        picNavigationImage.Image = null;
        // An empty Tag plus a null Image marks that there is no navigation image.
        picNavigationImage.Tag = string.Empty;
      }  
    }

    private void frmTreeNode_Load(object sender, EventArgs e)
    {
      this.Text = GetFormText();
      ShowGARRALIA170NameIfNeeded();
      LabelIXVILIO.Visible = false;
      TxtGARRALIA170Name.Visible = false;

      if (_CurrentMode == Base.UIModes.EditEntry)
      {
        LoadTreeNode();
      }

      // Reset after loading because filling txtNodeName and TxtGARRALIA170Name raises ValueChanged,
      // which sets ModifyInProgress and would otherwise trigger the unsaved-changes prompt on an
      // untouched dialog.
      _CurrentStatus = Base.UIStatus.None;
    }

    /// <summary>
    /// Lets the user load a navigation image from a file. FilterIndex is 1-based, so 1 selects the
    /// "All File Formats" entry.
    /// </summary>
    private void cmdAddImage_Click(object sender, EventArgs e)
    {
      openFileDialog1.Multiselect = false;
      openFileDialog1.Filter = "All File Formats (*.*)|*.*|Bitmap Files (*.bmp)|*.bmp|Png Files (*.png)|*.png|Jpg Files (*.jpg)|*.jpg|Tif Files (*.tif)|*.tif|Gif Files (*.gif)|*.gif";
      openFileDialog1.FilterIndex = 1;

      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        navImage = new SysImage(openFileDialog1.FileName);
        if (navImage != null)
        {
          // Marks the type before display so that a later SaveImage call files it as a navigation
          // image.
          navImage.ImageType = ImageBusinessLogic.ImageTypes.NavigationImage;
          picNavigationImage.Image = navImage.OriginalSystemImage;
          picNavigationImage.Tag = navImage.ImageID.ToString();
          _CurrentStatus = Base.UIStatus.ModifyInProgress;
        }
      }
    }

    /// <summary>
    /// Sizes the box 10 pixels larger than the image in each direction and centres the image, so a
    /// 16x16 icon gets a 26x26 box with a 5-pixel margin all round. The Tag holds the image ID as a
    /// string, which is what SaveTreeNode and UpdateTreeNode later read back.
    /// </summary>
    private void AddNodeIcon(SysImage CurrentImage)
    {
      PictureBox pBox = new PictureBox();
      pBox.Width = CurrentImage.SystemImage.Width + 10;
      pBox.Height = CurrentImage.SystemImage.Height + 10;
      pBox.SizeMode = PictureBoxSizeMode.CenterImage;
      pBox.Tag = CurrentImage.ImageID.ToString();
      pBox.Image = CurrentImage.SystemImage;
      pBox.Click += new EventHandler(pBox_Click);
      pBox.MouseEnter += new EventHandler(pBox_MouseEnter);
      pImages.Controls.Add(pBox);
    }

    /// <summary>
    /// Opens the image picker in selection mode. Only a Completted status from the picker adds an
    /// icon; closing the picker any other way changes nothing.
    /// </summary>
    private void cmdAddIcon_Click(object sender, EventArgs e)
    {
      Img.frmImages objfrmI = new Img.frmImages(ImageBusinessLogic.ImageTypes.NodeImage, ImageBusinessLogic.ControlMode.SelectImage);
      objfrmI.ShowDialog();

      if (objfrmI.CurrentStatus == Base.UIStatus.Completted)
      {
        _ImageManager = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NodeImage);
        SysImage aSysImage = _ImageManager.RetrieveImage(Convert.ToInt32(objfrmI.SelectedImageID));
        AddNodeIcon(aSysImage);
        _CurrentStatus = Base.UIStatus.ModifyInProgress;
      }
    }

    /// <summary>
    /// Clears the border on every box before outlining the one under the mouse, so only one box
    /// shows a border at a time. The cast assumes pImages holds only PictureBoxes, and AddNodeIcon
    /// is the only code here that adds to it.
    /// </summary>
    private void pBox_MouseEnter(object sender, EventArgs e)
    {
      for (int i = 0; i < pImages.Controls.Count; i++)
      {
        PictureBox p = (PictureBox)pImages.Controls[i];
        p.BorderStyle = BorderStyle.None;
      }
      
      PictureBox pBox = (PictureBox)sender;
      pBox.BorderStyle = BorderStyle.FixedSingle;
    }

    /// <summary>
    /// Works like the hover handler, but uses the back colour to mark the selected box and stores
    /// that box as the one cmdRemoveIcon_Click will remove.
    /// </summary>
    private void pBox_Click(object sender, EventArgs e)
    {
      for (int i = 0; i < pImages.Controls.Count; i++)
      {
        PictureBox p = (PictureBox)pImages.Controls[i];
        p.BackColor = System.Drawing.Color.White;
      }
      
      PictureBox pBox = (PictureBox)sender;
      pBox.BackColor = System.Drawing.Color.LightSteelBlue;
      pBox.Focus();
      pImages.Refresh();
      _SelectedBox = pBox;
    }

    private void cmdRemoveImage_Click(object sender, EventArgs e)
    {
      picNavigationImage.Image = null;
      picNavigationImage.Tag = string.Empty;
      navImage = null;
      _CurrentStatus = Base.UIStatus.ModifyInProgress;
    }

    /// <summary>
    /// Does nothing, and leaves the status unchanged, if no icon has been clicked since the last
    /// removal.
    /// </summary>
    private void cmdRemoveIcon_Click(object sender, EventArgs e)
    {
      if (_SelectedBox != null)
      { 
        pImages.Controls.Remove(_SelectedBox);
        _SelectedBox = null;
        _CurrentStatus = Base.UIStatus.ModifyInProgress;
      }
    }

    /// <summary>
    /// Collects the icon IDs from the Tags of the panel boxes in panel order. With no icons it
    /// passes an empty list rather than null.
    /// </summary>
    private bool SaveTreeNode()
    {
      List<SysImage> oImgs = new List<SysImage>();
      if (pImages.Controls.Count > 0)
      {
        _ImageManager = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NodeImage);
        List<string> imgIDs = new List<string>();

        for (int i = 0; i < pImages.Controls.Count; i++)
        {
          imgIDs.Add(pImages.Controls[i].Tag.ToString());
        }

        oImgs = _ImageManager.RetrieveSystemImages(imgIDs);
      }

      // The navigation image is stored through SaveImage only when a picture is shown and its Tag
      // is empty. The returned ID is written onto navImage before the node is saved.
      if (picNavigationImage.Image != null && picNavigationImage.Tag.ToString() == string.Empty)
      {
        ImageBusinessLogic _NavMan = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NavigationImage);
        navImage.ImageID = _NavMan.SaveImage(navImage);
      }

      // A null parent becomes 0 here. A null result from the node manager counts as a failed save.
      _TreeNodeID = _NodeManager.SaveTreeNode(Convert.ToInt32(_ParentNodeID), txtNodeName.Text.Trim(), TxtGARRALIA170Name.Text.Trim(), oImgs,navImage);
      if (_TreeNodeID.HasValue)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Builds the icon list and saves the navigation image exactly as SaveTreeNode does, then
    /// updates the node under its loaded uid and order. A null _NodeOrder is passed on as 0.
    /// </summary>
    private bool UpdateTreeNode()
    {
      List<SysImage> oImgs = new List<SysImage>();
      if (pImages.Controls.Count > 0)
      {
        _ImageManager = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NodeImage);
        List<string> imgIDs = new List<string>();

        for (int i = 0; i < pImages.Controls.Count; i++)
        {
          imgIDs.Add(pImages.Controls[i].Tag.ToString());
        }

        oImgs = _ImageManager.RetrieveSystemImages(imgIDs);
      }

      if (picNavigationImage.Image != null && picNavigationImage.Tag.ToString() == string.Empty)
      {
        ImageBusinessLogic _NavMan = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NavigationImage);
        navImage.ImageID = _NavMan.SaveImage(navImage);
      }

      return _NodeManager.UpdateTreeNode(_uid, Convert.ToInt32(_TreeNodeID), Convert.ToInt32(_ParentNodeID), txtNodeName.Text.Trim(), TxtGARRALIA170Name.Text.Trim(), oImgs, navImage, Convert.ToInt32(_NodeOrder));
    }

    /// <summary>
    /// A false result from saving leaves the dialog open with its status unchanged. Any exception
    /// is rethrown as GARRALIAException carrying only the message.
    /// </summary>
    private void Save()
    {
      try
      {
        if (_CurrentMode == Base.UIModes.NewEntry)
        {
          if (SaveTreeNode())
          {
            // Copied only after a new node is saved; in edit mode the flag keeps its false
            // default.
            _SurveyRefersh = _NodeManager.SurveyRefershNeeded;
            // Setting Completted before Close means FormClosing sees no pending changes and closes
            // without asking.
            _CurrentStatus = Base.UIStatus.Completted;
            this.Close();
          }
        }
        else if (_CurrentMode == Base.UIModes.EditEntry)
        {
          if (UpdateTreeNode())
          {
            _CurrentStatus = Base.UIStatus.Completted;
            this.Close();
          }
        }
      }
      catch (Exception ex)
      {
        throw new GARRALIAException(ex.Message, "frmTreeNode", "Save()");
      }
    }
    #endregion

    #region ControlEvents
    private void cmdSave_Click(object sender, EventArgs e)
    {
      try
      {
        // The comparison ignores case, so "Dm" matches a reserved "DM". Whichever reserved name
        // matched, the message starts with DMBranchNodeName.
        if (txtNodeName.Text.Trim().ToLower() == Base.DMBranchNodeName.ToLower() ||
            txtNodeName.Text.Trim().ToLower() == Base.GARRALIA170BranchNodeName.ToLower() ||
            txtNodeName.Text.Trim().ToLower() == Base.GARRALIA270BranchNodeName.ToLower())
        {
          MessageBox.Show(Base.DMBranchNodeName + _ResManager.GetString("String31", Base.CurrentUICulture),
                          _ResManager.GetString("String32", Base.CurrentUICulture),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation);
          return;
        }

        Save();
      }
      catch (Exception ex)
      {
        throw new GARRALIAException(ex.Message, "frmTreeNode", "cmdSave_Click(object sender, EventArgs e)");
      }
    }

    private void txtNodeName_ValueChanged(object sender, EventArgs e)
    {
      _CurrentStatus = Base.UIStatus.ModifyInProgress;
    }

    private void TxtGARRALIA170Name_ValueChanged(object sender, EventArgs e)
    {
       _CurrentStatus = Base.UIStatus.ModifyInProgress;
    }

    /// <summary>
    /// KeyPreview is set in the designer, so the form gets these keys before the focused control
    /// does. Escape still goes through the unsaved-changes prompt in FormClosing, and Return saves
    /// without the reserved-name check in cmdSave_Click.
    /// </summary>
    private void frmTreeNode_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        if (e.KeyCode == System.Windows.Forms.Keys.Escape)
        {
          this.Close();
        }
        else if (e.KeyCode == Keys.Return)
        {
          Save();
        }
      }
      catch (Exception ex)
      {
        throw new GARRALIAException(ex.Message, "frmTreeNode", "frmTreeNode_KeyDown(object sender, KeyEventArgs e)");
      }
    }

    private void frmTreeNode_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        // Only ModifyInProgress triggers the prompt; None and Completted close at once. Answering
        // No cancels the close.
        if (_CurrentStatus == Base.UIStatus.ModifyInProgress)
        {
          if (MessageBox.Show(_ResManager.GetString("String6", Base.CurrentUICulture), _ResManager.GetString("String7", Base.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
          {
            e.Cancel = true;
          }
        }
      }
      catch (Exception ex)
      {
        throw new GARRALIAException(ex.Message, "frmTreeNode", "frmTreeNode_FormClosing(object sender, FormClosingEventArgs e)");
      }
    }

    private void txtNodeName_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        int aKey = Convert.ToInt32(e.KeyChar);

        // Lets printable ASCII from space (32) to tilde (126) and backspace (8) through; any other
        // character, such as 'é' (233), is dropped.
        if (aKey >= 32 && aKey <= 126 || aKey == 8)
        {
          e.Handled = false;
        }
        else
        {
          e.Handled = true;
        }
      }
      catch (Exception ex)
      {
        throw new GARRALIAException(ex.Message, "frmTreeNode", "txtNodeName_KeyPress(object sender, KeyPressEventArgs e)");
      }
    }

    private void TxtGARRALIA170Name_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        int aKey = Convert.ToInt32(e.KeyChar);
        // Turns lower-case ASCII into upper case before filtering: 'q' (113) becomes 81, which is
        // 'Q'.
        if (aKey >= 97 && aKey <= 122)
        {
          aKey -= 32;
          e.KeyChar = Convert.ToChar(aKey);
        }

        // After that change, only A–Z, the digits 0–9, space and backspace get through; the
        // designer also caps this box at 12 characters.
        if ((aKey >= 65 && aKey <= 90) || (aKey >= 48 && aKey <= 57) || aKey == 32 || aKey == 8)
        {
          e.Handled = false;
        }
        else
        {
          e.Handled = true;
        }       
      }
      catch (Exception ex)
      {
        throw new GARRALIAException(ex.Message, "frmTreeNode", "TxtGARRALIA170Name_KeyPress(object sender, KeyPressEventArgs e)");
      }
    }
    #endregion
  }
}
