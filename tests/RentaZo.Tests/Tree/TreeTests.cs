using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using RentaZo.Alarm;
using RentaZo.BackupRestore;
using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.Measurement;
using RentaZo.Navigation;
using RentaZo.Node;
using RentaZo.Operator;
using RentaZo.Persistency.DAL;
using RentaZo.Persistency.Model;
using RentaZo.Sensor;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using RentaZo.Views.Alarm;
using RentaZo.Views.Measurement;
using Xunit;

namespace RentaZo.Tests.Tree
{
    /// <summary>
    /// The asset tree and the administration lists, through the business classes as frmNodeList, frmMeasurement,
    /// the backup dialogs, frmOperatorList and frmIntelligentSensorList call them, on a database set up by the program.
    /// </summary>
    [Collection("Database")]
    public class TreeTests
    {
        [Fact]
        public void ADatabaseCreatedInTheNodeListIsOpenedAsTheCurrentOne()
        {
            NodeBusinessLogic nodes = NewPlant();
            // frmNodeList "New", then MainForm on "Open".
            DatabaseNode site = nodes.SaveAndRetrieveDatabase("Site B", nodes.RetrieveDatabaseIcon());
            Assert.Contains(nodes.RetrieveDatabaseViews(), v => v.DatabaseID == site.NodeID && v.DatabaseName == "Site B");
            // Creating a database does not switch to it; only SetDefaultDatabase makes it current.
            Assert.NotEqual(site.NodeID, BLShared.CurrentDatabaseID);
            Assert.True(nodes.SetDefaultDatabase((int)site.NodeID, DAShared.ConnectionSettings.Schema));
            Assert.Equal(site.NodeID, BLShared.CurrentDatabaseID);
        }

        [Fact]
        public void AManualHumidityMeasurementOfANewPointIsListedInTheMeasurementView()
        {
            NodeBusinessLogic nodes = NewPlant();
            MeasurementNode point = NewPoint(nodes, out int pumpID);
            // The measurement point hangs directly under the machine.
            Assert.Equal(pumpID, nodes.RetrieveCategory((int)point.NodeID).ParentID);

            // frmMeasurement.CreateHumidity: relative humidity and dry temperature (the prime value).
            HumidityMeasurement entered = new HumidityMeasurement
            {
                CategoryID = point.NodeID, IsManuallyEntered = true, MeasuredDateTime = new DateTime(2024, 5, 6, 7, 8, 0),
                MeasuredRelativeHumidityValue = 55.5, MeasuredPrimeValue = 21.25, SensorSerial = 12,
                Sensor = new SensorBusinessLogic().RetrieveSensor("0x0501"), Operator = new OperatorBusinessLogic().RetrieveDefaultOperator()
            };
            MeasurementBusinessLogic measurements = new MeasurementBusinessLogic((int)point.NodeID, SensorBusinessLogic.SensorGroups.Humidity_Temperature);
            Assert.True(measurements.SaveMeasurement(entered));

            HumidityMeasurement stored = measurements.RetrieveHumidityMeasurements().Single();
            Assert.Equal(55.5, stored.MeasuredRelativeHumidityValue);
            Assert.Equal(21.25, stored.MeasuredPrimeValue);
            Assert.Equal(12, stored.SensorSerial);
            // A calibration date never entered comes back as DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, stored.SensorLCDateTime);

            // Edited in frmMeasurement: the humidity changes, the sensor calibration date is entered.
            stored.MeasuredRelativeHumidityValue = 60;
            stored.SensorLCDateTime = new DateTime(2024, 1, 2);
            Assert.True(measurements.UpdateMeasurement(stored));
            HumidityMeasurement edited = measurements.RetrieveHumidityMeasurement((int)stored.MeasurementID);
            Assert.Equal(60, edited.MeasuredRelativeHumidityValue);
            Assert.Equal(new DateTime(2024, 1, 2), edited.SensorLCDateTime);

            // MainForm.LoadMeasurements for the machine: one row for the point, the measurement in its humidity band.
            MeasurementBusinessLogic.ResetMeasurementViews();
            MeasurementView view = MeasurementBusinessLogic.RetrieveMeasurementViews(pumpID).Single(v => v.CategoryID == point.NodeID);
            HumidityFullMeasureView row = view.BasicFullHumidityViewList.Single();
            Assert.Equal(stored.MeasurementID, row.MeasurementID);
            // View values are strings; 60 is shown as "60" with no decimals.
            Assert.Equal("60", row.MeasuredRelativeHumidityValue);
            Assert.Equal("21.25", row.MeasuredPrimeValue);
            Assert.True(row.IsMannual);
            // The humidity reading goes only to the humidity band, never to the basic measurement
            // list.
            Assert.Empty(view.BasicFullMeasureViewList);
        }

