/*
 * A small dialog that pays a fee. The constructor builds a combo with four won amounts and a pay
 * button. The click sends the branch, member, PAY_GB and chosen amount as JSON to
 * payment_T01.aspx. On an OK result it refreshes the caller (the count on frmFrame, the remaining
 * points on frm_result_sms) and closes. Otherwise it shows the server's DESCRIPTION and stays
 * open. The caller sets PAY_GB and parentForm before the button is pressed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// 결제: pays the usage fee (PAY_GB "USE") or charges SMS points ("POINT") through the billing
    /// service, and shows the new count or points once it is paid.
    /// </summary>
    public class frm_payment : Form
    {
        /// <summary>
        /// A parent of any other type, or null, is simply not refreshed, because both checks are
        /// type tests.
        /// </summary>
        public Form parentForm;
        public string PAY_GB = string.Empty;

        private controllib.ctlCombo cbo_amount;
        private Button btn_pay;

        public frm_payment()
        {
            this.Name = "frm_payment";
            this.Text = "이용료 결제";
            this.Font = new Font("굴림", 9F);
            this.ClientSize = new Size(330, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;

            Label label1 = new Label { Text = "결제 금액", Location = new Point(15, 24), AutoSize = true };
            cbo_amount = new controllib.ctlCombo { Name = "cbo_amount", Location = new Point(90, 20), Size = new Size(220, 20) };
            // Each item pairs the plain number, e.g. "30000", with grouped display text, e.g.
            // "30,000원".
            foreach (int won in new[] { 10000, 30000, 50000, 100000 })
                cbo_amount.Add(won.ToString(), won.ToString("n0") + "원");
            // Index 0 preselects the 10,000원 item.
            cbo_amount.SelectedIndex = 0;
            btn_pay = new Button { Name = "btn_pay", Text = "결제하기", Location = new Point(210, 52), Size = new Size(100, 28) };
            btn_pay.Click += btn_pay_Click;
            this.Controls.AddRange(new Control[] { label1, cbo_amount, btn_pay });
        }

        private void btn_pay_Click(object sender, EventArgs e)
        {
            // The body nests one object under payment_T01 and the key "2", and each of its four
            // fields is sent as a string.
            string json = "{\"payment_T01\":[{\"2\":[{\r\n" +
                "    \"M_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n" +
                "    \"M_IDX\":\"" + dataConn.M_IDX + "\",\r\n" +
                "    \"PAY_GB\":\"" + PAY_GB + "\",\r\n" +
                "    \"AMOUNT\":\"" + cbo_amount.SelectedItem + "\"\r\n" +
                "}]}]}";
            DataTable result = new dataConn().requestData("/job_app/galteno/payment_T01.aspx", json);
            // Only a RESULT of exactly OK counts as paid. Any other value, including an empty one,
            // takes the failure path.
            if (Operator.ToSafeString(result.Rows[0]["RESULT"]) != "OK")
            {
                MessageBox.Show("결제가 완료되지 않았습니다. [" + Operator.ToSafeString(result.Rows[0]["DESCRIPTION"]) + "]", "확인");
                return;
            }

            MessageBox.Show("결제가 완료되었습니다.", "확인");
            if (parentForm is frmFrame) ((frmFrame)parentForm).get_gr_count();
            if (parentForm is frm_result_sms) ((frm_result_sms)parentForm).get_rem_point();
            this.Close();
        }
    }
}
