using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.XML;
using RentaZo.Database;
using RentaZo.DatabaseSetup;
using RentaZo.Device;
using RentaZo.Device.Synchronisation;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.SurveyList;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.GARRALIA270
{
    /// <summary>
    /// Devices > GARRALIA270 upload and download, as frmExport and frmImport run them, against the device
    /// stand-in found through the program's device connection setting.
    /// </summary>
    [Collection("Database")]
    public class DeviceLinkTests : IClassFixture<StandIns>
    {
        private const string DeviceDatabase = "/home/predmain_garralia270_mk2.db";
        private readonly StandIns _StandIns;

        public DeviceLinkTests(StandIns standIns)
        {
            _StandIns = standIns;
        }

        [Fact]
        public void ASurveyListIsExportedToTheDeviceAsItsSQLiteFile()
        {
            NewPlantWithRoute();
            string ip = DeviceAddress();

            // Besides returning the type, ReadDeviceType sets BLShared.DeviceTypeConnected before
            // the export is made.
            Assert.Equal(BLShared.DeviceType.GARRALIA270_mk2, ReadDeviceType(ip));
            DeviceBusinessLogic export = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Export, ip);
            Assert.True(export.Export());
            new TransferForm(ip, false, null, null, null).SetTimeDate(DateTime.Now);
            Run(ip, t => t.AddUploadScpFile(export.SQLiteFileName, DeviceDatabase));
            // then the instrument program is restarted and the recordings removed
            Run(ip, t => t.AddProcessScp("garralia270app"));
            Run(ip, t => t.AddCommandScp("garralia270app", true));
            // A recording is placed first so the rm has something to remove. Its absence
            // afterwards shows the command ran with the wildcard expanded.
            File.WriteAllText(_StandIns.DeviceFile("/home/old.wav"), "recording");
            Run(ip, t => t.AddSystemCommandScp("rm -rf /home/*.wav", false));
            Assert.False(File.Exists(_StandIns.DeviceFile("/home/old.wav")));

            IDatabase device = DatabaseFactory.GetDatabase("SQLite", "Data Source=" + _StandIns.DeviceFile(DeviceDatabase) + ";Version=3;");
            Assert.Equal("Route A", Scalar(device, "select lst_name from tbl_mast_lists"));
            Assert.Equal("Drive end", Scalar(device, "select n.node_name from tbl_mast_listnodes l join tbl_mast_nodes n on n.node_id = l.node_id"));
        }

        [Fact]
        public void AMeasurementTakenOnTheDeviceIsImported()
        {
            MeasurementNode driveEnd = NewPlantWithRoute();
            string ip = DeviceAddress();

            // The device's file: the route as exported, with one reading taken on the device.
            ReadDeviceType(ip);
            DeviceBusinessLogic export = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Export, ip);
            Assert.True(export.Export());
            // The exported file becomes the device's database and replaces any left by another
            // test.
            File.Copy(export.SQLiteFileName, _StandIns.DeviceFile(DeviceDatabase), true);
            IDatabase device = DatabaseFactory.GetDatabase("SQLite", "Data Source=" + _StandIns.DeviceFile(DeviceDatabase) + ";Version=3;");
            object deviceNode = Scalar(device, "select node_id from tbl_mast_nodes where node_name = 'Drive end'");
            // The node id comes from the exported file, so the reading belongs to the drive end.
            // ExecuteScalar's result for an insert is ignored.
            Scalar(device, "insert into tbl_tran_measur_ultrabasic (node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer,"
                + " mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_realpeak, mes_recordtime)"
                + " values (" + deviceNode + ", 0, '0x0201', 42.5, 48.0, 1, 0, 0, 0, '2024-03-05 10:20:30', 11, 270000001, '2023-01-01 00:00:00', '2023-01-01 00:00:00', 48.0, 0)");

            // frmImport: the identification file, then the database, then the import.
            Assert.Equal(BLShared.DeviceType.GARRALIA270_mk2, ReadDeviceType(ip));
            DeviceBusinessLogic import = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Import, ip);
            // Downloaded to the file Import reads, before Import runs.
            Run(ip, t => t.AddDownloadScpFile(import.SQLiteFileName, DeviceDatabase));
            Assert.True(import.Import());
            NodeBusinessLogic.IsRescueDBLoaded = false; // as the main window does after an import, before it reloads its tree

            MeasurementBase reading = new MeasurementBusinessLogic((int)driveEnd.NodeID).RetrieveMeasurements(false, false, false, false).Single();
            Assert.Equal(42.5, reading.MeasuredPrimeValue);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), reading.MeasuredDateTime);
        }

        /// <summary>
        /// The address frmExport and frmImport show: the one stored in the device connection file.
        /// </summary>
        private static string DeviceAddress()
        {
            XMLDeviceConnection connection = new XMLDeviceConnection();
            // Stored, then read back through a new instance, so the test uses the address as the
            // connection file gives it.
            connection.StoreGARRALIA270IP(StandIns.DeviceAddress);
            string ip = string.Empty;
            Assert.True(new XMLDeviceConnection().LoadGARRALIA270IP(ref ip));
            return ip;
        }

        /// <summary>
        /// Downloads the device's identification file and tells its type from the PCB issue, as the forms do.
        /// </summary>
        private static BLShared.DeviceType ReadDeviceType(string ip)
        {
            Run(ip, t => t.AddDownloadScpFile(BLShared.GetAllUsersPublicFolder() + "\\Documents\\MINENOR\\UAS\\device.xml", "/var/lock/garralia270appInfo.xml"));
            XMLDeviceInfo info = new XMLDeviceInfo();
            info.OpenDocument();
            info.LoadDeviceInfo();
            // A PCB issue of 9 means mk2; any other number means mk1. Convert.ToInt32 throws on an
            // issue that is not a number.
            BLShared.DeviceTypeConnected = Convert.ToInt32(info.p_PCBIssue) == 9 ? BLShared.DeviceType.GARRALIA270_mk2 : BLShared.DeviceType.GARRALIA270_mk1;
            return BLShared.DeviceTypeConnected;
        }

        private static void Run(string ip, Action<TransferForm> queue)
        {
            using (TransferForm transfer = new TransferForm(ip, false, null, null, null))
            {
                queue(transfer);
                // The queued steps run while the dialog is shown. p_result false fails the test.
                transfer.ShowDialog();
                Assert.True(transfer.p_result);
            }
        }

        /// <summary>
        /// Runs one command on its own connection and always closes it, even when the command
        /// throws.
        /// </summary>
        private static object Scalar(IDatabase database, string sql)
        {
            IDbCommand command = database.GetCommand();
            command.Connection = database.GetConnection();
            command.CommandText = sql;
            database.OpenConnection();
            try
            {
                return command.ExecuteScalar();
            }
            finally
            {
                database.CloseConnection();
            }
        }

        /// <summary>
        /// A new plant with one machine, its drive end and the GARRALIA270 route "Route A" holding it, in the
        /// program database.
        /// </summary>
        private static MeasurementNode NewPlantWithRoute()
        {
            DatabaseNode plant = ProgramDatabase.NewPlant();
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            Node.TreeNode pump = nodes.SaveAndRetrieveTreeNode((int)plant.NodeID, "Pump 1", "PUMP1", new List<SysImage>(), null);
            MeasurementNode driveEnd = nodes.SaveAndRetrieveCategory("Drive end", (int)pump.NodeID, "0x0201", null, null, null, null, null);

            SurveyListBusinessLogic lists = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
            SurveyList.SurveyList route = lists.SaveAndRetriveSurveyList("Route A");
            // The route holds only the drive end, so the exported file has one list and one list
            // node.
            Assert.True(lists.SaveSurveyListItemsForSurvey270((int)route.SurverListID, new[] { driveEnd.NodeID.ToString() }));
            return driveEnd;
        }
    }
}
