using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Login;
using Xunit;

namespace RentaZo.Tests.Login
{
    public class LoginTests
    {
        [Fact]
        public void LoginSucceedsWithASavedUserAndFailsWithAWrongPassword()
        {
            ProgramDatabase.Open();
            Assert.True(frmLogin.IsPossibleToByPass()); // only the system user so far
            Assert.True(new LoginUserManager().SaveLoginUser("Ann Smith", "ann", "secret1", true, false, true));
            // Once a user with a password is saved, the login can no longer be bypassed.
            Assert.False(frmLogin.IsPossibleToByPass());

            using (frmLogin form = new frmLogin())
            {
                form.Show();
                form.Controls.Find("txtUserName", true)[0].Text = "ann";
                form.Controls.Find("txtPassword", true)[0].Text = "wrong1";
                ((Button)form.Controls.Find("cmdOK", true)[0]).PerformClick();
                // A wrong password leaves the form open, so the same form can try again.
                Assert.False(form.IsLoginSucess);

                form.Controls.Find("txtPassword", true)[0].Text = "secret1";
                ((Button)form.Controls.Find("cmdOK", true)[0]).PerformClick();
                Assert.True(form.IsLoginSucess);
                // CurrentUser carries the display name, not the login name.
                Assert.Equal("Ann Smith", BLShared.CurrentUser.UserDisplayName);
            }
        }
    }
}
