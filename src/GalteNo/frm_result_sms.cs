/*
 * Sends test-result text messages for the students listed in a grid, with one personalised message
 * per checked row. The caller sets parentForm, ts_testtype and tbtestarea, then calls initGrid to
 * build the columns and grd_testresult_refresh to fill them. The constructor loads the branch's
 * two sender numbers, the saved message template and the point balance. lbl_send_Click validates
 * the sender, the message, the checked rows and the balance, then builds one request holding the
 * summary, the per-recipient messages from getMessage and the template to save. After a successful
 * send it marks the rows done and asks the parent form to refresh.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using classsDataTable;
/*
 * 성적문자 보내기
 */
namespace GalteNo
{
    public partial class frm_result_sms : Form
    {
        /// <summary>
        /// Owning form. pic_close_Click focuses it and lbl_send_Click casts it by Name to call
        /// sms_sended_reset, so it must be set before either runs.
        /// </summary>
        public Form parentForm;

        //폼 이동
        private Point mousePoint;

        /// <summary>
        /// Table bound to grd_testresult. It holds the visible columns, the hidden lookup columns
        /// and the score columns that getMessage reads by row index.
        /// </summary>
        public clsDataTable tbtestresult = new clsDataTable();
        /// <summary>
        /// Area definitions. Its row count sets how many SCORE/BAEJUM column pairs exist, and each
        /// row's TP_AREA1 labels one area line. It must keep the same row count between initGrid,
        /// grd_testresult_refresh and getMessage.
        /// </summary>
        public clsDataTable tbtestarea = new clsDataTable();
        /// <summary>
        /// Only row 0 is read, for the average, top and top-30% totals; when it is empty those
        /// lines are left out of the message.
        /// </summary>
        public clsDataTable tbtestavg = new clsDataTable();

        /// <summary>
        /// First row of the branch phone lookup. It is kept after the constructor so
        /// lbl_message_reset_Click can reuse B_TITLE.
        /// </summary>
        clsDataTable tbtel = new clsDataTable();

        /// <summary>
        /// Selects the column layout and message format: "bsc", "msu" or "qex". Any other value
        /// gets only the fixed columns and a message with only [이름] replaced.
        /// </summary>
        public string ts_testtype = "bsc";

        /// <summary>
        /// Sets up the default reservation of today, 12:00, then fills the sender choices and the
        /// template from the branch lookup.
        /// </summary>
        public frm_result_sms()
        {
            InitializeComponent();
            // Written as yyyy-MM-dd here. Calendar1_DateSelected later rewrites it in the short
            // date format of the current culture.
            txt_rsvdate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            cbo_rsvhour.SelectedItem = "12";
            cbo_rsvminute.SelectedItem = "00";

            //학원 공지에서 전화번호 가지고 온다.
            dataConn objConn = new dataConn();
            // The request takes comma-separated key=value pairs rather than JSON.
            string jsonData = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_M_IDX=" + dataConn.M_IDX;
            objConn.requestSData("/job_app/galteno/branchtel_S01.aspx", jsonData, ref tbtel);
            if (tbtel.Rows.Count > 0)
            {
                // The radio Text shows the number, while Tag keeps the bare number that
                // lbl_send_Click actually sends. When the lookup returns no row, the designer
                // placeholders and an empty Tag remain.
                rdo_callbacknum1.Text = "원장님(" + Operator.ToSafeString(tbtel.Rows[0]["M_PHONE"]) + ")";
                rdo_callbacknum1.Tag = Operator.ToSafeString(tbtel.Rows[0]["M_PHONE"]);
                rdo_callbacknum2.Text = "학원(" + Operator.ToSafeString(tbtel.Rows[0]["B_TEL"]) + ")";
                rdo_callbacknum2.Tag = Operator.ToSafeString(tbtel.Rows[0]["B_TEL"]);

                // A non-blank saved template wins. Otherwise the default template with the branch
                // title is used, and that default matches the one lbl_message_reset_Click
                // rebuilds.
                if (Operator.ToSafeString(tbtel.Rows[0]["B_SMS_TEXT"]).Trim() != "")
                    txt_message.Text = Operator.ToSafeString(tbtel.Rows[0]["B_SMS_TEXT"]);
                else
                {
                    txt_message.Text = "안녕하세요? " + Operator.ToSafeString(tbtel.Rows[0]["B_TITLE"]) + " 학원입니다. \r\n[이름]학생의 모의고사 결과를 안내 드립니다. \r\n\r\n[성적표] \r\n\r\n[모의고사결과]\r\n\r\n[세부영역득점] \r\n\r\n궁금하신점은 언제든지 연락주세요. 감사합니다. \r\n";
                }
            }

            // Shows the balance as soon as the form opens.
            get_rem_point();
        }

