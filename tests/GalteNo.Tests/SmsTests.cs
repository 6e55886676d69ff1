/*
 * Tests the text-message window opened from the report form, against the server. Each test enters
 * a test and graded results through Sheets, loads them in the report form, gives the students
 * phones and opens the message window from there. The first test checks the preview, two refusals,
 * the point charge and sent marks of a send, and template saving. The second logs in as an academy
 * with no points and checks a refused send, and that an unpaid payment changes neither the points
 * nor the remaining count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using classsDataTable;
using Xunit;

namespace GalteNo.Tests
{
    [Collection("server")]
    public class SmsTests : FormTest
    {
        /// <summary>
        /// Opens the report menu and takes the one report form in the frame's panel (Single throws
        /// if there are none or several). It then picks the test by its TS_IDX and searches.
        /// </summary>
        static frm_report_print Report(frmFrame frame, string ts_idx)
        {
            Ui.Click(frame, "lbl_menu_report_print_Click");
            frm_report_print report = Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_report_print>().Single();
            Ui.Field<controllib.ctlCombo>(report, "cbo_testsheet").SelectedItem = ts_idx;
            Ui.Click(report, "btn_search_Click");
            return report;
        }

        /// <summary>
        /// Last picks the newest message form, so a second call gets the window it just opened, not
        /// an earlier one.
        /// </summary>
        static frm_result_sms OpenSms(frm_report_print report)
        {
            Ui.Click(report, "btn_sms_Click");
            return Application.OpenForms.OfType<frm_result_sms>().Last();
        }

        static string Points(frm_result_sms sms) { return Ui.Field<Label>(sms, "lbl_point").Text; }

        [Fact]
        public void ResultsAreTextedToParentsForPoints()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin());
            string ts_idx = Sheets.EnterTest("문자 테스트", "bsc", "", ("0", Enumerable.Repeat("1", 10).ToArray()));
            // Ten questions worth 10 points each: no wrong answers gives 100, one gives 90 and two
            // give 80.
            Sheets.SaveResults(ts_idx, 10, 10, ("31", "강민", new int[0], ""), ("32", "윤서", new[] { 2 }, ""), ("33", "하준", new[] { 1, 2 }, ""));
            frm_report_print report = Report(frame, ts_idx);
            clsDataTable rows = Ui.Field<clsDataTable>(report, "tbtestresult");
            // Each row gets its own phone before saving; the message window opened next is
            // expected to list all three.
            for (int i = 0; i < 3; i++) rows.Rows[i]["TR_PHONE"] = "010-5555-000" + i;
            Ui.Answering(DialogResult.OK, () => Ui.Click(report, "btn_save_Click"));

            frm_result_sms sms = OpenSms(report);
            clsDataTable list = Ui.Field<clsDataTable>(sms, "tbtestresult");
            Assert.Equal(3, list.Rows.Count);
            // This is the preview for row index 1, the student with question 2 wrong: 9 right at
            // 10 points gives the 90 checked below, and the report link carries that row's TR_IDX.
            string preview = (string)Ui.Call(sms, "getMessage", 1);
            Assert.Contains("윤서학생", preview);
            Assert.Contains("학생 점수 : 90점", preview);
            Assert.Contains("moi_report_GalteNo.aspx?m_branch=100001&ts_idx=" + ts_idx + "&tr_idx_list=" + list.Rows[1]["TR_IDX"], preview);

            // Refused: an unregistered sender (the academy's number), then an empty message.
            Ui.Field<RadioButton>(sms, "rdo_callbacknum2").Checked = true;
            Assert.Equal(new[] { "발신자 전화번호에 등록되어 있는 번호로만 전송이 가능합니다. 확인 바랍니다." }, Ui.Answering(DialogResult.OK, () => Ui.Click(sms, "lbl_send_Click")));
            // The registered sender is chosen again, so the next refusal comes only from the empty
            // message.
            Ui.Field<RadioButton>(sms, "rdo_callbacknum1").Checked = true;
            RichTextBox message = Ui.Field<RichTextBox>(sms, "txt_message");
            string template = message.Text;
            message.Text = "";
            Assert.Equal(new[] { "문자 내용을 입력해 주시기 바랍니다." }, Ui.Answering(DialogResult.OK, () => Ui.Click(sms, "lbl_send_Click")));
            // The template goes back so that the send below is priced on it.
            message.Text = template;

            // Two ticked: sent, 45 points each (the template is over 80 bytes), shown as 완료.
            int before = int.Parse(Points(sms).Replace(",", "").Replace("원", ""));
            // The balance was read by dropping separators and the suffix, so "1,000원" gives 1000.
            // Only rows whose CHK is 1 are sent; the third row is left unticked so it gets no
            // mark.
            list.Rows[0]["CHK"] = 1;
            list.Rows[1]["CHK"] = 1;
            list.Rows[2]["CHK"] = 0;
            Assert.Contains("전송되었습니다.", Ui.Answering(DialogResult.OK, () => Ui.Click(sms, "lbl_send_Click")));
            // Two messages at 45 points each take 90 off, shown back in the label's format.
            Assert.Equal((before - 90).ToString("n0") + "원", Points(sms));
            Assert.Equal(new[] { "완료", "완료", "" }, list.Rows.Cast<System.Data.DataRow>().Select(r => r["TR_SMS_SENDED_YN"].ToString()));
            Ui.Click(report, "btn_search_Click");
            Assert.Equal(2, rows.Rows.Cast<System.Data.DataRow>().Count(r => r["TR_SMS_SENDED_DATE"].ToString() != ""));

            // 문구저장 keeps a new template for the next time.
            message.Text = "[이름] 학생 성적 안내 [성적표]";
            Assert.Equal(new[] { "저장 완료" }, Ui.Answering(DialogResult.OK, () => Ui.Click(sms, "lbl_message_save_Click")));
            // The new template is checked in a newly opened window, not the one it was typed into.
            Assert.Equal("[이름] 학생 성적 안내 [성적표]", Ui.Field<RichTextBox>(OpenSms(report), "txt_message").Text);
        }

        [Fact]
        public void TooFewPointsAndUnpaidPaymentChangeNothing()
        {
            // The second academy has a registered number but no points.
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            string ts_idx = Sheets.EnterTest("문자 포인트", "bsc", "", ("0", Enumerable.Repeat("1", 10).ToArray()));
            Sheets.SaveResults(ts_idx, 10, 10, ("41", "서연", new int[0], ""));
            frm_report_print report = Report(frame, ts_idx);
            Ui.Field<clsDataTable>(report, "tbtestresult").Rows[0]["TR_PHONE"] = "010-6666-0000";
            frm_result_sms sms = OpenSms(report);
            // With one ticked row and the registered sender chosen, the send can fail only on the
            // balance.
            Ui.Field<clsDataTable>(sms, "tbtestresult").Rows[0]["CHK"] = 1;
            Ui.Field<RadioButton>(sms, "rdo_callbacknum1").Checked = true;
            Assert.Equal(new[] { "보내기에 실패하였습니다.[포인트 잔액이 부족합니다]" }, Ui.Answering(DialogResult.OK, () => Ui.Click(sms, "lbl_send_Click")));

            // 충전하기 and 이용료 결제 open the payment form; paying is answered as not paid.
            string count = frame.get_gr_count();
            Assert.Contains("결제가 완료되지 않았습니다. [결제가 완료되지 않았습니다.]", Pay(() => Ui.Click(sms, "lbl_charge_Click")));
            Assert.Contains("결제가 완료되지 않았습니다. [결제가 완료되지 않았습니다.]", Pay(() => Ui.Click(frame, "lbl_payment_Click")));
            Ui.Call(sms, "get_rem_point");
            Assert.Equal("0원", Points(sms));
            Assert.Equal(count, frame.get_gr_count());
        }

        /// <summary>Opens the payment form, presses 결제하기 and closes it; gives the messages shown.</summary>
        static System.Collections.Generic.List<string> Pay(Action open)
        {
            var said = new System.Collections.Generic.List<string>();
            // A WinForms timer ticks on the UI thread only while a message loop runs. It is
            // started before open() so that its 100 ms ticks fire while open() is still running
            // and has the payment form up.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Visible skips payment forms that are listed but not shown; until one is shown,
                // the tick does nothing.
                frm_payment pay = Application.OpenForms.OfType<frm_payment>().FirstOrDefault(f => f.Visible);
                if (pay == null) return;
                // The timer is stopped before pressing, because the answered message box runs its
                // own loop, in which another tick would press again.
                timer.Stop();
                said.AddRange(Ui.Answering(DialogResult.OK, () => Ui.Field<Button>(pay, "btn_pay").PerformClick()));
                pay.Close();
            };
            timer.Start();
            open();
            // This also stops the timer when no payment form appeared, and said then stays empty.
            timer.Stop();
            return said;
        }
    }
}
