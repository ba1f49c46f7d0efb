using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.XML;
using RentaZo.Database;
using RentaZo.DatabaseSetup;
using RentaZo.IXVILIO;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.SurveyList.GARRALIA170Log;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using Xunit;
using Survey = RentaZo.SurveyList.SurveyList;
using SurveyListBusinessLogic = RentaZo.SurveyList.SurveyListBusinessLogic;
using TreeNode = RentaZo.Node.TreeNode;

namespace RentaZo.Tests.GARRALIA170
{
    /// <summary>
    /// Devices > GARRALIA170 upload and download as frmGARRALIA170Upload and frmGARRALIA170Download run
    /// them, against the instrument stand-in (stubs/GARRALIA170Device) on a socat pseudo-terminal pair,
    /// and the Data Manager text file import of frmImportDMData.
    /// </summary>
    [Collection("Database")]
    public class GARRALIA170Tests
    {
        private const string ProgramPort = "/tmp/g170a";
        private const string DevicePort = "/tmp/g170b";

        [Fact]
        public void ASurveyOfTwoPointsIsUploadedAndTheirReadingsAreDownloadedIntoTheDatabase()
        {
            DatabaseNode plant = ProgramDatabase.NewPlant();
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            TreeNode pump = nodes.SaveAndRetrieveTreeNode((int)plant.NodeID, "Pump 1", "PUMP1", new List<SysImage>(), null);
            TreeNode fan = nodes.SaveAndRetrieveTreeNode((int)plant.NodeID, "Fan 2", "FAN2", new List<SysImage>(), null);
            SurveyListBusinessLogic surveys = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
            int surveyID = (int)surveys.SaveAndRetriveSurveyList("ROUTE A").SurverListID;
            Assert.True(surveys.SaveSurveyListItemsForSurvey170(surveyID, new[] { pump.NodeID.ToString(), fan.NodeID.ToString() }));

            string file = BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UAS\\~IXVILIO.bin";
            Directory.CreateDirectory(Path.Combine(BLShared.GetAllUsersPublicFolder(), "Documents", "GARRALIA", "UAS"));
            new XMLDeviceConnection().StoreGARRALIA170ComPort(ProgramPort);
            using (new StandIn())
            {
                GARRALIA170Communication ixvilio = new GARRALIA170Communication();
                Assert.Contains(ProgramPort, ixvilio.AvailableSystemPorts.Cast<string>());
                Assert.Equal(0, ixvilio.OpenPort(ProgramPort));

                // Upload: the selected lists with their items, the file, clock, serial number, transfer, log.
                List<Survey> lists = surveys.RetrieveSurveyLists(new[] { surveyID.ToString() });
                lists[0].SurveyListItems = surveys.RetrieveSurveyListItems(surveyID);
                surveys.ValidateSurveyName(lists);
                Assert.True(new GARRALIA170Sync(GARRALIA170Sync.TransferDirection.Upload).PrepareFile(lists));
                ixvilio.SetClockReg(DateTime.Now);
                int serial = ixvilio.ReadSernum();
                ixvilio.Upload(File.ReadAllBytes(file), file);
                WaitForTransfer(ixvilio);
                Assert.True(new GARRALIA170LogBusinessLogic().SaveLogRecords(lists, serial));

                // Download: allowed because this serial number was uploaded to; the file is read and saved.
                Assert.True(new GARRALIA170LogBusinessLogic().IsLogRecordExistsWithDevice(serial));
                File.Delete(file);
                ixvilio.Download();
                WaitForTransfer(ixvilio);
                ixvilio.ClosePort();
                GARRALIA170Sync download = new GARRALIA170Sync(GARRALIA170Sync.TransferDirection.Download);
                List<int> categories = new List<int>();
                download.NewCategoryAdded += categories.Add;
                download.ScanFile(file);
                Assert.Equal(string.Empty, download.SaveDownloadedData(serial));
                NodeBusinessLogic.IsRescueDBLoaded = false; // as the main window does after a download, before it reloads its tree

                // The stand-in reads 20 + the point's number in the route: PUMP1 is point 1, FAN2 point 2.
                Assert.Equal(2, categories.Count);
                Assert.Equal(categories, new[] { pump, fan }.Select(n => (int)nodes.RetrieveEntireNode((int)n.NodeID).ChildNodes.Single().NodeID));
                MeasurementBase[] readings = categories.Select(c => new MeasurementBusinessLogic(c).RetrieveMeasurements(false, false, false, false).Single()).ToArray();
                Assert.Equal(new double?[] { 21.0, 22.0 }, readings.Select(r => r.MeasuredPrimeValue));
                Assert.All(readings, r => Assert.Equal(serial, r.InstrumentSerial));
            }
        }

