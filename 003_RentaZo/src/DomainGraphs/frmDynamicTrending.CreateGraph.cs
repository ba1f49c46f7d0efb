/*
 * Handles the trend form's interactive annotations, its setup and teardown, and playback of the
 * loaded wave file. A chart click goes through _Graph_MouseClick, which looks at the armed mode
 * flags (marker, delta, periodic or comment) and hands the pixel point to the matching Add method.
 * The toolbar Click handlers arm those flags. Each Add method turns pixels into axis values with
 * the pane's ReverseTransform, adds ZedGraph objects to myPane and clears its flag. On load,
 * CreateGraph sets up the toolbars and title for time or frequency domain and restores saved
 * cursors or point comments. Playback rebuilds the wave data at 3.3 times the volume with a new
 * mono PCM header.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.Sensor;
using ZedGraph;

namespace RentaZo.DomainGraphs
{
    public partial class frmDynamicTrending : Form
    {
        /// <summary>
        /// Shows the exception text with a localized caption and logs it at error level. Most event
        /// handlers here catch everything and end up here, so errors stay out of the WinForms
        /// message loop.
        /// </summary>
        private void ShowError(Exception ex)
        {
            MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            Log.Instance.LogMsg(ex.Message, Log.Level.Error);
        }

        /// <summary>
        /// X is in axis-scale units and Y is a chart fraction, so the label follows the X axis
        /// while its bottom edge stays anchored at chart-fraction 0. The tag holds the same label
        /// text as the one drawn.
        /// </summary>
        private TextObj CreatePeriodicText(string label, double x)
        {
            TextObj text = new TextObj(label, x, 0d);
            text.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            text.Location.AlignH = AlignH.Center;
            text.Location.AlignV = AlignV.Bottom;
            text.FontSpec.Size = 7f;
            text.Tag = label;
            return text;
        }

        private ArrowObj CreatePeriodicLine(string tag, double x)
        {
            // Runs from chart fraction 0 to 1, so the line spans the full chart height at scale
            // position x, whatever the Y zoom.
            ArrowObj line = new ArrowObj(Color.Black, 1f, x, 0d, x, 1d);
            line.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            line.IsClippedToChartRect = true;
            line.ZOrder = ZOrder.G_BehindChartFill;
            line.Tag = tag;
            return line;
        }

        /// <summary>
        /// Places six evenly spaced cursors, P1 to P6. P1 is at the clicked point and P2 is 150
        /// pixels to its right, and that gap in scale units is the period. For example, if the
        /// click maps to 2.0 and the point 150 px right maps to 2.5, the gap is 0.5 and the lines
        /// fall at 2.0, 2.5, 3.0, 3.5, 4.0 and 4.5. If pane is null nothing changes and
        /// _IsAddPeriodic stays set, so the next click inside the chart tries again.
        /// </summary>
        private void AddPeriodic(PointF mousePt, GraphPane pane)
        {
            try
            {
                PointF secondPoint = new PointF(mousePt.X + 150f, mousePt.Y);
                if (pane != null)
                {
                    double firstX, firstY;
                    pane.ReverseTransform(mousePt, out firstX, out firstY);
                    double secondX, secondY;
                    pane.ReverseTransform(secondPoint, out secondX, out secondY);

                    _POneText = CreatePeriodicText("P1", firstX);
                    _POneLine = CreatePeriodicLine("P1", firstX);
                    _PeriodOneLeft = firstX;

                    _PTwoText = CreatePeriodicText("P2", secondX);
                    _PTwoLine = CreatePeriodicLine("P2", secondX);

                    // Equals secondX - firstX, read back from the line's stored location.
                    _PeriodGap = _PTwoLine.Location.X - _POneLine.Location.X;

                    _PThreeText = CreatePeriodicText("P3", firstX + _PeriodGap * 2d);
                    _PThreeLine = CreatePeriodicLine("P3", firstX + _PeriodGap * 2d);

                    _PFourText = CreatePeriodicText("P4", firstX + _PeriodGap * 3d);
                    _PFourLine = CreatePeriodicLine("P4", firstX + _PeriodGap * 3d);

                    _PFiveText = CreatePeriodicText("P5", firstX + _PeriodGap * 4d);
                    _PFiveLine = CreatePeriodicLine("P5", firstX + _PeriodGap * 4d);

                    _PSixText = CreatePeriodicText("P6", firstX + _PeriodGap * 5d);
                    _PSixLine = CreatePeriodicLine("P6", firstX + _PeriodGap * 5d);

                    // The objects go into myPane, while the pane found under the click is used
                    // only for the coordinate conversion.
                    myPane.GraphObjList.Add(_POneText);
                    myPane.GraphObjList.Add(_POneLine);
                    myPane.GraphObjList.Add(_PTwoText);
                    myPane.GraphObjList.Add(_PTwoLine);
                    myPane.GraphObjList.Add(_PThreeText);
                    myPane.GraphObjList.Add(_PThreeLine);
                    myPane.GraphObjList.Add(_PFourText);
                    myPane.GraphObjList.Add(_PFourLine);
                    myPane.GraphObjList.Add(_PFiveText);
                    myPane.GraphObjList.Add(_PFiveLine);
                    myPane.GraphObjList.Add(_PSixText);
                    myPane.GraphObjList.Add(_PSixLine);

                    lblPOne.Visible = true;
                    txtPOne.Visible = true;
                    txtPOneVal.Visible = true;
                    lblPTwo.Visible = true;
                    txtPTwo.Visible = true;
                    txtPTwoVal.Visible = true;
                    lblPThree.Visible = true;
                    txtPThree.Visible = true;
                    txtPThreeVal.Visible = true;
                    lblPFour.Visible = true;
                    txtPFour.Visible = true;
                    txtPFourVal.Visible = true;
                    lblPFive.Visible = true;
                    txtPFive.Visible = true;
                    txtPFiveVal.Visible = true;
                    lblPSix.Visible = true;
                    txtPSix.Visible = true;
                    txtPSixVal.Visible = true;
                    lblPSec.Visible = true;
                    lblPDt.Visible = true;
                    txtPDt.Visible = true;
                    toolStrip2.Visible = true;

                    // _PeriodicShowed stops tsPeriodicCursor_Click from arming again, and clearing
                    // _IsAddPeriodic stops later clicks from adding a second set.
                    ShowPeriodicValues();
                    _PeriodicShowed = true;
                    _IsAddPeriodic = false;
                    // Forces a repaint so the new objects appear straight away.
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Adds one numbered comment made of three objects in axis-scale coordinates: a small red
        /// marker at the point, the text, and an arrow from the point to the text. The number is
        /// _CommentCnt + 1, so with two comments already present the tags become CD3, CT3 and CL3.
        /// The counter only goes up after every step succeeds. The number is also the key into the
        /// three dictionaries, so Dictionary.Add throws if that key already exists. The exception
        /// is then reported and the counter stays as it was.
        /// </summary>
        private void AddComment(double DotX, double DotY, double TextX, double TextY, string Text)
        {
            try
            {
                int commentNumber = _CommentCnt + 1;

                // A tiny red text object acts as the dot. Right alignment puts its right edge on
                // the data point.
                TextObj dot = new TextObj("DD", DotX, DotY);
                dot.Location.CoordinateFrame = CoordType.AxisXYScale;
                dot.Location.AlignH = AlignH.Right;
                dot.Location.AlignV = AlignV.Center;
                dot.IsClippedToChartRect = true;
                dot.FontSpec.Fill.Color = Color.Red;
                dot.FontSpec.FontColor = Color.Red;
                dot.FontSpec.Size = 4f;
                dot.Tag = "CD" + commentNumber.ToString();

                TextObj commentText = new TextObj(Text, TextX, TextY);
                commentText.Location.CoordinateFrame = CoordType.AxisXYScale;
                commentText.Location.AlignH = AlignH.Left;
                commentText.Location.AlignV = AlignV.Center;
                commentText.IsClippedToChartRect = true;
                commentText.FontSpec.Size = 7f;
                commentText.Tag = "CT" + commentNumber.ToString();

                // Starts at the dot and ends at the text's left-aligned anchor, with the arrowhead
                // at the text end.
                ArrowObj commentLine = new ArrowObj(Color.Black, 1f, DotX, DotY, TextX, TextY);
                commentLine.Location.CoordinateFrame = CoordType.AxisXYScale;
                commentLine.IsClippedToChartRect = true;
                commentLine.Tag = "CL" + commentNumber.ToString();
                commentLine.IsArrowHead = true;

                _CommentDots.Add(commentNumber, dot);
                _CommentTexts.Add(commentNumber, commentText);
                _CommentLines.Add(commentNumber, commentLine);

                // The dictionaries are filled before the pane, so a duplicate key fails before
                // anything is drawn.
                myPane.GraphObjList.Add(dot);
                myPane.GraphObjList.Add(commentText);
                myPane.GraphObjList.Add(commentLine);
                _CommentCnt++;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Places a default comment whose dot is at the click and whose text starts 100 pixels to
        /// the right at the same height. Literal backslash-n sequences in the resource string
        /// become real line breaks. Errors are wrapped in a GARRALIAException that names this form
        /// and method, and _Graph_MouseClick reports it.
        /// </summary>
        private void AddComment(PointF mousePt, GraphPane pane)
        {
            try
            {
                PointF textPoint = new PointF(mousePt.X + 100f, mousePt.Y);
                if (pane != null)
                {
                    double dotX, dotY;
                    pane.ReverseTransform(mousePt, out dotX, out dotY);
                    double textX, textY;
                    pane.ReverseTransform(textPoint, out textX, out textY);
                    AddComment(dotX, dotY, textX, textY, _ResManager.GetString("String14", BLShared.CurrentUICulture).Replace("\\n", "\n"));
                    // Clearing the flag makes each Add Comment action place exactly one comment.
                    _IsAddComment = false;
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "AddComment(PointF mousePt, GraphPane pane)");
            }
        }

        /// <summary>
        /// Only the first armed flag acts, checked in the order marker, delta, periodic, comment.
        /// FindChartRect returns null outside any chart rectangle, and each handler receives that
        /// null pane as it is.
        /// </summary>
        private void _Graph_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                PointF mousePt = new PointF(e.X, e.Y);
                GraphPane pane = ((ZedGraphControl)sender).MasterPane.FindChartRect(mousePt);
                if (_IsAddMarker)
                {
                    AddMarkers(mousePt, pane);
                }
                else if (_IsAddDelta)
                {
                    AddDelta(mousePt, pane);
                }
                else if (_IsAddPeriodic)
                {
                    AddPeriodic(mousePt, pane);
                }
                else if (_IsAddComment)
                {
                    AddComment(mousePt, pane);
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Does nothing unless ReadWaveFile returns true. It then sets up the toolbar and title for
        /// the current domain mode and restores saved annotations. Display mode is applied last, so
        /// a Text display title replaces any title set earlier.
        /// </summary>
        private void CreateGraph()
        {
            try
            {
                if (ReadWaveFile())
                {
                    NodeBusinessLogic nodeLogic = new NodeBusinessLogic();
                    MeasurementNode category = nodeLogic.RetrieveCategory(Convert.ToInt32(_WaveFile.CategoryID));
                    tsVibrationVelocityFromTimeDomain.ToolTipText = _ResManager.GetString("String38", BLShared.CurrentUICulture);
                    // The velocity button stays visible only for a category whose sensor SoftID is
                    // exactly "0x0E01".
                    if (category.CategoryDetail.CategorySensor.SoftID != "0x0E01")
                    {
                        tsVibrationVelocityFromTimeDomain.Visible = false;
                    }

                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        MeasurementBusinessLogic measurementLogic = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                        // Ultrasound_Extended sensors get their own icon and tooltip for the
                        // frequency-domain button.
                        if (measurementLogic.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            tsFreqDomainFromTimeDomain.Image = Properties.Resources.GARRALIA_Time_domain_uVFFT_Icon_32x32x32;
                            tsFreqDomainFromTimeDomain.ToolTipText = _ResManager.GetString("String34", BLShared.CurrentUICulture);
                        }
                        else
                        {
                            tsFreqDomainFromTimeDomain.ToolTipText = _ResManager.GetString("String37", BLShared.CurrentUICulture);
                        }
                        tsShowTimeDomain.Visible = false;
                        tsFreqDomainFromTimeDomain.Visible = true;
                        tsPeriodicCursor.Text = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                        removePeriodicCursorToolStripMenuItem.Text = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                        tsSaveCursors.Text = _ResManager.GetString("String17", BLShared.CurrentUICulture);
                        tsPointComment.Visible = false;
                        toolStripMenuItem5.Visible = false;
                        // Saved cursors are restored only in time domain; the frequency-domain
                        // branch loads point comments instead.
                        LoadSavedCursors();
                        this.Text = _ResManager.GetString("String18", BLShared.CurrentUICulture);
                    }
                    else
                    {
                        tsShowTimeDomain.Visible = true;
                        // Only None and VibrationVelocity set a title here; any other special
                        // function keeps the title it already had.
                        if (_SpecialFFTFunction == SpecialFFTFunction.None)
                        {
                            tsFreqDomainFromTimeDomain.Visible = false;
                            MeasurementBusinessLogic measurementLogic = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                            if (measurementLogic.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                            {
                                this.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
                            }
                            else
                            {
                                this.Text = _ResManager.GetString("String35", BLShared.CurrentUICulture);
                            }
                        }
                        else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                        {
                            // In vibration-velocity view the button that would open that same view
                            // is hidden.
                            tsVibrationVelocityFromTimeDomain.Visible = false;
                            this.Text = _ResManager.GetString("String36", BLShared.CurrentUICulture);
                        }
                        tsPeriodicCursor.Text = _ResManager.GetString("String19", BLShared.CurrentUICulture);
                        removePeriodicCursorToolStripMenuItem.Text = _ResManager.GetString("String20", BLShared.CurrentUICulture);
                        tsSaveCursors.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        tsPointComment.Visible = true;
                        toolStripMenuItem5.Visible = true;
                        LoadSavedPointComments();
                    }

                    // Text mode disables the chart and all toolbars. Graph mode enables them, and
                    // any other display mode leaves them as they are.
                    if (_DisplayMode == DisplayMode.Text)
                    {
                        zedGraphControl.Enabled = false;
                        toolStripBtn.Enabled = false;
                        tsTimeDomain.Enabled = false;
                        toolStrip1.Enabled = false;
                        toolStrip2.Enabled = false;
                        this.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                    }
                    else if (_DisplayMode == DisplayMode.Graph)
                    {
                        zedGraphControl.Enabled = true;
                        toolStripBtn.Enabled = true;
                        tsTimeDomain.Enabled = true;
                        toolStrip1.Enabled = true;
                        toolStrip2.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The wrapped exception reaches frmDynamicTrending_Load, which shows it.
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "CreateGraph()");
            }
        }

        /// <summary>
        /// Time domain turns off vertical zoom and shows the play and stop buttons; frequency
        /// domain hides them. Point-value tooltips are switched on before CreateGraph builds the
        /// view.
        /// </summary>
        private void frmDynamicTrending_Load(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentMode == DynamicMode.TimeDomain)
                {
                    zedGraphControl.IsEnableVZoom = false;
                    tbTDPlayWave.Visible = true;
                    tpWaveStop.Visible = true;
                }
                else if (_CurrentMode == DynamicMode.FrequencyDomain)
                {
                    tbTDPlayWave.Visible = false;
                    tpWaveStop.Visible = false;
                }
                zedGraphControl.IsShowPointValues = true;
                CreateGraph();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Restores saved cursors for this category and measurement ID pair. Each marker is
        /// restored on its own, and its saved comment is stored before the marker is added.
        /// </summary>
        private void LoadSavedCursors()
        {
            try
            {
                DomainGraphBusinessLogic graphLogic = new DomainGraphBusinessLogic();
                int categoryId = Convert.ToInt32(_WaveFile.CategoryID);
                int measurementId = Convert.ToInt32(_WaveFile.MeasurementID);
                GraphCursor cursor = null;

                cursor = graphLogic.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_One, categoryId, measurementId);
                if (cursor != null)
                {
                    _MarkerOneComment = cursor.CursorComment;
                    AddMarkerOne(Convert.ToDouble(cursor.CursorTimeValue));
                }

                cursor = graphLogic.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_Two, categoryId, measurementId);
                if (cursor != null)
                {
                    _MarkerTwoComment = cursor.CursorComment;
                    AddMarkerTwo(Convert.ToDouble(cursor.CursorTimeValue));
                }

                // The delta cursor needs both ends: if only one end is saved, neither is restored.
                cursor = graphLogic.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_One, categoryId, measurementId);
                if (cursor != null)
                {
                    double deltaOne = Convert.ToDouble(cursor.CursorTimeValue);
                    cursor = graphLogic.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_Two, categoryId, measurementId);
                    if (cursor != null)
                    {
                        double deltaTwo = Convert.ToDouble(cursor.CursorTimeValue);
                        AddDelta(deltaOne, deltaTwo);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Sets the form's Tag to the node's full path, a slash and the wave file name.
        /// </summary>
        public void CreateToolTip()
        {
            try
            {
                NodeBusinessLogic nodeLogic = new NodeBusinessLogic();
                this.Tag = nodeLogic.RetrieveNodeFullPath(Convert.ToInt32(_WaveFile.CategoryID)) + "/" + _WaveFile.WaveFileName;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Arms marker placement for the next chart click. Once both markers are shown it shows a
        /// message and disarms instead.
        /// </summary>
        private void tsAddMarker_Click(object sender, EventArgs e)
        {
            if (_MarkerOneShowed && _MarkerTwoShowed)
            {
                MessageBox.Show(_ResManager.GetString("String24", BLShared.CurrentUICulture), _ResManager.GetString("String25", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                _IsAddMarker = false;
                return;
            }
            _IsAddMarker = true;
        }

        /// <summary>
        /// Arms delta placement only while no delta cursor is shown; otherwise the click does
        /// nothing.
        /// </summary>
        private void tsDeltaCursor_Click(object sender, EventArgs e)
        {
            if (!_DeltaShowed)
            {
                _IsAddDelta = true;
            }
        }

        /// <summary>
        /// Arms periodic placement only while no periodic set is shown.
        /// </summary>
        private void tsPeriodicCursor_Click(object sender, EventArgs e)
        {
            if (!_PeriodicShowed)
            {
                _IsAddPeriodic = true;
            }
        }

        /// <summary>
        /// Releases the data lists and removes this form from the DomainGraph registry that matches
        /// its mode. Errors in that cleanup are only logged, so closing goes on. The finally block
        /// always disposes the chart control and forces a garbage collection.
        /// </summary>
        private void frmDynamicTrending_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                try
                {
                    if (list != null)
                    {
                        list.Clear();
                        list = null;
                    }
                    if (originallist != null)
                    {
                        originallist.Clear();
                        originallist = null;
                    }
                    if (fftselected != null)
                    {
                        fftselected.Clear();
                        fftselected = null;
                    }

                    // Time domain is checked first; the special-function checks apply only to the
                    // other modes.
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        DomainGraph.RemoveTimeDomainGraph(this);
                    }
                    else if (_SpecialFFTFunction == SpecialFFTFunction.None)
                    {
                        DomainGraph.RemoveFrequencyDomainGraph(this);
                    }
                    else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                    {
                        DomainGraph.RemoveVibrationVelocityGraph(this);
                    }

                    // Clears the QuickView reference only when it points at this form.
                    if (DomainGraph.QuickView != null && DomainGraph.QuickView.Equals(this))
                    {
                        DomainGraph.QuickView = null;
                    }
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                }
            }
            finally
            {
                zedGraphControl.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Builds a louder mono PCM copy of the wave data, or returns null when the file has no
        /// stream. It skips a 44-byte header, scales and clamps each sample, and writes a new RIFF
        /// header in front of the result. For example, 5000 becomes 16500, 12000 becomes 39600 and
        /// is clamped to 32767, and -12000 is clamped to -32768.
        /// </summary>
        private Stream ProcessWavefile(WaveFile wavefile)
        {
            Stream source = wavefile.WaveFileStream;
            if (source == null)
            {
                return null;
            }

            BinaryReader reader = new BinaryReader(source);
            Stream samples = new MemoryStream();
            BinaryWriter sampleWriter = new BinaryWriter(samples);

            // Sample data is taken to start right after a 44-byte header.
            source.Position = 44L;
            int dataLength = (int)(source.Length - 44L);
            // Divides the data bytes by the bytes per sample; for example, 88200 bytes at 16 bits
            // gives 44100 reads.
            int sampleCount = dataLength / (_WaveFile.BitsPerSample.Value / 8);
            for (int index = 0; index < sampleCount; index++)
            {
                // Plays the signal 3.3 times louder. Input magnitudes above about 9929 (32767 /
                // 3.3) go past the Int16 range once multiplied, so they are clamped to it.
                double scaled = reader.ReadInt16() * 3.3;
                short amplified = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, scaled));
                sampleWriter.Write(amplified);
            }

            // Copies the scaled samples into an array so they can be written after the header.
            byte[] data = new byte[(int)samples.Length];
            samples.Position = 0L;
            samples.Read(data, 0, (int)samples.Length);

            Stream result = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(result);
            // Fields in order: RIFF tag, size, WAVE and fmt tags, fmt chunk length 16, format 1
            // (PCM), one channel, sample rate, byte rate, block align, bits per sample, data tag
            // and data length. For example, 8000 Hz at 16 bits gives a byte rate of 16000 and a
            // block align of 2.
            writer.Write(new char[] { 'R', 'I', 'F', 'F' });
            writer.Write(data.Length + 44);
            writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(Convert.ToInt32(_WaveFile.SampleRate));
            writer.Write(_WaveFile.SampleRate.Value * (_WaveFile.BitsPerSample.Value / 8));
            writer.Write((short)(_WaveFile.BitsPerSample.Value / 8));
            writer.Write((short)_WaveFile.BitsPerSample.Value);
            writer.Write(new char[] { 'd', 'a', 't', 'a' });
            writer.Write(data.Length);
            // The stream is left positioned at its end; the caller rewinds it before playing.
            result.Write(data, 0, data.Length);
            return result;
        }

        /// <summary>
        /// Holding Ctrl alone plays the original stream. Otherwise the amplified stream is built on
        /// the first play and kept in processedStream for later plays.
        /// </summary>
        private void tbTDPlayWave_Click(object sender, EventArgs e)
        {
            try
            {
                if (_WaveFile == null)
                {
                    return;
                }

                Stream waveStream = null;
                // An exact comparison, so Ctrl held with another modifier plays the amplified
                // version.
                if (Control.ModifierKeys == Keys.Control)
                {
                    waveStream = _WaveFile.WaveFileStream;
                }
                else
                {
                    if (processedStream == null)
                    {
                        processedStream = ProcessWavefile(_WaveFile);
                    }
                    waveStream = processedStream;
                }

                if (waveStream != null)
                {
                    // Rewinds because the cached stream is left at its end after it is built or
                    // played.
                    waveStream.Position = 0L;
                    sp = new SoundPlayer(waveStream);
                    sp.Play();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
    }
}
