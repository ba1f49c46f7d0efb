using System;
using System.Reflection;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.License;
using RentaZo.Base_Classes.XML;
using RentaZo.Base_Forms;
using RentaZo.Database;
using RentaZo.SystemConfig;
using RentaZo.Tests.Forms;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Licence
{
    /// <summary>
    /// xUnit makes a new instance per test and calls Dispose after each one, even a failing one.
    /// </summary>
    public class LicenceFormTests : IDisposable
    {
        /// <summary>
        /// The other tests run the program outside trial mode (in it, the demo database is always the current one).
        /// </summary>
        public void Dispose()
        {
            BLShared.IsTrialMode = false;
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void LicenceDataThatLicenseLogicRefusesIsNotActivated()
        {
            using (LicenceForm form = new LicenceForm())
            {
                form.Show();
                Find(form, "txtSerial").Text = "1234567";
                Find(form, "txtUser").Text = "Tester";
                Find(form, "txtCompany").Text = "Test company";
                Find(form, "txtLicenceCode").Text = "7654321";
                ((Button)Find(form, "cmdActivate")).PerformClick();

                // None means the form stayed open instead of closing as activated.
                Assert.Equal(DialogResult.None, form.DialogResult);
                // The refused data must not leave an active licence behind.
                Assert.False(new LicenseLogic().CheckActiveLicence());
            }
        }

        [Fact]
        public void TrialModeIsEnteredOnlyWhileTheTrialIsValid()
        {
            ProgramDatabase.Open();
            BLShared.IsTrialMode = false;
            SysConfigBusinessLogic settings = new SysConfigBusinessLogic();
            // Setting the launch count to the allowed number marks every trial launch as used.
            settings.UpdateSystemSetting(new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings,
                SysConfigBusinessLogic.DefaultSettings.TrialLaunches, BLShared.TrialLaunchesAllowed.ToString()));
            // Reloaded so the form reads the count just stored.
            settings.ReloadDefaultSettings();

            using (LicenceForm form = new LicenceForm())
            {
                form.Show();
                Assert.False(Find(form, "cmdTrial").Enabled); // all trial launches used
                ((Button)Find(form, "cmdTrial")).PerformClick();
                // Clicking the disabled button does nothing: PerformClick raises Click only on a
                // button that can be selected.
                Assert.False(BLShared.IsTrialMode);
            }

            // With the counter reset, a new form is shown for a valid trial.
            BLShared.ResetLaunchCounter();
            using (LicenceForm form = new LicenceForm())
            {
                form.Show();
                ((Button)Find(form, "cmdTrial")).PerformClick();
                Assert.True(BLShared.IsTrialMode);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        /// <summary>
        /// At a start (no settings read yet) on stored settings with a wrong password, and the database object
        /// a first check made from them: Trial mode leaves the unreachable database to Main's own message,
        /// with no exception shown.
        /// </summary>
        [Fact]
        public void TrialModeOnStoredSettingsThatReachNoDatabaseShowsNoException()
        {
            ProgramDatabase.Open();
            DBConnection stored = new DBConnection();
            new XMLAppConfig().LoadDataBaseParameters(ref stored);
            // Kept so finally can store the right password again.
            string password = stored.Password;
            try
            {
                // The prefix always makes the stored password differ from the real one.
                stored.Password = "wrong" + password;
                new XMLAppConfig().StoreDataBaseParameters(stored);
                DAShared.CreateDatabase();
                // Found by name and cleared, as at a start where no settings have been read yet.
                typeof(SysConfigBusinessLogic).GetField("_DefaultSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                using (MessageBoxAnswer answer = new MessageBoxAnswer())
                using (LicenceForm form = new LicenceForm())
                {
                    form.Show();
                    ((Button)Find(form, "cmdTrial")).PerformClick();
                    // No message box may appear; the unreachable database is left to Main.
                    Assert.Empty(answer.Captions);
                    Assert.True(BLShared.IsTrialMode);
                }
            }
            finally
            {
                stored.Password = password;
                new XMLAppConfig().StoreDataBaseParameters(stored);
                // Rebuilt from the restored settings before the readiness check and the reload,
                // both of which come after it.
                DAShared.CreateDatabase();
                DAShared.CheckDatabaseIsReady();
                new SysConfigBusinessLogic().ReloadDefaultSettings();
            }
        }
    }
}
