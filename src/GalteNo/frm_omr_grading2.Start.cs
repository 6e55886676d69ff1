/*
 * Sets up and runs the OMR grading form. It fills the month, test sheet, OMR layout and
 * grading-mode combos from server queries, and rebuilds the result grid and its backing table when
 * the test sheet or layout changes. Grading starts from a scanner helper, a folder of images or a
 * PDF converter helper. Picking a test sheet counts its question kinds into GA_MUNHANG_CNT and
 * JU_MUNHANG_CNT, which initGrid turns into answer and score columns. Picking a layout loads its
 * mark positions into shared fields such as sk_x, sk_y and the addsk values. Images read from a
 * folder, or named in WM_COPYDATA messages sent to this window, are decoded to a Bitmap, passed to
 * GradingProcess and then disposed.
 */
using System;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using GalteNo;
using System.Diagnostics;
using System.IO;

namespace GalteNo
{
    public partial class frm_omr_grading2 : Form
    {
        /// <summary>
        /// Sets txt_imgpath from the IMAGE_PATH cookie, or from a fixed folder under c:\GalteNo
        /// when the cookie reads as an empty string. btn_dev_start_Click later builds SAVE_OMR_PATH
        /// and the folder dialog's start folder from this text.
        /// </summary>
        void initPath()
        {
            dataConn cn = new dataConn();
            string imgpath = cn.GetCookie(dataConn.Domain, "IMAGE_PATH");
            if (imgpath == "")
            {
                this.txt_imgpath.Text = "c:\\GalteNo\\omrimage";
            }
            else
                this.txt_imgpath.Text = imgpath;

            DirectoryInfo di = new DirectoryInfo(txt_imgpath.Text);
            FileAttributes attributes = di.Attributes;
        }

        /// <summary>
        /// Fills the combos in a set order. reset_cbo_timestamp is called after the test sheet list
        /// is filled, so it queries with whatever test sheet the combo reports at that moment.
        /// </summary>
        void initCombo()
        {
            for (int i = 0; i < 26; i++)
            {
                // The offset is i - 24, so i from 0 to 25 gives 26 months: from 24 months back up
                // to one month ahead. Entries are added oldest first.
                DateTime dt = DateTime.Now.AddMonths((24 - 48) + i);
                string yyyymm = dt.ToString("yyyy-MM");
                cbo_yyyymm.Add(yyyymm, yyyymm);

                // The current month is reached at i = 24, where the offset is 0, and becomes the
                // selected entry.
                if (yyyymm == System.DateTime.Now.ToString("yyyy-MM"))
                    cbo_yyyymm.SelectedItem = yyyymm;
            }

            classsDataTable.clsDataTable dt_testsheet = new classsDataTable.clsDataTable();
            dataConn conn = new dataConn();
            // The parameters are comma-separated NAME=value pairs. This one asks for the branch's
            // active test sheets of type bsc and leaves IN_TS_TITLE empty.
            string SearchParam = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_TITLE=,IN_TS_TESTTYPE=bsc,IN_TS_ACTIVE=1";
            conn.requestSData("/job_app/galteno/testsheet_S01.aspx", SearchParam, ref dt_testsheet);

            for (int i = 0; i < dt_testsheet.Rows.Count; i++)
            {
                // The key is TS_IDX and the shown text is TS_TITLE. Later queries send
                // SelectedItem as IN_TS_IDX, while the save folder name comes from the shown text.
                this.cbo_testsheet.Add(dt_testsheet.Rows[i]["TS_IDX"].ToSafeString(), dt_testsheet.Rows[i]["TS_TITLE"].ToSafeString());
            }

            reset_cbo_timestamp();

            // tbomrsheet is kept in a field because cbo_O_NAME_SelectedValueChanged reads its rows
            // by the combo index.
            tbomrsheet = new classsDataTable.clsDataTable();
            SearchParam = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_O_ACTIVE=1";
            conn.requestSData("/job_app/galteno/omrsheet_S01.aspx", SearchParam, ref tbomrsheet);

            // The loop walks backwards so RemoveAt does not shift rows that are still to be
            // checked. Removing the listed O_IDX values before the combo is filled keeps combo
            // index i pointing at tbomrsheet row i.
            for (int i = tbomrsheet.Rows.Count - 1; i >= 0; i--)
            {
                if (tbomrsheet.Rows[i]["O_IDX"].ToSafeString() == "10001" ||
                    tbomrsheet.Rows[i]["O_IDX"].ToSafeString() == "10002" ||
                    tbomrsheet.Rows[i]["O_IDX"].ToSafeString() == "10003" ||
                    tbomrsheet.Rows[i]["O_IDX"].ToSafeString() == "10004" ||
                    tbomrsheet.Rows[i]["O_IDX"].ToSafeString() == "10005" ||
                    tbomrsheet.Rows[i]["O_IDX"].ToSafeString() == "1045" ||
                    tbomrsheet.Rows[i]["O_IDX"].ToSafeString() == "1046")
                    tbomrsheet.Rows.RemoveAt(i);
            }

            for (int i = 0; i < tbomrsheet.Rows.Count; i++)
            {
                this.cbo_O_NAME.Add(tbomrsheet.Rows[i]["O_IDX"].ToSafeString(), tbomrsheet.Rows[i]["O_NAME"].ToSafeString());
            }

            classsDataTable.clsDataTable dt_branchpay = new classsDataTable.clsDataTable();
            SearchParam = "IN_M_BRANCH=" + dataConn.M_BRANCH;
            conn.requestSData("/job_app/galteno/branchpay_S01.aspx", SearchParam, ref dt_branchpay);
            // Only the number of rows returned is kept.
            this.BRANCHPAYCNT = dt_branchpay.Rows.Count;

            // The keys SCANNER, IMAGE and PDF are compared in btn_dev_start_Click and stored in
            // the OMR_JOB_GB cookie.
            this.cbo_CHEJUM.Add("SCANNER", "스캐너로 채점");
            this.cbo_CHEJUM.Add("IMAGE", "이미지로 채점");
            this.cbo_CHEJUM.Add("PDF", "PDF로 채점");
        }

