/*
 * Loads per-student results for a chosen test sheet, month range and optional class from server
 * endpoints, shows them in a grid, and lets the user print, export, save edited student info, fill
 * in missing phone numbers and grades, and open the SMS and item-analysis forms. Every action
 * works on tbtestresult, the table bound to grd_testresult, so edits in the grid and changes made
 * in code land in the same rows. Load builds the combos and an empty grid first. A search then
 * rebuilds the columns from the number of area rows before adding result rows. Any change to the
 * sheet or months reloads the class list through reset_cbo_class, and tbtestarea from the last
 * search is reused when the SMS form is opened.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using classsDataTable;
using controllib;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Office.Interop.Excel;

namespace GalteNo
{
    public partial class frm_report_print : Form
    {
        /// <summary>
        /// Created in Load; its key events drive the Ctrl+C and Ctrl+V handling of the grade column
        /// through controlIsUp.
        /// </summary>
        KeyboardHook kh;
        /// <summary>
        /// Area rows from the last search. The row count decides how many SCOREn/BAEJUMn column
        /// pairs the grid gets, and the table is handed to the SMS form.
        /// </summary>
        clsDataTable tbtestarea = new clsDataTable();
        /// <summary>
        /// Replaced in Load by a table built with the grid. Every handler reads and writes result
        /// rows through this field.
        /// </summary>
        clsDataTable tbtestresult = new clsDataTable();
        /// <summary>
        /// Filled only by btn_sms_Click and passed on to the SMS form.
        /// </summary>
        clsDataTable tbtestavg = new clsDataTable();
        /// <summary>
        /// Set when either Control key goes down and cleared by any key release, so it means Ctrl
        /// is held only until the next key is let go.
        /// </summary>
        bool controlIsUp = false;
        /// <summary>
        /// Comma-separated code:name pairs, for example "21:중1" gives code 21 and name 중1. The
        /// grade column uses it as its combo list, and it is split on ':' to map codes to names
        /// (previous test) or names to codes (Excel import).
        /// </summary>
        string grade_cbostr = "11:초1,12:초2,13:초3,14:초4,15:초5,16:초6,21:중1,22:중2,23:중3,31:고1,32:고2,33:고3,40:대학,50:일반";

        public frm_report_print()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: initCombo fills the filters and the class list, initGrid(0, ...)
        /// builds the fixed columns, and only then is tbtestresult replaced by a table constructed
        /// with the grid.
        /// </summary>
        private void frm_report_print_Load(object sender, EventArgs e)
        {
            initCombo();
            initGrid(0, new string[] { });
            tbtestresult = new clsDataTable(grd_testresult);

            // The hook is attached last because its KeyDown handler reads the grid's focus and
            // current column.
            kh = new KeyboardHook(true);
            kh.KeyDown += new KeyboardHook.LocalKeyEventHandler(Kh_KeyDown); ;
            kh.KeyUp += new KeyboardHook.LocalKeyEventHandler(Kh_KeyUp);
        }
        private void Kh_KeyUp(Keys key, bool Shift, bool Ctrl, bool Alt)
        {
            // Releasing any key clears the flag, so pressing C twice while holding Ctrl copies
            // only once unless Ctrl is pressed again.
            controlIsUp = false;
        }

        private void Kh_KeyDown(Keys key, bool Shift, bool Ctrl, bool Alt)
        {
            // Key names are compared as strings from the Keys enum, so left and right Control both
            // count.
            if (key.ToString() == "LControlKey" || key.ToString() == "RControlKey")
                controlIsUp = true;

            // Ctrl+C in the grade column copies both the displayed name and the hidden code,
            // joined by '^'. For example, a row showing 중2 with code 22 puts "중2^22" on the
            // clipboard.
            if (key.ToString() == "C" && controlIsUp)
            {
                if (grd_testresult.Focused() && grd_testresult.CurrentColumn() == "TR_GRADE_NAME")
                {
                    // RowPosition is used as the index of the current row in tbtestresult.
                    string temp = tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE_NAME"].ToSafeString() + "^" + tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE"].ToSafeString();
                    Clipboard.SetText(temp);
                }
            }
            // Ctrl+V in the grade column reverses the copy format and writes both the name and the
            // hidden TR_GRADE code.
            if (key.ToString() == "V" && controlIsUp)
            {
                if (grd_testresult.Focused() && grd_testresult.CurrentColumn() == "TR_GRADE_NAME")
                {
                    string clip = Clipboard.GetText();
                    grd_testresult.extinct_CellControls();
                    string[] clipParts = clip.Split('^');
                    // Text without a '^' splits into one part and is ignored, so plain clipboard
                    // text never changes the row.
                    if (clipParts.Length > 1)
                    {
                        tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE_NAME"] = clipParts[0];
                        tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE"] = clipParts[1];
                    }

                }
            }

        }
        private void initCombo()
        {
            // The 26 entries run from 24 months back (i=0) through next month (i=25). The start
            // combo defaults to last month and the end combo to the current month.
            for (int i = 0; i < 26; i++)
            {
                string yyyymm = DateTime.Now.AddMonths(-24 + i).ToString("yyyy-MM");
                cbo_yyyymm_st.Add(yyyymm, yyyymm);
                cbo_yyyymm_en.Add(yyyymm, yyyymm);
                if (yyyymm == DateTime.Now.AddMonths(-1).ToString("yyyy-MM")) cbo_yyyymm_st.SelectedItem = yyyymm;
                if (yyyymm == DateTime.Now.ToString("yyyy-MM")) cbo_yyyymm_en.SelectedItem = yyyymm;
            }
            // Each entry's key is what SelectedItem returns. btn_get_bef_phone_Click branches on
            // "before" and "excel".
            cbo_get_bef_phone_gb.Add("before", "이전 시험");
            cbo_get_bef_phone_gb.Add("excel", "엑셀파일");
            cbo_get_bef_phone_gb.SelectedItem = "before";
            var dataConn = new dataConn();

            // Restores the choice saved by btn_get_bef_phone_Click. With no stored value, the
            // first entry is used.
            string getbefoptionstr = dataConn.GetCookie(dataConn.Domain, "GET_BEF_PHONE_GB");
            if (getbefoptionstr != "") cbo_get_bef_phone_gb.SelectedItem = getbefoptionstr;
            else cbo_get_bef_phone_gb.SelectedIndex = 0;

            clsDataTable tbarea = new clsDataTable();
            // Parameters travel as comma-separated NAME=value pairs. Here the title filter is left
            // empty, and the type and active flag are fixed.
            string sqlParameter = "IN_M_BRANCH=" + dataConn.M_BRANCH +
                ",IN_TS_TITLE=" +
                ",IN_TS_TESTTYPE=bsc" +
                ",IN_TS_ACTIVE=1";
             
            dataConn.requestSData("/job_app/galteno/testsheet_S01.aspx", sqlParameter, ref tbarea);
            for (int i = 0; i < tbarea.Rows.Count; i++)
            {
                // The key is TS_IDX and the display text is TS_TITLE. Later code sends
                // SelectedItem as IN_TS_IDX and logs SelectedText as the name.
                cbo_testsheet.Add(tbarea.Rows[i]["TS_IDX"].ToSafeString(), tbarea.Rows[i]["TS_TITLE"].ToSafeString());
            }

            // The class list depends on the sheet and the months, so it is built only after those
            // combos have their defaults.
            reset_cbo_class();

        }

        /// <summary>
        /// Queries the class names for the current sheet and month range, then rebuilds cbo_class.
        /// </summary>
        private void reset_cbo_class()
        {
            // 학급명
            var dataConn = new dataConn();
            clsDataTable tbclass = new clsDataTable();
            string sqlParameter = "IN_M_BRANCH=" + dataConn.M_BRANCH +
                ",IN_TS_IDX=" + cbo_testsheet.SelectedItem +
                ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem +
                ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem;
            dataConn.requestSData("/job_app/galteno/class_S01.aspx", sqlParameter, ref tbclass);
            cbo_class.Clear();
            // An empty first entry is selected, so IN_CLASS_NAME is sent empty until the user
            // picks a class.
            cbo_class.Add("", "");
            for (int i = 0; i < tbclass.Rows.Count; i++)
            {
                cbo_class.Add(tbclass.Rows[i]["TR_CLASS_NAME"].ToSafeString(), tbclass.Rows[i]["TR_CLASS_NAME"].ToSafeString());
            }
            cbo_class.SelectedIndex = 0;

        }
        /// <summary>
        /// Adds each column to both the grid and the table under the same name, in this order:
        /// fixed visible columns, then SCORE1..SCOREn headed by the area names, then hidden key
        /// columns, then hidden BAEJUM1..BAEJUMn. With areacnt=2 the score columns are SCORE1 and
        /// SCORE2, and the tail is BAEJUM1 and BAEJUM2. The exports rely on this order, skipping
        /// indexes 0 and 1 and every hidden column.
        /// </summary>
        private void initGrid(int areacnt, string[] areaname)
        {
            // Columns and data are cleared first, so repeated searches with a different area count
            // do not pile up duplicate columns.
            grd_testresult.GridColumnClear(true);
            tbtestresult.Clear();
            tbtestresult.Columns.Clear();
            grd_testresult.AddGridHeaderColumn("선택", "CHK", 50, "center", "CheckBox", true, true);
            grd_testresult.AddGridHeaderColumn("NO", "ROWNO", 50, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("이름", "TR_M_NAME", 80, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("학번", "TR_STU_NO", 80, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("학급명", "TR_CLASS_NAME", 140, "center", "Text", true, true);
            // The grade column is a combo over grade_cbostr. Picking a value fires
            // CellSelectedValueChanged, which stores the code in TR_GRADE.
            grd_testresult.AddGridHeaderColumn("학년", "TR_GRADE_NAME", 80, "center", "Combo", true, true, grade_cbostr);
            grd_testresult.AddGridHeaderColumn("핸드폰번호", "TR_PHONE", 120, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("점수", "TR_TSCORE", 110, "center", "Text", false, true);
            tbtestresult.Columns.Add("CHK", typeof(bool));
            tbtestresult.Columns.Add("ROWNO", typeof(string));
            tbtestresult.Columns.Add("TR_M_NAME", typeof(string));
            tbtestresult.Columns.Add("TR_STU_NO", typeof(string)); // 학번
            tbtestresult.Columns.Add("TR_CLASS_NAME", typeof(string));
            tbtestresult.Columns.Add("TR_GRADE_NAME", typeof(string));
            tbtestresult.Columns.Add("TR_PHONE", typeof(string));
            tbtestresult.Columns.Add("TR_TSCORE", typeof(string));

            // areaname must hold at least areacnt entries; btn_search_Click sizes it to match.
            for (int i = 0; i < areacnt; i++)
            {
                grd_testresult.AddGridHeaderColumn(areaname[i] + "", "SCORE" + (i + 1).ToSafeString(), 110, "center", "Text", true, true);
                tbtestresult.Columns.Add("SCORE" + (i + 1).ToSafeString(), typeof(string));
            }

            // Zero width and not visible, so these key and code columns stay out of view and are
            // skipped by ColumnVisible in the CSV and Excel exports.
            grd_testresult.AddGridHeaderColumn("", "TR_IDX", 0, "center", "Text",false,false);
            grd_testresult.AddGridHeaderColumn("", "TR_TS_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_BRANCH", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_GRADE", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_SMS_SENDED_DATE", 0, "center", "Text", false, false);

            tbtestresult.Columns.Add("TR_IDX", typeof(string));
            tbtestresult.Columns.Add("TR_TS_IDX", typeof(string));
            tbtestresult.Columns.Add("TR_BRANCH", typeof(string));
            tbtestresult.Columns.Add("TR_GRADE", typeof(string));
            tbtestresult.Columns.Add("TR_SMS_SENDED_DATE", typeof(string));

            for (int i = 0; i < areacnt; i++)
            {
                grd_testresult.AddGridHeaderColumn("", "BAEJUM" + (i + 1).ToSafeString(), 0, "center", "Text", false, false);
                tbtestresult.Columns.Add("BAEJUM" + (i + 1).ToSafeString(), typeof(string));
            }

            // Rebinding after the columns are rebuilt makes the grid show the new layout.
            grd_testresult.DataSource = tbtestresult;




        }
        /// <summary>
        /// Keeps a 12px margin on both sides for the search box and grid. The grid height follows
        /// the form.
        /// </summary>
        private void frm_report_print_Resize(object sender, EventArgs e)
        {
            ctlSBox1.Width = this.Width - 24;

            grd_testresult.Width = this.Width - 24;
            grd_testresult.Height = this.Height - grd_testresult.Top - 15;

            // Excel sits 12px from the right edge. Print sits 95px further left, which with both
            // buttons 77px wide leaves an 18px gap between them.
            btn_print.Left = this.Width - btn_print.Width - 107;
            btn_excel.Left = this.Width - btn_excel.Width - 12;
        }

        /// <summary>
        /// Any filter change reloads the class list, since available classes depend on the sheet
        /// and the months.
        /// </summary>
        private void cbo_testsheet_SelectedValueChanged(int index, string codeid, string codenm)
        {
            reset_cbo_class();
        }

        private void cbo_yyyymm_st_SelectedValueChanged(int index, string codeid, string codenm)
        {
            reset_cbo_class();
        }

        private void cbo_yyyymm_en_SelectedValueChanged(int index, string codeid, string codenm)
        {
            reset_cbo_class();
        }

        /// <summary>
        /// Steps the start month back by one. The "yyyy-MM" text gets "-01" appended so it parses
        /// as a date, and AddMonths rolls the year, so January goes back to December of the year
        /// before.
        /// </summary>
        private void btn_month_st_left_Click(object sender, EventArgs e)
        {
            string yyyymm = cbo_yyyymm_st.SelectedItem;
            var month = Convert.ToDateTime(yyyymm + "-01");
            month = month.AddMonths(-1);
            yyyymm = month.ToString("yyyy-MM");
            cbo_yyyymm_st.SelectedItem = yyyymm;
            // Selecting a month that is not in the list leaves SelectedItem empty. That month is
            // then inserted at the top, where earlier months belong, and selected.
            if (cbo_yyyymm_st.SelectedItem == "")
            {
                cbo_yyyymm_st.Insert(yyyymm, yyyymm, 0);
                cbo_yyyymm_st.SelectedItem = yyyymm;
            }
            reset_cbo_class();
        }

        /// <summary>
        /// Steps the start month forward. A month past the end of the list is appended at the
        /// bottom.
        /// </summary>
        private void btn_month_st_right_Click(object sender, EventArgs e)
        {
            string yyyymm = cbo_yyyymm_st.SelectedItem;
            var month = Convert.ToDateTime(yyyymm + "-01");
            month = month.AddMonths(1);
            yyyymm = month.ToString("yyyy-MM");
            cbo_yyyymm_st.SelectedItem = yyyymm;
            if (cbo_yyyymm_st.SelectedItem == "")
            {
                cbo_yyyymm_st.Add(yyyymm, yyyymm);
                cbo_yyyymm_st.SelectedItem = yyyymm;
            }

            reset_cbo_class();
        }

        /// <summary>
        /// Same stepping as the start month, applied to the end month.
        /// </summary>
        private void btn_month_en_left_Click(object sender, EventArgs e)
        {

            string yyyymm = cbo_yyyymm_en.SelectedItem;
            var month = Convert.ToDateTime(yyyymm + "-01");
            month = month.AddMonths(-1);
            yyyymm = month.ToString("yyyy-MM");
            cbo_yyyymm_en.SelectedItem = yyyymm;
            if (cbo_yyyymm_en.SelectedItem == "")
            {
                cbo_yyyymm_en.Insert(yyyymm, yyyymm, 0);
                cbo_yyyymm_en.SelectedItem = yyyymm;
            }

            reset_cbo_class();
        }

        /// <summary>
        /// A month past the end of the list is appended to the end combo and selected.
        /// </summary>
        private void btn_month_en_right_Click(object sender, EventArgs e)
        {
            string yyyymm = cbo_yyyymm_en.SelectedItem;
            var month = Convert.ToDateTime(yyyymm + "-01");
            month = month.AddMonths(1);
            yyyymm = month.ToString("yyyy-MM");
            cbo_yyyymm_en.SelectedItem = yyyymm;
            if (cbo_yyyymm_en.SelectedItem == "")
            {
                cbo_yyyymm_en.Add(yyyymm, yyyymm);
                cbo_yyyymm_en.SelectedItem = yyyymm;
            }

            reset_cbo_class();
        }

        /// <summary>
        /// The row and column come from the grid. The row index is used directly on tbtestresult to
        /// keep the hidden TR_GRADE code in step with the picked name.
        /// </summary>
        private void grd_testresult_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestresult.Rows[row]["TR_GRADE"] = codeid;
        }

        /// <summary>
        /// The search rebuilds the grid from the server: first the area names, then the columns,
        /// then one table row per report row.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            if (cbo_testsheet.SelectedItem == "")
            {
                MessageBox.Show("시험지를 선택하여 주시기 바랍니다.");
                return;
            }
            // Data is cleared and the grid unbound while its columns are rebuilt.
            Cursor.Current = Cursors.WaitCursor;
            tbtestarea.ClearData();
            tbtestresult.ClearData();

            grd_testresult.DataSource = null;

            clsDataTable tbreport = new clsDataTable();
            var dataConn = new dataConn();

            // 영역명 가져옴
            string sqlParameter = "IN_M_BRANCH=" + dataConn.M_BRANCH +
                ",IN_TS_IDX=" + cbo_testsheet.SelectedItem +
                ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem +
                ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem +
                ",IN_CLASS_NAME=" + Uri.EscapeUriString(cbo_class.SelectedItem);
            dataConn.requestSData("/job_app/galteno/areaname_S01.aspx", sqlParameter, ref tbtestarea);

            // cnt sets the number of SCORE/BAEJUM column pairs. With no area rows, only the fixed
            // columns are built.
            int cnt = tbtestarea.Rows.Count;
            if (tbtestarea.Rows.Count > 0)
            {
                string[] areaname = new string[cnt];
                for (int i = 0; i < tbtestarea.Rows.Count; i++)
                {
                    areaname[i] = tbtestarea.Rows[i]["TP_AREA1"].ToSafeString();
                }

                initGrid(cnt, areaname);
            }
            else
                initGrid(0, new string[] { });

            // The report rows must carry SCORE1..SCOREcnt and BAEJUM1..BAEJUMcnt, since the loop
            // below reads exactly those names.
            dataConn.requestSData("/job_app/galteno/report_print_S01.aspx", sqlParameter, ref tbreport);

            grd_testresult.loadstatus = false;
            for (int i = 0; i < tbreport.Rows.Count; i++)
            {
                // AddRow moves RowPosition to the new row, so L indexes the row just added.
                tbtestresult.AddRow();
                int L = tbtestresult.RowPosition;
                // Each row starts unchecked, and ROWNO is 1-based.
                tbtestresult.Rows[L]["CHK"] = 0;
                tbtestresult.Rows[L]["ROWNO"] = (i + 1).ToSafeString();
                tbtestresult.Rows[L]["TR_M_NAME"] = tbreport.Rows[i]["TR_M_NAME"]; // 이름
                tbtestresult.Rows[L]["TR_STU_NO"] = tbreport.Rows[i]["TR_STU_NO"]; // 학번
                tbtestresult.Rows[L]["TR_CLASS_NAME"] = tbreport.Rows[i]["TR_CLASS_NAME"]; // 학급명
                tbtestresult.Rows[L]["TR_GRADE_NAME"] = tbreport.Rows[i]["TR_GRADE_NAME"]; // 학년
                tbtestresult.Rows[L]["TR_PHONE"] = tbreport.Rows[i]["TR_PHONE"]; // 핸드폰번호
                tbtestresult.Rows[L]["TR_TSCORE"] = tbreport.Rows[i]["TR_TSCORE"]; // 점수
                tbtestresult.Rows[L]["TR_IDX"] = tbreport.Rows[i]["TR_IDX"]; // 시험응시자 고유넘버 
                tbtestresult.Rows[L]["TR_TS_IDX"] = tbreport.Rows[i]["TR_TS_IDX"]; // 시험지 고유넘버
                tbtestresult.Rows[L]["TR_BRANCH"] = tbreport.Rows[i]["TR_BRANCH"]; // 모임식별자
                tbtestresult.Rows[L]["TR_GRADE"] = tbreport.Rows[i]["TR_GRADE"]; // 학년코드
                tbtestresult.Rows[L]["TR_SMS_SENDED_DATE"] = tbreport.Rows[i]["TR_SMS_SENDED_DATE"]; // 문자보낸날짜

                for (int s = 1; s <= cnt; s++)
                {
                    tbtestresult.Rows[L]["SCORE" + s.ToSafeString()] = tbreport.Rows[i]["SCORE" + s.ToSafeString()]; // 원점수
                    tbtestresult.Rows[L]["BAEJUM" + s.ToSafeString()] = tbreport.Rows[i]["BAEJUM" + s.ToSafeString()]; // 배점
                }
                tbtestresult.Rows[L]["_status"] = "";
            }

            if (tbtestresult.Rows.Count > 0)
                tbtestresult.RowPosition = 1;
            grd_testresult.DataSource = tbtestresult;
            Cursor.Current = Cursors.Default;


            // The log entry records the form title and the exact query parameters.
            dataConn.AddLog("일반:" + this.Text + ":검색", sqlParameter);
        }

        /// <summary>
        /// Checks every row. Print reads the CHK flag.
        /// </summary>
        private void btn_select_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                tbtestresult.Rows[i]["CHK"] = 1;
            }
        }

        /// <summary>
        /// Unchecks every row.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                tbtestresult.Rows[i]["CHK"] = 0;
            }
        }

        /// <summary>
        /// Builds a '|'-separated list of TR_IDX values from the checked rows. For example, checked
        /// rows with TR_IDX 5 and 9 give "5|9".
        /// </summary>
        private void btn_print_Click(object sender, EventArgs e)
        {
            string TR_IDX_STR = string.Empty;
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                if (tbtestresult.Rows[i]["CHK"].ToSafeBool() == true)
                {
                    TR_IDX_STR += (TR_IDX_STR == "" ? "" : "|") + tbtestresult.Rows[i]["TR_IDX"].ToSafeString();
                }

            }

            // With nothing checked, the list stays empty and no page is opened.
            if (TR_IDX_STR == "")
            {
                MessageBox.Show("인쇄할 학생을 선택하여 주시기 바랍니다.");
                return;
            }

            // The report page gets the branch, the sheet key from cbo_testsheet, the selected
            // result keys and isprint=Y, and ClsUtil.Open hands the URL off.
            string linkURL = dataConn.Domain + "/application/GalteNo/moi_report_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + cbo_testsheet.SelectedItem + "&tr_idx_list=" + TR_IDX_STR + "&isprint=Y";
            ClsUtil.Open(linkURL);
            dataConn.AddLog("일반:" + this.Text + ":인쇄", "TS_NAME=" + cbo_testsheet.SelectedText);
        }

        /// <summary>
        /// Posts every row, checked or not, as hand-built JSON. Each row becomes an object holding
        /// a one-item array under key "3", and the list sits under test_result_stuinfo_T01.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            //서버에 posting 하기
            string jsonStu = string.Empty;

            System.Text.StringBuilder jsonitemsBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                DataRow dr = tbtestresult.Rows[i];
                // Name, student number and class name are URI-escaped. TR_IDX, grade code and
                // phone are only trimmed.
                jsonitemsBuilder.Append(
                            "\r\n" + "{\"3\":[{\r\n" +
                            "    \"TR_IDX\":\"" + dr["TR_IDX"].ToSafeString().Trim() + "\"," + "\r\n" +
                            "    \"TR_GRADE\":\"" + dr["TR_GRADE"].ToSafeString().Trim() + "\"," + "\r\n" +
                            "    \"TR_PHONE\":\"" + dr["TR_PHONE"].ToSafeString().Trim() + "\"," + "\r\n" +
                            "    \"TR_M_NAME\":\"" + Uri.EscapeUriString(dr["TR_M_NAME"].ToSafeString().Trim()) + "\"," + "\r\n" +
                            "    \"TR_STU_NO\":\"" + Uri.EscapeUriString(dr["TR_STU_NO"].ToSafeString().Trim()) + "\"," + "\r\n" +
                            "    \"TR_CLASS_NAME\":\"" + Uri.EscapeUriString(dr["TR_CLASS_NAME"].ToSafeString().Trim()) + "\"" + "\r\n" +
                            "}]}" + "\r\n" +
                        (i < tbtestresult.Rows.Count - 1 ? "," : ""));
            }

            jsonStu = "{\"test_result_stuinfo_T01\":[" + jsonitemsBuilder.ToString() + "]}";

            var dataConn = new dataConn();
            System.Data.DataTable dt = dataConn.requestData("/job_app/galteno/test_result_stuinfo_T01.aspx", jsonStu);

            // The reply table's first row carries RESULT, where "OK" means saved, and DESCRIPTION,
            // which is shown when the save fails.
            if (dt.Rows[0]["RESULT"].ToSafeString() == "OK")
            {
                MessageBox.Show("저장이 완료되었습니다.");
                dataConn.AddLog("일반:" + this.Text + ":학생정보저장", "");
            }
            else
                MessageBox.Show("저장에 실패하였습니다. [" + dt.Rows[0]["DESCRIPTION"].ToSafeString() + "]");
        }

        /// <summary>
        /// Fills only blank phone and grade cells, either from earlier results of the same sheet or
        /// from an Excel import form. The chosen mode is stored in a cookie that initCombo reads
        /// back.
        /// </summary>
        private void btn_get_bef_phone_Click(object sender, EventArgs e)
        {
            var dataConn = new dataConn();
            if (cbo_get_bef_phone_gb.SelectedItem == "before")
            {
                string[] gradeArry = grade_cbostr.Split(',');
                clsDataTable tbbef = new clsDataTable();
                string sqlParameter = "IN_TS_IDX=" + cbo_testsheet.SelectedItem;
                // Earlier results are requested by sheet key alone, and rows are matched on
                // TR_IDX.
                dataConn.requestSData("/job_app/galteno/report_print_S03.aspx", sqlParameter, ref tbbef);
                for (int i = 0; i < tbtestresult.Rows.Count; i++)
                {
                    DataRow dr = tbtestresult.Rows[i];
                    if (dr["TR_PHONE"].ToSafeString() == "")
                    {
                        for (int j = 0; j < tbbef.Rows.Count; j++)
                        {
                            if (dr["TR_IDX"].ToSafeString() == tbbef.Rows[j]["TR_IDX"].ToSafeString())
                            {
                                // The first row with the same TR_IDX wins, and rows that already
                                // have a phone are left alone.
                                dr["TR_PHONE"] = tbbef.Rows[j]["TR_PHONE"];
                                break;
                            }
                        }
                    }

                    if (dr["TR_GRADE"].ToSafeString() == "")
                    {
                        for (int j = 0; j < tbbef.Rows.Count; j++)
                        {
                            if (dr["TR_IDX"].ToSafeString() == tbbef.Rows[j]["TR_IDX"].ToSafeString())
                            {
                                // The copied code is turned into a display name through
                                // grade_cbostr, so "32" gives 고2. A code not in the list sets
                                // TR_GRADE but leaves the name unchanged.
                                dr["TR_GRADE"] = tbbef.Rows[j]["TR_GRADE"];

                                
                                    
                                for (int k = 0; k < gradeArry.Length; k++)
                                {
                                    string[] gradeKV = gradeArry[k].Split(':');

                                    if (tbbef.Rows[j]["TR_GRADE"].ToSafeString() == gradeKV[0].ToString())
                                    {
                                        dr["TR_GRADE_NAME"] = gradeKV[1].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }


            }

            if (cbo_get_bef_phone_gb.SelectedItem == "excel")
            {
                // The popup gets this form as parentForm and returns right away. The filling
                // happens when get_excel_phone is called with the imported table.
                frmPopGetPhoneExcel frm = new frmPopGetPhoneExcel();
                frm.parentForm = this;
                frm.Show();
            }

            // The cookie is saved in both modes, so the next load starts with the same choice.
            bool isOk = dataConn.SetCookie(dataConn.Domain, "GET_BEF_PHONE_GB", cbo_get_bef_phone_gb.SelectedItem);


            dataConn.AddLog("일반:" + this.Text + ":학생정보(학년, 핸드폰번호) 가져오기", "");

        }


        /// <summary>
        /// Fills blank phones and grades from imported rows. A row matches when the student numbers
        /// are equal and the imported name contains the grid name as a substring. An empty grid
        /// name matches any imported name, because IndexOf of "" is 0. The first match wins.
        /// </summary>
        public void get_excel_phone(clsDataTable tbstuinfo)
        {
            string[] gradeArry = grade_cbostr.Split(',');
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                DataRow dr = tbtestresult.Rows[i];
                if (dr["TR_PHONE"].ToSafeString() == "")
                {
                    for (int j = 0; j < tbstuinfo.Rows.Count; j++)
                    {
                        if (tbstuinfo.Rows[j]["TR_M_NAME"].ToSafeString().IndexOf(dr["TR_M_NAME"].ToSafeString()) >= 0 &&
                            tbstuinfo.Rows[j]["TR_STU_NO"].ToSafeString() == dr["TR_STU_NO"].ToSafeString())
                        {
                            dr["TR_PHONE"] = tbstuinfo.Rows[j]["TR_PHONE"];
                            break;
                        }
                    }
                }
                if (dr["TR_GRADE"].ToSafeString() == "")
                {
                    for (int j = 0; j < tbstuinfo.Rows.Count; j++)
                    {
                        if (tbstuinfo.Rows[j]["TR_M_NAME"].ToSafeString().IndexOf(dr["TR_M_NAME"].ToSafeString()) >= 0 &&
                            tbstuinfo.Rows[j]["TR_STU_NO"].ToSafeString() == dr["TR_STU_NO"].ToSafeString())
                        {
                            string gradeName = tbstuinfo.Rows[j]["TR_GRADE_NAME"].ToSafeString();
                            // Normalizes the imported grade text before matching names in
                            // grade_cbostr. For example, "고등학교 1" loses "등", then "학교", then the
                            // space, and becomes "고1", which sets code 31. Text that still matches
                            // no name leaves the row blank.
                            gradeName = gradeName.Replace("등", "").Replace("학교", "").Replace(" ", "");
                            for (int k = 0; k < gradeArry.Length; k++)
                            {
                                string[] gradeKV = gradeArry[k].Split(':');
                                if (gradeName == gradeKV[1].ToString())
                                {
                                    dr["TR_GRADE"] = gradeKV[0].ToString();
                                    dr["TR_GRADE_NAME"] = gradeKV[1].ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches averages for the sheet and month range (no class filter) into tbtestavg, then
        /// opens the SMS form.
        /// </summary>
        private void btn_sms_Click(object sender, EventArgs e)
        {
            var dataConn = new dataConn();
            // 평균값 구하기
            string sqlParameter = "IN_M_BRANCH=" + dataConn.M_BRANCH +
                ",IN_TS_IDX=" + cbo_testsheet.SelectedItem +
                ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem +
                ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem;
            dataConn.requestSData("/job_app/galteno/report_print_S02.aspx", sqlParameter, ref tbtestavg);

            // The form receives the area table, the averages and this form as parentForm. Its
            // initGrid is called before the current rows are pushed in, and the form is shown
            // last.
            frm_result_sms frm = new frm_result_sms();
            frm.parentForm = this;
            frm.tbtestarea = tbtestarea;
            frm.tbtestavg = tbtestavg;
            frm.initGrid();
            frm.grd_testresult_refresh(tbtestresult);

            frm.Show();

            dataConn.AddLog("일반:" + this.Text + ":성적표 문자 전송", "TS_NAME=" + cbo_testsheet.SelectedText);
        }

        /// <summary>
        /// Repeats the search query and copies only TR_SMS_SENDED_DATE onto rows with the same
        /// TR_IDX. Other edited cells are kept, and rows missing from the reply keep their old
        /// value.
        /// </summary>
        public void sms_sended_reset()
        {
            //sms 전송여부를 업데이트 하기 위함
            var dataConn = new dataConn();
            clsDataTable tbreport = new clsDataTable();
            string sqlParameter = "IN_M_BRANCH=" + dataConn.M_BRANCH +
                ",IN_TS_IDX=" + cbo_testsheet.SelectedItem +
                ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem +
                ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem +
                ",IN_CLASS_NAME=" + Uri.EscapeUriString(cbo_class.SelectedItem);
            dataConn.requestSData("/job_app/galteno/report_print_S01.aspx", sqlParameter, ref tbreport);

            for (int i = 0; i < tbreport.Rows.Count; i++)
            {
                for (int j = 0; j < tbtestresult.Rows.Count; j++)
                {
                    if (tbreport.Rows[i]["TR_IDX"].ToSafeString() == tbtestresult.Rows[j]["TR_IDX"].ToSafeString())
                    {
                        tbtestresult.Rows[j]["TR_SMS_SENDED_DATE"] = tbreport.Rows[i]["TR_SMS_SENDED_DATE"]; // 문자보낸날짜
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// The part of the chosen file name after the last '.' picks the format: "xlsx" in any case
        /// goes to Excel, and anything else is written as CSV. A cancelled dialog leaves FileName
        /// empty and nothing is written.
        /// </summary>
        private void btn_excel_Click(object sender, EventArgs e)
        {
            if (grd_testresult.RowCount == 0)
            {
                MessageBox.Show("저장할 데이터가 없습니다.");
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "엑셀파일|*.xlsx|csv 파일|*.csv";
            dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            dlg.ShowDialog();
            if (dlg.FileName == "") return;

            string csv = dlg.FileName.Substring(dlg.FileName.LastIndexOf('.')).Replace(".", "");
            if (csv.ToLower() == "xlsx")
                make_excel_file(dlg.FileName);
            else
                make_csv_file(dlg.FileName);


            dataConn.AddLog("일반:" + this.Text + ":엑셀", "TS_NAME=" + cbo_testsheet.SelectedText);

        }
        /// <summary>
        /// Headers come from row 0's cells, which the caller's row-count check guarantees exist.
        /// Starting at index 2 skips CHK and ROWNO, so headerText[0] and [1] stay null and are
        /// never read.
        /// </summary>
        private void make_csv_file(string fileName)
        {
            string[] headerText = new string[grd_testresult.ColumnCount];
            for (int i = 2; i < grd_testresult.ColumnCount; i++)
                headerText[i] = grd_testresult.Rows[0].Cells[i].OwningColumn.HeaderText.ToString();

            Cursor.Current = Cursors.WaitCursor;

            // Any existing file is deleted first, and the text is written as UTF-8.
            if (System.IO.File.Exists(fileName)) System.IO.File.Delete(fileName);


            using (System.IO.StreamWriter file = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                string str = "";
                for (int j = 2; j < grd_testresult.ColumnCount; j++) //칼럼
                {
                    if (grd_testresult.ColumnVisible(j) == false) continue;
                    string strf = headerText[j];
                    // Only a value containing a double quote is quoted, with its inner quotes
                    // doubled, so a"b is written as "a""b".
                    if (strf.IndexOf("\"") < 0)
                        str += (str == "" ? "" : ",") + strf;
                    else
                        str += (str == "" ? "" : ",") + '"' + strf.Replace("\"", "\"\"") + '"';

                }
                file.WriteLine(str);

                for (int i = 0; i < grd_testresult.RowCount; i++) //행
                {
                    str = "";


                    // Data rows use the same index range and visibility test as the header, so the
                    // fields line up under their headers.
                    for (int j = 2; j < grd_testresult.ColumnCount; j++) //칼럼
                    {
                        if (grd_testresult.ColumnVisible(j) == false) continue;
                        string strf = grd_testresult.Rows[i].Cells[j].Value.ToString();
                        if (strf.IndexOf("\"") < 0)
                            str += (str == "" ? "" : ",") + strf;
                        else
                            str += (str == "" ? "" : ",") + '"' + strf.Replace("\"", "\"\"") + '"';

                    }
                    file.WriteLine(str);

                }
            }
            Cursor.Current = Cursors.Default;

            if (DialogResult.Yes == MessageBox.Show("csv 파일로 저장되었습니다. 열어서 확인 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                ClsUtil.Open(fileName);
            }

        }
        /// <summary>
        /// Exports the visible columns through Excel COM automation. Headers go in row 1, data
        /// starts in row 2, and sheet columns are numbered by counting only the visible grid
        /// columns.
        /// </summary>
        private void make_excel_file(string fileName)
        {

            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Microsoft.Office.Interop.Excel._Workbook xlWorkBook;
            Microsoft.Office.Interop.Excel._Worksheet xlWorkSheet;
            Microsoft.Office.Interop.Excel.Range range;

            object misValue = System.Reflection.Missing.Value;

            string[] headerText = new string[grd_testresult.ColumnCount];
            for (int i = 2; i < grd_testresult.ColumnCount; i++)
                headerText[i] = grd_testresult.Rows[0].Cells[i].OwningColumn.HeaderText.ToString();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlApp.Visible = false;
                bool waiting = true;
                // Excel can take a while to start, so this polls once a second until it reports
                // Ready and a throwaway workbook can be added. Exceptions thrown while it is still
                // starting are swallowed and the loop tries again. The probe workbook is closed
                // again without saving.
                while (waiting)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                    if (xlApp.Ready)
                    {
                        try
                        {
                            xlWorkBook = xlApp.Workbooks.Add("");
                            xlWorkBook.Close(false, Type.Missing, Type.Missing);
                            xlWorkBook = null;
                            waiting = false;
                        }
                        catch { }
                    }
                }
                Cursor.Current = Cursors.WaitCursor;

                // This is the workbook that gets saved. The probe workbook from the loop above is
                // already closed.
                xlWorkBook = xlApp.Workbooks.Add("");

                xlWorkSheet = xlWorkBook.ActiveSheet;
                int col = 0;

                for (int j = 2; j < grd_testresult.ColumnCount; j++) //칼럼
                {
                    if (grd_testresult.ColumnVisible(j) == false) continue;
                    col++;
                    xlWorkSheet.Cells[1, col] = headerText[j];
                }
                // The header style covers A1 through BA1, which is 53 columns, whatever the actual
                // column count.
                xlWorkSheet["A1", "BA1"].Font.Bold = true;
                xlWorkSheet["A1", "BA1"].VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                for (int i = 0; i < grd_testresult.RowCount; i++) //행
                {
                    int row = i + 2;
                    col = 0;

                    for (int j = 2; j < grd_testresult.ColumnCount; j++) //칼럼
                    {
                        if (grd_testresult.ColumnVisible(j) == false) continue;

                        col++;
                        // With the fixed columns from initGrid, sheet column 3 is the class name
                        // column. It gets text format before its value is assigned, so Excel keeps
                        // the value as typed.
                        if (col == 3)
                            xlWorkSheet.Cells[row, col].NumberFormat = "@";

                        xlWorkSheet.Cells[row, col] = grd_testresult.Rows[i].Cells[j].Value.ToString();
                        // Only red and orange cell backgrounds are carried over as fills. Other
                        // grid colors are dropped.
                        if (grd_testresult.Rows[i].Cells[j].Style.BackColor == Color.Red)
                            xlWorkSheet.Cells[row, col].Interior.Color = ColorTranslator.ToOle(Color.Red);

                        if (grd_testresult.Rows[i].Cells[j].Style.BackColor == Color.Orange)
                            xlWorkSheet.Cells[row, col].Interior.Color = ColorTranslator.ToOle(Color.Orange);


                    }
                }

                // AutoFit runs on the whole columns A through BA, so data widths are fitted as
                // well as the headers.
                range = xlWorkSheet["A1", "BA1"];
                range.EntireColumn.AutoFit();

                xlApp.Visible = false;
                xlApp.UserControl = false;

                // The old file is removed, then the workbook is saved as .xlsx without a password
                // or read-only recommendation.
                if (System.IO.File.Exists(fileName)) System.IO.File.Delete(fileName);
                xlWorkBook.SaveAs(fileName, XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, false, false, XlSaveAsAccessMode.xlNoChange,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                Cursor.Current = Cursors.Default;

                if (DialogResult.Yes == MessageBox.Show("엑셀로 저장되었습니다. 열어서 확인 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    ClsUtil.Open(fileName);
                }
            }
            catch (Exception e1)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Microsoft Excel 프로그램이 정상적으로 설치되어 있는지 확인이 필요합니다. Microsoft Excel이 아닌 타사의 제품을 설치하신 경우에는 csv 파일 형식을 선택하여 주십시오. ", "확인");

            }
            finally
            {
                // Runs whether or not the export succeeded, so the Excel instance started above is
                // handed to ClsUtil.QuitExcel.
                ClsUtil.QuitExcel(xlApp);
            }
        }

        /// <summary>
        /// Needs a sheet. It passes the sheet key, both months and the class name to frm_report_gb
        /// as plain fields before showing it.
        /// </summary>
        private void btn_jungper_Click(object sender, EventArgs e)
        {
            if (cbo_testsheet.SelectedItem == "")
            {
                MessageBox.Show("인쇄할 시험을 선택하여 주시기 바랍니다.");
                return;
            }


            frm_report_gb frm = new frm_report_gb();
            frm.parentForm = this;
            frm.ts_idx = cbo_testsheet.SelectedItem;
            frm.in_yyyymm_st = cbo_yyyymm_st.SelectedItem;
            frm.in_yyyymm_en = cbo_yyyymm_en.SelectedItem;
            frm.class_name = cbo_class.SelectedItem;
            frm.Show();
            dataConn.AddLog("일반:" + this.Text + ":문항분석표", "TS_NAME=" + cbo_testsheet.SelectedText);
        }
    }
}
