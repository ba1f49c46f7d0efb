/*
 * Declares the main window's part of the partial MainForm class: the menu strip and context menus,
 * the Infragistics docking, tabbed MDI, tab, tree, grid, explorer bar and status bar controls, and
 * the private state the form keeps. That state covers copy/paste of tree branches, drag and
 * navigation flags, a background update-check thread with its two events, and license popup data.
 * Dispose releases the shared components container before handing over to the base Form.
 * SetBandsLayout constructs seven UltraGridBand objects keyed BasicCat1, ExtCat, BasicCat2,
 * BasicCat3, AlDet, AlDetG and AlDetR.
 */
using System.Net.Sockets;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using Infragistics.Win;
using Flac2Wav;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTree;
using ZedGraph;
using System.Data.Common;
using Microsoft.Win32;
using System.Threading;
using RentaZo.Properties;

namespace RentaZo
{
	public partial class MainForm : System.Windows.Forms.Form
	{

		#region Declaration

		/// <summary>
		/// Container for non-visual components such as the tool tip and desktop alert managers;
		/// Dispose checks it for null, since it is only created when such components exist.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Top menu bar. Declaring a ToolStripMenuItem field does not place it anywhere; an item
		/// appears only once it is added to the Items or DropDownItems collection of a strip or
		/// parent item.
		/// </summary>
		private System.Windows.Forms.MenuStrip mnuMain;

		// -- Menu items

		private System.Windows.Forms.ToolStripMenuItem mnuSystem;

		/// <summary>
		/// Separators only draw a dividing line between groups of menu items and raise no click
		/// events.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.ToolStripMenuItem mnuTreeNodes;
		private System.Windows.Forms.ToolStripMenuItem mnuTNCreateNew;
		private System.Windows.Forms.ToolStripMenuItem mnuTNEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuTNDelete;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mnuTNCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuTNCut;
		private System.Windows.Forms.ToolStripMenuItem mnuTNPaste;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

		/// <summary>
		/// Context menus show only once they are assigned to a control's ContextMenuStrip property
		/// or opened explicitly with Show.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip cntTreeView;
		private System.Windows.Forms.ToolStripMenuItem cntAddNew;
		private System.Windows.Forms.ToolStripMenuItem cntEdit;
		private System.Windows.Forms.ToolStripMenuItem cntDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem cntCut;
		private System.Windows.Forms.ToolStripMenuItem cntCopy;
		private System.Windows.Forms.ToolStripMenuItem cntPaste;
		private System.Windows.Forms.ToolStripMenuItem mnuList;
		private System.Windows.Forms.ToolStripMenuItem mnuLCreateNew;
		private System.Windows.Forms.ToolStripMenuItem mnuLEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuLItems;
		private System.Windows.Forms.ToolStripMenuItem mnuLICut;
		private System.Windows.Forms.ToolStripMenuItem mnuLICopy;
		private System.Windows.Forms.ToolStripMenuItem mnuLIPaste;
		private System.Windows.Forms.ToolStripMenuItem mnuLIDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem cntAddtoList;
		/// <summary>
		/// Second context menu, with its own cut, copy, paste and delete items kept apart from the
		/// ones in the tree menu above.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip cntListView;
		private System.Windows.Forms.ToolStripMenuItem cntListCut;
		private System.Windows.Forms.ToolStripMenuItem cntListCopy;
		private System.Windows.Forms.ToolStripMenuItem cntListPaste;
		private System.Windows.Forms.ToolStripMenuItem cntListDelete;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;

		private System.Windows.Forms.ToolStripMenuItem mnuLDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem mnuCreateNew;
		private System.Windows.Forms.ToolStripMenuItem mnuOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;

		//database setup DbUI menu items

		private System.Windows.Forms.ToolStripMenuItem mnuDatabase;
		private System.Windows.Forms.ToolStripMenuItem mnuDbNew;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem mnuSysExit;
		private System.Windows.Forms.ToolStripMenuItem mnuTreeNode;
		private System.Windows.Forms.ToolStripMenuItem mnuTvCreateNode;
		private System.Windows.Forms.ToolStripMenuItem mnuTvEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem mnuTvCut;
		private System.Windows.Forms.ToolStripMenuItem mnuTvCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuTvPaste;

