/*
 * Loads the current branch and member details from the server into a borderless settings page and
 * posts the user's edits back as hand-built JSON. On load it requests branch_info_S01 for the
 * logged-in branch and fills four boxes from the first returned row. It also fills the password
 * box from the stored session password. Both save buttons post to the same branch_info_T01
 * endpoint, told apart only by the top-level key of the payload, and both then check RESULT in the
 * first response row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GalteNo
{
    public class frm_config_set : Form
    {
        private controllib.ctlSBox ctlSBox1;
        private System.Windows.Forms.Button btn_brn_save;
        private System.Windows.Forms.TextBox txt_b_title;
        private System.Windows.Forms.Label label1;
        private controllib.ctlSBox ctlSBox2;
        private System.Windows.Forms.Button btn_pwd_save;
        private System.Windows.Forms.TextBox txt_m_password;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_m_password2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_b_tel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_m_name;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_m_phone;
        private System.Windows.Forms.Label label6;
        private System.ComponentModel.IContainer components = null;

        public frm_config_set()
        {
            InitializeComponent();
        }

        private void frm_config_set_Load(object sender, EventArgs e)
        {
            dataConn dataConn = new dataConn();
            classsDataTable.clsDataTable sdt = new classsDataTable.clsDataTable();
            string param = "IN_B_IDX=" + dataConn.M_BRANCH;
            // The request carries only the branch index; the result is written into sdt through
            // the ref parameter.
            dataConn.requestSData("/job_app/galteno/branch_info_S01.aspx", param, ref sdt);

            // If no row comes back, the four boxes keep their empty designer values.
            if (sdt.Rows.Count > 0)
            {
                txt_b_title.Text = Operator.ToSafeString(sdt.Rows[0]["B_TITLE"]);
                txt_b_tel.Text = Operator.ToSafeString(sdt.Rows[0]["B_TEL"]);
                txt_m_name.Text = Operator.ToSafeString(sdt.Rows[0]["M_NAME"]);
                txt_m_phone.Text = Operator.ToSafeString(sdt.Rows[0]["M_PHONE"]);
            }


            // Only the first password box is filled; the confirmation box stays empty, so a
            // password save straight after loading fails the match check until the password is
            // typed again.
            txt_m_password.Text = dataConn.M_PASSWORD;
        }

        private void frm_config_set_Resize(object sender, EventArgs e)
        {
            // Both boxes start at x=12, so subtracting 24 leaves a 12-pixel margin on each side.
            ctlSBox1.Width = this.Width-24;
            ctlSBox2.Width = this.Width - 24;
        }

        private void btn_brn_save_Click(object sender, EventArgs e)
        {
            dataConn dataConn = new dataConn();
            StringBuilder sb = new StringBuilder();
            string sdata = string.Empty;
            // The record sits in an array under the key "3". Title and name are percent-encoded
            // with Uri.EscapeUriString, while the phone fields only get JSON escaping, so the two
            // pairs reach the server in different encodings.
            sb.Append("\r\n" +
                     "{\"3\":[{\r\n" +
                    "    \"B_IDX\":\"" + dataConn.M_BRANCH + "\",\r\n" +
                    "    \"B_TITLE\":\"" + Uri.EscapeUriString(txt_b_title.Text) + "\",\r\n" +
                    "    \"B_TEL\":\"" + JsonEscape(txt_b_tel.Text) + "\",\r\n" +
                    "    \"M_IDX\":\"" + dataConn.M_IDX + "\",\r\n" +
                    "    \"M_NAME\":\"" + Uri.EscapeUriString(txt_m_name.Text) + "\",\r\n" +
                    "    \"M_PHONE\":\"" + JsonEscape(txt_m_phone.Text) + "\"\r\n" +
                    "}]}\r\n");

            // Wraps the record in an array under branch_info_T01; the password save uses the same
            // shape under member_info_T01.
            sdata = "{\"branch_info_T01\":[" + sb.ToString() + "]}";

            DataTable dt = dataConn.requestData("/job_app/galteno/branch_info_T01.aspx", sdata);

            // The first response row is read without a count check; "OK" in RESULT means success,
            // otherwise DESCRIPTION is shown as the reason.
            if (Operator.ToSafeString(dt.Rows[0]["RESULT"]) == "OK")
            {
                MessageBox.Show("저장이 완료되었습니다.");
                // The log records the new title and telephone as plain text.
                dataConn.AddLog(this.Text + ":저장", "B_TITLE=" + txt_b_title.Text+",B_TEL="+ txt_b_tel.Text);
            }               
            else
                MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(dt.Rows[0]["DESCRIPTION"]) + "]");
        }

        private void btn_pwd_save_Click(object sender, EventArgs e)
        {
            // An empty password is rejected before the confirmation is compared.
            if (txt_m_password.Text == "")
            {
                MessageBox.Show("비밀번호를 입력하여 주십시오.", "확인");
                txt_m_password.Focus();
                return;
            }
            if (txt_m_password.Text != txt_m_password2.Text)
            {
                MessageBox.Show("비밀번호 확인을 동일하게 입력하여 주십시오.", "확인");
                txt_m_password2.Focus();
                return;
            }
            dataConn dataConn = new dataConn();
            StringBuilder sb = new StringBuilder();
            string sdata = string.Empty;
            sb.Append("\r\n" +
                     "{\"3\":[{\r\n" +
                    "    \"M_IDX\":\"" + dataConn.M_IDX + "\",\r\n" +
                    "    \"M_PASSWORD\":\"" + JsonEscape(txt_m_password.Text) + "\"\r\n" +
                    "}]}\r\n");

            sdata = "{\"member_info_T01\":[" + sb.ToString() + "]}";

            DataTable dt = dataConn.requestData("/job_app/galteno/branch_info_T01.aspx", sdata);

            if (Operator.ToSafeString(dt.Rows[0]["RESULT"]) == "OK")
            {
                MessageBox.Show("저장이 완료되었습니다.");
                // The log records the action with the password value masked.
                dataConn.AddLog(this.Text + ":비밀번호저장", "M_PASSWORD=******");
            }                
            else
                MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(dt.Rows[0]["DESCRIPTION"]) + "]");
        }

        private static string JsonEscape(string s)
        {
            // The input length is used as the starting capacity, since escaping only ever adds
            // characters.
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    default:
                        if (c < 0x20)
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two shaded boxes: the upper one holds the branch and member fields with their
        /// save button, and the lower one holds the two masked password boxes with theirs. Load and
        /// Resize are hooked up at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlSBox1 = new controllib.ctlSBox();
            this.btn_brn_save = new System.Windows.Forms.Button();
            this.txt_b_title = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctlSBox2 = new controllib.ctlSBox();
            this.btn_pwd_save = new System.Windows.Forms.Button();
            this.txt_m_password = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_m_password2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_b_tel = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_m_name = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_m_phone = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ctlSBox1
            // 
            this.ctlSBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.ctlSBox1.Location = new System.Drawing.Point(12, 22);
            this.ctlSBox1.Name = "ctlSBox1";
            this.ctlSBox1.Size = new System.Drawing.Size(1130, 177);
            this.ctlSBox1.TabIndex = 1;
            // 
            // btn_brn_save
            // 
            this.btn_brn_save.Location = new System.Drawing.Point(324, 152);
            this.btn_brn_save.Name = "btn_brn_save";
            this.btn_brn_save.Size = new System.Drawing.Size(97, 26);
            this.btn_brn_save.TabIndex = 14;
            this.btn_brn_save.Text = "정보 변경";
            this.btn_brn_save.UseVisualStyleBackColor = true;
            this.btn_brn_save.Click += new System.EventHandler(this.btn_brn_save_Click);
            // 
            // txt_b_title
            // 
            this.txt_b_title.Location = new System.Drawing.Point(134, 44);
            this.txt_b_title.Name = "txt_b_title";
            this.txt_b_title.Size = new System.Drawing.Size(171, 21);
            this.txt_b_title.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label1.Location = new System.Drawing.Point(45, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "학원(회사)명";
            // 
            // ctlSBox2
            // 
            this.ctlSBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.ctlSBox2.Location = new System.Drawing.Point(12, 221);
            this.ctlSBox2.Name = "ctlSBox2";
            this.ctlSBox2.Size = new System.Drawing.Size(1130, 103);
            this.ctlSBox2.TabIndex = 18;
            // 
            // btn_pwd_save
            // 
            this.btn_pwd_save.Location = new System.Drawing.Point(325, 279);
            this.btn_pwd_save.Name = "btn_pwd_save";
            this.btn_pwd_save.Size = new System.Drawing.Size(97, 26);
            this.btn_pwd_save.TabIndex = 21;
            this.btn_pwd_save.Text = "비밀번호 변경";
            this.btn_pwd_save.UseVisualStyleBackColor = true;
            this.btn_pwd_save.Click += new System.EventHandler(this.btn_pwd_save_Click);
            // 
            // txt_m_password
            // 
            this.txt_m_password.Location = new System.Drawing.Point(135, 244);
            this.txt_m_password.Name = "txt_m_password";
            this.txt_m_password.PasswordChar = '*';
            this.txt_m_password.Size = new System.Drawing.Size(171, 21);
            this.txt_m_password.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label2.Location = new System.Drawing.Point(45, 247);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "비밀번호";
            // 
            // txt_m_password2
            // 
            this.txt_m_password2.Location = new System.Drawing.Point(135, 281);
            this.txt_m_password2.Name = "txt_m_password2";
            this.txt_m_password2.PasswordChar = '*';
            this.txt_m_password2.Size = new System.Drawing.Size(171, 21);
            this.txt_m_password2.TabIndex = 23;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label3.Location = new System.Drawing.Point(45, 284);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 12);
            this.label3.TabIndex = 22;
            this.label3.Text = "비밀번호 확인";
            // 
            // txt_b_tel
            // 
            this.txt_b_tel.Location = new System.Drawing.Point(134, 81);
            this.txt_b_tel.Name = "txt_b_tel";
            this.txt_b_tel.Size = new System.Drawing.Size(171, 21);
            this.txt_b_tel.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label4.Location = new System.Drawing.Point(45, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 24;
            this.label4.Text = "전화번호";
            // 
            // txt_m_name
            // 
            this.txt_m_name.Location = new System.Drawing.Point(134, 119);
            this.txt_m_name.Name = "txt_m_name";
            this.txt_m_name.Size = new System.Drawing.Size(171, 21);
            this.txt_m_name.TabIndex = 27;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label5.Location = new System.Drawing.Point(45, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 12);
            this.label5.TabIndex = 26;
            this.label5.Text = "회원님 성명";
            // 
            // txt_m_phone
            // 
            this.txt_m_phone.Location = new System.Drawing.Point(134, 156);
            this.txt_m_phone.Name = "txt_m_phone";
            this.txt_m_phone.Size = new System.Drawing.Size(171, 21);
            this.txt_m_phone.TabIndex = 29;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label6.Location = new System.Drawing.Point(45, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 12);
            this.label6.TabIndex = 28;
            this.label6.Text = "회원님 핸드폰";
            // 
            // frm_config_set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1154, 665);
            this.Controls.Add(this.txt_m_phone);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txt_m_name);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txt_b_tel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_m_password2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_pwd_save);
            this.Controls.Add(this.txt_m_password);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctlSBox2);
            this.Controls.Add(this.btn_brn_save);
            this.Controls.Add(this.txt_b_title);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctlSBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frm_config_set";
            this.Text = "사용설정";
            this.Load += new System.EventHandler(this.frm_config_set_Load);
            this.Resize += new System.EventHandler(this.frm_config_set_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
