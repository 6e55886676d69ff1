/*
 * Logs in through the login form, then checks the home frame, logging out and a refused wrong
 * password. LogIn is also where the other tests start.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GalteNo.Tests
{
    [Collection("server")]
    public class StartTests : FormTest
    {
        /// <summary>
        /// Fills in the id and password and clicks login, then returns the last visible frame, or
        /// null when none opened, as after a refused login.
        /// </summary>
        public static frmFrame LogIn(frmLogin login, string password = "galteno1234", string id = "director")
        {
            login.Show();
            login.txt_m_id.Text = id;
            login.txt_m_password.Text = password;
            login.btn_login.PerformClick();
            return Application.OpenForms.OfType<frmFrame>().LastOrDefault(f => f.Visible);
        }

        [Fact]
        public void LoginOpensHomeWithRemainingCountAndNotices()
        {
            frmLogin login = new frmLogin();
            frmFrame frame = LogIn(login);

            Assert.False(login.Visible);
            // The count the server holds, as the label shows it (other tests grade and save).
            Assert.Equal("잔여 사용 가능 건수 : " + int.Parse(frame.get_gr_count()).ToString("n0") + "건", Ui.Field<Label>(frame, "lbl_limitdate").Text);
            Assert.True(Ui.Field<ctlNoticeLine>(frame, "ctlNoticeLine1").Visible);
            Assert.Equal(3, Ui.Field<classsDataTable.clsDataTable>(frame, "tbnoti").Rows.Count);

            // 로그아웃 asks first, then shows the login window again.
            var asked = Ui.Answering(DialogResult.Yes, () => Ui.Click(frame, "lbl_menu_logout_Click"));
            Assert.Equal(new[] { "로그아웃 하시겠습니까?" }, asked);
            Assert.True(login.Visible);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmFrame);
            login.Close();
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            frmLogin login = new frmLogin();
            frmFrame frame = null;
            // The frame is assigned inside the lambda, so the test can check that it stayed null.
            var said = Ui.Answering(DialogResult.OK, () => frame = LogIn(login, "wrong"));

            Assert.Equal(new[] { "아이디 또는 비밀번호가 맞지 않습니다." }, said);
            Assert.Null(frame);
            Assert.True(login.Visible);
            login.Close();
        }
    }
}
