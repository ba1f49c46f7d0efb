using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using RentaZo.Base_Classes;
using RentaZo.Login;
using RentaZo.Sensor;
using RentaZo.SystemConfig;
using RentaZo.SystemImage;
using RentaZo.Tests.Forms;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Administration
{
    [Collection("Database")]
    public class AdministrationTests
    {
        public AdministrationTests()
        {
            ProgramDatabase.Open();
            BLShared.CurrentUser = BLShared.DefaultUser;
        }

        [Fact]
        public void APaperSizeSavedInTheDefaultSettingsIsReadBack()
        {
            SysConfigBusinessLogic settings = new SysConfigBusinessLogic();
            try
            {
                using (frmDefaultSettings form = new frmDefaultSettings())
                {
                    form.Show();
                    ((UltraComboEditor)form.Controls.Find("cmbPaperSize", true)[0]).Value = (int)SysConfigBusinessLogic.PaperSizes.Letter;
                    ((Button)form.Controls.Find("cmdSave", true)[0]).PerformClick();
                }
                Assert.Equal("1", settings.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));
            }
            finally
            {
                // Back to A4 for the other tests' reports.
                settings.UpdateSystemSetting(new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.ReportPaperSize, "0"));
                settings.ReloadDefaultSettings();
            }
        }

        [Fact]
        public void TheDefaultSettingsOpenWhenAnOwnedSensorIsNoLongerListed()
        {
            int userID = BLShared.CurrentUser.UserID.Value;
            LoginUserManager users = new LoginUserManager();
            SensorBusinessLogic sensors = new SensorBusinessLogic();
            List<string> basic = sensors.RetrieveBasicSensorViews().Select(v => v.SoftID).ToList();
            List<string> extended = sensors.RetrieveExtendedSensorViews().Select(v => v.SoftID).ToList();
            // The owned lists last saved still hold a sensor that the sensor views no longer return.
            users.SaveUserOwnedSoftIDs(userID, new[] { "0x0D01" }.Concat(basic).ToList(), extended.Concat(new[] { "0x0D02" }).ToList());

            try
            {
                // Tools > Default settings, saved again as it opens.
                using (frmDefaultSettings form = new frmDefaultSettings())
                {
                    form.Show();
                    ((Button)form.Controls.Find("cmdSave", true)[0]).PerformClick();
                }
                Assert.Equal(basic, users.UserOwnedBasicSensorSoftIDs(userID));
                Assert.Equal(extended, users.UserOwnedExtendedSensorSoftIDs(userID));
            }
            finally
            {
                // Every listed sensor owned, as a save of the settings leaves it for the other tests.
                users.SaveUserOwnedSoftIDs(userID, basic, extended);
            }
        }

        [Fact]
        public void AnUploadedNavigationImageIsListedAndDeleted()
        {
            string file = Path.Combine(Path.GetTempPath(), "rentazo_hall.png");
            using (Bitmap picture = new Bitmap(40, 30))
                picture.Save(file, ImageFormat.Png);
            ImageBusinessLogic images = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NavigationImage);

            // frmImages "Upload new", its pages listed again; then "Delete", answered Yes.
            int id = (int)images.SaveImage(file).ImageID;
            Func<SysImage[]> listed = () => Enumerable.Range(0, images.RetrievePageCount() + 1).SelectMany(images.RetrieveSystemImages).Where(i => i.ImageID == id).ToArray();
            Assert.Equal(new Size(40, 30), listed().Single().OriginalSystemImage.Size);
            using (new MessageBoxAnswer())
                Assert.True(images.DeleteImage(id));
            Assert.Empty(listed());
        }

        [Fact]
        public void AUserSavedInTheUsersListHasTheRightsTicked()
        {
            using (MessageBoxAnswer answer = new MessageBoxAnswer())
            using (frmUsersList form = new frmUsersList())
            {
                form.Show();
                string[] fields = { "txtDisplayName", "txtUserName", "txtPassword", "txtConfirmPassword" };
                string[] values = { "Rita Reader", "rita", "read42", "read42" };
                for (int i = 0; i < fields.Length; i++)
                    form.Controls.Find(fields[i], true)[0].Text = values[i];
                ((Button)form.Controls.Find("cmdSave", true)[0]).PerformClick();

                // Active, neither admin nor writer: reading only; a refusal is told in a message.
                LoginUser rita = LoginUserManager.RetrieveLoginUser("rita", "read42");
                Assert.True(LoginUserManager.AllowToProceed(rita, LoginUserManager.UserRights.Read));
                Assert.False(LoginUserManager.AllowToProceed(rita, LoginUserManager.UserRights.Write));
                Assert.Single(answer.Captions);

                // Renamed to the name of another user: refused with a message, and the user keeps its name.
                ((ListView)form.Controls.Find("lvUsers", true)[0]).Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "rita").Selected = true;
                form.Controls.Find("txtUserName", true)[0].Text = BLShared.DefaultUser.UserName;
                ((Button)form.Controls.Find("cmdSave", true)[0]).PerformClick();
                Assert.Equal(2, answer.Captions.Count);
                Assert.NotNull(LoginUserManager.RetrieveLoginUser("rita", "read42"));

                // Deleted (answered Yes): other tests' logins are bypassed only with no user.
                ((ListView)form.Controls.Find("lvUsers", true)[0]).Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "rita").Selected = true;
                ((Button)form.Controls.Find("cmdDelete", true)[0]).PerformClick();
                Assert.DoesNotContain(new LoginUserManager().RetrieveAllLoginUsers(), u => u.UserName == "rita");
            }
        }
    }
}
