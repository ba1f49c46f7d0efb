using System.IO;
using RentaZo.Base_Classes;
using RentaZo.Device.Synchronisation;
using RentaZo.Device.Update;
using RentaZo.SystemConfig;
using Xunit;

namespace RentaZo.Tests.GARRALIA270
{
    /// <summary>
    /// Devices > GARRALIA270 > Update firmware (frmUpdate) and Upload key (frmKeyUpload), against the update
    /// server and device stand-ins.
    /// </summary>
    [Collection("Database")]
    public class FirmwareUpdateTests : IClassFixture<StandIns>
    {
        private readonly StandIns _StandIns;

        public FirmwareUpdateTests(StandIns standIns)
        {
            _StandIns = standIns;
            Directory.CreateDirectory(BLShared.GetAllUsersPublicFolder() + "\\Documents\\MINENOR\\UAS");
            new SysConfigBusinessLogic().SaveProxySetting(new ProxySetting { Address = "127.0.0.1", Port = StandIns.ProxyPort.ToString(), ProxySettingsEnabled = true });
        }

        [Fact]
        public void ANewerFirmwareOnOfferIsFoundAndDownloadedForTheDevice()
        {
            // Offered as version 20140, newer than the device's 20137 passed below, so the lookup
            // finds it.
            string offer = Path.Combine(_StandIns.UpdateFolder, "offers", "device", "firmware", "20140");
            Directory.CreateDirectory(offer);
            File.WriteAllText(Path.Combine(offer, "garralia270app"), "firmware 20140");

            // the versions of the stand-in device (garralia270appInfo.xml)
            WebConnection web = new WebConnection("1", "2700", "1", "9", "20137", "54", "2004");
            web.GetXMLFile();
            web.ParseXMLParameters();
            Assert.Equal("garralia270app", web.p_FirmwareFilename);
            // Only firmware is on offer, so there is no kernel file name.
            Assert.Null(web.p_KernelFilename);

            string image = Path.Combine(_StandIns.UpdateFolder, "garralia270app");
            // Progress callbacks are not needed here and are ignored.
            FtpConnection ftp = new FtpConnection(value => { }, (min, max, value) => { });
            ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
            ftp.DownloadFile(web.p_FirmwarePath, image, web.p_FirmwareFilename);
            Assert.True(ftp.p_Success);
            Assert.Equal("firmware 20140", File.ReadAllText(image));
        }

        [Fact]
        public void TheDeviceRefusesADealerKey()
        {
            string replyMsg = string.Empty;
            int replyCode = 0;
            new TransferForm(StandIns.DeviceAddress, false, null, null, null).UploadKey(new byte[] { 1, 2, 3 }, ref replyMsg, ref replyCode);
            // A nonzero reply code means the device refused the key.
            Assert.NotEqual(0, replyCode);
        }
    }
}