        [Fact]
        public void AManualHumidityMeasurementWithoutDryTemperatureCanBeEdited()
        {
            NodeBusinessLogic nodes = NewPlant();
            MeasurementNode point = NewPoint(nodes, out int pumpID);

            // frmMeasurement.CreateHumidity with the dry temperature left empty.
            HumidityMeasurement entered = new HumidityMeasurement
            {
                CategoryID = point.NodeID, IsManuallyEntered = true, MeasuredDateTime = new DateTime(2024, 5, 6, 7, 8, 0),
                MeasuredRelativeHumidityValue = 55.5,
                Sensor = new SensorBusinessLogic().RetrieveSensor("0x0501"), Operator = new OperatorBusinessLogic().RetrieveDefaultOperator()
            };
            MeasurementBusinessLogic measurements = new MeasurementBusinessLogic((int)point.NodeID, SensorBusinessLogic.SensorGroups.Humidity_Temperature);
            Assert.True(measurements.SaveMeasurement(entered));

            // Edited in frmMeasurement: only the humidity changes.
            HumidityMeasurement stored = measurements.RetrieveHumidityMeasurements().Single();
            stored.MeasuredRelativeHumidityValue = 60;
            // The update runs with a MessageBoxAnswer in scope so that a message box raised over
            // the empty dry temperature cannot block the test.
            using (new RentaZo.Tests.Forms.MessageBoxAnswer())
                Assert.True(measurements.UpdateMeasurement(stored));
            HumidityMeasurement edited = measurements.RetrieveHumidityMeasurement((int)stored.MeasurementID);
            Assert.Equal(60, edited.MeasuredRelativeHumidityValue);
            // A dry temperature left empty stays null after the update, not zero.
            Assert.Null(edited.MeasuredPrimeValue);
        }

