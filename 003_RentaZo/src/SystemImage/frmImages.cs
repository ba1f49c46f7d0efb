/*
 * Windows form that lists the stored images of one image type, page by page, and works in one of
 * two modes: picking a single image, or uploading and deleting images. The constructor creates an
 * ImageBusinessLogic for the type and shows only the buttons for that mode. Load fills the
 * view-style combo, sizes the page scroll bar from the manager's page count and loads page 0.
 * Activating a list item stores its image ID, which Delete and SelectImage then act on. Button
 * clicks and keys lead into Upload, Delete and SelectImage, which set CurrentStatus to Completted;
 * CurrentStatus and SelectedImageID expose the outcome to the code that opened the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UIStatus = RentaZo.Base_Classes.BLShared.UIStatus;

namespace RentaZo.SystemImage
{
    public class frmImages : Form
    {
        /// <summary>
        /// Starts as None; Upload, Delete and SelectImage set it to Completted, and nothing in the
        /// form sets it back.
        /// </summary>
        UIStatus _CurrentStatus = UIStatus.None;
        /// <summary>
        /// Image ID taken from the key of the last activated list item. It is null when nothing is
        /// selected, and it is reset to null on every page load and after a successful delete.
        /// </summary>
        int? _SelectedImageID = null;
        /// <summary>
        /// Page index last loaded by LoadImages; -1 means no page has been loaded yet, so it
        /// differs from any scroll bar value, whose minimum is 0.
        /// </summary>
        int currentPage = -1;
        ImageBusinessLogic _ImageManager;
        ImageBusinessLogic.ControlMode _Mode;
        ImageBusinessLogic.ImageTypes _ImageType;

        public frmImages()
        {
            _CurrentStatus = UIStatus.None;
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must run first so the buttons exist before their visibility is set;
        /// a mode other than these two leaves all three buttons as the designer made them.
        /// </summary>
        public frmImages(ImageBusinessLogic.ImageTypes ImageType, ImageBusinessLogic.ControlMode Mode)
        {
            InitializeComponent();

            _Mode = Mode;
            _CurrentStatus = UIStatus.None;
            _ImageType = ImageType;
            _ImageManager = new ImageBusinessLogic(ImageType);

            if (Mode == ImageBusinessLogic.ControlMode.SelectImage)
            {
                cmdUploadNew.Visible = false;
                cmdDelete.Visible = false;
                cmdSelect.Visible = true;
            }
            else if (Mode == ImageBusinessLogic.ControlMode.ManageImage)
            {
                cmdSelect.Visible = false;
                cmdUploadNew.Visible = true;
                cmdDelete.Visible = true;
            }
        }

        public UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        public int? SelectedImageID
        {
            get { return _SelectedImageID; }
        }

        private void frmImages_Load(object sender, EventArgs e)
        {
            // Each item's data value is the style's GetHashCode, which for an int-backed enum is
            // its numeric value, so cmbView_ValueChanged can cast it back to the style.
            cmbView.Items.Add(Infragistics.Win.UltraWinListView.UltraListViewStyle.Icons.GetHashCode(), Infragistics.Win.UltraWinListView.UltraListViewStyle.Icons.ToString());
            cmbView.Items.Add(Infragistics.Win.UltraWinListView.UltraListViewStyle.Thumbnails.GetHashCode(), Infragistics.Win.UltraWinListView.UltraListViewStyle.Thumbnails.ToString());
            cmbView.Items.Add(Infragistics.Win.UltraWinListView.UltraListViewStyle.Tiles.GetHashCode(), Infragistics.Win.UltraWinListView.UltraListViewStyle.Tiles.ToString());
            cmbView.Items.Add(Infragistics.Win.UltraWinListView.UltraListViewStyle.Details.GetHashCode(), Infragistics.Win.UltraWinListView.UltraListViewStyle.Details.ToString());
            cmbView.Items.Add(Infragistics.Win.UltraWinListView.UltraListViewStyle.List.GetHashCode(), Infragistics.Win.UltraWinListView.UltraListViewStyle.List.ToString());

            // The scroll bar value is the page index passed to RetrieveSystemImages, ranging from
            // 0 to the manager's page count.
            usPages.Minimum = 0;
            usPages.Maximum = _ImageManager.RetrievePageCount();
            usPages.Value = 0;

            // Node and default images use the tree-node icon size in icon, thumbnail and tile
            // views; other types keep the list view's own sizes.
            if (_ImageType == ImageBusinessLogic.ImageTypes.NodeImage ||
                _ImageType == ImageBusinessLogic.ImageTypes.DefaultImages)
            {
                ultraListView1.ViewSettingsIcons.ImageSize = RentaZo.Base_Classes.BLShared.TreeNodeIconSize;
                ultraListView1.ViewSettingsThumbnails.ImageSize = RentaZo.Base_Classes.BLShared.TreeNodeIconSize;
                ultraListView1.ViewSettingsTiles.ImageSize = RentaZo.Base_Classes.BLShared.TreeNodeIconSize;
            }

            // Selecting the thumbnails entry switches the list view through cmbView_ValueChanged
            // before the images are loaded.
            cmbView.Value = Infragistics.Win.UltraWinListView.UltraListViewStyle.Thumbnails.GetHashCode();
            LoadImages();
        }
        /// <summary>
        /// Replaces the list with the page at the scroll bar's current value and shows a wait
        /// cursor meanwhile. The selection is cleared because the items it pointed to are removed,
        /// and currentPage is recorded last so the page handlers can skip reloading the same page.
        /// </summary>
        private void LoadImages()
        {
            this.Cursor = Cursors.WaitCursor;
            ultraListView1.Items.Clear();
            _SelectedImageID = null;
            ultraListView1.Update();

            List<SysImage> systemImages = _ImageManager.RetrieveSystemImages(usPages.Value);

            // BeginUpdate and EndUpdate batch the additions so the list redraws once, not once per
            // item.
            ultraListView1.BeginUpdate();
            for (int i = 0; i < systemImages.Count; i++)
            {
                AddListItem(systemImages[i]);
            }
            ultraListView1.EndUpdate();

            currentPage = usPages.Value;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds one row with the image name as the main text, then three sub-items in sub-item
        /// column order 0, 1, 2: format, resolution and size. The resolution text joins the two
        /// values, e.g. 96 and 96 give 96 x 96.
        /// </summary>
        private void AddListItem(SysImage image)
        {
            Infragistics.Win.UltraWinListView.UltraListViewSubItem subitem1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
            Infragistics.Win.UltraWinListView.UltraListViewSubItem subitem2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
            Infragistics.Win.UltraWinListView.UltraListViewSubItem subitem3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();

            subitem1.Value = image.ImageFormat;
            subitem2.Value = image.SystemImage.HorizontalResolution + " x " + image.SystemImage.VerticalResolution;
            subitem3.Value = image.Size;

            Infragistics.Win.UltraWinListView.UltraListViewSubItem[] subitems = new Infragistics.Win.UltraWinListView.UltraListViewSubItem[3] { subitem1, subitem2, subitem3 };
            Infragistics.Win.UltraWinListView.UltraListViewItem item = new Infragistics.Win.UltraWinListView.UltraListViewItem(image.ImageName, subitems);
            // The key is the image ID as text, e.g. ID 42 gives key 42. ItemActivated parses this
            // key back into the selection, and Delete uses it to look up the row.
            item.Key = image.ImageID.ToString();
            item.Appearance.Image = image.SystemImage;

            ultraListView1.Items.Add(item);
        }

        /// <summary>
        /// Lets the user choose one file and saves it through the manager, then rebuilds paging
        /// from the new page count and reloads page 0 in thumbnail view.
        /// </summary>
        private void Upload()
        {
            try
            {
                fdImages.Multiselect = false;
                fdImages.Filter = "All File Formats (*.*)|*.*|Icon Files (*.ico)|*.ico|Bitmap Files (*.bmp)|*.bmp|Png Files (*.png)|*.png|Jpg Files (*.jpg)|*.jpg|Tif Files (*.tif)|*.tif|Gif Files (*.gif)|*.gif";
                fdImages.FilterIndex = 1;

                fdImages.ShowDialog();
                // The dialog result is not checked; an empty FileName is what marks a cancelled
                // dialog, which holds because FileName is cleared below after every run.
                if (fdImages.FileName != string.Empty)
                {
                    _ImageManager.SaveImage(fdImages.FileName);
                    usPages.Minimum = 0;
                    usPages.Maximum = _ImageManager.RetrievePageCount();
                    usPages.Value = 0;

                    if (_ImageType == ImageBusinessLogic.ImageTypes.NodeImage ||
                        _ImageType == ImageBusinessLogic.ImageTypes.DefaultImages)
                    {
                        ultraListView1.ViewSettingsIcons.ImageSize = RentaZo.Base_Classes.BLShared.TreeNodeIconSize;
                        ultraListView1.ViewSettingsThumbnails.ImageSize = RentaZo.Base_Classes.BLShared.TreeNodeIconSize;
                        ultraListView1.ViewSettingsTiles.ImageSize = RentaZo.Base_Classes.BLShared.TreeNodeIconSize;
                    }


                    cmbView.Value = Infragistics.Win.UltraWinListView.UltraListViewStyle.Thumbnails.GetHashCode();
                    LoadImages();
                }

                fdImages.FileName = string.Empty;
                // Set whether or not a file was chosen.
                _CurrentStatus = UIStatus.Completted;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException with the message and the form and
                // method names; the click and key handlers wrap it once more.
                throw new GARRALIAException(ex.Message, "frmImages", "Upload()");
            }
        }
        private void cmdUploadNew_Click(object sender, EventArgs e)
        {
            try
            {
                Upload();

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmImages", "cmdUploadNew_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Deletes the selected image through the manager. Only if the manager reports success is
        /// the row removed by its key and the selection cleared.
        /// </summary>
        private void Delete()
        {
            try
            {
                // No image is selected, so nothing happens and the status is left as it
                // was.
                if (_SelectedImageID == null)
                    return;

                if (_ImageManager.DeleteImage(Convert.ToInt32(_SelectedImageID)))
                {
                    int itemIndex = ultraListView1.Items[_SelectedImageID.ToString()].Index;
                    ultraListView1.Items.RemoveAt(itemIndex);
                    _SelectedImageID = null;
                }

                // Reached after any attempted delete, so the status becomes Completted even when
                // DeleteImage returns false.
                _CurrentStatus = UIStatus.Completted;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmImages", "Delete()");
            }
        }
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Delete();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmImages", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Does nothing without a selection; otherwise it marks the form Completted and closes it,
        /// leaving SelectedImageID set.
        /// </summary>
        private void SelectImage()
        {
            try
            {
                if (_SelectedImageID == null)
                    return;

                _CurrentStatus = UIStatus.Completted;
                Close();

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmImages", "Select()");
            }
        }
        private void cmdSelect_Click(object sender, EventArgs e)
        {
            try
            {
                SelectImage();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmImages", "cmdSelect_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while a child control has focus.
        /// Escape closes the form, Enter selects or deletes according to the mode, and Ctrl+F
        /// uploads in either mode.
        /// </summary>
        private void frmImages_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                    return;
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (_Mode == ImageBusinessLogic.ControlMode.SelectImage)
                        SelectImage();

                    else if (_Mode == ImageBusinessLogic.ControlMode.ManageImage)
                        Delete();

                    return;
                }
                else if (e.Control &&
                         e.KeyCode == Keys.F)
                {
                    Upload();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmImages", "frmImages_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void cmbView_ValueChanged(object sender, EventArgs e)
        {
            // Reverses the encoding from frmImages_Load: the stored number is parsed and cast back
            // to UltraListViewStyle.
            ultraListView1.View = (Infragistics.Win.UltraWinListView.UltraListViewStyle)Convert.ToInt32(cmbView.Value.ToString());
        }

        /// <summary>
        /// Records the activated item's key as the selected image ID; a null item leaves the
        /// previous selection in place.
        /// </summary>
        private void ultraListView1_ItemActivated(object sender, Infragistics.Win.UltraWinListView.ItemActivatedEventArgs e)
        {
            if (e.Item != null)
            {
                _SelectedImageID = Convert.ToInt32(e.Item.Key);
            }
        }

        /// <summary>
        /// Page changes made by mouse or keyboard reload the list only when the scroll bar now
        /// points at a page other than the one shown.
        /// </summary>
        private void utPages_MouseUp(object sender, MouseEventArgs e)
        {
            if (currentPage != usPages.Value)
            {
                LoadImages();
            }
        }
        private void utPages_KeyUp(object sender, KeyEventArgs e)
        {
            if (currentPage != usPages.Value)
            {
                LoadImages();
            }
        }

        /// <summary>
        /// Runs on every close, including Escape and SelectImage, so ClearBrowserList is called
        /// once for each closed form.
        /// </summary>
        private void frmImages_FormClosed(object sender, FormClosedEventArgs e)
        {
            _ImageManager.ClearBrowserList();
        }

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

        /// <summary>
        /// usPages starts with Maximum 0 and LargeChange 1, so one large step moves exactly one
        /// page once frmImages_Load sets the real maximum.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImages));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 0");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 1");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 2");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.pImages = new System.Windows.Forms.Panel();
            this.cmdSelect = new Infragistics.Win.Misc.UltraButton();
            this.cmdUploadNew = new Infragistics.Win.Misc.UltraButton();
            this.cmdDelete = new Infragistics.Win.Misc.UltraButton();
            this.fdImages = new System.Windows.Forms.OpenFileDialog();
            this.ultraListView1 = new Infragistics.Win.UltraWinListView.UltraListView();
            this.cmbView = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.usPages = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.ultraListView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usPages)).BeginInit();
            this.SuspendLayout();
            // 
            // pImages
            // 
            resources.ApplyResources(this.pImages, "pImages");
            this.pImages.BackColor = System.Drawing.SystemColors.Window;
            this.pImages.ForeColor = System.Drawing.SystemColors.Window;
            this.pImages.Name = "pImages";
            // 
            // cmdSelect
            // 
            resources.ApplyResources(this.cmdSelect, "cmdSelect");
            this.cmdSelect.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // cmdUploadNew
            // 
            resources.ApplyResources(this.cmdUploadNew, "cmdUploadNew");
            this.cmdUploadNew.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmdUploadNew.Name = "cmdUploadNew";
            this.cmdUploadNew.Click += new System.EventHandler(this.cmdUploadNew_Click);
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // ultraListView1
            // 
            resources.ApplyResources(this.ultraListView1, "ultraListView1");
            this.ultraListView1.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ultraListView1.ItemSettings.HotTracking = true;
            this.ultraListView1.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.ultraListView1.MainColumn.Text = resources.GetString("ultraListView1.MainColumn.Text");
            this.ultraListView1.MainColumn.VisiblePositionInDetailsView = 0;
            this.ultraListView1.MainColumn.Width = 300;
            this.ultraListView1.Name = "ultraListView1";
            this.ultraListView1.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
            ultraListViewSubItemColumn1.Key = "SubItemColumn 0";
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.VisiblePositionInDetailsView = 2;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            ultraListViewSubItemColumn2.HeaderAppearance = appearance3;
            ultraListViewSubItemColumn2.Key = "SubItemColumn 1";
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            ultraListViewSubItemColumn2.SubItemAppearance = appearance4;
            resources.ApplyResources(ultraListViewSubItemColumn2, "ultraListViewSubItemColumn2");
            ultraListViewSubItemColumn2.VisiblePositionInDetailsView = 3;
            ultraListViewSubItemColumn2.Width = 150;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            ultraListViewSubItemColumn3.HeaderAppearance = appearance1;
            ultraListViewSubItemColumn3.Key = "SubItemColumn 2";
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            ultraListViewSubItemColumn3.SubItemAppearance = appearance2;
            resources.ApplyResources(ultraListViewSubItemColumn3, "ultraListViewSubItemColumn3");
            ultraListViewSubItemColumn3.VisiblePositionInDetailsView = 1;
            this.ultraListView1.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn3});
            this.ultraListView1.ViewSettingsDetails.AllowColumnSizing = false;
            this.ultraListView1.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.ultraListView1.ItemActivated += new Infragistics.Win.UltraWinListView.ItemActivatedEventHandler(this.ultraListView1_ItemActivated);
            // 
            // cmbView
            // 
            resources.ApplyResources(this.cmbView, "cmbView");
            this.cmbView.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbView.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.cmbView.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.cmbView.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbView.Name = "cmbView";
            this.cmbView.ValueChanged += new System.EventHandler(this.cmbView_ValueChanged);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // usPages
            // 
            resources.ApplyResources(this.usPages, "usPages");
            this.usPages.Name = "usPages";
            this.usPages.NonAutoSize = new System.Drawing.Size(80, 17);
            this.usPages.ScrollBarInfo.Enabled = true;
            this.usPages.ScrollBarInfo.LargeChange = 1;
            this.usPages.ScrollBarInfo.Maximum = 0;
            this.usPages.ScrollBarInfo.SetFocusOnClick = true;
            this.usPages.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
            this.usPages.KeyUp += new System.Windows.Forms.KeyEventHandler(this.utPages_KeyUp);
            this.usPages.MouseUp += new System.Windows.Forms.MouseEventHandler(this.utPages_MouseUp);
            // 
            // frmImages
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.usPages);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.cmbView);
            this.Controls.Add(this.ultraListView1);
            this.Controls.Add(this.pImages);
            this.Controls.Add(this.cmdUploadNew);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdSelect);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImages";
            this.Load += new System.EventHandler(this.frmImages_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImages_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImages_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraListView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usPages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pImages;
        private Infragistics.Win.Misc.UltraButton cmdDelete;
        private Infragistics.Win.Misc.UltraButton cmdUploadNew;
        private Infragistics.Win.Misc.UltraButton cmdSelect;
        private System.Windows.Forms.OpenFileDialog fdImages;
        private Infragistics.Win.UltraWinListView.UltraListView ultraListView1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbView;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar usPages;
    }
}
