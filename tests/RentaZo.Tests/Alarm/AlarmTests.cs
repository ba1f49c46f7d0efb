using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using RentaZo.Alarm;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using RentaZo.Views.Alarm;
using RentaZo.Views.TreeView;
using Xunit;
using TreeNode = RentaZo.Node.TreeNode;

namespace RentaZo.Tests.Alarms
{
    /// <summary>
    /// Tests in one xunit collection never run in parallel; these share the program database and
    /// the static tree and alarm state of NodeBusinessLogic and MeasurementBusinessLogic.
    /// </summary>
    [Collection("Database")]
    public class AlarmTests
    {
        [Fact]
        public void AbsoluteAndRelativeAlarmsOnANodeReadBackThroughTheAlarmViews()
        {
            // A plant of its own, so the point's alarm views can only hold the two alarms attached
            // below.
            MeasurementNode point = NewPoints(1)[0];
            AlarmBusinessLogic alarms = new AlarmBusinessLogic();

            // As frmAlarm builds them: an absolute alarm on the RMS value, a relative one (previous measurement) on the peak.
            RentaZo.Alarm.Alarm absolute = NewAlarm("Bearing RMS", AlarmBusinessLogic.FieldsOnTrigger.USRMS, point);
            absolute.AbsoluteModeAlarm = new AbsoluteModeAlarm();
            absolute.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Warning), ThresholdValue = 40 });
            absolute.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger), ThresholdValue = 55.5 });
            RentaZo.Alarm.Alarm relative = NewAlarm("Peak drift", AlarmBusinessLogic.FieldsOnTrigger.USPeak, point);
            relative.RelativeModeAlarm = new RelativeModeAlarm { Mode = AlarmBusinessLogic.RelativeModes.PreviousValue };
            relative.RelativeModeAlarm.RelativeLevels.Add(new RelativeLevel(AlarmBusinessLogic.RelativeLevelTypes.GrowingUp) { WarningDifference = 5, DangerDifference = 10 });
            relative.RelativeModeAlarm.RelativeLevels.Add(new RelativeLevel(AlarmBusinessLogic.RelativeLevelTypes.GrowingDown) { WarningDifference = 4, DangerDifference = 8 });
            // The alarm is saved first and attached by the ID the save returned; the cast expects
            // that ID to be set.
            Assert.True(alarms.AttachAlarm((int)point.NodeID, (int)alarms.SaveAndRetrieveAlarm(absolute).AlarmID));
            Assert.True(alarms.AttachAlarm((int)point.NodeID, (int)alarms.SaveAndRetrieveAlarm(relative).AlarmID));

            // The main window's alarm grid for the point.
            List<AlarmHeaderView> views = new NodeBusinessLogic().RetrieveAlarmViews((int)point.NodeID);
            // The grid's order is not asserted; the names are sorted before they are compared.
            Assert.Equal(new[] { "Bearing RMS", "Peak drift" }, views.Select(v => v.AlarmName).OrderBy(n => n));

            AlarmHeaderView absoluteView = views.Single(v => v.AlarmName == "Bearing RMS");
            Assert.Equal(point.NodeID, absoluteView.CategoryID);
            Assert.Equal("USRMS", absoluteView.TriggerOn);
            // ThValue is text, so this sorts as text: "40" before "55.5" because '4' < '5'. A
            // threshold of 100 would sort before 40.
            Assert.Equal(new[] { "40", "55.5" }, absoluteView.AbsoluteLevels.Select(l => l.ThValue).OrderBy(t => t));
            // An alarm with only absolute levels has no safe and no relative rows.
            Assert.Empty(absoluteView.SafeAlarm);
            Assert.Empty(absoluteView.RelativeAlarm);

            AlarmRelativeHeaderView relativeView = views.Single(v => v.AlarmName == "Peak drift").RelativeAlarm.Single();
            // Read from the resources in the current UI culture, not written out, so the assertion
            // holds in any language the run uses.
            string previousMeasurement = new ResourceManager("RentaZo.Node.NodeStrings", typeof(NodeBusinessLogic).Assembly).GetString("String60", BLShared.CurrentUICulture);
            Assert.Equal(previousMeasurement, relativeView.CompareWith);
            // The levels were added GrowingUp (5, 10), then GrowingDown (4, 8); each pair must
            // land in the fields of its own level type.
            Assert.Equal(new[] { "5", "10", "4", "8" }, new[] { relativeView.GrowUpWarningValue, relativeView.GrowUpDangerValue, relativeView.GrowDownWarningValue, relativeView.GrowDownDangerValue });
        }

        [Fact]
        public void AnAlarmAttachedToSeveralPointsIsDetachedOneByOneAndAllFromAPoint()
        {
            // The multi-point AttachAlarm takes node IDs as strings.
            List<MeasurementNode> points = NewPoints(3);
            string[] ids = points.Select(p => p.NodeID.ToString()).ToArray();
            AlarmBusinessLogic alarms = new AlarmBusinessLogic();
            // Built on the first point's sensor; all three points have cable sensor 0x0201, so the
            // alarm fits each of them.
            RentaZo.Alarm.Alarm alarm = NewAlarm("Crest factor", AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor, points[0]);
            alarm.AbsoluteModeAlarm = new AbsoluteModeAlarm();
            alarm.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger), ThresholdValue = 6 });
            int alarmID = (int)alarms.SaveAndRetrieveAlarm(alarm).AlarmID;
            // A freshly saved alarm is not attached anywhere.
            Assert.False(alarms.IsAttached(alarmID));

            // Explorer bar "attach with existing": frmAlarm attaches the chosen alarm to every selected point.
            Assert.True(alarms.AttachAlarm(ids, alarmID));
            // Sorted by number, not by text, so "10" comes after "9"; the expected order is
            // creation order, so this expects IDs to rise as points are created.
            Assert.Equal(ids, alarms.RetrieveAttachedNodes(alarmID).Select(n => n.NodeID.ToString()).OrderBy(i => int.Parse(i)));

            // Alarm grid "detach" on the second point, tree "detach all alarms" on the first.
            Assert.True(alarms.DetachAlarm((int)points[1].NodeID, alarmID));
            // Only the third point keeps the alarm after these two detaches.
            Assert.True(alarms.DetachAllAlarms((int)points[0].NodeID));
            Assert.Equal(new[] { ids[2] }, alarms.RetrieveAttachedNodes(alarmID).Select(n => n.NodeID.ToString()));
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            Assert.Empty(nodes.RetrieveAlarmViews((int)points[0].NodeID));
            Assert.Equal("Crest factor", nodes.RetrieveAlarmViews((int)points[2].NodeID).Single().AlarmName);

            Assert.True(alarms.DetachAlarm((int)points[2].NodeID, alarmID));
            // Once detached from its last point, the alarm still exists but is no longer attached.
            Assert.False(alarms.IsAttached(alarmID));
        }

        [Fact]
        public void AnAlarmSetOnAPointPastItsDangerLevelTurnsThePointToDanger()
        {
            MeasurementNode point = NewPoints(1)[0];
            int pointID = (int)point.NodeID;
            // 62.5 is past the 55.5 danger threshold set below.
            Assert.True(new MeasurementBusinessLogic(pointID).SaveMeasurement(new DateTime(2024, 3, 5), 62.5, false, true, null));
            MeasurementBusinessLogic.RefershMeasurementViews(pointID);

            // Tree node > Set alarm: an RMS alarm whose danger level the reading passes.
            SetRmsAlarm(point, "Bearing RMS danger", AlarmBusinessLogic.AlarmLevels.Danger, 55.5);

            // The tree node's colour and the traffic-light counters of its machine.
            Assert.Equal("Danger", ((CategoryView)NodeBusinessLogic.TreeNodes[pointID]).AlarmLevel.LevelName);
            // The machine has this one point only, so its danger count is exactly 1.
            Assert.Equal(1, NodeBusinessLogic.GetAlarmLevelCount((int)point.ParentID).DangerCount);
        }

        [Fact]
        public void BothReadingsOfAnAlarmedPointAndTheNextPointShowInTheMeasurementGrid()
        {
            // Declared outside the lambdas so the finally block can delete the machine; fanID
            // stays 0 if the first window fails before creating it.
            int fanID = 0, bearingID = 0;
            try
            {
                ProgramDatabase.InTrialMainWindow(main =>
                {
                    // In the demo database: machine "Fan" with two points, two manual readings of the first, then Tree node > Set alarm on it.
                    NodeBusinessLogic nodes = new NodeBusinessLogic();
                    fanID = (int)nodes.SaveAndRetrieveTreeNode((int)BLShared.CurrentDatabaseID, "Fan", "FAN", new List<SysImage>(), null).NodeID;
                    MeasurementNode bearing = nodes.SaveAndRetrieveCategory("Fan bearing", fanID, "0x0201", null, null, null, null, null);
                    nodes.SaveAndRetrieveCategory("Fan shaft", fanID, "0x0801", null, null, null, null, null);
                    bearingID = (int)bearing.NodeID;
                    Assert.True(new MeasurementBusinessLogic(bearingID).SaveMeasurement(new DateTime(2024, 3, 5), 2.5, false, true, null));
                    Assert.True(new MeasurementBusinessLogic(bearingID).SaveMeasurement(new DateTime(2024, 3, 6), 3.8, false, true, null));
                    SetRmsAlarm(bearing, "Fan RMS", AlarmBusinessLogic.AlarmLevels.Warning, 2);
                });
                // A restart reads the measurements afresh.
                MeasurementBusinessLogic.ResetMeasurementViews();
                ProgramDatabase.InTrialMainWindow(main =>
                {
                    // The machine selected, its alarmed point's row expanded.
                    typeof(MainForm).GetMethod("SelectNode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { fanID.ToString() });
                    var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(MainForm).GetField("ugMeasurementList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                    grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().Single(r => r.Cells["CategoryID"].Value.ToString() == bearingID.ToString()).Expanded = true;
                    // Lets the grid lay out the expanded band before its rows are read.
                    Application.DoEvents();
                    // The point, its band's header line, both readings with their alarm icon, the next point.
                    DataGridViewRow[] shown = ((DataGridView)grid).Rows.Cast<DataGridViewRow>().ToArray();
                    Assert.Equal(5, shown.Length);
                    // Both readings (2.5 and 3.8) pass the warning threshold of 2, so each carries
                    // the alarm icon.
                    Assert.All(new[] { shown[2], shown[3] }, r => Assert.Contains(r.Cells.Cast<DataGridViewCell>(), c => c.Value is Image));
                });
            }
            finally
            {
                // The demo tree is left as the other tests find it.
                new NodeBusinessLogic().DeleteNode(fanID);
            }
        }

        // Tree node > Set alarm: an absolute RMS alarm with one level, then the main window's refresh.
        private static void SetRmsAlarm(MeasurementNode Point, string Name, AlarmBusinessLogic.AlarmLevels Level, double Threshold)
        {
            int pointID = (int)Point.NodeID;
            AlarmBusinessLogic alarms = new AlarmBusinessLogic();
            RentaZo.Alarm.Alarm rms = NewAlarm(Name, AlarmBusinessLogic.FieldsOnTrigger.USRMS, Point);
            rms.AbsoluteModeAlarm = new AbsoluteModeAlarm();
            rms.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(Level), ThresholdValue = Threshold });
            Assert.True(alarms.AttachAlarm(pointID, (int)alarms.SaveAndRetrieveAlarm(rms).AlarmID));
            // Measurement views, then the point's alarm level, then the tree node: the same calls
            // in the same order as the main window's refresh.
            MeasurementBusinessLogic.RefershMeasurementViews(pointID);
            MeasurementBusinessLogic.RefreshAlarmLevel(pointID);
            NodeBusinessLogic.RefreshAlarm(pointID);
        }

        private static RentaZo.Alarm.Alarm NewAlarm(string Name, AlarmBusinessLogic.FieldsOnTrigger Trigger, MeasurementNode Point)
        {
            return new RentaZo.Alarm.Alarm { AlarmName = Name, TriggerField = Trigger, AlarmSensor = Point.CategoryDetail.CategorySensor };
        }

        /// <summary>
        /// A plant of its own in the program database, with Count ultrasound measurement points (cable sensor 0x0201), each under a machine of its own
        /// (a machine has one point per sensor).
        /// </summary>
        private static List<MeasurementNode> NewPoints(int Count)
        {
            // Each call makes a new plant, so points and alarms of one test never show in another.
            DatabaseNode plant = ProgramDatabase.NewPlant();
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            List<MeasurementNode> points = new List<MeasurementNode>();
            for (int i = 1; i <= Count; i++)
            {
                TreeNode pump = nodes.SaveAndRetrieveTreeNode((int)plant.NodeID, "Pump " + i, "PUMP" + i, new List<SysImage>(), null);
                points.Add(nodes.SaveAndRetrieveCategory("Bearing " + i, (int)pump.NodeID, "0x0201", null, null, null, null, null));
            }
            return points;
        }
    }
}
