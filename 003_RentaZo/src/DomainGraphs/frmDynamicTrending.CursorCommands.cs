/*
 * Handles this trend form's wave playback and export, its custom Y-axis bounds, switching between
 * time-domain and frequency-domain views, and the graph cursors (marker one, marker two, a delta
 * pair, a six-line periodic set) and point comments. Cursor state is kept in the shared flags
 * _MarkerOneShowed, _MarkerTwoShowed, _DeltaShowed and _PeriodicShowed, the counter _CommentCnt,
 * and graph objects that sit in myPane.GraphObjList. Each Remove* helper clears its flag, hides
 * and empties the matching readouts, takes its objects off the pane and returns whether it removed
 * anything, so callers repaint the graph only once. In time-domain mode cursors are stored through
 * DomainGraphBusinessLogic, keyed by category and measurement IDs. In frequency-domain mode point
 * comments are stored by wave file ID and the special FFT function's hash code, always by deleting
 * the stored set before writing the current one. Most handlers show errors in a message box and
 * log them instead of rethrowing.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Media;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Timers;
using System.Windows.Forms;
using System.Collections.Generic;

using ZedGraph;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

using RentaZo.FFT;
using RentaZo.Base_Classes;
using RentaZo.Login;
using RentaZo.Base_Classes.License;

namespace RentaZo.DomainGraphs
{
    public partial class frmDynamicTrending : Form
    {
        #region Wave Play Related Controls

        /// <summary>
        /// To stop playing wav
        /// </summary>
        private void tpWaveStop_Click(object sender, EventArgs e)
        {
            try
            {
                // Stop is called only when the field is set; otherwise the click does nothing.
                if (sp != null)
                {
                    sp.Stop();
                }
            }
            catch (Exception ex)
            {
                // Unlike the cursor handlers, errors here are wrapped in GARRALIAException and rethrown
                // to the caller.
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "tpWaveStop_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// To export the wave file to selected location
        /// </summary>
        private void tbTDExportWave_Click(object sender, EventArgs e)
        {
            try
            {
                // Export needs the Write right for the current user; without it the handler
                // returns before any dialog is shown.
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;
                if (_WaveFile == null)
                    return;
                // The export copies the wave file's stream as it is; with no wave file or no
                // stream nothing happens.
                Stream _Stream = _WaveFile.WaveFileStream;
                if (_Stream != null)
                {
                    saveFileDialog1.Filter = "Wave Files (*.wav)|*.wav";
                    DialogResult dialogResult = saveFileDialog1.ShowDialog();
                    // Cancelling the dialog, or confirming with an empty name, leaves the disk
                    // untouched.
                    if (dialogResult == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                    {
                        string sFileName = saveFileDialog1.FileName.ToString();
                        // Rewinds the stream first, because it may already have been read;
                        // otherwise Read would start mid-stream and the saved file would lack its
                        // leading bytes.
                        _Stream.Position = 0;
                        // The whole stream is buffered in a single array sized from Length, and
                        // the same count is then written out.
                        byte[] bytes = new byte[(int)_Stream.Length];
                        _Stream.Read(bytes, 0, (int)_Stream.Length);
                        // FileMode.Create replaces any existing file at the chosen path.
                        FileStream filestream = new FileStream(sFileName, FileMode.Create, FileAccess.Write);
                        filestream.Write(bytes, 0, (int)_Stream.Length);
                        filestream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "tbTDExportWave_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// To display custom Y-Axis values dialog box
        /// </summary>
        private void tsYAxisValues_Click(object sender, EventArgs e)
        {
            try
            {
                if (_WaveFile == null)
                    return;
                // The dialog starts from the current Y-axis scale and the form's mode. The new
                // bounds are copied back and the graph repainted only if the dialog sets bChanged,
                // so closing it unchanged keeps the old scale.
                frmYValues objYValues = new frmYValues(_CurrentMode); 
                objYValues.MaxValue = myPane.YAxis.Scale.Max;
                objYValues.MinValue = myPane.YAxis.Scale.Min;
                objYValues.ShowDialog();
                if (objYValues.bChanged)
                {
                    myPane.YAxis.Scale.Max = objYValues.MaxValue;
                    myPane.YAxis.Scale.Min = objYValues.MinValue;
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "tsYAxisValues_Click(object sender, EventArgs e)");
            }
        }

        #endregion

        #region Cursor Related Events

        #region Load and Save Cursors/Comments

        /// <summary>
        /// To Load pre saved point comments
        /// </summary>
        private void LoadSavedPointComments()
        {
            try
            {
                // isVisible records whether at least one stored comment was added, so the graph is
                // repainted once at the end and not at all when nothing was stored.
                bool isVisible = false;
                if(_WaveFile!=null)
                {
                    DomainGraphBusinessLogic objDomainGraph = new DomainGraphBusinessLogic();
                    // Comments are fetched by wave file ID and by the hash code of
                    // _SpecialFFTFunction. SavePointComments and RemovePointComments use the same
                    // pair, so each special FFT function keeps its own set per wave file.
                    List<PeakComment> peakComments=objDomainGraph.RetrievePeakComments(Convert.ToInt32(_WaveFile.WaveFileID),_SpecialFFTFunction.GetHashCode());
                    for(int iCnt=0; iCnt<peakComments.Count; iCnt++)
                    {
                        // Each stored record holds the point (peak) coordinates, the label
                        // (comment) coordinates and the text; all four coordinates are converted
                        // to double before AddComment places them on the pane.
                        AddComment(Convert.ToDouble(peakComments[iCnt].PeakXCordinate), Convert.ToDouble(peakComments[iCnt].PeakYCordinate), Convert.ToDouble(peakComments[iCnt].CommentXCordinate), Convert.ToDouble(peakComments[iCnt].CommentYCordinate), peakComments[iCnt].CommentText);
                        if (!isVisible)
                            isVisible = true;
                    }
                    if(isVisible)
                        zedGraphControl.Invalidate();
                }
            }
            catch(Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "LoadSavedPointComments()");
            }
        }

        /// <summary>
        /// To save cursors to database
        /// </summary>
        private void SaveCursors()
        {
            try
            {
                // No wave file means there are no IDs to key the cursors by, so nothing is saved.
                if (_WaveFile == null)
                    return;
                DomainGraphBusinessLogic objDomainGraph = new DomainGraphBusinessLogic();
                // Only cursors currently shown are written; each stores its line's X position on
                // the graph together with its trimmed comment, under the wave file's category and
                // measurement IDs.
                if (_MarkerOneShowed)
                {
                    objDomainGraph.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_One, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID), _MarkerOneLine.Location.X, _MarkerOneComment.Trim());
                }
                if (_MarkerTwoShowed)
                {
                    objDomainGraph.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_Two, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID), _MarkerTwoLine.Location.X, _MarkerTwoComment.Trim());
                }
                // The delta cursor is stored as two records, one per line, each with an empty
                // comment.
                if (_DeltaShowed)
                {
                    objDomainGraph.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_One, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID), _DeltaOneLine.Location.X,"");
                    objDomainGraph.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_Two, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID), _DeltaTwoLine.Location.X, "");
                }
            }
            catch (Exception ex)
            {
                // A failed save is reported and logged but not rethrown, so the form stays open
                // with its cursors unchanged.
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }
        #endregion

        /// <summary>
        /// To Display FFT And Time Domain
        /// </summary>
        private void tsFreqDomainFromTimeDomain_Click(object sender, EventArgs e)
        {
            try
            {
                if (_WaveFile == null)
                    return;
                // With the static licence flag set, the frequency-domain view is not offered at
                // all.
                if (LicenseLogic.p_StaticLicence)
                    return;
                frmDynamicTrending objFFTForm=null;
                // Looks for an open frequency-domain form for the same category and measurement,
                // so one measurement gets at most one such window from this path.
                objFFTForm  = DomainGraph.FindFrequencyDomainGraph(Convert.ToInt32(_WaveFile.CategoryID),Convert.ToInt32(_WaveFile.MeasurementID));
                if (objFFTForm != null)
                {
                    // Reuse rule. A full-FFT form is kept only when this graph is not zoomed. A
                    // form built from a zoomed range is always closed and rebuilt. Examples:
                    // zoomed with an existing full form closes it and builds from the zoom;
                    // unzoomed with a full form brings it to front; unzoomed with a partial form
                    // closes it and builds a full one.
                    if (objFFTForm.IsFullFTTGraph && zedGraphControl.GraphPane.IsZoomed)
                    {
                        objFFTForm.Close();
                        objFFTForm = null;
                    }
                    else if (!objFFTForm.IsFullFTTGraph)
                    {
                        objFFTForm.Close();
                        objFFTForm = null;
                    }
                }
                if (objFFTForm == null)
                {
                    if (zedGraphControl.GraphPane.IsZoomed)
                    {
                        // Keeps points of originallist whose X lies inside the visible X-axis
                        // range, bounds included; with Min 0.5 and Max 1.2, points at X = 0.5
                        // through 1.2 are kept and the rest dropped.
                        List<PointPair> arrZoommedPoints= originallist.FindAll(p => (p.X >= zedGraphControl.GraphPane.XAxis.Scale.Min && p.X <= zedGraphControl.GraphPane.XAxis.Scale.Max));
                        PointPairList extDataPairList = new PointPairList();
                        extDataPairList.AddRange(arrZoommedPoints);
                        // The filtered list is only a staging copy; once its points are in the
                        // PointPairList it is cleared and released.
                        arrZoommedPoints.Clear();
                        arrZoommedPoints = null;
                        objFFTForm = new frmDynamicTrending(_WaveFile, DisplayMode.Graph, extDataPairList,SpecialFFTFunction.None);
                    }
                    else
                        objFFTForm = new frmDynamicTrending(DynamicMode.FrequencyDomain, _WaveFile, DisplayMode.Graph,SpecialFFTFunction.None);
                    // The new form takes this form's Tag and MDI parent so it opens in the same
                    // container. Registering it with DomainGraph lets later lookups find it
                    // instead of opening a duplicate.
                    objFFTForm.Tag = this.Tag;
                    objFFTForm.MdiParent = this.MdiParent;
                    DomainGraph.AddFrequencyDomainGraph(objFFTForm);
                    objFFTForm.Show();
                }
                else
                {
                    objFFTForm.BringToFront();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        /// <summary>
        /// To Remove Graph Marker One
        /// </summary>
        private bool RemoveMarkerOne()
        {
            // Returns true only when marker one was shown and has now been removed; callers use
            // this to decide whether to repaint.
            bool bVisible = false;
            try
            {
                if (_MarkerOneShowed)
                {
                    // The stored cursor is deleted only in time-domain mode, the one mode in which
                    // tsSaveCursors_Click calls SaveCursors.
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        DomainGraphBusinessLogic objDomainGraph = new DomainGraphBusinessLogic();
                        objDomainGraph.DeleteGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_One, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
                    }
                    _MarkerOneShowed = false;
                    _MarkerOneComment = string.Empty;
                    lblMTimeOne.Visible = false;
                    txtMOneTime.Text = string.Empty;
                    txtMOneTime.Visible = false;
                    txtMOneValue.Text = string.Empty;
                    txtMOneValue.Visible = false;
                    lblM1YUnit.Visible = false;
                    lblM2XUnit.Visible = false;
                    // The tsTimeDomain strip stays visible while marker two is still shown,
                    // because it serves both markers.
                    if (!_MarkerTwoShowed)
                    {
                        tsTimeDomain.Visible = false;
                    }
                    // Removing the text and line from GraphObjList takes them off the graph; the
                    // fields still hold the objects.
                    myPane.GraphObjList.Remove(_MarkerOneText);
                    myPane.GraphObjList.Remove(_MarkerOneLine);
                    bVisible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);                
            }
            return bVisible;
        }

        /// <summary>
        /// To Remove Graph Marker Two
        /// </summary>
        private bool RemoveMarkerTwo()
        {
            // Mirror of RemoveMarkerOne for marker two: true only when it was shown and is now
            // removed.
            bool bVisible = false;
            try
            {
                if (_MarkerTwoShowed)
                {
                    // As with marker one, the stored record is deleted only in time-domain mode.
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        DomainGraphBusinessLogic objDomainGraph = new DomainGraphBusinessLogic();
                        objDomainGraph.DeleteGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_Two, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
                    }

                    _MarkerTwoShowed = false;
                    _MarkerTwoComment = string.Empty;
                    lblMTimeTwo.Visible = false;
                    txtMTwoTime.Text = string.Empty;
                    txtMTwoTime.Visible = false;
                    txtMTwoValue.Text = string.Empty;
                    txtMTwoValue.Visible = false;
                    lblM2XUnit.Visible = false;
                    lblM2YUnit.Visible = false;
                    // The shared tsTimeDomain strip is hidden only when marker one is gone too.
                    if (!_MarkerOneShowed)
                    {

                        tsTimeDomain.Visible = false;
                    }
                    myPane.GraphObjList.Remove(_MarkerTwoText);
                    myPane.GraphObjList.Remove(_MarkerTwoLine);
                    bVisible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
            return bVisible;
        }

        /// <summary>
        /// To Remove Delta Cursor from Graph
        /// </summary>
        private bool RemoveDelta()
        {
            // Returns true only when the delta pair was shown; both lines, both labels and the gap
            // readouts are cleared together.
            bool bVisible = false;
            try
            {
                if (_DeltaShowed)
                {
                    // The delta pair is stored as two records, so both are deleted in time-domain
                    // mode.
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        DomainGraphBusinessLogic objDomainGraph = new DomainGraphBusinessLogic();
                        objDomainGraph.DeleteGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_One, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
                        objDomainGraph.DeleteGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_Two, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
                    }
                    _DeltaShowed = false;

                    lblDeltaTimeOne.Visible = false;
                    txtDeltaTimeOne.Text = "";
                    txtDeltaTimeOne.Visible = false;
                    txtDeltaValueOne.Text = "";
                    txtDeltaValueOne.Visible = false;

                    lblDeltaTimeTwo.Visible = false;
                    txtDeltaTimeTwo.Text = "";
                    txtDeltaTimeTwo.Visible = false;
                    txtDeltaValueTwo.Text = "";
                    txtDeltaValueTwo.Visible = false;

                    lblDeltaGap.Visible = false;
                    txtDeltaGap.Text = "";
                    txtDeltaGap.Visible = false;

                    lbldelta2.Visible = false;
                    txtdelta2.Text = "";
                    txtdelta2.Visible = false;
                    // toolStrip1 carries the delta readouts and is hidden along with them.
                    toolStrip1.Visible = false;
                    myPane.GraphObjList.Remove(_DeltaOneLine);
                    myPane.GraphObjList.Remove(_DeltaOneText);
                    myPane.GraphObjList.Remove(_DeltaTwoLine);
                    myPane.GraphObjList.Remove(_DeltaTwoText);
                    bVisible = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
            return bVisible;
        }

        /// <summary>
        /// To Remove Periodic Cursor from Graph
        /// </summary>
        private bool RemovePeriodic()
        {
            // Returns true only when the periodic set was shown. No stored record is deleted,
            // because SaveCursors never saves periodic cursors.
            bool bVisible = false;
            try
            {
                if (_PeriodicShowed)
                {
                    _PeriodicShowed = false;
                    lblPOne.Visible = false;
                    txtPOne.Text = "";
                    txtPOne.Visible = false;
                    txtPOneVal.Text = "";
                    txtPOneVal.Visible = false;

                    lblPTwo.Visible = false;
                    txtPTwo.Text = "";
                    txtPTwo.Visible = false;
                    txtPTwoVal.Text = "";
                    txtPTwoVal.Visible = false;

                    lblPThree.Visible = false;
                    txtPThree.Text = "";
                    txtPThree.Visible = false;
                    txtPThreeVal.Text = "";
                    txtPThreeVal.Visible = false;

                    lblPFour.Visible = false;
                    txtPFour.Text = "";
                    txtPFour.Visible = false;
                    txtPFourVal.Text = "";
                    txtPFourVal.Visible = false;

                    lblPFive.Visible = false;
                    txtPFive.Text = "";
                    txtPFive.Visible = false;
                    txtPFiveVal.Text = "";
                    txtPFiveVal.Visible = false;

                    lblPSix.Visible = false;
                    txtPSix.Text = "";
                    txtPSix.Visible = false;
                    txtPSixVal.Text = "";
                    txtPSixVal.Visible = false;

                    lblPSec.Visible = false;
                    lblPDt.Visible = false;
                    txtPDt.Text = "";
                    txtPDt.Visible = false;


                    // All six periodic lines and their labels are taken off the pane together with
                    // toolStrip2, which holds their readouts.
                    toolStrip2.Visible = false;
                    myPane.GraphObjList.Remove(_POneLine);
                    myPane.GraphObjList.Remove(_POneText);
                    myPane.GraphObjList.Remove(_PTwoLine);
                    myPane.GraphObjList.Remove(_PTwoText);
                    myPane.GraphObjList.Remove(_PThreeLine);
                    myPane.GraphObjList.Remove(_PThreeText);
                    myPane.GraphObjList.Remove(_PFourLine);
                    myPane.GraphObjList.Remove(_PFourText);
                    myPane.GraphObjList.Remove(_PFiveLine);
                    myPane.GraphObjList.Remove(_PFiveText);
                    myPane.GraphObjList.Remove(_PSixLine);
                    myPane.GraphObjList.Remove(_PSixText);
                    bVisible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
            return bVisible;
        }
        
        /// <summary>
        /// To Remove Time Domain Marker One
        /// </summary>
        private void removeMarkerOneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Repaints only when a marker was actually removed; clicking with no marker one
                // shown changes nothing.
                if (RemoveMarkerOne())
                {
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);                
            }
        }

        /// <summary>
        /// To Remove Time Domain Marker Two
        /// </summary>
        private void removeMarkerTwoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for marker two: repaint only after a real removal.
                if (RemoveMarkerTwo())
                {
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        /// <summary>
        /// To Remove Time Domain and FFT Delta Cursor
        /// </summary>
        private void removeDeltaCursorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Repaint only when the delta pair was present and removed.
                if (RemoveDelta())
                {
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        /// <summary>
        /// To Remove FFT Periodic Cursor
        /// </summary>
        private void removePeriodicCursorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Repaint only when periodic cursors were present and removed.
                if (RemovePeriodic())
                {
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        /// <summary>
        /// To clear all cursor
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is asked only when at least one cursor is shown. Point comments are
                // not touched by this command.
                if (_MarkerOneShowed || _MarkerTwoShowed || _DeltaShowed || _PeriodicShowed)
                {
                    if (MessageBox.Show(_ResManager.GetString("String26", BLShared.CurrentUICulture), _ResManager.GetString("String27", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Repaints once for all removed cursors, and only if at least one was
                        // removed.
                        if (RemoveAllCursors())
                        {
                            zedGraphControl.Invalidate();
                        }
                    } 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);                
            }
        }

        /// <summary>
        /// To remove all cursors
        /// </summary>
        private bool RemoveAllCursors()
        {
            // All four removers are called in separate statements, not one short-circuited
            // expression, so each cursor is cleared even after an earlier one returns true. The
            // result is true if any was removed. Each remover catches its own errors, so one
            // failure does not stop the rest.
            bool isVisible = false;
            if (RemoveMarkerOne())
                isVisible = true;
            if (RemoveMarkerTwo())
                isVisible = true;
            if (RemoveDelta())
                isVisible = true;
            if (RemovePeriodic())
                isVisible = true;
            return isVisible;
        }

        #endregion

        #region Frequency To Time 

        private void tsShowTimeDomain_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the frequency-domain switch, this view is unavailable with the static
                // licence flag set.
                if (LicenseLogic.p_StaticLicence)
                    return;
                frmDynamicTrending objTimeDomainForm = null;
                // Reuses the open time-domain form for the same category and measurement;
                // otherwise it creates one, gives it this form's Tag and MDI parent, and registers
                // it so later clicks bring it to front.
                objTimeDomainForm = DomainGraph.FindTimeDomainGraph(Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
                if (objTimeDomainForm == null)
                {
                    objTimeDomainForm = new frmDynamicTrending(DynamicMode.TimeDomain, _WaveFile, DisplayMode.Graph,SpecialFFTFunction.None);
                    objTimeDomainForm.Tag = this.Tag;
                    objTimeDomainForm.MdiParent = this.MdiParent;
                    DomainGraph.AddTimeDomainGraph(objTimeDomainForm);
                    objTimeDomainForm.Show();
                }
                else
                {
                    objTimeDomainForm.BringToFront();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        #endregion

        #region Point Comments

        /// <summary>
        /// To Save Point Comments
        /// </summary>
        private void SavePointComments()
        {
            try
            {
                // No wave file means no ID to key comments by, so nothing is saved.
                if (_WaveFile == null)
                    return;
                DomainGraphBusinessLogic objDomainGraph = new DomainGraphBusinessLogic();
                // The stored set is replaced, not merged. All comments for this wave file and
                // function are deleted first, and the current ones are written only if that delete
                // returns true.
                if (objDomainGraph.DeletePeakComments(Convert.ToInt32(_WaveFile.WaveFileID), _SpecialFFTFunction.GetHashCode()))
                {
                    // Iteration is driven by _CommentLines' keys; _CommentDots and _CommentTexts
                    // must hold the same keys, because each is indexed directly with them.
                    foreach (int nKey in _CommentLines.Keys)
                    {
                        ArrowObj objLine = _CommentLines[nKey] as ArrowObj;
                        TextObj objSymbol = _CommentDots[nKey] as TextObj;
                        TextObj objText = _CommentTexts[nKey] as TextObj;
                        // With the axis in kHz the coordinates are stored as they are. Otherwise
                        // both X values are divided by 1000 (a dot at X = 2500 is stored as 2.5),
                        // so stored X is on the kHz scale. Y values are never scaled.
                        if (_IsfftUnitkHz)
                        {
                            objDomainGraph.SavePeakComment(Convert.ToInt32(_WaveFile.WaveFileID), objSymbol.Location.X, objSymbol.Location.Y, objText.Location.X, objText.Location.Y, objText.Text.Trim(), _SpecialFFTFunction.GetHashCode());
                        }
                        else
                        {
                            objDomainGraph.SavePeakComment(Convert.ToInt32(_WaveFile.WaveFileID), objSymbol.Location.X / 1000.0d, objSymbol.Location.Y, objText.Location.X / 1000.0d, objText.Location.Y, objText.Text.Trim(), _SpecialFFTFunction.GetHashCode());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        /// <summary>
        /// To Remove Point Comments
        /// </summary>
        private bool RemovePointComments()
        {
            // Returns true only when at least one comment object was taken off the pane.
            bool bVisible = false;
            try
            {
                if (_WaveFile != null)
                {
                    DomainGraphBusinessLogic objDomainGraph = new DomainGraphBusinessLogic();
                    // Graph objects are removed only after the stored comments are deleted; if the
                    // delete returns false, the pane and the three collections are left as they
                    // were.
                    if (objDomainGraph.DeletePeakComments(Convert.ToInt32(_WaveFile.WaveFileID), _SpecialFFTFunction.GetHashCode()))
                    {
                        foreach (int nKey in _CommentLines.Keys)
                        {
                            ArrowObj objLine = _CommentLines[nKey] as ArrowObj;
                            TextObj objSymbol = _CommentDots[nKey] as TextObj;
                            TextObj objText = _CommentTexts[nKey] as TextObj;
                            myPane.GraphObjList.Remove(objLine);
                            myPane.GraphObjList.Remove(objSymbol);
                            myPane.GraphObjList.Remove(objText);
                            if (!bVisible)
                                bVisible = true;
                        }
                        // The counter and all three collections are reset together, so later
                        // _CommentCnt checks in the handlers stop offering removal.
                        _CommentCnt = 0;
                        _CommentLines.Clear();
                        _CommentDots.Clear();
                        _CommentTexts.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
            return bVisible;
        }

        #endregion

        #region  Common

        /// <summary>
        /// To Remove All Cursors and Comments
        /// </summary>
        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                bool isVisible = false;
                // Unlike the cursor-only clear, this also counts point comments, so the prompt
                // appears even when only comments exist.
                if (_MarkerOneShowed || _MarkerTwoShowed || _DeltaShowed || _PeriodicShowed || _CommentCnt > 0)
                {
                    if (MessageBox.Show(_ResManager.GetString("String28", BLShared.CurrentUICulture), _ResManager.GetString("String29", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (RemoveAllCursors())
                            isVisible = true;
                        // Point comments are removed only in frequency-domain mode; in time-domain
                        // mode only the cursors are cleared.
                        if (_CurrentMode == DynamicMode.FrequencyDomain)
                            if (RemovePointComments())
                                isVisible = true;
                        // One repaint covers both the cursor and comment removals.
                        if(isVisible)
                            zedGraphControl.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        /// <summary>
        /// To Add Point Comment
        /// </summary>
        private void tsPointComment_Click(object sender, EventArgs e)
        {
            // Only sets _IsAddComment; nothing is drawn here, and a second click leaves the flag
            // as it is.
            if (!_IsAddComment)
                _IsAddComment = true;
        }

        /// <summary>
        /// To Remove Point Comments
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt appears only when at least one comment exists; removal deletes the
                // stored set as well as the drawn objects.
                if (_CommentCnt > 0)
                {
                    if (MessageBox.Show(_ResManager.GetString("String30", BLShared.CurrentUICulture), _ResManager.GetString("String31", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (RemovePointComments())
                        {
                            zedGraphControl.Invalidate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        /// <summary>
        /// To Save the cursors and Comments
        /// </summary>
        private void tsSaveCursors_Click(object sender, EventArgs e)
        {
            try
            {
                // Time-domain mode saves cursors and every other mode saves point comments, so one
                // click never stores both.
                if (_CurrentMode == DynamicMode.TimeDomain)
                {
                    SaveCursors();
                }
                else
                {
                    SavePointComments();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message,Log.Level.Error);
            }
        }

        #endregion
    }
}
