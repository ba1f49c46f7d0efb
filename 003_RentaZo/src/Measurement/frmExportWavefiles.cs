/*
 * Lets the user pick sensors and an optional date range, lists the measurements that carry an
 * attached wave file, and writes the checked ones as files into a chosen folder. On Load, the
 * sensor views are fetched into _ExtViews and shown, all checked. The measurements for the checked
 * sensors are then queried into _WaveList and shown grouped by sensor. The two filter boxes only
 * redraw the lists from these cached collections; only Apply queries again. Export matches the
 * checked list items back to _WaveList by wave file ID, fetches each wave file and writes its
 * bytes to disk, advancing the progress bar. Every handler and helper wraps a failure in a
 * GARRALIAException carrying the message, the form name and the method signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Views.Sensor;
using RentaZo.Sensor;
using System.IO;
using System.Resources;
using System.Reflection;
using Flac2Wav;
using Infragistics.Win.UltraWinListView;
namespace RentaZo.Measurement
{
    public partial class frmExportWavefiles : Form
    {
        #region Resource Manager
        /// <summary>
        /// Message box and dialog texts are looked up by key from this table, always with
        /// BLShared.CurrentUICulture, so the shown language follows that setting rather than the
        /// thread culture.
        /// </summary>
        private ResourceManager _ResManager =
            new ResourceManager("RentaZo.Measurement.MeasurementStrings",
                                  Assembly.GetExecutingAssembly());
        #endregion

        #region Instance Variables
        /// <summary>
        /// Cache of measurements that have an attached wave file, filled only by LoadWavefiles.
        /// FillWavefilesList draws from it and LoadExportList selects from it, so both see the same
        /// set until the next Apply.
        /// </summary>
        List<MeasurementBase> _WaveList = new List<MeasurementBase>();
        /// <summary>
        /// Sensor views shown on the sensor tab; replaced as a whole by LoadDynamicSensors and read
        /// by FillDynamicSensorList on every filter change.
        /// </summary>
        List<SensorView> _ExtViews = new List<SensorView>();
        #endregion

        #region Constructors
        public frmExportWavefiles()
        {
            // Only builds the controls; all data loading waits for the Load event, so the sensor
            // and wave lists are empty until the form is shown.
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        // Load Wavefiles
        private void LoadWavefiles()
        {
            // Rebuilds _WaveList from the store for the sensors checked on the sensor tab, using
            // the date range only when the date range box is checked.
            try
            {
                // Get checked external sensors
                List<string> ExtCheckedList = new List<string>();
                // The keys of the sensor items are SoftIDs, set in FillDynamicSensorList, so the
                // query receives SoftIDs. A sensor hidden by the sensor filter is not in the list
                // at all and so is never queried, even if it was checked before filtering.
                for (int i = 0; i < uvlExtList.CheckedItems.Count; i++)
                {
                    ExtCheckedList.Add(uvlExtList.CheckedItems[i].Key);
                }

                // Get measurements
                List<MeasurementBase> MeasList = new List<MeasurementBase>();

                // Cleared before the query, so if the query throws, the cache stays empty rather
                // than keeping the previous results.
                _WaveList.Clear();

                    // Convert.ToDateTime turns a null editor value into DateTime.MinValue, so an
                    // empty editor widens that end of the range instead of failing.
                    if (ucApplyDateRange.Checked)
                    {
                        MeasList = MeasurementBusinessLogic.RetrieveMeasurements(
                            ExtCheckedList,
                            Convert.ToDateTime(dtpFromDate.Value),
                            Convert.ToDateTime(dtpToDate.Value));
                    }
                    else
                    {
                        MeasList = MeasurementBusinessLogic.RetrieveMeasurements(ExtCheckedList);
                    }

                    ExtendedMeasurement ExtMeas = null;
                    AcceleroDynamicMeasurement AccDynMeas=null;
                    // Only two measurement types are kept, and only those whose AttachedWaveFile
                    // is not null; any other type, or one without a wave file, is dropped here.
                    // LoadExportList relies on this, because it reads AttachedWaveFile without a
                    // null check.
                    foreach (MeasurementBase t in MeasList)
                    {
                        // The ExtendedMeasurement cast is tried first; the
                        // AcceleroDynamicMeasurement cast runs only when that one fails.
                        ExtMeas = t as ExtendedMeasurement;

                        if (ExtMeas != null)
                        {
                            if (ExtMeas.AttachedWaveFile != null)
                            {
                                _WaveList.Add(ExtMeas);
                            }
                        }
                        else
                        {
                            AccDynMeas = t as AcceleroDynamicMeasurement;

                            if ((AccDynMeas != null)&&(AccDynMeas.AttachedWaveFile != null))
                            {
                                    _WaveList.Add(AccDynMeas);
                            }
                        }
                    }
            }
            catch (Exception exc)
            {
                // Only the message text is carried into the new exception, together with the form
                // name and method name.
                throw new GARRALIAException(exc.Message, "frmExportWavefiles", "LoadWavefiles()");
            }
        }

        //Fill Wavefiles List
        private void FillWavefilesList(string FilterSensor, string FilterTimeStamp)
        {
            // Redraws the wave tab from _WaveList without querying the store. Every redraw drops
            // the user's earlier check marks and adds all matching items checked again.
            try
            {
                ulvWavefiles.Items.Clear();

                // An empty keyword list means no filter on that field. When both lists have
                // keywords, an item must match at least one keyword of each.
                List<string> FilterSKeywords = BLShared.GetFilterKeywords(FilterSensor);
                List<string> FilterTSkeywords = BLShared.GetFilterKeywords(FilterTimeStamp);

                foreach (MeasurementBase t in _WaveList)
                {
                    ExtendedMeasurement ExtMeas = t as ExtendedMeasurement;
                    if (ExtMeas != null)
                    {
                        if (ExtMeas.AttachedWaveFile != null)
                        {
                            Boolean include = true;

                            // Matching is a plain case-sensitive substring test. For example,
                            // keyword "Pump" matches sensor "Pump A" but not "pump A". Timestamp
                            // keywords are tested against the same short date and short time text
                            // that the timestamp column shows, formatted with BLShared.PCCulture,
                            // so a keyword typed as it appears in that column will match.
                            if (FilterSKeywords.Count > 0 && FilterTSkeywords.Count > 0)
                            {
                                String DateText = String.Format(BLShared.PCCulture, "{0:d}", ExtMeas.MeasuredDateTime);
                                String TimeText = String.Format(BLShared.PCCulture, "{0:t}", ExtMeas.MeasuredDateTime);
                                String DateTimeText = DateText + " " + TimeText;

                                var filterRes = FilterSKeywords.Where(c => ExtMeas.Sensor.SensorName.Contains(c));
                                var filterRes2 = FilterTSkeywords.Where(c => DateTimeText.Contains(c));

                                // Count of zero means no keyword matched that field, so the item
                                // is left out.
                                if (filterRes.Count() == 0 || filterRes2.Count() == 0) { include = false; }
                            }
                            else if (FilterSKeywords.Count > 0)
                            {
                                var filterRes = FilterSKeywords.Where(c => ExtMeas.Sensor.SensorName.Contains(c));

                                if (filterRes.Count() == 0) { include = false; }

                            }
                            else if (FilterTSkeywords.Count > 0)
                            {

                                String DateText = String.Format(BLShared.PCCulture, "{0:d}", ExtMeas.MeasuredDateTime);
                                String TimeText = String.Format(BLShared.PCCulture, "{0:t}", ExtMeas.MeasuredDateTime);
                                String DateTimeText = DateText + " " + TimeText;

                                var filterRes2 = FilterTSkeywords.Where(c => DateTimeText.Contains(c));
                                if (filterRes2.Count() == 0) { include = false; }
                            }

                            // Items that fail the filter are not in the list at all, so they
                            // cannot be checked and LoadExportList will not export them.
                            if (include)
                            {

                                UltraListViewGroup g = null;
                                // One group per sensor, keyed by SoftID and titled with the sensor
                                // name. The first matching measurement of a sensor creates the
                                // group, and later ones reuse it.
                                if (!ulvWavefiles.Groups.Exists(ExtMeas.Sensor.SoftID))
                                {
                                    g = new UltraListViewGroup();
                                    g.Key = ExtMeas.Sensor.SoftID;
                                    g.Text = ExtMeas.Sensor.SensorName;
                                    ulvWavefiles.Groups.Add(g);
                                }
                                else
                                {
                                    g = ulvWavefiles.Groups[ExtMeas.Sensor.SoftID];
                                }

                                // Create measurement list item
                                UltraListViewSubItem osi1 = new UltraListViewSubItem();
                                // The sub items go in the order sample rate, number of samples,
                                // bits per sample, timestamp. This matches the order of the sub
                                // item columns in the designer, which show the timestamp column
                                // first on screen.
                                osi1.Value = ExtMeas.AttachedWaveFile.SampleRate;

                                UltraListViewSubItem osi2 = new UltraListViewSubItem();
                                osi2.Value = ExtMeas.AttachedWaveFile.NumberOfSamples;

                                UltraListViewSubItem osi3 = new UltraListViewSubItem();
                                osi3.Value = ExtMeas.AttachedWaveFile.BitsPerSample;

                                String d = String.Format(BLShared.PCCulture, "{0:d}", ExtMeas.MeasuredDateTime);
                                String time = String.Format(BLShared.PCCulture, "{0:t}", ExtMeas.MeasuredDateTime);
                                UltraListViewSubItem osi4 = new UltraListViewSubItem();
                                osi4.Value = d + " " + time;

                                UltraListViewSubItem[] osilist = new UltraListViewSubItem[4] { osi1, osi2, osi3, osi4 };

                                UltraListViewItem oli = new UltraListViewItem(ExtMeas.AttachedWaveFile.WaveFileName, osilist);
                                // The item key is the wave file ID as text; LoadExportList matches
                                // checked items to measurements through this key.
                                oli.Key = ExtMeas.AttachedWaveFile.WaveFileID.ToString();
                                oli.Value = ExtMeas.AttachedWaveFile.WaveFileName;
                                oli.CheckState = CheckState.Checked;

                                ulvWavefiles.Items.Add(oli);
                                // The group is assigned after the item is in the list's Items
                                // collection.
                                oli.Group = g;
                            }
                        }
                    }
                    else
                    {
                        // The same filter and item building as the branch above, applied to
                        // accelerometer dynamic measurements.
                        AcceleroDynamicMeasurement accDynMeas = t as AcceleroDynamicMeasurement;
                        if (accDynMeas != null)
                        {
                            if (accDynMeas.AttachedWaveFile != null)
                            {
                                Boolean include = true;

                                if (FilterSKeywords.Count > 0 && FilterTSkeywords.Count > 0)
                                {
                                    String DateText = String.Format(BLShared.PCCulture, "{0:d}", accDynMeas.MeasuredDateTime);
                                    String TimeText = String.Format(BLShared.PCCulture, "{0:t}", accDynMeas.MeasuredDateTime);
                                    String DateTimeText = DateText + " " + TimeText;

                                    var filterRes = FilterSKeywords.Where(c => accDynMeas.Sensor.SensorName.Contains(c));
                                    var filterRes2 = FilterTSkeywords.Where(c => DateTimeText.Contains(c));

                                    if (filterRes.Count() == 0 || filterRes2.Count() == 0) { include = false; }
                                }
                                else if (FilterSKeywords.Count > 0)
                                {
                                    var filterRes = FilterSKeywords.Where(c => accDynMeas.Sensor.SensorName.Contains(c));

                                    if (filterRes.Count() == 0) { include = false; }

                                }
                                else if (FilterTSkeywords.Count > 0)
                                {

                                    String DateText = String.Format(BLShared.PCCulture, "{0:d}", accDynMeas.MeasuredDateTime);
                                    String TimeText = String.Format(BLShared.PCCulture, "{0:t}", accDynMeas.MeasuredDateTime);
                                    String DateTimeText = DateText + " " + TimeText;


                                    var filterRes2 = FilterTSkeywords.Where(c => DateTimeText.Contains(c));
                                    if (filterRes2.Count() == 0) { include = false; }
                                }

                                if (include)
                                {

                                    UltraListViewGroup g = null;
                                    if (!ulvWavefiles.Groups.Exists(accDynMeas.Sensor.SoftID))
                                    {
                                        g = new UltraListViewGroup();
                                        g.Key = accDynMeas.Sensor.SoftID;
                                        g.Text = accDynMeas.Sensor.SensorName;
                                        ulvWavefiles.Groups.Add(g);
                                    }
                                    else
                                    {
                                        g = ulvWavefiles.Groups[accDynMeas.Sensor.SoftID];
                                    }

                                    // Create measurement list item
                                    UltraListViewSubItem osi1 = new UltraListViewSubItem();
                                    osi1.Value = accDynMeas.AttachedWaveFile.SampleRate;

                                    UltraListViewSubItem osi2 = new UltraListViewSubItem();
                                    osi2.Value = accDynMeas.AttachedWaveFile.NumberOfSamples;

                                    UltraListViewSubItem osi3 = new UltraListViewSubItem();
                                    osi3.Value = accDynMeas.AttachedWaveFile.BitsPerSample;

                                    String d = String.Format(BLShared.PCCulture, "{0:d}", accDynMeas.MeasuredDateTime);
                                    String time = String.Format(BLShared.PCCulture, "{0:t}", accDynMeas.MeasuredDateTime);

                                    UltraListViewSubItem osi4 = new UltraListViewSubItem();
                                    osi4.Value = d + " " + time;

                                    UltraListViewSubItem[] osilist = new UltraListViewSubItem[4] { osi1, osi2, osi3, osi4 };

                                    UltraListViewItem oli = new UltraListViewItem(accDynMeas.AttachedWaveFile.WaveFileName, osilist);
                                    oli.Key = accDynMeas.AttachedWaveFile.WaveFileID.ToString();
                                    oli.Value = accDynMeas.AttachedWaveFile.WaveFileName;
                                    oli.CheckState = CheckState.Checked;

                                    ulvWavefiles.Items.Add(oli);
                                    oli.Group = g;
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                // The method signature text is passed along so that the exception names where it
                // was raised.
                throw new GARRALIAException(exc.Message, "frmExportWavefiles",
                    "FillWavefilesList(string FilterSensor, string FilterTimeStamp)");
            }
        }

        //Load_Dynamic Sensors
        private void LoadDynamicSensors()
        {
            // Replaces the cached sensor views. The list on screen is not changed until
            // FillDynamicSensorList runs.
            try
            {
                SensorBusinessLogic sBLL = new SensorBusinessLogic();

                _ExtViews = sBLL.RetrieveExtendedSensorViews();

            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmExportWavefiles", "LoadDynamicSensors()");
            }
        }

        //Fill DynamicSensorList
        private void FillDynamicSensorList(string Filter)
        {
            try
            {
                // Every call rebuilds the sensor list from _ExtViews, adding each shown sensor
                // checked, so any unchecking is lost when the filter text changes.
                this.uvlExtList.Items.Clear();

                List<string> FilterKeywords = BLShared.GetFilterKeywords(Filter);

                for (int i = 0; i < _ExtViews.Count; i++)
                {
                    Boolean include = true;

                    if (FilterKeywords.Count > 0)
                    {
                        // A sensor stays in the list when any keyword is a case-sensitive
                        // substring of its name.
                        var filterRes = FilterKeywords.Where(c => _ExtViews[i].SensorName.Contains(c));

                        if (filterRes.Count() == 0) { include = false; }
                    }

                    if (include)
                    {
                        UltraListViewItem item = new UltraListViewItem();
                        // The SoftID becomes the key that LoadWavefiles sends to the measurement
                        // query, while the name is what the list shows.
                        item.Key = _ExtViews[i].SoftID;
                        item.Value = _ExtViews[i].SensorName;
                        item.CheckState = CheckState.Checked;

                        this.uvlExtList.Items.Add(item);
                    }
                }
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmExportWavefiles", "FillDynamicSensorList(string Filter)");
            }
        }

        //Load Export List
        private List<MeasurementBase> LoadExportList()
        {
            // Returns the measurements whose wave file is checked on the wave tab, in the order
            // they have in _WaveList rather than the on-screen order.
            try
            {
                List<string> CheckedList = new List<string>();
                // The keys collected here are wave file IDs as text, set in FillWavefilesList.
                for (int i = 0; i < ulvWavefiles.CheckedItems.Count; i++)
                {
                    CheckedList.Add(ulvWavefiles.CheckedItems[i].Key);
                }

                    List<MeasurementBase> _ExpList = new List<MeasurementBase>();
                    foreach (MeasurementBase t in _WaveList)
                    {
                        ExtendedMeasurement ExtMeas = t as ExtendedMeasurement;
                        if (ExtMeas != null)
                        {
                            // AttachedWaveFile is read without a null check, because LoadWavefiles
                            // only puts measurements with a wave file into _WaveList.
                            if (CheckedList.Contains(ExtMeas.AttachedWaveFile.WaveFileID.ToString()))
                            {
                                _ExpList.Add(ExtMeas);
                            }
                        }
                        else
                        {
                            AcceleroDynamicMeasurement accDynMeas = t as AcceleroDynamicMeasurement;

                            if (accDynMeas != null)
                            {
                                if (CheckedList.Contains(accDynMeas.AttachedWaveFile.WaveFileID.ToString()))
                                {
                                    _ExpList.Add(accDynMeas);
                                }
                            }
                        }
                    }

                    return _ExpList;
            }
            catch (Exception exc)
            {
                // The returned list is never null; with nothing checked it is empty, and Export
                // then shows a warning instead of writing files.
                throw new GARRALIAException(exc.Message, "frmExportWavefiles", "LoadExportList()");
            }
        }

        //Export
        private void Export()
        {
            // Writes one file per checked measurement into the folder named in txtFolder. The bar
            // is sized to the number of files, so with 3 checked items it runs 0 to 3, advancing
            // by one per measurement.
            try
            {
                    List<MeasurementBase> MeasList = LoadExportList();

                    pbExport.Maximum = MeasList.Count;
                    pbExport.Minimum = 0;
                    pbExport.Value = 0;
                    pbExport.Visible = true;
                    // Update forces a repaint now, because the loop below runs on the UI thread
                    // and would otherwise block painting until the export ends.
                    pbExport.Update();

                    String Folder = txtFolder.Text.Trim();

                    if (MeasList.Count > 0)
                    {
                        for (int i = 0; i < MeasList.Count; i++)
                        {
                            // The wave data is fetched again per measurement by category and
                            // measurement ID; the Value reads throw if either ID is null.
                            WaveFile Wave = MeasurementBusinessLogic.RetrieveWaveFile(MeasList[i].CategoryID.Value,
                                                                                      MeasList[i].MeasurementID.Value);

                            // A wave file without a stream writes nothing, but the progress still
                            // advances for it.
                            if (Wave.WaveFileStream != null)
                            {
                                // The name is the measurement time formatted with
                                // BLShared.CurrentCulture, with spaces turned into underscores and
                                // colons and slashes into dots, then an underscore and the wave
                                // file name. For example, a time part "14:05:30" becomes
                                // "14.05.30".
                                String FilePath = Folder + "\\" + MeasList[i].MeasuredDateTime.ToString(BLShared.CurrentCulture)
                                                                    .Replace(" ", "_")
                                                                    .Replace(":", ".")
                                                                    .Replace("/", ".")
                                                                    .Replace("\\", ".")
                                                                    + "_"
                                                                    + Wave.WaveFileName;
                                Stream WaveStream = Wave.WaveFileStream;
                                // The stream is rewound first, because its position after
                                // RetrieveWaveFile is not known here.
                                WaveStream.Position = 0;
                                Byte[] Buffer = new Byte[(int)WaveStream.Length];
                                WaveStream.Read(Buffer, 0, (int)WaveStream.Length);

                                // FileMode.Create replaces any existing file at the same path.
                                FileStream output = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
                                output.Write(Buffer, 0, (int)WaveStream.Length);
                                output.Flush();
                                output.Close();
                                output = null;
                            }
                            Wave = null;

                            pbExport.Value = i + 1;
                            pbExport.Update();
                        }

                        // Resource strings String27 and String28 form the information box shown
                        // once every checked measurement has been processed.
                        MessageBox.Show(_ResManager.GetString("String27", BLShared.CurrentUICulture), _ResManager.GetString("String28", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Resource strings String29 and String30 form the warning shown when no
                        // wave file is checked.
                        MessageBox.Show(_ResManager.GetString("String29",BLShared.CurrentUICulture), _ResManager.GetString("String30", BLShared.CurrentUICulture),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
            }
            catch (Exception exc)
            {
                // This exception is caught again by Export_Click, which wraps its message a second
                // time.
                throw new GARRALIAException(exc.Message, "frmExportWavefiles", "Export()");
            }
            finally
            {
                // Runs on success and on failure alike, so the bar is always hidden and reset
                // after an export attempt.
                pbExport.Maximum = 0;
                pbExport.Minimum = 0;
                pbExport.Value = 0;
                pbExport.Visible = false;
                pbExport.Update();
            }
        }
        #endregion

        #region Events
        private void frmExportWavefiles_Load(object sender, EventArgs e)
        {
            // Fills both tabs in order: sensors first, because LoadWavefiles queries only the
            // sensors checked in that list.
            try
            {
                // The date editors format with BLShared.PCCulture, the same culture the timestamp
                // column and its filter use.
                dtpFromDate.FormatProvider = BLShared.PCCulture;
                dtpToDate.FormatProvider = BLShared.PCCulture;

                LoadDynamicSensors();

                FillDynamicSensorList(String.Empty);

                LoadWavefiles();

                FillWavefilesList(String.Empty, String.Empty);

                // The editors are set to today only after the first load. If the date range box
                // starts checked, that first query uses the editors' earlier values.
                dtpFromDate.Value = DateTime.Today;
                dtpToDate.Value = DateTime.Today;
            }
            catch (Exception exc)
            {
                // A failure here wraps the message and throws the new exception out of the Load
                // handler.
                throw new GARRALIAException(exc.Message, "frmExportWavefiles", "frmExportWavefiles_Load(object sender, EventArgs e)");
            }
        }

        //Close
        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Close is only reachable when cmdClose is enabled, which Export_Click prevents while
            // an export is running.
            this.Close();
        }

        // Apply
        private void cmdApply_Click(object sender, EventArgs e)
        {
            // Queries again with the current sensor checks and date range, keeps both wave filter
            // texts applied, and switches to the wave tab so the result is visible.
            try
            {
                LoadWavefiles();

                FillWavefilesList(textBoxFilterWave.Text.Trim(), txtFilterWaveTs.Text.Trim());
                // Tab 0 is the page that holds the wave list, as added first to the tab control's
                // Tabs.
                this.utExportWavefiles.Tabs[0].Selected = true;
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmExportWavefiles", "cmdApply_Click(object sender, EventArgs e)");
            }
        }

        // CMD folder
        private void cmdFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Resource string String31 is the description shown in the folder dialog.
                fbgPath.Description = _ResManager.GetString("String31", BLShared.CurrentUICulture);

                DialogResult dlgResult = fbgPath.ShowDialog();
                // Cancelling the dialog keeps the folder already in the read-only txtFolder, so
                // this handler is the only way the folder text is set.
                if (dlgResult == DialogResult.OK)
                {
                    txtFolder.Text = fbgPath.SelectedPath;
                }
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmExportWavefiles", "cmdFolder_Click(object sender, EventArgs e)");
            }
        }

        //Apply daterange
        private void ucApplyDateRange_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The editors and their label follow the check box. LoadWavefiles reads the check
                // box directly, so disabled editors are simply ignored there.
                dtpFromDate.Enabled = ucApplyDateRange.Checked;
                dtpToDate.Enabled = ucApplyDateRange.Checked;

                ultraLabel2.Enabled = ucApplyDateRange.Checked;
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmExportWavefiles",
                    "ucApplyDateRange_CheckedChanged(object sender, EventArgs e)");
            }
        }

        // Export
        private void Export_Click(object sender, EventArgs e)
        {
            // An empty or whitespace folder stops the export with the String32 and String33
            // warning.
            try
            {
                if (txtFolder.Text.Trim() != String.Empty)
                {
                    // Both buttons are disabled so the export cannot be started again or the form
                    // closed while the loop runs; the finally block re-enables them on every path,
                    // including the warning path.
                    cmdClose.Enabled = false;
                    ultraButton1.Enabled = false;
                    Export();
                }
                else
                {
                    MessageBox.Show(_ResManager.GetString("String32", BLShared.CurrentUICulture), _ResManager.GetString("String33", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmExportWavefiles",
                    "Export_Click(object sender, EventArgs e)");
            }
            finally
            {
                cmdClose.Enabled = true;
                ultraButton1.Enabled = true;
            }
        }
        #endregion

        #region Events for Filtering

        // Filter key down event to open filter in wavefileslist or sensorlist.
        private void frmExportWavefiles_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+F reaches the form even when a child control has focus, because the form's
                // KeyPreview is set in the designer.
                if (e.KeyCode == Keys.F && e.Control)
                {
                    // Index 0 is the wave tab and index 1 the sensor tab, following the order in
                    // which the tabs are added; on any other index nothing happens.
                    if (utExportWavefiles.ActiveTab.Index == 0)
                    {
                        panelFilterWave.Visible = true;
                        // Showing the panel and focusing the box lets the user type the filter at
                        // once; each keystroke then redraws the list through the TextChanged
                        // handlers.
                        textBoxFilterWave.Focus();
                    }
                    else if (utExportWavefiles.ActiveTab.Index == 1)
                    {
                        panelFilterSensor.Visible = true;
                        textBoxFilterSensor.Focus();
                    }
                }

            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmExportWavefiles",
                                            "frmExportWavefiles_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// MouseEvent to change image if mouse enter.
        /// </summary>
        private void CloseFilterButtonWave_MouseEnter(object sender, System.EventArgs e)
        {
            // The close button shows cancel_f2 while hovered and cancel otherwise, the image that
            // the designer also sets at start.
            CloseFilterButtonWave.Appearance.Image = global::RentaZo.Properties.Resources.cancel_f2;
        }

        /// <summary>
        /// MouseEvent to change image if mouse leaves.
        /// </summary>
        private void CloseFilterButtonWave_MouseLeave(object sender, System.EventArgs e)
        {
            CloseFilterButtonWave.Appearance.Image = global::RentaZo.Properties.Resources.cancel;
        }


        /// <summary>
        /// The same hover image swap for the sensor filter's close button.
        /// </summary>
        private void CloseFilterButtonSensor_MouseEnter(object sender, System.EventArgs e)
        {
            CloseFilterButtonSensor.Appearance.Image = global::RentaZo.Properties.Resources.cancel_f2;
        }

        private void CloseFilterButtonSensor_MouseLeave(object sender, System.EventArgs e)
        {
            CloseFilterButtonSensor.Appearance.Image = global::RentaZo.Properties.Resources.cancel;
        }

        /// <summary>
        /// Hide Filtertextbox if clicked on CloseFilterButton.
        /// </summary>
        private void CloseFilterButtonSensor_Click(object sender, System.EventArgs e)
        {
            // Only the panel is hidden; the filter text stays, so the sensor list remains filtered
            // until the text is cleared.
            panelFilterSensor.Visible = false;

            uvlExtList.Focus();
        }

        /// <summary>
        /// Hide Filtertextbox if clicked on CloseFilterButton.
        /// </summary>
        private void CloseFilterButtonWave_Click(object sender, System.EventArgs e)
        {
            // Only the panel is hidden; both wave filter texts stay, so the wave list remains
            // filtered.
            panelFilterWave.Visible = false;

            ulvWavefiles.Focus();
        }

        /// <summary>
        /// Actually Filtering.
        /// </summary>
        private void textBoxFilterSensor_TextChanged(object sender, System.EventArgs e)
        {
           // Redraws the sensor list from the cache; every shown sensor comes back checked.
           FillDynamicSensorList(textBoxFilterSensor.Text.Trim());

        }

        /// <summary>
        /// Actually Filtering.
        /// </summary>
        private void textBoxFilterWave_TextChanged(object sender, System.EventArgs e)
        {
          // The designer wires both the sensor name box and the timestamp box to this handler, so
          // a change in either redraws the wave list with both texts.
          FillWavefilesList(textBoxFilterWave.Text.Trim(),txtFilterWaveTs.Text.Trim());
        }


        private void ultraTabPageControl2_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion
    }
}
