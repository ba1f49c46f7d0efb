using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Infragistics.Win.UltraWinTree;
using RentaZo.Alarm;
using RentaZo.Base_Classes;
using RentaZo.Basic_Trending;
using RentaZo.DomainGraphs;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.Operator;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using Xunit;
using ZedGraph;

namespace RentaZo.Tests.Graphs
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which the shared program database and
    /// its static state need.
    /// </summary>
    [Collection("Database")]
    public class GraphTests
    {
        [Fact]
        public void StaticTrendShowsTheStoredMeasurementsAndTheAlarmBands()
        {
            MeasurementNode shaft = NewMeasurementNode("0x0801"); // RPM sensor
            DateTime first = new DateTime(2024, 3, 5, 10, 0, 0);
            // The readings straddle the bands: 1200 and 1480.5 are below the 1500 warning, and
            // 1910.25 is above the 1800 danger level.
            double[] values = { 1200, 1480.5, 1910.25 };
            MeasurementBusinessLogic measurements = new MeasurementBusinessLogic((int)shaft.NodeID);
            // A day apart each, so ordering by time gives the order of saving.
            for (int i = 0; i < values.Length; i++)
                Assert.True(measurements.SaveMeasurement(first.AddDays(i), values[i], false, true, null));

            AlarmBusinessLogic alarms = new AlarmBusinessLogic();
            Alarm.Alarm overspeed = new Alarm.Alarm { AlarmName = "Overspeed", TriggerField = AlarmBusinessLogic.FieldsOnTrigger.RPM, AlarmSensor = shaft.CategoryDetail.CategorySensor, AbsoluteModeAlarm = new AbsoluteModeAlarm() };
            // The two thresholds are the Y positions of the bands asserted below.
            overspeed.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Warning), ThresholdValue = 1500 });
            overspeed.AbsoluteModeAlarm.AbsoluteLevels.Add(new AbsoluteLevel { AbsoluteAlarmLevel = alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger), ThresholdValue = 1800 });
            Assert.True(alarms.AttachAlarm((int)shaft.NodeID, (int)alarms.SaveAndRetrieveAlarm(overspeed).AlarmID));

            // The stored defaults limit nothing, so every reading comes back, oldest first.
            DataTable layer = new StatTrendBusinessLogic((int)shaft.NodeID).RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.MainGraph);
            Assert.Equal(values, layer.Rows.Cast<DataRow>().Select(r => (double)r[StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()]));

            // The trend as the main window's tree (showing the point) opens it, drawn with one pane per
            // curve: the pane shows the alarm bands.
            UltraTree mainTree = new UltraTree();
            // Keys are the node IDs as text, with the point nested under its pump as in the main
            // window's tree.
            mainTree.Nodes.Add(new UltraTreeNode(shaft.ParentID.ToString(), "Pump 1"));
            mainTree.Nodes[0].Nodes.Add(new UltraTreeNode(shaft.NodeID.ToString(), "Drive end"));
            // Reset to null at the end, so later tests do not draw against this tree.
            BLShared.SetRefutMainTree(ref mainTree);
            using (frmStaticTrending trend = new frmStaticTrending((int)shaft.NodeID))
            {
                // The method is private and found by name; if it is renamed, GetMethod returns
                // null and Invoke throws.
                typeof(frmStaticTrending).GetMethod("CreateGraph", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(trend, new object[] { true });
                GraphPane pane = ((ZedGraphControl)trend.Controls.Find("zedGraphControl", true).Single()).MasterPane.PaneList.Single();
                IPointList curve = pane.CurveList.Single().Points;
                Assert.Equal(values, Enumerable.Range(0, curve.Count).Select(i => curve[i].Y));
                // X values are XDate day numbers, so readings a day apart differ by exactly 1.0.
                Assert.Equal(values.Select((v, i) => (double)new XDate(first.AddDays(i))), Enumerable.Range(0, curve.Count).Select(i => curve[i].X));

                // Sorted by height, the warning band at 1500 comes first and bands[1] is the
                // danger band.
                ArrowObj[] bands = pane.GraphObjList.OfType<ArrowObj>().OrderBy(a => a.Location.Y).ToArray();
                Assert.Equal(new[] { 1500.0, 1800.0 }, bands.Select(a => a.Location.Y));
                Assert.Equal(alarms.RetrieveAlarmLevel(AlarmBusinessLogic.AlarmLevels.Danger).LevelColor.LevelColor, bands[1].Line.Color);
            }
            mainTree = null;
            BLShared.SetRefutMainTree(ref mainTree);
        }

        [Fact]
        public void StaticTrendOfUltrasoundDrawsTheMaxRMSAfterAReadingWithoutOne()
        {
            MeasurementNode bearing = NewMeasurementNode("0x0201"); // ultrasound sensor
            DateTime first = new DateTime(2024, 3, 5, 10, 0, 0);
            // The middle reading has no max RMS, so its curve has one point fewer.
            double?[] maxRMS = { 30, null, 34 };
            MeasurementBusinessLogic measurements = new MeasurementBusinessLogic((int)bearing.NodeID);
            // MeasuredPrimeValue 20 + i gives the RMS curve 20, 21, 22.
            for (int i = 0; i < maxRMS.Length; i++)
                Assert.True(measurements.SaveMeasurement(new BasicMeasurement
                {
                    CategoryID = bearing.NodeID, Sensor = bearing.CategoryDetail.CategorySensor, IsManuallyEntered = true, MeasuredDateTime = first.AddDays(i),
                    MeasuredPrimeValue = 20 + i, MeasuredPeakValue = maxRMS[i], Operator = new OperatorBusinessLogic().RetrieveDefaultOperator()
                }));

            UltraTree mainTree = new UltraTree();
            mainTree.Nodes.Add(new UltraTreeNode(bearing.ParentID.ToString(), "Pump 1"));
            mainTree.Nodes[0].Nodes.Add(new UltraTreeNode(bearing.NodeID.ToString(), "Bearing"));
            BLShared.SetRefutMainTree(ref mainTree);
            using (frmStaticTrending trend = new frmStaticTrending((int)bearing.NodeID))
            {
                typeof(frmStaticTrending).GetMethod("CreateGraph", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(trend, new object[] { true });
                // One pane a curve: the RMS of every reading, the max RMS of those that have one.
                List<double[]> curves = ((ZedGraphControl)trend.Controls.Find("zedGraphControl", true).Single()).MasterPane.PaneList
                    .SelectMany(p => p.CurveList).Select(c => Enumerable.Range(0, c.Points.Count).Select(i => c.Points[i].Y).ToArray()).ToList();
                // xUnit compares the arrays element by element, and Contains does not depend on
                // the order of the panes.
                Assert.Contains(new[] { 20.0, 21, 22 }, curves);
                Assert.Contains(new[] { 30.0, 34 }, curves);
            }
            mainTree = null;
            BLShared.SetRefutMainTree(ref mainTree);
        }

        [Fact]
        public void FrequencyGraphOfAStoredSinePeaksAtItsFrequency()
        {
            MeasurementNode bearing = NewMeasurementNode("0x0301"); // ultrasound recording sensor
            // One second of a 1 kHz sine at 8 kHz, 16-bit mono, imported as a wave file (stored FLAC-compressed).
            string file = Path.Combine(Path.GetTempPath(), "sine1k.wav");
            using (BinaryWriter wav = new BinaryWriter(File.Create(file)))
            {
                // RIFF size is 36 header bytes after it plus the data: 16000 = 8000 samples × 2
                // bytes.
                wav.Write(Encoding.ASCII.GetBytes("RIFF")); wav.Write(36 + 16000); wav.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // The byte rate is 8000 samples a second × 2 bytes = 16000, and the block is 2
                // bytes, one 16-bit channel.
                wav.Write(16); wav.Write((short)1); wav.Write((short)1); wav.Write(8000); wav.Write(16000); wav.Write((short)2); wav.Write((short)16);
                wav.Write(Encoding.ASCII.GetBytes("data")); wav.Write(16000);
                // 8000 samples is exactly one second at 8 kHz; amplitude 10000 stays well inside
                // the 16-bit range.
                for (int i = 0; i < 8000; i++)
                    wav.Write((short)(10000 * Math.Sin(2 * Math.PI * 1000 * i / 8000.0)));
            }
            Directory.CreateDirectory(BLShared.TempWavFolder);
            ExtendedMeasurement recording = new ExtendedMeasurement
            {
                CategoryID = bearing.NodeID, Sensor = bearing.CategoryDetail.CategorySensor, IsManuallyEntered = true,
                MeasuredDateTime = new DateTime(2024, 3, 5, 10, 0, 0), MeasuredPrimeValue = 40,
                Operator = new OperatorBusinessLogic().RetrieveDefaultOperator(), AttachedWaveFile = new WaveFile(file, (int)bearing.NodeID)
            };
            // A null ID means the save failed.
            int? id = new MeasurementBusinessLogic((int)bearing.NodeID).SaveMeasurementAndRetrieveLastID(recording, false);
            Assert.NotNull(id);

            // Read back from the database, so the graph works on the stored and decompressed copy,
            // not on the temp file.
            WaveFile stored = MeasurementBusinessLogic.RetrieveWaveFile((int)bearing.NodeID, (int)id);
            Assert.True(stored.IsValid());
            using (frmDynamicTrending fft = new frmDynamicTrending(frmDynamicTrending.DynamicMode.FrequencyDomain, stored, frmDynamicTrending.DisplayMode.Graph, frmDynamicTrending.SpecialFFTFunction.None))
            {
                typeof(frmDynamicTrending).GetMethod("CreateGraph", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fft, null);
                GraphPane pane = ((ZedGraphControl)fft.Controls.Find("zedGraphControl", true).Single()).GraphPane;
                IPointList spectrum = pane.CurveList.Single().Points;
                // OrderByDescending is stable, so of equal highest points the first in the
                // spectrum is taken.
                PointPair peak = Enumerable.Range(0, spectrum.Count).Select(i => spectrum[i]).OrderByDescending(p => p.Y).First();
                Assert.Equal("kHz", pane.XAxis.Title.Text);
                Assert.InRange(peak.X, 0.999, 1.001); // 8 kHz over 8192 points: 1 kHz is bin 1024
            }
        }

        [Fact]
        public void AmplifiedPlaybackOfALoudRecordingStopsAtTheSampleRange()
        {
            MeasurementNode bearing = NewMeasurementNode("0x0301"); // ultrasound recording sensor
            // A 1 kHz sine of amplitude 20000 at 8 kHz, 16-bit mono, recorded with a measurement (stored FLAC-compressed).
            string file = Path.Combine(Path.GetTempPath(), "loud1k.wav");
            using (BinaryWriter wav = new BinaryWriter(File.Create(file)))
            {
                // 1600 data bytes = 800 samples × 2 bytes; 36 + 1600 is the RIFF size.
                foreach (int word in new[] { 0x46464952, 36 + 1600, 0x45564157, 0x20746d66, 16, 0x10001, 8000, 16000, 0x100002, 0x61746164, 1600 })
                    wav.Write(word); // RIFF, WAVE, "fmt " (PCM, 1 channel, 8 kHz, 2 bytes a sample), "data"
                // 8 kHz over 1 kHz gives 8 samples a period, so 800 samples are 100 periods.
                for (int i = 0; i < 800; i++)
                    wav.Write((short)Math.Round(20000 * Math.Sin(2 * Math.PI * 1000 * i / 8000.0)));
            }
            Directory.CreateDirectory(BLShared.TempWavFolder);
            ExtendedMeasurement recording = new ExtendedMeasurement
            {
                CategoryID = bearing.NodeID, Sensor = bearing.CategoryDetail.CategorySensor, IsManuallyEntered = true,
                MeasuredDateTime = new DateTime(2024, 3, 5, 10, 0, 0), MeasuredPrimeValue = 40,
                Operator = new OperatorBusinessLogic().RetrieveDefaultOperator(), AttachedWaveFile = new WaveFile(file, (int)bearing.NodeID)
            };
            int? id = new MeasurementBusinessLogic((int)bearing.NodeID).SaveMeasurementAndRetrieveLastID(recording, false);
            Assert.NotNull(id);

            // "Play" builds the louder copy it plays: the crests and troughs stay at the ends of the 16-bit range.
            WaveFile stored = MeasurementBusinessLogic.RetrieveWaveFile((int)bearing.NodeID, (int)id);
            using (frmDynamicTrending graph = new frmDynamicTrending(frmDynamicTrending.DynamicMode.TimeDomain, stored, frmDynamicTrending.DisplayMode.Graph, frmDynamicTrending.SpecialFFTFunction.None))
            {
                Stream played = (Stream)typeof(frmDynamicTrending).GetMethod("ProcessWavefile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(graph, new object[] { stored });
                // Skips the 44-byte canonical header: RIFF 12, fmt chunk 24, data chunk header 8.
                played.Position = 44;
                BinaryReader samples = new BinaryReader(played);
                // Eight samples are one full period.
                short[] firstPeriod = Enumerable.Range(0, 8).Select(i => samples.ReadInt16()).ToArray();
                // Raw samples are 0, ±14142 and ±20000; any gain above about 2.32 (32767 / 14142)
                // takes all but the zero crossings to the 16-bit limits.
                Assert.Equal(new short[] { 0, 32767, 32767, 32767, 0, -32768, -32768, -32768 }, firstPeriod);
            }
        }

        [Fact]
        public void MarkerReadOutBoxesKeepTheirWidth()
        {
            // Mono sizes an auto-sized tool strip text box to its text, so the empty marker and peak
            // boxes were laid out 0 px wide and the values put in them later never showed.
            ProgramDatabase.Open();
            // Built without a recording; only the layout of the tool strip is checked.
            using (frmDynamicTrending fft = new frmDynamicTrending(frmDynamicTrending.DynamicMode.FrequencyDomain, null, frmDynamicTrending.DisplayMode.Graph, frmDynamicTrending.SpecialFFTFunction.None))
            {
                System.Windows.Forms.ToolStrip markers = (System.Windows.Forms.ToolStrip)fft.Controls.Find("tsTimeDomain", true).Single();
                Assert.Equal(100, markers.Items["txtMOneTime"].Width);
                Assert.Equal(100, markers.Items["txtMOneValue"].Width);
            }
        }

        /// <summary>
        /// A plant of its own in the program database, a pump and one measurement node of the given sensor.
        /// </summary>
        private static MeasurementNode NewMeasurementNode(string SoftID)
        {
            // Each call makes a new plant, so nodes never clash with those of other tests in the
            // one database.
            DatabaseNode plant = ProgramDatabase.NewPlant();
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            TreeNode pump = nodes.SaveAndRetrieveTreeNode((int)plant.NodeID, "Pump 1", "PUMP1", new List<SysImage>(), null);
            return nodes.SaveAndRetrieveCategory("Drive end", (int)pump.NodeID, SoftID, null, null, null, null, null);
        }
    }
}
