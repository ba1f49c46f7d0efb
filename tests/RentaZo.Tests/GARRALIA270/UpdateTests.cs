using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using RentaZo.Base_Classes;
using RentaZo.SystemConfig;
using RentaZo.UASUpdate;
using Xunit;

namespace RentaZo.Tests.GARRALIA270
{
    /// <summary>
    /// Help > Check for updates (UpdateForm, and the start-up check of MainForm): the update request and the
    /// download, against the update server stand-in reached through the program's proxy setting.
    /// </summary>
    [Collection("Database")]
    public class UpdateTests : IClassFixture<StandIns>
    {
        /// <summary>
        /// The file name the offer is stored under, which the parsed answer must name in turn.
        /// </summary>
        private const string SetupName = "Ultranalysis Suite Setup.msi";
        private readonly StandIns _StandIns;
        /// <summary>
        /// Offers are built from the version of the assembly holding UASWebConnection, so both
        /// tests stay true whatever version is built.
        /// </summary>
        private readonly Version _Installed = typeof(UASWebConnection).Assembly.GetName().Version;

        public UpdateTests(StandIns standIns)
        {
            _StandIns = standIns;
            // CreateDirectory leaves an existing folder as it is, so every test instance may run
            // this.
            Directory.CreateDirectory(BLShared.GetAllUsersPublicFolder() + "\\Documents\\MINENOR\\UAS");
            // Saved so the update code's requests go through the StandIns proxy on this machine
            // rather than out to the network.
            new SysConfigBusinessLogic().SaveProxySetting(new ProxySetting { Address = "127.0.0.1", Port = StandIns.ProxyPort.ToString(), ProxySettingsEnabled = true });
        }

        [Fact]
        public void ANewerVersionOnOfferIsFoundAndDownloaded()
        {
            Offer(new Version(_Installed.Major, _Installed.Minor, _Installed.Build, _Installed.Revision + 1), "setup of the next version");

            UASWebConnection web = Ask();
            Assert.Equal(SetupName, web.p_UASFileName);

            string setup = Path.Combine(_StandIns.UpdateFolder, "downloaded.msi");
            // Errors and progress are ignored here; the outcome is read from p_Success afterwards.
            FtpConnection ftp = new FtpConnection(e => { }, (min, max, value) => { });
            ftp.SetupFTPParameters(web.p_Server, web.p_Username, web.p_Password);
            ftp.DownloadFile(web.p_UASPath, setup, web.p_UASFileName);
            Assert.True(ftp.p_Success);
            Assert.Equal("setup of the next version", File.ReadAllText(setup));
        }

        [Fact]
        public void NoUpdateIsFoundWhenNoVersionOnOfferIsNewer()
        {
            // An offer equal to the installed version is not newer, so it must not count as an
            // update.
            Offer(_Installed, "setup of the installed version");

            // A null file name is how the parsed answer says no update was found.
            Assert.Null(Ask().p_UASFileName);
        }

        private void Offer(Version version, string content)
        {
            string offers = Path.Combine(_StandIns.UpdateFolder, "offers", "uas");
            // Offers left by an earlier test are removed first; a newer one left behind would make
            // the next test find an update.
            if (Directory.Exists(offers))
                Directory.Delete(offers, true);
            Directory.CreateDirectory(Path.Combine(offers, version.ToString()));
            File.WriteAllText(Path.Combine(offers, version.ToString(), SetupName), content);
        }

        /// <summary>
        /// The request as UpdateForm sends it; the stand-in answers the https request behind its own
        /// certificate, which is trusted here.
        /// </summary>
        private UASWebConnection Ask()
        {
            X509Certificate2 standIn = new X509Certificate2(Path.Combine(_StandIns.UpdateFolder, "cert.pem"));
            // Both sides are the SHA-1 hash as upper-case hex, so only the certificate loaded from
            // cert.pem passes.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == standIn.Thumbprint;
            try
            {
                UASWebConnection web = new UASWebConnection();
                web.GetXMLFile();
                web.ParseXMLParameters();
                return web;
            }
            finally
            {
                // Reset in finally because the callback is process-wide; a failing request must
                // not leave it in place for other https use.
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }
    }
}
