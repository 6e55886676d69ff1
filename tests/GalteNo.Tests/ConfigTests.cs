/*
 * UI tests for the settings screen, run against the shared local server. Each test logs in, opens
 * frm_config_set through the frame's menu handler, then drives its fields and save handlers. One
 * test checks that the academy title and phone saved on the screen reload in a new instance. The
 * other checks that a mismatched password confirmation is refused and that a saved password
 * replaces the old login. It then puts the seed password back.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GalteNo.Tests
{
    /// <summary>
    /// Joining the server collection shares one LocalServer with the other classes. xUnit runs a
    /// collection's tests one after another, which matters because these tests change server data
    /// the others read.
    /// </summary>
    [Collection("server")]
    public class ConfigTests : FormTest
    {
        static frm_config_set Open(frmFrame frame)
        {
            Ui.Click(frame, "lbl_menu_config_set_Click");
            // The screen is hosted inside the frame's pnl_form panel, and Single fails the test if
            // there is none or more than one.
            return Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_config_set>().Single();
        }

        [Fact]
        public void SavedAcademyDetailsComeBackOnReopen()
        {
            frmLogin login = new frmLogin();
            frmFrame frame = StartTests.LogIn(login);
            frm_config_set config = Open(frame);
            Assert.Equal("김원장", Ui.Field<TextBox>(config, "txt_m_name").Text);

            Ui.Field<TextBox>(config, "txt_b_title").Text = "새 갈테노 학원";
            Ui.Field<TextBox>(config, "txt_b_tel").Text = "031-555-0000";
            var said = Ui.Answering(DialogResult.OK, () => Ui.Click(config, "btn_brn_save_Click"));
            Assert.Equal(new[] { "저장이 완료되었습니다." }, said);

            // A separate instance is shown so the values must come back through its own load, not
            // from the first screen's text boxes.
            frm_config_set again = new frm_config_set();
            again.Show();
            Assert.Equal("새 갈테노 학원", Ui.Field<TextBox>(again, "txt_b_title").Text);
            Assert.Equal("031-555-0000", Ui.Field<TextBox>(again, "txt_b_tel").Text);
            again.Close();
            frame.Close();
            login.Close();
        }

        [Fact]
        public void ChangedPasswordIsTheNextLogin()
        {
            frmLogin login = new frmLogin();
            frmFrame frame = StartTests.LogIn(login);
            frm_config_set config = Open(frame);
            TextBox pw = Ui.Field<TextBox>(config, "txt_m_password");
            TextBox pw2 = Ui.Field<TextBox>(config, "txt_m_password2");

            pw.Text = "new-pass1";
            pw2.Text = "new-pass2";
            var refused = Ui.Answering(DialogResult.OK, () => Ui.Click(config, "btn_pwd_save_Click"));
            // Differing entries must give exactly this one message and nothing else.
            Assert.Equal(new[] { "비밀번호 확인을 동일하게 입력하여 주십시오." }, refused);

            pw2.Text = "new-pass1";
            var saved = Ui.Answering(DialogResult.OK, () => Ui.Click(config, "btn_pwd_save_Click"));
            Assert.Equal(new[] { "저장이 완료되었습니다." }, saved);
            Ui.Answering(DialogResult.Yes, () => Ui.Click(frame, "lbl_menu_logout_Click"));

            frmFrame old = null;
            // The old password must now fail: the dialog is answered OK and LogIn leaves old null.
            Ui.Answering(DialogResult.OK, () => old = StartTests.LogIn(login));
            Assert.Null(old);
            frmFrame next = StartTests.LogIn(login, "new-pass1");
            Assert.NotNull(next);

            // The seed password is put back for the other tests.
            config = Open(next);
            Ui.Field<TextBox>(config, "txt_m_password").Text = "galteno1234";
            Ui.Field<TextBox>(config, "txt_m_password2").Text = "galteno1234";
            Ui.Answering(DialogResult.OK, () => Ui.Click(config, "btn_pwd_save_Click"));
            next.Close();
            login.Close();
        }
    }
}