        private void frm_result_sms_Paint(object sender, PaintEventArgs e)
        {
            // The form has no border style, so a grey 1-pixel frame is drawn by hand. Width - 1
            // and Height - 1 keep the right and bottom edges inside the client area.
            Pen p = new Pen(Color.FromArgb(195, 195, 195));
            Graphics g = e.Graphics;
            g.DrawRectangle(p, new Rectangle(0, 0, Width - 1, Height - 1));
        }

        /// <summary>
        /// Rebuilds the grid columns and the table schema together, in the same order and with the
        /// same ids. It must run before grd_testresult_refresh, which writes into these columns.
        /// Example: with ts_testtype "bsc" and 3 rows in tbtestarea, hidden columns SCORE1, BAEJUM1
        /// through SCORE3, BAEJUM3 are added.
        /// </summary>
        public void initGrid()
        {
            grd_testresult.GridColumnClear(true);
            tbtestresult.Clear();
            tbtestresult.Columns.Clear();

            // Only CHK is editable. Width 0 together with the final false argument is how the
            // later columns are kept hidden.
            grd_testresult.AddGridHeaderColumn("선택", "CHK", 50, "center", "CheckBox", true, true);
            grd_testresult.AddGridHeaderColumn("NO", "ROWNO", 50, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("이름", "TR_M_NAME", 80, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("학번", "TR_STU_NO", 80, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("학년", "TR_GRADE_NAME", 80, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("점수", "TR_TSCORE", 80, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("미리보기", "PREVIEW", 95, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("전송여부", "TR_SMS_SENDED_YN", 80, "center", "Text", false, true);
            tbtestresult.Columns.Add("CHK", Type.GetType("System.Boolean"));
            tbtestresult.Columns.Add("ROWNO", Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_M_NAME", Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_STU_NO", Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_GRADE_NAME", Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TSCORE", Type.GetType("System.String"));
            tbtestresult.Columns.Add("PREVIEW", Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_SMS_SENDED_YN", Type.GetType("System.String"));
            // 안보일 항목들...
            grd_testresult.AddGridHeaderColumn("", "TR_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_PHONE", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_TS_IDX", 0, "center", "Text", false, false);
            tbtestresult.Columns.Add("TR_IDX", Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_PHONE", Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TS_IDX", Type.GetType("System.String"));

            // "bsc" and "qex" take their area scores from per-area columns, whereas "msu" reads
            // packed area data from TA_NAME in getMessage.
            if (ts_testtype == "bsc")
            {
                for (int i = 0; i < tbtestarea.Rows.Count; i++)
                {
                    grd_testresult.AddGridHeaderColumn("", "SCORE" + (i + 1).ToString(), 0, "center", "Text", false, false);
                    tbtestresult.Columns.Add("SCORE" + (i + 1).ToString(), Type.GetType("System.String"));
                    grd_testresult.AddGridHeaderColumn("", "BAEJUM" + (i + 1).ToString(), 0, "center", "Text", false, false);
                    tbtestresult.Columns.Add("BAEJUM" + (i + 1).ToString(), Type.GetType("System.String"));
                }
            }
            else if (ts_testtype == "msu")
            {
                grd_testresult.AddGridHeaderColumn("", "TR_SELKWA_NAME", 0, "center", "Text", false, false);
                grd_testresult.AddGridHeaderColumn("", "TR_STDSCORE", 0, "center", "Text", false, false);
                grd_testresult.AddGridHeaderColumn("", "TR_STDSCORE100", 0, "center", "Text", false, false);
                grd_testresult.AddGridHeaderColumn("", "TR_AVG_STDSCORE", 0, "center", "Text", false, false);
                grd_testresult.AddGridHeaderColumn("", "TR_COMMON_SCORE", 0, "center", "Text", false, false);
                grd_testresult.AddGridHeaderColumn("", "TR_SELKWA_SCORE", 0, "center", "Text", false, false);
                grd_testresult.AddGridHeaderColumn("", "TA_NAME", 0, "center", "Text", false, false);

                tbtestresult.Columns.Add("TR_SELKWA_NAME", Type.GetType("System.String"));
                tbtestresult.Columns.Add("TR_STDSCORE", Type.GetType("System.String"));
                tbtestresult.Columns.Add("TR_STDSCORE100", Type.GetType("System.String"));
                tbtestresult.Columns.Add("TR_AVG_STDSCORE", Type.GetType("System.String"));
                tbtestresult.Columns.Add("TR_COMMON_SCORE", Type.GetType("System.String"));
                tbtestresult.Columns.Add("TR_SELKWA_SCORE", Type.GetType("System.String"));
                tbtestresult.Columns.Add("TA_NAME", Type.GetType("System.String"));
            }
            else if (ts_testtype == "qex")
            {
                grd_testresult.AddGridHeaderColumn("유형", "TR_ABC_NAME", 80, "center", "Text", false, true);
                tbtestresult.Columns.Add("TR_ABC_NAME", Type.GetType("System.String"));

                for (int i = 0; i < tbtestarea.Rows.Count; i++)
                {
                    grd_testresult.AddGridHeaderColumn("", "SCORE" + (i + 1).ToString(), 0, "center", "Text", false, false);
                    tbtestresult.Columns.Add("SCORE" + (i + 1).ToString(), Type.GetType("System.String"));
                    grd_testresult.AddGridHeaderColumn("", "BAEJUM" + (i + 1).ToString(), 0, "center", "Text", false, false);
                    tbtestresult.Columns.Add("BAEJUM" + (i + 1).ToString(), Type.GetType("System.String"));
                }
            }

            // The grid is bound only after all columns exist.
            grd_testresult.DataSource = tbtestresult;
        }

        /// <summary>
        /// Copies the source rows into tbtestresult, so tbrlt must contain every column that the
        /// current ts_testtype layout names. The grid is unbound while rows are added and rebound
        /// at the end.
        /// </summary>
        public void grd_testresult_refresh(clsDataTable tbrlt)
        {
            tbtestresult.ClearData();
            grd_testresult.DataSource = null;

            int rownum = 0;
            for (int i = 0; i < tbrlt.Rows.Count; i++)
            {
                // Rows without a phone number never reach the grid, so they cannot be selected or
                // sent.
                if (Operator.ToSafeString(tbrlt.Rows[i]["TR_PHONE"]).Trim() == "")
                {
                    //번호가 없으면...
                    continue;
                }

                // ROWNO counts only the rows that are kept. Example: if the source has a blank
                // phone, then a phone, then another phone, the grid shows rows 1 and 2.
                rownum++;

                // AddRow moves RowPosition to the new row, which every following assignment in
                // this iteration writes to.
                tbtestresult.AddRow();

                tbtestresult.Rows[tbtestresult.RowPosition]["CHK"] = (Operator.ToSafeBool(tbrlt.Rows[i]["CHK"]) ? 1 : 0);
                tbtestresult.Rows[tbtestresult.RowPosition]["ROWNO"] = rownum.ToString();
                tbtestresult.Rows[tbtestresult.RowPosition]["TR_M_NAME"] = tbrlt.Rows[i]["TR_M_NAME"];
                tbtestresult.Rows[tbtestresult.RowPosition]["TR_STU_NO"] = tbrlt.Rows[i]["TR_STU_NO"];
                tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE_NAME"] = tbrlt.Rows[i]["TR_GRADE_NAME"];
                tbtestresult.Rows[tbtestresult.RowPosition]["TR_TSCORE"] = tbrlt.Rows[i]["TR_TSCORE"];
                tbtestresult.Rows[tbtestresult.RowPosition]["PREVIEW"] = "미리보기";
                // Any non-empty send date marks the row "완료". btn_notsend_select_Click selects by
                // this column being empty.
                if (Operator.ToSafeString(tbrlt.Rows[i]["TR_SMS_SENDED_DATE"]) != "")
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_SMS_SENDED_YN"] = "완료";
                else
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_SMS_SENDED_YN"] = "";
                tbtestresult.Rows[tbtestresult.RowPosition]["TR_IDX"] = tbrlt.Rows[i]["TR_IDX"];
                tbtestresult.Rows[tbtestresult.RowPosition]["TR_PHONE"] = tbrlt.Rows[i]["TR_PHONE"];
                tbtestresult.Rows[tbtestresult.RowPosition]["TR_TS_IDX"] = tbrlt.Rows[i]["TR_TS_IDX"];

                if (ts_testtype == "bsc")
                {
                    for (int k = 0; k < tbtestarea.Rows.Count; k++)
                    {
                        tbtestresult.Rows[tbtestresult.RowPosition]["SCORE" + (k + 1).ToString()] = tbrlt.Rows[i]["SCORE" + (k + 1).ToString()];
                        tbtestresult.Rows[tbtestresult.RowPosition]["BAEJUM" + (k + 1).ToString()] = tbrlt.Rows[i]["BAEJUM" + (k + 1).ToString()];
                    }
                }
                else if (ts_testtype == "msu")
                {
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_SELKWA_NAME"] = tbrlt.Rows[i]["TR_SELKWA_NAME"];
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_STDSCORE"] = tbrlt.Rows[i]["TR_STDSCORE"];
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_STDSCORE100"] = tbrlt.Rows[i]["TR_STDSCORE100"];
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_AVG_STDSCORE"] = tbrlt.Rows[i]["TR_AVG_STDSCORE"];
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_COMMON_SCORE"] = tbrlt.Rows[i]["TR_COMMON_SCORE"];
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_SELKWA_SCORE"] = tbrlt.Rows[i]["TR_SELKWA_SCORE"];
                    tbtestresult.Rows[tbtestresult.RowPosition]["TA_NAME"] = tbrlt.Rows[i]["TA_NAME"];
                }
                else if (ts_testtype == "qex")
                {
                    tbtestresult.Rows[tbtestresult.RowPosition]["TR_ABC_NAME"] = tbrlt.Rows[i]["TR_ABC_NAME"];

                    for (int k = 0; k < tbtestarea.Rows.Count; k++)
                    {
                        tbtestresult.Rows[tbtestresult.RowPosition]["SCORE" + (k + 1).ToString()] = tbrlt.Rows[i]["SCORE" + (k + 1).ToString()];
                        tbtestresult.Rows[tbtestresult.RowPosition]["BAEJUM" + (k + 1).ToString()] = tbrlt.Rows[i]["BAEJUM" + (k + 1).ToString()];
                    }
                }

                tbtestresult.Rows[tbtestresult.RowPosition]["_status"] = "";
            }
            grd_testresult.DataSource = tbtestresult;
        }

        /// <summary>
        /// Closes this form first, then returns focus to the owner.
        /// </summary>
        private void pic_close_Click(object sender, EventArgs e)
        {
            this.Close();
            parentForm.Focus();
        }

        private void txt_rsvdate_Click(object sender, EventArgs e)
        {
            // Calendar1 belongs to the form but the date box sits inside pnl_message, so the panel
            // offset is added. Example: panel at (661,38) and box at (84,367), height 21, give Top
            // 38+367+21+3 = 429 and Left 745.
            Calendar1.Top = pnl_message.Top + txt_rsvdate.Top + txt_rsvdate.Height + 3;
            Calendar1.Left = pnl_message.Left + txt_rsvdate.Left;
            Calendar1.Visible = true;
            Calendar1.BringToFront();
        }

        private void Calendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // The calendar hides itself once a date is picked.
            txt_rsvdate.Text = e.Start.ToShortDateString();
            Calendar1.Visible = false;
        }

        private void pnl_topbar_MouseDown(object sender, MouseEventArgs e)
        {
            // Remembers where the press landed inside the top bar, in bar coordinates.
            mousePoint = new Point(e.X, e.Y);
        }

        private void pnl_topbar_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Moves the form by the pointer's offset from the press point. Example: pressed at
                // (10,5), pointer now at (15,8), so the form shifts 5 right and 3 down.
                Location = new Point(
                    (this.Left - (mousePoint.X - e.X)),
                    (this.Top - (mousePoint.Y - e.Y)));
            }
        }

        /// <summary>
        /// Checks run in a fixed order, each stopping with a message: sender number, server
        /// registration of that number, empty text, at least one checked row, then enough points.
        /// Only after all of them pass is the request built and sent.
        /// </summary>
        private void lbl_send_Click(object sender, EventArgs e)
        {
            string sendertel = "";
            if (rdo_callbacknum1.Checked)
                sendertel = Operator.ToSafeString(rdo_callbacknum1.Tag);
            if (rdo_callbacknum2.Checked)
                sendertel = Operator.ToSafeString(rdo_callbacknum2.Tag);
            if (sendertel == "")
            {
                MessageBox.Show("보내는 사람 전화번호가 없습니다. 확인 바랍니다.", "확인");
                return;
            }

            // 발신자 전화번호 리스트에 있는지 확인...
            dataConn objConn = new dataConn();
            clsDataTable resultSender = new clsDataTable();
            string jsonData = "in_telno=" + sendertel;
            // The server counts matching registered sender numbers, and zero blocks the send.
            objConn.requestSData("/job/send_sms_check_number_S01.aspx", jsonData, ref resultSender);

            if (Operator.ToSafeInt(resultSender.Rows[0]["SENDCNT"]) == 0)
            {
                MessageBox.Show("발신자 전화번호에 등록되어 있는 번호로만 전송이 가능합니다. 확인 바랍니다.", "확인");
                return;
            }

            string nowlater = rdo_now.Checked ? "NOW" : "LATER";
            string rsvdate = txt_rsvdate.Text;
            // These assume both combo boxes have a selection; the constructor preselects 12 and
            // 00.
            string rsvhour = cbo_rsvhour.SelectedItem.ToString();
            string rsvminute = cbo_rsvminute.SelectedItem.ToString();
            string message = txt_message.Text;
            if (message == "")
            { //문자 메시지 확인
                MessageBox.Show("문자 내용을 입력해 주시기 바랍니다.", "확인");
                return;
            }
            int count = 0;
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            { //메시지 건수 확인
                // Only rows with CHK true are counted and sent.
                if (!Operator.ToSafeBool(tbtestresult.Rows[i]["CHK"]))
                    continue;

                count++;
            }
            if (count == 0)
            {
                MessageBox.Show("전송 대상자가 없습니다.", "확인");
                return;
            }


            // SMS, LMS 건수 계산
            int sms_count = 0;
            int lms_count = 0;

            // The type is chosen from the byte length of the template in txt_message under the
            // default encoding, before placeholders are expanded. All recipients share that type.
            // Up to 80 bytes is SMS, anything longer is LMS.
            if (!(System.Text.Encoding.Default.GetByteCount(message) > 80))
                sms_count = count;
            else
                lms_count = count;

            // 포인트 조회
            clsDataTable retVal = new clsDataTable();
            jsonData = "in_m_branch=" + dataConn.M_BRANCH;
            objConn.requestSData("/job_app/galteno/point_rem_S01.aspx", jsonData, ref retVal);
            int rem_point = 0;
            // Per-message prices used for the balance check. They are also sent in the summary so
            // the server receives the same rates.
            int sms_cost = 15;
            int lms_cost = 45;
            if (retVal.Rows.Count > 0)
            {
                rem_point = Operator.ToSafeInt(retVal.Rows[0]["B_REM_POINT"]);
                lbl_point.Text = rem_point.ToString("n0") + "원";
            }

            // 필요한 포인트 계산
            int necessity = sms_count * sms_cost + lms_count * lms_cost;
            if (necessity > rem_point)
            {
                MessageBox.Show("보내기에 실패하였습니다.[포인트 잔액이 부족합니다]", "확인");
                return;
            }

            // 요약 데이터 먼저..
            System.Text.StringBuilder jsonBuilder = new System.Text.StringBuilder();
            // The summary object holds the sender, the branch, the now/later choice and the
            // reservation time. The reservation fields are sent even when NOWLATER is NOW.
            jsonBuilder.Append("\r\n{\"2\":[{\r\n    \"M_IDX\":\"" + dataConn.M_IDX + "\",\r\n    \"M_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n    \"SENDERTEL\":\"" + sendertel + "\",\r\n    \"NOWLATER\":\"" + nowlater + "\",\r\n    \"RSVDATE\":\"" + rsvdate + "\",\r\n    \"RSVHOUR\":\"" + rsvhour + "\",\r\n    \"RSVMINUTE\":\"" + rsvminute + "\",\r\n    \"B_SMS_PRICE\":\"" + sms_cost.ToString() + "\",\r\n    \"B_LMS_PRICE\":\"" + lms_cost.ToString() + "\"\r\n}]}\r\n");

            // 상세 데이터
            System.Text.StringBuilder jsonBuilder2 = new System.Text.StringBuilder();
            count = 0;
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            { //선택된 대상자만
                if (!Operator.ToSafeBool(tbtestresult.Rows[i]["CHK"]))
                    continue;

                // Reuses the message variable for each recipient's expanded text. The empty-text
                // check above was done on the template.
                message = getMessage(i);

                // Entries are joined with commas after the first. Name and message pass through
                // Uri.EscapeUriString because the JSON is built by concatenation; the phone and
                // result id are only trimmed.
                jsonBuilder2.Append((count == 0 ? "" : ",") + "\r\n{\"2\":[{\r\n    \"M_IDX\":\"" + Operator.ToSafeString(tbtestresult.Rows[i]["TR_IDX"]).Trim() + "\",\r\n    \"M_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(tbtestresult.Rows[i]["TR_M_NAME"]).Trim()) + "\",\r\n    \"M_PHONE\":\"" + Operator.ToSafeString(tbtestresult.Rows[i]["TR_PHONE"]).Trim() + "\",\r\n    \"M_GU_BUN\":\"PAR\",\r\n    \"MESSAGE\":\"" + Uri.EscapeUriString(message) + "\"\r\n}]}\r\n");

                count++;
            }

            // 문구저장
            System.Text.StringBuilder jsonBuilderS = new System.Text.StringBuilder();
            // The current template is saved as part of every send, using the same format as
            // lbl_message_save_Click.
            jsonBuilderS.Append("\r\n{\"2\":[{\r\n    \"M_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n    \"B_SMS_TEXT\":\"" + Uri.EscapeUriString(getValidMessage(txt_message.Text)) + "\"\r\n}]}\r\n");

            // The summary, recipient list and template save travel in one request, under three
            // keys that the server reads as separate tables.
            jsonData = "{\"send_sms_T01\":[" + jsonBuilder.ToString() + "],\"send_sms_T02\":[" + jsonBuilder2.ToString() + "],\"send_sms_T03\":[" + jsonBuilderS.ToString() + "]}";
            DataTable result = objConn.requestData("/job_app/galteno/send_sms_T01.aspx", jsonData);

            if (Operator.ToSafeString(result.Rows[0]["RESULT"]) == "OK")
            {
                MessageBox.Show("전송되었습니다.");
                // On success the checked rows are marked "완료" locally, so the grid shows the new
                // status without reloading.
                for (int i = 0; i < tbtestresult.Rows.Count; i++)
                { //선택된 대상자 전송 완료 표시
                    if (!Operator.ToSafeBool(tbtestresult.Rows[i]["CHK"]))
                        continue;

                    tbtestresult.Rows[i]["TR_SMS_SENDED_YN"] = "완료";
                }
                // The owner is told by Name which report form it is. Any other owner is cast to
                // frm_report_print, so this form must be opened from one of those three.
                if (parentForm.Name.ToString() == "frm_report_print_msu") //모의고사 입력 폼
                    ((frm_report_print_msu)parentForm).sms_sended_reset();
                else if (parentForm.Name.ToString() == "frm_report_print_qex") //구술형시험 입력 폼
                    ((frm_report_print_qex)parentForm).sms_sended_reset();
                else
                    ((frm_report_print)parentForm).sms_sended_reset();

                //건수 리셋
                get_rem_point();

                // The logged count is every grid row, not just the checked ones.
                dataConn.AddLog(this.Text + ":문자보내기", "건수=" + tbtestresult.Rows.Count.ToString());
            }
            else
                MessageBox.Show("전송에 실패하였습니다. [" + Operator.ToSafeString(result.Rows[0]["DESCRIPTION"]) + "]");

        }

        /// <summary>
        /// Returns the text unchanged unless its last character is a double quote. In that case a
        /// newline is appended, so 'a"' becomes 'a"' followed by \n.
        /// </summary>
        private string getValidMessage(string message)
        {
            string retMessage = message;

            // jsonData의 문자열이 '"'로 끝나서 발생하는 오류를 '\n'으로 조회로 수정
            if (Operator.Right(message, 1) == "\"")
            {
                retMessage = message + "\n";
            }

            return retMessage;
        }

        /// <summary>
        /// Reads the branch balance and shows it with thousands separators, so 12345 is shown as
        /// "12,345원". If no row comes back, the label keeps its previous text.
        /// </summary>
        public void get_rem_point()
        {
            dataConn objConn = new dataConn();
            clsDataTable retVal = new clsDataTable();
            int necessity = 0;
            string jsonData = "in_m_branch=" + dataConn.M_BRANCH;
            objConn.requestSData("/job_app/galteno/point_rem_S01.aspx", jsonData, ref retVal);
            if (retVal.Rows.Count > 0)
            {
                necessity = Operator.ToSafeInt(retVal.Rows[0]["B_REM_POINT"]);
                lbl_point.Text = necessity.ToString("n0") + "원";
            }
        }

        /// <summary>
        /// Opens the payment form modally in point mode. The log entry is written only after that
        /// dialog closes.
        /// </summary>
        private void lbl_charge_Click(object sender, EventArgs e)
        {
            //포인트 충전
            frm_payment objPay = new frm_payment();
            objPay.PAY_GB = "POINT";
            objPay.Text = "포인트 충전 결제";
            objPay.parentForm = this;
            objPay.ShowDialog();

            dataConn.AddLog(this.Text + ":충전하기", "");
        }

        /// <summary>
        /// Negative rows are header clicks and are ignored. Only the PREVIEW column shows a
        /// preview, built by the same getMessage used for sending.
        /// </summary>
        private void grd_testresult_CellMouseClick(int row, int col, string col_id)
        {
            if (row < 0)
                return;

            if (col_id == "PREVIEW")
            {
                string message = getMessage(row);
                MessageBox.Show(message, "미리보기");
            }
        }

        /// <summary>
        /// Expands the template in txt_message for one grid row. [이름] becomes the student name;
        /// [모의고사결과], [세부영역득점] and [성적표] become the score summary, area lines and report link for
        /// the current ts_testtype. Replace covers every occurrence, and a template without a
        /// placeholder simply omits that part.
        /// </summary>
        private string getMessage(int row)
        {
            string message = txt_message.Text;

            message = message.Replace("[이름]", Operator.ToSafeString(tbtestresult.Rows[row]["TR_M_NAME"]));

            // 기본 문구
            string testresult_message = "◇ 성적 ◇\n";
            if (ts_testtype == "bsc")
            {
                testresult_message += "학생 점수 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_TSCORE"]) + "점\n";
                // The class-wide totals come from row 0 of tbtestavg, and the last line has no
                // trailing newline.
                if (tbtestavg.Rows.Count > 0)
                {
                    testresult_message += "평균 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_AVG_TSCORE"]) + "점\n";
                    testresult_message += "최고 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_TOP_TSCORE"]) + "점\n";
                    testresult_message += "상위30% 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_UP30AVG_TSCORE"]) + "점";
                }

