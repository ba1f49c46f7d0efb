/*
 * Reads a stored WAVE recording, turns its 16-bit samples into a ZedGraph curve and handles mouse
 * work on that graph. ReadWaveFile takes the channel count, sample rate and bit depth from the
 * standard 44-byte RIFF header and scales each sample by the sensor's sensitivity unless the
 * measurement is manual. In time-domain mode it thins the samples to min/max pairs; otherwise it
 * windows the samples, runs an FFT and plots the magnitude bins. It fills the shared `list`
 * (plotted) and `originallist` (every value) and sets `myPane`, and the marker and delta readouts
 * later search `list` through GetPoint. The double-click handler edits or deletes point comments
 * kept in three collections that share one integer key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.IO;
using System.Resources;
using System.Drawing.Printing;
using System.Collections.Generic;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.Base_Classes;
using RentaZo.FFT;
using RentaZo.Sensor;

namespace RentaZo.DomainGraphs
{
    public partial class frmDynamicTrending : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true only when the wave stream was read and the graph built; a null wave file or
        /// a null stream returns false with no message, and any exception shows a localized error,
        /// is logged and also returns false.
        /// </summary>
        private bool ReadWaveFile()
        {
            bool successful = false;
            // Frequency-axis limit used in FFT mode; it stays 0 unless the sensor checks below set
            // it, and 0 makes the axis fall back to half the maximum frequency.
            int gmax = 0;

            try
            {
                if (_WaveFile != null)
                {
                    if (_WaveFile.IsValid())
                    {
                        int numCh;
                        int sampRat;
                        double numPts, dblt2, wsize, max, interval;
                        double maxX = 0, maxY = 0, minY = 0;

                        // When true, samples are plotted raw with no sensitivity scaling, and the
                        // time-domain Y axis scale and title are hidden further down.
                        bool isManual = false;
                        double? sensitivity = null;

                        Stream fileStream = _WaveFile.WaveFileStream;
                        if (fileStream != null)
                        {
                            // The same business-logic object is used later inside the sample loops
                            // to pick the scaling formula from CurrentType.
                            MeasurementBusinessLogic blMeasurement = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                            isManual = blMeasurement.IsManualMeasurement(Convert.ToInt32(_WaveFile.MeasurementID));

                            if (isManual == false)
                            {
                                // Ultrasound sets the µV title and, for a heterodyned sensor only,
                                // a gmax of 3; every other sensor type takes the else branch.
                                if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                                {
                                    _yTitle = "µV";
                                    NodeBusinessLogic nodeBusiness = new NodeBusinessLogic();
                                    MeasurementNode node = nodeBusiness.RetrieveCategory(Convert.ToInt32(_WaveFile.CategoryID));
                                    if (node.CategoryDetail.CategorySensor.IsDynamicHeterodyned)
                                    {
                                        gmax = 3;//Heterodyned Ultrasound type 
                                    }
                                }
                                else 
                                {
                                    // Only these two functions set a Y title; any other value
                                    // leaves `_yTitle` as it was before this read.
                                    if (_SpecialFFTFunction == SpecialFFTFunction.None)
                                    {
                                        _yTitle = "g";
                                    }
                                    else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                                    {
                                        _yTitle = "mm/s";
                                    }

                                    // The sensor's SoftID picks gmax; a SoftID matching neither
                                    // string leaves gmax at 0.
                                    NodeBusinessLogic nodeBusiness = new NodeBusinessLogic();
                                    MeasurementNode node = nodeBusiness.RetrieveCategory(Convert.ToInt32(_WaveFile.CategoryID));
                                    if (node.CategoryDetail.CategorySensor.SoftID == "0x0E01")
                                        gmax = 1; // 1 G     for 4524 , 8001
                                    else if (node.CategoryDetail.CategorySensor.SoftID == "0x0E02")
                                        gmax = 10;//10 G    for 4526 
                                }
                                // A missing sensitivity makes the measurement count as manual, so
                                // the raw counts are plotted, yet the Y title set above is kept.
                                sensitivity = blMeasurement.RetrieveSensitivity(Convert.ToInt32(_WaveFile.MeasurementID));
                                if (!sensitivity.HasValue)
                                {
                                    isManual = true;
                                }
                            }
                            else
                            {
                                // Manual measurements have no unit, so the Y axis title is
                                // cleared.
                                _yTitle = string.Empty;
                            }

                            // Offsets 22, 24 and 34 are the channel count, sample rate and
                            // bits-per-sample fields of the canonical RIFF/WAVE header, and sample
                            // data starts at byte 44.
                            BinaryReader reader1 = new BinaryReader(fileStream);
                            fileStream.Position = 22;
                            numCh = reader1.ReadInt16();
                            fileStream.Position = 24;
                            sampRat = reader1.ReadInt32();
                            fileStream.Position = 34;
                            dblt2 = reader1.ReadInt16();
                            // Number of sample frames: data bytes divided by bytes per frame.
                            // Example: an 88244-byte file at 16 bits and 1 channel gives (88244 -
                            // 44) / (2 * 1) = 44100 points.
                            numPts = ((int)(fileStream.Length - 44) / ((dblt2 / 8) * numCh));
                            // Bytes per second of audio; for 44100 Hz, 16 bits and mono this is
                            // 44100 * 2 = 88200.
                            wsize = (sampRat) * ((dblt2 / 8) * numCh);
                            // Duration in seconds, data bytes over bytes per second; the example
                            // above gives 88200 / 88200 = 1 second, which becomes the time-axis
                            // maximum.
                            max = ((numPts * (dblt2 / 8) * numCh) / wsize);

                            // Curves are cleared from the previous pane before `myPane` is pointed
                            // at the control's current pane, so a second read does not stack an
                            // old curve under the new one.
                            if (myPane != null)
                            {
                                myPane.CurveList.Clear();
                            }
                            myPane = zedGraphControl.GraphPane;

                            /* Time Domain */
                            fileStream.Position = 44;
                            // Both shared point lists are emptied so that markers and zooming
                            // never see points left over from an earlier read.
                            list.Clear();
                            originallist.Clear();


                            if (_CurrentMode == DynamicMode.TimeDomain)
                            {
                                // Seconds per sample; with the 1-second, 44100-point example each
                                // sample sits 1/44100 s after the one before.
                                interval = max / numPts;
                                // Chunk size for thinning to about `_tdpoints` plotted points.
                                // Example: 100000 points with `_tdpoints` of 1000 gives (100 + 1)
                                // * 2 = 202 samples per chunk, each chunk adding two points to
                                // `list`.
                                skipValue = ((int)numPts / _tdpoints + 1) * 2;

                                for (int i = 0; i < numPts; i++)
                                {
                                    double max1 = double.MinValue;
                                    double min1 = double.MaxValue;
                                    int maxIndex = 0, minIndex = 0;
                                    double tempVal = 0;

                                    // j walks one chunk of up to skipValue samples starting at i,
                                    // and the stream is read forward once per sample, so the file
                                    // is read in order exactly once.
                                    int j = i;
                                    for (; j < (i + skipValue) && j < numPts; j++)
                                    {
                                        // One Int16 is read per point regardless of the channel
                                        // count, while numPts was derived from whole frames.
                                        tempVal = Convert.ToInt32(reader1.ReadInt16());
                                        if (isManual == false)
                                        {
                                            if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                                            {
                                                // Raw counts are divided by 65535, multiplied by 5
                                                // and divided by 10^(sensitivity/20), the amplitude
                                                // ratio for a value in decibels; the ultrasound
                                                // branch then multiplies by 1000000 and the
                                                // accelerometer branch divides by 0.1.
                                                tempVal = (Convert.ToDouble(tempVal) / 65535) * 5 / (Math.Pow(10, Convert.ToDouble(sensitivity) / 20)) * 1000000;
                                            }
                                            if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                                            {
                                                tempVal = (Convert.ToDouble(tempVal) / 65535) * 5 / (Math.Pow(10, Convert.ToDouble(sensitivity) / 20)) / 0.1;
                                            }
                                        }

                                        if (tempVal > max1)
                                        {
                                            max1 = tempVal;
                                            maxIndex = j;
                                        }

                                        if (tempVal < min1)
                                        {
                                            min1 = tempVal;
                                            minIndex = j;
                                        }
                                        originallist.Add(interval * (double)j, tempVal);
                                        if (tempVal > maxY)
                                        {
                                            maxY = tempVal;
                                        }
                                        if (tempVal < minY)
                                        {
                                            minY = tempVal;
                                        }
                                    }
                                    // A chunk's max and min go into the plotted list only when the
                                    // chunk stopped before the end of the data, so the final chunk
                                    // reaching numPts is kept in `originallist` only; within a
                                    // pair the max point comes first even when its X is larger.
                                    if ((j < numPts))
                                    {
                                        list.Add(interval * (double)maxIndex, max1);
                                        list.Add(interval * (double)minIndex, min1);
                                    }

                                    // Jumps i to the last sample read, so the loop's i++ starts
                                    // the next chunk right after it and no sample is read twice.
                                    i = j - 1;  
                                }

                                GC.Collect();
                                // minY and maxY started at 0, so the time-domain Y range always
                                // includes zero.
                                maxX = max;

                                _xTitle = "Seconds";
                                // Adds 15% headroom above the highest sample so the peak is not
                                // drawn on the frame.
                                maxY *= 1.15;
                            }
                            /* FFT */
                            else
                            {
                                double[] aundtData;
                                // With fullfft the FFT input is every sample in the file, scaled
                                // like the time-domain path; otherwise it is the Y values already
                                // held in `fftselected`, truncated to short.
                                if (fullfft == true)
                                {
                                    aundtData = new double[Convert.ToInt32(numPts)];
                                    for (int i = 0; i < numPts; i++)
                                    {
                                        aundtData[i] = Convert.ToInt32(reader1.ReadInt16());
                                        if (isManual == false)
                                        {
                                            if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                                            {
                                                aundtData[i] = Convert.ToDouble(aundtData[i]) / 65535 * 5 / (Math.Pow(10, Convert.ToDouble(sensitivity) / 20)) * 1000000;
                                            }

                                            if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                                            {
                                                aundtData[i] = (Convert.ToDouble(aundtData[i])) / 65535 * 5 / (Math.Pow(10, Convert.ToDouble(sensitivity) / 20)) / 0.1;
                                            }
                                        }
                                    }
                                    GC.Collect();
                                }
                                else
                                {
                                    GC.Collect();
                                    aundtData = new double[fftselected.Count];
                                    for (int y = 0; y < fftselected.Count; y++)
                                    {
                                        aundtData[y] = (short)fftselected[y].Y;
                                    }
                                }

                                // The FFT object is sized by the real sample count and the file's
                                // sample rate, and it supplies the window, the maximum frequency
                                // and the kHz/Hz unit used below.
                                FFT.FFT objFFT = new FFT.FFT(aundtData.Length, sampRat);

                                //To minimize the number of processing in the FFT will require the number of data length round to the nerest power of 2
                                int i_len = (int)Math.Ceiling(Math.Log((double)aundtData.Length) / 0.693147181);
                                // 0.693147181 is ln 2, so i_len is log2 of the length rounded up,
                                // and the doubling loop makes ad = 2^i_len. Example: 1000 samples
                                // give log2 ≈ 9.97, i_len 10, ad 1024; a single sample gives i_len
                                // 0 and ad stays 2.
                                int ad = 2;
                                for (int i = 1; i < i_len; i++)
                                {
                                    ad += ad;
                                }

                                // Samples fill the first aundtData.Length slots and the rest stay
                                // 0, padding the input up to the power-of-two size.
                                double[] dSrc = new double[ad];

                                //Create the wave input and apply the selected windows type
                                objFFT.Make_Window_Wave(objFFT.p_sWindowType);
                                // Each sample is multiplied by the window value at the same index
                                // before FFTDb, which takes the padded buffer by reference
                                // together with the unpadded length.
                                for (int i = 0; i < aundtData.Length; i++)
                                {
                                    dSrc[i] = aundtData[i] * objFFT.fWindow[i];
                                }

                                //Calculate the FFT with dB conversion enable
                                double[] adbData = objFFT.FFTDb(ref dSrc, aundtData.Length);
                                GC.Collect();

                                //Calculate the XScale interval and add into Graph Panel
                                interval = (objFFT.MaxFrequency / objFFT.XLength);

                                // MaxValue is reset and then rebuilt only from the bins that are
                                // plotted, so it sets the Y-axis top.
                                objFFT.MaxValue = 0;
                                for (int i = 0; i < adbData.Length; i++)
                                {
                                    double dcomp = 1.0;

                                    // Velocity mode scales bin i by 9806.7 / (2π * interval * i),
                                    // leaving bin 0 at 1 because its frequency is zero; when the
                                    // axis is in kHz the extra division by 1000 makes the divisor
                                    // the frequency in Hz in both units.
                                    if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                                    {
                                        if (i > 0)
                                        {
                                            dcomp = 9806.7 / (2 * Math.PI * interval * i);
                                            if (objFFT.IsUnitInkHz)
                                                dcomp = dcomp / 1000;
                                        }
                                    }

                                    // dfreq is the bin frequency in Hz whatever the axis unit, and
                                    // bins below 10 Hz are left off both lists and out of
                                    // MaxValue, so nothing is plotted below 10 Hz.
                                    double dfreq = interval * i;
                                    if (objFFT.IsUnitInkHz == true)
                                        dfreq = dfreq * 1000;

                                    if (dfreq >= 10)
                                    {
                                        double dval = adbData[i] * dcomp;

                                        if (dval > objFFT.MaxValue)
                                            objFFT.MaxValue = dval;

                                        list.Add((interval * i), (adbData[i] * dcomp));
                                        originallist.Add((interval * i), (adbData[i] * dcomp));
                                    }
                                }
                                // The FFT Y range starts at 0 and gets the same 15% headroom as
                                // the time domain, while X values keep the axis unit that interval
                                // is in.
                                maxY = objFFT.MaxValue*1.15;
                                maxX = objFFT.MaxFrequency;
                                minY = 0;

                                // Both the current and the original unit flags are recorded so
                                // that later unit changes can be undone back to what the FFT
                                // produced.
                                if (objFFT.IsUnitInkHz == true)
                                {
                                    _xTitle = "kHz";
                                    _IsfftUnitkHz = true;
                                }
                                else
                                {
                                    _xTitle = "Hz";
                                    _IsfftUnitkHz = false;
                                }

                                _OriginalfftUnit = _xTitle;
                            }
                            // Set in both modes, marking the pane as holding the freshly read
                            // data.
                            _IsOriginalfft = true;

                            // The only curve plotted is the thinned or filtered `list`;
                            // `originallist` holds the complete values but is not drawn here.
                            LineItem curve = myPane.AddCurve("", list, Color.Blue, SymbolType.None);
                            curve.Line.IsOptimizedDraw = true;
                            curve.Symbol.Fill.Type = FillType.None;
                            curve.Symbol.IsVisible = false;
                            myPane.Title.IsVisible = false;
                            myPane.Margin.Top = 20;
                            myPane.Margin.Right = 5;
                            myPane.Legend.IsVisible = false;

                            myPane.XAxis.Title.Text = _xTitle;
                            myPane.YAxis.Title.Text = _yTitle;
                            myPane.XAxis.Title.FontSpec.Size = 8;
                            myPane.YAxis.Title.FontSpec.Size = 8;
                            myPane.XAxis.Scale.FontSpec.Size = 8;
                            myPane.YAxis.Scale.FontSpec.Size = 8;

                            // Only the time domain hides the Y scale for manual data; the FFT view
                            // keeps it even without sensitivity scaling.
                            if (_CurrentMode == DynamicMode.TimeDomain)
                            {
                                if (isManual)
                                {
                                    myPane.YAxis.Scale.IsVisible = false;
                                    myPane.YAxis.Title.IsVisible = false;
                                }
                            }

                            // The time axis ends at the recording's duration, and the frequency
                            // axis ends at gmax when a sensor check set one, otherwise at half of
                            // MaxFrequency.
                            if (_CurrentMode == DynamicMode.TimeDomain)
                            {
                                myPane.XAxis.Scale.Max = maxX;
                            }
                            else
                            {
                                if (gmax > 0)
                                {
                                    myPane.XAxis.Scale.Max = gmax;
                                }
                                else
                                {
                                    myPane.XAxis.Scale.Max = (maxX / 2);
                                }
                            }
                            myPane.YAxis.Scale.Max = maxY;
                            myPane.YAxis.Scale.Min = minY;
                            // Records the X-axis title under the current zoom-stack depth, so the
                            // title can be paired with its zoom level later.
                            _ZoomTitleStack.Add(myPane.ZoomStack.Count, myPane.XAxis.Title.Text);

                            zedGraphControl.AxisChange();

                            // Handlers are removed before being added, so each event runs its
                            // handler once however many reads have happened.
                            zedGraphControl.MouseClick -= new MouseEventHandler(_Graph_MouseClick);
                            zedGraphControl.MouseDownEvent -= new ZedGraphControl.ZedMouseEventHandler(_Graph_MouseDownEvent);
                            zedGraphControl.MouseMoveEvent -= new ZedGraphControl.ZedMouseEventHandler(_Graph_MouseMoveEvent);
                            zedGraphControl.MouseUpEvent -= new ZedGraphControl.ZedMouseEventHandler(_Graph_MouseUpEvent);
                            zedGraphControl.MouseDoubleClick -= new MouseEventHandler(_Graph_MouseDoubleClick);
                            zedGraphControl.MouseClick += new MouseEventHandler(_Graph_MouseClick);
                            zedGraphControl.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(_Graph_MouseDownEvent);
                            zedGraphControl.MouseMoveEvent += new ZedGraphControl.ZedMouseEventHandler(_Graph_MouseMoveEvent);
                            zedGraphControl.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(_Graph_MouseUpEvent);
                            zedGraphControl.MouseDoubleClick += new MouseEventHandler(_Graph_MouseDoubleClick);

                            // Reached only when the stream was non-null and every step above ran
                            // without an exception.
                            successful = true;
                        }
                    }
                    else
                    {
                        successful = false;
                    }
                }
                // Collection runs after every path through the try, including a null wave file, to
                // free the large sample buffers.
                GC.Collect();
            }
            catch (Exception err)
            {
                // The user sees only the localized resource text, while the exception message goes
                // to the log.
                successful = false;
                MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture), _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(err.Message, Log.Level.Error);
                GC.Collect();
            }

            return successful;
        }

        /// <summary>
        /// Opens the comment dialog for a double-clicked comment text or dot, then either updates
        /// the text or, after a yes/no confirmation, removes that comment's dot, line and text and
        /// saves the remaining comments.
        /// </summary>
        private void _Graph_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                PointF clickPoint = new PointF(e.X, e.Y);
                ZedGraphControl zgc = (ZedGraphControl)sender;
                GraphPane pane = zgc.MasterPane.FindChartRect(clickPoint);

                Graphics g = this.CreateGraphics();
                object st;
                int i;
                // The nearest-object search runs on `myPane`, not on the pane found under the
                // click, and `st` stays null when nothing is near the point.
                myPane.FindNearestObject(clickPoint, g, out st, out i);

                if (st != null)
                {
                    TextObj selectedObject = st as TextObj;
                    if (selectedObject != null)
                    {
                        if (selectedObject.Tag != null)
                        {
                            // Comment objects carry tags of two letters followed by their integer
                            // key, so "CT5" and "CD5" both stand for comment 5, and either one
                            // opens the same text object.
                            if (selectedObject.Tag.ToString().Contains("CT") == true || selectedObject.Tag.ToString().Contains("CD") == true)
                            {
                                // Substring(2) drops the two-letter prefix; a tag whose rest is
                                // not a number throws here and is reported by the catch below.
                                int key = Convert.ToInt32(selectedObject.Tag.ToString().Substring(2));
                                selectedObject = _CommentTexts[key] as TextObj;

                                frmComments frm = new frmComments();
                                frm.Comment = selectedObject.Text;
                                frm.ShowDialog();

                                // HasChanged is checked first, so when a dialog reports both an
                                // edit and a delete, only the edit is applied.
                                if (frm.HasChanged)
                                {
                                    selectedObject.Text = frm.Comment;
                                    zedGraphControl.Invalidate();
                                }
                                else if (frm.Deleted)
                                {
                                    DialogResult confirm = MessageBox.Show(_ResManager.GetString("String12", BLShared.CurrentUICulture), _ResManager.GetString("String13", BLShared.CurrentUICulture),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (confirm == DialogResult.Yes)
                                    {
                                        TextObj Dot = _CommentDots[key] as TextObj;
                                        ArrowObj Line = _CommentLines[key] as ArrowObj;
                                        TextObj Text = _CommentTexts[key] as TextObj;

                                        // The three collections share one key per comment, so all
                                        // three entries are removed together along with their
                                        // graph objects, keeping them in step.
                                        _CommentDots.Remove(key);
                                        _CommentLines.Remove(key);
                                        _CommentTexts.Remove(key);

                                        myPane.GraphObjList.Remove(Dot);
                                        myPane.GraphObjList.Remove(Line);
                                        myPane.GraphObjList.Remove(Text);

                                        // Saving happens after removal, so the deleted comment is
                                        // not written back.
                                        SavePointComments();

                                        zedGraphControl.Invalidate();
                                    }
                                }
                            }

                        }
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
        /// Returning true tells ZedGraph the mouse-up is handled, so it skips its default handling;
        /// true is returned only when a drag of one of this form's objects was in progress.
        /// </summary>
        private bool _Graph_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            bool successful = false;
            try
            {
                // Ends the drag state so that later mouse moves no longer move the marker or delta
                // line.
                if (_MouseDrag)
                {
                    zedGraphControl.ResumeLayout();
                    _MouseDrag = false;
                    _dragObject = DragObject.None;
                    successful = true;
                }
                else
                {
                    successful = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
            return successful;
        }

        /// <summary>
        /// Linear scan of the plotted `list` for the first point, in list order, whose X is at or
        /// past xValue; returns null when the list is empty or xValue is beyond every point.
        /// </summary>
        private PointPair GetPoint(double xValue)
        {
            PointPair selectedPoint = null;
            try
            {
                // Because the search runs over the thinned list, a marker in the time domain
                // reports the nearest plotted min or max point rather than the raw sample under
                // it.
                for (int i = 0; i < list.Count; i++)
                {
                    PointPair point = list[i];
                    if (xValue <= point.X)
                    {
                        selectedPoint = point;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
            return selectedPoint;
        }

        /// <summary>
        /// Fills the first marker's value boxes from the plotted point at or after the marker's X,
        /// then sets its units from the mode and sensor type.
        /// </summary>
        private void ShowMarkerOneValues()
        {
            try
            {
                if (_MarkerOneLine != null)
                {
                    // When no point is found the boxes keep their previous text, but the unit
                    // labels below are still refreshed.
                    PointPair point = GetPoint(_MarkerOneLine.Location.X);
                    if (point != null)
                    {
                        txtMOneTime.Text = (Math.Round(point.X, 5)).ToString(BLShared.CurrentCulture);
                        txtMOneValue.Text = (Math.Round(point.Y, 5)).ToString(BLShared.CurrentCulture);
                    }

                    MeasurementBusinessLogic blMeasurement = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                    // The time domain shows µV for ultrasound and g for every other sensor even in
                    // velocity mode, while the FFT view takes its X unit from the axis title and
                    // can show mm/s.
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        lblM1XUnit.Text = "sec";
                        if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            lblM1YUnit.Text = "µV";
                        }
                        else
                        {
                            lblM1YUnit.Text = "g";
                        }
                    }
                    else
                    {
                        lblM1XUnit.Text = myPane.XAxis.Title.Text;
                        if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            lblM1YUnit.Text = "µV";
                        }
                        else if (_SpecialFFTFunction == SpecialFFTFunction.None)
                        {
                            lblM1YUnit.Text = "g";
                        }
                        else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                        {
                            lblM1YUnit.Text = "mm/s";
                        }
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
        /// Same steps as the first marker, writing to the second marker's boxes and labels.
        /// </summary>
        private void ShowMarkerTwoValues()
        {
            try
            {
                if (_MarkerTwoLine != null)
                {
                    PointPair point = GetPoint(_MarkerTwoLine.Location.X);
                    if (point != null)
                    {
                        txtMTwoTime.Text = (Math.Round(point.X, 5)).ToString(BLShared.CurrentCulture);
                        txtMTwoValue.Text = (Math.Round(point.Y, 5)).ToString(BLShared.CurrentCulture);
                    }

                    MeasurementBusinessLogic blMeasurement = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        lblM2XUnit.Text = "sec";
                        if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            lblM2YUnit.Text = "µV";
                        }
                        else
                        {
                            lblM2YUnit.Text = "g";
                        }
                    }
                    else
                    {
                        lblM2XUnit.Text = myPane.XAxis.Title.Text;
                        if (blMeasurement.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            lblM2YUnit.Text = "µV";
                        }
                        else if (_SpecialFFTFunction == SpecialFFTFunction.None)
                        {
                            lblM2YUnit.Text = "g";
                        }
                        else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                        {
                            lblM2YUnit.Text = "mm/s";
                        }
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
        /// Shows the points under both delta lines, their gap `_DeltaGrap`, and the reciprocal of
        /// that gap when it is non-zero.
        /// </summary>
        private void ShowDeltaValues()
        {
            try
            {
                PointPair deltaOnePoint = null, deltaTwoPoint = null;
                if (_DeltaOneLine != null)
                {
                    deltaOnePoint = GetPoint(_DeltaOneLine.Location.X);
                }
                if (_DeltaTwoLine != null)
                {
                    deltaTwoPoint = GetPoint(_DeltaTwoLine.Location.X);
                }

                if (deltaOnePoint != null)
                {
                    txtDeltaTimeOne.Text = (Math.Round(deltaOnePoint.X, 5)).ToString(BLShared.CurrentCulture);
                    txtDeltaValueOne.Text = (Math.Round(deltaOnePoint.Y, 5)).ToString(BLShared.CurrentCulture);
                }
                if (deltaTwoPoint != null)
                {
                    txtDeltaTimeTwo.Text = (Math.Round(deltaTwoPoint.X, 5)).ToString(BLShared.CurrentCulture);
                    txtDeltaValueTwo.Text = (Math.Round(deltaTwoPoint.Y, 5)).ToString(BLShared.CurrentCulture);
                }

                // The gap is shown as stored, so it can be negative when the second line lies left
                // of the first.
                txtDeltaGap.Text = (Math.Round(_DeltaGrap, 5)).ToString(BLShared.CurrentCulture);

                // A zero gap hides the reciprocal box instead of dividing by zero.
                if (_DeltaGrap != 0)
                {
                    lbldelta2.Visible = true;
                    txtdelta2.Visible = true;
                    // In the time domain the reciprocal turns a period into a frequency. Example:
                    // a gap of 0.02 s gives 1 / 0.02 = 50, shown with the Hz label.
                    double dbl = 1 / Math.Abs(_DeltaGrap);
                    txtdelta2.Text = (Math.Round(dbl, 5)).ToString(BLShared.CurrentCulture);
                }
                else
                {
                    lbldelta2.Visible = false;
                    txtdelta2.Text = "";
                    txtdelta2.Visible = false;
                }

                // The time domain uses fixed second and µV labels for every sensor type.
                if (_CurrentMode == DynamicMode.TimeDomain)
                {
                    lblDeltaGap.Text = "dT";
                    lblD1timeUnit.Text = "sec";
                    lblD1valueUnit.Text = "µV";
                    lblD2timeUnit.Text = "sec";
                    lblD2valueUnit.Text = "µV";
                    lblDeltaOneUnit.Text = "sec";
                    lblFrequencyUnit.Text = "Hz";
                }
                else
                {
                    // In the FFT view the X-type labels follow the axis title and the value labels
                    // are left blank.
                    lblDeltaGap.Text = "dF";
                    lblD1timeUnit.Text = myPane.XAxis.Title.Text;
                    lblD1valueUnit.Text = "";
                    lblD2timeUnit.Text = myPane.XAxis.Title.Text;
                    lblD2valueUnit.Text = "";
                    lblDeltaOneUnit.Text = myPane.XAxis.Title.Text;
                    lblFrequencyUnit.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
    }
}
