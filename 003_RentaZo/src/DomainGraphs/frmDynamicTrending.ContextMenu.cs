/*
 * Builds the right-click menu of the ZedGraph trending chart and carries out its commands: copy,
 * save as image, page setup, print preview, print and, in frequency mode, zoom out and undo all
 * zoom. Every image command goes through GetGraphImage, which draws the graph panel under a white
 * header holding the wrapped window title and the measurement date. The zoom commands read
 * _ZoomTitleStack, keyed by ZoomStack depth, to decide whether the plotted list must be restored
 * from originallist and the x-axis unit reset. RefreshGraph re-reads the wave file through
 * VerifyWaveFile and either redraws or closes the form. The two constructors record the mode, wave
 * file and points before InitializeComponent, then hook the menu builder.
 */
namespace RentaZo.DomainGraphs
{
    #region Using directives

    using System;
    using System.Text;
    using System.Resources;
    using System.Reflection;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;

    using ZedGraph;

    using RentaZo.Login;
    using RentaZo.Base_Classes;
    using RentaZo.Measurement;
    using RentaZo.SystemConfig;
    #endregion

    public partial class frmDynamicTrending
    {
        #region Constants and Fields
        /// <summary>
        /// Localised menu captions and error titles are looked up here by key with the current UI
        /// culture.
        /// </summary>
        private readonly ResourceManager _ResManager = new ResourceManager("RentaZo.DomainGraphs.DomainStrings", Assembly.GetExecutingAssembly());
        
        private DisplayMode _DisplayMode = DisplayMode.Graph;
        private DragObject _dragObject = DragObject.None;
        /// <summary>
        /// Points currently plotted; the zoom handlers clear it and refill it from a copy of
        /// originallist to undo a unit change.
        /// </summary>
        private PointPairList list = new PointPairList();
        private PointPairList originallist = new PointPairList();
        /// <summary>
        /// Only the second constructor fills this, with the caller's selected points, and clears
        /// fullfft.
        /// </summary>
        private PointPairList fftselected = new PointPairList(); //the select point for single fft
        private bool fullfft = true; //true will draw all fft points on graph initially, can be used to draw all ff+selected point if waveform open in frequency domain
        /// <summary>
        /// Number of time-domain points, 10000 unless the TDNumberOfPoints default setting supplies
        /// another value.
        /// </summary>
        private int _tdpoints = 10000;
        private string _xTitle = "xTitle";
        private string _yTitle = "yTitle";
        private string _MarkerOneComment = string.Empty;
        private string _MarkerTwoComment = string.Empty;
        private Hashtable _CommentLines = new Hashtable();
        private Hashtable _CommentDots = new Hashtable();
        private Hashtable _CommentTexts = new Hashtable();
        private int _PMovingIndex = 1;
        private string _OriginalfftUnit = string.Empty;
        /// <summary>
        /// Maps a ZoomStack depth (an int key) to the x-axis title in use at that depth; the zoom
        /// handlers read the entries at Count and Count - 1.
        /// </summary>
        private Hashtable _ZoomTitleStack = new Hashtable();
        /// <summary>
        /// DateTime.MinValue marks that the measurement date has not been fetched yet;
        /// GetGraphImage fetches it once and keeps it.
        /// </summary>
        private DateTime measureDateTime = DateTime.MinValue;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Opens the graph in the given mode with the full FFT drawn.
        /// </summary>
        public frmDynamicTrending(DynamicMode GraphMode, WaveFile CurrentWaveFile, DisplayMode DisplayMode, SpecialFFTFunction specialFFTFunction)
        {
            _CurrentMode = GraphMode;
            _SpecialFFTFunction = specialFFTFunction;
            _WaveFile = CurrentWaveFile;
            _DisplayMode = DisplayMode;
            fullfft = true; //draw all FFT
            // The toolstrips and zedGraphControl are touched only after InitializeComponent has
            // run.
            this.InitializeComponent();
            tsTimeDomain.Visible = false; //Marker toolstrip control is no longer have function (Marker One & Marker Two)
            toolStrip1.Visible = false;
            toolStrip2.Visible = false;

            SysConfigBusinessLogic sysconfig = new SysConfigBusinessLogic();
            // The setting comes back as a string; an empty string keeps the 10000 default, and any
            // other value must parse as an integer or Convert.ToInt32 throws and construction
            // fails.
            string tdpointstring = sysconfig.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints);
            if (tdpointstring != string.Empty)
            {
                _tdpoints = Convert.ToInt32(tdpointstring);
            }
            // From here on ZedGraph calls MyContextMenuBuilder every time it builds the
            // right-click menu, so the edits below are redone on each right-click.
            zedGraphControl.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(this.MyContextMenuBuilder);
        }        

