namespace RentaZo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinTabbedMdi;
    using Infragistics.Win.UltraWinStatusBar;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinTree;
    using Dart.PowerTCP.Ftp;
    using Infragistics.Win.UltraWinDock;
    using ZedGraph;
    using System.IO.Ports;
    using System.ServiceProcess;
    using System.Collections.Generic;
    using System.Text;


    public partial class MainForm
    {

        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(371);
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("AlarmViewList", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TriggerOn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AbsoluteLevels");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SafeAlarm");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RelativeAlarm");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("AbsoluteLevels", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AbosuluteID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LevelIcon");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LevelName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ThValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ValidOn");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SafeAlarm", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SafeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SafeRange");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InluedLowerBound");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InluedUpperBound");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("RelativeAlarm", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RelativeHeaderID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CompareWith");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GrowUpWarningValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GrowUpDangerValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GrowDownWarningValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GrowDownDangerValue");
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Event", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NodeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventDescription");
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            // 
            // ugMeasurementList
            // 
            this.ugMeasurementList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugMeasurementList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.ugMeasurementList.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            appearance43.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance43.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance43.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance43.FontData, "appearance43.FontData");
            resources.ApplyResources(appearance43, "appearance43");
            appearance43.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.GroupByBox.Appearance = appearance43;
            appearance44.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance44.FontData, "appearance44.FontData");
            resources.ApplyResources(appearance44, "appearance44");
            appearance44.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance44;
            this.ugMeasurementList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance45.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance45.BackColor2 = System.Drawing.SystemColors.Control;
            appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
            resources.ApplyResources(appearance45, "appearance45");
            appearance45.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.GroupByBox.PromptAppearance = appearance45;
            this.ugMeasurementList.DisplayLayout.MaxColScrollRegions = 1;
            this.ugMeasurementList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            appearance46.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            resources.ApplyResources(appearance46, "appearance46");
            appearance46.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.Override.ActiveCellAppearance = appearance46;
            appearance47.BackColor = System.Drawing.SystemColors.Highlight;
            appearance47.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
            resources.ApplyResources(appearance47, "appearance47");
            appearance47.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.Override.ActiveRowAppearance = appearance47;
            this.ugMeasurementList.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugMeasurementList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugMeasurementList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance48.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
            resources.ApplyResources(appearance48, "appearance48");
            appearance48.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.Override.CardAreaAppearance = appearance48;
            appearance49.BorderColor = System.Drawing.Color.Silver;
            appearance49.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
            resources.ApplyResources(appearance49, "appearance49");
            appearance49.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.Override.CellAppearance = appearance49;
            this.ugMeasurementList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugMeasurementList.DisplayLayout.Override.CellPadding = 0;
            appearance52.BackColor = System.Drawing.SystemColors.Control;
            appearance52.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance52.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance52.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance52.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance52.FontData, "appearance52.FontData");
            resources.ApplyResources(appearance52, "appearance52");
            appearance52.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.Override.GroupByRowAppearance = appearance52;
            this.ugMeasurementList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance53.BackColor = System.Drawing.SystemColors.Window;
            appearance53.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance53.FontData, "appearance53.FontData");
            resources.ApplyResources(appearance53, "appearance53");
            appearance53.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.Override.RowAppearance = appearance53;
            this.ugMeasurementList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugMeasurementList.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugMeasurementList.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugMeasurementList.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance54.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance54.FontData, "appearance54.FontData");
            resources.ApplyResources(appearance54, "appearance54");
            appearance54.ForceApplyResources = "FontData|";
            this.ugMeasurementList.DisplayLayout.Override.TemplateAddRowAppearance = appearance54;
            this.ugMeasurementList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugMeasurementList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            resources.ApplyResources(this.ugMeasurementList, "ugMeasurementList");
            this.ugMeasurementList.Name = "ugMeasurementList";
            this.ugMeasurementList.SyncWithCurrencyManager = false;
            this.ugMeasurementList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugMeasurementList_KeyDown);
            this.ugMeasurementList.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugMeasurementList_InitializeRow);
            this.ugMeasurementList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ugMeasurementList_MouseClick);
            this.ugMeasurementList.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugMeasurementList_SelectionDrag);
            this.ugMeasurementList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugMeasurementList_InitializeLayout);
            this.ugMeasurementList.AfterRowActivate += new System.EventHandler(this.ugMeasurementList_AfterRowActivate);
            this.ugMeasurementList.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ugMeasurementList_AfterRowExpanded);
            this.ugMeasurementList.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ugMeasurementList_MouseEnterElement);
            this.ugMeasurementList.AfterRowCollapsed += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ugMeasurementList_AfterRowCollapsed);
            this.ugMeasurementList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ugMeasurementList_KeyUp);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ugAlarmList);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ugAlarmList
            // 
            appearance50.BackColor = System.Drawing.SystemColors.Window;
            appearance50.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance50.FontData, "appearance50.FontData");
            resources.ApplyResources(appearance50, "appearance50");
            appearance50.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Appearance = appearance50;
            this.ugAlarmList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.Width = 77;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption63");
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 151;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn4.Header.Caption = resources.GetString("resource.Caption64");
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 182;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Width = 39;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Width = 39;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Width = 39;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7});
            ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn8.Header.VisiblePosition = 0;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn9.Header.Caption = resources.GetString("resource.Caption65");
            ultraGridColumn9.Header.VisiblePosition = 1;
            ultraGridColumn9.Width = 83;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn10.Header.Caption = resources.GetString("resource.Caption66");
            ultraGridColumn10.Header.VisiblePosition = 2;
            ultraGridColumn10.Width = 128;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn11.Header.Caption = resources.GetString("resource.Caption67");
            ultraGridColumn11.Header.VisiblePosition = 3;
            ultraGridColumn11.Width = 103;
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn12.Header.Caption = resources.GetString("resource.Caption68");
            ultraGridColumn12.Header.VisiblePosition = 4;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn12.Width = 85;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12});
            ultraGridBand2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn13.Header.VisiblePosition = 0;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn14.Header.Caption = resources.GetString("resource.Caption69");
            ultraGridColumn14.Header.VisiblePosition = 1;
            ultraGridColumn14.Width = 83;
            ultraGridColumn15.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn15.Header.Caption = resources.GetString("resource.Caption70");
            ultraGridColumn15.Header.VisiblePosition = 2;
            ultraGridColumn15.Width = 128;
            ultraGridColumn16.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn16.Header.Caption = resources.GetString("resource.Caption71");
            ultraGridColumn16.Header.VisiblePosition = 3;
            ultraGridColumn16.Width = 103;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16});
            ultraGridBand3.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn17.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn17.Header.VisiblePosition = 0;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn18.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn18.Header.Caption = resources.GetString("resource.Caption72");
            ultraGridColumn18.Header.VisiblePosition = 1;
            ultraGridColumn18.Width = 32;
            ultraGridColumn19.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn19.Header.Caption = resources.GetString("resource.Caption73");
            ultraGridColumn19.Header.VisiblePosition = 2;
            ultraGridColumn19.Width = 96;
            ultraGridColumn20.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn20.Header.Caption = resources.GetString("resource.Caption74");
            ultraGridColumn20.Header.VisiblePosition = 3;
            ultraGridColumn20.Width = 62;
            ultraGridColumn21.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn21.Header.Caption = resources.GetString("resource.Caption75");
            ultraGridColumn21.Header.VisiblePosition = 4;
            ultraGridColumn21.Width = 62;
            ultraGridColumn22.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn22.Header.Caption = resources.GetString("resource.Caption76");
            ultraGridColumn22.Header.VisiblePosition = 5;
            ultraGridColumn22.Width = 62;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22});
            ultraGridBand4.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugAlarmList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugAlarmList.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ugAlarmList.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ugAlarmList.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.ugAlarmList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugAlarmList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance51.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance51.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance51.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance51.FontData, "appearance51.FontData");
            resources.ApplyResources(appearance51, "appearance51");
            appearance51.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.GroupByBox.Appearance = appearance51;
            appearance60.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance60.FontData, "appearance60.FontData");
            resources.ApplyResources(appearance60, "appearance60");
            appearance60.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance60;
            this.ugAlarmList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance61.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance61.BackColor2 = System.Drawing.SystemColors.Control;
            appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance61.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance61.FontData, "appearance61.FontData");
            resources.ApplyResources(appearance61, "appearance61");
            appearance61.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.GroupByBox.PromptAppearance = appearance61;
            this.ugAlarmList.DisplayLayout.MaxColScrollRegions = 1;
            this.ugAlarmList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance62.BackColor = System.Drawing.SystemColors.Window;
            appearance62.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance62.FontData, "appearance62.FontData");
            resources.ApplyResources(appearance62, "appearance62");
            appearance62.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Override.ActiveCellAppearance = appearance62;
            appearance63.BackColor = System.Drawing.SystemColors.Highlight;
            appearance63.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance63.FontData, "appearance63.FontData");
            resources.ApplyResources(appearance63, "appearance63");
            appearance63.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Override.ActiveRowAppearance = appearance63;
            this.ugAlarmList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugAlarmList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance64.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance64.FontData, "appearance64.FontData");
            resources.ApplyResources(appearance64, "appearance64");
            appearance64.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Override.CardAreaAppearance = appearance64;
            appearance65.BorderColor = System.Drawing.Color.Silver;
            appearance65.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance65.FontData, "appearance65.FontData");
            resources.ApplyResources(appearance65, "appearance65");
            appearance65.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Override.CellAppearance = appearance65;
            this.ugAlarmList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugAlarmList.DisplayLayout.Override.CellPadding = 0;
            appearance66.BackColor = System.Drawing.SystemColors.Control;
            appearance66.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance66.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance66.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance66.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance66.FontData, "appearance66.FontData");
            resources.ApplyResources(appearance66, "appearance66");
            appearance66.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Override.GroupByRowAppearance = appearance66;
            resources.ApplyResources(appearance67, "appearance67");
            resources.ApplyResources(appearance67.FontData, "appearance67.FontData");
            appearance67.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Override.HeaderAppearance = appearance67;
            this.ugAlarmList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance68.BackColor = System.Drawing.SystemColors.Window;
            appearance68.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance68.FontData, "appearance68.FontData");
            resources.ApplyResources(appearance68, "appearance68");
            appearance68.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Override.RowAppearance = appearance68;
            this.ugAlarmList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            appearance69.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance69.FontData, "appearance69.FontData");
            resources.ApplyResources(appearance69, "appearance69");
            appearance69.ForceApplyResources = "FontData|";
            this.ugAlarmList.DisplayLayout.Override.TemplateAddRowAppearance = appearance69;
            this.ugAlarmList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugAlarmList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            resources.ApplyResources(this.ugAlarmList, "ugAlarmList");
            this.ugAlarmList.Name = "ugAlarmList";
            this.ugAlarmList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ugAlarmList_MouseClick);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ugEventList);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // ugEventList
            // 
            appearance86.BackColor = System.Drawing.SystemColors.Window;
            appearance86.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance86.FontData, "appearance86.FontData");
            resources.ApplyResources(appearance86, "appearance86");
            appearance86.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.Appearance = appearance86;
            this.ugEventList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn23.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn23.Header.VisiblePosition = 0;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn23.Width = 112;
            ultraGridColumn24.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn24.Header.VisiblePosition = 1;
            ultraGridColumn24.Hidden = true;
            ultraGridColumn24.Width = 110;
            ultraGridColumn25.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn25.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn25.Header.Caption = resources.GetString("resource.Caption77");
            ultraGridColumn25.Header.VisiblePosition = 2;
            ultraGridColumn25.Width = 159;
            ultraGridColumn26.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn26.Header.Caption = resources.GetString("resource.Caption78");
            ultraGridColumn26.Header.VisiblePosition = 3;
            ultraGridColumn26.Width = 193;
            ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26});
            ultraGridBand5.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugEventList.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.ugEventList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugEventList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance87.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance87.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance87.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance87.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance87.FontData, "appearance87.FontData");
            resources.ApplyResources(appearance87, "appearance87");
            appearance87.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.GroupByBox.Appearance = appearance87;
            appearance88.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance88.FontData, "appearance88.FontData");
            resources.ApplyResources(appearance88, "appearance88");
            appearance88.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance88;
            this.ugEventList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance89.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance89.BackColor2 = System.Drawing.SystemColors.Control;
            appearance89.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance89.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance89.FontData, "appearance89.FontData");
            resources.ApplyResources(appearance89, "appearance89");
            appearance89.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.GroupByBox.PromptAppearance = appearance89;
            this.ugEventList.DisplayLayout.MaxColScrollRegions = 1;
            this.ugEventList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance90.BackColor = System.Drawing.SystemColors.Window;
            appearance90.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance90.FontData, "appearance90.FontData");
            resources.ApplyResources(appearance90, "appearance90");
            appearance90.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.Override.ActiveCellAppearance = appearance90;
            appearance91.BackColor = System.Drawing.SystemColors.Highlight;
            appearance91.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance91.FontData, "appearance91.FontData");
            resources.ApplyResources(appearance91, "appearance91");
            appearance91.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.Override.ActiveRowAppearance = appearance91;
            this.ugEventList.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ugEventList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugEventList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance92.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance92.FontData, "appearance92.FontData");
            resources.ApplyResources(appearance92, "appearance92");
            appearance92.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.Override.CardAreaAppearance = appearance92;
            appearance93.BorderColor = System.Drawing.Color.Silver;
            appearance93.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance93.FontData, "appearance93.FontData");
            resources.ApplyResources(appearance93, "appearance93");
            appearance93.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.Override.CellAppearance = appearance93;
            this.ugEventList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugEventList.DisplayLayout.Override.CellPadding = 0;
            this.ugEventList.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance94.BackColor = System.Drawing.SystemColors.Control;
            appearance94.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance94.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance94.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance94.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance94.FontData, "appearance94.FontData");
            resources.ApplyResources(appearance94, "appearance94");
            appearance94.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.Override.GroupByRowAppearance = appearance94;
            this.ugEventList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance95.BackColor = System.Drawing.SystemColors.Window;
            appearance95.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance95.FontData, "appearance95.FontData");
            resources.ApplyResources(appearance95, "appearance95");
            appearance95.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.Override.RowAppearance = appearance95;
            this.ugEventList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            appearance96.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance96.FontData, "appearance96.FontData");
            resources.ApplyResources(appearance96, "appearance96");
            appearance96.ForceApplyResources = "FontData|";
            this.ugEventList.DisplayLayout.Override.TemplateAddRowAppearance = appearance96;
            this.ugEventList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugEventList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            resources.ApplyResources(this.ugEventList, "ugEventList");
            this.ugEventList.Name = "ugEventList";
            this.ugEventList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ugEventList_MouseClick);
            // 
            // utabTopPane
            // 
            this.utabTopPane.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utabTopPane.Controls.Add(this.utpTree);
            this.utabTopPane.Controls.Add(this.utpGARRALIA270);
            this.utabTopPane.Controls.Add(this.utpIXVILIO);
            resources.ApplyResources(this.utabTopPane, "utabTopPane");
            this.utabTopPane.Name = "utabTopPane";
            this.utabTopPane.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.Key = "NTree";
            ultraTab1.TabPage = this.utpTree;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "GARRALIA270";
            ultraTab2.TabPage = this.utpGARRALIA270;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "IXVILIO";
            ultraTab3.TabPage = this.utpIXVILIO;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.utabTopPane.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.utabTopPane.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            this.utabTopPane.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.utabTopPane_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // pBottomPane
            // 
            this.pBottomPane.Controls.Add(this.utBottomPane);
            this.pBottomPane.Controls.Add(this.pDavFilter);
            this.pBottomPane.Controls.Add(this.ueBottomPaneGroup);
            this.pBottomPane.Controls.Add(this.ueAlarmTotal);
            resources.ApplyResources(this.pBottomPane, "pBottomPane");
            this.pBottomPane.Name = "pBottomPane";
            // 
            // utBottomPane
            // 
            this.utBottomPane.Controls.Add(this.ultraTabSharedControlsPage2);
            this.utBottomPane.Controls.Add(this.ultraTabPageControl1);
            this.utBottomPane.Controls.Add(this.ultraTabPageControl2);
            this.utBottomPane.Controls.Add(this.ultraTabPageControl3);
            resources.ApplyResources(this.utBottomPane, "utBottomPane");
            this.utBottomPane.Name = "utBottomPane";
            this.utBottomPane.SharedControlsPage = this.ultraTabSharedControlsPage2;
            ultraTab4.Key = "tpMeasurements";
            ultraTab4.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.Key = "tpAlarms";
            ultraTab5.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.Key = "tpEvents";
            ultraTab6.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            this.utBottomPane.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.utBottomPane.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            this.utBottomPane.KeyDown += new System.Windows.Forms.KeyEventHandler(this.utBottomPane_KeyDown);
            // 
            // ultraTabSharedControlsPage2
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage2, "ultraTabSharedControlsPage2");
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            // 
            // pDavFilter
            // 
            this.pDavFilter.Controls.Add(this.txtDavFilter);
            this.pDavFilter.Controls.Add(this.cmdCloseFilter);
            resources.ApplyResources(this.pDavFilter, "pDavFilter");
            this.pDavFilter.MinimumSize = new System.Drawing.Size(210, 0);
            this.pDavFilter.Name = "pDavFilter";
            // 
            // txtDavFilter
            // 
            resources.ApplyResources(this.txtDavFilter, "txtDavFilter");
            appearance16.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.txtDavFilter.Appearance = appearance16;
            this.txtDavFilter.BackColor = System.Drawing.Color.White;
            this.txtDavFilter.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtDavFilter.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.txtDavFilter.MaxLength = 50;
            this.txtDavFilter.Name = "txtDavFilter";
            this.txtDavFilter.TextChanged += new System.EventHandler(this.txtDavFilter_TextChanged);
            // 
            // cmdCloseFilter
            // 
            appearance38.Image = global::RentaZo.Properties.Resources.cancel_f2;
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|";
            this.cmdCloseFilter.Appearance = appearance38;
            this.cmdCloseFilter.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            resources.ApplyResources(this.cmdCloseFilter, "cmdCloseFilter");
            this.cmdCloseFilter.Name = "cmdCloseFilter";
            this.cmdCloseFilter.Click += new System.EventHandler(this.cmdCloseFilter_Click);
            // 
            // ueBottomPaneGroup
            // 
            this.ueBottomPaneGroup.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            resources.ApplyResources(this.ueBottomPaneGroup, "ueBottomPaneGroup");
            //==========    End Point
        }
    }
}
