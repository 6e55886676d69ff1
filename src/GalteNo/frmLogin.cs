/*
 * Login dialog that sends the typed ID and password to the server's login page. When a row comes
 * back, it stores the director's index, branch, name and credentials in dataConn's static fields,
 * which the other screens read. It then hides itself and opens the frame screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using classsDataTable;

namespace GalteNo
{
    /// <summary>
    /// 로그인: the director's ID and password are checked by the server; on success the home
    /// screen opens and this form stays hidden until 로그아웃.
    /// </summary>
    public class frmLogin : Form
    {
        public TextBox txt_m_id;
        public TextBox txt_m_password;
        public Button btn_login;
        private Button btn_close;

        public frmLogin()
        {
            this.Name = "frmLogin";
            this.Text = "GalteNo 로그인";
            this.Font = new Font("굴림", 9F);
            this.ClientSize = new Size(300, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            Label lbl_id = new Label { Text = "아이디", Location = new Point(20, 24), AutoSize = true };
            Label lbl_pw = new Label { Text = "비밀번호", Location = new Point(20, 58), AutoSize = true };
            txt_m_id = new TextBox { Name = "txt_m_id", Location = new Point(100, 20), Width = 170 };
            txt_m_password = new TextBox { Name = "txt_m_password", Location = new Point(100, 54), Width = 170, UseSystemPasswordChar = true };
            btn_login = new Button { Name = "btn_login", Text = "로그인", Location = new Point(100, 96), Size = new Size(80, 28) };
            btn_close = new Button { Name = "btn_close", Text = "닫기", Location = new Point(190, 96), Size = new Size(80, 28) };
            btn_login.Click += btn_login_Click;
            btn_close.Click += (s, e) => Close();
            // Pressing Enter in either text box runs the login check.
            this.AcceptButton = btn_login;
            this.Controls.AddRange(new Control[] { lbl_id, lbl_pw, txt_m_id, txt_m_password, btn_login, btn_close });
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            // Only the ID is trimmed. The password is checked and sent exactly as typed, spaces
            // included.
            if (txt_m_id.Text.Trim() == "" || txt_m_password.Text == "")
            {
                MessageBox.Show("아이디와 비밀번호를 입력하여 주십시오.", "확인");
                return;
            }

            dataConn dc = new dataConn();
            clsDataTable tb = new clsDataTable();
            dc.requestSData("/job_app/galteno/login_S01.aspx", "IN_M_ID=" + txt_m_id.Text.Trim() + ",IN_M_PASSWORD=" + txt_m_password.Text, ref tb);

            // An empty reply table is the only sign of a failed login. The password box keeps its
            // text and gets the focus for another try.
            if (tb.Rows.Count == 0)
            {
                MessageBox.Show("아이디 또는 비밀번호가 맞지 않습니다.", "확인");
                txt_m_password.Focus();
                return;
            }

            // Only the first returned row is read. ToSafeString turns a missing or DBNull value
            // into "".
            dataConn.M_IDX = Operator.ToSafeString(tb.Rows[0]["M_IDX"]);
            dataConn.M_BRANCH = Operator.ToSafeString(tb.Rows[0]["M_BRANCH"]);
            dataConn.M_NAME = Operator.ToSafeString(tb.Rows[0]["M_NAME"]);
            dataConn.M_ID = txt_m_id.Text.Trim();
            dataConn.M_PASSWORD = txt_m_password.Text;

            // The password is cleared before hiding, so when this form is shown again the password
            // has to be typed again.
            txt_m_password.Text = "";
            // The form is hidden instead of closed, because closing it would end Application.Run
            // and with it the whole app.
            this.Hide();
            new frmFrame().Show();
        }
    }
}