        /// <summary>
        /// Drops all rows and columns of tbtestresult and rebuilds the grid and the table with the
        /// same column names, in the same order, before binding them. The layout is six leading
        /// columns, then one answer/score pair per question, then nine zero-width key columns. Any
        /// graded rows already in the table are lost.
        /// </summary>
        void initGrid(int ga_probcnt, int ju_probcnt)
        {
            grd_testresult.GridColumnClear(true);
            this.tbtestresult.Clear();
            this.tbtestresult.Columns.Clear();
            // The grid is unbound first, so it is not showing tbtestresult while that table's
            // columns are removed and added again.
            grd_testresult.DataSource = null;
            grd_testresult.AddGridHeaderColumn("NO", "ROWNO", 45, "center", "Text", false, true, "");
            grd_testresult.AddGridHeaderColumn("이름", "TR_M_NAME", 65, "center", "Text", true, true, "");
            grd_testresult.AddGridHeaderColumn("학번", "TR_STU_NO", 60, "center", "Text", true, true, "");
            grd_testresult.AddGridHeaderColumn("학급명", "TR_CLASS_NAME", 100, "center", "Text", true, true, "");
            grd_testresult.AddGridHeaderColumn("점수", "TR_TSCORE", 55, "center", "Text", false, true, "");
            grd_testresult.AddGridHeaderColumn("이미지", "IMGVIEW", 55, "center", "Text", false, false, "");

            this.tbtestresult.Columns.Add("ROWNO", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_M_NAME", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_STU_NO", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_CLASS_NAME", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_TSCORE", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("IMGVIEW", System.Type.GetType("System.String"));
            // Each objective question i gets TR_ANSi and TR_PSCi, both headed by the plain number.
            // For ga_probcnt 3 the table gets TR_ANS1, TR_PSC1, TR_ANS2, TR_PSC2, TR_ANS3 and
            // TR_PSC3.
            for (int i = 1; i <= ga_probcnt; i++)
            {
                grd_testresult.AddGridHeaderColumn(i.ToString(), "TR_ANS" + i.ToString(), 28, "center", "Text", true, true, "");
                grd_testresult.Columns["TR_ANS" + i.ToString()].Visible = false;
                this.tbtestresult.Columns.Add("TR_ANS" + i.ToString(), System.Type.GetType("System.String"));
                grd_testresult.AddGridHeaderColumn(i.ToString(), "TR_PSC" + i.ToString(), 28, "center", "Text", false, false, "");
                this.tbtestresult.Columns.Add("TR_PSC" + i.ToString(), System.Type.GetType("System.String"));
            }
            for (int j = 1; j <= ga_probcnt; j++)
                grd_testresult.Columns["TR_ANS" + j.ToString()].Visible = true;
            // Numbering continues after the objective questions. With ga_probcnt 20 and ju_probcnt
            // 5, this adds TR_ANS21 to TR_ANS25, and their score columns are headed "21*" to
            // "25*".
            for (int j = 1; j <= ju_probcnt; j++)
            {
                int cur_tr_ans_no = j + ga_probcnt;
                // For layout 10000 the answer column gets the flags true, true and the score
                // column false, false. Every other layout swaps the two sets of flags.
                if (cbo_O_NAME.SelectedItem == "10000")
                {
                    grd_testresult.AddGridHeaderColumn(cur_tr_ans_no.ToString(), "TR_ANS" + cur_tr_ans_no.ToString(), 28, "center", "Text", true, true, "");
                    this.tbtestresult.Columns.Add("TR_ANS" + cur_tr_ans_no.ToString(), System.Type.GetType("System.String"));
                    grd_testresult.AddGridHeaderColumn((cur_tr_ans_no).ToString() + "*", "TR_PSC" + cur_tr_ans_no.ToString(), 28, "center", "Text", false, false, "");
                    this.tbtestresult.Columns.Add("TR_PSC" + cur_tr_ans_no.ToString(), System.Type.GetType("System.String"));
                }
                else
                {
                    grd_testresult.AddGridHeaderColumn((cur_tr_ans_no).ToString(), "TR_ANS" + cur_tr_ans_no.ToString(), 28, "center", "Text", false, false, "");
                    this.tbtestresult.Columns.Add("TR_ANS" + cur_tr_ans_no.ToString(), System.Type.GetType("System.String"));
                    grd_testresult.AddGridHeaderColumn((cur_tr_ans_no).ToString() + "*", "TR_PSC" + cur_tr_ans_no.ToString(), 28, "center", "Text", true, true, "");
                    this.tbtestresult.Columns.Add("TR_PSC" + cur_tr_ans_no.ToString(), System.Type.GetType("System.String"));
                }
            }
            // The key columns come after the question columns, so their position depends on the
            // question counts, but their names stay fixed.
            grd_testresult.AddGridHeaderColumn("", "TR_IDX", 0, "center", "Text", false, false, "");
            grd_testresult.AddGridHeaderColumn("", "TR_TS_IDX", 0, "center", "Text", false, false, "");
            grd_testresult.AddGridHeaderColumn("", "TR_BRANCH", 0, "center", "Text", false, false, "");
            grd_testresult.AddGridHeaderColumn("", "TR_OMR_IMAGE", 0, "center", "Text", false, false, "");
            grd_testresult.AddGridHeaderColumn("", "TR_TESTDT", 0, "center", "Text", false, false, "");
            grd_testresult.AddGridHeaderColumn("", "TR_TIME_STAMP", 0, "center", "Text", false, false, "");
            grd_testresult.AddGridHeaderColumn("", "TR_O_IDX", 0, "center", "Text", false, false, "");
            grd_testresult.AddGridHeaderColumn("", "TR_SELKWA", 0, "center", "Text", false, false, "");
            grd_testresult.AddGridHeaderColumn("", "TR_UID", 0, "center", "Text", false, false, "");

            this.tbtestresult.Columns.Add("TR_IDX", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_TS_IDX", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_BRANCH", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_OMR_IMAGE", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_TESTDT", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_TIME_STAMP", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_O_IDX", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_SELKWA", System.Type.GetType("System.String"));
            this.tbtestresult.Columns.Add("TR_UID", System.Type.GetType("System.String"));
            // The grid is bound only after both the grid and the table hold every column.
            grd_testresult.DataSource = this.tbtestresult;
            // BEF_ROW -1 and an empty BEF_COLUMN_NAME mark that no earlier cell is recorded.
            // LAST_O_IDX records the layout this grid was built for, so the layout handler can
            // skip a rebuild when the layout has not changed.
            BEF_ROW = -1;
            BEF_COLUMN_NAME = "";
            LAST_O_IDX = cbo_O_NAME.SelectedItem;
        }

        /// <summary>
        /// Widths follow the form width. With a width of 1000, the search box, grid and label get
        /// 976, and pnlOMR gets 1000 minus pnl_start's width minus 33. The grid height stays fixed.
        /// pnl_start takes the height left after the search box, grid, label and 69 fixed pixels,
        /// and pnlOMR is one pixel shorter than pnl_start.
        /// </summary>
        private void frm_omr_grading_Resize(object sender, EventArgs e)
        {
            s_searchbox.Width = this.Width - 24;
            grd_testresult.Width = this.Width - 24;
            pnlOMR.Width = this.Width - pnl_start.Width - 12 - 21;
            lblTopDown.Width = this.Width - 24;

            pnl_start.Height = this.Height - s_searchbox.Height - grd_testresult.Height - lblTopDown.Height - 39 - 30;
            pnlOMR.Height = pnl_start.Height - 1;

            // Both controls sit 20 pixels in from pnlOMR's right edge, so they move with the
            // panel's width.
            grp_OMR_BIG.Left = pnlOMR.Width - grp_OMR_BIG.Width - 20;
            btn_rotate180.Left = pnlOMR.Width - btn_rotate180.Width - 20;
        }

        /// <summary>
        /// Appending "-01" to the selected "yyyy-MM" value parses to the first of that month, which
        /// is then moved back one month. If the combo lacks the new month, SelectedItem reads ""
        /// and the month is inserted at index 0, so the list stays oldest first. Since the list
        /// starts 24 months back, stepping left from its first entry adds a new entry.
        /// </summary>
        private void btn_month_left_Click(object sender, EventArgs e)
        {
            string yyyymm_string = cbo_yyyymm.SelectedItem;
            DateTime dt = Convert.ToDateTime(yyyymm_string + "-01");
            dt = dt.AddMonths((-1));
            string yyyymm = dt.ToString("yyyy-MM");
            cbo_yyyymm.SelectedItem = yyyymm;
            if (cbo_yyyymm.SelectedItem == "")
            {
                cbo_yyyymm.Insert(yyyymm, yyyymm, 0);
                cbo_yyyymm.SelectedItem = yyyymm;
            }
            reset_cbo_timestamp();
        }

        /// <summary>
        /// Works like the left button, except a missing month is appended at the end, because the
        /// list ends one month ahead of now.
        /// </summary>
        private void btn_month_right_Click(object sender, EventArgs e)
        {
            string yyyymm_string = cbo_yyyymm.SelectedItem;
            DateTime dt = Convert.ToDateTime(yyyymm_string + "-01");
            dt = dt.AddMonths((1));
            string yyyymm = dt.ToString("yyyy-MM");

            cbo_yyyymm.SelectedItem = yyyymm;
            if (cbo_yyyymm.SelectedItem == "")
            {
                cbo_yyyymm.Add(yyyymm, yyyymm);
                cbo_yyyymm.SelectedItem = yyyymm;
            }
            reset_cbo_timestamp();
        }

        /// <summary>
        /// Replaces tbtestprob with the chosen sheet's questions. TP_MH_GUBUN 1 counts toward
        /// GA_MUNHANG_CNT, and 2 or 3 counts toward JU_MUNHANG_CNT. MUNHANG_CNT counts every row,
        /// so gubun values 1, 1, 2, 3, 4 give 2, 2 and 5. The grid is always rebuilt here, and the
        /// timestamps are reloaded because they depend on the test sheet.
        /// </summary>
        void cbo_testsheet_SelectedValueChanged(int index, string codeid, string codenm)
        {
            tbtestprob = new classsDataTable.clsDataTable();
            dataConn conn = new dataConn();
            string SearchParams = "IN_TS_IDX=" + cbo_testsheet.SelectedItem;
            conn.requestSData("/job_app/galteno/testprob_S01.aspx", SearchParams, ref tbtestprob);
            MUNHANG_CNT = 0;
            GA_MUNHANG_CNT = 0;
            JU_MUNHANG_CNT = 0;
            for (int i = 0; i < tbtestprob.Rows.Count; i++)
            {
                if (tbtestprob.Rows[i]["TP_MH_GUBUN"].ToSafeString() == "1") GA_MUNHANG_CNT++;
                if (tbtestprob.Rows[i]["TP_MH_GUBUN"].ToSafeString() == "2" || tbtestprob.Rows[i]["TP_MH_GUBUN"].ToSafeString() == "3") JU_MUNHANG_CNT++;
                MUNHANG_CNT++;
            }
            initGrid(GA_MUNHANG_CNT, JU_MUNHANG_CNT);

            reset_cbo_timestamp();
        }

        /// <summary>
        /// Reloads the timestamp list for the branch, test sheet and month. The first entry has an
        /// empty key, so selecting index 0 picks the all-entries choice. It is called from
        /// initCombo, both month buttons and the test sheet handler.
        /// </summary>
        void reset_cbo_timestamp()
        {
            classsDataTable.clsDataTable dt = new classsDataTable.clsDataTable();
            dataConn conn = new dataConn();
            string SearchParams = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM=" + cbo_yyyymm.SelectedItem;
            conn.requestSData("/job_app/galteno/timestamp_S01.aspx", SearchParams, ref dt);
            cbo_timestamp.Clear();
            cbo_timestamp.Add("", "전체");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                cbo_timestamp.Add(dt.Rows[i]["TR_TIME_STAMP"].ToSafeString(), dt.Rows[i]["TR_TIME_STAMP"].ToSafeString());
            }
            cbo_timestamp.SelectedIndex = 0;
        }

        /// <summary>
        /// A negative index means nothing is selected. The box coordinates come from the tbomrsheet
        /// row at the same index as the combo, which relies on the order kept in initCombo.
        /// </summary>
        void cbo_O_NAME_SelectedValueChanged(int index, string codeid, string codenm)
        {
            if (index < 0) return;

            // Stays 0 unless the 10000 path finds munhang1 numbers. It decides at the end whether
            // max_mh overrides MUNHANG_CNT.
            int mh2_IncCount = 0;

            string omr_type_seq = cbo_O_NAME.SelectedItem;
            O_BOX_X1 = tbomrsheet.Rows[index]["O_BOX_X1"].ToSafeInt();
            O_BOX_Y1 = tbomrsheet.Rows[index]["O_BOX_Y1"].ToSafeInt();
            O_BOX_X2 = tbomrsheet.Rows[index]["O_BOX_X2"].ToSafeInt();
            O_BOX_Y2 = tbomrsheet.Rows[index]["O_BOX_Y2"].ToSafeInt();

            // OMR 시트 보기 정보
            dataConn conn = new dataConn();
            string SearchParams = "IN_O_IDX=" + omr_type_seq;
            // The table field is emptied before it is filled again. SearchParams is reused later
            // for the info item query.
            tbomrbogi.ClearData();
            conn.requestSData("/job_app/galteno/omrbogi_S01.aspx", SearchParams, ref tbomrbogi);

            if (omr_type_seq == "10000")
            {
                sk_x = 0;
                sk_y = 0;
                addsk_x = 0;
                addsk_y1 = 0;
                addsk_y2 = 0;
                INFO_CNT = 0;
                MUNHANG1_CNT = 0;
                MUNHANG2_CNT = 0;
                // The counts are the largest O_BUNHO seen, not the number of rows. Info rows
                // numbered 1, 2 and 8 give INFO_CNT 8.
                for (int j = 0; j < tbomrbogi.Rows.Count; j++)
                {
                    string sGubun = tbomrbogi.Rows[j]["O_GUBUN"].ToString();
                    int iBunho = tbomrbogi.Rows[j]["O_BUNHO"].ToSafeInt();
                    string iTop = tbomrbogi.Rows[j]["O_TOP"].ToString();
                    string iLeft = tbomrbogi.Rows[j]["O_LEFT"].ToString();

                    if (sGubun == "info")
                    {
                        if (INFO_CNT < iBunho) INFO_CNT = iBunho;
                    }
                    if (sGubun == "munhang1")
                    {
                        if (MUNHANG1_CNT < iBunho) MUNHANG1_CNT = iBunho;
                    }
                    if (sGubun == "munhang2")
                    {
                        if (MUNHANG2_CNT < iBunho) MUNHANG2_CNT = iBunho;
                    }
                    if (sGubun == "munhang1" || sGubun == "munhang2")
                    {
                        // MUNHANG_CNT is not reset here. It keeps the count from the test sheet
                        // handler and can only be raised.
                        if (iBunho > MUNHANG_CNT) MUNHANG_CNT = iBunho;
                    }
                    if (sGubun == "gyosi")
                    {
                        // A value of 0 is treated as unset, so the result is the smallest top and
                        // left over gyosi rows. Tops of 120, 95 and 130 give sk_y 95.
                        if (sk_y == 0 || sk_y > iTop.ToSafeInt()) sk_y = iTop.ToSafeInt();
                        if (sk_x == 0 || sk_x > iLeft.ToSafeInt()) sk_x = iLeft.ToSafeInt();
                    }

                    if (sGubun == "addskunk")
                    {
                        // addsk_y1 keeps the smallest top and addsk_y2 the largest. Tops of 200,
                        // 260 and 230 give 200 and 260.
                        if (addsk_y1 == 0 || addsk_y1 > iTop.ToSafeInt()) addsk_y1 = iTop.ToSafeInt();
                        if (addsk_y2 == 0 || addsk_y2 < iTop.ToSafeInt()) addsk_y2 = iTop.ToSafeInt();
                        if (addsk_x == 0 || addsk_x > iLeft.ToSafeInt()) addsk_x = iLeft.ToSafeInt();
                    }
                }
                // The derived counts are written back onto the selected tbomrsheet row.
                tbomrsheet.Rows[index]["INFO_CNT"] = INFO_CNT;
                tbomrsheet.Rows[index]["MUNHANG1_CNT"] = MUNHANG1_CNT;
                tbomrsheet.Rows[index]["MUNHANG2_CNT"] = MUNHANG2_CNT;
                // Takes MUNHANG1_CNT when it is positive, which marks that the layout has munhang1
                // numbers.
                if (mh2_IncCount < MUNHANG1_CNT) mh2_IncCount = MUNHANG1_CNT;
            }
            else
            {
                // The minimums start again from this layout's rows, as on the 10000 path.
                sk_x = sk_y = addsk_x = addsk_y1 = addsk_y2 = 0;
                INFO_CNT = 0;
                for (int j = 0; j < tbomrbogi.Rows.Count; j++)
                {
                    string sGubun = tbomrbogi.Rows[j]["O_GUBUN"].ToString();
                    int iBunho = tbomrbogi.Rows[j]["O_BUNHO"].ToSafeInt();
                    string iTop = tbomrbogi.Rows[j]["O_TOP"].ToString();
                    string iLeft = tbomrbogi.Rows[j]["O_LEFT"].ToString();

                    // This path counts only info rows. MUNHANG_CNT, MUNHANG1_CNT and MUNHANG2_CNT
                    // keep their earlier values.
                    if (tbomrbogi.Rows[j]["O_GUBUN"].ToString() == "info")
                    {
                        if (INFO_CNT < Convert.ToInt32(tbomrbogi.Rows[j]["O_BUNHO"])) INFO_CNT = Convert.ToInt32(tbomrbogi.Rows[j]["O_BUNHO"]);
                    }
                    if (sGubun == "gyosi")
                    {
                        if (sk_y == 0 || sk_y > iTop.ToSafeInt()) sk_y = iTop.ToSafeInt();
                        if (sk_x == 0 || sk_x > iLeft.ToSafeInt()) sk_x = iLeft.ToSafeInt();
                    }
                    if (sGubun == "addskunk")
                    {
                        if (addsk_y1 == 0 || addsk_y1 > iTop.ToSafeInt()) addsk_y1 = iTop.ToSafeInt();
                        if (addsk_y2 == 0 || addsk_y2 < iTop.ToSafeInt()) addsk_y2 = iTop.ToSafeInt();
                        if (addsk_x == 0 || addsk_x > iLeft.ToSafeInt()) addsk_x = iLeft.ToSafeInt();
                    }
                }
                // The gyosi top is lowered by 100 only when it is above 100. A top of 340 becomes
                // 240, while 100 and 80 stay as they are.
                if (sk_y > 100) sk_y = sk_y - 100;
                tbomrsheet.Rows[index]["INFO_CNT"] = INFO_CNT;
            }

            tbomrinfoitem.ClearData();
            // The info items are requested with the same IN_O_IDX parameters as the mark rows.
            conn.requestSData("/job_app/galteno/omrinfoitem_S01.aspx", SearchParams, ref tbomrinfoitem);
            if (omr_type_seq == "10000")
            {
                int max_mh = 0;
                int count_info = 0;

                ITEM_CNT = 0;
                O_TYPE = "";
                O_PAPERSIZE = "";
                // Only tbomrsheet rows whose O_IDX matches are used. The inner count does not
                // depend on the row, so every matching row gives the same count_info and max_mh.
                // O_TYPE and O_PAPERSIZE take the first non-empty value among the matching rows.
                for (int i = 0; i < tbomrsheet.Rows.Count; i++)
                {
                    if (omr_type_seq != tbomrsheet.Rows[i]["O_IDX"].ToSafeString()) continue;
                    count_info = 0;
                    for (int j = 0; j < tbomrinfoitem.Rows.Count; j++)
                    {
                        if (tbomrinfoitem.Rows[j]["O_ITEM_GUBUN"].ToSafeString() == "info") count_info++;
                        if (tbomrinfoitem.Rows[j]["O_ITEM_GUBUN"].ToSafeString() == "munhang2")
                        {
                            if (tbomrinfoitem.Rows[j]["O_ITEM"].ToSafeInt() > max_mh) max_mh = tbomrinfoitem.Rows[j]["O_ITEM"].ToSafeInt();
                        }
                    }
                    if (count_info > ITEM_CNT) ITEM_CNT = count_info;
                    if (O_TYPE == "") O_TYPE = tbomrsheet.Rows[i]["O_TYPE"].ToSafeString();
                    if (O_PAPERSIZE == "") O_PAPERSIZE = tbomrsheet.Rows[i]["O_PAPERSIZE"].ToSafeString();
                }
                // Suppose the test sheet gave MUNHANG_CNT 30, the layout has no munhang1 numbers
                // (so mh2_IncCount is 0) and max_mh is 20. The first line leaves 30 and the second
                // sets 20. If munhang1 numbers exist, the count stays at 30.
                if (max_mh > MUNHANG_CNT) MUNHANG_CNT = max_mh;
                if (mh2_IncCount == 0 && max_mh > 0) MUNHANG_CNT = max_mh;
            }
            else
            {
                // For other layouts, ITEM_CNT is the number of info item rows of every gubun, and
                // O_TYPE and O_PAPERSIZE keep their previous values.
                ITEM_CNT = tbomrinfoitem.Rows.Count;
            }
            // The grid is rebuilt only when the layout differs from the one it was built for. It
            // uses the question counts from the last selected test sheet.
            if (LAST_O_IDX != cbo_O_NAME.SelectedItem)
                initGrid(GA_MUNHANG_CNT, JU_MUNHANG_CNT);
        }

        /// <summary>
        /// Writes the chosen day as yyyy-MM-dd and hides the calendar.
        /// </summary>
        private void Calendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            this.txt_TESTDATE.Text = Calendar1.SelectionStart.Date.ToString("yyyy-MM-dd");
            Calendar1.Visible = false;
        }