        [Fact]
        public void TheAlarmCountOfAHumidityPointCountsItsRelativeHumidityAlarm()
        {
            NodeBusinessLogic nodes = NewPlant();
            MeasurementNode point = NewPoint(nodes, out _);
            AlarmBusinessLogic alarms = new AlarmBusinessLogic();
            Alarm.Alarm humid = new Alarm.Alarm { AlarmName = "Too humid", TriggerField = AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity, AlarmSensor = point.CategoryDetail.CategorySensor };
            humid.AbsoluteModeAlarm = new AbsoluteModeAlarm();
            humid.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger), ThresholdValue = 70 });
            Assert.True(alarms.AttachAlarm((int)point.NodeID, (int)alarms.SaveAndRetrieveAlarm(humid).AlarmID));
            List<string> selected = new List<string> { point.NodeID.ToString() };

            // frmCategoryAlarm's alarm-mode count, before the point's first measurement and after a reading of 80 % at 21 degrees.
            Assert.Equal(0, ((List<AlarmModeCountView>)nodes.GetAlarmLevelCount(selected)[selected[0]]).Single()._AbosluteDangerCnt);
            HumidityMeasurement reading = new HumidityMeasurement
            {
                CategoryID = point.NodeID, IsManuallyEntered = true, MeasuredDateTime = new DateTime(2024, 5, 6, 7, 8, 0),
                MeasuredRelativeHumidityValue = 80, MeasuredPrimeValue = 21, SensorSerial = 12,
                Sensor = new SensorBusinessLogic().RetrieveSensor("0x0501"), Operator = new OperatorBusinessLogic().RetrieveDefaultOperator()
            };
            Assert.True(new MeasurementBusinessLogic((int)point.NodeID, SensorBusinessLogic.SensorGroups.Humidity_Temperature).SaveMeasurement(reading));
            Assert.Equal(1, ((List<AlarmModeCountView>)nodes.GetAlarmLevelCount(selected)[selected[0]]).Single()._AbosluteDangerCnt);
        }

        [Fact]
        public void APyrometerPointWithAFractionalEmissivityIsSavedInACommaDecimalCulture()
        {
            NodeBusinessLogic nodes = NewPlant();
            int pumpID = (int)nodes.SaveAndRetrieveTreeNode((int)BLShared.CurrentDatabaseID, "Pump 1", "PUMP1", new List<SysImage>(), null).NodeID;
            // The thread culture is kept and put back in finally, so de-DE does not reach later
            // tests that run on the same thread.
            CultureInfo windows = Thread.CurrentThread.CurrentCulture;
            try
            {
                // frmCategory on a German Windows: emissivity 0.95 for the external pyrometer.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // Under de-DE, 0.95 is written as "0,95"; the point must still come back with 0.95
                // and not a misread value.
                MeasurementNode point = nodes.SaveAndRetrieveCategory("Housing", pumpID, "0x0902", null, null, null, 0.95, null);
                Assert.Equal(0.95, nodes.RetrieveCategory((int)point.NodeID).CategoryDetail.Emissivity);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = windows;
            }
        }

        [Fact]
        public void ARestoredTreeBackupBringsBackADeletedMachine()
        {
            NodeBusinessLogic nodes = NewPlant();
            NewPoint(nodes, out int pumpID);
            int plantID = (int)BLShared.CurrentDatabaseID;
            // The same file name is used on every run, so an earlier file is overwritten.
            string file = Path.Combine(Path.GetTempPath(), "rentazo_tree_backup.xml");

            // Backup > Tree structure, then the machine is deleted, then Restore > Tree structure.
            Assert.True(new BacResBusinessLogic().CreateTreeStructureBackup(plantID, file));
            Assert.True(nodes.DeleteNode(pumpID));
            Assert.DoesNotContain(nodes.RetrieveEntireDatabase(plantID).ChildNodes, n => n.NodeName == "Pump 1");

            Assert.True(new BacResBusinessLogic().RestoreTreeStructureBackup(file));
            // The restore brings back the machine together with its point "Bearing".
            NodeBase pump = nodes.RetrieveEntireDatabase(plantID).ChildNodes.Single(n => n.NodeName == "Pump 1");
            Assert.Equal("Bearing", pump.ChildNodes.Single().NodeName);
            File.Delete(file);
        }

        [Fact]
        public void AnOperatorAddedInTheOperatorListIsAttachedToTheChosenDatabase()
        {
            NewPlant();
            int plantID = (int)BLShared.CurrentDatabaseID;
            OperatorBusinessLogic operators = new OperatorBusinessLogic();

            Assert.True(operators.SaveOperator("Anna", true, new List<string> { plantID.ToString() }));
            RentaZo.Operator.Operator anna = operators.RetrieveOperators().Single(o => o.OperatorName == "Anna");
            Assert.True(anna.OperatorActive);
            // NodeID is nullable, hence the int?[] for the comparison.
            Assert.Equal(new int?[] { plantID }, anna.AttachedDatabases.Select(d => d.NodeID));

            // Changed in the list: inactive, no database.
            Assert.True(operators.UpdateOperator((int)anna.OperatorID, "Anna", false, new List<string>()));
            Assert.False(operators.RetrieveOperator((int)anna.OperatorID).OperatorActive);
        }

        [Fact]
        public void AnIntelligentSensorGetsTheNextFreeSoftIDOfItsGroup()
        {
            NewPlant();
            SensorBusinessLogic sensors = new SensorBusinessLogic();
            int humidity = (int)sensors.RetrieveSensorGroup(SensorBusinessLogic.SensorGroups.Humidity_Temperature).SensorGroupID;

            // frmIntelligentSensorList "Save" of a new sensor: soft IDs of the group are handed out from 0x05FF down.
            string softID = sensors.CreateIntellSensorSoftID(humidity);
            Assert.StartsWith("0x05", softID);
            Assert.True(sensors.SaveSensor(null, humidity, softID, "Hygrometer 2", "H-2", null, null, null, null));
            // Soft IDs count down, so a saved ID is no longer free. If the first is 0x05FF, the
            // next one offered is 0x05FE. Convert.ToInt32 with base 16 accepts the "0x" prefix.
            Assert.Equal(Convert.ToInt32(softID, 16) - 1, Convert.ToInt32(sensors.CreateIntellSensorSoftID(humidity), 16));

            Views.Sensor.SensorView added = sensors.RetrieveAllIntelligentSensorViews().Single(v => v.SoftID == softID);
            Assert.Equal("Hygrometer 2", added.SensorName);
            Assert.True(added.SensorID >= 100);
            Assert.Equal(SensorBusinessLogic.SensorGroups.Humidity_Temperature, added.SensorGroupType);
        }

        [Fact]
        public void ANavigationPictureIsShownFullSizeWithItsPinsAfterARestart()
        {
            UltraPictureBox picture = HallPicture(out _, out _);
            Assert.Equal(new Size(400, 300), picture.Image.Size);
            // Pins are ordered by X, so the check does not depend on the order of the picture's
            // Controls: 300,200 comes before 100,50.
            Assert.Equal(new[] { new Point(300, 200), new Point(100, 50) }, picture.Controls.Cast<Control>().Select(pin => pin.Location).OrderByDescending(p => p.X));
        }

        [Fact]
        public void DeleteAllOnTheNavigationPictureRemovesItsPins()
        {
            UltraPictureBox picture = HallPicture(out ContextMenuStrip menu, out int hallID);
            ((ToolStripMenuItem)menu.Items[0]).DropDownItems[0].PerformClick();
            Assert.Empty(picture.Controls);
            // Delete > All must also remove the hall's stored NaviPoints, not just the pin
            // controls.
            Assert.Empty(PersistenceFacade.GetInstance.Get(new NaviPoint { NodeID = hallID }, NaviPoint.className));
        }

        /// <summary>
        /// Machine hall "Hall" with a 400x300 navigation picture (frmTreeNode) and pins of its two machines at 300,200
        /// and 100,50; after a restart (the tree read again from the database) shown in the navigation pane, whose
        /// picture menu has Delete > All as in MainForm.
        /// </summary>
        private static UltraPictureBox HallPicture(out ContextMenuStrip Menu, out int HallID)
        {
            NodeBusinessLogic nodes = NewPlant();
            // The picture as the database gives it back (SysImage of its bytes).
            MemoryStream png = new MemoryStream();
            // The 400x300 bitmap is what the full-size check compares picture.Image.Size against.
            using (Bitmap bitmap = new Bitmap(400, 300))
                bitmap.Save(png, ImageFormat.Png);
            SysImage image = new SysImage(png.ToArray()) { ImageType = ImageBusinessLogic.ImageTypes.NavigationImage };
            new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NavigationImage).SaveImage(image);
            HallID = (int)nodes.SaveAndRetrieveTreeNode((int)BLShared.CurrentDatabaseID, "Hall", "HALL", new List<SysImage>(), image).NodeID;
            // The node key is the node ID as text, the form the main tree's keys take when passed
            // to Navigator_MouseClick and SelectNode.
            UltraTreeNode hall = new UltraTreeNode(HallID.ToString(), "Hall");
            foreach (Point place in new[] { new Point(300, 200), new Point(100, 50) })
            {
                RentaZo.Node.TreeNode machine = nodes.SaveAndRetrieveTreeNode(HallID, "Pump " + place.X, "P" + place.X, new List<SysImage>(), null);
                hall.Nodes.Add(new UltraTreeNode(machine.NodeID.ToString(), machine.NodeName));
                PersistenceFacade.GetInstance.Set(new NaviPoint { NodeID = HallID, LinkedNodeID = machine.NodeID, Location = place });
            }
            // Opening the database again stands for the restart, so the tree, picture and pins are
            // read from the database and not from the objects built above.
            Assert.True(nodes.SetDefaultDatabase((int)BLShared.CurrentDatabaseID, DAShared.ConnectionSettings.Schema));

            Menu = new ContextMenuStrip();
            ToolStripMenuItem delete = new ToolStripMenuItem("Delete");
            delete.DropDownItems.Add(new ToolStripMenuItem("All") { Name = "allToolStripMenuItem" });
            Menu.Items.Add(delete);
            UltraPictureBox picture = new UltraPictureBox { Size = new Size(400, 300) };
            new Navigator(picture, new Panel(), new Panel(), Menu, new ContextMenuStrip()).LoadPoints(hall);
            return picture;
        }

        [Fact]
        public void ANodeTheMainWindowSelectsIsItsTreesOnlySelectedNode()
        {
            ProgramDatabase.InTrialMainWindow(main =>
            {
                // A pin click on the navigation picture selects "Compressor house", then "Select parent" the demo database.
                UltraTreeNode root = main.utMainTree.Nodes.First();
                // The private handlers are called by name through reflection, so renaming them in
                // MainForm breaks these tests.
                typeof(MainForm).GetMethod("Navigator_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { root.Nodes.First(n => n.Text == "Compressor house").Key });
                typeof(MainForm).GetMethod("SelectNode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { root.Key });
                // After a pin selection and then "Select parent", the earlier node must not stay
                // selected beside the root.
                Assert.Equal(new[] { root }, main.utMainTree.SelectedNodes);
            });
        }

        [Fact]
        public void ARowSelectorClickOnThePointsRowOpensItsQuickView()
        {
            ProgramDatabase.InTrialMainWindow(main =>
            {
                UltraTreeNode pump = main.utMainTree.Nodes.First().Nodes.First(n => n.Text == "Compressor house").Nodes.First(n => n.Text == "Pump 1");
                typeof(MainForm).GetMethod("SelectNode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { pump.Nodes.First(n => n.Text == "Pump 1 bearing").Key });
                // The pending messages are handled so the grid is filled for the selected point
                // before row rectangles are read.
                Application.DoEvents();
                // The quick view is taken before the clicks, so the check below proves a new one
                // was opened and not the old one kept.
                FieldInfo quickView = typeof(MainForm).GetField("frmBasic", BindingFlags.NonPublic | BindingFlags.Instance);
                object shown = quickView.GetValue(main);
                // A click on a measurement row (shown row 2, under the band's header line), then on the point row's selector.
                var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(MainForm).GetField("ugMeasurementList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                // The measurement row is clicked first, so the selector click on the point row has
                // to replace that row's quick view.
                foreach (int row in new[] { 2, 0 })
                {
                    Rectangle bounds = grid.GetRowDisplayRectangle(row, false);
                    // Row 0 is hit at half the row header width, on its row selector; row 2 is hit
                    // in the middle of the row.
                    var click = new MouseEventArgs(MouseButtons.Left, 1, row == 0 ? grid.RowHeadersWidth / 2 : bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
                    var move = new MouseEventArgs(MouseButtons.None, 0, click.X, click.Y, 0);
                    // The events go in the order of a real click, so the grid sees the pointer
                    // over the row before the button goes down.
                    foreach (string step in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                        typeof(Control).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { step == "OnMouseMove" ? move : click });
                    Application.DoEvents();
                }
                // The quick view must be a different instance from the one before the clicks, and
                // it must exist.
                Assert.NotSame(shown, quickView.GetValue(main));
                Assert.NotNull(quickView.GetValue(main));
            });
        }

        /// <summary>
        /// A database (tree root) of the test's own, opened as MainForm opens the default one.
        /// </summary>
        private static NodeBusinessLogic NewPlant()
        {
            // en-US is set for both cultures, so the view strings below use a period, as in
            // "21.25".
            BLShared.CurrentCulture = new CultureInfo("en-US");
            BLShared.PCCulture = new CultureInfo("en-US");
            // Each test gets a database root of its own, so tests in the "Database" collection do
            // not see each other's nodes.
            int plantID = (int)ProgramDatabase.NewPlant().NodeID;
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            Assert.True(nodes.SetDefaultDatabase(plantID, DAShared.ConnectionSettings.Schema));
            return nodes;
        }

        /// <summary>
        /// Machine "Pump 1" with humidity measurement point "Bearing" (sensor 0x0501), as frmTreeNode and frmCategory save them.
        /// </summary>
        private static MeasurementNode NewPoint(NodeBusinessLogic Nodes, out int PumpID)
        {
            RentaZo.Node.TreeNode pump = Nodes.SaveAndRetrieveTreeNode((int)BLShared.CurrentDatabaseID, "Pump 1", "PUMP1", new List<SysImage>(), null);
            PumpID = (int)pump.NodeID;
            // The sensor 0x0501 carries the 0x05 prefix that the humidity group's soft IDs start
            // with, matching the humidity measurements saved on this point.
            return Nodes.SaveAndRetrieveCategory("Bearing", PumpID, "0x0501", null, null, null, null, null);
        }
    }
}
