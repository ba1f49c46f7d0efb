using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using RentaZo.Alarm;
using RentaZo.Base_Classes;
using RentaZo.Listings;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.Reports;
using RentaZo.SurveyList;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using Xunit;
using TreeNode = RentaZo.Node.TreeNode;

namespace RentaZo.Tests.Reporting
{
    /// <summary>
    /// Each listing form, on the report option, fills its report and shows it in frmReportViewer:
    /// the rows of a small tree made for the test are on screen, one grid per report and subreport.
    /// </summary>
    [Collection("Database")]
    public class ListingReportTests : IDisposable
    {
        private static readonly ResourceManager Strings = new ResourceManager("RentaZo.Listings.ListingStrings", typeof(frmTreeStructure).Assembly);

        /// <summary>
        /// The main window's tree: the listings read the points' paths from it.
        /// </summary>
        private UltraTree MainTree = new UltraTree();

        [Fact]
        public void NodeListShowsEveryPointOfTheTree()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            TreeNode pump = NewTree();
            Shown(nodes.SaveAndRetrieveCategory("Drive end", (int)pump.NodeID, "0x0201", null, null, null, null, null));
            Shown(nodes.SaveAndRetrieveCategory("Free end", (int)pump.NodeID, "0x0202", null, null, null, null, null)); // one point per sensor

            using (frmTreeStructure form = new frmTreeStructure())
            using (frmReportViewer viewer = Report(form, f => ((RadioButton)f.Controls.Find("optEntireTree", true).Single()).Checked = true, "cmdOk"))
            {
                Assert.Equal("rptNodeList", viewer.Text);
                Assert.Equal(new[] { new[] { "Drive end", @"Plant\Pump 1\Drive end" }, new[] { "Free end", @"Plant\Pump 1\Free end" } },
                    Rows(viewer, "rptNodeList", "NodeName", "NodePath"));
            }
        }