		private System.Windows.Forms.ToolStripMenuItem mnuTvDelete;
		private System.Windows.Forms.ToolStripMenuItem mnuListItem;
		private System.Windows.Forms.ToolStripMenuItem mnuListCreateList;
		private System.Windows.Forms.ToolStripMenuItem mnuListEdit;

		private System.Windows.Forms.ToolStripMenuItem mnuListDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem listItemsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuListItemCut;
		private System.Windows.Forms.ToolStripMenuItem mnuListItemCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuListItemPaste;
		private System.Windows.Forms.ToolStripMenuItem mnuListItemDelete;
		private System.Windows.Forms.ToolStripMenuItem mnuUtilities;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem mnuAbout;
		private System.Windows.Forms.ToolStripMenuItem cntNewTreeNode;

		private System.Windows.Forms.ToolStripMenuItem cntNewMesCat;
		private System.Windows.Forms.ToolStripMenuItem cntNewMes;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem mnuTvAddToList;

		private System.Windows.Forms.ToolStripMenuItem mnuTvNewNode;
		private System.Windows.Forms.ToolStripMenuItem mnuTvNewMesCat;
		private System.Windows.Forms.ToolStripMenuItem mnuTvNewMes;

		//custom context for measures - 
		private System.Windows.Forms.ContextMenuStrip cntMeasure;
		/// <summary>
		/// Items of the cntMeasure context menu declared just above.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem cntMeasureEdit;
		private System.Windows.Forms.ToolStripMenuItem cntMeasureDelete;

		private System.Windows.Forms.ToolStripMenuItem mnuUlSystemImages;

		private ToolStripMenuItem mnuULNodeIcons;
		private ToolStripMenuItem mnuULNavigationImages;
		private ToolStripMenuItem cntSetAlarm;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripMenuItem mnuTvSetAlarm;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripMenuItem mnuUlAlarmsMain;
		private ToolStripMenuItem mnuUlAlarms;
		private ToolStripMenuItem alarmLevelsToolStripMenuItem;
		private ToolStripMenuItem mnuUlEditAlarms;
		private ToolStripMenuItem databseToolStripMenuItem;
		private ToolStripMenuItem backUpToolStripMenuItem;
		private ToolStripMenuItem restoreDatabaseToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripMenuItem toolStripMenuItem14;
		private ToolStripMenuItem toolStripMenuItem15;
		private ToolStripMenuItem toolStripMenuItem16;
		private ToolStripMenuItem toolStripMenuItem17;
		private ToolStripSeparator toolStripSeparator12;
		private ToolStripMenuItem toDoToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem23;
		private ToolStripMenuItem basicTrendingGraphToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem24;
		private ToolStripMenuItem eventToolStripMenuItem;
		private ToolStripMenuItem basicTrendingGraphToolStripMenuItem1;
		/// <summary>
		/// Public so code outside the form can reach the docking manager; it owns the
		/// DockableWindow and WindowDockingArea panes declared below.
		/// </summary>
		public UltraDockManager udmDocManager;