        [Fact]
        public void ADataManagerFileIsImportedUnderTheRescueDatabase()
        {
            ProgramDatabase.Open();
            // Route, order, point, sensor, sensor name, date (month/day/year), time, contact type, value; each
            // field ends with a tab. 22.25 is stored as 22.2: one decimal, rounded half to even.
            // The last row ends the file (no blank line after it). The third row's route is new and its
            // point ID is the one before it: the point is made again under the new route.
            string file = Path.Combine(Path.GetTempPath(), "rentazo_dm.txt");
            File.WriteAllText(file, "R1\t1\tP1\t18\tLow power\t12/01/2025\t10:30:00\t0\t21.5\t\n"
                + "R1\t2\tP2\t18\tLow power\t12/01/2025\t10:31:00\t0\t22.25\t\n"
                + "R2\t1\tP2\t18\tLow power\t12/01/2025\t10:40:00\t0\t23.5\t\n");

            CultureInfo windows = Thread.CurrentThread.CurrentCulture;
            using (frmImportDMData form = new frmImportDMData())
            {
                string cancelled = null;
                form.m_DelegateProcessCompleted = delegate { DAShared.GetDatabase().CommitTransaction(); };
                form.m_DelegateProcessCancelled = delegate(string msg) { DAShared.GetDatabase().RollBackTransaction(); cancelled = msg; };
                Assert.NotEqual(IntPtr.Zero, form.Handle); // Import reports back through the form's Invoke
                DAShared.GetDatabase().BeginTransaction();
                DataManagerBusinessLogic import = new DataManagerBusinessLogic(file, form, new ManualResetEvent(false), new ManualResetEvent(false));
                try
                {
                    // On a German Windows the dates read the same: the file's form does not follow the PC's.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    Assert.True(import.Import(new FileInfo(file).Length, DAShared.GetDatabase().CurrentTransaction));
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = windows;
                }
                Assert.Null(cancelled);
            }
            NodeBusinessLogic.IsRescueDBLoaded = false; // as the main window does after an import, before it reloads its tree

            NodeBusinessLogic nodes = new NodeBusinessLogic();
            List<NodeBase> routes = nodes.RetrieveEntireNode((int)BLShared.RescueDatabaseID).ChildNodes
                .Single(n => n.NodeName == BLShared.DMBranchNodeName).ChildNodes.Single().ChildNodes;
            Dictionary<string, Dictionary<string, double?>> values = routes.ToDictionary(r => r.NodeName, r => r.ChildNodes.ToDictionary(p => p.NodeName,
                p => new MeasurementBusinessLogic((int)p.ChildNodes.Single().NodeID).RetrieveMeasurements(false, false, false, false).Single().MeasuredPrimeValue));
            Assert.Equal(new Dictionary<string, Dictionary<string, double?>> {
                { "R1", new Dictionary<string, double?> { { "P1", 21.5 }, { "P2", 22.2 } } },
                { "R2", new Dictionary<string, double?> { { "P2", 23.5 } } } }, values);
        }

        private static void WaitForTransfer(GARRALIA170Communication ixvilio)
        {
            for (int i = 0; ixvilio.p_TransferState != GARRALIA170Communication.TransferState.Completed; i++)
            {
                Assert.True(i < 600, "the transfer did not end");
                Thread.Sleep(100);
            }
            Assert.Null(ixvilio.p_TransferMsg);
        }

        /// <summary>
        /// A socat pseudo-terminal pair (the program's end /tmp/g170a, the instrument's /tmp/g170b) and the
        /// stand-in on the instrument's end, both stopped afterwards.
        /// </summary>
        private sealed class StandIn : IDisposable
        {
            private readonly List<Process> _Processes = new List<Process>();

            public StandIn()
            {
                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(root, "RentaZo.sln")))
                    root = Path.GetDirectoryName(root.TrimEnd('/'));
                File.Delete(ProgramPort);
                File.Delete(DevicePort);
                Start("/usr/bin/socat", "pty,raw,echo=0,link=" + ProgramPort + " pty,raw,echo=0,link=" + DevicePort);
                for (int i = 0; !(File.Exists(ProgramPort) && File.Exists(DevicePort)); i++)
                {
                    Assert.True(i < 50, "socat made no pseudo-terminals");
                    Thread.Sleep(100);
                }
                Start("/usr/bin/python3", "\"" + Path.Combine(root, "stubs/GARRALIA170Device/garralia170_device.py") + "\" " + DevicePort);
                Thread.Sleep(500);
                Assert.False(_Processes[1].HasExited, "the stand-in stopped at start");
            }

            private void Start(string program, string arguments)
            {
                _Processes.Add(Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }));
            }

            public void Dispose()
            {
                // The stand-in first, then the line under it.
                foreach (Process process in Enumerable.Reverse(_Processes))
                {
                    if (!process.HasExited)
                        process.Kill();
                    process.WaitForExit();
                }
            }
        }
    }
}
