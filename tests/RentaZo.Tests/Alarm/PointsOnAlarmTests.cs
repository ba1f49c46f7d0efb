using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using RentaZo.Alarm;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.Reports;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Alarms
{
    /// <summary>
    /// Shares the database collection: the form and report read the shared main tree, which must
    /// not change under another running test.
    /// </summary>
    [Collection("Database")]
    public class PointsOnAlarmTests
    {
        [Fact]
        public void APointWithAWarningMeasurementIsListedAndCountedInTheAlarmModeReport()
        {
            MeasurementNode shaft = ShaftOnWarning("Shaft overspeed");
            // Explorer bar "Points on alarm": "View" with every level ticked, then the point chosen for the report.
            using (frmCategoryAlarm form = new frmCategoryAlarm(new[] { shaft.NodeID.ToString() }, null))
            {
                form.Show();
                ((Button)form.Controls.Find("cmdView", true)[0]).PerformClick();
                UltraListView list = (UltraListView)form.Controls.Find("ulvCategoryAlarms", true)[0];
                // List items are keyed by node ID as text.
                Assert.Equal("Warning", list.Items.Single(i => i.Key == "" + shaft.NodeID).Value);
                ((ListView)list).Items[0].Selected = true;
                ((Button)form.Controls.Find("ultraButton1", true)[0]).PerformClick();
                Application.DoEvents();
                // Disposing the viewer closes it, so the next test finds no report viewer left
                // open.
                using (frmReportViewer viewer = Application.OpenForms.OfType<frmReportViewer>().Single())
                {
                    DataGridViewRow row = viewer.ReportViewer.Controls.OfType<TabControl>().Single().TabPages[0].Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Single();
                    // NodePath comes from the texts of the main tree set in ShaftOnWarning, joined
                    // with backslashes. ModeCount is 1 for the single measurement.
                    Assert.Equal(new[] { "Shaft overspeed", "Warning", "1", @"Plant\Pump 1\Shaft" },
                        new[] { "AlarmName", "LevelName", "ModeCount", "NodePath" }.Select(c => Convert.ToString(row.Cells[c].Value)));
                }
            }
            UltraTree mainTree = null;
            // Clears the shared main tree so later tests do not resolve paths against this test's
            // nodes.
            BLShared.SetRefutMainTree(ref mainTree);
        }

        [Fact]
        public void AListedPointShowsItsPathInItsTooltip()
        {
            MeasurementNode shaft = ShaftOnWarning("Shaft speeding");
            using (frmCategoryAlarm form = new frmCategoryAlarm(new[] { shaft.NodeID.ToString() }, null))
            {
                form.Show();
                ((Button)form.Controls.Find("cmdView", true)[0]).PerformClick();
                // The list shows the level; the path sub-item goes to the tooltip (SubItemsVisibleInToolTipByDefault).
                Assert.Equal(@"Category: Plant\Pump 1\Shaft", ((ListView)form.Controls.Find("ulvCategoryAlarms", true)[0]).Items[0].ToolTipText);
            }
            UltraTree mainTree = null;
            BLShared.SetRefutMainTree(ref mainTree);
        }

        /// <summary>
        /// Point "Shaft" of "Plant/Pump 1" with a warning measurement of the alarm (a name not yet in use), and the main
        /// window's tree that gives the paths.
        /// </summary>
        private static MeasurementNode ShaftOnWarning(string AlarmName)
        {
            int plantID = (int)ProgramDatabase.NewPlant().NodeID;
            BLShared.CurrentUser = BLShared.DefaultUser;
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            int pumpID = (int)nodes.SaveAndRetrieveTreeNode(plantID, "Pump 1", "PUMP1", new List<SysImage>(), null).NodeID;
            MeasurementNode shaft = nodes.SaveAndRetrieveCategory("Shaft", pumpID, "0x0801", null, null, null, null, null);
            AlarmBusinessLogic alarms = new AlarmBusinessLogic();
            RentaZo.Alarm.Alarm overspeed = new RentaZo.Alarm.Alarm { AlarmName = AlarmName, TriggerField = AlarmBusinessLogic.FieldsOnTrigger.RPM, AlarmSensor = shaft.CategoryDetail.CategorySensor, AbsoluteModeAlarm = new AbsoluteModeAlarm() };
            overspeed.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Warning), ThresholdValue = 1500 });
            Assert.True(alarms.AttachAlarm((int)shaft.NodeID, (int)alarms.SaveAndRetrieveAlarm(overspeed).AlarmID));
            // 1620 passes the 1500 warning threshold; the alarm has no danger level, so the point
            // can only reach Warning.
            Assert.True(new MeasurementBusinessLogic((int)shaft.NodeID).SaveMeasurement(new DateTime(2024, 3, 5), 1620, false, true, null));

            UltraTree mainTree = new UltraTree();
            // Keys are node IDs; the texts make the path "Plant\Pump 1\Shaft".
            mainTree.Nodes.Add(new UltraTreeNode(plantID.ToString(), "Plant")).Nodes.Add(new UltraTreeNode(pumpID.ToString(), "Pump 1")).Nodes.Add(new UltraTreeNode(shaft.NodeID.ToString(), "Shaft"));
            BLShared.SetRefutMainTree(ref mainTree);
            return shaft;
        }
    }
}