		private WindowDockingArea windowDockingArea6;
		private DockableWindow dockableWindow1;
		/// <summary>
		/// Auto-hide host and one unpinned tab area per form edge: top, bottom, left and right. An
		/// unpinned pane collapses into the tab area of the edge it was docked to.
		/// </summary>
		public AutoHideControl _MainFormAutoHideControl;
		public UnpinnedTabArea _MainFormUnpinnedTabAreaTop;
		public UnpinnedTabArea _MainFormUnpinnedTabAreaBottom;
		public UnpinnedTabArea _MainFormUnpinnedTabAreaLeft;
		public UnpinnedTabArea _MainFormUnpinnedTabAreaRight;
		private ToolStripSeparator toolStripMenuItem26;
		private ToolStripMenuItem mnuDatabaseSettings;
		private ToolStripMenuItem measurementDetailsToolStripMenuItem;
		private ContextMenuStrip cntEvents;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem deleteToolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripMenuItem toolStripMenuItemPasteAbove;
		private ToolStripMenuItem toolStripMenuItemPasteBelow;
		private ToolStripSeparator toolStripSeparator15;
		private ToolStripMenuItem toolStripMenuItem28;
		private ToolStripMenuItem topPaneToolStripMenuItem;
		private ToolStripMenuItem bottomPaneToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator16;
		private ToolStripMenuItem mnuExpandAll;
		private ToolStripMenuItem mnuCollapseAll;
		private ToolStripMenuItem cntAddToGARRALIA270;
		private ToolStripSeparator toolStripMenuItem31;
		private ToolStripMenuItem operatorsToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem34;
		private ToolStripMenuItem markAsReferenceValueToolStripMenuItem;
		private ToolStripMenuItem unMarkAsReferenceValueToolStripMenuItem;
		private ContextMenuStrip cntMesAlarms;
		private ToolStripSeparator toolStripSeparator17;
		private ToolStripMenuItem dettachAlarmToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator18;
		private ToolStripSeparator toolStripMenuItem35;
		private ToolStripMenuItem toolStripMenuItem36;
		private ToolStripMenuItem loginUsersToolStripMenuItem;
		private ToolStripMenuItem mnuToGARRALIA270;
		/// <summary>
		/// Status bar along the bottom of the form.
		/// </summary>
		private UltraStatusBar usStateBar;
		private ToolStripMenuItem graphsToolStripMenuItem;
		private ToolStripMenuItem timeDomainToolStripMenuItem;
		/// <summary>
		/// Shows MDI child forms as tabs instead of free floating windows.
		/// </summary>
		private UltraTabbedMdiManager utmMidiManager;
		private ToolStripMenuItem frequencyDomainToolStripMenuItem;
		private ToolStripMenuItem newListGARRALIA270ToolStripMenuItem;

