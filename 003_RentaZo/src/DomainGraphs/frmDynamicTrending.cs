/*
 * Holds the state and controls of a Windows Forms window built around a ZedGraph chart, with a
 * toolbar of buttons and text boxes for markers, delta and periodic cursors, plus sound-playback,
 * save and print dialogs. The fields fall into two groups: per-window state (the graph pane, a
 * wave file, a sound player, cursor objects and mode flags) and the controls that make up the
 * window. Disposal releases the component container before handing off to the base Form.
 */
namespace RentaZo.DomainGraphs
{
    using Measurement;
    using System.ComponentModel;
    using System.IO;
    using System.Media;
    using System.Windows.Forms;
    using ZedGraph;

    public partial class frmDynamicTrending : Form
    {
        #region Declarations

        /// <summary>
        /// Defaults to TimeDomain, the member with value 0.
        /// </summary>
        private DynamicMode _CurrentMode;
        /// <summary>
        /// Defaults to None, the member with value 0.
        /// </summary>
        private SpecialFFTFunction _SpecialFFTFunction;
        private int skipValue;
        /// <summary>
        /// GraphPane is ZedGraph's drawing area inside the chart control; it stays null until
        /// assigned.
        /// </summary>
        private ZedGraph.GraphPane myPane;
        private WaveFile _WaveFile;
        private SoundPlayer sp;
        /// <summary>
        /// The explicit false, 0 and null initializers in this section match the CLR defaults, so
        /// removing them would not change the starting state.
        /// </summary>
        private bool _MouseDrag = false;
        /// <summary>
        /// Each of the two markers pairs a ZedGraph TextObj (label) with an ArrowObj (line); a
        /// Showed flag and an IsAdd flag go with them.
        /// </summary>
        private bool _MarkerOneShowed = false;
        private bool _MarkerTwoShowed = false;
        private bool _IsAddMarker = false;
        private TextObj _MarkerOneText;
        private ArrowObj _MarkerOneLine;
        private TextObj _MarkerTwoText;
        private ArrowObj _MarkerTwoLine;
        /// <summary>
        /// The delta cursor uses two label and line pairs, like the markers, plus _DeltaGrap, a
        /// double that starts at 0.
        /// </summary>
        private bool _DeltaShowed = false;
        private bool _IsAddDelta = false;
        private TextObj _DeltaOneText;
        private ArrowObj _DeltaOneLine;
        private TextObj _DeltaTwoText;
        private ArrowObj _DeltaTwoLine;
        private double _DeltaGrap;
        /// <summary>
        /// The periodic cursor has six label and line pairs, with its own Showed and IsAdd flags.
        /// </summary>
        private bool _PeriodicShowed = false;
        private bool _IsAddPeriodic = false;
        private bool _IsAddComment = false;
        /// <summary>
        /// Both comment counters start at 0.
        /// </summary>
        private int _CommentCnt = 0;
        private int _CMovingIndex = 0;
        private TextObj _POneText = null;
        private ArrowObj _POneLine = null;
        private TextObj _PTwoText = null;
        private ArrowObj _PTwoLine = null;
        private TextObj _PThreeText = null;
        private ArrowObj _PThreeLine = null;
        private TextObj _PFourText = null;
        private ArrowObj _PFourLine = null;
        private TextObj _PFiveText = null;
        private ArrowObj _PFiveLine = null;
        private TextObj _PSixText = null;
        private ArrowObj _PSixLine = null;
        /// <summary>
        /// Both periodic doubles start at 0 until assigned.
        /// </summary>
        private double _PeriodOneLeft;
        private double _PeriodGap;
        /// <summary>
        /// Both FFT flags start false.
        /// </summary>
        private bool _IsfftUnitkHz = false;
        private bool _IsOriginalfft = false;
        /// <summary>
        /// Stream field that stays null until assigned.
        /// </summary>
        private Stream processedStream;

        #endregion

        #region Methods