        [Fact]
        public void AlarmListShowsTheAlarmItsLevelsAndItsPoint()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            MeasurementNode bearing = Shown(nodes.SaveAndRetrieveCategory("Bearing 1", (int)NewTree().NodeID, "0x0201", null, null, null, null, null));
            AlarmBusinessLogic alarms = new AlarmBusinessLogic();
            RentaZo.Alarm.Alarm alarm = new RentaZo.Alarm.Alarm { AlarmName = "Listed RMS", TriggerField = AlarmBusinessLogic.FieldsOnTrigger.USRMS, AlarmSensor = bearing.CategoryDetail.CategorySensor, AbsoluteModeAlarm = new AbsoluteModeAlarm() };
            alarm.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Warning), ThresholdValue = 40 });
            alarm.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger), ThresholdValue = 55.5 });
            string alarmID = alarms.SaveAndRetrieveAlarm(alarm).AlarmID.ToString();
            Assert.True(alarms.AttachAlarm((int)bearing.NodeID, int.Parse(alarmID)));

            // The form lists every alarm; the filter keeps this test's one.
            using (RentaZo.Listings.frmAlarmList form = new RentaZo.Listings.frmAlarmList())
            using (frmReportViewer viewer = Report(form, f => f.Controls.Find("textBoxFilter", true).Single().Text = "Listed RMS", "cmdOk"))
            {
                Assert.Equal(new[] { new[] { alarmID, "Listed RMS" } }, Rows(viewer, "rptAlarmList", "HeaderID", "AlarmName"));
                Assert.Equal(new[] { new[] { "Danger", alarmID }, new[] { "Warning", alarmID } }, Rows(viewer, "rptAlarmLevels", "AlarmLevel", "HeaderID"));
                Assert.Equal(new[] { new[] { "Bearing 1", @"Plant\Pump 1", alarmID } }, Rows(viewer, "rptAttachNodes", "CategoryName", "NodeName", "HeaderID"));
            }
        }

        [Fact]
        public void AlarmListNamesTheDryTemperatureTriggerOfAHumidityAlarm()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            MeasurementNode room = Shown(nodes.SaveAndRetrieveCategory("Room", (int)NewTree().NodeID, "0x0501", null, null, null, null, null));
            AlarmBusinessLogic alarms = new AlarmBusinessLogic();
            RentaZo.Alarm.Alarm alarm = new RentaZo.Alarm.Alarm { AlarmName = "Listed dry", TriggerField = AlarmBusinessLogic.FieldsOnTrigger.Dry, AlarmSensor = room.CategoryDetail.CategorySensor, AbsoluteModeAlarm = new AbsoluteModeAlarm() };
            alarm.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger), ThresholdValue = 30 });
            alarms.SaveAndRetrieveAlarm(alarm);

            using (RentaZo.Listings.frmAlarmList form = new RentaZo.Listings.frmAlarmList())
            {
                form.Show();
                form.Controls.Find("textBoxFilter", true).Single().Text = "Listed dry";
                Assert.EndsWith(@"\Dry Temperature", ((ListView)form.Controls.Find("lstAlarms", true).Single()).Items.Cast<ListViewItem>().Single().Text);
            }
        }

        [Fact]
        public void MissedMeasurementsListsPointsNeverMeasuredOrOverdueOnly()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            TreeNode pump = NewTree();
            // Points measured once a day (one per sensor): temperature, RPM, internal RPM.
            nodes.SaveAndRetrieveCategory("Never measured", (int)pump.NodeID, "0x0901", 1, NodeBusinessLogic.CategoryIntervels.Day, null, null, null, null, null);
            MeasurementNode recent = nodes.SaveAndRetrieveCategory("Measured today", (int)pump.NodeID, "0x0801", 1, NodeBusinessLogic.CategoryIntervels.Day, null, null, null, null, null);
            MeasurementNode overdue = nodes.SaveAndRetrieveCategory("Overdue", (int)pump.NodeID, "0x0802", 1, NodeBusinessLogic.CategoryIntervels.Day, null, null, null, null, null);
            DateTime lastMeasured = DateTime.Now.AddDays(-3).AddMinutes(-5);
            Assert.True(new MeasurementBusinessLogic((int)recent.NodeID).SaveMeasurement(DateTime.Now.AddHours(-1), 1500, false, true, null));
            Assert.True(new MeasurementBusinessLogic((int)overdue.NodeID).SaveMeasurement(lastMeasured, 1500, false, true, null));

            using (frmMissedMeasure form = new frmMissedMeasure())
            using (frmReportViewer viewer = Report(form, f => { }, "cmdOk"))
            {
                Assert.Equal(new[] {
                    new[] { "Never measured", Strings.GetString("String54", BLShared.CurrentUICulture), Strings.GetString("String55", BLShared.CurrentUICulture) },
                    new[] { "Overdue", string.Format(BLShared.PCCulture, "{0:d}", lastMeasured), "3 " + Strings.GetString("String56", BLShared.CurrentUICulture) } },
                    Rows(viewer, "rptMesMissed", "NodeName", "LastMeasureDate", "Delay"));
            }
        }

        [Fact]
        public void MeasurementDetailsShowEachReadingOfTheTickedPoints()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            MeasurementNode shaft = Shown(nodes.SaveAndRetrieveCategory("Shaft", (int)NewTree().NodeID, "0x0801", null, null, null, null, null));
            MeasurementBusinessLogic measurements = new MeasurementBusinessLogic((int)shaft.NodeID);
            Assert.True(measurements.SaveMeasurement(new DateTime(2024, 3, 5, 10, 0, 0), 1200, false, true, null));
            Assert.True(measurements.SaveMeasurement(new DateTime(2024, 3, 6, 10, 0, 0), 1480.5, false, true, null));

            // The form lists every point ticked; View builds the rows.
            using (MeasurePara form = new MeasurePara())
            using (frmReportViewer viewer = Report(form, f => { }, "cmdView"))
            {
                string path = @"Plant\Pump 1\Shaft";
                Assert.Equal(new[] {
                    new[] { (1200.0).ToString(BLShared.CurrentCulture), path, "RPM" },
                    new[] { (1480.5).ToString(BLShared.CurrentCulture), path, "RPM" } },
                    Rows(viewer, "repMeasureDetails", "PrimeValue", "CategoryPath", "Group"));
            }
        }

        [Fact]
        public void MeasurementDetailsInADateRangeIncludeTheReadingsOfTheToDate()
        {
            TreeNode pump = NewTree();
            MeasurementNode shaft = Shown(new NodeBusinessLogic().SaveAndRetrieveCategory("Shaft", (int)pump.NodeID, "0x0801", null, null, null, null, null));
            MeasurementBusinessLogic measurements = new MeasurementBusinessLogic((int)shaft.NodeID);
            Assert.True(measurements.SaveMeasurement(new DateTime(2024, 3, 4, 10, 0, 0), 900, false, true, null));
            Assert.True(measurements.SaveMeasurement(new DateTime(2024, 3, 5, 10, 0, 0), 1200, false, true, null));
            Assert.True(measurements.SaveMeasurement(new DateTime(2024, 3, 6, 10, 0, 0), 1480.5, false, true, null));

            // Date range ticked, from 5 to 6 March: the reading of the 6th, after midnight, is in it.
            using (MeasurePara form = new MeasurePara())
            using (frmReportViewer viewer = Report(form, f =>
            {
                ((CheckBox)f.Controls.Find("chkDateRange", true).Single()).Checked = true;
                ((Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)f.Controls.Find("dtpFromDate", true).Single()).Value = new DateTime(2024, 3, 5);
                ((Infragistics.Win.UltraWinEditors.UltraDateTimeEditor)f.Controls.Find("dtpToDate", true).Single()).Value = new DateTime(2024, 3, 6);
            }, "cmdView"))
            {
                Assert.Equal(new[] { (1200.0).ToString(BLShared.CurrentCulture), (1480.5).ToString(BLShared.CurrentCulture) },
                    Rows(viewer, "repMeasureDetails", "PrimeValue").Select(r => r[0]));
            }
        }

        [Fact]
        public void SurveyListShowsTheRouteAndItsPoints()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            TreeNode pump = NewTree();
            MeasurementNode driveEnd = Shown(nodes.SaveAndRetrieveCategory("Drive end", (int)pump.NodeID, "0x0201", null, null, null, null, null));
            MeasurementNode freeEnd = Shown(nodes.SaveAndRetrieveCategory("Free end", (int)pump.NodeID, "0x0202", null, null, null, null, null));
            SurveyListBusinessLogic lists = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
            string listID = lists.SaveAndRetriveSurveyList("Route A").SurverListID.ToString();
            Assert.True(lists.SaveSurveyListItemsForSurvey270(int.Parse(listID), new[] { driveEnd.NodeID.ToString(), freeEnd.NodeID.ToString() }));

            using (frmSurveys form = new frmSurveys(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270))
            using (frmReportViewer viewer = Report(form, f => ((ListView)f.Controls.Find("lstLists", true).Single()).Items[0].Checked = true, "cmdOk"))
            {
                Assert.Equal(new[] { new[] { listID, "Route A" } }, Rows(viewer, "rptSurveyList", "ListID", "ListName"));
                Assert.Equal(new[] {
                    new[] { "Drive end", @"Plant\Pump 1\Drive end", listID },
                    new[] { "Free end", @"Plant\Pump 1\Free end", listID } },
                    Rows(viewer, "rptSurveyDetails", "Node170Name", "NodeName", "ListID"));
            }
        }

        /// <summary>
        /// Shows the listing form, sets its options and presses its button as the user does;
        /// returns the report window that opened.
        /// </summary>
        private static frmReportViewer Report(Form Listing, Action<Form> Options, string ButtonName)
        {
            Listing.Show();
            Options(Listing);
            ((Button)Listing.Controls.Find(ButtonName, true).Single()).PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<frmReportViewer>().Single();
        }

        /// <summary>
        /// The cells of the given columns in the viewer's grid of that report or subreport, one
        /// array per row, ordered by the first column.
        /// </summary>
        private static string[][] Rows(frmReportViewer Viewer, string ReportName, params string[] Columns)
        {
            TabPage page = Viewer.ReportViewer.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Single(p => p.Text == ReportName);
            DataGridView grid = page.Controls.OfType<DataGridView>().Single();
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(r => Columns.Select(c => Convert.ToString(r.Cells[c].Value)).ToArray())
                .OrderBy(r => r[0]).ToArray();
        }

        public void Dispose()
        {
            UltraTree none = null;
            BLShared.SetRefutMainTree(ref none);
        }

        /// <summary>
        /// Shows the point in the main window's tree, under its machine.
        /// </summary>
        private MeasurementNode Shown(MeasurementNode Point)
        {
            MainTree.GetNodeByKey(Point.ParentID.ToString()).Nodes.Add(new UltraTreeNode(Point.NodeID.ToString(), Point.NodeName));
            return Point;
        }

        /// <summary>
        /// A plant of its own in the program database, opened as the current one by the system
        /// user, with one machine, both shown in the main window's tree.
        /// </summary>
        private TreeNode NewTree()
        {
            DatabaseNode plant = ProgramDatabase.NewPlant();
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            BLShared.CurrentUser = BLShared.DefaultUser;
            TreeNode pump = nodes.SaveAndRetrieveTreeNode((int)plant.NodeID, "Pump 1", "PUMP1", new List<SysImage>(), null);
            UltraTreeNode plantNode = new UltraTreeNode(plant.NodeID.ToString(), "Plant");
            MainTree.Nodes.Add(plantNode);
            plantNode.Nodes.Add(new UltraTreeNode(pump.NodeID.ToString(), "Pump 1"));
            BLShared.SetRefutMainTree(ref MainTree);
            return pump;
        }
    }
}
