namespace RentaZo
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.ComponentModel;
    using System.Collections.Generic;

    public partial class MainForm : System.Windows.Forms.Form
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("d0a924e5-0f19-407a-b850-b262849d6128"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("1e5efad8-c314-4c81-9b32-2f448227584c"), new System.Guid("7069106a-15b1-4441-b35d-061981ca38c6"), 0, new System.Guid("d0a924e5-0f19-407a-b850-b262849d6128"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("7069106a-15b1-4441-b35d-061981ca38c6"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("6e43caea-9b0a-4d9c-8e24-4da9135671a5"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("b95f95c2-d402-4e01-92cd-837cd862ca46"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6e43caea-9b0a-4d9c-8e24-4da9135671a5"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("c8cd2c7b-eeb4-4f52-b204-b5c0e2402e55"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c639d865-8071-4220-b122-d8f42c39349b"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("c8cd2c7b-eeb4-4f52-b204-b5c0e2402e55"), -1);
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBarPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBarPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBarPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBarPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBarPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBarPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadFromPCToGARRALIA170ToolStripMenuItem,
            this.downloadFromGARRALIA170ToPCToolStripMenuItem});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // uploadFromPCToGARRALIA170ToolStripMenuItem
            // 
            this.uploadFromPCToGARRALIA170ToolStripMenuItem.Name = "uploadFromPCToGARRALIA170ToolStripMenuItem";
            resources.ApplyResources(this.uploadFromPCToGARRALIA170ToolStripMenuItem, "uploadFromPCToGARRALIA170ToolStripMenuItem");
            this.uploadFromPCToGARRALIA170ToolStripMenuItem.Click += new System.EventHandler(this.uploadFromPCToGARRALIA170ToolStripMenuItem_Click);
            // 
            // downloadFromGARRALIA170ToPCToolStripMenuItem
            // 
            this.downloadFromGARRALIA170ToPCToolStripMenuItem.Name = "downloadFromGARRALIA170ToPCToolStripMenuItem";
            resources.ApplyResources(this.downloadFromGARRALIA170ToPCToolStripMenuItem, "downloadFromGARRALIA170ToPCToolStripMenuItem");
            this.downloadFromGARRALIA170ToPCToolStripMenuItem.Click += new System.EventHandler(this.downloadFromGARRALIA170ToPCToolStripMenuItem_Click);
            // 
            // toolStripMenuItemGARRALIA270
            // 
            this.toolStripMenuItemGARRALIA270.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadFromPCToGARRALIA270ToolStripMenuItem,
            this.downloadFromGARRALIA270ToPCToolStripMenuItem,
            this.updateFirmwareToolStripMenuItem});
            this.toolStripMenuItemGARRALIA270.Name = "toolStripMenuItemGARRALIA270";
            resources.ApplyResources(this.toolStripMenuItemGARRALIA270, "toolStripMenuItemGARRALIA270");
            // 
            // uploadFromPCToGARRALIA270ToolStripMenuItem
            // 
            this.uploadFromPCToGARRALIA270ToolStripMenuItem.Name = "uploadFromPCToGARRALIA270ToolStripMenuItem";
            resources.ApplyResources(this.uploadFromPCToGARRALIA270ToolStripMenuItem, "uploadFromPCToGARRALIA270ToolStripMenuItem");
            this.uploadFromPCToGARRALIA270ToolStripMenuItem.Click += new System.EventHandler(this.ExportData_GARRALIA270);
            // 
            // downloadFromGARRALIA270ToPCToolStripMenuItem
            // 
            this.downloadFromGARRALIA270ToPCToolStripMenuItem.Name = "downloadFromGARRALIA270ToPCToolStripMenuItem";
            resources.ApplyResources(this.downloadFromGARRALIA270ToPCToolStripMenuItem, "downloadFromGARRALIA270ToPCToolStripMenuItem");
            this.downloadFromGARRALIA270ToPCToolStripMenuItem.Click += new System.EventHandler(this.ImportData_GARRALIA270);
            // 
            // updateFirmwareToolStripMenuItem
            // 
            this.updateFirmwareToolStripMenuItem.Name = "updateFirmwareToolStripMenuItem";
            resources.ApplyResources(this.updateFirmwareToolStripMenuItem, "updateFirmwareToolStripMenuItem");
            this.updateFirmwareToolStripMenuItem.Click += new System.EventHandler(this.updateFirmwareToolStripMenuItem_Click_1);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout,
            this.mnuLicenceSetup,
            this.toolStripSeparator17,
            this.checkForUpdatesToolStripMenuItem});
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            resources.ApplyResources(this.mnuAbout, "mnuAbout");
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuLicenceSetup
            // 
            this.mnuLicenceSetup.Name = "mnuLicenceSetup";
            resources.ApplyResources(this.mnuLicenceSetup, "mnuLicenceSetup");
            this.mnuLicenceSetup.Click += new System.EventHandler(this.mnuLicenceSetup_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            resources.ApplyResources(this.checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // mnuSystem
            // 
            this.mnuSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCreateNew,
            this.mnuEdit,
            this.mnuDelete,
            this.toolStripMenuItem6,
            this.mnuOpen,
            this.toolStripSeparator1,
            this.mnuExit});
            this.mnuSystem.Name = "mnuSystem";
            resources.ApplyResources(this.mnuSystem, "mnuSystem");
            // 
            // mnuCreateNew
            // 
            this.mnuCreateNew.Name = "mnuCreateNew";
            resources.ApplyResources(this.mnuCreateNew, "mnuCreateNew");
            this.mnuCreateNew.Click += new System.EventHandler(this.mnuCreateNew_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Name = "mnuEdit";
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            resources.ApplyResources(this.mnuOpen, "mnuOpen");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuTreeNodes
            // 
            this.mnuTreeNodes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTNCreateNew,
            this.mnuTNEdit,
            this.toolStripSeparator2,
            this.mnuTNCut,
            this.mnuTNCopy,
            this.mnuTNPaste,
            this.mnuTNDelete});
            this.mnuTreeNodes.Name = "mnuTreeNodes";
            resources.ApplyResources(this.mnuTreeNodes, "mnuTreeNodes");
            // 
            // mnuTNCreateNew
            // 
            this.mnuTNCreateNew.Name = "mnuTNCreateNew";
            resources.ApplyResources(this.mnuTNCreateNew, "mnuTNCreateNew");
            this.mnuTNCreateNew.Click += new System.EventHandler(this.CreateTreeNode);
            // 
            // mnuTNEdit
            // 
            this.mnuTNEdit.Name = "mnuTNEdit";
            resources.ApplyResources(this.mnuTNEdit, "mnuTNEdit");
            this.mnuTNEdit.Click += new System.EventHandler(this.EditTreeNode);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuTNCut
            // 
            this.mnuTNCut.Name = "mnuTNCut";
            resources.ApplyResources(this.mnuTNCut, "mnuTNCut");
            this.mnuTNCut.Click += new System.EventHandler(this.CutTreeNode);
            // 
            // mnuTNCopy
            // 
            this.mnuTNCopy.Name = "mnuTNCopy";
            resources.ApplyResources(this.mnuTNCopy, "mnuTNCopy");
            this.mnuTNCopy.Click += new System.EventHandler(this.CopyTreeNode);
            // 
            // mnuTNPaste
            // 
            this.mnuTNPaste.Name = "mnuTNPaste";
            resources.ApplyResources(this.mnuTNPaste, "mnuTNPaste");
            this.mnuTNPaste.Click += new System.EventHandler(this.PasteTreeNode);
            // 
            // mnuTNDelete
            // 
            this.mnuTNDelete.Name = "mnuTNDelete";
            resources.ApplyResources(this.mnuTNDelete, "mnuTNDelete");
            this.mnuTNDelete.Click += new System.EventHandler(this.DeleteTreeNode);
            // 
            // mnuList
            // 
            this.mnuList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLCreateNew,
            this.mnuLEdit,
            this.mnuLDelete,
            this.mnuLItems});
            this.mnuList.Name = "mnuList";
            resources.ApplyResources(this.mnuList, "mnuList");
            // 
            // mnuLCreateNew
            // 
            this.mnuLCreateNew.Name = "mnuLCreateNew";
            resources.ApplyResources(this.mnuLCreateNew, "mnuLCreateNew");
            this.mnuLCreateNew.Click += new System.EventHandler(this.CreateList);
            // 
            // mnuLEdit
            // 
            this.mnuLEdit.Name = "mnuLEdit";
            resources.ApplyResources(this.mnuLEdit, "mnuLEdit");
            this.mnuLEdit.Click += new System.EventHandler(this.EditList);
            // 
            // mnuLDelete
            // 
            this.mnuLDelete.Name = "mnuLDelete";
            resources.ApplyResources(this.mnuLDelete, "mnuLDelete");
            this.mnuLDelete.Click += new System.EventHandler(this.DeleteList);
            // 
            // mnuLItems
            // 
            this.mnuLItems.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLICut,
            this.mnuLICopy,
            this.mnuLIPaste,
            this.mnuLIDelete});
            this.mnuLItems.Name = "mnuLItems";
            resources.ApplyResources(this.mnuLItems, "mnuLItems");
            // 
            // mnuLICut
            // 
            this.mnuLICut.Name = "mnuLICut";
            resources.ApplyResources(this.mnuLICut, "mnuLICut");
            this.mnuLICut.Click += new System.EventHandler(this.CutListItem);
            // 
            // mnuLICopy
            // 
            this.mnuLICopy.Name = "mnuLICopy";
            resources.ApplyResources(this.mnuLICopy, "mnuLICopy");
            this.mnuLICopy.Click += new System.EventHandler(this.CopyListItem);
            // 
            // mnuLIPaste
            // 
            this.mnuLIPaste.Name = "mnuLIPaste";
            resources.ApplyResources(this.mnuLIPaste, "mnuLIPaste");
            this.mnuLIPaste.Click += new System.EventHandler(this.PasteListItem);
            // 
            // mnuLIDelete
            // 
            this.mnuLIDelete.Name = "mnuLIDelete";
            resources.ApplyResources(this.mnuLIDelete, "mnuLIDelete");
            this.mnuLIDelete.Click += new System.EventHandler(this.DeleteList);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.languageToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // cntTreeView
            // 
            this.cntTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntAddNew,
            this.toolStripSeparator5,
            this.cntEdit,
            this.toolStripMenuItem2,
            this.cntCut,
            this.cntCopy,
            this.cntCopyAll,
            this.toolStripSeparator24,
            this.cntPaste,
            this.toolStripSeparator16,
            this.mnuExpandAll,
            this.mnuCollapseAll,
            this.toolStripSeparator14,
            this.toolStripMenuItemPasteAbove,
            this.toolStripMenuItemPasteBelow,
            this.toolStripSeparator15,
            this.cntDelete,
            this.toolStripMenuItem4,
            this.cntSetAlarm,
            this.tsmDetachAllAlarms,
            this.toolStripSeparator8,
            this.cntAddtoList,
            this.toolStripMenuItem23,
            this.basicTrendingGraphToolStripMenuItem});
            this.cntTreeView.Name = "contextMenuStrip1";
            resources.ApplyResources(this.cntTreeView, "cntTreeView");
            // 
            // cntAddNew
            // 
            this.cntAddNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntNewTreeNode,
            this.cntNewMesCat,
            this.cntNewMes,
            this.toolStripMenuItem24,
            this.eventToolStripMenuItem});
            this.cntAddNew.Name = "cntAddNew";
            resources.ApplyResources(this.cntAddNew, "cntAddNew");
            // 
            // cntNewTreeNode
            // 
            this.cntNewTreeNode.Name = "cntNewTreeNode";
            resources.ApplyResources(this.cntNewTreeNode, "cntNewTreeNode");
            this.cntNewTreeNode.Click += new System.EventHandler(this.CreateTreeNode);
            // 
            // cntNewMesCat
            // 
            this.cntNewMesCat.Name = "cntNewMesCat";
            resources.ApplyResources(this.cntNewMesCat, "cntNewMesCat");
            this.cntNewMesCat.Click += new System.EventHandler(this.CreateMesCategory);
            // 
            // cntNewMes
            // 
            this.cntNewMes.Name = "cntNewMes";
            resources.ApplyResources(this.cntNewMes, "cntNewMes");
            this.cntNewMes.Click += new System.EventHandler(this.AddMeasurement);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            resources.ApplyResources(this.toolStripMenuItem24, "toolStripMenuItem24");
            // 
            // eventToolStripMenuItem
            // 
            this.eventToolStripMenuItem.Name = "eventToolStripMenuItem";
            resources.ApplyResources(this.eventToolStripMenuItem, "eventToolStripMenuItem");
            this.eventToolStripMenuItem.Click += new System.EventHandler(this.eventToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // cntEdit
            // 
            this.cntEdit.Name = "cntEdit";
            resources.ApplyResources(this.cntEdit, "cntEdit");
            this.cntEdit.Click += new System.EventHandler(this.EditTreeNode);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // cntCut
            // 
            this.cntCut.Name = "cntCut";
            resources.ApplyResources(this.cntCut, "cntCut");
            this.cntCut.Click += new System.EventHandler(this.CutTreeNode);
            // 
            // cntCopy
            // 
            this.cntCopy.Name = "cntCopy";
            resources.ApplyResources(this.cntCopy, "cntCopy");
            this.cntCopy.Click += new System.EventHandler(this.CopyTreeNode);
            // 
            // cntCopyAll
            // 
            this.cntCopyAll.Name = "cntCopyAll";
            resources.ApplyResources(this.cntCopyAll, "cntCopyAll");
            this.cntCopyAll.Click += new System.EventHandler(this.cntCopyAll_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // cntPaste
            // 
            this.cntPaste.Name = "cntPaste";
            resources.ApplyResources(this.cntPaste, "cntPaste");
            this.cntPaste.Click += new System.EventHandler(this.PasteTreeNode);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // mnuExpandAll
            // 
            this.mnuExpandAll.Name = "mnuExpandAll";
            resources.ApplyResources(this.mnuExpandAll, "mnuExpandAll");
            this.mnuExpandAll.Click += new System.EventHandler(this.mnuExpandAll_Click);
            // 
            // mnuCollapseAll
            // 
            this.mnuCollapseAll.Name = "mnuCollapseAll";
            resources.ApplyResources(this.mnuCollapseAll, "mnuCollapseAll");
            this.mnuCollapseAll.Click += new System.EventHandler(this.mnuCollapseAll_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // toolStripMenuItemPasteAbove
            // 
            this.toolStripMenuItemPasteAbove.Name = "toolStripMenuItemPasteAbove";
            resources.ApplyResources(this.toolStripMenuItemPasteAbove, "toolStripMenuItemPasteAbove");
            this.toolStripMenuItemPasteAbove.Click += new System.EventHandler(this.toolStripMenuItemPasteAbove_Click);
            // 
            // toolStripMenuItemPasteBelow
            // 
            this.toolStripMenuItemPasteBelow.Name = "toolStripMenuItemPasteBelow";
            resources.ApplyResources(this.toolStripMenuItemPasteBelow, "toolStripMenuItemPasteBelow");
            this.toolStripMenuItemPasteBelow.Click += new System.EventHandler(this.toolStripMenuItemPasteBelow_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // cntDelete
            // 
            this.cntDelete.Name = "cntDelete";
            resources.ApplyResources(this.cntDelete, "cntDelete");
            this.cntDelete.Click += new System.EventHandler(this.DeleteTreeNode);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // cntSetAlarm
            // 
            this.cntSetAlarm.Name = "cntSetAlarm";
            resources.ApplyResources(this.cntSetAlarm, "cntSetAlarm");
            this.cntSetAlarm.Click += new System.EventHandler(this.cntSetAlarm_Click);
            // 
            // tsmDetachAllAlarms
            // 
            this.tsmDetachAllAlarms.Name = "tsmDetachAllAlarms";
            resources.ApplyResources(this.tsmDetachAllAlarms, "tsmDetachAllAlarms");
            this.tsmDetachAllAlarms.Click += new System.EventHandler(this.tsmDetachAllAlarms_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // cntAddtoList
            // 
            this.cntAddtoList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntAddToGARRALIA270,
            this.cntAddToIXVILIO});
            this.cntAddtoList.Name = "cntAddtoList";
            resources.ApplyResources(this.cntAddtoList, "cntAddtoList");
            // 
            // cntAddToGARRALIA270
            // 
            this.cntAddToGARRALIA270.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newListGARRALIA270ToolStripMenuItem,
            this.toolStripMenuItem30});
            this.cntAddToGARRALIA270.Name = "cntAddToGARRALIA270";
            resources.ApplyResources(this.cntAddToGARRALIA270, "cntAddToGARRALIA270");
            // 
            // newListGARRALIA270ToolStripMenuItem
            // 
            this.newListGARRALIA270ToolStripMenuItem.Name = "newListGARRALIA270ToolStripMenuItem";
            resources.ApplyResources(this.newListGARRALIA270ToolStripMenuItem, "newListGARRALIA270ToolStripMenuItem");
            this.newListGARRALIA270ToolStripMenuItem.Tag = "GARRALIA270";
            this.newListGARRALIA270ToolStripMenuItem.Click += new System.EventHandler(this.CreateNewList_AddToList);
            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            resources.ApplyResources(this.toolStripMenuItem30, "toolStripMenuItem30");
            // 
            // cntAddToIXVILIO
            // 
            this.cntAddToIXVILIO.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newListGARRALIA170ToolStripMenuItem,
            this.toolStripMenuItem38});
            this.cntAddToIXVILIO.Name = "cntAddToIXVILIO";
            resources.ApplyResources(this.cntAddToIXVILIO, "cntAddToIXVILIO");
            // 
            // newListGARRALIA170ToolStripMenuItem
            // 
            this.newListGARRALIA170ToolStripMenuItem.Name = "newListGARRALIA170ToolStripMenuItem";
            resources.ApplyResources(this.newListGARRALIA170ToolStripMenuItem, "newListGARRALIA170ToolStripMenuItem");
            this.newListGARRALIA170ToolStripMenuItem.Tag = "IXVILIO";
            this.newListGARRALIA170ToolStripMenuItem.Click += new System.EventHandler(this.CreateNewList_AddToList);
            // 
            // toolStripMenuItem38
            // 
            this.toolStripMenuItem38.Name = "toolStripMenuItem38";
            resources.ApplyResources(this.toolStripMenuItem38, "toolStripMenuItem38");
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            resources.ApplyResources(this.toolStripMenuItem23, "toolStripMenuItem23");
            // 
            // basicTrendingGraphToolStripMenuItem
            // 
            this.basicTrendingGraphToolStripMenuItem.Name = "basicTrendingGraphToolStripMenuItem";
            resources.ApplyResources(this.basicTrendingGraphToolStripMenuItem, "basicTrendingGraphToolStripMenuItem");
            this.basicTrendingGraphToolStripMenuItem.Click += new System.EventHandler(this.basicTrendingGraphToolStripMenuItem_Click);
            // 
            // cntListView
            // 
            this.cntListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntListCut,
            this.cntListCopy,
            this.cntListPaste,
            this.toolStripSeparator6,
            this.cntListDelete,
            this.toolStripSeparator7,
            this.toolStripMenuItem21,
            this.toolStripMenuItem22,
            this.toolStripSeparator18,
            this.cntListEdit});
            this.cntListView.Name = "contextMenuStrip1";
            resources.ApplyResources(this.cntListView, "cntListView");
            // 
            // cntListCut
            // 
            this.cntListCut.Name = "cntListCut";
            resources.ApplyResources(this.cntListCut, "cntListCut");
            this.cntListCut.Click += new System.EventHandler(this.CutListItem);
            // 
            // cntListCopy
            // 
            this.cntListCopy.Name = "cntListCopy";
            resources.ApplyResources(this.cntListCopy, "cntListCopy");
            this.cntListCopy.Click += new System.EventHandler(this.CopyListItem);
            // 
            // cntListPaste
            // 
            this.cntListPaste.Name = "cntListPaste";
            resources.ApplyResources(this.cntListPaste, "cntListPaste");
            this.cntListPaste.Click += new System.EventHandler(this.PasteListItem);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // cntListDelete
            // 
            this.cntListDelete.Name = "cntListDelete";
            resources.ApplyResources(this.cntListDelete, "cntListDelete");
            this.cntListDelete.Click += new System.EventHandler(this.DeleteList);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            resources.ApplyResources(this.toolStripMenuItem21, "toolStripMenuItem21");
            this.toolStripMenuItem21.Click += new System.EventHandler(this.ExpandList);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            resources.ApplyResources(this.toolStripMenuItem22, "toolStripMenuItem22");
            this.toolStripMenuItem22.Click += new System.EventHandler(this.CollapseList);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // cntListEdit
            // 
            this.cntListEdit.Name = "cntListEdit";
            resources.ApplyResources(this.cntListEdit, "cntListEdit");
            this.cntListEdit.Click += new System.EventHandler(this.cntListEdit_Click);
            // 
            // udmDocManager
            // 
            this.udmDocManager.DefaultGroupSettings.SlidingGroupOrientation = Infragistics.Win.UltraWinDock.DefaultableOrientation.Horizontal;
            this.udmDocManager.DefaultGroupSettings.TabLocation = Infragistics.Win.UltraWinDock.Location.Top;
            this.udmDocManager.DefaultGroupSettings.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
            dockAreaPane1.DockedBefore = new System.Guid("7069106a-15b1-4441-b35d-061981ca38c6");
            dockAreaPane1.FloatingLocation = new System.Drawing.Point(-88, 496);
            dockableControlPane1.Control = this.utabTopPane;
            dockableControlPane1.FlyoutSize = new System.Drawing.Size(358, -1);
            dockableControlPane1.Key = "dTopPane";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(303, 46, 360, 277);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(358, 630);
            dockAreaPane2.DockedBefore = new System.Guid("6e43caea-9b0a-4d9c-8e24-4da9135671a5");
            dockAreaPane2.FloatingLocation = new System.Drawing.Point(-88, 496);
            dockAreaPane2.Size = new System.Drawing.Size(315, 343);
            dockAreaPane3.DockedBefore = new System.Guid("c8cd2c7b-eeb4-4f52-b204-b5c0e2402e55");
            dockableControlPane2.Control = this.pBottomPane;
            dockableControlPane2.FlyoutSize = new System.Drawing.Size(-1, 310);
            dockableControlPane2.Key = "dBotPane";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(259, 151, 588, 351);
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            dockAreaPane3.Size = new System.Drawing.Size(665, 310);
            dockableControlPane3.Control = this.pNavMaster;
            dockableControlPane3.Key = "dRightPane";
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(719, 76, 297, 257);
            dockableControlPane3.Size = new System.Drawing.Size(100, 100);
            dockAreaPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3});
            dockAreaPane4.Size = new System.Drawing.Size(184, 315);
            this.udmDocManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4});
            this.udmDocManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.TabbedMdiStyle;
            this.udmDocManager.HostControl = this;
            this.udmDocManager.SettingsKey = "MainForm.udmDocManager";
            this.udmDocManager.UnpinnedTabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
            this.udmDocManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.SlidingTab;
            this.udmDocManager.AfterDockChange += new Infragistics.Win.UltraWinDock.PaneEventHandler(this.udmDocManager_AfterDockChange);
            this.udmDocManager.PaneHidden += new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(this.udmDocManager_PaneHidden);
            // 
            // _MainFormUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaLeft, "_MainFormUnpinnedTabAreaLeft");
            this._MainFormUnpinnedTabAreaLeft.Name = "_MainFormUnpinnedTabAreaLeft";
            this._MainFormUnpinnedTabAreaLeft.Owner = this.udmDocManager;
            // 
            // _MainFormUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaRight, "_MainFormUnpinnedTabAreaRight");
            this._MainFormUnpinnedTabAreaRight.Name = "_MainFormUnpinnedTabAreaRight";
            this._MainFormUnpinnedTabAreaRight.Owner = this.udmDocManager;
            // 
            // _MainFormUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaTop, "_MainFormUnpinnedTabAreaTop");
            this._MainFormUnpinnedTabAreaTop.Name = "_MainFormUnpinnedTabAreaTop";
            this._MainFormUnpinnedTabAreaTop.Owner = this.udmDocManager;
            // 
            // _MainFormUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaBottom, "_MainFormUnpinnedTabAreaBottom");
            this._MainFormUnpinnedTabAreaBottom.Name = "_MainFormUnpinnedTabAreaBottom";
            this._MainFormUnpinnedTabAreaBottom.Owner = this.udmDocManager;
            // 
            // _MainFormAutoHideControl
            // 
            resources.ApplyResources(this._MainFormAutoHideControl, "_MainFormAutoHideControl");
            this._MainFormAutoHideControl.Name = "_MainFormAutoHideControl";
            this._MainFormAutoHideControl.Owner = this.udmDocManager;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.utabTopPane);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.udmDocManager;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.pBottomPane);
            resources.ApplyResources(this.dockableWindow6, "dockableWindow6");
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.udmDocManager;
            // 
            // usStateBar
            // 
            resources.ApplyResources(this.usStateBar, "usStateBar");
            this.usStateBar.Name = "usStateBar";
            statusBarPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            statusBarPanel1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ProgressBar;
            statusBarPanel1.Width = 200;
            statusBarPanel1.WrapText = Infragistics.Win.DefaultableBoolean.False;
            statusBarPanel2.Key = "kDBHost";
            statusBarPanel2.MinWidth = 200;
            statusBarPanel2.Padding = new System.Drawing.Size(50, 0);
            statusBarPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            statusBarPanel2.Width = 200;
            statusBarPanel3.Key = "kDate";
            statusBarPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            statusBarPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Date;
            statusBarPanel3.Width = 150;
            statusBarPanel4.Key = "kTime";
            statusBarPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Time;
            statusBarPanel4.Width = 70;
            statusBarPanel5.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            statusBarPanel5.Width = 40;
            statusBarPanel6.KeyStateInfo.Key = Infragistics.Win.UltraWinStatusBar.KeyState.CapsLock;
            statusBarPanel6.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            statusBarPanel6.Width = 50;
            this.usStateBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            statusBarPanel1,
            statusBarPanel2,
            statusBarPanel3,
            statusBarPanel4,
            statusBarPanel5,
            statusBarPanel6});
            this.usStateBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
            // 
            // utmMidiManager
            // 
            this.utmMidiManager.AllowMaximize = true;
            this.utmMidiManager.AllowNestedTabGroups = Infragistics.Win.DefaultableBoolean.True;
            this.utmMidiManager.MdiParent = this;
            this.utmMidiManager.SettingsKey = "MainForm.utmMidiManager";
            this.utmMidiManager.ShowToolTips = false;
            this.utmMidiManager.TabGroupSettings.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop;
            this.utmMidiManager.ViewStyle = Infragistics.Win.UltraWinTabbedMdi.ViewStyle.Office2007;
            this.utmMidiManager.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.utmMidiManager_MouseEnterElement);
            this.utmMidiManager.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.utmMidiManager_MouseLeaveElement);
            this.utmMidiManager.TabDisplaying += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.utmMidiManager_TabDisplaying);
            // 
            // windowDockingArea6
            // 
            this.windowDockingArea6.Controls.Add(this.dockableWindow1);
            resources.ApplyResources(this.windowDockingArea6, "windowDockingArea6");
            this.windowDockingArea6.Name = "windowDockingArea6";
            this.windowDockingArea6.Owner = this.udmDocManager;
            // 
            // windowDockingArea9
            // 
            resources.ApplyResources(this.windowDockingArea9, "windowDockingArea9");
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.udmDocManager;
            // 
            // windowDockingArea10
            // 
            this.windowDockingArea10.Controls.Add(this.dockableWindow6);
            resources.ApplyResources(this.windowDockingArea10, "windowDockingArea10");
            this.windowDockingArea10.Name = "windowDockingArea10";
            this.windowDockingArea10.Owner = this.udmDocManager;
            // 
            // cntNavPoint
            // 
            this.cntNavPoint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveToolStripMenuItem,
            this.toolStripMenuItem19,
            this.deleteToolStripMenuItem2});
            this.cntNavPoint.Name = "cntNavPoint";
            resources.ApplyResources(this.cntNavPoint, "cntNavPoint");
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            resources.ApplyResources(this.moveToolStripMenuItem, "moveToolStripMenuItem");
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            // 
            // deleteToolStripMenuItem2
            // 
            this.deleteToolStripMenuItem2.Name = "deleteToolStripMenuItem2";
            resources.ApplyResources(this.deleteToolStripMenuItem2, "deleteToolStripMenuItem2");
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow2);
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.udmDocManager;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.pNavMaster);
            resources.ApplyResources(this.dockableWindow2, "dockableWindow2");
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.udmDocManager;
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // ultraDesktopAlert1
            // 
            appearance29.Image = resources.GetObject("appearance29.Image");
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.ultraDesktopAlert1.Appearance = appearance29;
            this.ultraDesktopAlert1.TreatCaptionAsLink = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDesktopAlert1.TreatTextAsLink = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDesktopAlert1.DesktopAlertLinkClicked += new Infragistics.Win.Misc.DesktopAlertLinkClickedHandler(this.ultraDesktopAlert1_DesktopAlertLinkClicked);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._MainFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea10);
            this.Controls.Add(this.windowDockingArea6);
            this.Controls.Add(this._MainFormUnpinnedTabAreaTop);
            this.Controls.Add(this._MainFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._MainFormUnpinnedTabAreaRight);
            this.Controls.Add(this._MainFormUnpinnedTabAreaLeft);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.usStateBar);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.utpTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utMainTree)).EndInit();
            this.utpGARRALIA270.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utGARRALIA270)).EndInit();
            this.utpIXVILIO.ResumeLayout(false);
            this.utpIXVILIO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utIXVILIO)).EndInit();
            this.tsIXVILIO.ResumeLayout(false);
            this.tsIXVILIO.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugMeasurementList)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugAlarmList)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugEventList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utabTopPane)).EndInit();
            this.utabTopPane.ResumeLayout(false);
            this.pBottomPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utBottomPane)).EndInit();
            this.utBottomPane.ResumeLayout(false);
            this.pDavFilter.ResumeLayout(false);
            this.pDavFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDavFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ueBottomPaneGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ueAlarmTotal)).EndInit();
            this.pNavMaster.ResumeLayout(false);
            this.pNavMaster.PerformLayout();
            this.pNavigation.ResumeLayout(false);
            this.pNavigation.PerformLayout();
            this.cntNavigationPanel.ResumeLayout(false);
            this.cntMeasure.ResumeLayout(false);
            this.cntMesAlarms.ResumeLayout(false);
            this.cntEvents.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.cntTreeView.ResumeLayout(false);
            this.cntListView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udmDocManager)).EndInit();
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usStateBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMidiManager)).EndInit();
            this.windowDockingArea6.ResumeLayout(false);
            this.windowDockingArea10.ResumeLayout(false);
            this.cntNavPoint.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDesktopAlert1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