        /// <summary>
        /// Container that owns any components registered with it; it is the only object the Dispose
        /// override releases directly.
        /// </summary>
        private IContainer components;
        private ToolStrip toolStripBtn;
        private ToolStripButton tbTDPlayWave;
        private ToolStripButton tpWaveStop;
        private ToolStripButton tbTDExportWave;
        private ToolStripButton tsFreqDomainFromTimeDomain;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsAddMarker;
        private ToolStripButton tsDeltaCursor;
        private ToolStripButton tsPeriodicCursor;
        private ToolStripButton tsYAxisValues;
        private SaveFileDialog saveFileDialog1;
        private ToolStripButton tsShowTimeDomain;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem removeMarkerOneToolStripMenuItem;
        private ToolStripMenuItem removeMarkerTwoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem removeDeltaCursorToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem removePeriodicCursorToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripButton tsPointComment;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripButton tsSaveCursors;
        private Panel pGraph;
        private ZedGraphControl zedGraphControl;
        private ToolStrip tsTimeDomain;
        private ToolStripLabel lblMTimeOne;
        private ToolStripTextBox txtMOneTime;
        private ToolStripLabel lblM1XUnit;
        private ToolStripTextBox txtMOneValue;
        private ToolStripLabel lblM1YUnit;
        private ToolStripLabel lblMTimeTwo;
        private ToolStripTextBox txtMTwoTime;
        private ToolStripLabel lblM2XUnit;
        private ToolStripTextBox txtMTwoValue;
        private ToolStripLabel lblM2YUnit;
        private ToolStrip toolStrip2;
        private ToolStripLabel lblPOne;
        private ToolStripTextBox txtPOne;
        private ToolStripTextBox txtPOneVal;
        private ToolStripLabel lblPTwo;
        private ToolStripTextBox txtPTwo;
        private ToolStripTextBox txtPTwoVal;
        private ToolStripLabel lblPThree;
        private ToolStripTextBox txtPThree;
        private ToolStripTextBox txtPThreeVal;
        private ToolStripLabel lblPFour;
        private ToolStripTextBox txtPFour;
        private ToolStripTextBox txtPFourVal;
        private ToolStripLabel lblPFive;
        private ToolStripTextBox txtPFive;
        private ToolStripTextBox txtPFiveVal;
        private ToolStripLabel lblPSix;
        private ToolStripTextBox txtPSix;
        private ToolStripTextBox txtPSixVal;
        private ToolStripLabel lblPSec;
        private ToolStripLabel lblPDt;
        private ToolStripTextBox txtPDt;
        private ToolStrip toolStrip1;
        private ToolStripLabel lblDeltaTimeOne;
        private ToolStripTextBox txtDeltaTimeOne;
        private ToolStripLabel lblD1timeUnit;
        private ToolStripTextBox txtDeltaValueOne;
        private ToolStripLabel lblD1valueUnit;
        private ToolStripLabel lblDeltaTimeTwo;
        private ToolStripTextBox txtDeltaTimeTwo;
        private ToolStripLabel lblD2timeUnit;
        private ToolStripTextBox txtDeltaValueTwo;
        private ToolStripLabel lblD2valueUnit;
        private ToolStripLabel lblDeltaGap;
        private ToolStripTextBox txtDeltaGap;
        private ToolStripLabel lblDeltaOneUnit;
        private ToolStripLabel lbldelta2;
        private ToolStripTextBox txtdelta2;
        private ToolStripLabel lblFrequencyUnit;
        /// <summary>
        /// The print preview, print and page setup dialogs sit beside a PrintDocument, which is the
        /// standard WinForms printing trio.
        /// </summary>
        private PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printGraph;
        private PrintDialog printDialog1;
        private PageSetupDialog pageSetupDialog1;
        /// <summary>
        /// Toolbar button declared apart from the other toolbar buttons.
        /// </summary>
        private ToolStripButton tsVibrationVelocityFromTimeDomain;

        /// <summary>
        /// Standard Form dispose pattern: disposing is true when called through Dispose() and false
        /// from the finalizer, and managed objects are touched only in the first case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose component container was never created, so
            // disposal does not throw in that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the Form's own handle and child controls are released whether
            // or not the container existed.
            base.Dispose(disposing);
        }
        #endregion
    }
}
