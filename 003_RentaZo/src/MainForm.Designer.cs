namespace RentaZo
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinTree.Override @override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override override3 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            this.utpTree = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utMainTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.utpGARRALIA270 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utGARRALIA270 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.utpIXVILIO = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utIXVILIO = new Infragistics.Win.UltraWinTree.UltraTree();
            this.tsIXVILIO = new System.Windows.Forms.ToolStrip();
            this.tsbViewMode = new System.Windows.Forms.ToolStripButton();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ugMeasurementList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ugAlarmList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ugEventList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.utabTopPane = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pBottomPane = new System.Windows.Forms.Panel();
            this.utBottomPane = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pDavFilter = new System.Windows.Forms.Panel();
            this.txtDavFilter = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdCloseFilter = new Infragistics.Win.Misc.UltraButton();
            this.ueBottomPaneGroup = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.ueAlarmTotal = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.pNavMaster = new System.Windows.Forms.Panel();
            this.pNavigation = new System.Windows.Forms.Panel();
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.pFullPath = new System.Windows.Forms.Panel();
            this.cntNavigationPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.loadAllPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.moveHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.selectParentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem32 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pGotoParent = new System.Windows.Forms.Panel();
            this.cntMeasure = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntMeasureEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cntMeasureDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem34 = new System.Windows.Forms.ToolStripSeparator();
            this.markAsReferenceValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unMarkAsReferenceValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeDomainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frequencyDomainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntMesAlarms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dettachAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntEvents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateDemoData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.importDataManagerDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSysExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripMenuItem();
            this.topPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvCreateNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvNewNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvNewMesCat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvNewMes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTvCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTvDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTvSetAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTvAddToList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToGARRALIA270 = new System.Windows.Forms.ToolStripMenuItem();
            this.newListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToIXVILIO = new System.Windows.Forms.ToolStripMenuItem();
            this.newListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem37 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuListItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListCreateList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.listItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toDoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.surveysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.garraLia270SurveysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.garraLia170SurveysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.garraLia170Uploads = new System.Windows.Forms.ToolStripMenuItem();
            this.missedMeasurementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measurementDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUtilities = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUlSystemImages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuULNodeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuULNavigationImages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUlAlarmsMain = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUlAlarms = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUlEditAlarms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem36 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem35 = new System.Windows.Forms.ToolStripSeparator();
            this.alarmLevelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.databseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeStructureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.restoreDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeStructureToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem39 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.databaseToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem31 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.operatorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuIntellSensors = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExportWavefiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.loginUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.basicTrendingGraphToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDatabaseSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadFromPCToGARRALIA170ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFromGARRALIA170ToPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGARRALIA270 = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadFromPCToGARRALIA270ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFromGARRALIA270ToPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLicenceSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTNCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTNEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTNCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTNCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTNPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTNDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLICut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLICopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLIPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLIDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cntTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntAddNew = new System.Windows.Forms.ToolStripMenuItem();
            this.cntNewTreeNode = new System.Windows.Forms.ToolStripMenuItem();
            this.cntNewMesCat = new System.Windows.Forms.ToolStripMenuItem();
            this.cntNewMes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.eventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cntEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.cntCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cntCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cntCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.cntPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemPasteAbove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPasteBelow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.cntDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.cntSetAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDetachAllAlarms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.cntAddtoList = new System.Windows.Forms.ToolStripMenuItem();
            this.cntAddToGARRALIA270 = new System.Windows.Forms.ToolStripMenuItem();
            this.newListGARRALIA270ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripSeparator();
            this.cntAddToIXVILIO = new System.Windows.Forms.ToolStripMenuItem();
            this.newListGARRALIA170ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem38 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            this.basicTrendingGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cntListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntListCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cntListCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cntListPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cntListDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.cntListEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.udmDocManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MainFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.usStateBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.utmMidiManager = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.cntNavPoint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraDesktopAlert1 = new Infragistics.Win.Misc.UltraDesktopAlert(this.components);
            this.utpTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utMainTree)).BeginInit();
            this.utpGARRALIA270.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utGARRALIA270)).BeginInit();
            this.utpIXVILIO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utIXVILIO)).BeginInit();
            this.tsIXVILIO.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugMeasurementList)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugAlarmList)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugEventList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utabTopPane)).BeginInit();
            this.utabTopPane.SuspendLayout();
            this.pBottomPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utBottomPane)).BeginInit();
            this.utBottomPane.SuspendLayout();
            this.pDavFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDavFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ueBottomPaneGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ueAlarmTotal)).BeginInit();
            this.pNavMaster.SuspendLayout();
            this.pNavigation.SuspendLayout();
            this.cntNavigationPanel.SuspendLayout();
            this.cntMeasure.SuspendLayout();
            this.cntMesAlarms.SuspendLayout();
            this.cntEvents.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.cntTreeView.SuspendLayout();
            this.cntListView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udmDocManager)).BeginInit();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usStateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMidiManager)).BeginInit();
            this.windowDockingArea6.SuspendLayout();
            this.windowDockingArea10.SuspendLayout();
            this.cntNavPoint.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDesktopAlert1)).BeginInit();
            this.SuspendLayout();
            // 
            // utpTree
            // 
            this.utpTree.Controls.Add(this.utMainTree);
            resources.ApplyResources(this.utpTree, "utpTree");
            this.utpTree.Name = "utpTree";
            // 
            // utMainTree
            // 
            this.utMainTree.AllowDrop = true;
            this.utMainTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utMainTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utMainTree, "utMainTree");
            this.utMainTree.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            this.utMainTree.HideSelection = false;
            this.utMainTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.utMainTree.Name = "utMainTree";
            this.utMainTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.utMainTree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Dotted;
            @override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.utMainTree.Override = @override;
            this.utMainTree.UpdateMode = default(Infragistics.Win.UltraWinTree.UpdateMode);
            this.utMainTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.utMainTree_MouseClick);
            this.utMainTree.SelectionDragStart += new System.EventHandler(this.utMainTree_SelectionDragStart);
            this.utMainTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.utMainTree_KeyDown);
            this.utMainTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.utMainTree_KeyUp);
            this.utMainTree.DragOver += new System.Windows.Forms.DragEventHandler(this.utMainTree_DragOver);
            this.utMainTree.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utMainTree_AfterCollapse);
            this.utMainTree.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utMainTree_AfterExpand);
            this.utMainTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.utMainTree_DragDrop);
            // 
            // utpGARRALIA270
            // 
            this.utpGARRALIA270.Controls.Add(this.utGARRALIA270);
            resources.ApplyResources(this.utpGARRALIA270, "utpGARRALIA270");
            this.utpGARRALIA270.Name = "utpGARRALIA270";
            // 
            // utGARRALIA270
            // 
            this.utGARRALIA270.AllowDrop = true;
            this.utGARRALIA270.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utGARRALIA270.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utGARRALIA270, "utGARRALIA270");
            this.utGARRALIA270.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            this.utGARRALIA270.HideSelection = false;
            this.utGARRALIA270.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.utGARRALIA270.Name = "utGARRALIA270";
            this.utGARRALIA270.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
            this.utGARRALIA270.Override = override2;
            this.utGARRALIA270.Tag = "GARRALIA270";
            this.utGARRALIA270.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.SurveyList_AfterSelect);
            this.utGARRALIA270.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SurveyList_MouseClick);
            this.utGARRALIA270.SelectionDragStart += new System.EventHandler(this.SurveyList_SelectionDragStart);
            this.utGARRALIA270.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SurveyList_KeyDown);
            this.utGARRALIA270.DragOver += new System.Windows.Forms.DragEventHandler(this.SurveyList_DragOver);
            this.utGARRALIA270.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utGARRALIA270_AfterCollapse);
            this.utGARRALIA270.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utGARRALIA270_AfterExpand);
            this.utGARRALIA270.DragDrop += new System.Windows.Forms.DragEventHandler(this.SurveyList_DragDrop);
            // 
            // utpIXVILIO
            // 
            this.utpIXVILIO.Controls.Add(this.utIXVILIO);
            this.utpIXVILIO.Controls.Add(this.tsIXVILIO);
            resources.ApplyResources(this.utpIXVILIO, "utpIXVILIO");
            this.utpIXVILIO.Name = "utpIXVILIO";
            // 
            // utIXVILIO
            // 
            this.utIXVILIO.AllowDrop = true;
            this.utIXVILIO.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utIXVILIO.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utIXVILIO, "utIXVILIO");
            this.utIXVILIO.DrawsFocusRect = Infragistics.Win.DefaultableBoolean.False;
            this.utIXVILIO.HideSelection = false;
            this.utIXVILIO.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.utIXVILIO.Name = "utIXVILIO";
            this.utIXVILIO.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            override3.SelectionType = Infragistics.Win.UltraWinTree.SelectType.SingleAutoDrag;
            this.utIXVILIO.Override = override3;
            this.utIXVILIO.Tag = "IXVILIO";
            this.utIXVILIO.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.SurveyList_AfterSelect);
            this.utIXVILIO.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SurveyList_MouseClick);
            this.utIXVILIO.SelectionDragStart += new System.EventHandler(this.SurveyList_SelectionDragStart);
            this.utIXVILIO.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SurveyList_KeyDown);
            this.utIXVILIO.DragOver += new System.Windows.Forms.DragEventHandler(this.SurveyList_DragOver);
            this.utIXVILIO.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utIXVILIO_AfterCollapse);
            this.utIXVILIO.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utIXVILIO_AfterExpand);
            this.utIXVILIO.DragDrop += new System.Windows.Forms.DragEventHandler(this.SurveyList_DragDrop);
            // 
            // tsIXVILIO
            // 
            this.tsIXVILIO.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.tsIXVILIO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbViewMode});
            resources.ApplyResources(this.tsIXVILIO, "tsIXVILIO");
            this.tsIXVILIO.Name = "tsIXVILIO";
            // 
            // tsbViewMode
            // 
            this.tsbViewMode.CheckOnClick = true;
            this.tsbViewMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbViewMode.Image = global::RentaZo.Properties.Resources.switchNameView;
            resources.ApplyResources(this.tsbViewMode, "tsbViewMode");
            this.tsbViewMode.Name = "tsbViewMode";
            this.tsbViewMode.Click += new System.EventHandler(this.tsbViewMode_Click);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ugMeasurementList);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            appearance42.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
            resources.ApplyResources(appearance42, "appearance42");
            appearance42.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.Appearance = appearance42;
            this.ugMeasurementList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
