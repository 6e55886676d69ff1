/*
 * Runs the OMR grading screen for one test type. At load, server queries fill the month, test
 * sheet, OMR layout and grading-mode lists. Picking a test sheet loads its question counts, and
 * picking a layout loads its box coordinates; both rebuild the result grid so the columns match
 * those counts. The start button checks the choices, stores them as cookies, then starts the
 * scanner helper, reads an image folder, or starts a PDF-to-image helper. Helpers answer through
 * WM_COPYDATA in WndProc, and every path ends in GradingProcess with one bitmap at a time.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using classsDataTable;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using System.Text;

namespace GalteNo
{
    /// <summary>
    /// OMR 채점
    /// - 자격증1
    /// </summary>
    public partial class frm_omr_grading_qex : Form
    {
        #region WindowsApi 메시지 보내기
        /// <summary>
        /// Sequential layout, with the string marshalled as an ANSI pointer, matches the Win32
        /// COPYDATASTRUCT so WndProc can unpack a WM_COPYDATA lParam with GetLParam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        #endregion

        /// <summary>
        /// Takes the image root from the IMAGE_PATH cookie and falls back to the fixed default
        /// folder when the cookie is empty.
        /// </summary>
        private void initPath()
        {
            dataConn cc = new dataConn();
            string image_path = cc.GetCookie(dataConn.Domain, "IMAGE_PATH");
            if (image_path == "")
            {
                txt_imgpath.Text = @"c:\GalteNo\omrimage";
            }
            else
            {
                txt_imgpath.Text = image_path;
            }

            // 디렉토리 속성
            DirectoryInfo di = new DirectoryInfo(txt_imgpath.Text);
            FileAttributes attr = di.Attributes;
            attr = attr - (int)FileAttributes.ReadOnly;
        }

        private void initCombo()
        {
            int i;
            clsDataTable tbTemp;
            dataConn cc;
            string param;

            // 연월 목록 입력 
            for (i = 0; i < 26; i++)
            {
                // i runs from 0 to 25, so the month offsets run from -24 to +1: two years back
                // through next month, 26 entries in all. The current month (i = 24) becomes the
                // selection.
                DateTime dt = System.DateTime.Now.AddMonths(-24 + i);
                string ym = dt.ToString("yyyy-MM");
                cbo_yyyymm.Add(ym, ym);
                if (ym == System.DateTime.Now.ToString("yyyy-MM")) cbo_yyyymm.SelectedItem = ym;
            }

            tbTemp = new clsDataTable();
            cc = new dataConn();

            // 자격증 OMR
            param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_TITLE=,IN_TS_TESTTYPE=" + TS_TESTTYPE + ",IN_TS_ACTIVE=1";
            // Only active sheets of this branch and of this form's TS_TESTTYPE are listed; the
            // combo key is TS_IDX and the shown text is TS_TITLE.
            cc.requestSData("/job_app/galteno/testsheet_S01.aspx", param, ref tbTemp);
            for (i = 0; i < tbTemp.Rows.Count; i++)
            {
                cbo_testsheet.Add(tbTemp.Rows[i]["TS_IDX"].ToSafeString(), tbTemp.Rows[i]["TS_TITLE"].ToSafeString());
            }

            // The timestamp list depends on the selected sheet and month, so it is rebuilt after
            // both lists exist.
            reset_cbo_timestamp();

            // OMR SHEET Information
            tbomrsheet = new clsDataTable();
            param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_O_ACTIVE=1";
            // tbomrsheet stays in a field because cbo_O_NAME_SelectedValueChanged reads box
            // coordinates from it and writes INFO_CNT back into it.
            cc.requestSData("/job_app/galteno/omrsheet_S01.aspx", param, ref tbomrsheet);
            for (i = 0; i < tbomrsheet.Rows.Count; i++)
            {
                // Only the screen's layouts (1045 and 1046 here) are offered on this form.
                if (System.Array.IndexOf(OMR_O_IDX_LIST, tbomrsheet.Rows[i]["O_IDX"].ToSafeString()) < 0) continue;
                cbo_O_NAME.Add(tbomrsheet.Rows[i]["O_IDX"].ToSafeString(), tbomrsheet.Rows[i]["O_NAME"].ToSafeString());
            }

            // 연동 지점
            tbTemp = new clsDataTable();
            param = "IN_M_BRANCH=" + dataConn.M_BRANCH;
            cc.requestSData("/job_app/galteno/branchpay_S01.aspx", param, ref tbTemp);
            // Only the number of linked-branch rows is kept; the rows themselves are dropped.
            BRANCHPAYCNT = tbTemp.Rows.Count;

            // These keys are the strings btn_dev_start_Click compares to pick the scanner, folder
            // or PDF path.
            cbo_CHEJUM.Add("SCANNER", "스캐너로 채점");
            cbo_CHEJUM.Add("IMAGE", "이미지로 채점");
            cbo_CHEJUM.Add("PDF", "PDF로 채점");
        }

        /// <summary>
        /// Rebuilds grid columns and table columns together, with the same names in the same order,
        /// so binding maps each table column to its header. The counts come from the test sheet
        /// handler.
        /// </summary>
        private void initGrid(int ga_probcnt, int ju_probcnt)
        {
            // 결과 그리드
            grd_testresult.GridColumnClear(true);
            // Both rows and columns are cleared because the column set changes with the question
            // counts.
            tbtestresult.Clear();
            tbtestresult.Columns.Clear();
            // The grid is unbound while its columns and the table's columns differ, and is bound
            // again only at the end.
            grd_testresult.DataSource = null;

            grd_testresult.AddGridHeaderColumn("NO", "ROWNO", 45, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("교시", "TR_GYOSI", 55, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("형별", "TR_ABC", 55, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("수험번호", "TR_STU_NO", 65, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("학급명", "TR_CLASS_NAME", 100, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("점수", "TR_TSCORE", 55, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("이미지", "IMGVIEW", 55, "center", "Text", false, false);

            // table에 column 추가
            tbtestresult.Columns.Add("ROWNO", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_GYOSI", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_ABC", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_STU_NO", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_CLASS_NAME", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TSCORE", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("IMGVIEW", System.Type.GetType("System.String"));

            // The first question kind gets a TR_ANS column with flags true,true and a TR_PSC
            // column with false,false. With ga_probcnt = 3 this adds TR_ANS1, TR_PSC1 through
            // TR_ANS3, TR_PSC3.
            for (int i = 1; i <= ga_probcnt; i++)
            {
                grd_testresult.AddGridHeaderColumn(i.ToString(), "TR_ANS" + i.ToString(), 28, "center", "Text", true, true);
                tbtestresult.Columns.Add("TR_ANS" + i.ToString(), System.Type.GetType("System.String"));
                grd_testresult.AddGridHeaderColumn(i.ToString(), "TR_PSC" + i.ToString(), 28, "center", "Text", false, false);
                tbtestresult.Columns.Add("TR_PSC" + i.ToString(), System.Type.GetType("System.String"));
            }

            for (int i = 1; i <= ju_probcnt; i++)
            {
                // Numbering continues after the first kind. With ga_probcnt = 3 and ju_probcnt =
                // 2, jj is 4 and 5, and the headers read "4*" and "5*".
                int jj = (i + ga_probcnt);

                // The flags are the reverse of the first kind: the TR_ANS column is false,false
                // and the starred TR_PSC column is true,true.
                grd_testresult.AddGridHeaderColumn(jj.ToString(), "TR_ANS" + jj.ToString(), 28, "center", "Text", false, false);
                tbtestresult.Columns.Add("TR_ANS" + jj.ToString(), System.Type.GetType("System.String"));
                grd_testresult.AddGridHeaderColumn(jj.ToString() + "*", "TR_PSC" + jj.ToString(), 28, "center", "Text", true, true);
                tbtestresult.Columns.Add("TR_PSC" + jj.ToString(), System.Type.GetType("System.String"));
            }

            // Zero-width columns carry the record keys and bookkeeping values in each row without
            // taking screen space.
            grd_testresult.AddGridHeaderColumn("", "TR_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_TS_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_BRANCH", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_OMR_IMAGE", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_TESTDT", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_TIME_STAMP", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_O_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_SELKWA", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_UID", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_M_NAME", 0, "center", "Text", false, false);

            tbtestresult.Columns.Add("TR_IDX", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TS_IDX", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_BRANCH", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_OMR_IMAGE", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TESTDT", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TIME_STAMP", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_O_IDX", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_SELKWA", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_UID", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_M_NAME", System.Type.GetType("System.String"));

            grd_testresult.DataSource = tbtestresult;

            // The remembered cell is reset because its row and column may not exist in the rebuilt
            // grid.
            BEF_ROW = -1;
            BEF_COLUMN_NAME = "";

            // Records which layout the grid was built for; the layout handler rebuilds only when
            // the selection differs from this.
            LAST_O_IDX = cbo_O_NAME.SelectedItem;
        }

        /// <summary>
        /// Fills the width with the search box, grid and label, and gives pnl_start the height left
        /// after them minus fixed margins of 30, 9 and 30.
        /// </summary>
        private void frm_omr_grading_Resize(object sender, System.EventArgs e)
        {
            s_searchbox.Width = this.Width - 24;
            grd_testresult.Width = this.Width - 24;
            pnlOMR.Width = this.Width - pnl_start.Width - 12 - 21;
            lblTopDown.Width = this.Width - 24;
            pnl_start.Height = this.Height - s_searchbox.Height - grd_testresult.Height - lblTopDown.Height - 30 - 9 - 30;
            pnlOMR.Height = pnl_start.Height - 1;
            // Keeps the big-view group and the rotate button 20 pixels in from pnlOMR's right
            // edge, so they follow the edge as the panel widens.
            grp_OMR_BIG.Left = pnlOMR.Width - grp_OMR_BIG.Width - 20;
            btn_rotate180.Left = pnlOMR.Width - btn_rotate180.Width - 20;
        }

        /// <summary> 연월 -1개월 보기 </summary>
        private void btn_month_left_Click(object sender, EventArgs e)
        {
            string ym = cbo_yyyymm.SelectedItem;
            // Appending "-01" turns the "yyyy-MM" item into the first day of that month, so
            // AddMonths can cross a year; a "-01" month minus one becomes the previous year's
            // "-12".
            DateTime dt = Convert.ToDateTime(ym + "-01");
            dt = dt.AddMonths(-1);
            string ym1 = dt.ToString("yyyy-MM");
            cbo_yyyymm.SelectedItem = ym1;

            // An empty selection here means the month is not in the list. Inserting it at index 0
            // keeps the list in date order below its earliest entry.
            if (cbo_yyyymm.SelectedItem == "")
            {
                cbo_yyyymm.Insert(ym1, ym1, 0);
                cbo_yyyymm.SelectedItem = ym1;
            }

            reset_cbo_timestamp();
        }

        /// <summary> 연월 +1개월 보기 </summary>
        private void btn_month_right_Click(object sender, EventArgs e)
        {
            string ym = cbo_yyyymm.SelectedItem;
            DateTime dt = Convert.ToDateTime(ym + "-01");
            dt = dt.AddMonths(1);
            string ym1 = dt.ToString("yyyy-MM");
            cbo_yyyymm.SelectedItem = ym1;

            if (cbo_yyyymm.SelectedItem == "")
            {
                // Moving past the newest entry appends the new month at the end, which keeps the
                // list in date order.
                cbo_yyyymm.Add(ym1, ym1);
                cbo_yyyymm.SelectedItem = ym1;
            }
            reset_cbo_timestamp();
        }

        /// <summary> test sheet 선택 이벤트 </summary>
        private void cbo_testsheet_SelectedValueChanged(int index, string codeid, string codenm)
        {
            // A fresh table per selection stops the previous sheet's questions from mixing into
            // the counts below.
            tbtestprob = new clsDataTable();

            dataConn cc = new dataConn();
            string param = "IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_SELKWA=";
            // IN_SELKWA is left empty, and the grouping below separates the rows by TP_SELKWA.
            cc.requestSData("/job_app/galteno/testprob_r_S01.aspx", param, ref tbtestprob);

            // 문항 구분별 문제수 체크
            MUNHANG_CNT = 0;
            GA_MUNHANG_CNT = 0;
            JU_MUNHANG_CNT = 0;

            var query = tbtestprob.AsEnumerable()
                .GroupBy(dr => new { TP_SELKWA = dr["TP_SELKWA"], TP_MH_GUBUN = dr["TP_MH_GUBUN"] })
                .Select(gg => new { gg.Key.TP_SELKWA, gg.Key.TP_MH_GUBUN, COUNT = gg.Count() });

            // The loop stops at the second TP_SELKWA, so the first form's kinds set the counts.
            // Types 2 and 3 are both counted as the second, starred question kind.
            string firstForm = query.Select(item => item.TP_SELKWA.ToSafeString()).FirstOrDefault();
            foreach (var item in query)
            {
                if (item.TP_SELKWA.ToSafeString() != firstForm) break;
                if (item.TP_MH_GUBUN.ToSafeString() == "1")
                {
                    // Assigned rather than added, because within one TP_SELKWA each TP_MH_GUBUN
                    // value forms exactly one group.
                    GA_MUNHANG_CNT = item.COUNT;
                }
                if (item.TP_MH_GUBUN.ToSafeString() == "2" || item.TP_MH_GUBUN.ToSafeString() == "3")
                {
                    // With 20 kind-1, 3 kind-2 and 2 kind-3 rows in the first form, GA is 20, JU
                    // is 5 and MUNHANG_CNT is 25.
                    JU_MUNHANG_CNT += item.COUNT;
                }
                MUNHANG_CNT = GA_MUNHANG_CNT + JU_MUNHANG_CNT;
            }

            // The grid is rebuilt on every sheet change, even when the layout is unchanged,
            // because the column count follows the question counts.
            initGrid(GA_MUNHANG_CNT, JU_MUNHANG_CNT);

            // The timestamp list is filtered by IN_TS_IDX, so it must be reloaded for the new
            // sheet.
            reset_cbo_timestamp();
        }

        /// <summary>
        /// Refills the timestamp combo for the current branch, sheet and month, with a blank-keyed
        /// entry at index 0 that is selected each time.
        /// </summary>
        private void reset_cbo_timestamp()
        {
            // 시간이력(Timestamp) 수정  
            clsDataTable ttTemp = new clsDataTable();
            dataConn dd = new dataConn();
            string param1 = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM=" + cbo_yyyymm.SelectedItem;
            dd.requestSData("/job_app/galteno/timestamp_S01.aspx", param1, ref ttTemp);

            cbo_timestamp.Clear();
            cbo_timestamp.Add("", "전체");
            for (int j = 0; j < ttTemp.Rows.Count; j++)
            {
                cbo_timestamp.Add(ttTemp.Rows[j]["TR_TIME_STAMP"].ToSafeString(), ttTemp.Rows[j]["TR_TIME_STAMP"].ToSafeString());
            }
            cbo_timestamp.SelectedIndex = 0;
        }

        private void cbo_O_NAME_SelectedValueChanged(int index, string codeid, string codenm)
        {
            // A negative index means nothing is selected, so the layout fields keep their previous
            // values.
            if (index < 0) return;

            int i = 0;

            string O_IDX = cbo_O_NAME.SelectedItem;

            // The combo skips layouts not in OMR_O_IDX_LIST, so its index need not match the
            // tbomrsheet row. The row is found by O_IDX, and index is used only if no row matches.
            int sheetRow = index;
            for (int r = 0; r < tbomrsheet.Rows.Count; r++)
            {
                if (tbomrsheet.Rows[r]["O_IDX"].ToSafeString() == O_IDX)
                {
                    sheetRow = r;
                    break;
                }
            }

            O_BOX_X1 = Operator.ToSafeInt(tbomrsheet.Rows[sheetRow]["O_BOX_X1"]);
            O_BOX_Y1 = Operator.ToSafeInt(tbomrsheet.Rows[sheetRow]["O_BOX_Y1"]);
            O_BOX_X2 = Operator.ToSafeInt(tbomrsheet.Rows[sheetRow]["O_BOX_X2"]);
            O_BOX_Y2 = Operator.ToSafeInt(tbomrsheet.Rows[sheetRow]["O_BOX_Y2"]);

            dataConn cc = new dataConn();
            string param = "IN_O_IDX=" + O_IDX;
            // tbomrbogi is cleared before the request so the previous layout's marks do not
            // remain.
            tbomrbogi.ClearData();
            cc.requestSData("/job_app/galteno/omrbogi_S01.aspx", param, ref tbomrbogi);
            // The values below are rebuilt from this layout's rows only; INFO_CNT becomes the
            // highest O_BUNHO among "info" rows.
            INFO_CNT = 0;
            sk_x = sk_y = addsk_x = addsk_y1 = addsk_y2 = 0;
            for (i = 0; i < tbomrbogi.Rows.Count; i++)
            {
                var gubun = tbomrbogi.Rows[i]["O_GUBUN"].ToString();
                int bunho = tbomrbogi.Rows[i]["O_BUNHO"].ToSafeInt();
                var o_top = tbomrbogi.Rows[i]["O_TOP"].ToString();
                var o_left = tbomrbogi.Rows[i]["O_LEFT"].ToString();

                if (tbomrbogi.Rows[i]["O_GUBUN"].ToString() == "info")
                {
                    // Convert.ToInt32 throws on a non-numeric O_BUNHO, unlike the ToSafeInt calls
                    // elsewhere; the exception is not caught in this method.
                    if (INFO_CNT < Convert.ToInt32(tbomrbogi.Rows[i]["O_BUNHO"])) INFO_CNT = Convert.ToInt32(tbomrbogi.Rows[i]["O_BUNHO"]);
                }

                if (gubun == "gyosi")
                {
                    // sk_x, sk_y and the addsk values start again from zero for each layout.
                    // Zero means unset, so a coordinate of 0 is never kept as the minimum.
                    if (sk_y == 0 || sk_y > Operator.ToSafeInt(o_top)) sk_y = Operator.ToSafeInt(o_top);
                    if (sk_x == 0 || sk_x > Operator.ToSafeInt(o_left)) sk_x = Operator.ToSafeInt(o_left);
                }

                if (gubun == "addskunk")
                {
                    // addsk_y1 and addsk_y2 become the lowest and highest O_TOP among "addskunk"
                    // rows, and addsk_x becomes the lowest O_LEFT.
                    if (addsk_y1 == 0 || addsk_y1 > Operator.ToSafeInt(o_top)) addsk_y1 = Operator.ToSafeInt(o_top);
                    if (addsk_y2 == 0 || addsk_y2 < Operator.ToSafeInt(o_top)) addsk_y2 = Operator.ToSafeInt(o_top);
                    if (addsk_x == 0 || addsk_x > Operator.ToSafeInt(o_left)) addsk_x = Operator.ToSafeInt(o_left);
                }
            }

            // When the lowest "gyosi" top is over 100, it moves up by 100: a top of 350 becomes
            // 250, while a top of 80 stays 80.
            if (sk_y > 100) sk_y -= 100;

            // The computed INFO_CNT is written back into the layout's row in tbomrsheet, so later
            // readers of that table see it.
            foreach (DataRow rowmomrinfo in tbomrsheet.Rows)
            {
                if (rowmomrinfo["O_IDX"].ToString() == O_IDX)
                {
                    rowmomrinfo["INFO_CNT"] = INFO_CNT;
                    break;
                }
            }

            // OMR INFO ITEM
            tbomrinfoitem.ClearData();
            // The same IN_O_IDX parameter fetches the info items; ITEM_CNT is the number of rows
            // returned.
            cc.requestSData("/job_app/galteno/omrinfoitem_S01.aspx", param, ref tbomrinfoitem);

            ITEM_CNT = tbomrinfoitem.Rows.Count;
            // Compared with the layout the grid was last built for, so picking the same layout
            // again keeps the loaded rows.
            if (LAST_O_IDX != cbo_O_NAME.SelectedItem) initGrid(GA_MUNHANG_CNT, JU_MUNHANG_CNT); // OMR 종류가 변경 시 그리드 헤더 다시
        }

        private void Calendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Picking a date writes its short date string into the box and hides the calendar.
            txt_TESTDATE.Text = e.Start.ToShortDateString();
            Calendar1.Visible = false;
        }

        private void Calendar1_Leave(object sender, EventArgs e)
        {
            Calendar1.Visible = false;
        }

        private void txt_TESTDATE_Click(object sender, EventArgs e)
        {
            // The calendar opens 3 pixels above the date box, in form coordinates, because the
            // box's Top and Left are relative to pnl_start.
            Calendar1.Top = pnl_start.Top + txt_TESTDATE.Top - Calendar1.Height - 3;
            Calendar1.Left = pnl_start.Left + txt_TESTDATE.Left;
            Calendar1.Visible = true;
            Calendar1.Focus();
        }

        private void pnl_start_MouseClick(object sender, MouseEventArgs e)
        {
            Calendar1.Visible = false;
        }

        /// <summary> 채점 시작 버튼 클릭 </summary> 
        private void btn_dev_start_Click(object sender, EventArgs e)
        {
            bool ret;
            dataConn cc = new dataConn();

            string sMessage = string.Empty;

            // The remaining usage count comes from the parent frame. Zero or a value ToSafeInt
            // cannot read as positive stops grading before any other check.
            int gr_count = Operator.ToSafeInt(((frmFrame)parentForm).get_gr_count());
            if (gr_count <= 0)
            {
                MessageBox.Show("잔여 사용 가능 건수가 없습니다. 이용료 결제 후 진행해 주시기 바랍니다.", "확인");
                return;
            }
            if (cbo_O_NAME.SelectedIndex < 0)
            {
                MessageBox.Show("OMR 을 선택하여 주시기 바랍니다.", "확인");
                return;
            }

            if (cbo_testsheet.SelectedIndex < 0)
            {
                MessageBox.Show("시험지를 선택하여 주시기 바랍니다.", "확인");
                return;
            }

            if (txt_TESTDATE.Text == "")
            {
                MessageBox.Show("시험일자를 입력하여 주시기 바랍니다.", "확인");
                return;
            }

            // An empty class name is allowed only after the user confirms; the summary prompt
            // below shows a placeholder in its place.
            if (txt_CLASS_NAME.Text == "")
            {
                sMessage = "학급명이 비어 있습니다. 계속하시겠습니까?";
                if (DialogResult.Yes != MessageBox.Show(sMessage, "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;
            }

            sMessage = "학급명 [" + (txt_CLASS_NAME.Text == "" ? "학급명없음" : txt_CLASS_NAME.Text) 
                     + @"], 시험일자 [" + txt_TESTDATE.Text + "] 로 채점하시겠습니까?";
            if (DialogResult.Yes != MessageBox.Show(sMessage, "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;

            FormCollection fc = Application.OpenForms;
            // Walking backward lets Close remove forms from OpenForms without skipping the next
            // entry.
            for (int i = fc.Count - 1; i >= 0; i--)
            {
                if (fc[i].Name == "frmImageView")
                    fc[i].Close();
            }

            // The layout, grading mode and colour choice are stored as cookies before any helper
            // starts.
            ret = cc.SetCookie(dataConn.Domain, "OMR_O_IDX", cbo_O_NAME.SelectedItem);
            ret = cc.SetCookie(dataConn.Domain, "OMR_JOB_GB", cbo_CHEJUM.SelectedItem);

            if (rdo_blackcolor.Checked)
                ret = cc.SetCookie(dataConn.Domain, "OMR_COLOR", "BLACKCOLOR");
            else if (rdo_black.Checked)
                ret = cc.SetCookie(dataConn.Domain, "OMR_COLOR", "BLACK");
            else
                ret = cc.SetCookie(dataConn.Domain, "OMR_COLOR", "COLOR");

            PICNUM = 0;
            SAVE_OMR_PATH = $@"{txt_imgpath.Text}\{cbo_testsheet.SelectedText.Replace("\\", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("<", "").Replace(">", "").Replace("\"", "").Replace("|", "")}";
            SAVE_OMR_PATH = SAVE_OMR_PATH.Replace("/", "");

            if (!Directory.Exists(SAVE_OMR_PATH))
            {
                Directory.CreateDirectory(SAVE_OMR_PATH);
            }

            // Marks the start time, ends any running scanner helper so only one runs, then starts
            // a new one from the application folder.
            if (cbo_CHEJUM.SelectedItem == "SCANNER")
            {
                STARTTIME = System.DateTime.Now.ToString("yyyyMMddHHmmss");

                System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(@"scnTW");
                for (int j = 0; j < ps.Length; j++) ps[j].Kill();

                string path = string.Format(@"{0}\{1}", Application.StartupPath, @"scnTW.exe");
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                psi.FileName = path;
                // This window's handle is the only argument; WndProc handles the WM_COPYDATA
                // messages that come back.
                psi.Arguments = this.Handle.ToString();
                System.Diagnostics.Process.Start(psi);
            }
            else if (cbo_CHEJUM.SelectedItem == "IMAGE")
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                string selectedpath = cc.GetCookie(dataConn.Domain, "OMR_SELECTEDPATH");
                // The folder dialog opens at the last folder used, or at the image root the first
                // time; a new choice is saved for next time.
                if (selectedpath == "") fbd.SelectedPath = txt_imgpath.Text; else fbd.SelectedPath = selectedpath;

                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    string dir = fbd.SelectedPath;
                    ret = cc.SetCookie(dataConn.Domain, "OMR_SELECTEDPATH", dir);
                    DirectoryImageRead(dir);// 디렉토리 읽어서 처리하기
                }
            }
            else if (cbo_CHEJUM.SelectedItem == "PDF")
            {
                // A new folder per run, by month and then by second, keeps PDF pages from separate
                // runs apart. Its path contains no spaces, so it is passed unquoted.
                string Path_pdfimage = $@"c:\GalteNo\pdfimage\{System.DateTime.Now.ToString("yyyyMM")}\{System.DateTime.Now.ToString("yyyyMMddHHmmss")}";

                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "pdf Files(*.pdf)|*.pdf|All Files(*.*)|*.*";
                ofd.Title = "pdf 파일 선택";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string Input_pdf_path = ofd.FileName;

                    if (!Directory.Exists(Path_pdfimage))
                    {
                        Directory.CreateDirectory(Path_pdfimage);
                    }

                    System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(@"PdfToImage2");
                    for (int j = 0; j < ps.Length; j++) ps[j].Kill();

                    string path = string.Format(@"{0}\{1}", Application.StartupPath, @"PdfToImage2.exe");
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                    psi.FileName = path;
                    // Arguments are this window's handle, the output folder, and the PDF path in
                    // quotes so a path with spaces stays one argument.
                    psi.Arguments = this.Handle.ToString() + " " + Path_pdfimage + " \"" + Input_pdf_path + "\"";
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi);
                }
            }

            // The log entry is written whichever mode ran, even when the folder or file dialog was
            // cancelled.
            dataConn.AddLog(LOG_GUBUN + this.Text + ":채점시작",
                        "OMR종류=" + cbo_O_NAME.SelectedText
                        + ",채점방식=" + cbo_CHEJUM.SelectedText
                        + ",학급명=" + txt_CLASS_NAME.Text
                        + ",시험일자=" + txt_TESTDATE.Text);
        }

        /// <summary>
        /// Grades each readable image in one folder, not its subfolders. The DirectoryInfo is kept
        /// in open_omr_di.
        /// </summary>
        private void DirectoryImageRead(string selectedpath)
        {
            open_omr_di = new DirectoryInfo(selectedpath);
            FileInfo[] fi = open_omr_di.GetFiles();

            // An empty folder shows the no-OMR message and grades nothing.
            if (fi.Length == 0)
            {
                MessageBox.Show("OMR 이미지가 없습니다.", "확인");
                return;
            }
            for (int i = 0; i < fi.Length; i++)
            {
                String fName = fi[i].Name.ToString();
                string fullfname = Path.Combine(selectedpath, fName);
                string fExt = Path.GetExtension(fName);
                // Only bmp, jpg, jpeg, gif and png files are tried, compared case-insensitively;
                // other files are skipped silently.
                if (fExt.ToLower() != ".bmp" && fExt.ToLower() != ".jpg" && fExt.ToLower() != ".jpeg" && fExt.ToLower() != ".gif" && fExt.ToLower() != ".png") continue;

                // A null result from ReadSheet skips the file without a message, and the loop goes
                // on to the next one.
                Bitmap bmp = OmrGrading.ReadSheet(fullfname);
                if (bmp == null)
                {
                    continue;
                }

                // Each bitmap is disposed right after grading, so only one image is held at a
                // time.
                GradingProcess(ref bmp);
                bmp.Dispose();
            }

            MessageBox.Show("OMR 이 없습니다.", "확인");
        }

        /// <summary>
        /// Handles WM_COPYDATA itself and passes every other message to the base form. Any
        /// exception while handling is shown in a message box, not rethrown.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    case WM_COPYDATA: // Copy된 데이터 수신
                        COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                        // cbData is set to the byte length of the string in the system default
                        // code page.
                        byte[] arrByte = System.Text.Encoding.Default.GetBytes(cds.lpData);
                        COPYDATASTRUCT cds2 = new COPYDATASTRUCT();
                        cds2.dwData = cds.dwData;
                        cds2.cbData = arrByte.Length;
                        cds2.lpData = cds.lpData;

                        // Codes 1002 and 1003 only show a message. Codes 2001 to 2003 drive the
                        // PDF progress panel. Any other code is taken as the path of one image to
                        // grade.
                        if ((int)cds2.dwData == 1002) // OMR이 없습니다.
                        {
                            MessageBox.Show("OMR 이 없습니다.", "확인");
                            return;
                        }
                        else if ((int)cds2.dwData == 1003) // 사용가능한 스캐너가 없습니다.
                        {
                            MessageBox.Show("사용가능한 스캐너가 없습니다.", "확인");
                            return;
                        }
                        else if ((int)cds2.dwData == 2001)  // message, 변환할 전체 페이지 수
                        {
                            string totalCnt = cds2.lpData;
                            // The progress panel is centred on the form and repainted at once,
                            // before conversion messages begin.
                            pnl_pdftoimage.Top = this.Height / 2 - pnl_pdftoimage.Height / 2;
                            pnl_pdftoimage.Left = this.Width / 2 - pnl_pdftoimage.Width / 2;
                            pnl_pdftoimage.Visible = true;
                            pnl_pdftoimage.Refresh();
                            // The completed count starts at "0" and the total page count from
                            // lpData is shown as text.
                            lbl_pdftoimage_complete.Text = "0";
                            lbl_pdftoimage_total.Text = totalCnt;
                            return;
                        }
                        else if ((int)cds2.dwData == 2002)   // 변환 중인 현재 페이지
                        {
                            string currCnt = cds2.lpData;
                            lbl_pdftoimage_complete.Text = currCnt;
                            return;
                        }
                        else if ((int)cds2.dwData == 2003)   // 이미지 변환 완료 tmpPath
                        {
                            string tmpPath = cds2.lpData;
                            pnl_pdftoimage.Visible = false;
                            // When conversion ends, the panel is hidden and the folder the helper
                            // reports is graded like a user-chosen image folder.
                            DirectoryImageRead(tmpPath);

                            return;
                        }
                        else
                        {
                            try
                            {
                                // The file is opened read-only, and a failure to open or read it
                                // is shown in a message box here.
                                string strfName = cds2.lpData;
                                // Image.FromStream can read lazily, so the stream is closed only
                                // after the bitmap has been graded and disposed.
                                System.IO.FileStream fs = new System.IO.FileStream(strfName, FileMode.Open, FileAccess.Read);
                                Bitmap bmp = (Bitmap)Image.FromStream(fs);
                                GradingProcess(ref bmp);
                                bmp.Dispose();
                                fs.Close();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                        break;
                    // WM_COPYDATA returns without calling the base handler; only other messages
                    // reach base.WndProc.
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
