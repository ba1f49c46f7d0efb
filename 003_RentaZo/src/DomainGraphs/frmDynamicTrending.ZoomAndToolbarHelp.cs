/*
 * Adds cursor text entry, the vibration velocity graph launcher and zoom redraws to the trending
 * form. The Marker, Delta and Periodic key handlers act on Return: they parse the toolbar text
 * box, snap the value through GetPoint where needed, move ZedGraph cursor objects and invalidate
 * zedGraphControl. The zoom event branches on _CurrentMode. In time domain it rebuilds the shared
 * list field from originallist around the visible range. In frequency domain it switches the X
 * axis between Hz and kHz once the span crosses a threshold, rescaling list, every graph object,
 * the comment lines and the gaps together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using ZedGraph;
using RentaZo.Base_Classes;
using CUETools.Codecs.FLAKE;
using Flac2Wav;

namespace RentaZo.DomainGraphs
{
    /// <summary>
    /// frmDynamicTrending represents both time and frequency domain trending graphs.
    /// </summary>
    public partial class frmDynamicTrending : Form
    {
        #region EnumDeclarations

        public enum DragObject
        {
            MarkerOne,
            MarkerTwo,
            DeltaOne,
            DeltaTwo,
            PeriodicOne,
            PeriodicOther,
            CommentDot,
            CommentText,
            None
        }

        public enum DynamicMode
        {
            TimeDomain,
            FrequencyDomain,
            Editing
        }

        public enum DisplayMode
        {
            QuickView,
            Graph,
            Text

        }

        /// <summary>
        /// VibrationVelocity is the value passed to both frmDynamicTrending constructors used in
        /// tsVibrationVelocityFromTimeDomain_Click.
        /// </summary>
        public enum SpecialFFTFunction
        {
            None,
            VibrationVelocity,
            Regular

        }

        #endregion EnumDeclarations

        #region DeltaComponent

        /// <summary>
        /// On Return, the text box Tag (M1 or M2) picks which marker's label and line move to the X
        /// of the point GetPoint returns for the typed value; text that does not parse as a double,
        /// or any other key, changes nothing.
        /// </summary>
        private void Marker_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                double value;
                var tx = sender as ToolStripTextBox;

                if (e.KeyCode == Keys.Return &&
                    double.TryParse(tx.Text, out value))
                {
                    var point = GetPoint(value);

                    // When GetPoint yields null the marker stays where it is, but its readout is
                    // still refreshed and the graph repainted.
                    if (point != null)
                    {
                        if (tx.Tag.ToString() == "M1")
                        {
                            // Label and line are given the same X so they move as one cursor.
                            _MarkerOneText.Location.X = point.X;
                            _MarkerOneLine.Location.X = point.X;
                            ShowMarkerOneValues();
                        }

                        if (tx.Tag.ToString() == "M2")
                        {
                            _MarkerTwoText.Location.X = point.X;
                            _MarkerTwoLine.Location.X = point.X;
                            ShowMarkerTwoValues();
                        }

                        zedGraphControl.Invalidate();
                    }
                    else
                    {
                        if (tx.Tag.ToString() == "M1")
                        {
                            ShowMarkerOneValues();
                        }

                        if (tx.Tag.ToString() == "M2")
                        {
                            ShowMarkerTwoValues();
                        }
                        zedGraphControl.Invalidate();
                    }
                }
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

        }

        /// <summary>
        /// Tag D3 edits the gap, D1 moves the first delta cursor and D2 the second; in each case
        /// _DeltaGrap ends as the distance from the first delta line to the second, and a parsed
        /// value always triggers ShowDeltaValues and a repaint.
        /// </summary>
        private void Delta_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                double value;
                var tx = sender as ToolStripTextBox;

                if (e.KeyCode == Keys.Return &&
                    double.TryParse(tx.Text, out value))
                {
                    // The gap is applied as typed, not snapped through GetPoint: with delta one at
                    // 4.0, typing 2.5 puts delta two at 6.5.
                    if (tx.Tag.ToString() == "D3")
                    {
                        _DeltaGrap = value;
                        _DeltaTwoText.Location.X = value + _DeltaOneLine.Location.X;
                        _DeltaTwoLine.Location.X = value + _DeltaOneLine.Location.X;
                    }
                    else
                    {
                        var point = GetPoint(value);

                        if (point != null)
                        {
                            if (tx.Tag.ToString() == "D1")
                            {
                                _DeltaOneText.Location.X = point.X;
                                _DeltaOneLine.Location.X = point.X;
                                _DeltaTwoText.Location.X = point.X + Convert.ToDouble(txtDeltaGap.Text);
                                _DeltaTwoLine.Location.X = point.X + Convert.ToDouble(txtDeltaGap.Text);
                            }
                            if (tx.Tag.ToString() == "D2")
                            {
                                // Delta two is kept from lying left of delta one: with delta one
                                // at 5, a snapped 3 puts delta two at 5 and the gap at 0, while a
                                // snapped 8 puts it at 8 and the gap at 3.
                                if (point.X < _DeltaOneLine.Location.X)
                                {
                                    _DeltaTwoText.Location.X = _DeltaOneLine.Location.X;
                                    _DeltaTwoLine.Location.X = _DeltaOneLine.Location.X;
                                }
                                else
                                {
                                    _DeltaTwoText.Location.X = point.X;
                                    _DeltaTwoLine.Location.X = point.X;
                                }

                                _DeltaGrap = _DeltaTwoText.Location.X - _DeltaOneLine.Location.X;
                            }
                        }
                    }
                    ShowDeltaValues();

                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

        }

        /// <summary>
        /// P1 snaps the typed value through GetPoint and stores it as _PeriodOneLeft; P2 stores the
        /// typed value unsnapped as _PeriodGap. Either way MovePeriodicCursors repositions the
        /// cursors from those two fields, and a null point leaves P1 unchanged but still repaints.
        /// </summary>
        private void Periodic_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                double value;
                var tx = sender as ToolStripTextBox;

                if (e.KeyCode == Keys.Return &&
                    double.TryParse(tx.Text, out value))
                {
                    if (tx.Tag.ToString() == "P1")
                    {
                        var point = GetPoint(value);
                        if (point != null)
                        {
                            _PeriodOneLeft = point.X;
                            MovePeriodicCursors();
                        }
                    }
                    if (tx.Tag.ToString() == "P2")
                    {
                        _PeriodGap = value;
                        MovePeriodicCursors();
                    }

                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

        }

        #endregion DeltaComponent

        #region ToolBar Events for Help Functionality

        private void tbTDPlayWave_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tbTDPlayWave_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tbTDPlayWave_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tbTDPlayWave_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tpWaveStop_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tpWaveStop_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tpWaveStop_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tpWaveStop_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tbTDExportWave_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tbTDExportWave_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tbTDExportWave_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tbTDExportWave_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsFreqDomainFromTimeDomain_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsFreqDomainFromTimeDomain_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsFreqDomainFromTimeDomain_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsFreqDomainFromTimeDomain_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsAddMarker_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsAddMarker_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsAddMarker_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsAddMarker_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsDeltaCursor_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsDeltaCursor_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsDeltaCursor_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsDeltaCursor_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsPeriodicCursor_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsPeriodicCursor_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsPeriodicCursor_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsPeriodicCursor_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsYAxisValues_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsYAxisValues_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsYAxisValues_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsYAxisValues_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsSaveCursors_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsSaveCursors_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsSaveCursors_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsSaveCursors_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void toolStripSplitButton1_MouseEnter(object sender, EventArgs e)
        {
        }

        private void toolStripSplitButton1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void toolStripSplitButton1_DropDownOpened(object sender, EventArgs e)
        {
        }

        private void toolStripSplitButton1_DropDownClosed(object sender, EventArgs e)
        {
        }

        #endregion ToolBar Events For Help Functionality

        #region Slider Code
        /// <summary>
        /// Opens or re-shows the vibration velocity graph for this wave file's category and
        /// measurement IDs; it returns at once without a loaded _WaveFile or while
        /// LicenseLogic.p_StaticLicence is set.
        /// </summary>
        private void tsVibrationVelocityFromTimeDomain_Click(object sender, EventArgs e)
        {
            try
            {
                if (_WaveFile == null) return;

                if (Base_Classes.License.LicenseLogic.p_StaticLicence) return;

                frmDynamicTrending frmgraph = null;

                frmgraph = DomainGraph.FindVibrationVelocityGraph(Convert.ToInt32(_WaveFile.CategoryID),
                                                                   Convert.ToInt32(_WaveFile.MeasurementID));
                // An existing graph is kept only when it reports IsFullFTTGraph and this pane is
                // not zoomed. A full graph while this pane is zoomed, or any non-full graph, is
                // closed and set to null so a new one is built from the current view.
                if (frmgraph != null)
                {
                    if (frmgraph.IsFullFTTGraph && zedGraphControl.GraphPane.IsZoomed)
                    {

                        frmgraph.Close();

                        frmgraph = null;
                    }
                    else if (!frmgraph.IsFullFTTGraph)
                    {
                        frmgraph.Close();
                        frmgraph = null;
                    }
                }
                if (frmgraph == null)
                {
                    if (zedGraphControl.GraphPane.IsZoomed)
                    {
                        // A zoomed pane passes only the originallist points inside the visible X
                        // scale, ends included (min 2.0 and max 3.5 keeps X from 2.0 to 3.5). An
                        // unzoomed pane uses the frequency-domain constructor over the whole wave
                        // file.
                        List<PointPair> filteredList = originallist.FindAll(p => p.X >= zedGraphControl.GraphPane.XAxis.Scale.Min &&
                                                                                 p.X <= zedGraphControl.GraphPane.XAxis.Scale.Max);
                        PointPairList zoomedList = new PointPairList();
                        zoomedList.AddRange(filteredList);
                        filteredList.Clear();
                        filteredList = null;

                        frmgraph = new frmDynamicTrending(_WaveFile, DisplayMode.Graph, zoomedList, SpecialFFTFunction.VibrationVelocity);
                    }
                    else
                    {
                        frmgraph = new frmDynamicTrending(DynamicMode.FrequencyDomain, _WaveFile, DisplayMode.Graph, SpecialFFTFunction.VibrationVelocity);
                    }

                    // The new form takes this form's Tag and MDI parent and is registered through
                    // AddVibrationVelocityGraph before it is shown.
                    frmgraph.Tag = Tag;
                    frmgraph.MdiParent = MdiParent;
                    DomainGraph.AddVibrationVelocityGraph(frmgraph);
                    frmgraph.Show();
                }
                else
                {
                    frmgraph.BringToFront();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }



        #endregion Slider Code
        #region Zoom Code
        /// <summary>
        /// Runs after each ZedGraph zoom; the time domain refills the plotted points around the new
        /// X scale, the frequency domain may switch units, and Editing mode does nothing here.
        /// </summary>
        private void zedGraphControl_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {

            if (_CurrentMode == DynamicMode.TimeDomain)
            {
                ReDrawForZoom(sender.GraphPane.XAxis.Scale.Min, sender.GraphPane.XAxis.Scale.Max);

            }
            else if (_CurrentMode == DynamicMode.FrequencyDomain)
            {

                FFTReDrawForZoom();
                // The X title is stored against the current zoom stack depth after any unit
                // switch, so it names the unit in force at that depth.
                _ZoomTitleStack.Add(myPane.ZoomStack.Count, myPane.XAxis.Title.Text);
            }
        }

        /// <summary>
        /// Chooses the unit from the visible span: in kHz a span of 1 or less switches to Hz, and
        /// in Hz a span of 1000 or more switches to kHz. For example, 2.1 to 2.9 kHz becomes 2100
        /// to 2900 Hz, and 500 to 2000 Hz becomes 0.5 to 2 kHz. The points in list and the scale
        /// limits are rescaled in place, so the same frequencies stay in view.
        /// </summary>
        private void FFTReDrawForZoom()
        {

            try
            {

                if (_IsfftUnitkHz)
                {
                    if ((myPane.XAxis.Scale.Max - myPane.XAxis.Scale.Min) <= 1)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].X = list[i].X * 1000;
                        }

                        myPane.XAxis.Scale.Max = myPane.XAxis.Scale.Max * 1000;
                        myPane.XAxis.Scale.Min = myPane.XAxis.Scale.Min * 1000;

                        myPane.XAxis.Title.Text = "Hz";
                        _xTitle = "Hz";

                        _IsfftUnitkHz = false;
                        // Passing true makes ReDrawObjects multiply object positions, comment
                        // lines and gaps by 1000 to match the points now in Hz; AxisChange runs
                        // last, once everything is in the new unit.
                        ReDrawObjects(true);
                        _IsOriginalfft = false;
                        zedGraphControl.AxisChange();
                    }
                }
                else
                {
                    if ((myPane.XAxis.Scale.Max - myPane.XAxis.Scale.Min) >= 1000)
                    {
                        //Changes X Axis to KHz scale

                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].X = list[i].X / 1000;
                        }

                        myPane.XAxis.Scale.Max = myPane.XAxis.Scale.Max / 1000;
                        myPane.XAxis.Scale.Min = myPane.XAxis.Scale.Min / 1000;

                        myPane.XAxis.Title.Text = "kHz";
                        _xTitle = "kHz";

                        _IsfftUnitkHz = true;
                        // Passing false divides object positions, comment lines and gaps by 1000
                        // to match the points now in kHz.
                        ReDrawObjects(false);
                        _IsOriginalfft = false;
                        zedGraphControl.AxisChange();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged only, without a message box.
                Log.Instance.LogMsg("Error occured while executing FFTReDrawForZoom.\n" + ex.ToString(), Log.Level.Error);
            }
        }

        /// <summary>
        /// Rescales the X of every graph object by 1000, multiplying when IsUnitInkHz is true and
        /// dividing when it is false, then refreshes the marker, delta and periodic readouts. The
        /// two branches mirror each other and must use the same factor FFTReDrawForZoom applies to
        /// list.
        /// </summary>
        private void ReDrawObjects(bool IsUnitInkHz)
        {
            try
            {
                if (IsUnitInkHz)
                {
                    for (int i = 0; i < myPane.GraphObjList.Count; i++)
                    {
                        string tr = string.Empty;
                        var gba = myPane.GraphObjList[i] as ArrowObj;
                        if (gba != null)
                            tr = (gba).Tag.ToString();
                        // Arrows whose Tag contains CL are skipped. Every other object, including
                        // non-arrows, whose tr stays empty so IndexOf returns -1, has only
                        // Location.X scaled.
                        if (tr.IndexOf("CL") < 0)
                            myPane.GraphObjList[i].Location.X = myPane.GraphObjList[i].Location.X * 1000;
                    }

                    // Each entry in _CommentLines is replaced by a new black, width-1 ArrowObj:
                    // both X ends are scaled, Y is kept, it uses axis scale coordinates, it is
                    // clipped to the chart rect and it keeps the old Tag. The replacements are
                    // collected in a new Hashtable under the same keys, so _CommentLines is not
                    // changed while its Keys are being enumerated.
                    var hashList = new Hashtable();
                    foreach (var item in _CommentLines.Keys)
                    {
                        var ga = _CommentLines[item] as ArrowObj;
                        myPane.GraphObjList.Remove(ga);


                        var b = new ArrowObj(Color.Black,
                                             1,
                                             ga.Location.X1 * 1000,
                                             ga.Location.Y1,
                                             ga.Location.X2 * 1000,
                                             ga.Location.Y2);

                        b.Location.CoordinateFrame = CoordType.AxisXYScale;
                        b.IsClippedToChartRect = true;
                        b.Tag = ga.Tag;

                        hashList.Add(item, b);
                        myPane.GraphObjList.Add(b);
                    }

                    _CommentLines = hashList;

                    // The delta and periodic gaps are X distances, so they scale with the axis; a
                    // 0.25 kHz gap becomes 250 Hz.
                    _DeltaGrap = _DeltaGrap * 1000;
                    _PeriodGap = _PeriodGap * 1000;
                }
                else
                {
                    for (int i = 0; i < myPane.GraphObjList.Count; i++)
                    {
                        string tr = string.Empty;
                        var gba = myPane.GraphObjList[i] as ArrowObj;
                        if (gba != null)
                            tr = (gba).Tag.ToString();
                        if (tr.IndexOf("CL") < 0)
                            myPane.GraphObjList[i].Location.X = myPane.GraphObjList[i].Location.X / 1000;

                    }

                    // Same comment line rebuild as above, with X divided by 1000.
                    var hashList = new Hashtable();
                    foreach (var item in _CommentLines.Keys)
                    {
                        var ga = _CommentLines[item] as ArrowObj;
                        myPane.GraphObjList.Remove(ga);


                        var b = new ArrowObj(Color.Black,
                                             1,
                                             ga.Location.X1 / 1000,
                                             ga.Location.Y1,
                                             ga.Location.X2 / 1000,
                                             ga.Location.Y2);

                        b.Location.CoordinateFrame = CoordType.AxisXYScale;
                        b.IsClippedToChartRect = true;
                        b.Tag = ga.Tag;

                        hashList.Add(item, b);
                        myPane.GraphObjList.Add(b);
                    }

                    _CommentLines = hashList;

                    _DeltaGrap = _DeltaGrap / 1000;
                    _PeriodGap = _PeriodGap / 1000;
                }

                // The readouts are refreshed only after all positions and gaps are in the new
                // unit, so they show converted values.
                ShowMarkerOneValues();
                ShowMarkerTwoValues();
                ShowDeltaValues();
                ShowPeriodicValues();

            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while executing ReDrawObjects with fft.\n" + ex.ToString(), Log.Level.Error);
            }
        }

        /// <summary>
        /// Refills list from originallist for the visible time window widened by one span on each
        /// side: visible 10 to 20 loads X from 0 to 30. When minX is negative, list is left
        /// untouched.
        /// </summary>
        private void ReDrawForZoom(double minX, double maxX)
        {


            // Calculate the Axis Scale Ranges
            double newMinX = minX - (maxX - minX);
            double newMaxX = maxX + (maxX - minX);

            #region Actual ZedGraph code for redraw
            if (minX >= 0)
            {

                PointPairList pointPairList = new PointPairList();
                List<PointPair> filteredList = originallist.FindAll(p => p.X >= newMinX && p.X <= newMaxX);

                pointPairList.AddRange(filteredList);
                filteredList.Clear();
                filteredList = null ;

                // list is cleared only after the filtered copy exists, and only when minX is not
                // negative.
                list.Clear();

                // Above 10000 points the window is cut into groups of skipValue points, and each
                // group contributes its largest and smallest Y, so peaks remain visible. For
                // example, 25000 points gives skipValue (2 + 1) * 2 = 6, about 4166 groups and
                // roughly 8300 plotted points.
                if (pointPairList.Count > 10000)
                {
                    skipValue = (pointPairList.Count / 10000 + 1) * 2;
                    for (int index = 0; index < pointPairList.Count; index++)
                    {
                        double maxValue = Double.MinValue;
                        double minValue = Double.MaxValue;
                        double maxXValue = 0;
                        double minXValue = 0;

                        int i = index;
                        double value = 0;

                        // Strict comparisons keep the first point of a tie, and the max point is
                        // added before the min point whatever their X order.
                        for (; i < (index + skipValue) && i < pointPairList.Count; i++)
                        {
                            value = pointPairList[i].Y;
                            if (value > maxValue)
                            {
                                maxValue = value;
                                maxXValue = pointPairList[i].X;
                            }
                            if (value < minValue)
                            {
                                minValue = value;
                                minXValue = pointPairList[i].X;
                            }

                        }

                        // A group that runs to the end of pointPairList leaves i equal to Count
                        // and is not added, so the last points, up to skipValue of them, are not
                        // plotted.
                        if (i < pointPairList.Count)
                        {
                             list.Add(maxXValue, maxValue);
                             list.Add(minXValue, minValue);
                        }

                        // Setting index to i - 1 lets the loop's index++ start the next group at
                        // i, with no overlap and no gap.
                        index = i - 1; //Reset the index to skip the already looped point pair list index

                    }

                }
                else
                {
                    // At 10000 points or fewer, every filtered point is plotted as it is.
                    list.AddRange(pointPairList);
                }

                pointPairList.Clear();
                pointPairList = null;

            }
            #endregion Actual ZedGraph code for redraw

        }

        #endregion Zoom Code
    }
}
