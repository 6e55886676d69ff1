/*
 * Lets a user pick a test sheet, a month range and a class, loads the matching test results from
 * server endpoints into an editable grid, and then acts on those rows. The row actions are: saving
 * edited student info, filling blank phone numbers and grades from an earlier test or from an
 * Excel import popup, opening print and item-analysis web pages, handing the rows to an SMS form,
 * requesting a standard-score calculation, and exporting to xlsx or csv. tbtestresult is the table
 * behind grd_testresult and is shared by every handler. initGrid must define its columns before
 * any handler writes rows, and the search handler rebuilds the table on each search. Changes to
 * the test sheet and to both month combos, and the four month-step buttons, all end in
 * reset_cbo_class so the class list follows the current filters. A KeyboardHook adds Ctrl+C and
 * Ctrl+V copying of the grade column as a "name^code" pair.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Text;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using classsDataTable;
using System.Threading;
using System.Drawing;

namespace GalteNo {
    public class frm_report_print_msu : Form {
        clsDataTable tbtestarea = new clsDataTable();
        /// <summary>
        /// Table behind grd_testresult. The Load handler replaces this instance with one built
        /// around the grid, and later handlers read and write rows through that instance, using
        /// RowPosition as the current row.
        /// </summary>
        clsDataTable tbtestresult = new clsDataTable();
        /// <summary>
        /// Filled by btn_sms_Click from the averages endpoint, then passed to the SMS form together
        /// with the result rows.
        /// </summary>
        clsDataTable tbtestavg = new clsDataTable();
        
        KeyboardHook kh;
        /// <summary>
        /// Becomes true on a left or right Control key-down and false on any key-up. For Ctrl held
        /// then C pressed, the flag is still true when C arrives, so the copy branch runs.
        /// </summary>
        bool controlIsUp = false;

        /// <summary>
        /// Comma-separated "code:name" pairs. It is the item list of the TR_GRADE_NAME combo
        /// column, and both fill routines split it: "12:초2" splits on ':' into code "12" and name
        /// "초2". The previous-test fill maps code to name; the Excel fill maps name to code.
        /// </summary>
        string grade_cbostr = "11:초1,12:초2,13:초3,14:초4,15:초5,16:초6,21:중1,22:중2,23:중3,31:고1,32:고2,33:고3,40:대학,50:일반";
        public frm_report_print_msu() {
            InitializeComponent();
        }

        /// <summary>
        /// initCombo runs first, so the combos and the class list are filled before the grid is
        /// built. After initGrid, tbtestresult is replaced by a table constructed from the grid,
        /// and that instance is the one every later handler uses.
        /// </summary>
        private void frm_report_print_Load(object sender, EventArgs e) {
            initCombo();
            initGrid();

            tbtestresult = new clsDataTable(grd_testresult);
            
            kh = new KeyboardHook(true);
            kh.KeyDown += new KeyboardHook.LocalKeyEventHandler(Kh_KeyDown);
            kh.KeyUp += new KeyboardHook.LocalKeyEventHandler(Kh_KeyUp);
        }

        /// <summary>
        /// Any key release clears the flag, so Ctrl+C only fires while no key has been released
        /// since Control went down.
        /// </summary>
        private void Kh_KeyUp(Keys key, bool Shift, bool Ctrl, bool Alt) {
            controlIsUp = false;
        }

        /// <summary>
        /// Keys are compared by their enum names. Both shortcuts act only while the grid has focus
        /// and the current column is TR_GRADE_NAME. Copy joins the current row's grade name and
        /// hidden code with '^'. For example, name "중1" and code "21" give "중1^21".
        /// </summary>
        private void Kh_KeyDown(Keys key, bool Shift, bool Ctrl, bool Alt) {
            if (key.ToString() == "LControlKey" || key.ToString() == "RControlKey") controlIsUp = true;

            if(key.ToString() == "C" && controlIsUp) {
                if (grd_testresult.Focused() && grd_testresult.CurrentColumn() == "TR_GRADE_NAME") {
                    string copystr = Operator.ToSafeString(tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE_NAME"]) + "^" + Operator.ToSafeString(tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE"]);
                    Clipboard.SetText(copystr);
                }
            }
            if (key.ToString() == "V" && controlIsUp) {
                if (grd_testresult.Focused() && grd_testresult.CurrentColumn() == "TR_GRADE_NAME") {
                    string copystr = Clipboard.GetText();
                    // Clipboard text without a '^' yields a single part and is ignored. Otherwise
                    // part 0 becomes the displayed name and part 1 the hidden TR_GRADE code, after
                    // extinct_CellControls is called on the grid.
                    if (copystr.Split('^').Length > 1) {
                        grd_testresult.extinct_CellControls();
                        tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE_NAME"] = copystr.Split('^')[0];
                        tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE"] = copystr.Split('^')[1];
                    }
                }
            }
        }

        /// <summary>
        /// Fills the two month combos, the lookup-mode combo and the test-sheet combo, then loads
        /// the class list for those selections.
        /// </summary>
        private void initCombo() {
            //년월
            for (int i = 0; i < 26; i++) {
                // i runs 0..25, so the offsets run from -24 to +1 months and the list spans two
                // years back to one month ahead, oldest first.
                DateTime dt = DateTime.Now.AddMonths(-24 + i);
                string cval = dt.ToString("yyyy-MM");
                cbo_yyyymm_st.Add(cval, cval);
                cbo_yyyymm_en.Add(cval, cval);
                // The start month defaults to last month and the end month to the current month.
                if (cval == DateTime.Now.AddMonths(-1).ToString("yyyy-MM")) cbo_yyyymm_st.SelectedItem = cval;
                if (cval == DateTime.Now.ToString("yyyy-MM")) cbo_yyyymm_en.SelectedItem = cval;
            }

            cbo_get_bef_phone_gb.Add("before", "이전 시험");
            cbo_get_bef_phone_gb.Add("excel", "엑셀파일");
            cbo_get_bef_phone_gb.SelectedItem = "before";

            dataConn conn = new dataConn();
            string get_bef_phone_gb = conn.GetCookie(dataConn.Domain, "GET_BEF_PHONE_GB");
            // The cookie holds the mode saved by btn_get_bef_phone_Click the last time it ran.
            // With no stored value, the first entry ("before") is used.
            if (get_bef_phone_gb != "") cbo_get_bef_phone_gb.SelectedItem = get_bef_phone_gb;
            else cbo_get_bef_phone_gb.SelectedIndex = 0;

            //시험지.. 
            string param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_TITLE=,IN_TS_TESTTYPE=msu,IN_TS_ACTIVE=1";
            // Only active sheets of test type msu are requested. Combo entries are added in
            // tbtestsheet row order, which lets handlers read
            // tbtestsheet.Rows[cbo_testsheet.SelectedIndex].
            conn.requestSData("/job_app/galteno/testsheet_S01.aspx", param, ref tbtestsheet);

            for (int i = 0; i < tbtestsheet.Rows.Count; i++) {
                cbo_testsheet.Add(Operator.ToSafeString(tbtestsheet.Rows[i]["TS_IDX"]), Operator.ToSafeString(tbtestsheet.Rows[i]["TS_TITLE"]));
            }

            reset_cbo_class();
        }

        /// <summary>
        /// Asks the server for the class names used by the selected test sheet within the month
        /// range, and rebuilds cbo_class from them. Key and display text are both the class name.
        /// </summary>
        private void reset_cbo_class() {
            dataConn conn = new dataConn();
            clsDataTable tbclass = new clsDataTable();

            string param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem + ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem;
            conn.requestSData("/job_app/galteno/class_S01.aspx", param, ref tbclass);

            cbo_class.Clear();
            // A blank first entry is added and selected after each rebuild, so a class picked
            // earlier is dropped whenever the test sheet or months change. The blank value is what
            // the search sends as IN_CLASS_NAME.
            cbo_class.Add("", "");
            for (int i = 0; i < tbclass.Rows.Count; i++) {
                cbo_class.Add(Operator.ToSafeString(tbclass.Rows[i]["TR_CLASS_NAME"]), Operator.ToSafeString(tbclass.Rows[i]["TR_CLASS_NAME"]));
            }
            cbo_class.SelectedIndex = 0;
        }

        /// <summary>
        /// Defines each grid column and its matching table column in the same order. The exports
        /// rely on that order: they start at grid index 2, skipping CHK and ROWNO, and skip the
        /// hidden columns added later.
        /// </summary>
        private void initGrid() {
            grd_testresult.GridColumnClear(true);

            tbtestresult.Clear();
            tbtestresult.Columns.Clear();
            // Visible columns; their positions among the exported columns fix the Excel
            // text-format column. Counting visible columns from index 2 gives TR_M_NAME=1,
            // TR_STU_NO=2, TR_CLASS_NAME=3, TR_GRADE_NAME=4 and TR_PHONE=5.
            grd_testresult.AddGridHeaderColumn("선택", "CHK", 50, "center", "CheckBox", true, true);
            grd_testresult.AddGridHeaderColumn("NO", "ROWNO", 50, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("이름", "TR_M_NAME", 80, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("학번", "TR_STU_NO", 80, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("학급명", "TR_CLASS_NAME", 140, "center", "Text", true, true);
            // Combo column fed by grade_cbostr. Picking an entry raises CellSelectedValueChanged,
            // which writes the code into the hidden TR_GRADE.
            grd_testresult.AddGridHeaderColumn("학년", "TR_GRADE_NAME", 80, "center", "Combo", true, true, grade_cbostr);
            grd_testresult.AddGridHeaderColumn("핸드폰번호", "TR_PHONE", 120, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("총점원점수", "TR_TSCORE", 100, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("표준점수", "TR_STDSCORE", 100, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("선택과목", "TR_SELKWA_NAME", 120, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("공통과목원점수", "TR_COMMON_SCORE", 100, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("선택과목원점수", "TR_SELKWA_SCORE", 100, "center", "Text", false, true);

            tbtestresult.Columns.Add("CHK", typeof(Boolean));
            tbtestresult.Columns.Add("ROWNO", typeof(String));
            tbtestresult.Columns.Add("TR_M_NAME", typeof(String));
            tbtestresult.Columns.Add("TR_STU_NO", typeof(String));
            tbtestresult.Columns.Add("TR_CLASS_NAME", typeof(String));
            tbtestresult.Columns.Add("TR_GRADE_NAME", typeof(String));
            tbtestresult.Columns.Add("TR_PHONE", typeof(String));
            tbtestresult.Columns.Add("TR_TSCORE", typeof(String));
            tbtestresult.Columns.Add("TR_STDSCORE", typeof(String));
            tbtestresult.Columns.Add("TR_SELKWA_NAME", typeof(String));
            tbtestresult.Columns.Add("TR_COMMON_SCORE", typeof(String));
            tbtestresult.Columns.Add("TR_SELKWA_SCORE", typeof(String));
            

            // Width-0 columns flagged false carry the keys and values the other handlers need:
            // TR_IDX for print, save and SMS matching, TR_GRADE for save, and TR_SMS_SENDED_DATE
            // for the SMS form. They are not shown to the user.
            grd_testresult.AddGridHeaderColumn("", "TR_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_TS_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_BRANCH", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_GRADE", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_SMS_SENDED_DATE", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_STDSCORE100", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_AVG_STDSCORE", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TA_NAME", 0, "center", "Text", false, false);

            tbtestresult.Columns.Add("TR_IDX", typeof(String));
            tbtestresult.Columns.Add("TR_TS_IDX", typeof(String));
            tbtestresult.Columns.Add("TR_BRANCH", typeof(String));
            tbtestresult.Columns.Add("TR_GRADE", typeof(String));
            tbtestresult.Columns.Add("TR_SMS_SENDED_DATE", typeof(String));
            tbtestresult.Columns.Add("TR_STDSCORE100", typeof(String));
            tbtestresult.Columns.Add("TR_AVG_STDSCORE", typeof(String));
            tbtestresult.Columns.Add("TA_NAME", typeof(String));

            grd_testresult.DataSource = tbtestresult;
        }

        /// <summary>
        /// The search box and grid take the form width minus 24. The grid stretches to 15 px above
        /// the bottom, and the excel and print buttons stay 12 and 107 px from the right edge.
        /// </summary>
        private void frm_report_print_Resize(object sender, EventArgs e) {
            ctlSBox1.Width = this.Width - 24;
            grd_testresult.Width = this.Width - 24;
            grd_testresult.Height = this.Height - grd_testresult.Top - 15;

            btn_print.Left = this.Width - btn_print.Width - 107;
            btn_excel.Left = this.Width - btn_excel.Width - 12;
        }

        /// <summary>
        /// Subject code of the selected test sheet. "1" or "2" shows the standard-score button and
        /// selects the msu problem-list page in btn_jungper_Click; any other value hides the button
        /// and selects the general page.
        /// </summary>
        string TS_KWAMOK = "";
        clsDataTable tbtestsheet = new clsDataTable();
        /// <summary>
        /// Reads the sheet row by combo index, which matches because initCombo added the entries in
        /// tbtestsheet row order.
        /// </summary>
        private void cbo_testsheet_SelectedValueChanged(int index, string codeid, string codenm) {
            TS_KWAMOK = Operator.ToSafeString(tbtestsheet.Rows[cbo_testsheet.SelectedIndex]["TS_KWAMOK"]);
            if(TS_KWAMOK == "1" || TS_KWAMOK == "2") {
                btn_stdscore_save.Visible = true;
            } else {
                btn_stdscore_save.Visible = false;
            }

            reset_cbo_class();
        }

        private void cbo_yyyymm_st_SelectedValueChanged(int index, string codeid, string codenm) {
            reset_cbo_class();
        }

        private void cbo_yyyymm_en_SelectedValueChanged(int index, string codeid, string codenm) {
            reset_cbo_class();
        }

        /// <summary>
        /// Parses "yyyy-MM" plus "-01" into a date and steps one month back. The code treats an
        /// empty SelectedItem afterwards as the month not being listed, so it inserts that month at
        /// index 0 to keep the list oldest-first. For example, pressing this at the first entry (24
        /// months back) inserts and selects the month 25 months back.
        /// </summary>
        private void btn_month_st_left_Click(object sender, EventArgs e) {
            string SELECTED_YYYYMM = cbo_yyyymm_st.SelectedItem;
            DateTime date = Convert.ToDateTime(SELECTED_YYYYMM + "-01");
            date = date.AddMonths(-1);
            string NEW_YYYYMM = date.ToString("yyyy-MM");
            cbo_yyyymm_st.SelectedItem = NEW_YYYYMM;
            if (cbo_yyyymm_st.SelectedItem == "") { 
                cbo_yyyymm_st.Insert(NEW_YYYYMM, NEW_YYYYMM, 0); 
                cbo_yyyymm_st.SelectedItem = NEW_YYYYMM; 
            }

            reset_cbo_class();
        }

        /// <summary>
        /// Same as the left button but one month forward. An unlisted month is appended at the end,
        /// since it is later than every entry.
        /// </summary>
        private void btn_month_st_right_Click(object sender, EventArgs e) {
            string SELECTED_YYYYMM = cbo_yyyymm_st.SelectedItem;
            DateTime date = Convert.ToDateTime(SELECTED_YYYYMM + "-01");
            date = date.AddMonths(1);
            string NEW_YYYYMM = date.ToString("yyyy-MM");
            cbo_yyyymm_st.SelectedItem = NEW_YYYYMM;
            if (cbo_yyyymm_st.SelectedItem == "") {
                cbo_yyyymm_st.Add(NEW_YYYYMM, NEW_YYYYMM);
                cbo_yyyymm_st.SelectedItem = NEW_YYYYMM;
            }
            
            reset_cbo_class();
        }

        /// <summary>
        /// End-month counterpart of btn_month_st_left_Click, inserting unlisted earlier months at
        /// the top.
        /// </summary>
        private void btn_month_en_left_Click(object sender, EventArgs e) {
            string SELECTED_YYYYMM = cbo_yyyymm_en.SelectedItem;
            DateTime date = Convert.ToDateTime(SELECTED_YYYYMM + "-01");
            date = date.AddMonths(-1);
            string NEW_YYYYMM = date.ToString("yyyy-MM");
            cbo_yyyymm_en.SelectedItem = NEW_YYYYMM;
            if (cbo_yyyymm_en.SelectedItem == "") {
                cbo_yyyymm_en.Insert(NEW_YYYYMM, NEW_YYYYMM, 0);
                cbo_yyyymm_en.SelectedItem = NEW_YYYYMM;
            }
            
            reset_cbo_class();
        }

        /// <summary>
        /// End-month counterpart of btn_month_st_right_Click, appending unlisted later months at
        /// the end.
        /// </summary>
        private void btn_month_en_right_Click(object sender, EventArgs e) {
            string SELECTED_YYYYMM = cbo_yyyymm_en.SelectedItem;
            DateTime date = Convert.ToDateTime(SELECTED_YYYYMM + "-01");
            date = date.AddMonths(1);
            string NEW_YYYYMM = date.ToString("yyyy-MM");
            cbo_yyyymm_en.SelectedItem = NEW_YYYYMM;
            if (cbo_yyyymm_en.SelectedItem == "") {
                cbo_yyyymm_en.Add(NEW_YYYYMM, NEW_YYYYMM);
                cbo_yyyymm_en.SelectedItem = NEW_YYYYMM;
            }
            
            reset_cbo_class();
        }

        /// <summary>
        /// Keeps the hidden TR_GRADE code of the edited row in step with the grade name chosen in
        /// the combo column. That code is what btn_save_Click sends.
        /// </summary>
        private void grd_testresult_CellSelectedValueChanged(int row, int col, string codeid, string codenm) {
            tbtestresult.Rows[row]["TR_GRADE"] = codeid;
        }

        /// <summary>
        /// Reloads the grid for the selected test sheet, months and class. A test sheet is
        /// required; the class may be blank.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e) {
            if(cbo_testsheet.SelectedItem == "") {
                MessageBox.Show("시험지를 선택하여 주시기 바랍니다.");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // The rows and columns are rebuilt through initGrid, and the grid is detached from the
            // table while rows are copied in, then rebound after the loop.
            tbtestresult.ClearData();
            initGrid();
            grd_testresult.DataSource = null;

            clsDataTable emptytb = new clsDataTable();
            dataConn conn = new dataConn();
            // Only the class name is URI-escaped, as it is free text from the server list. The
            // other values are codes and months.
            string param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem + ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem + ",IN_CLASS_NAME=" + Uri.EscapeUriString(cbo_class.SelectedItem);
            conn.requestSData("/job_app/galteno/report_print_msu_S01.aspx", param, ref emptytb);
            
            grd_testresult.loadstatus = false;

            for (int i = 0; i < emptytb.Rows.Count; i++) {
                // AddRow moves RowPosition to the new row, and each field is then written at that
                // index. ROWNO is 1-based: the first server row gets "1". CHK starts at 0, so
                // nothing is selected after a search.
                tbtestresult.AddRow();
                int rowPosition = tbtestresult.RowPosition;
                tbtestresult.Rows[rowPosition]["CHK"] = 0;
                tbtestresult.Rows[rowPosition]["ROWNO"] = (i + 1).ToString();
                tbtestresult.Rows[rowPosition]["TR_M_NAME"]        = emptytb.Rows[i]["TR_M_NAME"];
                tbtestresult.Rows[rowPosition]["TR_STU_NO"]        = emptytb.Rows[i]["TR_STU_NO"];
                tbtestresult.Rows[rowPosition]["TR_CLASS_NAME"]    = emptytb.Rows[i]["TR_CLASS_NAME"];
                tbtestresult.Rows[rowPosition]["TR_GRADE_NAME"]    = emptytb.Rows[i]["TR_GRADE_NAME"];
                tbtestresult.Rows[rowPosition]["TR_PHONE"]         = emptytb.Rows[i]["TR_PHONE"];
                tbtestresult.Rows[rowPosition]["TR_TSCORE"]         = emptytb.Rows[i]["TR_TSCORE"];
                tbtestresult.Rows[rowPosition]["TR_STDSCORE"]       = emptytb.Rows[i]["TR_STDSCORE"];
                tbtestresult.Rows[rowPosition]["TR_SELKWA_NAME"]    = emptytb.Rows[i]["TR_SELKWA_NAME"];
                tbtestresult.Rows[rowPosition]["TR_COMMON_SCORE"]   = emptytb.Rows[i]["TR_COMMON_SCORE"];
                tbtestresult.Rows[rowPosition]["TR_SELKWA_SCORE"]   = emptytb.Rows[i]["TR_SELKWA_SCORE"];

                tbtestresult.Rows[rowPosition]["TR_IDX"] = emptytb.Rows[i]["TR_IDX"];
                tbtestresult.Rows[rowPosition]["TR_TS_IDX"] = emptytb.Rows[i]["TR_TS_IDX"];
                tbtestresult.Rows[rowPosition]["TR_BRANCH"] = emptytb.Rows[i]["TR_BRANCH"];
                tbtestresult.Rows[rowPosition]["TR_GRADE"] = emptytb.Rows[i]["TR_GRADE"];
                tbtestresult.Rows[rowPosition]["TR_SMS_SENDED_DATE"] = emptytb.Rows[i]["TR_SMS_SENDED_DATE"];
                tbtestresult.Rows[rowPosition]["TR_STDSCORE100"]    = emptytb.Rows[i]["TR_STDSCORE100"];
                tbtestresult.Rows[rowPosition]["TR_AVG_STDSCORE"]   = emptytb.Rows[i]["TR_AVG_STDSCORE"];
                tbtestresult.Rows[rowPosition]["TA_NAME"]           = emptytb.Rows[i]["TA_NAME"];
                tbtestresult.Rows[rowPosition]["_status"] = "";
            }
            if (tbtestresult.Rows.Count > 0) tbtestresult.RowPosition = 1;
            
            grd_testresult.DataSource = tbtestresult;
            
            Cursor.Current = Cursors.Default;

            dataConn.AddLog("수능영역:" + this.Text + ":검색", param);
        }

        /// <summary>
        /// Toggles on the button's own text. The first press sets CHK to 1 on every row and
        /// relabels the button; the next press sets all to 0 and restores the label.
        /// </summary>
        private void btn_select_Click(object sender, EventArgs e) {
            if (((Button)sender).Text == "전체선택") {
                ((Button)sender).Text = "전체취소";
                for (int i = 0; i < tbtestresult.Rows.Count; i++) tbtestresult.Rows[i]["CHK"] = 1;
            } else { 
                ((Button)sender).Text = "전체선택";
                for (int i = 0; i < tbtestresult.Rows.Count; i++) tbtestresult.Rows[i]["CHK"] = 0;
            }
        }

        /// <summary>
        /// Joins the TR_IDX of checked rows with '|'. For example, checked rows with TR_IDX 5 and 9
        /// give "5|9". It then opens the web report for those students with isprint=Y.
        /// </summary>
        private void btn_print_Click(object sender, EventArgs e) {
            string print_tr_idx_list = string.Empty;
            for (int i = 0; i < tbtestresult.Rows.Count; i++) {
                if (Operator.ToSafeBool(tbtestresult.Rows[i]["CHK"]) == false) continue;
                print_tr_idx_list += (print_tr_idx_list == "" ? "" : "|") + Operator.ToSafeString(tbtestresult.Rows[i]["TR_IDX"]);
            }

            // With no row checked the list stays empty and nothing is opened.
            if (print_tr_idx_list == "") {
                MessageBox.Show("인쇄할 학생을 선택하여 주시기 바랍니다.");
                return;
            }

            string url = "";
            url = dataConn.Domain + "/application/GalteNo/moi_report_msu_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + cbo_testsheet.SelectedItem + "&tr_idx_list=" + print_tr_idx_list + "&isprint=Y";
            ClsUtil.Open(url);

            dataConn.AddLog("수능영역:" + this.Text + ":인쇄", "TS_NAME=" + cbo_testsheet.SelectedText);
        }

        /// <summary>
        /// Sends every row, checked or not, as hand-built JSON. Each row becomes an object keyed
        /// "3" holding a one-element array, with commas only between objects. Two rows give
        /// {"test_result_stuinfo_T01":[{"3":[{…}]},{"3":[{…}]}]}, and an empty grid gives an empty
        /// array.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e) {
            StringBuilder json = new StringBuilder();
            string data = string.Empty;

            DataRow tr;

            for (int i = 0; i < tbtestresult.Rows.Count; i++) {
                tr = tbtestresult.Rows[i];
                // Values are trimmed. Name, student number and class name are URI-escaped; TR_IDX,
                // TR_GRADE and TR_PHONE are inserted as they are.
                json.Append("\r\n{\"3\":[{\r\n" + 
                "    \"TR_IDX\":\"" + Operator.ToSafeString(tr["TR_IDX"]).Trim() + "\",\r\n" + 
                "    \"TR_GRADE\":\"" + Operator.ToSafeString(tr["TR_GRADE"]).Trim() + "\",\r\n" +
                "    \"TR_PHONE\":\"" + Operator.ToSafeString(tr["TR_PHONE"]).Trim() + "\",\r\n" +
                "    \"TR_M_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(tr["TR_M_NAME"]).Trim()) + "\",\r\n" +
                "    \"TR_STU_NO\":\"" + Uri.EscapeUriString(Operator.ToSafeString(tr["TR_STU_NO"]).Trim()) + "\",\r\n" +
                "    \"TR_CLASS_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(tr["TR_CLASS_NAME"]).Trim()) + "\"\r\n" +
                "}]}\r\n" +
                (i < tbtestresult.Rows.Count - 1 ? "," : ""));
            }

            data = "{\"test_result_stuinfo_T01\":[" + json.ToString() + "]}";

            dataConn conn = new dataConn();
            DataTable result_dt = conn.requestData("/job_app/galteno/test_result_stuinfo_T01.aspx", data);
            // The server's first result row decides the outcome: RESULT "OK" means success, and
            // otherwise its DESCRIPTION is shown.
            if (Operator.ToSafeString(result_dt.Rows[0]["RESULT"]) == "OK") {
                MessageBox.Show("저장이 완료되었습니다.");

                dataConn.AddLog("수능영역:" + this.Text + ":학생정보저장", "");

            } else MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(result_dt.Rows[0]["DESCRIPTION"]) + "]");
        }

        /// <summary>
        /// Fills only blank phone and grade fields; values already present are kept. "before" mode
        /// copies them from the previous test's results, and "excel" mode opens the import popup.
        /// The chosen mode is saved to the cookie either way, for initCombo to restore next time.
        /// </summary>
        private void btn_get_bef_phone_Click(object sender, EventArgs e) {
            dataConn conn = new dataConn();

            if (cbo_get_bef_phone_gb.SelectedItem == "before") {
                string[] arr_grade = grade_cbostr.Split(',');

                clsDataTable bef_testresult_tb = new clsDataTable();
                //이전시험조회
                string prev_param = "IN_TS_IDX=" + cbo_testsheet.SelectedItem;
                // Previous results are requested by test sheet index alone, and rows are matched
                // to grid rows by TR_IDX.
                conn.requestSData("/job_app/galteno/report_print_S03.aspx", prev_param, ref bef_testresult_tb);

                for (int i = 0; i < tbtestresult.Rows.Count; i++) {
                    DataRow row = tbtestresult.Rows[i];
                    if (Operator.ToSafeString(row["TR_PHONE"]) == "") {
                        // Linear scan for each grid row with a blank phone; the first previous row
                        // with the same TR_IDX supplies the phone.
                        for (int v2 = 0; v2 < bef_testresult_tb.Rows.Count; v2++) {
                            if (Operator.ToSafeString(row["TR_IDX"]) == Operator.ToSafeString(bef_testresult_tb.Rows[v2]["TR_IDX"])) {
                                row["TR_PHONE"] = bef_testresult_tb.Rows[v2]["TR_PHONE"];
                                break;
                            }
                        }
                    }

                    if (Operator.ToSafeString(row["TR_GRADE"]) == "") {
                        for (int v2 = 0; v2 < bef_testresult_tb.Rows.Count; v2++) {
                            if (Operator.ToSafeString(row["TR_IDX"]) == Operator.ToSafeString(bef_testresult_tb.Rows[v2]["TR_IDX"])) {
                                row["TR_GRADE"] = bef_testresult_tb.Rows[v2]["TR_GRADE"];
                                // The copied code is looked up in grade_cbostr to set the display
                                // name. For example, code "23" finds "23:중3" and sets the name
                                // "중3". A code not in the list leaves the name unchanged.
                                for (int j = 0; j < arr_grade.Length; j++) {
                                    string[] arr = arr_grade[j].Split(':');
                                    if (Operator.ToSafeString(bef_testresult_tb.Rows[v2]["TR_GRADE"]) == arr[0].ToString()) {
                                        row["TR_GRADE_NAME"] = arr[1].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            if (cbo_get_bef_phone_gb.SelectedItem == "excel") {
                // The popup gets a reference to this form through parentForm and is shown
                // non-modally.
                frmPopGetPhoneExcel fm = new frmPopGetPhoneExcel();
                fm.parentForm = this;
                fm.Show();
            }

            //이번에 선택한 기준을 save
            bool rtn = conn.SetCookie(dataConn.Domain, "GET_BEF_PHONE_GB", cbo_get_bef_phone_gb.SelectedItem);

            dataConn.AddLog("수능영역:" + this.Text + ":학생정보(학년, 핸드폰번호) 가져오기", "");
        }

        /// <summary>
        /// Fills blank phones and grades from imported rows, matching on student number plus name
        /// rather than TR_IDX. An imported name matches when it contains the grid name. An empty
        /// grid name is contained in any string, so it then matches on student number alone.
        /// </summary>
        public void get_excel_phone(clsDataTable tbstuinfo) {
            string[] arr_grade = grade_cbostr.Split(',');

            //기존테이블 핸드폰번호 첫번째 빈값 찾아서 핸드폰번호 넣고
            //다시 시작
            //더이상 핸드폰번호가 없을 때까지

            for (int i1 = 0; i1 < tbtestresult.Rows.Count; i1++) {
                DataRow row = tbtestresult.Rows[i1];
                if (Operator.ToSafeString(row["TR_PHONE"]) == "") {
                    for (int i2 = 0; i2 < tbstuinfo.Rows.Count; i2++) {
                        //id매칭시키면안됨
                        if (Operator.ToSafeString(tbstuinfo.Rows[i2]["TR_M_NAME"]).IndexOf(Operator.ToSafeString(row["TR_M_NAME"])) >= 0 &&
                            Operator.ToSafeString(tbstuinfo.Rows[i2]["TR_STU_NO"]) == Operator.ToSafeString(row["TR_STU_NO"])) {
                            // The first matching import row supplies the phone.
                            row["TR_PHONE"] = tbstuinfo.Rows[i2]["TR_PHONE"];
                            break;
                        }
                    }
                }
                if (Operator.ToSafeString(row["TR_GRADE"]) == "") {
                    for (int i2 = 0; i2 < tbstuinfo.Rows.Count; i2++) {
                        //id매칭시키면안됨
                        if (Operator.ToSafeString(tbstuinfo.Rows[i2]["TR_M_NAME"]).IndexOf(Operator.ToSafeString(row["TR_M_NAME"])) >= 0 &&
                            Operator.ToSafeString(tbstuinfo.Rows[i2]["TR_STU_NO"]) == Operator.ToSafeString(row["TR_STU_NO"])) {
                            // The imported grade text is normalised before it is matched against
                            // the names in grade_cbostr. For example, "고등학교 2" loses "등", then
                            // "학교", then the space, giving "고2", which maps to code "32". Text
                            // matching no name leaves the grade blank.
                            string grade_name = Operator.ToSafeString(tbstuinfo.Rows[i2]["TR_GRADE_NAME"]);
                            grade_name = grade_name.Replace("등", "").Replace("학교", "").Replace(" ", "");
                            for (int j = 0; j < arr_grade.Length; j++) {
                                string[] arr = arr_grade[j].Split(':');
                                if (grade_name == arr[1].ToString()) {
                                    row["TR_GRADE"] = arr[0].ToString();
                                    row["TR_GRADE_NAME"] = arr[1].ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads average data for the same test sheet and months (class is not sent), then opens
        /// the SMS form non-modally over the current result rows, so this form stays usable while
        /// it is open.
        /// </summary>
        private void btn_sms_Click(object sender, EventArgs e) {
            dataConn conn = new dataConn();

            //평균정보
            string param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem + ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem;
            // tbtestavg is passed by ref, and the requested table lands in the field that is
            // handed to the SMS form below.
            conn.requestSData("/job_app/galteno/report_print_S02.aspx", param, ref tbtestavg);

            frm_result_sms fm = new frm_result_sms();
            fm.parentForm = this;
            fm.tbtestarea = tbtestarea;
            fm.tbtestavg = tbtestavg;
            fm.ts_testtype = "msu";
            fm.initGrid();
            fm.grd_testresult_refresh(tbtestresult);
            fm.Show();

            dataConn.AddLog("수능영역:" + this.Text + ":성적표 문자 전송", "TS_NAME=" + cbo_testsheet.SelectedText);
        }

        /// <summary>
        /// Public refresh of the sent-date column only. It reruns the search query with the current
        /// filters and copies TR_SMS_SENDED_DATE into grid rows with the same TR_IDX. Other
        /// columns, including unsaved edits, are left alone, and server rows not in the grid are
        /// ignored.
        /// </summary>
        public void sms_sended_reset() {
            clsDataTable emptytb = new clsDataTable();
            dataConn conn = new dataConn();
            string param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem + ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem + ",IN_CLASS_NAME=" + Uri.EscapeUriString(cbo_class.SelectedItem);
            conn.requestSData("/job_app/galteno/report_print_msu_S01.aspx", param, ref emptytb);

            for (int j = 0; j < emptytb.Rows.Count; j++) {
                for (int i = 0; i < tbtestresult.Rows.Count; i++) {
                    if (Operator.ToSafeString(emptytb.Rows[j]["TR_IDX"]) == Operator.ToSafeString(tbtestresult.Rows[i]["TR_IDX"])) {
                        tbtestresult.Rows[i]["TR_SMS_SENDED_DATE"] = emptytb.Rows[j]["TR_SMS_SENDED_DATE"];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Needs at least one row, which also guarantees that the exporters can read headers from
        /// Rows[0]. Cancelling the dialog leaves FileName empty and ends here.
        /// </summary>
        private void btn_excel_Click(object sender, EventArgs e) {
            if (grd_testresult.RowCount == 0) {
                MessageBox.Show("저장할 데이터가 없습니다.");
                return;
            }
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "엑셀파일|*.xlsx|csv 파일|*.csv";
            sf.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            sf.ShowDialog();

            if (sf.FileName == "") return;

            // The text after the last dot picks the format: "xlsx" in any case goes to Excel, and
            // anything else writes csv.
            string fileExt = sf.FileName.Substring(sf.FileName.LastIndexOf('.')).Replace(".", "");
            if (fileExt.ToLower() == "xlsx") make_excel_file(sf.FileName);
            else make_csv_file(sf.FileName);

            dataConn.AddLog("수능영역:" + this.Text + ":엑셀", "TS_NAME=" + cbo_testsheet.SelectedText);
        }

        /// <summary>
        /// Writes a header line and one line per grid row, using only visible columns from index 2
        /// on. The file is UTF-8, and an existing file at the path is replaced.
        /// </summary>
        private void make_csv_file(string fileName) {
            string[] exceltitle = new string[grd_testresult.ColumnCount];
            for (int i = 2; i < grd_testresult.ColumnCount; i++) exceltitle[i] = grd_testresult.Rows[0].Cells[i].OwningColumn.HeaderText.ToString();

            Cursor.Current = Cursors.WaitCursor;

            if (File.Exists(fileName)) File.Delete(fileName);

            using (StreamWriter outputFile = new StreamWriter(fileName, false, Encoding.GetEncoding("utf-8"))) {
                string contents = "";
                for (int j = 2; j < grd_testresult.ColumnCount; j++) {
                    if (grd_testresult.ColumnVisible(j) == false) continue;
                    string exceltitleT = exceltitle[j];
                    // A field is quoted only when it contains a double quote, which is doubled.
                    // For example, a"b is written as "a""b".
                    if (exceltitleT.IndexOf("\"") >= 0) contents += (contents == "" ? "" : ",") + "\"" + exceltitleT.Replace("\"", "\"\"") + "\""; else contents += (contents == "" ? "" : ",") + exceltitleT;
                }
                outputFile.WriteLine(contents);

                for (int i = 0; i < grd_testresult.RowCount; i++) {
                    contents = "";
                    for (int j = 2; j < grd_testresult.ColumnCount; j++) {
                        if (grd_testresult.ColumnVisible(j) == false) continue;
                        string gridT = grd_testresult.Rows[i].Cells[j].Value.ToString(); ;
                        if (gridT.IndexOf("\"") >= 0) contents += (contents == "" ? "" : ",") + "\"" + gridT.Replace("\"", "\"\"") + "\""; else contents += (contents == "" ? "" : ",") + gridT;
                    }

                    outputFile.WriteLine(contents);
                }
            }

            Cursor.Current = Cursors.Default;

            if (DialogResult.Yes == MessageBox.Show("csv 파일로 저장되었습니다. 열어서 확인 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                ClsUtil.Open(fileName);
            }
        }

        /// <summary>
        /// Exports the visible columns from index 2 on through a hidden Excel instance. Headers go
        /// in row 1 and data from row 2. Any failure shows a message suggesting csv, and QuitExcel
        /// in finally runs on success, on failure and after the catch's return.
        /// </summary>
        private void make_excel_file(string fileName) {
            Excel.Application xlApp = null;
            Excel._Workbook xlWorkBook;
            Excel._Worksheet xlWorkSheet;
            Excel.Range range;

            object misValue = Missing.Value;

            string[] exceltitle = new string[grd_testresult.ColumnCount];
            for (int i = 2; i < grd_testresult.ColumnCount; i++) exceltitle[i] = grd_testresult.Rows[0].Cells[i].OwningColumn.HeaderText.ToString();

            try {
                Cursor.Current = Cursors.WaitCursor;

                xlApp = new Excel.Application();
                xlApp.Visible = false;
                bool waiting = true;
                // Pumps messages and waits one second per pass until Excel reports Ready and a
                // trial workbook can be added. Errors from the trial are swallowed, and the loop
                // retries. The trial workbook reference is then dropped, and a second workbook
                // below is the one written and saved.
                while (waiting) {
                    Application.DoEvents();
                    Thread.Sleep(1000);
                    if (xlApp.Ready) {
                        try {
                            xlWorkBook = xlApp.Workbooks.Add("");
                            xlWorkBook = null;
                            waiting = false;
                        } catch { }
                    }
                }

                Cursor.Current = Cursors.WaitCursor;

                xlWorkBook = xlApp.Workbooks.Add("");
                xlWorkSheet = (Excel._Worksheet)xlWorkBook.ActiveSheet;
                int i1 = 0, i2;

                int excelColumnIndex = 0;
                for (int j = 2; j < grd_testresult.ColumnCount; j++) {
                    if (grd_testresult.ColumnVisible(j) == false) continue;
                    excelColumnIndex += 1;
                    xlWorkSheet.Cells[1, excelColumnIndex] = exceltitle[j];
                }

                
                // The fixed range A1:BA1 covers 53 columns (A–Z is 26, AA–AZ is 26 more, then BA),
                // which is more than the visible columns this grid defines.
                xlWorkSheet["A1", "BA1"].Font.Bold = true;
                xlWorkSheet["A1", "BA1"].VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

                for (i1 = 0; i1 < grd_testresult.RowCount; i1++) {
                    // Excel rows are 1-based and row 1 holds the headers, so grid row 0 goes to
                    // sheet row 2.
                    i2 = i1 + 2;

                    excelColumnIndex = 0;
                    for (int j = 2; j < grd_testresult.ColumnCount; j++) {
                        if (grd_testresult.ColumnVisible(j) == false) continue;
                        excelColumnIndex += 1;

                        if (excelColumnIndex == 5)//핸드폰번호(셀서식>표시형식>텍스트) - 이 서식이 들어가야 01011111111 이런형태가 숫자로 인식안됨
                            xlWorkSheet.Cells[i2, excelColumnIndex].NumberFormat = "@";

                        
                        xlWorkSheet.Cells[i2, excelColumnIndex] = grd_testresult.Rows[i1].Cells[j].Value.ToString();
                        // Only exact red or orange cell backgrounds in the grid carry over as cell
                        // fill; other colours are not copied.
                        if (grd_testresult.Rows[i1].Cells[j].Style.BackColor == Color.Red) xlWorkSheet.Cells[i2, excelColumnIndex].Interior.Color = ColorTranslator.ToOle(Color.Red);
                        if (grd_testresult.Rows[i1].Cells[j].Style.BackColor == Color.Orange) xlWorkSheet.Cells[i2, excelColumnIndex].Interior.Color = ColorTranslator.ToOle(Color.Orange);
                    }
                }

                // AutoFit over the header range widens each used column to its longest value.
                range = xlWorkSheet["A1", "BA1"];
                range.EntireColumn.AutoFit();

                xlApp.Visible = false;
                xlApp.UserControl = false;

                if (File.Exists(fileName)) File.Delete(fileName);

                xlWorkBook.SaveAs(fileName, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, false, false, Excel.XlSaveAsAccessMode.xlNoChange,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);

                Cursor.Current = Cursors.Default;

                if (DialogResult.Yes == MessageBox.Show("엑셀로 저장되었습니다. 열어서 확인 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    ClsUtil.Open(fileName);
                }
            } catch (Exception) {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Microsoft Excel 프로그램이 정상적으로 설치되어 있는지 확인이 필요합니다. Microsoft Excel이 아닌 타사의 제품을 설치하신 경우에는 csv 파일 형식을 선택하여 주십시오. ", "확인");
                return;
            } finally {
                ClsUtil.QuitExcel(xlApp);
            }
        }

        /// <summary>
        /// Opens the item-analysis page for the selected sheet. TS_KWAMOK is re-read from the sheet
        /// row so the page choice follows the current selection.
        /// </summary>
        private void btn_jungper_Click(object sender, EventArgs e) {
            if (cbo_testsheet.SelectedItem == "") {
                MessageBox.Show("인쇄할 시험을 선택하여 주시기 바랍니다.");
                return;
            }

            TS_KWAMOK = Operator.ToSafeString(tbtestsheet.Rows[cbo_testsheet.SelectedIndex]["TS_KWAMOK"]);
            if (TS_KWAMOK == "1" || TS_KWAMOK == "2") {
                
                string url = dataConn.Domain + "/application/GalteNo/problist_msu_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + cbo_testsheet.SelectedItem + "&job_gb=print";
                ClsUtil.Open(url);
            }
            else {
                string url = dataConn.Domain + "/application/GalteNo/problist_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + cbo_testsheet.SelectedItem + "&job_gb=print";
                ClsUtil.Open(url);
            }

            dataConn.AddLog("수능영역:" + this.Text + ":문항분석표", "TS_NAME=" + cbo_testsheet.SelectedText);
        }

        /// <summary>
        /// After confirmation, asks the server to compute standard scores for the test sheet,
        /// branch and month range as one JSON object keyed "2"; the class filter is not sent. The
        /// grid is not reloaded here, so recomputed scores show after the next search.
        /// </summary>
        private void btn_stdscore_save_Click(object sender, EventArgs e) {
            if (DialogResult.Yes != MessageBox.Show("표준점수를 산출하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            StringBuilder json = new StringBuilder();
            json.Append("\r\n{\"2\":[{\r\n" +
            "    \"TR_TS_IDX\":\"" + cbo_testsheet.SelectedItem + "\",\r\n" +
            "    \"TR_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n" +
            "    \"YYYYMM_ST\":\"" + cbo_yyyymm_st.SelectedItem + "\",\r\n" +
            "    \"YYYYMM_EN\":\"" + cbo_yyyymm_en.SelectedItem + "\"\r\n" +
            "}]}\r\n");
            string data = "{\"test_stdscore_msu_T01\":[" + json.ToString() + "]}";

            dataConn conn = new dataConn();
            DataTable result_dt = conn.requestData("/job_app/galteno/test_stdscore_msu_T01.aspx", data);
            // Result handling matches btn_save_Click: the first result row's RESULT must be "OK",
            // and otherwise its DESCRIPTION is shown.
            if (Operator.ToSafeString(result_dt.Rows[0]["RESULT"]) == "OK") {
                MessageBox.Show("표준점수 산출이 완료되었습니다.", "확인");

                dataConn.AddLog("수능영역:" + this.Text + ":표준점수산출", "TS_NAME=" + cbo_testsheet.SelectedText);
            } else MessageBox.Show("표준점수 산출에 실패하였습니다. [" + Operator.ToSafeString(result_dt.Rows[0]["DESCRIPTION"]) + "]");

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events. cbo_class and
        /// cbo_get_bef_phone_gb get no change handler, so picking a class or mode does nothing
        /// until a button is pressed.
        /// </summary>
        private void InitializeComponent() {
            this.btn_month_st_right = new System.Windows.Forms.Button();
            this.btn_month_st_left = new System.Windows.Forms.Button();
            this.btn_search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_month_en_right = new System.Windows.Forms.Button();
            this.btn_month_en_left = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_select = new System.Windows.Forms.Button();
            this.btn_excel = new System.Windows.Forms.Button();
            this.btn_print = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_get_bef_phone = new System.Windows.Forms.Button();
            this.btn_sms = new System.Windows.Forms.Button();
            this.grd_testresult = new controllib.ctlGrid();
            this.cbo_class = new controllib.ctlCombo();
            this.cbo_yyyymm_en = new controllib.ctlCombo();
            this.cbo_testsheet = new controllib.ctlCombo();
            this.cbo_yyyymm_st = new controllib.ctlCombo();
            this.ctlSBox1 = new controllib.ctlSBox();
            this.btn_jungper = new System.Windows.Forms.Button();
            this.cbo_get_bef_phone_gb = new controllib.ctlCombo();
            this.btn_stdscore_save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_month_st_right
            // 
            this.btn_month_st_right.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_st_right.Location = new System.Drawing.Point(512, 39);
            this.btn_month_st_right.Name = "btn_month_st_right";
            this.btn_month_st_right.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btn_month_st_right.Size = new System.Drawing.Size(17, 22);
            this.btn_month_st_right.TabIndex = 36;
            this.btn_month_st_right.Text = "▶";
            this.btn_month_st_right.UseVisualStyleBackColor = true;
            this.btn_month_st_right.Click += new System.EventHandler(this.btn_month_st_right_Click);
            // 
            // btn_month_st_left
            // 
            this.btn_month_st_left.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_st_left.Location = new System.Drawing.Point(399, 39);
            this.btn_month_st_left.Name = "btn_month_st_left";
            this.btn_month_st_left.Size = new System.Drawing.Size(17, 22);
            this.btn_month_st_left.TabIndex = 35;
            this.btn_month_st_left.Text = "◀";
            this.btn_month_st_left.UseVisualStyleBackColor = true;
            this.btn_month_st_left.Click += new System.EventHandler(this.btn_month_st_left_Click);
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(977, 37);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(67, 26);
            this.btn_search.TabIndex = 33;
            this.btn_search.Text = "검색";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.label2.Location = new System.Drawing.Point(336, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 32;
            this.label2.Text = "처리년월";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.label1.Location = new System.Drawing.Point(34, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 31;
            this.label1.Text = "시험선택";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.label3.Location = new System.Drawing.Point(536, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 12);
            this.label3.TabIndex = 37;
            this.label3.Text = "~";
            // 
            // btn_month_en_right
            // 
            this.btn_month_en_right.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_en_right.Location = new System.Drawing.Point(669, 38);
            this.btn_month_en_right.Name = "btn_month_en_right";
            this.btn_month_en_right.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btn_month_en_right.Size = new System.Drawing.Size(17, 22);
            this.btn_month_en_right.TabIndex = 40;
            this.btn_month_en_right.Text = "▶";
            this.btn_month_en_right.UseVisualStyleBackColor = true;
            this.btn_month_en_right.Click += new System.EventHandler(this.btn_month_en_right_Click);
            // 
            // btn_month_en_left
            // 
            this.btn_month_en_left.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_en_left.Location = new System.Drawing.Point(556, 38);
            this.btn_month_en_left.Name = "btn_month_en_left";
            this.btn_month_en_left.Size = new System.Drawing.Size(17, 22);
            this.btn_month_en_left.TabIndex = 39;
            this.btn_month_en_left.Text = "◀";
            this.btn_month_en_left.UseVisualStyleBackColor = true;
            this.btn_month_en_left.Click += new System.EventHandler(this.btn_month_en_left_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.label4.Location = new System.Drawing.Point(723, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 42;
            this.label4.Text = "학급";
            // 
            // btn_select
            // 
            this.btn_select.Location = new System.Drawing.Point(12, 90);
            this.btn_select.Name = "btn_select";
            this.btn_select.Size = new System.Drawing.Size(70, 26);
            this.btn_select.TabIndex = 44;
            this.btn_select.Text = "전체선택";
            this.btn_select.UseVisualStyleBackColor = true;
            this.btn_select.Click += new System.EventHandler(this.btn_select_Click);
            // 
            // btn_excel
            // 
            this.btn_excel.Location = new System.Drawing.Point(1065, 90);
            this.btn_excel.Name = "btn_excel";
            this.btn_excel.Size = new System.Drawing.Size(77, 26);
            this.btn_excel.TabIndex = 47;
            this.btn_excel.Text = "엑셀";
            this.btn_excel.UseVisualStyleBackColor = true;
            this.btn_excel.Click += new System.EventHandler(this.btn_excel_Click);
            // 
            // btn_print
            // 
            this.btn_print.BackColor = System.Drawing.Color.LightYellow;
            this.btn_print.Location = new System.Drawing.Point(972, 90);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(77, 26);
            this.btn_print.TabIndex = 46;
            this.btn_print.Text = "인쇄";
            this.btn_print.UseVisualStyleBackColor = false;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.LightBlue;
            this.btn_save.Location = new System.Drawing.Point(440, 90);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(94, 26);
            this.btn_save.TabIndex = 48;
            this.btn_save.Text = "학생정보 저장";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_get_bef_phone
            // 
            this.btn_get_bef_phone.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_get_bef_phone.Location = new System.Drawing.Point(224, 90);
            this.btn_get_bef_phone.Name = "btn_get_bef_phone";
            this.btn_get_bef_phone.Size = new System.Drawing.Size(197, 26);
            this.btn_get_bef_phone.TabIndex = 49;
            this.btn_get_bef_phone.Text = "학생정보(학년, 핸드폰번호) 가져오기";
            this.btn_get_bef_phone.UseVisualStyleBackColor = true;
            this.btn_get_bef_phone.Click += new System.EventHandler(this.btn_get_bef_phone_Click);
            // 
            // btn_sms
            // 
            this.btn_sms.Location = new System.Drawing.Point(844, 90);
            this.btn_sms.Name = "btn_sms";
            this.btn_sms.Size = new System.Drawing.Size(111, 26);
            this.btn_sms.TabIndex = 50;
            this.btn_sms.Text = "성적표 문자 전송";
            this.btn_sms.UseVisualStyleBackColor = true;
            this.btn_sms.Click += new System.EventHandler(this.btn_sms_Click);
            // 
            // grd_testresult
            // 
            this.grd_testresult.CurrentCell = null;
            this.grd_testresult.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testresult.Location = new System.Drawing.Point(12, 122);
            this.grd_testresult.Name = "grd_testresult";
            this.grd_testresult.Size = new System.Drawing.Size(1130, 522);
            this.grd_testresult.TabIndex = 43;
            this.grd_testresult.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testresult_CellSelectedValueChanged);
            // 
            // cbo_class
            // 
            this.cbo_class.Location = new System.Drawing.Point(769, 41);
            this.cbo_class.Name = "cbo_class";
            this.cbo_class.SelectedIndex = -1;
            this.cbo_class.SelectedItem = "";
            this.cbo_class.SelectedText = "";
            this.cbo_class.Size = new System.Drawing.Size(158, 20);
            this.cbo_class.TabIndex = 41;
            // 
            // cbo_yyyymm_en
            // 
            this.cbo_yyyymm_en.Location = new System.Drawing.Point(579, 40);
            this.cbo_yyyymm_en.Name = "cbo_yyyymm_en";
            this.cbo_yyyymm_en.SelectedIndex = -1;
            this.cbo_yyyymm_en.SelectedItem = "";
            this.cbo_yyyymm_en.SelectedText = "";
            this.cbo_yyyymm_en.Size = new System.Drawing.Size(85, 20);
            this.cbo_yyyymm_en.TabIndex = 38;
            this.cbo_yyyymm_en.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_yyyymm_en_SelectedValueChanged);
            // 
            // cbo_testsheet
            // 
            this.cbo_testsheet.Location = new System.Drawing.Point(103, 41);
            this.cbo_testsheet.Name = "cbo_testsheet";
            this.cbo_testsheet.SelectedIndex = -1;
            this.cbo_testsheet.SelectedItem = "";
            this.cbo_testsheet.SelectedText = "";
            this.cbo_testsheet.Size = new System.Drawing.Size(202, 20);
            this.cbo_testsheet.TabIndex = 34;
            this.cbo_testsheet.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_testsheet_SelectedValueChanged);
            // 
            // cbo_yyyymm_st
            // 
            this.cbo_yyyymm_st.Location = new System.Drawing.Point(422, 41);
            this.cbo_yyyymm_st.Name = "cbo_yyyymm_st";
            this.cbo_yyyymm_st.SelectedIndex = -1;
            this.cbo_yyyymm_st.SelectedItem = "";
            this.cbo_yyyymm_st.SelectedText = "";
            this.cbo_yyyymm_st.Size = new System.Drawing.Size(85, 20);
            this.cbo_yyyymm_st.TabIndex = 30;
            this.cbo_yyyymm_st.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_yyyymm_st_SelectedValueChanged);
            // 
            // ctlSBox1
            // 
            this.ctlSBox1.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.ctlSBox1.Location = new System.Drawing.Point(12, 22);
            this.ctlSBox1.Name = "ctlSBox1";
            this.ctlSBox1.Size = new System.Drawing.Size(1130, 57);
            this.ctlSBox1.TabIndex = 1;
            // 
            // btn_jungper
            // 
            this.btn_jungper.Location = new System.Drawing.Point(722, 90);
            this.btn_jungper.Name = "btn_jungper";
            this.btn_jungper.Size = new System.Drawing.Size(80, 26);
            this.btn_jungper.TabIndex = 51;
            this.btn_jungper.Text = "문항분석표";
            this.btn_jungper.UseVisualStyleBackColor = true;
            this.btn_jungper.Click += new System.EventHandler(this.btn_jungper_Click);
            // 
            // cbo_get_bef_phone_gb
            // 
            this.cbo_get_bef_phone_gb.Location = new System.Drawing.Point(135, 93);
            this.cbo_get_bef_phone_gb.Name = "cbo_get_bef_phone_gb";
            this.cbo_get_bef_phone_gb.SelectedIndex = -1;
            this.cbo_get_bef_phone_gb.SelectedItem = "";
            this.cbo_get_bef_phone_gb.SelectedText = "";
            this.cbo_get_bef_phone_gb.Size = new System.Drawing.Size(79, 20);
            this.cbo_get_bef_phone_gb.TabIndex = 52;
            // 
            // btn_stdscore_save
            // 
            this.btn_stdscore_save.BackColor = System.Drawing.Color.LightYellow;
            this.btn_stdscore_save.Location = new System.Drawing.Point(605, 90);
            this.btn_stdscore_save.Name = "btn_stdscore_save";
            this.btn_stdscore_save.Size = new System.Drawing.Size(90, 26);
            this.btn_stdscore_save.TabIndex = 53;
            this.btn_stdscore_save.Text = "표준점수산출";
            this.btn_stdscore_save.UseVisualStyleBackColor = false;
            this.btn_stdscore_save.Click += new System.EventHandler(this.btn_stdscore_save_Click);
            // 
            // frm_report_print_msu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1154, 665);
            this.Controls.Add(this.btn_stdscore_save);
            this.Controls.Add(this.cbo_get_bef_phone_gb);
            this.Controls.Add(this.btn_jungper);
            this.Controls.Add(this.btn_sms);
            this.Controls.Add(this.btn_get_bef_phone);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_excel);
            this.Controls.Add(this.btn_print);
            this.Controls.Add(this.btn_select);
            this.Controls.Add(this.grd_testresult);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbo_class);
            this.Controls.Add(this.btn_month_en_right);
            this.Controls.Add(this.btn_month_en_left);
            this.Controls.Add(this.cbo_yyyymm_en);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_month_st_right);
            this.Controls.Add(this.btn_month_st_left);
            this.Controls.Add(this.cbo_testsheet);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbo_yyyymm_st);
            this.Controls.Add(this.ctlSBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frm_report_print_msu";
            this.Text = "모의수능 성적표인쇄";
            this.Load += new System.EventHandler(this.frm_report_print_Load);
            this.Resize += new System.EventHandler(this.frm_report_print_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private controllib.ctlSBox ctlSBox1;
        private System.Windows.Forms.Button btn_month_st_right;
        private System.Windows.Forms.Button btn_month_st_left;
        /// <summary>
        /// Keys are TS_IDX values, sent as SelectedItem in every request. The display text is the
        /// sheet title, used in log entries through SelectedText.
        /// </summary>
        private controllib.ctlCombo cbo_testsheet;
        private System.Windows.Forms.Button btn_search;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private controllib.ctlCombo cbo_yyyymm_st;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_month_en_right;
        private System.Windows.Forms.Button btn_month_en_left;
        private controllib.ctlCombo cbo_yyyymm_en;
        private System.Windows.Forms.Label label4;
        private controllib.ctlCombo cbo_class;
        /// <summary>
        /// Bound to tbtestresult. Its column indexes follow the order initGrid adds them, which the
        /// exporters depend on.
        /// </summary>
        private controllib.ctlGrid grd_testresult;
        private System.Windows.Forms.Button btn_select;
        private System.Windows.Forms.Button btn_excel;
        private System.Windows.Forms.Button btn_print;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_get_bef_phone;
        private System.Windows.Forms.Button btn_sms;
        private System.Windows.Forms.Button btn_jungper;
        /// <summary>
        /// Keys are "before" and "excel", selecting the source used by btn_get_bef_phone_Click.
        /// </summary>
        private controllib.ctlCombo cbo_get_bef_phone_gb;
        private System.Windows.Forms.Button btn_stdscore_save;
    }
}
