namespace RentaZo.Node
{
    partial class frmCategoryAlarm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategoryAlarm));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("kCategory");
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ueBottomPaneGroup_kAddExisting270uReExploreItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ueBottomPaneGroup_kAddNew270uReExploreItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ueBottomPaneGroup_kAddExisting170uReExploreItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ueBottomPaneGroup_kAddNew170uReExploreItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.ulvCategoryAlarms = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.cmdView = new Infragistics.Win.Misc.UltraButton();
            this.chkDanger = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAlert = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkWarning = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ueBottomPaneGroup = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            ((System.ComponentModel.ISupportInitialize)(this.ulvCategoryAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ueBottomPaneGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // ulvCategoryAlarms
            // 
            resources.ApplyResources(this.ulvCategoryAlarms, "ulvCategoryAlarms");
            this.ulvCategoryAlarms.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.ulvCategoryAlarms.ItemSettings.HideSelection = false;
            this.ulvCategoryAlarms.ItemSettings.SubItemsVisibleInToolTipByDefault = true;
            this.ulvCategoryAlarms.MainColumn.Key = "kAlarmIcon";
            this.ulvCategoryAlarms.MainColumn.Text = resources.GetString("ulvCategoryAlarms.MainColumn.Text");
            this.ulvCategoryAlarms.MainColumn.Width = 100;
            this.ulvCategoryAlarms.Name = "ulvCategoryAlarms";
            ultraListViewSubItemColumn1.Key = "kCategory";
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.Width = 400;
            this.ulvCategoryAlarms.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1});
            this.ulvCategoryAlarms.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.ulvCategoryAlarms.ViewSettingsDetails.FullRowSelect = true;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ultraButton1);
            this.ultraGroupBox1.Controls.Add(this.cmdView);
            this.ultraGroupBox1.Controls.Add(this.chkDanger);
            this.ultraGroupBox1.Controls.Add(this.chkAlert);
            this.ultraGroupBox1.Controls.Add(this.chkWarning);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraButton1
            // 
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // cmdView
            // 
            resources.ApplyResources(this.cmdView, "cmdView");
            this.cmdView.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.cmdView.Name = "cmdView";
            this.cmdView.Click += new System.EventHandler(this.cmdView_Click);
            // 
            // chkDanger
            // 
            this.chkDanger.BackColor = System.Drawing.Color.White;
            this.chkDanger.BackColorInternal = System.Drawing.Color.White;
            this.chkDanger.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.chkDanger.Checked = true;
            this.chkDanger.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkDanger, "chkDanger");
            this.chkDanger.Name = "chkDanger";
            // 
            // chkAlert
            // 
            this.chkAlert.BackColor = System.Drawing.Color.White;
            this.chkAlert.BackColorInternal = System.Drawing.Color.White;
            this.chkAlert.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.chkAlert.Checked = true;
            this.chkAlert.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkAlert, "chkAlert");
            this.chkAlert.Name = "chkAlert";
            // 
            // chkWarning
            // 
            this.chkWarning.BackColor = System.Drawing.Color.White;
            this.chkWarning.BackColorInternal = System.Drawing.Color.White;
            this.chkWarning.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.chkWarning.Checked = true;
            this.chkWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkWarning, "chkWarning");
            this.chkWarning.Name = "chkWarning";
            // 
            // ueBottomPaneGroup
            // 
            this.ueBottomPaneGroup.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            resources.ApplyResources(this.ueBottomPaneGroup, "ueBottomPaneGroup");
            ueBottomPaneGroup_kAddExisting270uReExploreItem.Key = "kAddExisting270";
            appearance1.Image = global::RentaZo.Properties.Resources.GARRALIA_270Survey_Icon_32x32x32;
            ueBottomPaneGroup_kAddExisting270uReExploreItem.Settings.AppearancesSmall.Appearance = appearance1;
            resources.ApplyResources(ueBottomPaneGroup_kAddExisting270uReExploreItem, "ultraExplorerBarItem1");
            ueBottomPaneGroup_kAddNew270uReExploreItem.Key = "kAddNew270";
            appearance2.Image = global::RentaZo.Properties.Resources.GARRALIA_270Survey_IconNw_32x32x32;
            ueBottomPaneGroup_kAddNew270uReExploreItem.Settings.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(ueBottomPaneGroup_kAddNew270uReExploreItem, "ultraExplorerBarItem2");
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ueBottomPaneGroup_kAddExisting270uReExploreItem,
            ueBottomPaneGroup_kAddNew270uReExploreItem});
            ultraExplorerBarGroup1.Key = "kSurveys";
            resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
            ueBottomPaneGroup_kAddExisting170uReExploreItem.Key = "kAddExisting170";
            appearance3.Image = global::RentaZo.Properties.Resources.GARRALIA_270Survey_Icon_32x32x32;
            ueBottomPaneGroup_kAddExisting170uReExploreItem.Settings.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(ueBottomPaneGroup_kAddExisting170uReExploreItem, "ultraExplorerBarItem3");
            ueBottomPaneGroup_kAddNew170uReExploreItem.Key = "kAddNew170";
            appearance4.Image = global::RentaZo.Properties.Resources.GARRALIA_270Survey_IconNw_32x32x32;
            ueBottomPaneGroup_kAddNew170uReExploreItem.Settings.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(ueBottomPaneGroup_kAddNew170uReExploreItem, "ultraExplorerBarItem4");
            ultraExplorerBarGroup2.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ueBottomPaneGroup_kAddExisting170uReExploreItem,
            ueBottomPaneGroup_kAddNew170uReExploreItem});
            ultraExplorerBarGroup2.Key = "k170Surveys";
            resources.ApplyResources(ultraExplorerBarGroup2, "ultraExplorerBarGroup2");
            this.ueBottomPaneGroup.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2});
            this.ueBottomPaneGroup.GroupSettings.HeaderButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.ueBottomPaneGroup.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.ueBottomPaneGroup.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ueBottomPaneGroup.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ueBottomPaneGroup.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.ItemSettings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.ueBottomPaneGroup.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.Glow;
            this.ueBottomPaneGroup.Name = "ueBottomPaneGroup";
            this.ueBottomPaneGroup.SettingsKey = "MainForm.ueBottomPaneGroup";
            this.ueBottomPaneGroup.ShowDefaultContextMenu = false;
            this.ueBottomPaneGroup.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
            this.ueBottomPaneGroup.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2007;
            this.ueBottomPaneGroup.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ueBottomPaneGroup_ItemClick);
            // 
            // frmCategoryAlarm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ulvCategoryAlarms);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ueBottomPaneGroup);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategoryAlarm";
            this.Resize += new System.EventHandler(this.frmCategoryAlarm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCategoryAlarm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ulvCategoryAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ueBottomPaneGroup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinListView.UltraListView ulvCategoryAlarms;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkWarning;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDanger;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAlert;
        private Infragistics.Win.Misc.UltraButton cmdView;
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ueBottomPaneGroup;
        private string[] _CategoryIDs;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        private MainForm _MainFormRef;
    }
}