                // 세부영역 득점 문구
                string detailarea_message = "◇ 세부 영역별 득점 안내 ◇\n";
                for (int k = 0; k < tbtestarea.Rows.Count; k++)
                {
                    // One line per area, labelled by tbtestarea row k and read from SCORE/BAEJUM
                    // column k+1. Example: two areas give "A : 8/10" then "B : 7/10" on separate
                    // lines.
                    detailarea_message += (k == 0 ? "" : "\n") + Operator.ToSafeString(tbtestarea.Rows[k]["TP_AREA1"]) + " : " + Operator.ToSafeString(tbtestresult.Rows[row]["SCORE" + (k + 1).ToString()]) + "/" + Operator.ToSafeString(tbtestresult.Rows[row]["BAEJUM" + (k + 1).ToString()]);
                }

                // 성적표
                string printreport_message = "◇ 성적표 URL ◇\n" + dataConn.Domain + "/application/GalteNo/moi_report_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + Operator.ToSafeString(tbtestresult.Rows[row]["TR_TS_IDX"]) + "&tr_idx_list=" + Operator.ToSafeString(tbtestresult.Rows[row]["TR_IDX"]) + "&isprint=N";

                message = message.Replace("[모의고사결과]", testresult_message);
                message = message.Replace("[세부영역득점]", detailarea_message);
                message = message.Replace("[성적표]", printreport_message);
            }
            else if (ts_testtype == "msu")
            {
                // A blank standard score selects the plain total-score summary. Otherwise
                // standard-score details are listed instead, without the class averages.
                if (Operator.ToSafeString(tbtestresult.Rows[row]["TR_STDSCORE"]) == "")
                {
                    testresult_message += "학생 점수 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_TSCORE"]) + "점\n";
                    if (tbtestavg.Rows.Count > 0)
                    {
                        testresult_message += "평균 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_AVG_TSCORE"]) + "점\n";
                        testresult_message += "최고 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_TOP_TSCORE"]) + "점\n";
                        testresult_message += "상위30% 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_UP30AVG_TSCORE"]) + "점";
                    }
                }
                else
                {
                    testresult_message += "선택과목 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_SELKWA_NAME"]) + "\n";
                    testresult_message += "총점원점수 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_TSCORE"]) + "점\n";
                    testresult_message += "표준점수 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_STDSCORE"]) + "점\n";
                    testresult_message += "표준점수백분위 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_STDSCORE100"]) + "점\n";
                    testresult_message += "표준점수평균 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_AVG_STDSCORE"]) + "점\n";
                    testresult_message += "공통과목원점수 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_COMMON_SCORE"]) + "점\n";
                    testresult_message += "선택과목원점수 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_SELKWA_SCORE"]) + "점\n";
                }


                // 세부영역 득점 문구
                string detailarea_message = "◇ 세부 영역별 득점 안내 ◇\n";
                // TA_NAME holds the msu area scores as entries separated by '^', each entry being
                // area|score|full mark. For example, "국어|45|50^수학|30|50" gives "국어 : 45/50" and
                // "수학 : 30/50" on two lines. An entry with fewer than three '|' parts, including
                // the single empty entry an empty TA_NAME produces, is skipped.
                string[] areaList = Operator.ToSafeString(tbtestresult.Rows[row]["TA_NAME"]).Split('^');
                for (int k = 0; k < areaList.Length; k++)
                {
                    string[] parts = areaList[k].Split('|');
                    if (parts.Length < 3)
                        continue;
                    string area = parts[0];
                    string score = parts[1];
                    string baejum = parts[2];
                    detailarea_message += (k == 0 ? "" : "\n") + area + " : " + score + "/" + baejum;
                }

                // 성적표
                string printreport_message = "◇ 성적표 URL ◇\n" + dataConn.Domain + "/application/GalteNo/moi_report_msu_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + Operator.ToSafeString(tbtestresult.Rows[row]["TR_TS_IDX"]) + "&tr_idx_list=" + Operator.ToSafeString(tbtestresult.Rows[row]["TR_IDX"]) + "&isprint=N";

                message = message.Replace("[모의고사결과]", testresult_message);
                message = message.Replace("[세부영역득점]", detailarea_message);
                message = message.Replace("[성적표]", printreport_message);
            }
            else if (ts_testtype == "qex")
            {
                // Same as "bsc" apart from the extra type line and the qex report page.
                testresult_message += "학생 점수 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_TSCORE"]) + "점\n";
                testresult_message += "유형 : " + Operator.ToSafeString(tbtestresult.Rows[row]["TR_ABC_NAME"]) + "\n";
                if (tbtestavg.Rows.Count > 0)
                {
                    testresult_message += "평균 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_AVG_TSCORE"]) + "점\n";
                    testresult_message += "최고 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_TOP_TSCORE"]) + "점\n";
                    testresult_message += "상위30% 점수 : " + Operator.ToSafeString(tbtestavg.Rows[0]["TR_UP30AVG_TSCORE"]) + "점";
                }

                // 세부영역 득점 문구
                string detailarea_message = "◇ 세부 영역별 득점 안내 ◇\n";
                for (int k = 0; k < tbtestarea.Rows.Count; k++)
                {
                    detailarea_message += (k == 0 ? "" : "\n") + Operator.ToSafeString(tbtestarea.Rows[k]["TP_AREA1"]) + " : " + Operator.ToSafeString(tbtestresult.Rows[row]["SCORE" + (k + 1).ToString()]) + "/" + Operator.ToSafeString(tbtestresult.Rows[row]["BAEJUM" + (k + 1).ToString()]);
                }

                // 성적표
                string printreport_message = "◇ 성적표 URL ◇\n" + dataConn.Domain + "/application/GalteNo/moi_report_qex_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + Operator.ToSafeString(tbtestresult.Rows[row]["TR_TS_IDX"]) + "&tr_idx_list=" + Operator.ToSafeString(tbtestresult.Rows[row]["TR_IDX"]) + "&isprint=N";

                message = message.Replace("[모의고사결과]", testresult_message);
                message = message.Replace("[세부영역득점]", detailarea_message);
                message = message.Replace("[성적표]", printreport_message);
            }


            return message;
        }

        /// <summary>
        /// Rebuilds the default template shown in the constructor. If the branch lookup returned
        /// nothing, the title part is empty.
        /// </summary>
        private void lbl_message_reset_Click(object sender, EventArgs e)
        {
            string branch_title = string.Empty;
            if (tbtel.Rows.Count > 0)
                branch_title = Operator.ToSafeString(tbtel.Rows[0]["B_TITLE"]);

            txt_message.Text = "안녕하세요? " + branch_title + " 학원입니다. \r\n[이름]학생의 모의고사 결과를 안내 드립니다. \r\n\r\n[성적표] \r\n\r\n[모의고사결과]\r\n\r\n[세부영역득점] \r\n\r\n궁금하신점은 언제든지 연락주세요. 감사합니다. \r\n";
        }

        /// <summary>
        /// Sets CHK on every row; the grid shows the change through its binding to tbtestresult.
        /// </summary>
        private void btn_select_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                tbtestresult.Rows[i]["CHK"] = 1;
            }

        }

        /// <summary>
        /// Clears CHK on every row.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                tbtestresult.Rows[i]["CHK"] = 0;
            }
        }

        /// <summary>
        /// Checks the rows with an empty send status and unchecks the "완료" ones.
        /// </summary>
        private void btn_notsend_select_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            { //미전송자만 선택
                if (Operator.ToSafeString(tbtestresult.Rows[i]["TR_SMS_SENDED_YN"]) == "")
                    tbtestresult.Rows[i]["CHK"] = 1;
                else
                    tbtestresult.Rows[i]["CHK"] = 0;
            }
        }

        /// <summary>
        /// Saves only the template, sending just the send_sms_T03 part to the endpoint
        /// lbl_send_Click uses. The message text goes through the same getValidMessage and escaping
        /// steps.
        /// </summary>
        private void lbl_message_save_Click(object sender, EventArgs e)
        {
            string branch_title = string.Empty;
            string jsonData = string.Empty;
            string DIV_GB = "2";

            //문구저장
            System.Text.StringBuilder jsonBuilderS = new System.Text.StringBuilder();
            jsonBuilderS.Append("\r\n{\"2\":[{\r\n    \"M_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n    \"B_SMS_TEXT\":\"" + Uri.EscapeUriString(getValidMessage(txt_message.Text)) + "\"\r\n}]}\r\n");
            jsonData = "{\"send_sms_T03\":[" + jsonBuilderS.ToString() + "]}";
            dataConn objConn = new dataConn();
            DataTable result = objConn.requestData("/job_app/galteno/send_sms_T01.aspx", jsonData);

            if (Operator.ToSafeString(result.Rows[0]["RESULT"]) == "OK")
            {
                MessageBox.Show("저장 완료");
            }
            else
                MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(result.Rows[0]["DESCRIPTION"]) + "]");
        }
    }
}