		private ToolStripSeparator toolStripMenuItem30;
		private ToolStripMenuItem cntAddToIXVILIO;
		private ToolStripMenuItem newListGARRALIA170ToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem38;
		private ToolStripMenuItem mnuToIXVILIO;
		private ToolStripMenuItem newListToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator20;
		private ToolStripMenuItem newListToolStripMenuItem1;
		private ToolStripSeparator toolStripMenuItem37;
		private ToolStripMenuItem nodeListToolStripMenuItem;
		private ToolStripMenuItem alarmsToolStripMenuItem;
		private ToolStripMenuItem surveysToolStripMenuItem;
		private ToolStripMenuItem missedMeasurementsToolStripMenuItem;
		private DockableWindow dockableWindow6;
		/// <summary>
		/// The three UltraGrid fields (measurements, alarms, events) each hold their own rows and
		/// layout, so a band defined on one does not affect the others.
		/// </summary>
		private UltraGrid ugMeasurementList;
		private ToolStripMenuItem treeStructureToolStripMenuItem;
		private ToolStripMenuItem treeStructureToolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator21;
		/// <summary>
		/// Internal rather than private, so other classes in the same assembly can read these trees
		/// directly.
		/// </summary>
		internal UltraTree utGARRALIA270;
		internal UltraTree utIXVILIO;
		private ToolStripMenuItem databaseToolStripMenuItem;
		private ToolStripMenuItem databaseToolStripMenuItem1;
		private ToolStripMenuItem toolStripMenuItem29;
		private ToolStripSeparator toolStripSeparator22;
		private ToolStripMenuItem toolStripMenuItem39;
		private ToolStripSeparator toolStripSeparator23;
		private ToolStripMenuItem importDataManagerDataToolStripMenuItem;
	    private ToolStripMenuItem tsmDetachAllAlarms;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStrip tsIXVILIO;
		private ToolStripButton tsbViewMode;
		private ToolStripSeparator toolStripSeparator19;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripMenuItem toolStripMenuItemGARRALIA270;
		private ToolStripMenuItem uploadFromPCToGARRALIA270ToolStripMenuItem;
		private ToolStripMenuItem uploadFromPCToGARRALIA170ToolStripMenuItem;
		private ToolStripMenuItem downloadFromGARRALIA170ToPCToolStripMenuItem;
		private ToolStripMenuItem downloadFromGARRALIA270ToPCToolStripMenuItem;
		private ToolStripMenuItem garraLia270SurveysToolStripMenuItem;
		private ToolStripMenuItem garraLia170SurveysToolStripMenuItem;
		/// <summary>
		/// In an UltraTabControl the shared controls page holds controls shown on every tab, while
		/// each UltraTabPageControl holds the controls of one tab only.
		/// </summary>
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private ToolStripSeparator toolStripMenuItem12;
		private ToolStripMenuItem garraLia170Uploads;
		/// <summary>
		/// The third tree, private-to-assembly like the two above.
		/// </summary>
		internal UltraTree utMainTree;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem cntListEdit;
		/// <summary>
		/// Top pane tab control; its three pages hold utMainTree and the two other trees.
		/// </summary>
		private UltraTabControl utabTopPane;
		private UltraTabPageControl utpTree;
		private UltraTabPageControl utpGARRALIA270;
		private UltraTabPageControl utpIXVILIO;
		private ToolStripMenuItem eventsToolStripMenuItem;
		private WindowDockingArea windowDockingArea10;
		/// <summary>
		/// Panel hosting the bottom tab control and its grids.
		/// </summary>
		private Panel pBottomPane;
		private UltraTabControl utBottomPane;
		private UltraGrid ugAlarmList;
		private ToolStripMenuItem updateFirmwareToolStripMenuItem;
		private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuIntellSensors;
		private ToolStripMenuItem tsmLanguage;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem mnuGenerateDemoData;
	    private ToolStripSeparator toolStripSeparator13;
		private ToolStripMenuItem mnuLicenceSetup;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripMenuItem18;
		private ContextMenuStrip cntNavigationPanel;
		private ToolStripMenuItem loadAllPointToolStripMenuItem;
		private ToolStripMenuItem allToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem13;
		private ToolStripMenuItem moveHereToolStripMenuItem;
		private ContextMenuStrip cntNavPoint;
		private ToolStripMenuItem moveToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem19;
		private ToolStripMenuItem deleteToolStripMenuItem2;
		private ToolStripSeparator toolStripMenuItem20;
		private ToolStripMenuItem selectParentToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItemExportWavefiles;
		private ToolStripMenuItem toolStripMenuItem21;
		private ToolStripMenuItem toolStripMenuItem22;
		private ToolStripMenuItem toolStripMenuItem25;
		private ToolStripMenuItem toolStripMenuItem27;
		private ToolStripSeparator toolStripMenuItem11;
		private ToolStripMenuItem deleteToolStripMenuItem;
		/// <summary>
		/// Nested panels of the navigation area: a master panel holding the go-to-parent, full path
		/// and navigation panels.
		/// </summary>
		private Panel pNavMaster;
		private Panel pGotoParent;
		private Panel pFullPath;
		private Panel pNavigation;
		private WindowDockingArea windowDockingArea1;
		private DockableWindow dockableWindow2;
		private ToolStripSeparator toolStripMenuItem32;
		private ToolStripMenuItem refreshToolStripMenuItem;
		private ToolStripMenuItem rightPaneToolStripMenuItem;
		private WindowDockingArea windowDockingArea9;
		private UltraPictureBox ultraPictureBox1;
		private UltraGrid ugEventList;
		private ToolStripMenuItem cntCopyAll;
		private ToolStripSeparator toolStripSeparator24;
		/// <summary>
		/// Filter bar with a text box for the filter text and a button to close it.
		/// </summary>
		private Panel pDavFilter;
		private UltraButton cmdCloseFilter;
		private UltraExplorerBar ueBottomPaneGroup;
		private UltraTextEditor txtDavFilter;
		private UltraExplorerBar ueAlarmTotal;
		private UltraToolTipManager ultraToolTipManager1;
		/// <summary>
		/// Desktop alert manager, part of the components container and released with it.
		/// </summary>
		private UltraDesktopAlert ultraDesktopAlert1;
		/// <summary>
		/// Public field, so any holder of the form can read or replace the reference.
		/// </summary>
		public DelegatePopupNew m_DelegatePopup;
		/// <summary>
		/// Field defaults to false until set.
		/// </summary>
		private bool IsQuickView;
		/// <summary>
		/// A second shared controls page and its three tab pages belong to a tab control separate
		/// from utabTopPane.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		/// <summary>
		/// References to the two trending forms; both stay null until an instance is assigned, so
		/// code using them has to check for null or create them first.
		/// </summary>
		private DomainGraphs.frmDynamicTrending frmTime;
		private Basic_Trending.frmStaticTrending frmBasic;

