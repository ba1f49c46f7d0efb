using System;
using System.Drawing;
using System.Windows.Forms;

namespace RentaZo
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds navigation panes, context menus and menu bar; captions come from resources.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem8 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem9 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem10 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem11 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem12 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem13 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem14 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
                       
            // 
            // ultraExplorerBarItem1
            // 
            ultraExplorerBarItem1.Key = "kFilter";
            appearance1.Image = "Filter.bmp";
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            ((Infragistics.Shared.SubObjectBase)(appearance1)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem1.Settings.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = global::RentaZo.Properties.Resources.GARRALIA_Filter_Icon3_32x32x32;
            appearance2.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            ((Infragistics.Shared.SubObjectBase)(appearance2)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem1.Settings.AppearancesSmall.Appearance = appearance2;
            ultraExplorerBarItem1.Settings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            resources.ApplyResources(ultraExplorerBarItem1, "ultraExplorerBarItem1");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem1)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem2
            // 
            ultraExplorerBarItem2.Key = "kParameters";
            appearance3.Image = "Check options.bmp";
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            ((Infragistics.Shared.SubObjectBase)(appearance3)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem2.Settings.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = global::RentaZo.Properties.Resources.GARRALIA_Parameter_Icon_32x32x32;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            ((Infragistics.Shared.SubObjectBase)(appearance4)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem2.Settings.AppearancesSmall.Appearance = appearance4;
            ultraExplorerBarItem2.Settings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            resources.ApplyResources(ultraExplorerBarItem2, "ultraExplorerBarItem2");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem2)).ForceApplyResources = "";
            // 
            // ultraExplorerBarGroup1
            // 
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1,
            ultraExplorerBarItem2});
            ultraExplorerBarGroup1.Key = "kSelection";
            resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup1)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem3
            // 
            ultraExplorerBarItem3.Key = "kPointsonAlarm";
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            ((Infragistics.Shared.SubObjectBase)(appearance5)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem3.Settings.AppearancesSmall.Appearance = appearance5;
            resources.ApplyResources(ultraExplorerBarItem3, "ultraExplorerBarItem3");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem3)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem4
            // 
            ultraExplorerBarItem4.Key = "kAttachwithExisting";
            appearance6.Image = global::RentaZo.Properties.Resources.GARRALIA_Trafficlight_Icon4_32x32x32;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            ((Infragistics.Shared.SubObjectBase)(appearance6)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem4.Settings.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(ultraExplorerBarItem4, "ultraExplorerBarItem4");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem4)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem5
            // 
            ultraExplorerBarItem5.Key = "kAttachwithNew";
            appearance7.Image = global::RentaZo.Properties.Resources.GARRALIA_Trafficlight_IconNw_32x32x32;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            ((Infragistics.Shared.SubObjectBase)(appearance7)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem5.Settings.AppearancesSmall.Appearance = appearance7;
            resources.ApplyResources(ultraExplorerBarItem5, "ultraExplorerBarItem5");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem5)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem6
            // 
            ultraExplorerBarItem6.Key = "kDetachAll";
            appearance17.Image = global::RentaZo.Properties.Resources.GARRALIA_Trafficlight_IconX_32x32x32;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            ((Infragistics.Shared.SubObjectBase)(appearance17)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem6.Settings.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(ultraExplorerBarItem6, "ultraExplorerBarItem6");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem6)).ForceApplyResources = "";
            // 
            // ultraExplorerBarGroup2
            // 
            ultraExplorerBarGroup2.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem3,
            ultraExplorerBarItem4,
            ultraExplorerBarItem5,
            ultraExplorerBarItem6});
            ultraExplorerBarGroup2.Key = "kAlarms";
            resources.ApplyResources(ultraExplorerBarGroup2, "ultraExplorerBarGroup2");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup2)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem7
            // 
            ultraExplorerBarItem7.Key = "kAttachwithExistingList";
            appearance8.Image = global::RentaZo.Properties.Resources.GARRALIA_270Survey_Icon_32x32x32;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            ((Infragistics.Shared.SubObjectBase)(appearance8)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem7.Settings.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(ultraExplorerBarItem7, "ultraExplorerBarItem7");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem7)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem8
            // 
            ultraExplorerBarItem8.Key = "kAttachwithNewList";
            appearance9.Image = global::RentaZo.Properties.Resources.GARRALIA_270Survey_IconNw_32x32x32;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            ((Infragistics.Shared.SubObjectBase)(appearance9)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem8.Settings.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(ultraExplorerBarItem8, "ultraExplorerBarItem8");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem8)).ForceApplyResources = "";
            // 
            // ultraExplorerBarGroup3
            // 
            ultraExplorerBarGroup3.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem7,
            ultraExplorerBarItem8});
            ultraExplorerBarGroup3.Key = "kSurveys";
            resources.ApplyResources(ultraExplorerBarGroup3, "ultraExplorerBarGroup3");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup3)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem9
            // 
            ultraExplorerBarItem9.Key = "k170AddExistingSurvey";
            appearance14.Image = global::RentaZo.Properties.Resources.GARRALIA_270Survey_Icon_32x32x32;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            ((Infragistics.Shared.SubObjectBase)(appearance14)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem9.Settings.AppearancesSmall.Appearance = appearance14;
            resources.ApplyResources(ultraExplorerBarItem9, "ultraExplorerBarItem9");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem9)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem10
            // 
            ultraExplorerBarItem10.Key = "k170AddtoNewSurvey";
            appearance15.Image = global::RentaZo.Properties.Resources.GARRALIA_270Survey_IconNw_32x32x32;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            ((Infragistics.Shared.SubObjectBase)(appearance15)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem10.Settings.AppearancesSmall.Appearance = appearance15;
            resources.ApplyResources(ultraExplorerBarItem10, "ultraExplorerBarItem10");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem10)).ForceApplyResources = "";
            // 
            // ultraExplorerBarGroup4
            // 
            ultraExplorerBarGroup4.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem9,
            ultraExplorerBarItem10});
            ultraExplorerBarGroup4.Key = "k170Surveys";
            resources.ApplyResources(ultraExplorerBarGroup4, "ultraExplorerBarGroup4");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup4)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem11
            // 
            ultraExplorerBarItem11.Key = "kBasicTrending";
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            ((Infragistics.Shared.SubObjectBase)(appearance10)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem11.Settings.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(ultraExplorerBarItem11, "ultraExplorerBarItem11");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem11)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem12
            // 
            ultraExplorerBarItem12.Key = "kTimeDomain";
            appearance11.Image = global::RentaZo.Properties.Resources.GARRALIA_Time_domain_Icon3_32x32x32;
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            ((Infragistics.Shared.SubObjectBase)(appearance11)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem12.Settings.AppearancesSmall.Appearance = appearance11;
            resources.ApplyResources(ultraExplorerBarItem12, "ultraExplorerBarItem12");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem12)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem13
            // 
            ultraExplorerBarItem13.Key = "kFrequencyDomain";
            appearance12.Image = global::RentaZo.Properties.Resources.GARRALIA_Time_domain_FFT_Icon_32x32x32;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            ((Infragistics.Shared.SubObjectBase)(appearance12)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem13.Settings.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(ultraExplorerBarItem13, "ultraExplorerBarItem13");
            ultraExplorerBarItem13.Visible = false;
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem13)).ForceApplyResources = "";
            // 
            // ultraExplorerBarGroup5
            // 
            ultraExplorerBarGroup5.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem11,
            ultraExplorerBarItem12,
            ultraExplorerBarItem13});
            ultraExplorerBarGroup5.Key = "kGraphs";
            resources.ApplyResources(ultraExplorerBarGroup5, "ultraExplorerBarGroup5");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup5)).ForceApplyResources = "";
            // 
            // ultraExplorerBarItem14
            // 
            ultraExplorerBarItem14.Key = "kSetInterval";
            appearance13.Image = global::RentaZo.Properties.Resources.GARRALIA_SetInterval1_32x32x32;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            ((Infragistics.Shared.SubObjectBase)(appearance13)).ForceApplyResources = "FontData|";
            ultraExplorerBarItem14.Settings.AppearancesSmall.Appearance = appearance13;
            resources.ApplyResources(ultraExplorerBarItem14, "ultraExplorerBarItem14");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem14)).ForceApplyResources = "";
            // 
            // ultraExplorerBarGroup6
            // 
            ultraExplorerBarGroup6.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem14});
            resources.ApplyResources(ultraExplorerBarGroup6, "ultraExplorerBarGroup6");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup6)).ForceApplyResources = "";
            // 
            // ueBottomPaneGroup
            // 
            this.ueBottomPaneGroup.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2,
            ultraExplorerBarGroup3,
            ultraExplorerBarGroup4,
            ultraExplorerBarGroup5,
            ultraExplorerBarGroup6});
            this.ueBottomPaneGroup.GroupSettings.HeaderButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.ueBottomPaneGroup.ImageSizeSmall = new System.Drawing.Size(32, 32);
            this.ueBottomPaneGroup.ItemSettings.AllowDragCopy = ((Infragistics.Win.UltraWinExplorerBar.ItemDragStyle)(Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Copy));
            this.ueBottomPaneGroup.ItemSettings.AllowDragMove = ((Infragistics.Win.UltraWinExplorerBar.ItemDragStyle)(Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Copy));
            this.ueBottomPaneGroup.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.ItemSettings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ueBottomPaneGroup.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.UnderlineOnHover;
            this.ueBottomPaneGroup.Name = "ueBottomPaneGroup";
            this.ueBottomPaneGroup.SettingsKey = "MainForm.ueBottomPaneGroup";
            this.ueBottomPaneGroup.ShowDefaultContextMenu = false;
            this.ueBottomPaneGroup.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavPane;
            this.ueBottomPaneGroup.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.BeveledEmboss3D;
            this.ueBottomPaneGroup.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ueBottomPaneGroup_ItemClick);
            // 
            // ultraExplorerBarGroup7
            // 
            ultraExplorerBarGroup7.Key = "kTotal";
            resources.ApplyResources(ultraExplorerBarGroup7, "ultraExplorerBarGroup7");
            ((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup7)).ForceApplyResources = "";

            this.ueAlarmTotal.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            resources.ApplyResources(this.ueAlarmTotal, "ueAlarmTotal");

            this.ueAlarmTotal.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup7});
            this.ueAlarmTotal.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ueAlarmTotal.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.False;
            this.ueAlarmTotal.GroupSettings.AllowItemUncheck = Infragistics.Win.DefaultableBoolean.False;
            this.ueAlarmTotal.GroupSettings.HeaderButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.ueAlarmTotal.ImageSizeSmall = new System.Drawing.Size(26, 20);
            this.ueAlarmTotal.ItemSettings.AllowDragCopy = ((Infragistics.Win.UltraWinExplorerBar.ItemDragStyle)(Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Copy));
            this.ueAlarmTotal.ItemSettings.AllowDragMove = ((Infragistics.Win.UltraWinExplorerBar.ItemDragStyle)(Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Copy));
            this.ueAlarmTotal.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ueAlarmTotal.ItemSettings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ueAlarmTotal.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.UnderlineOnHover;
            this.ueAlarmTotal.Name = "ueAlarmTotal";
            this.ueAlarmTotal.ShowDefaultContextMenu = false;
            this.ueAlarmTotal.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavPane;
            this.ueAlarmTotal.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.BeveledEmboss3D;
            this.ueAlarmTotal.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ueAlarmTotal_ItemClick);
            // 
            // pNavMaster
            // 
            this.pNavMaster.Controls.Add(this.pNavigation);
            this.pNavMaster.Controls.Add(this.pFullPath);
            this.pNavMaster.Controls.Add(this.pGotoParent);
            resources.ApplyResources(this.pNavMaster, "pNavMaster");
            this.pNavMaster.Name = "pNavMaster";
            // 
            // pNavigation
            // 
            this.pNavigation.BackColor = System.Drawing.SystemColors.Window;
            this.pNavigation.Controls.Add(this.ultraPictureBox1);
            resources.ApplyResources(this.pNavigation, "pNavigation");
            this.pNavigation.ForeColor = System.Drawing.SystemColors.Window;
            this.pNavigation.Name = "pNavigation";
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.AllowDrop = true;
            resources.ApplyResources(this.ultraPictureBox1, "ultraPictureBox1");
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            // 
            // pFullPath
            // 
            this.pFullPath.AllowDrop = true;
            resources.ApplyResources(this.pFullPath, "pFullPath");
            this.pFullPath.BackColor = System.Drawing.SystemColors.Window;
            this.pFullPath.ContextMenuStrip = this.cntNavigationPanel;
            this.pFullPath.ForeColor = System.Drawing.SystemColors.Window;
            this.pFullPath.Name = "pFullPath";
            // 
            // cntNavigationPanel
            // 
            this.cntNavigationPanel.Items.AddRange(new ToolStripItem[] {
            this.loadAllPointToolStripMenuItem,
            this.toolStripMenuItem11,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem18,
            this.moveHereToolStripMenuItem,
            this.toolStripMenuItem20,
            this.selectParentToolStripMenuItem,
            this.toolStripMenuItem32,
            this.refreshToolStripMenuItem});
            this.cntNavigationPanel.Name = "cntNavigationPanel";
            resources.ApplyResources(this.cntNavigationPanel, "cntNavigationPanel");
            // 
            // loadAllPointToolStripMenuItem
            // 
            this.loadAllPointToolStripMenuItem.Name = "loadAllPointToolStripMenuItem";
            resources.ApplyResources(this.loadAllPointToolStripMenuItem, "loadAllPointToolStripMenuItem");
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.allToolStripMenuItem,
            this.toolStripMenuItem13});
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            // 
            // allToolStripMenuItem
            // 
            this.allToolStripMenuItem.Name = "allToolStripMenuItem";
            resources.ApplyResources(this.allToolStripMenuItem, "allToolStripMenuItem");
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            // 
            // moveHereToolStripMenuItem
            // 
            this.moveHereToolStripMenuItem.Name = "moveHereToolStripMenuItem";
            resources.ApplyResources(this.moveHereToolStripMenuItem, "moveHereToolStripMenuItem");
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            resources.ApplyResources(this.toolStripMenuItem20, "toolStripMenuItem20");
            // 
            // selectParentToolStripMenuItem
            // 
            this.selectParentToolStripMenuItem.Name = "selectParentToolStripMenuItem";
            resources.ApplyResources(this.selectParentToolStripMenuItem, "selectParentToolStripMenuItem");
            // 
            // toolStripMenuItem32
            // 
            this.toolStripMenuItem32.Name = "toolStripMenuItem32";
            resources.ApplyResources(this.toolStripMenuItem32, "toolStripMenuItem32");
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            // 
            // pGotoParent
            // 
            this.pGotoParent.AllowDrop = true;
            resources.ApplyResources(this.pGotoParent, "pGotoParent");
            this.pGotoParent.BackColor = System.Drawing.SystemColors.Window;
            this.pGotoParent.ContextMenuStrip = this.cntNavigationPanel;
            this.pGotoParent.ForeColor = System.Drawing.SystemColors.Window;
            this.pGotoParent.Name = "pGotoParent";
            // 
            // cntMeasure
            // 
            this.cntMeasure.Items.AddRange(new ToolStripItem[] {
            this.cntMeasureEdit,
            this.cntMeasureDelete,
            this.toolStripMenuItem34,
            this.markAsReferenceValueToolStripMenuItem,
            this.unMarkAsReferenceValueToolStripMenuItem,
            this.graphsToolStripMenuItem});
            this.cntMeasure.Name = "cntMeasure";
            resources.ApplyResources(this.cntMeasure, "cntMeasure");
            this.cntMeasure.Opening += new System.ComponentModel.CancelEventHandler(this.cntMeasure_Opening);
            // 
            // cntMeasureEdit
            // 
            this.cntMeasureEdit.Name = "cntMeasureEdit";
            resources.ApplyResources(this.cntMeasureEdit, "cntMeasureEdit");
            this.cntMeasureEdit.Click += new System.EventHandler(this.cntMeasureEdit_Click);
            // 
            // cntMeasureDelete
            // 
            this.cntMeasureDelete.Name = "cntMeasureDelete";
            resources.ApplyResources(this.cntMeasureDelete, "cntMeasureDelete");
            this.cntMeasureDelete.Click += new System.EventHandler(this.cntMeasureDelete_Click);
            // 
            // toolStripMenuItem34
            // 
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            resources.ApplyResources(this.toolStripMenuItem34, "toolStripMenuItem34");
            // 
            // markAsReferenceValueToolStripMenuItem
            // 
            this.markAsReferenceValueToolStripMenuItem.Name = "markAsReferenceValueToolStripMenuItem";
            resources.ApplyResources(this.markAsReferenceValueToolStripMenuItem, "markAsReferenceValueToolStripMenuItem");
            this.markAsReferenceValueToolStripMenuItem.Click += new System.EventHandler(this.markAsReferenceValueToolStripMenuItem_Click);
            // 
            // unMarkAsReferenceValueToolStripMenuItem
            // 
            this.unMarkAsReferenceValueToolStripMenuItem.Name = "unMarkAsReferenceValueToolStripMenuItem";
            resources.ApplyResources(this.unMarkAsReferenceValueToolStripMenuItem, "unMarkAsReferenceValueToolStripMenuItem");
            this.unMarkAsReferenceValueToolStripMenuItem.Click += new System.EventHandler(this.unMarkAsReferenceValueToolStripMenuItem_Click);
            // 
            // graphsToolStripMenuItem
            // 
            this.graphsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.timeDomainToolStripMenuItem,
            this.frequencyDomainToolStripMenuItem});
            this.graphsToolStripMenuItem.Name = "graphsToolStripMenuItem";
            resources.ApplyResources(this.graphsToolStripMenuItem, "graphsToolStripMenuItem");
            // 
            // timeDomainToolStripMenuItem
            // 
            this.timeDomainToolStripMenuItem.Name = "timeDomainToolStripMenuItem";
            resources.ApplyResources(this.timeDomainToolStripMenuItem, "timeDomainToolStripMenuItem");
            this.timeDomainToolStripMenuItem.Click += new System.EventHandler(this.timeDomainToolStripMenuItem_Click);
            // 
            // frequencyDomainToolStripMenuItem
            // 
            this.frequencyDomainToolStripMenuItem.Name = "frequencyDomainToolStripMenuItem";
            resources.ApplyResources(this.frequencyDomainToolStripMenuItem, "frequencyDomainToolStripMenuItem");
            this.frequencyDomainToolStripMenuItem.Click += new System.EventHandler(this.frequencyDomainToolStripMenuItem_Click);
            // 
            // cntMesAlarms
            // 
            this.cntMesAlarms.Items.AddRange(new ToolStripItem[] {
            this.dettachAlarmToolStripMenuItem});
            this.cntMesAlarms.Name = "cntMesAlarms";
            resources.ApplyResources(this.cntMesAlarms, "cntMesAlarms");
            // 
            // dettachAlarmToolStripMenuItem
            // 
            this.dettachAlarmToolStripMenuItem.Name = "dettachAlarmToolStripMenuItem";
            resources.ApplyResources(this.dettachAlarmToolStripMenuItem, "dettachAlarmToolStripMenuItem");
            this.dettachAlarmToolStripMenuItem.Click += new System.EventHandler(this.dettachAlarmToolStripMenuItem_Click);
            // 
            // cntEvents
            // 
            this.cntEvents.Items.AddRange(new ToolStripItem[] {
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem1});
            this.cntEvents.Name = "cntEvents";
            resources.ApplyResources(this.cntEvents, "cntEvents");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            resources.ApplyResources(this.deleteToolStripMenuItem1, "deleteToolStripMenuItem1");
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // mnuMain
            // 
            this.mnuMain.GripMargin = new Padding(0, 2, 0, 2);
            this.mnuMain.GripStyle = ToolStripGripStyle.Visible;
            this.mnuMain.Items.AddRange(new ToolStripItem[] {
            this.mnuDatabase,
            this.toolStripMenuItem28,
            this.mnuTreeNode,
            this.mnuListItem,
            this.toolStripMenuItem14,
            this.mnuUtilities,
            this.toolStripMenuItem15,
            this.toolStripMenuItem17,
            this.mnuHelp});
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuDatabase
            // 
            this.mnuDatabase.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuDbNew,            
            this.mnuGenerateDemoData,
            this.toolStripMenuItem7,
            this.importDataManagerDataToolStripMenuItem,            
            this.toolStripSeparator13,
            this.mnuSysExit});
            this.mnuDatabase.Name = "mnuDatabase";
            resources.ApplyResources(this.mnuDatabase, "mnuDatabase");
            // 
            // mnuDbNew
            // 
            this.mnuDbNew.Image = global::RentaZo.Properties.Resources.database_32x32x32b;
            this.mnuDbNew.Name = "mnuDbNew";
            resources.ApplyResources(this.mnuDbNew, "mnuDbNew");
            this.mnuDbNew.Click += new System.EventHandler(this.mnuCreateNew_Click);            
            // 
            // mnuGenerateDemoData
            // 
            this.mnuGenerateDemoData.Name = "mnuGenerateDemoData";
            resources.ApplyResources(this.mnuGenerateDemoData, "mnuGenerateDemoData");
            this.mnuGenerateDemoData.Click += new System.EventHandler(this.mnuGenerateDemoData_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // importDataManagerDataToolStripMenuItem
            // 
            this.importDataManagerDataToolStripMenuItem.Name = "importDataManagerDataToolStripMenuItem";
            resources.ApplyResources(this.importDataManagerDataToolStripMenuItem, "importDataManagerDataToolStripMenuItem");
            this.importDataManagerDataToolStripMenuItem.Click += new System.EventHandler(this.importDataManagerDataToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // mnuSysExit
            // 
            this.mnuSysExit.Name = "mnuSysExit";
            resources.ApplyResources(this.mnuSysExit, "mnuSysExit");
            this.mnuSysExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.DropDownItems.AddRange(new ToolStripItem[] {
            this.topPaneToolStripMenuItem,
            this.bottomPaneToolStripMenuItem, this.rightPaneToolStripMenuItem});
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            resources.ApplyResources(this.toolStripMenuItem28, "toolStripMenuItem28");
            // 
            // topPaneToolStripMenuItem
            // 
            this.topPaneToolStripMenuItem.Checked = true;
            this.topPaneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.topPaneToolStripMenuItem.Name = "topPaneToolStripMenuItem";
            resources.ApplyResources(this.topPaneToolStripMenuItem, "topPaneToolStripMenuItem");
            this.topPaneToolStripMenuItem.Click += new System.EventHandler(this.topPaneToolStripMenuItem_Click);
            // 
            // bottomPaneToolStripMenuItem
            // 
            this.bottomPaneToolStripMenuItem.Checked = true;
            this.bottomPaneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bottomPaneToolStripMenuItem.Name = "bottomPaneToolStripMenuItem";
            resources.ApplyResources(this.bottomPaneToolStripMenuItem, "bottomPaneToolStripMenuItem");
            this.bottomPaneToolStripMenuItem.Click += new System.EventHandler(this.bottomPaneToolStripMenuItem_Click);
            // 
            // rightPaneToolStripMenuItem
            // 
            this.rightPaneToolStripMenuItem.Checked = true;
            this.rightPaneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rightPaneToolStripMenuItem.Name = "rightPaneToolStripMenuItem";
            resources.ApplyResources(this.rightPaneToolStripMenuItem, "rightPaneToolStripMenuItem");
            this.rightPaneToolStripMenuItem.Click += new System.EventHandler(this.rightPaneToolStripMenuItem_Click);
            // 
            // mnuTreeNode
            // 
            this.mnuTreeNode.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuTvCreateNode,
            this.mnuTvEdit,
            this.toolStripMenuItem8,
            this.mnuTvCut,
            this.mnuTvCopy,
            this.mnuTvPaste,
            this.mnuTvDelete,
            this.toolStripMenuItem10,
            this.mnuTvSetAlarm, this.toolStripSeparator9,
            this.mnuTvAddToList});
            this.mnuTreeNode.Name = "mnuTreeNode";
            resources.ApplyResources(this.mnuTreeNode, "mnuTreeNode");
            // 
            // mnuTvCreateNode
            // 
            this.mnuTvCreateNode.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuTvNewNode,
            this.mnuTvNewMesCat,
            this.mnuTvNewMes});
            this.mnuTvCreateNode.Name = "mnuTvCreateNode";
            resources.ApplyResources(this.mnuTvCreateNode, "mnuTvCreateNode");
            // 
            // mnuTvNewNode
            // 
            this.mnuTvNewNode.Name = "mnuTvNewNode";
            resources.ApplyResources(this.mnuTvNewNode, "mnuTvNewNode");
            this.mnuTvNewNode.Click += new System.EventHandler(this.CreateTreeNode);
            // 
            // mnuTvNewMesCat
            // 
            this.mnuTvNewMesCat.Name = "mnuTvNewMesCat";
            resources.ApplyResources(this.mnuTvNewMesCat, "mnuTvNewMesCat");
            this.mnuTvNewMesCat.Click += new System.EventHandler(this.CreateMesCategory);
            // 
            // mnuTvNewMes
            // 
            this.mnuTvNewMes.Name = "mnuTvNewMes";
            resources.ApplyResources(this.mnuTvNewMes, "mnuTvNewMes");
            this.mnuTvNewMes.Click += new System.EventHandler(this.AddMeasurement);
            // 
            // mnuTvEdit
            // 
            this.mnuTvEdit.Name = "mnuTvEdit";
            resources.ApplyResources(this.mnuTvEdit, "mnuTvEdit");
            this.mnuTvEdit.Click += new System.EventHandler(this.EditTreeNode);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // mnuTvCut
            // 
            this.mnuTvCut.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.cut_f2));
            this.mnuTvCut.Name = "mnuTvCut";
            resources.ApplyResources(this.mnuTvCut, "mnuTvCut");
            this.mnuTvCut.Click += new System.EventHandler(this.CutTreeNode);
            // 
            // mnuTvCopy
            // 
            this.mnuTvCopy.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.copy_f2));
            this.mnuTvCopy.Name = "mnuTvCopy";
            resources.ApplyResources(this.mnuTvCopy, "mnuTvCopy");
            this.mnuTvCopy.Click += new System.EventHandler(this.CopyTreeNode);
            // 
            // mnuTvPaste
            // 
            this.mnuTvPaste.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.paste_f2));
            this.mnuTvPaste.Name = "mnuTvPaste";
            resources.ApplyResources(this.mnuTvPaste, "mnuTvPaste");
            this.mnuTvPaste.Click += new System.EventHandler(this.PasteTreeNode);
            // 
            // mnuTvDelete
            // 
            this.mnuTvDelete.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.cancel_f2));
            this.mnuTvDelete.Name = "mnuTvDelete";
            resources.ApplyResources(this.mnuTvDelete, "mnuTvDelete");
            this.mnuTvDelete.Click += new System.EventHandler(this.DeleteTreeNode);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // mnuTvSetAlarm
            // 
            this.mnuTvSetAlarm.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.day_f2));
            this.mnuTvSetAlarm.Name = "mnuTvSetAlarm";
            resources.ApplyResources(this.mnuTvSetAlarm, "mnuTvSetAlarm");
            this.mnuTvSetAlarm.Click += new System.EventHandler(this.cntSetAlarm_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // mnuTvAddToList
            // 
            this.mnuTvAddToList.DropDownItems.AddRange(new ToolStripItem[] { this.mnuToGARRALIA270, this.mnuToIXVILIO });
            this.mnuTvAddToList.Image = ((Image)(global::RentaZo.Properties.Resources.sections));
            this.mnuTvAddToList.Name = "mnuTvAddToList";
            resources.ApplyResources(this.mnuTvAddToList, "mnuTvAddToList");
            // 
            // mnuToGARRALIA270
            // 
            this.mnuToGARRALIA270.DropDownItems.AddRange(new ToolStripItem[] { this.newListToolStripMenuItem, this.toolStripSeparator20 });
            this.mnuToGARRALIA270.Name = "mnuToGARRALIA270";
            resources.ApplyResources(this.mnuToGARRALIA270, "mnuToGARRALIA270");
            // 
            // newListToolStripMenuItem
            // 
            this.newListToolStripMenuItem.Name = "newListToolStripMenuItem";
            resources.ApplyResources(this.newListToolStripMenuItem, "newListToolStripMenuItem");
            this.newListToolStripMenuItem.Tag = "GARRALIA270";
            this.newListToolStripMenuItem.Click += new System.EventHandler(this.CreateNewList_AddToList);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // mnuToIXVILIO
            // 
            this.mnuToIXVILIO.DropDownItems.AddRange(new ToolStripItem[] { this.newListToolStripMenuItem1, this.toolStripMenuItem37 });
            this.mnuToIXVILIO.Name = "mnuToIXVILIO";
            resources.ApplyResources(this.mnuToIXVILIO, "mnuToIXVILIO");
            // 
            // newListToolStripMenuItem1
            // 
            this.newListToolStripMenuItem1.Name = "newListToolStripMenuItem1";
            resources.ApplyResources(this.newListToolStripMenuItem1, "newListToolStripMenuItem1");
            this.newListToolStripMenuItem1.Tag = "IXVILIO";
            this.newListToolStripMenuItem1.Click += new System.EventHandler(this.CreateNewList_AddToList);
            // 
            // toolStripMenuItem37
            // 
            this.toolStripMenuItem37.Name = "toolStripMenuItem37";
            resources.ApplyResources(this.toolStripMenuItem37, "toolStripMenuItem37");
            // 
            // mnuListItem
            // 
            this.mnuListItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuListCreateList,
            this.mnuListEdit,
            this.mnuListDelete,
            this.toolStripSeparator19,
            this.toolStripMenuItem25,
            this.toolStripMenuItem27,
            this.toolStripMenuItem9,
            this.listItemsToolStripMenuItem,
            this.toolStripSeparator12,
            this.toDoToolStripMenuItem});
            this.mnuListItem.Name = "mnuListItem";
            resources.ApplyResources(this.mnuListItem, "mnuListItem");
            // 
            // mnuListCreateList
            // 
            this.mnuListCreateList.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.addedit));
            this.mnuListCreateList.Name = "mnuListCreateList";
            resources.ApplyResources(this.mnuListCreateList, "mnuListCreateList");
            this.mnuListCreateList.Click += new System.EventHandler(this.CreateList);
            // 
            // mnuListEdit
            // 
            this.mnuListEdit.Name = "mnuListEdit";
            resources.ApplyResources(this.mnuListEdit, "mnuListEdit");
            this.mnuListEdit.Click += new System.EventHandler(this.EditList);
            // 
            // mnuListDelete
            // 
            this.mnuListDelete.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.cancel_f2));
            this.mnuListDelete.Name = "mnuListDelete";
            resources.ApplyResources(this.mnuListDelete, "mnuListDelete");
            this.mnuListDelete.Click += new System.EventHandler(this.DeleteList);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            resources.ApplyResources(this.toolStripMenuItem25, "toolStripMenuItem25");
            this.toolStripMenuItem25.Click += new System.EventHandler(this.ExpandList);
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            resources.ApplyResources(this.toolStripMenuItem27, "toolStripMenuItem27");
            this.toolStripMenuItem27.Click += new System.EventHandler(this.CollapseList);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // listItemsToolStripMenuItem
            // 
            this.listItemsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuListItemCut,
            this.mnuListItemCopy,
            this.mnuListItemPaste,
            this.mnuListItemDelete});
            this.listItemsToolStripMenuItem.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.properties_f2));
            this.listItemsToolStripMenuItem.Name = "listItemsToolStripMenuItem";
            resources.ApplyResources(this.listItemsToolStripMenuItem, "listItemsToolStripMenuItem");
            // 
            // mnuListItemCut
            // 
            this.mnuListItemCut.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.cut_f2));
            this.mnuListItemCut.Name = "mnuListItemCut";
            resources.ApplyResources(this.mnuListItemCut, "mnuListItemCut");
            this.mnuListItemCut.Click += new System.EventHandler(this.CutListItem);
            // 
            // mnuListItemCopy
            // 
            this.mnuListItemCopy.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.copy_f2));
            this.mnuListItemCopy.Name = "mnuListItemCopy";
            resources.ApplyResources(this.mnuListItemCopy, "mnuListItemCopy");
            this.mnuListItemCopy.Click += new System.EventHandler(this.CopyListItem);
            // 
            // mnuListItemPaste
            // 
            this.mnuListItemPaste.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.paste_f2));
            this.mnuListItemPaste.Name = "mnuListItemPaste";
            resources.ApplyResources(this.mnuListItemPaste, "mnuListItemPaste");
            this.mnuListItemPaste.Click += new System.EventHandler(this.PasteListItem);
            // 
            // mnuListItemDelete
            // 
            this.mnuListItemDelete.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.cancel_f2));
            this.mnuListItemDelete.Name = "mnuListItemDelete";
            resources.ApplyResources(this.mnuListItemDelete, "mnuListItemDelete");
            this.mnuListItemDelete.Click += new System.EventHandler(this.DeleteList);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // toDoToolStripMenuItem
            // 
            this.toDoToolStripMenuItem.Name = "toDoToolStripMenuItem";
            resources.ApplyResources(this.toDoToolStripMenuItem, "toDoToolStripMenuItem");
            this.toDoToolStripMenuItem.Click += new System.EventHandler(this.toDoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.DropDownItems.AddRange(new ToolStripItem[] {
            this.nodeListToolStripMenuItem,
            this.alarmsToolStripMenuItem,
            this.surveysToolStripMenuItem,
            this.missedMeasurementsToolStripMenuItem,
            this.measurementDetailsToolStripMenuItem,
            this.eventsToolStripMenuItem});
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            // 
            // nodeListToolStripMenuItem
            // 
            this.nodeListToolStripMenuItem.Name = "nodeListToolStripMenuItem";
            resources.ApplyResources(this.nodeListToolStripMenuItem, "nodeListToolStripMenuItem");
            this.nodeListToolStripMenuItem.Click += new System.EventHandler(this.nodeListToolStripMenuItem_Click);
            // 
            // alarmsToolStripMenuItem
            // 
            this.alarmsToolStripMenuItem.Name = "alarmsToolStripMenuItem";
            resources.ApplyResources(this.alarmsToolStripMenuItem, "alarmsToolStripMenuItem");
            this.alarmsToolStripMenuItem.Click += new System.EventHandler(this.alarmsToolStripMenuItem_Click);
            // 
            // surveysToolStripMenuItem
            // 
            this.surveysToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.garraLia270SurveysToolStripMenuItem,
            this.garraLia170SurveysToolStripMenuItem,
            this.toolStripMenuItem12, this.garraLia170Uploads});
            this.surveysToolStripMenuItem.Name = "surveysToolStripMenuItem";
            resources.ApplyResources(this.surveysToolStripMenuItem, "surveysToolStripMenuItem");
            // 
            // garraLia270SurveysToolStripMenuItem
            // 
            this.garraLia270SurveysToolStripMenuItem.Name = "garraLia270SurveysToolStripMenuItem";
            resources.ApplyResources(this.garraLia270SurveysToolStripMenuItem, "garraLia270SurveysToolStripMenuItem");
            this.garraLia270SurveysToolStripMenuItem.Click += new System.EventHandler(this.garraLia270SurveysToolStripMenuItem_Click);
            // 
            // garraLia170SurveysToolStripMenuItem
            // 
            this.garraLia170SurveysToolStripMenuItem.Name = "garraLia170SurveysToolStripMenuItem";
            resources.ApplyResources(this.garraLia170SurveysToolStripMenuItem, "garraLia170SurveysToolStripMenuItem");
            this.garraLia170SurveysToolStripMenuItem.Click += new System.EventHandler(this.garraLia170SurveysToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            // 
            // garraLia170Uploads
            // 
            this.garraLia170Uploads.Name = "garraLia170Uploads";
            resources.ApplyResources(this.garraLia170Uploads, "garraLia170Uploads");
            // 
            // missedMeasurementsToolStripMenuItem
            // 
            this.missedMeasurementsToolStripMenuItem.Name = "missedMeasurementsToolStripMenuItem";
            resources.ApplyResources(this.missedMeasurementsToolStripMenuItem, "missedMeasurementsToolStripMenuItem");
            this.missedMeasurementsToolStripMenuItem.Click += new System.EventHandler(this.missedMeasurementsToolStripMenuItem_Click);
            // 
            // measurementDetailsToolStripMenuItem
            // 
            this.measurementDetailsToolStripMenuItem.Name = "measurementDetailsToolStripMenuItem";
            resources.ApplyResources(this.measurementDetailsToolStripMenuItem, "measurementDetailsToolStripMenuItem");
            this.measurementDetailsToolStripMenuItem.Click += new System.EventHandler(this.measurementDetailsToolStripMenuItem_Click);
            // 
            // eventsToolStripMenuItem
            // 
            this.eventsToolStripMenuItem.Name = "eventsToolStripMenuItem";
            resources.ApplyResources(this.eventsToolStripMenuItem, "eventsToolStripMenuItem");
            this.eventsToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // mnuUtilities
            // 
            this.mnuUtilities.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuUlSystemImages,            
            this.mnuUlAlarmsMain,
            this.toolStripSeparator10,
            this.databseToolStripMenuItem,
            this.toolStripMenuItem31,
            this.tsmLanguage,
            this.toolStripSeparator11,
            this.operatorsToolStripMenuItem,
            this.toolStripMenuIntellSensors,
            this.toolStripMenuItemExportWavefiles, 
            this.toolStripSeparator3,
            this.loginUsersToolStripMenuItem});
            this.mnuUtilities.Name = "mnuUtilities";
            resources.ApplyResources(this.mnuUtilities, "mnuUtilities");
            // 
            // mnuUlSystemImages
            // 
            this.mnuUlSystemImages.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuULNodeIcons,
            this.mnuULNavigationImages});
            this.mnuUlSystemImages.Name = "mnuUlSystemImages";
            resources.ApplyResources(this.mnuUlSystemImages, "mnuUlSystemImages");
            // 
            // mnuULNodeIcons
            // 
            this.mnuULNodeIcons.Name = "mnuULNodeIcons";
            resources.ApplyResources(this.mnuULNodeIcons, "mnuULNodeIcons");
            this.mnuULNodeIcons.Click += new System.EventHandler(this.mnuULNodeIcons_Click);
            // 
            // mnuULNavigationImages
            // 
            this.mnuULNavigationImages.Name = "mnuULNavigationImages";
            resources.ApplyResources(this.mnuULNavigationImages, "mnuULNavigationImages");
            this.mnuULNavigationImages.Click += new System.EventHandler(this.mnuULNavigationImages_Click);
            // 
            // mnuUlAlarmsMain
            // 
            this.mnuUlAlarmsMain.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuUlAlarms,
            this.mnuUlEditAlarms,
            this.toolStripMenuItem36,
            this.toolStripMenuItem35,
            this.alarmLevelsToolStripMenuItem});
            this.mnuUlAlarmsMain.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.day_f2));
            this.mnuUlAlarmsMain.Name = "mnuUlAlarmsMain";
            resources.ApplyResources(this.mnuUlAlarmsMain, "mnuUlAlarmsMain");
            this.mnuUlAlarmsMain.Click += new System.EventHandler(this.mnuUlAlarmsMain_Click);
            // 
            // mnuUlAlarms
            // 
            this.mnuUlAlarms.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.edittime_f2));
            this.mnuUlAlarms.Name = "mnuUlAlarms";
            resources.ApplyResources(this.mnuUlAlarms, "mnuUlAlarms");
            this.mnuUlAlarms.Click += new System.EventHandler(this.mnuUlAlarms_Click);
            // 
            // mnuUlEditAlarms
            // 
            this.mnuUlEditAlarms.Name = "mnuUlEditAlarms";
            resources.ApplyResources(this.mnuUlEditAlarms, "mnuUlEditAlarms");
            // 
            // toolStripMenuItem36
            // 
            this.toolStripMenuItem36.Name = "toolStripMenuItem36";
            resources.ApplyResources(this.toolStripMenuItem36, "toolStripMenuItem36");
            // 
            // toolStripMenuItem35
            // 
            this.toolStripMenuItem35.Name = "toolStripMenuItem35";
            resources.ApplyResources(this.toolStripMenuItem35, "toolStripMenuItem35");
            // 
            // alarmLevelsToolStripMenuItem
            // 
            this.alarmLevelsToolStripMenuItem.Name = "alarmLevelsToolStripMenuItem";
            resources.ApplyResources(this.alarmLevelsToolStripMenuItem, "alarmLevelsToolStripMenuItem");
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // databseToolStripMenuItem
            // 
            this.databseToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.backUpToolStripMenuItem,
            this.toolStripSeparator21,
            this.restoreDatabaseToolStripMenuItem});
            this.databseToolStripMenuItem.Image = global::RentaZo.Properties.Resources.database_32x32x32b;
            this.databseToolStripMenuItem.Name = "databseToolStripMenuItem";
            resources.ApplyResources(this.databseToolStripMenuItem, "databseToolStripMenuItem");
            // 
            // backUpToolStripMenuItem
            // 
            this.backUpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.treeStructureToolStripMenuItem,
            this.toolStripMenuItem29,
            this.toolStripSeparator22,
            this.databaseToolStripMenuItem});
            this.backUpToolStripMenuItem.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.download_f2));
            this.backUpToolStripMenuItem.Name = "backUpToolStripMenuItem";
            resources.ApplyResources(this.backUpToolStripMenuItem, "backUpToolStripMenuItem");
            // 
            // treeStructureToolStripMenuItem
            // 
            this.treeStructureToolStripMenuItem.Name = "treeStructureToolStripMenuItem";
            resources.ApplyResources(this.treeStructureToolStripMenuItem, "treeStructureToolStripMenuItem");
            this.treeStructureToolStripMenuItem.Click += new System.EventHandler(this.treeStructureToolStripMenuItem_Click);
            // 
            // toolStripMenuItem29
            // 
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            resources.ApplyResources(this.toolStripMenuItem29, "toolStripMenuItem29");
            this.toolStripMenuItem29.Click += new System.EventHandler(this.toolStripMenuItem29_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            resources.ApplyResources(this.databaseToolStripMenuItem, "databaseToolStripMenuItem");
            this.databaseToolStripMenuItem.Click += new System.EventHandler(this.databaseToolStripMenuItem_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // restoreDatabaseToolStripMenuItem
            // 
            this.restoreDatabaseToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.treeStructureToolStripMenuItem1,
            this.toolStripMenuItem39,
            this.toolStripSeparator23,
            this.databaseToolStripMenuItem1});
            this.restoreDatabaseToolStripMenuItem.Image = ((System.Drawing.Image)(global::RentaZo.Properties.Resources.dbrestore));
            this.restoreDatabaseToolStripMenuItem.Name = "restoreDatabaseToolStripMenuItem";
            resources.ApplyResources(this.restoreDatabaseToolStripMenuItem, "restoreDatabaseToolStripMenuItem");
            // 
            // treeStructureToolStripMenuItem1
            // 
            this.treeStructureToolStripMenuItem1.Name = "treeStructureToolStripMenuItem1";
            resources.ApplyResources(this.treeStructureToolStripMenuItem1, "treeStructureToolStripMenuItem1");
            this.treeStructureToolStripMenuItem1.Click += new System.EventHandler(this.treeStructureToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem39
            // 
            this.toolStripMenuItem39.Name = "toolStripMenuItem39";
            resources.ApplyResources(this.toolStripMenuItem39, "toolStripMenuItem39");
            this.toolStripMenuItem39.Click += new System.EventHandler(this.toolStripMenuItem39_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // databaseToolStripMenuItem1
            // 
            this.databaseToolStripMenuItem1.Name = "databaseToolStripMenuItem1";
            resources.ApplyResources(this.databaseToolStripMenuItem1, "databaseToolStripMenuItem1");
            this.databaseToolStripMenuItem1.Click += new System.EventHandler(this.databaseToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem31
            // 
            this.toolStripMenuItem31.Name = "toolStripMenuItem31";
            resources.ApplyResources(this.toolStripMenuItem31, "toolStripMenuItem31");
            // 
            // tsmLanguage
            // 
            this.tsmLanguage.Name = "tsmLanguage";
            resources.ApplyResources(this.tsmLanguage, "tsmLanguage");
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // operatorsToolStripMenuItem
            // 
            this.operatorsToolStripMenuItem.Name = "operatorsToolStripMenuItem";
            resources.ApplyResources(this.operatorsToolStripMenuItem, "operatorsToolStripMenuItem");
            this.operatorsToolStripMenuItem.Click += new System.EventHandler(this.operatorsToolStripMenuItem_Click);
            // 
            // toolStripMenuIntellSensors
            // 
            this.toolStripMenuIntellSensors.Name = "toolStripMenuIntellSensors";
            resources.ApplyResources(this.toolStripMenuIntellSensors, "toolStripMenuIntellSensors");
            this.toolStripMenuIntellSensors.Click += new System.EventHandler(this.toolStripMenuIntelSensors_Click);
            // 
            // toolStripMenuItemExportWavefiles
            // 
            this.toolStripMenuItemExportWavefiles.Name = "toolStripMenuItemExportWavefiles";
            resources.ApplyResources(this.toolStripMenuItemExportWavefiles, "toolStripMenuItemExportWavefiles");
            this.toolStripMenuItemExportWavefiles.Click += new System.EventHandler(this.toolStripMenuItemExportWavefiles_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // loginUsersToolStripMenuItem
            // 
            this.loginUsersToolStripMenuItem.Name = "loginUsersToolStripMenuItem";
            resources.ApplyResources(this.loginUsersToolStripMenuItem, "loginUsersToolStripMenuItem");
            this.loginUsersToolStripMenuItem.Click += new System.EventHandler(this.loginUsersToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem16,
            this.basicTrendingGraphToolStripMenuItem1,
            this.toolStripMenuItem26,
            this.mnuDatabaseSettings});
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            this.toolStripMenuItem16.Click += new System.EventHandler(this.toolStripMenuItem16_Click);
            // 
            // basicTrendingGraphToolStripMenuItem1
            // 
            this.basicTrendingGraphToolStripMenuItem1.Name = "basicTrendingGraphToolStripMenuItem1";
            resources.ApplyResources(this.basicTrendingGraphToolStripMenuItem1, "basicTrendingGraphToolStripMenuItem1");
            this.basicTrendingGraphToolStripMenuItem1.Click += new System.EventHandler(this.basicTrendingGraphToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            resources.ApplyResources(this.toolStripMenuItem26, "toolStripMenuItem26");
            // 
            // mnuDatabaseSettings
            // 
            this.mnuDatabaseSettings.Name = "mnuDatabaseSettings";
            resources.ApplyResources(this.mnuDatabaseSettings, "mnuDatabaseSettings");
            this.mnuDatabaseSettings.Click += new System.EventHandler(this.mnuDatabaseSettings_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItemGARRALIA270});
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
        }
    }
}
