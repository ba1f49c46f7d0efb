using System.IO;
using System.Linq;
using System.Windows.Forms;
using RentaZo.Base_Forms;
using RentaZo.Logger;
using Xunit;

namespace RentaZo.Tests.Logging
{
    public class LogTests
    {
        [Fact]
        public void SplashMessagesReachFileAndSplashLoggers()
        {
            // Removed first so the asserts see only this run's lines; File.Delete does not throw
            // on a missing file.
            File.Delete(FileLogger.LogFileName);
            Log log = Log.Instance;
            log.RegisterObserver(new FileLogger());
            log.RegisterObserver(new SplashLogger());

            log.LogMsg("Checking license information.", Log.Level.SplashMessage);
            log.LogMsg("Static license", Log.Level.SplashLicence);

            // The SplashLogger must have opened exactly one splash form.
            Form splash = Application.OpenForms.OfType<SplashForm>().Single();
            Assert.Equal("Checking license information.", splash.Controls.Find("lbl_SplashText", true)[0].Text);
            Assert.Equal("Static license", splash.Controls.Find("lbl_SplashLicence", true)[0].Text);
            log.UnregisterObserver(log.GetSplashLogger());
            log.Terminate();

            // Read only after Terminate, the last step on the log here.
            string text = File.ReadAllText(FileLogger.LogFileName);
            Assert.Contains("SplashLog: Checking license information.", text);
            Assert.Contains("SplashLicence: Static license", text);
        }
    }
}