		//when we have surveys from alerts a trend needs to read data from the correct database
		private UltraTree _ActiveSurveyList;

		//Used when copying / pasting tree nodes
		private UltraTreeNode treeBranchToPaste;
		/// <summary>
		/// A bool field starts as false, so a paste without an earlier copy acts as if only tree
		/// data was copied.
		/// </summary>
		private bool copyWithData; //false when just copied tree data

		//For nav
		private bool _AltPressed;
		/// <summary>
		/// Drag and expand flags for the navigation area; all start false, so no drag is in
		/// progress when the form opens.
		/// </summary>
		private bool _MeasurementDrag;
		private bool _TreeNodeDrag;
		private bool _DragCategories;
		private bool _MeasureAutoExpand;

		/// <summary>
		/// Navigator instance used by the navigation panels; null until assigned.
		/// </summary>
		private RentaZo.Navigation.Navigator _Navigator;

		/// <summary>
		/// Background thread for the startup update check; holding the reference lets the form wait
		/// on or check the thread later.
		/// </summary>
		private Thread m_StartupCheckUpdatesThread;
		/// <summary>
		/// Stop request and stopped confirmation for the update-check thread. Being readonly, they
		/// can be set only in a MainForm constructor, so the event objects are never swapped, only
		/// signalled or reset. A ManualResetEvent stays signalled until Reset is called, so a
		/// waiter that arrives late still sees the signal.
		/// </summary>
		private readonly ManualResetEvent stopThread_StartupCheckUpdates;
		private readonly ManualResetEvent thread_StartupCheckUpdates_Stopped;

		#region License Part

		/// <summary>
		/// PopupTypes is a type nested inside MainForm and records which kind of popup is pending.
		/// </summary>
		private MainForm.PopupTypes m_popupType;
		/// <summary>
		/// License re-check object; null until assigned.
		/// </summary>
		private Base_Classes.License.LicenseLogicReCheck lcheck;

		#endregion
		#endregion

		/// <summary>
		/// Standard dispose pattern: disposing is true when called through Dispose or Close, and
		/// false when called from the finalizer, where other managed objects may already be gone
		/// and must not be touched.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the explicit dispose path releases the components container; the finalizer path
			// skips it.
			if (disposing)
			{
				// components is null when the form has no non-visual components, so calling
				// Dispose on it unchecked would throw.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Always runs, on both paths, so the base Form releases its window handle and child
			// controls even when components is null.
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code

		/// <summary>
		/// Field defaults to false until set.
		/// </summary>
		private bool isActionCol;

		/// <summary>
		/// Creates the category and alarm detail bands of the alarm list.
		/// </summary>
		protected void SetBandsLayout()
		{

			// Each band is built with a string key and the integer argument 0. The first four keys
			// name category bands.
			var basicCat1Band = new UltraGridBand("BasicCat1", 0);

			var extCatBand = new UltraGridBand("ExtCat", 0);

			var basicCat2Band = new UltraGridBand("BasicCat2", 0);

			var basicCat3Band = new UltraGridBand("BasicCat3", 0);

			// The last three keys share the AlDet prefix, two of them with a single letter
			// appended.
			var alDetsBand = new UltraGridBand("AlDet", 0);
			var alDetsGBand = new UltraGridBand("AlDetG", 0);
			var alDetsRBand = new UltraGridBand("AlDetR", 0);
		}


		#endregion
	}

}