        /// <summary>
        /// Always opens in frequency-domain mode and plots only the points passed in, so fullfft
        /// ends up false.
        /// </summary>
        public frmDynamicTrending(WaveFile CurrentWaveFile, DisplayMode DisplayMode, PointPairList Points, SpecialFFTFunction specialFFTFunction)
        {
            _CurrentMode = DynamicMode.FrequencyDomain;
            _SpecialFFTFunction = specialFFTFunction;
            _WaveFile = CurrentWaveFile;
            _DisplayMode = DisplayMode;
            this.fftselected = Points;
            fullfft = false; //this will not draw all fft 

            this.InitializeComponent();
            tsTimeDomain.Visible = false; //Marker toolstrip control is no longer have function (Marker One & Marker Two)
            toolStrip1.Visible = false;
            toolStrip2.Visible = false;

            SysConfigBusinessLogic sysconfig = new SysConfigBusinessLogic();
            string tdpointstring = sysconfig.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints);
            if (tdpointstring != string.Empty)
            {
                _tdpoints = Convert.ToInt32(tdpointstring);
            }
            zedGraphControl.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(this.MyContextMenuBuilder);
        }
        /// <summary>
        /// Lets callers tell a full-FFT window (first constructor) from a selected-points window
        /// (second constructor).
        /// </summary>
        public bool IsFullFTTGraph
        {
            get
            {
                return fullfft;
            }
        }
        //***************Right Mouse click to add/change element on right click event

        private void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripSeparator tss = new ToolStripSeparator();
            ToolStripMenuItem mCopyToClipboard = new ToolStripMenuItem();
            
            // Four RemoveAt(0) calls drop the first four entries of ZedGraph's default menu; the
            // custom items below are inserted at indices 0 to 6 in their place.
            menuStrip.Items.RemoveAt(0);
            menuStrip.Items.RemoveAt(0);
            menuStrip.Items.RemoveAt(0);
            menuStrip.Items.RemoveAt(0);
           
            // Add the default "Copy" menu item

            mCopyToClipboard = new ToolStripMenuItem(_ResManager.GetString("String3", BLShared.CurrentUICulture));
            mCopyToClipboard.Click += new EventHandler(this.CopyToClipboard_Click);
            menuStrip.Items.Insert(0, mCopyToClipboard);

            mCopyToClipboard = new ToolStripMenuItem(_ResManager.GetString("String4", BLShared.CurrentUICulture));
            mCopyToClipboard.Click += new EventHandler(this.SaveImageAs_Click);
            menuStrip.Items.Insert(1, mCopyToClipboard);

            mCopyToClipboard = new ToolStripMenuItem(_ResManager.GetString("String5", BLShared.CurrentUICulture));
            mCopyToClipboard.Click += new EventHandler(this.PageSetup_Click);
            menuStrip.Items.Insert(2, mCopyToClipboard);

            tss = new ToolStripSeparator();
            menuStrip.Items.Insert(3, tss);

            mCopyToClipboard = new ToolStripMenuItem(_ResManager.GetString("String6", BLShared.CurrentUICulture));
            mCopyToClipboard.Click += new EventHandler(this.PrintPreview_Click);
            menuStrip.Items.Insert(4, mCopyToClipboard);

            mCopyToClipboard = new ToolStripMenuItem(_ResManager.GetString("String7", BLShared.CurrentUICulture));
            mCopyToClipboard.Click += new EventHandler(this.Print_Click);
            menuStrip.Items.Insert(5, mCopyToClipboard);

            tss = new ToolStripSeparator();
            menuStrip.Items.Insert(6, tss);

            // After seven items are inserted, ZedGraph's remaining default entries start at index
            // 7, so index 10 is counted against the rebuilt menu, not the original one.
            menuStrip.Items.RemoveAt(10);//remove Unzoom but stay zoom all

            //Default Zoom in Zoom Out Unzoom Menu Item Management
            if (_CurrentMode == DynamicMode.FrequencyDomain)
            {
                // Removing index 9 before index 8 keeps index 8 pointing at the same item; the
                // other order would shift the list and remove the wrong entry.
                menuStrip.Items.RemoveAt(9);//remove unzoomall
                menuStrip.Items.RemoveAt(8);//remove unzoom
                // The custom Zoom Out and Undo Zoom All items are appended at the end so they use
                // the title-aware handlers below instead of ZedGraph's own unzoom.
                mCopyToClipboard = new ToolStripMenuItem(_ResManager.GetString("String32", BLShared.CurrentUICulture));
                mCopyToClipboard.Click += new EventHandler(this.ZoomOut_Click);
                menuStrip.Items.Add(mCopyToClipboard);

                mCopyToClipboard = new ToolStripMenuItem(_ResManager.GetString("String33", BLShared.CurrentUICulture));
                mCopyToClipboard.Click += new EventHandler(this.UndoZoomAll_Click);
                menuStrip.Items.Add(mCopyToClipboard);
            }
        }

        /// <summary>
        /// Returns to the unzoomed view; if the plotted data is not the original FFT, it also
        /// restores the original points and x-axis unit before ZedGraph zooms out fully.
        /// </summary>
        private void UndoZoomAll_Click(object sender, EventArgs e)
        {
            if (myPane.ZoomStack.Count > 0)
            {
                int zoomstackcount = myPane.ZoomStack.Count;
                // _ZoomTitleStack needs entries at both the current depth and the one below; a
                // missing key gives null and ToString throws.
                string lastzoomedtitle = _ZoomTitleStack[zoomstackcount].ToString();

                string oldzoomedtitle = _ZoomTitleStack[(zoomstackcount - 1)].ToString();

                if (_IsOriginalfft == false)
                {
                    // Copies originallist instead of sharing it, so later edits to list leave the
                    // saved original untouched.
                    list.Clear();
                    list.AddRange(originallist.Clone());
                    myPane.XAxis.Title.Text = _OriginalfftUnit;
                    _xTitle = _OriginalfftUnit;
                    if (lastzoomedtitle == "Hz")
                    {
                        // Objects are redrawn only when the top zoom level was titled "Hz"; other
                        // titles keep them as they are.
                        ReDrawObjects(false);
                    }

                    // The kHz flag follows the restored unit, e.g. an original unit of "kHz" sets
                    // _IsfftUnitkHz to true and any other unit sets it to false.
                    if (_OriginalfftUnit == "kHz")
                    {
                        _IsfftUnitkHz = true;
                    }
                    else
                    {
                        _IsfftUnitkHz = false;
                    }
                }
                // Every zoom level is dropped, so the whole title map is cleared together with
                // ZedGraph's zoom stack.
                _ZoomTitleStack.Clear();
                zedGraphControl.ZoomOutAll(this.myPane);
                zedGraphControl.AxisChange();
            }
        }

        /// <summary>
        /// Goes back one zoom level; the data and unit are restored only when the last two levels
        /// carry different titles, meaning that zoom changed the unit.
        /// </summary>
        private void ZoomOut_Click(object sender, EventArgs e)
        {
            if (myPane.ZoomStack.Count > 0)
            {
                int zoomstackcount = myPane.ZoomStack.Count;
                string lastzoomedtitle = _ZoomTitleStack[zoomstackcount].ToString();

                string oldzoomedtitle = _ZoomTitleStack[(zoomstackcount - 1)].ToString();

                // Example: titles "kHz" at depth 1 and "Hz" at depth 2 differ, so with a
                // non-original FFT the original list and unit come back; two "kHz" entries would
                // leave the data alone.
                if (lastzoomedtitle != oldzoomedtitle && _IsOriginalfft == false)
                {
                    list.Clear();
                    list.AddRange(originallist.Clone());
                    myPane.XAxis.Title.Text = _OriginalfftUnit;
                    _xTitle = _OriginalfftUnit;
                    if (lastzoomedtitle == "Hz")
                    {
                        ReDrawObjects(false);
                    }

                    if (_OriginalfftUnit == "kHz")
                    {
                        _IsfftUnitkHz = true;
                    }
                    else
                    {
                        _IsfftUnitkHz = false;
                    }
                }
                // Both the top key and the one below it are removed before ZedGraph pops its own
                // zoom level.
                _ZoomTitleStack.Remove(zoomstackcount);
                _ZoomTitleStack.Remove((zoomstackcount - 1));

                zedGraphControl.ZoomOut(this.myPane);
                zedGraphControl.AxisChange();
            }
        }

        /// <summary>
        /// Prints the graph image at the top-left of the page, scaled by one factor so it fits the
        /// printable area without distortion.
        /// </summary>
        private void printGraph_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Bitmap bmp = this.GetGraphImage();
            Rectangle bmpRect = new Rectangle(0, 0, bmp.Width, bmp.Height);

            double height = 0;
            double width = 0;

            
            // PrintableArea is given in portrait terms, so for landscape pages its width and
            // height are swapped.
            if (this.printGraph.DefaultPageSettings.Landscape)
            {
                width = printGraph.DefaultPageSettings.PrintableArea.Height;
                height = printGraph.DefaultPageSettings.PrintableArea.Width;
            }
            else
            {
                height = printGraph.DefaultPageSettings.PrintableArea.Height;
                width = printGraph.DefaultPageSettings.PrintableArea.Width;
            }
            
            double heightRatio = width / Convert.ToDouble(bmp.Width);
            double widthRatio = height / Convert.ToDouble(bmp.Height);
            // The smaller of the two page-to-bitmap ratios wins. Example: portrait area 800 x 1100
            // and a 1000 x 600 bitmap give 0.8 and about 1.83, so 0.8 is used and the image is
            // printed at 800 x 480.
            double finalRatio = heightRatio;

            if (widthRatio < heightRatio)
            {
                finalRatio = widthRatio;
            }
            
            Rectangle bmpDest = new Rectangle(0, 0, Convert.ToInt32(Math.Round(bmp.Width * finalRatio, 0)), Convert.ToInt32(Math.Round(bmp.Height * finalRatio, 0)));           
            Point printloc = new Point(25, 25);//the headerbusllet Header, dont know why can not set left first page, need to have first cm on left before print
            // bmpRect takes the whole bitmap and bmpDest scales it into place from the page
            // origin.
            e.Graphics.DrawImage(bmp, bmpDest, bmpRect, GraphicsUnit.Pixel);

         
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Uses the printer chosen last in the print dialog and shows the preview;
        /// printGraph_PrintPage lays out each page.
        /// </summary>
        private void PrintPreview_Click(object sender, EventArgs e)
        {
            try
            {
                printGraph.PrinterSettings = printDialog1.PrinterSettings;
                printGraph.PrintPage += new PrintPageEventHandler(this.printGraph_PrintPage);
                printPreviewDialog1.Document = printGraph;
                printPreviewDialog1.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Nothing prints unless the user confirms the print dialog; the chosen settings are then
        /// applied to printGraph before Print starts.
        /// </summary>
        private void Print_Click(object sender, EventArgs e)
        {
            try
            {
                PrinterSettings settings = new PrinterSettings();

                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    settings = printDialog1.PrinterSettings;
                    printGraph.PrinterSettings = settings;

                    printGraph.PrintPage += new PrintPageEventHandler(this.printGraph_PrintPage);
                    printGraph.Print();
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        private void PageSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The page-setup dialog works on printGraph's own page settings, which Print and
                // Print Preview read when laying out the page.
                this.pageSetupDialog1.PageSettings = printGraph.DefaultPageSettings;
                if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
                {
                    printGraph.DefaultPageSettings = pageSetupDialog1.PageSettings;
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Saves the graph image to a file in the format picked in the dialog's filter list.
        /// </summary>
        private void SaveImageAs_Click(object sender, EventArgs e)
        {
            try
            {
                // Users without write rights, and windows with no wave file, leave without a
                // dialog; GetGraphImage needs _WaveFile for the measurement date.
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                if (_WaveFile == null)
                {
                    return;
                }

                saveFileDialog1.Filter = "Emf Format (*.emf)|*.emf|PNG Format (*.png)|*.png|Gif Format (*.gif)|*.gif|Jpeg Format (*.jpg)|*.jpg|Tiff Format (*.tif)|*.tif|Bmp Format (*.bmp)|*.bmp";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                {
                    this.Cursor = Cursors.WaitCursor;
                    Bitmap bmp = this.GetGraphImage();
                    // The array order must match the filter string, because FilterIndex is
                    // 1-based: index 2 (PNG) maps to formats[1].
                    ImageFormat[] formats = { ImageFormat.Emf, ImageFormat.Png, ImageFormat.Gif, ImageFormat.Jpeg, ImageFormat.Tiff, ImageFormat.Bmp };
                    bmp.Save(saveFileDialog1.FileName, formats[saveFileDialog1.FilterIndex - 1]);
              
                    this.Cursor = Cursors.Default;

                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Copies the same header-plus-graph bitmap to the clipboard that printing and saving use.
        /// </summary>
        private void CopyToClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Bitmap bmp = this.GetGraphImage();
                Clipboard.SetImage(bmp);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Renders pGraph into a bitmap with a white header band above it that holds the title and
        /// measurement date.
        /// </summary>
        private Bitmap GetGraphImage()
        {
            try
            {
                string title = this.Tag.ToString();
                // Both operands are int, so this is integer division: a 600-pixel panel allows 100
                // characters per title line.
                int width = (int)Math.Round((double)(this.pGraph.Width/6));
                List<string> titleParts = new List<string>();

                if (title.Length > width)
                {
                    char[] delimiterChars = { '/' };
                    string[] words = title.Split(delimiterChars);

                    List<string> templist = new List<string>();
                    for (int i = 0; i < words.Length; i++)
                    {
                        // Greedy wrap on '/': each segment joins the current line unless the
                        // joined line plus that segment would exceed the limit, in which case the
                        // line is closed with a trailing '/' and the segment starts a new one.
                        if (((string.Join("/",templist.ToArray()) + words[i]).Length) > width)
                        {
                            titleParts.Add(string.Join("/", templist.ToArray()) + "/");
                            templist.Clear();
                            templist.Add(words[i]);
                        }
                        else
                        {
                            templist.Add(words[i]);
                        }
                    }
                    // Whatever is still in templist after the loop becomes the last title line.
                    if (templist.Count > 0)
                    {
                        titleParts.Add(string.Join("/", templist.ToArray()));
                    }
                }
                else
                {
                    titleParts.Add(title);
                }
                
                // The header band is 10 pixels per title line plus 20 for the date line; with 2
                // title lines the band is 40 pixels and the graph starts at y = 40.
                Bitmap Bmp = new Bitmap(this.pGraph.Width, this.pGraph.Height + (titleParts.Count * 10) + 20);//add 20 to allow header and footer
                this.pGraph.DrawToBitmap(Bmp, new Rectangle(0, (titleParts.Count * 10) + 20, this.pGraph.Width, this.pGraph.Height + (titleParts.Count * 10) + 20));
                Graphics g = Graphics.FromImage(Bmp);
                // The band above the graph is painted white so the text sits on a plain
                // background.
                g.FillRectangle(Brushes.White, 0, 0, Bmp.Width, (titleParts.Count * 10) + 20);                 
                for (int i = 0; i < titleParts.Count; i++)
                {
                    // Title lines are drawn 10 pixels apart in 7-point text in the x-axis title's
                    // font family, starting at y = 5.
                    g.DrawString(titleParts[i], new Font(this.myPane.XAxis.Title.FontSpec.Family, 7), Brushes.Black, new Point(20, 5 + (i * 10)));  
                }

                if (measureDateTime == DateTime.MinValue)
                {
                    MeasurementBusinessLogic measurement = new MeasurementBusinessLogic((int)_WaveFile.CategoryID);
                    measureDateTime = measurement.RetrieveMeasurementDateTime((int)_WaveFile.MeasurementID);
                }
                // The date goes just below the last title line; with 2 title lines it is drawn at
                // y = 27, using the PC culture format.
                g.DrawString(measureDateTime.ToString(BLShared.PCCulture), new Font(this.myPane.XAxis.Title.FontSpec.Family, 7), Brushes.Black, new Point(20, 5 + (titleParts.Count * 10) + 2));

                return Bmp;

            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                // Errors are logged here and rethrown, so the calling click handlers show the
                // message box.
                throw ex;
            }
        }

        /// <summary>
        /// Redraws when the wave file still exists and closes the form when it does not; errors are
        /// shown and logged, not passed on.
        /// </summary>
        public void RefreshGraph()
        {
            try
            {
                if (VerifyWaveFile())
                {
                    this.CreateGraph();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// RefreshGraph catches its own errors, so this catch only sees failures that escape it.
        /// </summary>
        private void Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshGraph();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }            
        }

        public WaveFile CurrentWaveFile
        {
            get
            {
                return _WaveFile;
            }
        }

        /// <summary>
        /// Reloads the wave file by its category and measurement IDs, swapping the stored _WaveFile
        /// for the fresh copy, and returns false when the lookup finds nothing.
        /// </summary>
        public bool VerifyWaveFile()
        {
            try
            {
                bool returnflag = false;
                MeasurementBusinessLogic htxAlsBLogic = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                WaveFile tempWaveFile =  htxAlsBLogic.RetrieveMeasurementWaveFile(Convert.ToInt32(_WaveFile.MeasurementID));
                if (tempWaveFile != null)
                {
                    returnflag = true;
                    // Later calls such as CreateGraph and GetGraphImage read _WaveFile, so
                    // replacing it here lets them see the fresh data.
                    _WaveFile = tempWaveFile;
                }
                return returnflag;
            }
            catch (Exception ex)
            {
                // Any failure, including a null _WaveFile, is rethrown as GARRALIAException naming this
                // method.
                throw new GARRALIAException(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, "VerifyWaveFile()");
            }
        }
        #endregion
    }
}
