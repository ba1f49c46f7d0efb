/*
 * Shows the measurement nodes for a set of category IDs in a list, filtered by alarm level
 * checkboxes, and lets the user turn the selected rows into an alarm-mode count report or add them
 * to survey lists. ViewData fills ulvCategoryAlarms from NodeBusinessLogic.RetrieveCategories and
 * puts the NodeID string on every row it adds, in both Key and Tag. The report and explorer bar
 * handlers read those keys or tags back, so they can only act on rows that ViewData has loaded.
 * The report handler fetches the selected nodes again and sorts them. It then joins each node with
 * its latest measurement, its sensor unit and its alarm counts, and passes the resulting rows to a
 * report class chosen by the default paper size. Errors from ViewData, the view button and the key
 * handler are rethrown as GARRALIAException, while the report and explorer bar handlers show them
 * in a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Login;

namespace RentaZo.Node
{
    public partial class frmCategoryAlarm : Form
    {
        /// <summary>
        /// Leaves _CategoryIDs and _MainFormRef null, so a later ViewData passes a null array to
        /// RetrieveCategories, and the explorer bar handlers skip every main form refresh.
        /// </summary>
        public frmCategoryAlarm()
        {
            this.InitializeComponent();
            // The lookup by key needs InitializeComponent to have built the groups first; removing
            // k170Surveys leaves only the kSurveys group, with its kAddExisting270 and kAddNew270
            // items, in the pane.
            this.ueBottomPaneGroup.Groups.Remove(this.ueBottomPaneGroup.Groups["k170Surveys"], true);
        }

        /// <summary>
        /// MainFormRef may be null: every use of _MainFormRef in ueBottomPaneGroup_ItemClick checks
        /// it for null before calling it.
        /// </summary>
        public frmCategoryAlarm(string[] CategoryIDs, MainForm MainFormRef)
        {
            this._MainFormRef = MainFormRef;
            this._CategoryIDs = CategoryIDs;
            this.InitializeComponent();
            this.ueBottomPaneGroup.Groups.Remove(this.ueBottomPaneGroup.Groups["k170Surveys"], true);
        }

        /// <summary>
        /// Rebuilds ulvCategoryAlarms from the nodes that RetrieveCategories returns for
        /// _CategoryIDs. It keeps only nodes whose alarm level name is Alert, Warning or Danger and
        /// whose matching checkbox is ticked. Each row holds the level name as its Value and the
        /// level icon as its image, and its kCategory sub-item holds the node's full path. Example:
        /// nodes at Danger, at Alert and with no level, with only chkDanger ticked, give a single
        /// row, for the Danger node.
        /// </summary>
        private void ViewData()
        {
            try
            {
                // All three operands are plain property reads, so the non-short-circuit & gives
                // the same result as &&. With every box cleared, the user is told and the method
                // returns before Items.Clear, so the previous rows stay on screen.
                if (!this.chkWarning.Checked & !this.chkAlert.Checked & !this.chkDanger.Checked)
                {
                    MessageBox.Show(this._ResManager.GetString("String10", BLShared.CurrentUICulture), this._ResManager.GetString("String11", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // A new manager is created on each call and is used both for the category lookup
                // and for the full path of each row.
                NodeBusinessLogic NodeManager = new NodeBusinessLogic();
                String[] categories = this._CategoryIDs;
                List<MeasurementNode> AlarmMeasuerments = NodeManager.RetrieveCategories(categories);
                // Clearing happens only after the fetch succeeds, so if RetrieveCategories throws,
                // the old rows stay in place.
                ulvCategoryAlarms.Items.Clear();
                for (int Idx = 0; Idx <= AlarmMeasuerments.Count - 1; Idx++)
                {
                    bool IsInclude = false;
                    // Nodes without an alarm level are skipped whatever the checkboxes say.
                    if (AlarmMeasuerments[Idx].AlarmLevel != null)
                    {
                        // A null level name is mapped to the empty string, so the switch falls to
                        // default instead of failing. Matching is exact and case-sensitive, so a
                        // name such as "alert" is dropped as well.
                        switch (AlarmMeasuerments[Idx].AlarmLevel.LevelName ?? "")
                        {
                            case "Alert":
                            {
                                if (this.chkAlert.Checked)
                                {
                                    IsInclude = true;
                                }
                                break;
                            }
                            case "Warning":
                            {
                                if (this.chkWarning.Checked)
                                {
                                    IsInclude = true;
                                }
                                break;
                            }
                            case "Danger":
                            {
                                if (this.chkDanger.Checked)
                                {
                                    IsInclude = true;
                                }
                                break;
                            }
                            default:
                            {
                                IsInclude = false;
                                break;
                            }
                        }
                        if (IsInclude)
                        {
                            // The full path is looked up per row by the NodeID converted to int,
                            // so n included nodes make n calls to RetrieveNodeFullPath.
                            Infragistics.Win.UltraWinListView.UltraListViewSubItem Val = new Infragistics.Win.UltraWinListView.UltraListViewSubItem();
                            Val.Value = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasuerments[Idx].NodeID));
                            Infragistics.Win.UltraWinListView.UltraListViewSubItem[] Vals = {
                        Val
                    };
                            Infragistics.Win.UltraWinListView.UltraListViewItem newItem = new Infragistics.Win.UltraWinListView.UltraListViewItem(AlarmMeasuerments[Idx].NodeID.ToString(), Vals);
                            newItem.Value = AlarmMeasuerments[Idx].AlarmLevel.LevelName;
                            newItem.Appearance.Image = AlarmMeasuerments[Idx].AlarmLevel.LevelColor.ColorIcon.OriginalSystemImage;
                            // Key and Tag both get the NodeID string: ultraButton1_Click reads Key
                            // and ueBottomPaneGroup_ItemClick reads Tag, so changing either value
                            // here changes what those handlers send on.
                            newItem.Tag = AlarmMeasuerments[Idx].NodeID.ToString();
                            newItem.Key = AlarmMeasuerments[Idx].NodeID.ToString();
                            ulvCategoryAlarms.Items.Add(newItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null LevelColor or ColorIcon on an included node, is
                // rethrown as GARRALIAException. The call passes only ex.Message, the form name
                // and this method's name.
                throw new GARRALIAException(ex.Message, this.Name, "ViewData()");
            }
        }

        /// <summary>
        /// Stretches the kCategory column over the width left after the main column and a fixed 32
        /// pixel margin. Example: a form 800 pixels wide with the 100 pixel main column set in the
        /// designer gives 800 - (100 + 32) = 668.
        /// </summary>
        private void frmCategoryAlarm_Resize(object sender, System.EventArgs e)
        {
            ulvCategoryAlarms.SubItemColumns["kCategory"].Width = this.Width - (ulvCategoryAlarms.MainColumn.Width + 32);
        }

        /// <summary>
        /// The list is not filled when the form opens; only this button or the Return key runs
        /// ViewData.
        /// </summary>
        private void cmdView_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.ViewData();
            }
            catch (Exception ex)
            {
                // A GARRALIAException from ViewData is wrapped again here, with its message kept.
                throw new GARRALIAException(ex.Message, this.Name, "cmdView_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form before the focused child
        /// control. Escape closes the form and Return reloads the list in the same way as cmdView.
        /// </summary>
        private void frmCategoryAlarm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    this.ViewData();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, "frmCategoryAlarm_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Builds the alarm-mode count report for the rows selected in ulvCategoryAlarms. It
        /// fetches those nodes again, orders them, and pairs each with its latest measurement, its
        /// unit and its alarm counts. Every non-zero count becomes one report row, and the rows are
        /// shown in a report viewer whose layout follows the default paper size. Unlike ViewData,
        /// cmdView_Click and the key handler, this method shows failures in a message box and does
        /// not rethrow them.
        /// </summary>
        private void ultraButton1_Click(object sender, System.EventArgs e)
        {
            try
            {
                NodeBusinessLogic NodeManager = new NodeBusinessLogic();
                List<string> ContrivedCategoryIDs = new List<string>();
                List<MeasurementNode> AlarmMeasurements = new List<MeasurementNode>();
                RentaZo.Sensor.SensorBusinessLogic SensorManager = new RentaZo.Sensor.SensorBusinessLogic();
                int Idx;
                // With nothing selected, the user is told and no data is fetched.
                if (ulvCategoryAlarms.SelectedItems.Count == 0)
                {
                    MessageBox.Show(this._ResManager.GetString("String12", BLShared.CurrentUICulture), this._ResManager.GetString("String13", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Each selected row's Key is the NodeID string written by ViewData, and these
                // strings are passed to RetrieveCategories as its ID array.
                for (Idx = 0; Idx <= ulvCategoryAlarms.SelectedItems.Count - 1; Idx++)
                {
                    string strCurrentID = ulvCategoryAlarms.SelectedItems[Idx].Key;
                    ContrivedCategoryIDs.Add(strCurrentID);
                }
                List<MeasurementNode> Children = NodeManager.RetrieveCategories(ContrivedCategoryIDs.ToArray());
                // Orders by alarm level ID from highest to lowest, then by NodeID, then by
                // NodeOrder. Example: level and NodeID pairs (3, 20), (1, 5) and (3, 7) come out
                // as (3, 7), (3, 20), (1, 5). A node with no alarm level, or a null LevelID or
                // NodeID, throws when the deferred query runs in the foreach and ends in the catch
                // at the bottom.
                var SortedMeasurements = (from c in Children orderby c.AlarmLevel.LevelID.Value descending, c.NodeID.Value, c.NodeOrder select c);
                // The same list is reused: it now receives the NodeID strings in sorted order,
                // while AlarmMeasurements is filled in step, so both share one index order.
                ContrivedCategoryIDs.Clear();
                foreach (MeasurementNode node in SortedMeasurements)
                {
                    MeasurementNode Enode = node;
                    ContrivedCategoryIDs.Add(Enode.NodeID.ToString());
                    AlarmMeasurements.Add(Enode);
                }
                // The table is read below by NodeID string, and each value is cast to a list of
                // AlarmModeCountView.
                Hashtable htAlarmModeCount = NodeManager.GetAlarmLevelCount(ContrivedCategoryIDs);
                List<RentaZo.Listings.AlarmModeCountList> ModeCountResults = new List<RentaZo.Listings.AlarmModeCountList>();
                // One pass runs per node in sorted order, so report rows come out grouped by node
                // in that order, and within a node in the fixed order of the count checks below.
                for (Idx = 0; Idx <= AlarmMeasurements.Count - 1; Idx++)
                {
                    string PrimeValue = string.Empty;
                    string LasttimeDateTime = string.Empty;
                    // A new measurement manager is built for each node and bound to its int
                    // NodeID. With no last measurement, both PrimeValue and LasttimeDateTime stay
                    // empty.
                    RentaZo.Measurement.MeasurementBusinessLogic MeasurementManager = new RentaZo.Measurement.MeasurementBusinessLogic(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                    RentaZo.Measurement.MeasurementBase LatstMeasurement = MeasurementManager.RetrieveLastMeasurement();
                    if (!((LatstMeasurement == null)))
                    {
                        // A measurement with no prime value still supplies its date, but
                        // PrimeValue stays empty.
                        if (LatstMeasurement.MeasuredPrimeValue != null && LatstMeasurement.MeasuredPrimeValue.HasValue)
                        {
                            double CurrentValue = LatstMeasurement.MeasuredPrimeValue.Value;
                            // Temperature readings go through ConvertTemperatureValue before
                            // rounding. The group tested here is the measurement's own sensor
                            // group, while the unit below comes from the category's sensor group.
                            if (LatstMeasurement.Sensor.SensorGroupType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                            {
                                CurrentValue = RentaZo.Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(CurrentValue, false);
                            }
                            // The label depends on the RMS flag and the sensor group, and the
                            // number is rounded to two places and formatted in the current
                            // culture. Example: 12.347 with PrimeValueIsRMS false gives "Value
                            // 12.35", or "Value 12,35" in a culture that uses a comma as the
                            // decimal separator.
                            if (LatstMeasurement.PrimeValueIsRMS)
                            {
                                // Only Humidity_Temperature and Accelerometer_Basic get their own
                                // labels; any other RMS reading is labelled RMS.
                                if (LatstMeasurement.Sensor.SensorGroupType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                                {
                                    PrimeValue = "Humidity " + Math.Round(CurrentValue, 2).ToString(BLShared.CurrentCulture);
                                }
                                else if (LatstMeasurement.Sensor.SensorGroupType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                                {
                                    PrimeValue = "Acceleration " + Math.Round(CurrentValue, 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    PrimeValue = "RMS " + Math.Round(CurrentValue, 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else
                            {
                                PrimeValue = "Value " + Math.Round(CurrentValue, 2).ToString(BLShared.CurrentCulture);
                            }
                        }
                        // The date is set whenever a last measurement exists, even when there is
                        // no prime value.
                        LasttimeDateTime = LatstMeasurement.MeasuredDateTime.ToString(BLShared.CurrentCulture);
                    }
                    // The unit comes from the sensor group of the node's category sensor, looked
                    // up by that group's ID converted to int.
                    RentaZo.Sensor.SensorGroup SensorGroup = SensorManager.RetrieveSensorGroup(Convert.ToInt32(AlarmMeasurements[Idx].CategoryDetail.CategorySensor.SensorGroupID));
                    string Unit = SensorGroup.SensorGroupUnit;
                    if (SensorGroup.SensorGroupType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        Unit = RentaZo.Sensor.SensorBusinessLogic.TemperatureMeasureUnit();
                    }
                    else if (((SensorGroup.SensorGroupType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)) || ((SensorGroup.SensorGroupType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)))
                    {
                        // For these two groups only the part before the first '-' is kept;
                        // example: a stored unit "A-B" gives "A". A unit without '-' makes IndexOf
                        // return -1, so Substring throws and control goes to the catch at the
                        // bottom.
                        Unit = SensorGroup.SensorGroupUnit.Substring(0, SensorGroup.SensorGroupUnit.IndexOf('-', 0));
                    }
                    // The as cast gives null when the table has no entry for this node or holds
                    // another type, and the Count call below then throws into the catch.
                    List<RentaZo.Views.Alarm.AlarmModeCountView> AlarmModeCountCol = htAlarmModeCount[AlarmMeasurements[Idx].NodeID.ToString()] as List<RentaZo.Views.Alarm.AlarmModeCountView>;
                    int count = AlarmModeCountCol.Count - 1;
                    for (int idx = 0; idx <= count; idx++)
                    {
                        RentaZo.Views.Alarm.AlarmModeCountView AlarmModeCount = AlarmModeCountCol[idx];
                        // Each of the eight counters that is above zero adds one row. The rows
                        // share the node's ID, path, level, unit, date and value, and differ only
                        // in mode text, fixed level name, count and narrative. Example:
                        // _AbosluteWarningCnt = 3 and _RelateUpDangerCnt = 1, with the rest zero,
                        // give two rows: a Warning row with ModeCount "3", then a Danger row with
                        // "1".
                        if (AlarmModeCount._SafeDangerCnt > 0)
                        {
                            RentaZo.Listings.AlarmModeCountList Entry = new RentaZo.Listings.AlarmModeCountList();
                            Entry.NodeID = AlarmMeasurements[Idx].NodeID.Value;
                            Entry.NodePath = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                            Entry.NodeAlarmLevel = AlarmMeasurements[Idx].AlarmLevel.LevelName;
                            Entry.Unit = Unit;
                            Entry.DateTime = LasttimeDateTime;
                            Entry.PrimeValue = PrimeValue;
                            Entry.AlarmName = AlarmModeCount._Alarm.AlarmName;
                            Entry.AlarmMode = this._ResManager.GetString("String14", BLShared.CurrentUICulture);
                            Entry.LevelName = "Danger";
                            Entry.ModeCount = AlarmModeCount._SafeDangerCnt.ToString();
                            Entry.Narrative = this._ResManager.GetString("String15", BLShared.CurrentUICulture);
                            ModeCountResults.Add(Entry);
                        }
                        // The three _Absolute counters share the mode text String16 and differ in
                        // level name and narrative.
                        if (AlarmModeCount._AbosluteDangerCnt > 0)
                        {
                            RentaZo.Listings.AlarmModeCountList Entry = new RentaZo.Listings.AlarmModeCountList();
                            Entry.NodeID = AlarmMeasurements[Idx].NodeID.Value;
                            Entry.NodePath = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                            Entry.NodeAlarmLevel = AlarmMeasurements[Idx].AlarmLevel.LevelName;
                            Entry.Unit = Unit;
                            Entry.DateTime = LasttimeDateTime;
                            Entry.PrimeValue = PrimeValue;
                            Entry.AlarmName = AlarmModeCount._Alarm.AlarmName;
                            Entry.AlarmMode = this._ResManager.GetString("String16", BLShared.CurrentUICulture);
                            Entry.LevelName = "Danger";
                            Entry.ModeCount = AlarmModeCount._AbosluteDangerCnt.ToString();
                            Entry.Narrative = this._ResManager.GetString("String17", BLShared.CurrentUICulture);
                            ModeCountResults.Add(Entry);
                        }
                        if (AlarmModeCount._AbosluteWarningCnt > 0)
                        {
                            RentaZo.Listings.AlarmModeCountList Entry = new RentaZo.Listings.AlarmModeCountList();
                            Entry.NodeID = AlarmMeasurements[Idx].NodeID.Value;
                            Entry.NodePath = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                            Entry.NodeAlarmLevel = AlarmMeasurements[Idx].AlarmLevel.LevelName;
                            Entry.Unit = Unit;
                            Entry.DateTime = LasttimeDateTime;
                            Entry.PrimeValue = PrimeValue;
                            Entry.AlarmName = AlarmModeCount._Alarm.AlarmName;
                            Entry.AlarmMode = this._ResManager.GetString("String16", BLShared.CurrentUICulture);
                            Entry.LevelName = "Warning";
                            Entry.ModeCount = AlarmModeCount._AbosluteWarningCnt.ToString();
                            Entry.Narrative = this._ResManager.GetString("String18", BLShared.CurrentUICulture);
                            ModeCountResults.Add(Entry);
                        }
                        if (AlarmModeCount._AbosluteAlertCnt > 0)
                        {
                            RentaZo.Listings.AlarmModeCountList Entry = new RentaZo.Listings.AlarmModeCountList();
                            Entry.NodeID = AlarmMeasurements[Idx].NodeID.Value;
                            Entry.NodePath = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                            Entry.NodeAlarmLevel = AlarmMeasurements[Idx].AlarmLevel.LevelName;
                            Entry.Unit = Unit;
                            Entry.DateTime = LasttimeDateTime;
                            Entry.PrimeValue = PrimeValue;
                            Entry.AlarmName = AlarmModeCount._Alarm.AlarmName;
                            Entry.AlarmMode = this._ResManager.GetString("String16", BLShared.CurrentUICulture);
                            Entry.LevelName = "Alert";
                            Entry.ModeCount = AlarmModeCount._AbosluteAlertCnt.ToString();
                            Entry.Narrative = this._ResManager.GetString("String19", BLShared.CurrentUICulture);
                            ModeCountResults.Add(Entry);
                        }
                        // The two _RelateUp counters share the mode text String20, and each has
                        // its own narrative.
                        if (AlarmModeCount._RelateUpDangerCnt > 0)
                        {
                            RentaZo.Listings.AlarmModeCountList Entry = new RentaZo.Listings.AlarmModeCountList();
                            Entry.NodeID = AlarmMeasurements[Idx].NodeID.Value;
                            Entry.NodePath = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                            Entry.NodeAlarmLevel = AlarmMeasurements[Idx].AlarmLevel.LevelName;
                            Entry.Unit = Unit;
                            Entry.DateTime = LasttimeDateTime;
                            Entry.PrimeValue = PrimeValue;
                            Entry.AlarmName = AlarmModeCount._Alarm.AlarmName;
                            Entry.AlarmMode = this._ResManager.GetString("String20", BLShared.CurrentUICulture);
                            Entry.LevelName = "Danger";
                            Entry.ModeCount = AlarmModeCount._RelateUpDangerCnt.ToString();
                            Entry.Narrative = this._ResManager.GetString("String21", BLShared.CurrentUICulture);
                            ModeCountResults.Add(Entry);
                        }
                        if (AlarmModeCount._RelateUpWarningCnt > 0)
                        {
                            RentaZo.Listings.AlarmModeCountList Entry = new RentaZo.Listings.AlarmModeCountList();
                            Entry.NodeID = AlarmMeasurements[Idx].NodeID.Value;
                            Entry.NodePath = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                            Entry.NodeAlarmLevel = AlarmMeasurements[Idx].AlarmLevel.LevelName;
                            Entry.Unit = Unit;
                            Entry.DateTime = LasttimeDateTime;
                            Entry.PrimeValue = PrimeValue;
                            Entry.AlarmName = AlarmModeCount._Alarm.AlarmName;
                            Entry.AlarmMode = this._ResManager.GetString("String20", BLShared.CurrentUICulture);
                            Entry.LevelName = "Warning";
                            Entry.ModeCount = AlarmModeCount._RelateUpWarningCnt.ToString();
                            Entry.Narrative = this._ResManager.GetString("String22", BLShared.CurrentUICulture);
                            ModeCountResults.Add(Entry);
                        }
                        // The two _RelateDown counters share the mode text String23, and each has
                        // its own narrative.
                        if (AlarmModeCount._RelateDownDangerCnt > 0)
                        {
                            RentaZo.Listings.AlarmModeCountList Entry = new RentaZo.Listings.AlarmModeCountList();
                            Entry.NodeID = AlarmMeasurements[Idx].NodeID.Value;
                            Entry.NodePath = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                            Entry.NodeAlarmLevel = AlarmMeasurements[Idx].AlarmLevel.LevelName;
                            Entry.Unit = Unit;
                            Entry.DateTime = LasttimeDateTime;
                            Entry.PrimeValue = PrimeValue;
                            Entry.AlarmName = AlarmModeCount._Alarm.AlarmName;
                            Entry.AlarmMode = this._ResManager.GetString("String23", BLShared.CurrentUICulture);
                            Entry.LevelName = "Danger";
                            Entry.ModeCount = AlarmModeCount._RelateDownDangerCnt.ToString();
                            Entry.Narrative = this._ResManager.GetString("String24", BLShared.CurrentUICulture);
                            ModeCountResults.Add(Entry);
                        }
                        if (AlarmModeCount._RelateDownWarningCnt > 0)
                        {
                            RentaZo.Listings.AlarmModeCountList Entry = new RentaZo.Listings.AlarmModeCountList();
                            Entry.NodeID = AlarmMeasurements[Idx].NodeID.Value;
                            Entry.NodePath = NodeManager.RetrieveNodeFullPath(Convert.ToInt32(AlarmMeasurements[Idx].NodeID));
                            Entry.NodeAlarmLevel = AlarmMeasurements[Idx].AlarmLevel.LevelName;
                            Entry.Unit = Unit;
                            Entry.DateTime = LasttimeDateTime;
                            Entry.PrimeValue = PrimeValue;
                            Entry.AlarmName = AlarmModeCount._Alarm.AlarmName;
                            Entry.AlarmMode = this._ResManager.GetString("String23", BLShared.CurrentUICulture);
                            Entry.LevelName = "Warning";
                            Entry.ModeCount = AlarmModeCount._RelateDownWarningCnt.ToString();
                            Entry.Narrative = this._ResManager.GetString("String25", BLShared.CurrentUICulture);
                            ModeCountResults.Add(Entry);
                        }
                    }
                }
                // The database name on the report stays empty when RetrieveDatabase finds nothing
                // for the current database ID.
                string DefaultDatabaseName = string.Empty;
                NodeBusinessLogic Nodebll = new NodeBusinessLogic();
                DatabaseNode DefaultDatabaseNode = Nodebll.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
                if (DefaultDatabaseNode != null)
                {
                    DefaultDatabaseName = DefaultDatabaseNode.NodeName;
                }
                RentaZo.SystemConfig.SysConfigBusinessLogic DefaultSetting = new RentaZo.SystemConfig.SysConfigBusinessLogic();
                // The stored default setting is converted to int and cast to PaperSizes. Only A4
                // and Letter are handled, so any other value ends the method with no report and no
                // message.
                RentaZo.SystemConfig.SysConfigBusinessLogic.PaperSizes ReporterPaperSize = (RentaZo.SystemConfig.SysConfigBusinessLogic.PaperSizes)Convert.ToInt32(DefaultSetting.RetrieveDefaultSetting(RentaZo.SystemConfig.SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));
                switch (ReporterPaperSize)
                {
                    case RentaZo.SystemConfig.SysConfigBusinessLogic.PaperSizes.A4:
                        {
                            // Both cases set the same parameters on their own report class: a
                            // fixed company name, the database name, the user name, today's date
                            // in the PC culture's short date pattern, and English caption strings.
                            RentaZo.Listings.rptAlarmModeCount Report = new RentaZo.Listings.rptAlarmModeCount();
                            Report.SetDataSource(ModeCountResults);
                            Report.SetParameterValue("CompanyName", "MINENOR");
                            Report.SetParameterValue("dbname", DefaultDatabaseName);
                            Report.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                            Report.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                            Report.SetParameterValue("reptitle", "Alarm Fired");
                            Report.SetParameterValue("repdate", "Report Date");
                            Report.SetParameterValue("path", "Path");
                            Report.SetParameterValue("alarmlevel", "Alarm Level");
                            Report.SetParameterValue("date", "Date");
                            Report.SetParameterValue("levelname", "Level Name");
                            Report.SetParameterValue("alarmname", "Alarm Name");
                            Report.SetParameterValue("alarmmode", "Alarm Mode");
                            Report.SetParameterValue("alarmmodedetail", "Alarm Mode Detail");
                            // The viewer is opened with Show, not ShowDialog, so this form stays
                            // usable and the method returns while the report is still open.
                            RentaZo.Reports.frmReportViewer rptViewer = new RentaZo.Reports.frmReportViewer();
                            rptViewer.ReportViewer.ReportSource = Report;
                            rptViewer.Show();
                            break;
                        }
                    case RentaZo.SystemConfig.SysConfigBusinessLogic.PaperSizes.Letter:
                        {
                            RentaZo.Listings.rptAlarmModeCount_Letter Report = new RentaZo.Listings.rptAlarmModeCount_Letter();
                            Report.SetDataSource(ModeCountResults);
                            Report.SetParameterValue("CompanyName", "MINENOR");
                            Report.SetParameterValue("dbname", DefaultDatabaseName);
                            Report.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                            Report.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                            Report.SetParameterValue("reptitle", "Alarm Fired");
                            Report.SetParameterValue("repdate", "Report Date");
                            Report.SetParameterValue("path", "Path");
                            Report.SetParameterValue("alarmlevel", "Alarm Level");
                            Report.SetParameterValue("date", "Date");
                            Report.SetParameterValue("levelname", "Level Name");
                            Report.SetParameterValue("alarmname", "Alarm Name");
                            Report.SetParameterValue("alarmmode", "Alarm Mode");
                            Report.SetParameterValue("alarmmodedetail", "Alarm Mode Detail");
                            RentaZo.Reports.frmReportViewer rptViewer = new RentaZo.Reports.frmReportViewer();
                            rptViewer.ReportViewer.ReportSource = Report;
                            rptViewer.Show();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere above, from the lookups to report creation, is shown here
                // with the exception's message and the String26 caption.
                MessageBox.Show(ex.Message, this._ResManager.GetString("String26", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acts on the explorer bar items. The 270 items use the NodeID strings stored in the
        /// selected rows' Tag, while the 170 items map those rows to the parent IDs of their
        /// category tree nodes. The existing-list items hand the IDs to frmSurveyLists. The
        /// new-list items first let the user create a list with frmSurveyList and then save the IDs
        /// into it.
        /// </summary>
        private void ueBottomPaneGroup_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            try
            {
                // An empty list has nothing to select, so any item click is ignored.
                if (ulvCategoryAlarms.Items.Count == 0)
                {
                    return;
                }
                // Used by both 270 cases; the 170 cases build their own CategoryIDs list.
                List<string> SelectedIDs = new List<string>();
                switch (e.Item.Key)
                {
                    case "kAddExisting270":
                        {
                            // Every case first checks write rights and a current database, and
                            // returns here with no message of its own when either check fails.
                            if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            {
                                return;
                            }
                            if (BLShared.CurrentDatabaseID == null)
                            {
                                return;
                            }
                            // Selected rows are gathered in list order by their Tag, which
                            // ViewData set to the NodeID string.
                            for (int Idx = 0; Idx <= ulvCategoryAlarms.Items.Count - 1; Idx++)
                            {
                                if (ulvCategoryAlarms.Items[Idx].IsSelected)
                                {
                                    SelectedIDs.Add(ulvCategoryAlarms.Items[Idx].Tag.ToString());
                                }
                            }
                            if (SelectedIDs.Count > 0)
                            {
                                RentaZo.SurveyList.frmSurveyLists frm = new RentaZo.SurveyList.frmSurveyLists(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270, SelectedIDs.ToArray());
                                frm.ShowDialog();
                                // The main form's list is refreshed only when the dialog reports
                                // Completted and a MainForm was passed to the constructor.
                                if (frm.CurrentStatus == BLShared.UIStatus.Completted && !((this._MainFormRef == null)))
                                {
                                    this._MainFormRef.FillSurveyListGARRALIA270();
                                }
                            }
                            else
                            {
                                // Shown when no row is selected.
                                MessageBox.Show(this._ResManager.GetString("String27", BLShared.CurrentUICulture));
                            }

                            break;
                        }
                    case "kAddExisting170":
                        {
                            if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            {
                                return;
                            }
                            if (BLShared.CurrentDatabaseID == null)
                            {
                                return;
                            }
                            List<string> CategoryIDs = new List<string>();
                            for (int Idx = 0; Idx <= ulvCategoryAlarms.Items.Count - 1; Idx++)
                            {
                                if (ulvCategoryAlarms.Items[Idx].IsSelected)
                                {
                                    // Each selected NodeID is looked up in
                                    // NodeBusinessLogic.TreeNodes by its int value. Entries that
                                    // are not a CategoryView are skipped, and the rest contribute
                                    // their ParentID.
                                    RentaZo.Views.TreeView.CategoryView SelectedCategory = NodeBusinessLogic.TreeNodes[Convert.ToInt32(ulvCategoryAlarms.Items[Idx].Tag.ToString())] as RentaZo.Views.TreeView.CategoryView;
                                    if (SelectedCategory != null)
                                    {
                                        // Duplicates are dropped with IndexOf, so each parent
                                        // appears once, in order of first appearance. Example:
                                        // selected nodes with parents 5, 5 and 8 give ["5", "8"].
                                        if (CategoryIDs.IndexOf(SelectedCategory.ParentID.ToString()) < 0)
                                        {
                                            CategoryIDs.Add(SelectedCategory.ParentID.ToString());
                                        }
                                    }
                                }
                            }
                            // If rows were selected but none maps to a CategoryView, the list is
                            // still empty and the same String27 message is shown.
                            if (CategoryIDs.Count > 0)
                            {
                                RentaZo.SurveyList.frmSurveyLists frm = new RentaZo.SurveyList.frmSurveyLists(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO, CategoryIDs.ToArray());
                                frm.ShowDialog();
                                if (frm.CurrentStatus == BLShared.UIStatus.Completted && !((this._MainFormRef == null)))
                                {
                                    this._MainFormRef.FillSurveyListIXVILIO();
                                }
                            }
                            else
                            {
                                MessageBox.Show(this._ResManager.GetString("String27", BLShared.CurrentUICulture));
                            }

                            break;
                        }

                    case "kAddNew270":
                        {
                            if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            {
                                return;
                            }
                            if (BLShared.CurrentDatabaseID == null)
                            {
                                return;
                            }
                            for (int Idx = 0; Idx <= ulvCategoryAlarms.Items.Count - 1; Idx++)
                            {
                                if (ulvCategoryAlarms.Items[Idx].IsSelected)
                                {
                                    SelectedIDs.Add(ulvCategoryAlarms.Items[Idx].Tag.ToString());
                                }
                            }
                            if (SelectedIDs.Count > 0)
                            {
                                // The new list is created inside this dialog; the items are saved
                                // only afterwards, into the list whose ID the dialog reports in
                                // LastSavedListID.
                                RentaZo.SurveyList.frmSurveyList frm = new RentaZo.SurveyList.frmSurveyList(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                                // The manager is built before the dialog opens but is used only
                                // after the dialog closes with Completted.
                                RentaZo.SurveyList.SurveyListBusinessLogic SurveyListrManager = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                                frm.ShowDialog();
                                if (frm.CurrentStatus == BLShared.UIStatus.Completted)
                                {
                                    // The main form's survey list and its add-to-list menu are
                                    // refreshed only when the save returns true; a false result
                                    // ends the case with no message.
                                    if (SurveyListrManager.SaveSurveyListItemsForSurvey270(Convert.ToInt32(frm.LastSavedListID), SelectedIDs.ToArray()))
                                    {
                                        if (!((this._MainFormRef == null)))
                                        {
                                            this._MainFormRef.FillSurveyListGARRALIA270();
                                            this._MainFormRef.LoadAndCreate_AddToListMeanu();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(this._ResManager.GetString("String27", BLShared.CurrentUICulture));
                            }

                            break;
                        }

                    // Follows the same flow as kAddNew270, but saves the deduplicated parent IDs
                    // with SaveSurveyListItemsForSurvey170.
                    case "kAddNew170":
                        {
                            if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            {
                                return;
                            }
                            if (BLShared.CurrentDatabaseID == null)
                            {
                                return;
                            }
                            // Parent IDs are collected here in the same way, and with the same
                            // IndexOf deduplication, as in kAddExisting170.
                            List<string> CategoryIDs = new List<string>();
                            for (int Idx = 0; Idx <= ulvCategoryAlarms.Items.Count - 1; Idx++)
                            {
                                if (ulvCategoryAlarms.Items[Idx].IsSelected)
                                {
                                    RentaZo.Views.TreeView.CategoryView SelectedCategory = NodeBusinessLogic.TreeNodes[Convert.ToInt32(ulvCategoryAlarms.Items[Idx].Tag.ToString())] as RentaZo.Views.TreeView.CategoryView;
                                    if (SelectedCategory != null)
                                    {
                                        if (CategoryIDs.IndexOf(SelectedCategory.ParentID.ToString()) < 0)
                                        {
                                            CategoryIDs.Add(SelectedCategory.ParentID.ToString());
                                        }
                                    }
                                }
                            }
                            if (CategoryIDs.Count > 0)
                            {
                                RentaZo.SurveyList.frmSurveyList frm = new RentaZo.SurveyList.frmSurveyList(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                                RentaZo.SurveyList.SurveyListBusinessLogic SurveyListrManager = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                                frm.ShowDialog();
                                if (frm.CurrentStatus == BLShared.UIStatus.Completted)
                                {
                                    if (SurveyListrManager.SaveSurveyListItemsForSurvey170(Convert.ToInt32(frm.LastSavedListID), CategoryIDs.ToArray()))
                                    {
                                        if (!((this._MainFormRef == null)))
                                        {
                                            this._MainFormRef.FillSurveyListIXVILIO();
                                            this._MainFormRef.LoadAndCreate_AddToListMeanu();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(this._ResManager.GetString("String27", BLShared.CurrentUICulture));
                            }

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // The raw exception text goes only to the log, at Error level and prefixed with
                // the handler name; the user sees a localized message instead.
                string strMsg = "Error occured with frmCategoryAlarm inside ueBottomPaneGroup_ItemClick \n";
                strMsg += ex.Message;
                Log.Instance.LogMsg(strMsg, Log.Level.Error);
                // The resource text may hold literal backslash-n sequences, and these are turned
                // into real line breaks before display.
                strMsg = _ResManager.GetString("String71", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                string strCaption = _ResManager.GetString("String72", BLShared.CurrentUICulture);
                MessageBox.Show(strMsg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
