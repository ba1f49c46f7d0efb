using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.Operator;
using RentaZo.SystemImage;
using RentaZo.Tests.Forms;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Graphs
{
    [Collection("Database")]
    public class WaveExportTests
    {
        [Fact]
        public void AStoredRecordingIsExportedAsTheSameWaveFile()
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            int pumpID = (int)nodes.SaveAndRetrieveTreeNode((int)ProgramDatabase.NewPlant().NodeID, "Pump 1", "PUMP1", new List<SysImage>(), null).NodeID;
            MeasurementNode bearing = nodes.SaveAndRetrieveCategory("Bearing", pumpID, "0x0301", null, null, null, null, null);
            // 800 samples of a 500 Hz sine at 8 kHz, 16-bit mono, recorded with a measurement (stored FLAC-compressed).
            string file = Path.Combine(Path.GetTempPath(), "export500.wav"), folder = file + ".out";
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(BLShared.TempWavFolder);
            using (BinaryWriter wav = new BinaryWriter(File.Create(file)))
            {
                // 1600 data bytes = 800 samples × 2 bytes; 36 + 1600 is the RIFF size.
                foreach (int word in new[] { 0x46464952, 36 + 1600, 0x45564157, 0x20746d66, 16, 0x10001, 8000, 16000, 0x100002, 0x61746164, 1600 })
                    wav.Write(word); // RIFF, WAVE, "fmt " (PCM, 1 channel, 8 kHz, 2 bytes a sample), "data"
                for (int i = 0; i < 800; i++)
                    wav.Write((short)(8000 * Math.Sin(Math.PI * i / 8)));
            }
            ExtendedMeasurement recording = new ExtendedMeasurement
            {
                CategoryID = bearing.NodeID, Sensor = bearing.CategoryDetail.CategorySensor, IsManuallyEntered = true, MeasuredDateTime = new DateTime(2024, 3, 5, 10, 0, 0),
                MeasuredPrimeValue = 40, Operator = new OperatorBusinessLogic().RetrieveDefaultOperator(), AttachedWaveFile = new WaveFile(file, (int)bearing.NodeID)
            };
            int measurementID = (int)new MeasurementBusinessLogic((int)bearing.NodeID).SaveMeasurementAndRetrieveLastID(recording, false);

            // Utilities > Export wavefiles: the recording ticked, a folder chosen, "Export"; the end is told in a message.
            using (MessageBoxAnswer answer = new MessageBoxAnswer())
            using (frmExportWavefiles form = new frmExportWavefiles())
            {
                form.Show();
                ((UltraListView)form.Controls.Find("ulvWavefiles", true)[0]).Items[MeasurementBusinessLogic.RetrieveWaveFile((int)bearing.NodeID, measurementID).WaveFileID.ToString()].CheckState = CheckState.Checked;
                form.Controls.Find("txtFolder", true)[0].Text = folder;
                ((Button)form.Controls.Find("ultraButton1", true)[0]).PerformClick();
                // Exactly one message; any further one fails the test.
                Assert.Single(answer.Captions);
            }
            // Rebuilt from the measurement time in the program's culture. Under en-US, "3/5/2024
            // 10:00:00 AM" becomes "3.5.2024_10.00.00_AM_export500.wav".
            string exported = recording.MeasuredDateTime.ToString(BLShared.CurrentCulture).Replace(" ", "_").Replace(":", ".").Replace("/", ".") + "_export500.wav";
            // FLAC is lossless, so the export must give back the imported bytes, header included.
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(folder, exported)));
            Directory.Delete(folder, true);
        }
    }
}