        private void Calendar1_Leave(object sender, EventArgs e)
        {
            Calendar1.Visible = false;
        }

        /// <summary>
        /// Adding pnl_start's position to the text box's position places the calendar in form
        /// coordinates, 3 pixels above the box. Giving it focus means that a later loss of focus
        /// raises Leave, which hides it.
        /// </summary>
        private void txt_TESTDATE_Click(object sender, EventArgs e)
        {
            Calendar1.Top = pnl_start.Top + txt_TESTDATE.Top - Calendar1.Height - 3;
            Calendar1.Left = pnl_start.Left + txt_TESTDATE.Left;
            Calendar1.Visible = true;
            Calendar1.BringToFront();
            Calendar1.Focus();
        }

        private void pnl_start_MouseClick(object sender, MouseEventArgs e)
        {
            Calendar1.Visible = false;
        }

        /// <summary>
        /// Checks, in order, the remaining count, the layout, the test sheet, the test date, an
        /// optional empty class name and a final confirmation. Any failure returns before forms are
        /// closed, cookies are written or folders are made.
        /// </summary>
        private void btn_dev_start_Click(object sender, EventArgs e)
        {
            string yn_string = string.Empty;
            dataConn cn = new dataConn();
            // The cast throws when parentForm is not a frmFrame.
            string gr_count = ((frmFrame)parentForm).get_gr_count();
            if (!(gr_count.ToSafeInt() > 0))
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
            // An empty class name only asks the user. On Yes the run continues, and the
            // confirmation shows placeholder text in its place.
            if (txt_CLASS_NAME.Text == "")
            {
                yn_string = "학급명이 비어 있습니다. 계속하시겠습니까?";
                if (!(DialogResult.Yes == MessageBox.Show(yn_string, "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                    return;

            }
            yn_string = "학급명 [" + (txt_CLASS_NAME.Text == "" ? "학급명없음" : txt_CLASS_NAME.Text) + "], 시험일자 [" + txt_TESTDATE.Text + "] 로 채점하시겠습니까?";
            if (!(DialogResult.Yes == MessageBox.Show(yn_string, "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                return;

            FormCollection fc = Application.OpenForms;
            // The loop goes backwards because closing a form removes it from OpenForms.
            for (int k = fc.Count - 1; k >= 0; k--)
            {
                if (fc[k].Name == "frmImageView") fc[k].Close();
            }
            // Each SetCookie result replaces savefine, so only the last result is held.
            bool savefine = cn.SetCookie(dataConn.Domain, "OMR_O_IDX", cbo_O_NAME.SelectedItem);
            savefine = cn.SetCookie(dataConn.Domain, "OMR_JOB_GB", cbo_CHEJUM.SelectedItem);
            // When more than one radio button could apply, the order decides the color: BLACK_H,
            // then BLACKCOLOR, then BLACK, else COLOR.
            if (rdo_black_h.Checked) savefine = cn.SetCookie(dataConn.Domain, "OMR_COLOR", "BLACK_H");
            else if (rdo_blackcolor.Checked) savefine = cn.SetCookie(dataConn.Domain, "OMR_COLOR", "BLACKCOLOR");
            else if (rdo_black.Checked) savefine = cn.SetCookie(dataConn.Domain, "OMR_COLOR", "BLACK");
            else savefine = cn.SetCookie(dataConn.Domain, "OMR_COLOR", "COLOR");
            // PICNUM starts again at 0 on every start.
            PICNUM = 0;
            // Characters that Windows forbids in folder names are stripped from the test sheet's
            // shown text. A title of 1/2 test:A gives the folder 12 testA under txt_imgpath.
            SAVE_OMR_PATH = txt_imgpath.Text + "\\" + cbo_testsheet.SelectedText.Replace("\\", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("<", "").Replace(">", "").Replace("\"", "").Replace("|", "");
            SAVE_OMR_PATH = SAVE_OMR_PATH.Replace("/", "");
            if (!System.IO.Directory.Exists(SAVE_OMR_PATH))
            {
                System.IO.Directory.CreateDirectory(SAVE_OMR_PATH);
            }

            if (cbo_CHEJUM.SelectedItem == "SCANNER")
            {
                // STARTTIME, in yyyyMMddHHmmss form, is set only in scanner mode.
                STARTTIME = System.DateTime.Now.ToString("yyyyMMddHHmmss");

                // Any running scnTW process is killed, so only the newly started one runs.
                Process[] procs = Process.GetProcessesByName("scnTW");
                for (int i = 0; i < procs.Length; i++)
                    procs[i].Kill();
                string exePath = string.Format("{0}\\{1}", Application.StartupPath, "scnTW.exe");
                var startInfo = new ProcessStartInfo();
                startInfo.FileName = exePath;
                // The argument is this window's handle, a target for the WM_COPYDATA messages that
                // WndProc handles.
                startInfo.Arguments = Handle.ToString();
                Process.Start(startInfo);
            }

            else if (cbo_CHEJUM.SelectedItem == "IMAGE")
            {
                System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                // The dialog opens at the last chosen folder from the cookie, or at txt_imgpath
                // when none is saved.
                string selectedpath = cn.GetCookie(dataConn.Domain, "OMR_SELECTEDPATH");
                if (selectedpath == "")
                    dlg.SelectedPath = txt_imgpath.Text;
                else
                    dlg.SelectedPath = selectedpath;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    selectedpath = dlg.SelectedPath;
                    savefine = cn.SetCookie(dataConn.Domain, "OMR_SELECTEDPATH", selectedpath);
                    // The folder is remembered, then every image in it is graded right away on
                    // this thread.
                    DirectoryImageRead(selectedpath);
                }
            }
            else if (cbo_CHEJUM.SelectedItem == "PDF")
            {
                // Each run gets a new folder: c:\GalteNo\pdfimage\<yyyyMM>\<yyyyMMddHHmmss>.
                string imgpath = "c:\\GalteNo\\pdfimage\\" + DateTime.Now.ToString("yyyyMM") + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss");
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "pdf Files(*.pdf)|*.pdf|All Files(*.*)|*.*";
                dlg.Title = "pdf 파일 선택";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string filename = dlg.FileName;

                    if (!System.IO.Directory.Exists(imgpath))
                    {
                        System.IO.Directory.CreateDirectory(imgpath);
                    }

                    // Any running PdfToImage2 process is killed before a new one starts.
                    Process[] procs = Process.GetProcessesByName("PdfToImage2");
                    for (int i = 0; i < procs.Length; i++)
                        procs[i].Kill();
                    string exePath = string.Format("{0}\\{1}", Application.StartupPath, "PdfToImage2.exe");
                    var startInfo = new ProcessStartInfo();
                    startInfo.FileName = exePath;

                    // The arguments are the handle, the output folder and the quoted PDF path. The
                    // folder as built has no spaces, but the chosen file name may.
                    startInfo.Arguments = Handle.ToString() + " " + imgpath + " \"" + filename + "\"";
                    var proc = Process.Start(startInfo);
                }
            }
            // The start is logged in every mode, even when a dialog was cancelled.
            dataConn.AddLog("일반:" + Text + ":채점시작", "OMR종류=" + cbo_O_NAME.SelectedText + ",채점방식=" + cbo_CHEJUM.SelectedText + ",학급명=" + txt_CLASS_NAME.Text + ",시험일자=" + txt_TESTDATE.Text);
        }


        /// <summary>
        /// GetFiles lists only files directly in the folder. Files with other extensions (compared
        /// in lower case) are skipped, as are those for which ReadSheet returns null. Each bitmap
        /// goes to GradingProcess by ref and is disposed afterwards.
        /// </summary>
        private void DirectoryImageRead(string selectedpath)
        {
            // The DirectoryInfo is kept in the open_omr_di field.
            open_omr_di = new System.IO.DirectoryInfo(selectedpath);
            FileInfo[] rgFilese = open_omr_di.GetFiles();

            if (rgFilese.Length == 0)
            {
                MessageBox.Show("OMR 이미지가 없습니다.", "확인");
                return;
            }
            for (int i = 0; i < rgFilese.Length; i++)
            {
                string imgname;
                imgname = rgFilese[i].Name.ToString();
                string imgext = System.IO.Path.GetExtension(imgname);
                if (!(imgext.ToLower() == ".bmp" || imgext.ToLower() == ".jpg" || imgext.ToLower() == ".jpeg" || imgext.ToLower() == ".gif" || imgext.ToLower() == ".png"))
                {
                    continue;
                }
                Bitmap b = OmrGrading.ReadSheet(Path.Combine(selectedpath, imgname));
                if (b == null)
                {
                    continue;
                }
                this.GradingProcess(ref b);
                b.Dispose();
            }
            MessageBox.Show("OMR 이 없습니다.", "확인");
        }

        /// <summary>
        /// WM_COPYDATA is handled here and not passed on to base.WndProc. Every other message goes
        /// to the base. The outer catch shows any exception's message instead of letting it escape
        /// the message loop.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    // GetLParam copies the structure the sender passed, including its lpData
                    // string. cbData is the byte length of that string in the system's default
                    // encoding.
                    COPYDATASTRUCT copydata = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    byte[] stringbytes = System.Text.Encoding.Default.GetBytes(copydata.lpData);
                    COPYDATASTRUCT outData = default(COPYDATASTRUCT);
                    outData.dwData = copydata.dwData;
                    outData.cbData = stringbytes.Length;
                    outData.lpData = copydata.lpData;
                    // dwData picks the action. 1002 and 1003 each show a fixed notice and stop.
                    if ((int)outData.dwData == 1002)
                    {
                        MessageBox.Show("OMR 이 없습니다.", "확인");
                        return;
                    }
                    else
                    if ((int)outData.dwData == 1003)
                    {
                        MessageBox.Show("사용가능한 스캐너가 없습니다.", "확인");
                        return;
                    }
                    else
                    if ((int)outData.dwData == 2001)
                    {
                        // On 2001 the progress panel is centered on the form and shown. Its
                        // completed count starts at "0", and lpData becomes the total shown.
                        string FILELIST = outData.lpData;

                        pnl_pdftoimage.Top = (this.Height / 2) - (pnl_pdftoimage.Height / 2);
                        pnl_pdftoimage.Left = (this.Width / 2) - (pnl_pdftoimage.Width / 2);
                        pnl_pdftoimage.Visible = true;
                        pnl_pdftoimage.Refresh();
                        lbl_pdftoimage_complete.Text = "0";
                        lbl_pdftoimage_total.Text = FILELIST;
                        return;
                    }
                    else
                    if ((int)outData.dwData == 2002)
                    {
                        string FILELIST = outData.lpData;

                        // On 2002, lpData becomes the completed count shown.
                        lbl_pdftoimage_complete.Text = FILELIST;
                        return;
                    }
                    else
                    if ((int)outData.dwData == 2003)
                    {
                        // On 2003 the panel is hidden, and the folder named by lpData is graded
                        // before this message returns.
                        string selectedpath = outData.lpData;
                        pnl_pdftoimage.Visible = false;
                        DirectoryImageRead(selectedpath);
                        return;
                    }
                    else
                    {
                    // A single scanned image that cannot be opened or graded is told, and the scan
                    // stream goes on after the message.
                    try
                    {
                        // For every other code, lpData is the path of one image file, which is
                        // opened for reading only.
                        string filepath = outData.lpData;

                        System.IO.FileStream fs = new System.IO.FileStream(filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        Bitmap b = (Bitmap)Image.FromStream(fs);
                        this.GradingProcess(ref b);
                        b.Dispose();
                        // The bitmap may read from its stream while it lives, so the stream is
                        // closed after it.
                        fs.Close();
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                    }
                }
                else
                    base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                // Shows errors from anywhere in the message handling that the inner handler did
                // not catch.
                MessageBox.Show(ex.Message);
            }
        }

    }
}
