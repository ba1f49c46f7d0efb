/*
 * Stores one user's layout state for the main window. This covers which tree nodes are expanded or
 * selected, which measurements are shown or filtered, which tabs are active, which trend and
 * domain graphs are open, and the culture, tree connector style and dock manager version. The
 * object is a plain bag of get/set properties with no logic. Nullable ints stay null until a value
 * is known. Lists start empty and strings start as String.Empty, so readers get no null unless a
 * setter assigns one.
 */
using System;
using System.Collections.Generic;

using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Base_Classes.XML;
using Infragistics.Win.UltraWinTree;
using RentaZo.Basic_Trending;

namespace RentaZo.Base_Classes
{
    public class LayoutConfig
    {
        /// <summary>
        /// Null means no user is attached to this layout.
        /// </summary>
        private int? _UserID = null;

        public int? UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        private string _DatabaseNode = String.Empty;

        public string DatabaseNode
        {
            get { return _DatabaseNode; }
            set { _DatabaseNode = value; }
        }

        /// <summary>
        /// Node keys are kept as strings. Expanded270 and Expanded170 are separate lists from this
        /// one and from each other.
        /// </summary>
        private List<string> _NodeExpanded = new List<string>();

        public List<string> NodeExpanded
        {
            get { return _NodeExpanded; }
            set { _NodeExpanded = value; }
        }

        private List<string> _Expanded270 = new List<string>();

        public List<string> Expanded270
        {
            get { return _Expanded270; }
            set { _Expanded270 = value; }
        }

        private List<string> _Expanded170 = new List<string>();

        public List<string> Expanded170
        {
            get { return _Expanded170; }
            set { _Expanded170 = value; }
        }

        /// <summary>
        /// MeasureExpanded and MeasureSelected are independent string lists. Nothing here requires
        /// a selected entry to also be expanded.
        /// </summary>
        private List<string> _MeasureExpanded = new List<string>();

        public List<string> MeasureExpanded
        {
            get { return _MeasureExpanded; }
            set { _MeasureExpanded = value; }
        }

        private List<string> _MeasureSelected = new List<string>();

        public List<string> MeasureSelected
        {
            get { return _MeasureSelected; }
            set { _MeasureSelected = value; }
        }
        

        /// <summary>
        /// Null means no tree node is selected. The same rule holds for BottomGroupSelectedID.
        /// </summary>
        private int? _SelectedNodeID = null;

        public int? SelectedNodeID
        {
            get { return _SelectedNodeID; }
            set { _SelectedNodeID = value; }
        }

        private int? _BottomGroupSelectedID = null;

        public int? BottomGroupSelectedID
        {
            get { return _BottomGroupSelectedID; }
            set { _BottomGroupSelectedID = value; }
        }

        /// <summary>
        /// An empty string is the default filter text. FilterVisible is a plain int that defaults
        /// to 0.
        /// </summary>
        private string _MeasureFilter = String.Empty;

        public string MeasureFilter
        {
            get { return _MeasureFilter; }
            set { _MeasureFilter = value; }
        }

        private int _FilterVisible;

        public int FilterVisible
        {
            get { return _FilterVisible; }
            set { _FilterVisible = value; }
        }

        private string _MeasureActive = String.Empty;

        public string MeasureActive
        {
            get { return _MeasureActive; }
            set { _MeasureActive = value; }
        }

        /// <summary>
        /// Tab indices default to 0 and are stored without range checks. A saved index can
        /// therefore point past a tab strip that has shrunk since.
        /// </summary>
        private int _TopTabSelectedIndex;

        public int TopTabSelectedIndex
        {
            get { return _TopTabSelectedIndex; }
            set { _TopTabSelectedIndex = value; }
        }

        private int _BottomTabSelectedIndex;

        public int BottomTabSelectedIndex
        {
            get { return _BottomTabSelectedIndex; }
            set { _BottomTabSelectedIndex = value; }
        }

        /// <summary>
        /// Selected270survey and Selected170survey are separate from the Expanded lists. Selection
        /// and expansion are stored independently.
        /// </summary>
        private List<string> _Selected270survey = new List<string>();

        public List<string> Selected270survey
        {
            get { return _Selected270survey; }
            set { _Selected270survey = value; }
        }

        private List<string> _Selected170survey = new List<string>();

        public List<string> Selected170survey
        {
            get { return _Selected170survey; }
            set { _Selected170survey = value; }
        }

        /// <summary>
        /// StatTrendGraphs and StatTrendOverlayGraphs hold StatTrendBusinessLogic objects rather
        /// than keys. The layout therefore keeps the graph objects themselves.
        /// </summary>
        private List<StatTrendBusinessLogic> _StatTrendGraphs = new List<StatTrendBusinessLogic>();

        public List<StatTrendBusinessLogic> StatTrendGraphs
        {
            get { return _StatTrendGraphs; }
            set { _StatTrendGraphs = value; }
        }

        private List<StatTrendBusinessLogic> _StatTrendOverlayGraphs = new List<StatTrendBusinessLogic>();

        public List<StatTrendBusinessLogic> StatTrendOverlayGraphs
        {
            get { return _StatTrendOverlayGraphs; }
            set { _StatTrendOverlayGraphs = value; }
        }

        /// <summary>
        /// Unlike the graph lists, the quick view is a single object that starts as null.
        /// </summary>
        private StatTrendBusinessLogic _StatQuickView = null;
        public StatTrendBusinessLogic StatQuickView
        {
            get { return _StatQuickView; }
            set { _StatQuickView = value; }
        }

        /// <summary>
        /// Time-domain and frequency-domain graphs are each recorded as a list of strings.
        /// DynamicQuickView is a single string that defaults to empty.
        /// </summary>
        private List<string> _TimeDomainGraphs = new List<string>();

        public List<string> TimeDomainGraphs
        {
            get { return _TimeDomainGraphs; }
            set { _TimeDomainGraphs = value; }
        }

        private List<string> _FrqDomainGraphs = new List<string>();

        public List<string> FrqDomainGraphs
        {
            get { return _FrqDomainGraphs; }
            set { _FrqDomainGraphs = value; }
        }

        private string _DynamicQuickView = String.Empty;

        public string DynamicQuickView
        {
            get { return _DynamicQuickView; }
            set { _DynamicQuickView = value; }
        }

        /// <summary>
        /// Null means no culture has been chosen for this layout.
        /// </summary>
        private int? _CultureID = null;
        public int? CultureID
        {
            get { return _CultureID; }
            set { _CultureID = value; }
        }

        /// <summary>
        /// Uses the NodeConnectorStyle enum from the Infragistics tree control. As an auto-property
        /// it starts at the enum's default value.
        /// </summary>
        public NodeConnectorStyle ConnectorStyle { get; set; }

        /// <summary>
        /// Null means no dock manager version has been recorded.
        /// </summary>
        private int? _DockManagerVersion = null;
        public int? DockManagerVersion
        {
            get { return _DockManagerVersion; }
            set { _DockManagerVersion = value; }
        }
    }
}
