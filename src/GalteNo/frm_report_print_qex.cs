/*
 * Lists test results for one test sheet, a month range and an optional class in a grid, then lets
 * the user edit student details, save them, fill missing phone numbers, names or grades, print
 * reports, send result text messages, and export to xlsx or csv. Load fills the combos from server
 * queries and installs a keyboard hook for copying and pasting grades. Search fetches the area
 * names, rebuilds the grid columns from them, and then loads the result rows. tbtestresult is the
 * grid's data source, and every handler reads or writes it. The selected test sheet, months and
 * class go into the argument string of each server request.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using classsDataTable;
using controllib;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalteNo
{
    public partial class frm_report_print_qex : Form
    {
        /// <summary>
        /// Holds the area rows that search fetches, one per score column. It is also handed to the
        /// text-message form, so it reflects the most recent search.
        /// </summary>
        private classsDataTable.clsDataTable tbtestarea = new classsDataTable.clsDataTable();
        /// <summary>
        /// The grid's backing table. Load replaces this instance with one built from the grid, and
        /// all row edits go through it.
        /// </summary>
        private classsDataTable.clsDataTable tbtestresult = new classsDataTable.clsDataTable();
        /// <summary>
        /// Filled only when the text-message button is pressed, then passed to that form.
        /// </summary>
        private classsDataTable.clsDataTable tbtestavg = new classsDataTable.clsDataTable();
        private KeyboardHook kh;
        /// <summary>
        /// Set to true when a left or right Ctrl key goes down, and cleared when any key comes back
        /// up.
        /// </summary>
        private bool controlIsUp = false;

        /// <summary>
        /// Grade items as comma-separated "code:name" pairs. The grid's grade combo uses them as
        /// its items, and get_excel_phone splits them to map a grade name back to its code, for
        /// example "중1" to "21".
        /// </summary>
        private string grade_cbostr = "11:초1,12:초2,13:초3,14:초4,15:초5,16:초6,21:중1,22:중2,23:중3,31:고1,32:고2,33:고3,40:대학,50:일반";
        /// <summary>
        /// Set from the TS_KWAMOK column of the selected test sheet's row each time the sheet
        /// changes.
        /// </summary>
        private string TS_KWAMOK = "";
        /// <summary>
        /// Rows are added to cbo_testsheet in the same order, so a combo index is also a row index
        /// here.
        /// </summary>
        private classsDataTable.clsDataTable tbtestsheet = new clsDataTable();

        public frm_report_print_qex()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The combos are filled first, so the month range and test sheet are set before the first
        /// class query. initGrid then runs on the field's initial table, after which tbtestresult
        /// is replaced by a table bound to the grid. The next initGrid call, made by search, builds
        /// its columns on that replacement.
        /// </summary>
        private void frm_report_print_Load(object sender, EventArgs e)
        {
            initCombo();

            initGrid(0, new string[] { });

            tbtestresult = new classsDataTable.clsDataTable(grd_testresult);

            // Both handlers check that the grid has focus and that the grade column is current, so
            // the shortcuts act only there.
            kh = new KeyboardHook(true);
            kh.KeyDown += Kh_KeyDown;
            kh.KeyUp += Kh_KeyUp;
        }

        private void Kh_KeyUp(Keys key, bool Shift, bool Ctrl, bool Alt)
        {
            // Any key release clears the flag. A second shortcut therefore needs Ctrl to go down
            // again after the previous key is released.
            controlIsUp = false;
        }

        private void Kh_KeyDown(Keys key, bool Shift, bool Ctrl, bool Alt)
        {
            // Keys are compared by their enum names, so only the two Ctrl keys count as the
            // modifier.
            if (key.ToString() == "LControlKey" || key.ToString() == "RControlKey") controlIsUp = true;

            if (key.ToString() == "C" && controlIsUp)
            {
                if (grd_testresult.Focused() && grd_testresult.CurrentColumn() == "TR_GRADE_NAME")
                {
                    // Copies the displayed grade name and its hidden code joined by '^'. For row
                    // data 중1 and 21 the clipboard gets "중1^21", which the paste branch can split
                    // back into both fields.
                    string s = Operator.ToSafeString(tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE_NAME"]) + "^" + Operator.ToSafeString(tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE"]);
                    Clipboard.SetText(s);
                }
            }
            if (key.ToString() == "V" && controlIsUp)
            {
                if (grd_testresult.Focused() && grd_testresult.CurrentColumn() == "TR_GRADE_NAME")
                {
                    string cpstr = Clipboard.GetText();
                    grd_testresult.extinct_CellControls();
                    // Only text that contains '^' is pasted. The part before the first '^' becomes
                    // the name and the next part becomes the code, so "고2^32^x" writes "고2" and
                    // "32". Text without '^' leaves the row unchanged.
                    if (cpstr.IndexOf('^') >= 0)
                    {
                        tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE_NAME"] = cpstr.Split('^')[0];
                        tbtestresult.Rows[tbtestresult.RowPosition]["TR_GRADE"] = cpstr.Split('^')[1];
                    }
                }
            }
        }

        /// <summary>
        /// Builds 26 month entries, from 24 months before the current month (i = 0) to one month
        /// after it (i = 25). Start defaults to the previous month and end to the current month,
        /// each matched by its "yyyy-MM" text.
        /// </summary>
        private void initCombo()
        {
            //월 설정
            for (int i = 0; i < 26; i++)
            {
                string now = DateTime.Now.AddMonths(-24 + (i)).ToString("yyyy-MM");

                cbo_yyyymm_st.Add(now, now);
                cbo_yyyymm_en.Add(now, now);
                if (now == DateTime.Now.AddMonths(-1).ToString("yyyy-MM")) cbo_yyyymm_st.SelectedItem = now;
                if (now == DateTime.Now.ToString("yyyy-MM")) cbo_yyyymm_en.SelectedItem = now;
            }

            //가져오기 선택
            cbo_get_bef_phone_gb.Add("before", "이전 시험");
            cbo_get_bef_phone_gb.Add("excel", "엑셀파일");
            // The default is overridden on the next lines by the choice saved in the cookie, if
            // one exists.
            cbo_get_bef_phone_gb.SelectedItem = "before";

            dataConn DATACONN = new dataConn();

            string get_bef_phone_gb = DATACONN.GetCookie(dataConn.Domain, "GET_BEF_PHONE_GB");
            // A choice saved by btn_get_bef_phone_Click is restored. With no saved cookie, index 0
            // ("before") is selected.
            if (get_bef_phone_gb != "") cbo_get_bef_phone_gb.SelectedItem = get_bef_phone_gb;
            else cbo_get_bef_phone_gb.SelectedIndex = 0;

            //시험지
            string argList = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_TITLE=,IN_TS_TESTTYPE=qex,IN_TS_ACTIVE=1";
            // Requests only the active sheets of this branch with the qex test type.
            DATACONN.requestSData("/job_app/galteno/testsheet_S01.aspx", argList, ref tbtestsheet);
            for (int i = 0; i <= tbtestsheet.Rows.Count - 1; i++)
            {
                // The combo has no leading blank entry, which keeps combo indexes equal to
                // tbtestsheet row indexes.
                cbo_testsheet.Add(Operator.ToSafeString(tbtestsheet.Rows[i]["TS_IDX"]), Operator.ToSafeString(tbtestsheet.Rows[i]["TS_TITLE"]));
            }

            //학급
            reset_cbo_class();
        }

        /// <summary>
        /// Reloads the class list for the current test sheet and month range. The sheet and month
        /// change handlers and every month arrow button call it.
        /// </summary>
        private void reset_cbo_class()
        {
            dataConn conn = new dataConn();
            clsDataTable tb = new clsDataTable();

            // Arguments are comma-separated key=value pairs built from the combos' current
            // selections. Class names are not part of this query.
            string argList = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem + ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem;
            conn.requestSData("/job_app/galteno/class_S01.aspx", argList, ref tb);
            cbo_class.Clear();
            // The blank first entry stays selected by default, and search then sends an empty
            // IN_CLASS_NAME.
            cbo_class.Add("", "");
            for (int i = 0; i <= tb.Rows.Count - 1; i++)
            {
                cbo_class.Add(Operator.ToSafeString(tb.Rows[i]["TR_CLASS_NAME"]), Operator.ToSafeString(tb.Rows[i]["TR_CLASS_NAME"]));
            }
            cbo_class.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the grid columns and the table columns in matching order. First come the check
        /// box, row number, student fields, score and type, then the hidden identifier columns with
        /// width 0, then one visible SCOREn per area, then one hidden BAEJUMn per area. For areacnt
        /// 2 the tail is SCORE1, SCORE2, BAEJUM1, BAEJUM2. The export loops start at column index 2
        /// and so skip CHK and ROWNO.
        /// </summary>
        private void initGrid(int areacnt, string[] areaname)
        {
            grd_testresult.GridColumnClear(true);

            // Rows and columns are both cleared, so the columns for a new area count start from an
            // empty table.
            tbtestresult.Clear();
            tbtestresult.Columns.Clear();

            grd_testresult.AddGridHeaderColumn("선택", "CHK", 50, "center", "CheckBox", true, true);
            grd_testresult.AddGridHeaderColumn("NO", "ROWNO", 50, "center", "Text", false, true);

            grd_testresult.AddGridHeaderColumn("이름", "TR_M_NAME", 90, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("수험번호", "TR_STU_NO", 110, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("학급명", "TR_CLASS_NAME", 150, "center", "Text", true, true);
            // The grade column is a combo whose items come from grade_cbostr. The name is shown,
            // and the handler for a changed value writes the code into the hidden TR_GRADE column.
            grd_testresult.AddGridHeaderColumn("학년", "TR_GRADE_NAME", 80, "center", "Combo", true, false, grade_cbostr);
            grd_testresult.AddGridHeaderColumn("핸드폰번호", "TR_PHONE", 130, "center", "Text", true, true);

            grd_testresult.AddGridHeaderColumn("점수", "TR_TSCORE", 100, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("유형", "TR_ABC_NAME", 100, "center", "Text", false, true);

            tbtestresult.Columns.Add("CHK", typeof(bool));
            tbtestresult.Columns.Add("ROWNO", typeof(string));
            tbtestresult.Columns.Add("TR_M_NAME", typeof(string));
            tbtestresult.Columns.Add("TR_STU_NO", typeof(string));
            tbtestresult.Columns.Add("TR_CLASS_NAME", typeof(string));
            tbtestresult.Columns.Add("TR_GRADE_NAME", typeof(string));
            tbtestresult.Columns.Add("TR_PHONE", typeof(string));
            tbtestresult.Columns.Add("TR_TSCORE", typeof(string));
            tbtestresult.Columns.Add("TR_ABC_NAME", typeof(string));

            grd_testresult.AddGridHeaderColumn("", "TR_IDX", 0, "center", "Text", false, false);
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
                // Area names become column headers, and a null name becomes an empty header.
                // Column keys are numbered from 1, while areaname is indexed from 0.
                grd_testresult.AddGridHeaderColumn(areaname[i] ?? "", "SCORE" + (i + 1).ToString(), 110, "center", "Text", true, false);
                tbtestresult.Columns.Add("SCORE" + (i + 1).ToString(), typeof(string));
            }
            for (int i = 0; i < areacnt; i++)
            {
                grd_testresult.AddGridHeaderColumn("", "BAEJUM" + (i + 1).ToString(), 0, "center", "Text", false, false);
                tbtestresult.Columns.Add("BAEJUM" + (i + 1).ToString(), typeof(string));
            }
            grd_testresult.DataSource = tbtestresult;
        }

        private void frm_report_print_Resize(object sender, EventArgs e)
        {
            // Keeps a 12-pixel margin on each side and stretches the grid to 15 pixels above the
            // bottom edge.
            ctlSBox1.Width = this.Width - 24;
            grd_testresult.Width = this.Width - 24;
            grd_testresult.Height = this.Height - grd_testresult.Top - 15;
            // Both buttons are 77 wide, so on a 1154-wide form excel sits at 1065 and print at
            // 970. That keeps print 95 pixels left of excel.
            btn_print.Left = this.Width - btn_print.Width - 107;
            btn_excel.Left = this.Width - btn_excel.Width - 12;
        }

        private void cbo_testsheet_SelectedValueChanged(int index, string codeid, string codenm)
        {
            // Reads the sheet's row by combo index. This relies on initCombo adding the rows in
            // tbtestsheet order with no blank entry.
            TS_KWAMOK = Operator.ToSafeString(tbtestsheet.Rows[cbo_testsheet.SelectedIndex]["TS_KWAMOK"]);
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

        private void btn_month_st_left_Click(object sender, EventArgs e)
        {
            string pre_st = cbo_yyyymm_st.SelectedItem;
            // Parses the selected "yyyy-MM" as the first day of that month and moves back one
            // month, for example "2023-01" becomes "2022-12".
            string now_st = Convert.ToDateTime(pre_st + "-01").AddMonths(-1).ToString("yyyy-MM");

            cbo_yyyymm_st.SelectedItem = now_st;
            // An empty read-back means the month is not in the list. It is inserted at the top,
            // which keeps the list in date order as the range is extended backwards.
            if (cbo_yyyymm_st.SelectedItem == "")
            {
                cbo_yyyymm_st.Insert(now_st, now_st, 0);
                cbo_yyyymm_st.SelectedItem = now_st;
            }

            reset_cbo_class();
        }

        private void btn_month_st_right_Click(object sender, EventArgs e)
        {
            string pre_st = cbo_yyyymm_st.SelectedItem;
            string now_st = Convert.ToDateTime(pre_st + "-01").AddMonths(1).ToString("yyyy-MM");

            cbo_yyyymm_st.SelectedItem = now_st;
            if (cbo_yyyymm_st.SelectedItem == "")
            {
                // A month past the last entry is appended at the end, so the list stays in date
                // order.
                cbo_yyyymm_st.Add(now_st, now_st);
                cbo_yyyymm_st.SelectedItem = now_st;
            }

            reset_cbo_class();
        }

        private void btn_month_en_left_Click(object sender, EventArgs e)
        {
            string pre_en = cbo_yyyymm_en.SelectedItem;
            string now_en = Convert.ToDateTime(pre_en + "-01").AddMonths(-1).ToString("yyyy-MM");

            cbo_yyyymm_en.SelectedItem = now_en;
            if (cbo_yyyymm_en.SelectedItem == "")
            {
                // Same extension as for the start month, inserted at the top of the end-month
                // list.
                cbo_yyyymm_en.Insert(now_en, now_en, 0);
                cbo_yyyymm_en.SelectedItem = now_en;
            }

            reset_cbo_class();
        }

        private void btn_month_en_right_Click(object sender, EventArgs e)
        {
            string pre_en = cbo_yyyymm_en.SelectedItem;

            string now_en = Convert.ToDateTime(pre_en + "-01").AddMonths(1).ToString("yyyy-MM");

            cbo_yyyymm_en.SelectedItem = now_en;
            if (cbo_yyyymm_en.SelectedItem == "")
            {
                // Appended at the end, as for the start month.
                cbo_yyyymm_en.Add(now_en, now_en);
                cbo_yyyymm_en.SelectedItem = now_en;
            }

            reset_cbo_class();
        }

        private void grd_testresult_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            // codeid is the code part of the chosen grade_cbostr pair, so picking "고1" stores "31"
            // in the hidden column of that row.
            tbtestresult.Rows[row]["TR_GRADE"] = codeid;
        }

        /// <summary>
        /// Search runs two requests with the same arguments. The first returns the area names,
        /// whose count sets how many SCOREn and BAEJUMn columns are built. The second returns the
        /// result rows, which must carry those same numbered columns.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            if (cbo_testsheet.SelectedItem == "")
            {
                MessageBox.Show("시험지를 선택하여 주시기 바랍니다.");
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;

                tbtestarea.ClearData();
                tbtestresult.ClearData();
                // The grid is unbound while rows are added and rebound once all rows are filled.
                grd_testresult.DataSource = null;

                clsDataTable tb = new clsDataTable();
                dataConn conn = new dataConn();

                // Only the class name is URI-escaped, because it can hold non-ASCII text. The
                // other values are codes and months.
                string argList = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem + ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem + ",IN_CLASS_NAME=" + Uri.EscapeUriString(cbo_class.SelectedItem);
                conn.requestSData("/job_app/galteno/areaname_S01.aspx", argList, ref tbtestarea);

                // With zero areas the grid gets only the fixed columns, and the per-area copy loop
                // below does nothing.
                int dataCount = tbtestarea.Rows.Count;
                if (tbtestarea.Rows.Count > 0)
                {
                    var q1 = new string[dataCount];

                    for (int i = 0; i < tbtestarea.Rows.Count; i++)
                    {
                        q1[i] = Operator.ToSafeString(tbtestarea.Rows[i]["TP_AREA1"]);
                    }
                    initGrid(dataCount, q1);
                }
                else initGrid(0, new string[] { });

                conn.requestSData("/job_app/galteno/report_print_qex_S01.aspx", argList, ref tb);
                grd_testresult.loadstatus = false;
                for (int i = 0; i <= tb.Rows.Count - 1; i++)
                {
                    tbtestresult.AddRow();
                    // AddRow is expected to move RowPosition to the new row, and that position is
                    // then used as the row index.
                    int newrow = tbtestresult.RowPosition;

                    tbtestresult.Rows[newrow]["CHK"] = false;
                    tbtestresult.Rows[newrow]["ROWNO"] = (i + 1).ToString();
                    tbtestresult.Rows[newrow]["TR_M_NAME"] = tb.Rows[i]["TR_M_NAME"];
                    tbtestresult.Rows[newrow]["TR_STU_NO"] = tb.Rows[i]["TR_STU_NO"];
                    tbtestresult.Rows[newrow]["TR_CLASS_NAME"] = tb.Rows[i]["TR_CLASS_NAME"];
                    tbtestresult.Rows[newrow]["TR_GRADE_NAME"] = tb.Rows[i]["TR_GRADE_NAME"];
                    tbtestresult.Rows[newrow]["TR_PHONE"] = tb.Rows[i]["TR_PHONE"];
                    tbtestresult.Rows[newrow]["TR_TSCORE"] = tb.Rows[i]["TR_TSCORE"];
                    tbtestresult.Rows[newrow]["TR_ABC_NAME"] = tb.Rows[i]["TR_ABC_NAME"];

                    tbtestresult.Rows[newrow]["TR_IDX"] = tb.Rows[i]["TR_IDX"];
                    tbtestresult.Rows[newrow]["TR_TS_IDX"] = tb.Rows[i]["TR_TS_IDX"];
                    tbtestresult.Rows[newrow]["TR_BRANCH"] = tb.Rows[i]["TR_BRANCH"];
                    tbtestresult.Rows[newrow]["TR_GRADE"] = tb.Rows[i]["TR_GRADE"];
                    tbtestresult.Rows[newrow]["TR_SMS_SENDED_DATE"] = tb.Rows[i]["TR_SMS_SENDED_DATE"];

                    for (int j = 1; j <= dataCount; j++)
                    {
                        tbtestresult.Rows[newrow]["SCORE" + j.ToString()] = tb.Rows[i]["SCORE" + j.ToString()];
                        tbtestresult.Rows[newrow]["BAEJUM" + j.ToString()] = tb.Rows[i]["BAEJUM" + j.ToString()];
                    }

                    // initGrid adds no _status column, so this write relies on clsDataTable
                    // providing it.
                    tbtestresult.Rows[newrow]["_status"] = "";
                }
                if (tbtestresult.Rows.Count > 0) tbtestresult.RowPosition = 1;
                grd_testresult.DataSource = tbtestresult;
                Cursor.Current = Cursors.Default;

                // Logs the action name along with the exact arguments used.
                dataConn.AddLog("자격시험:" + this.Text + ":검색", argList);
            }
        }

        private void btn_select_Click(object sender, EventArgs e)
        {
            // The button caption serves as the toggle state. "전체선택" checks every row and changes
            // the caption to "전체취소", and the next click clears every row.
            Button btn = (Button)sender;
            if (btn.Text == "전체선택")
            {
                btn.Text = "전체취소";
                for (int i = 0; i < tbtestresult.Rows.Count; i++) tbtestresult.Rows[i]["CHK"] = 1;
            }
            else
            {
                btn.Text = "전체선택";
                for (int i = 0; i < tbtestresult.Rows.Count; i++) tbtestresult.Rows[i]["CHK"] = 0;
            }
        }

        private void btn_print_Click(object sender, EventArgs e)
        {
            string tr_idx_list = string.Empty;
            // Collects the TR_IDX of checked rows joined by '|'. With rows 5 and 9 checked the
            // list is "5|9".
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                if (!Operator.ToSafeBool(tbtestresult.Rows[i]["CHK"])) continue;
                tr_idx_list = tr_idx_list + (tr_idx_list == "" ? "" : "|") + Operator.ToSafeString(tbtestresult.Rows[i]["TR_IDX"]);
            }
            if (tr_idx_list == "")
            {
                MessageBox.Show("인쇄할 학생을 선택하여 주시기 바랍니다.");
            }
            else
            {
                string url = "";

                // The page gets the branch, test sheet, joined index list and a print flag as
                // query parameters.
                url = dataConn.Domain + "/application/GalteNo/moi_report_qex_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + cbo_testsheet.SelectedItem + "&tr_idx_list=" + tr_idx_list + "&isprint=Y";

                ClsUtil.Open(url);

                dataConn.AddLog("자격시험:" + this.Text + ":인쇄", "TS_NAME=" + cbo_testsheet.SelectedText);
            }
        }

        /// <summary>
        /// Sends every row, checked or not, as one text payload. Each row becomes an object
        /// {"3":[{...}]} with commas between objects and none after the last. With no rows the
        /// payload is {"test_result_stuinfo_T01":[]}.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            StringBuilder tb_result_stuinfo = new StringBuilder();
            string postData = string.Empty;
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                DataRow dr = tbtestresult.Rows[i];
                // Name, student number and class name are URI-escaped. Index, grade code and phone
                // are written as they are, after trimming.
                tb_result_stuinfo.Append("\r\n{\"3\":[{\r\n" +
                    "    \"TR_IDX\":\"" + Operator.ToSafeString(dr["TR_IDX"]).Trim() + "\",\r\n" +
                    "    \"TR_GRADE\":\"" + Operator.ToSafeString(dr["TR_GRADE"]).Trim() + "\",\r\n" +
                    "    \"TR_PHONE\":\"" + Operator.ToSafeString(dr["TR_PHONE"]).Trim() + "\",\r\n" +
                    "    \"TR_M_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TR_M_NAME"]).Trim()) + "\",\r\n" +
                    "    \"TR_STU_NO\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TR_STU_NO"]).Trim()) + "\",\r\n" +
                    "    \"TR_CLASS_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TR_CLASS_NAME"]).Trim()) + "\"\r\n" +
                    "}]}\r\n" +
                    (i < tbtestresult.Rows.Count - 1 ? "," : ""));
            }
            postData = "{\"test_result_stuinfo_T01\":[" + tb_result_stuinfo.ToString() + "]}";

            dataConn conn = new dataConn();
            DataTable tb = conn.requestData("/job_app/galteno/test_result_stuinfo_T01.aspx", postData);

            // Only the first result row is read: RESULT "OK" means success, and otherwise its
            // DESCRIPTION is shown.
            if (Operator.ToSafeString(tb.Rows[0]["RESULT"]) == "OK")
            {
                MessageBox.Show("저장이 완료되었습니다.");

                dataConn.AddLog("자격시험:" + this.Text + ":학생정보저장", "");
            }
            else MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(tb.Rows[0]["DESCRIPTION"]) + "]");
        }

        private void btn_get_bef_phone_Click(object sender, EventArgs e)
        {
            dataConn conn = new dataConn();
            bool retb;

            // "before" mode fetches earlier data by test sheet alone and fills only the empty
            // phone and name fields, matching rows on TR_IDX.
            if (cbo_get_bef_phone_gb.SelectedItem == "before")
            {
                string[] x = grade_cbostr.Split(',');
                clsDataTable tb = new clsDataTable();
                string argList = "IN_TS_IDX=" + cbo_testsheet.SelectedItem;
                conn.requestSData("/job_app/galteno/report_print_qex_S03.aspx", argList, ref tb);
                for (int i = 0; i < tbtestresult.Rows.Count; i++)
                {
                    DataRow dr = tbtestresult.Rows[i];

                    if (Operator.ToSafeString(dr["TR_PHONE"]) == "")
                    {
                        for (int j = 0; j < tb.Rows.Count; j++)
                        {
                            if (Operator.ToSafeString(dr["TR_IDX"]) == Operator.ToSafeString(tb.Rows[j]["TR_IDX"]))
                            {
                                dr["TR_PHONE"] = tb.Rows[j]["TR_PHONE"];
                                // The phone takes the first matching row. The name loop below has
                                // no break, so among several matches the last one wins.
                                break;
                            }
                        }
                    }

                    if (Operator.ToSafeString(dr["TR_M_NAME"]) == "")
                    {
                        for (int j = 0; j < tb.Rows.Count; j++)
                        {
                            if (Operator.ToSafeString(dr["TR_IDX"]) == Operator.ToSafeString(tb.Rows[j]["TR_IDX"]))
                            {
                                dr["TR_M_NAME"] = tb.Rows[j]["TR_M_NAME"];
                            }
                        }
                    }
                }
            }

            // "excel" mode opens a non-modal popup that is given this form as parentForm.
            // get_excel_phone is the public method that accepts a table with student details.
            if (cbo_get_bef_phone_gb.SelectedItem == "excel")
            {
                frmPopGetPhoneExcel ff = new frmPopGetPhoneExcel();
                ff.parentForm = this;
                ff.Show();
            }

            // The current choice is saved so the next Load restores it.
            retb = conn.SetCookie(dataConn.Domain, "GET_BEF_PHONE_GB", cbo_get_bef_phone_gb.SelectedItem);

            dataConn.AddLog("자격시험:" + this.Text + ":학생정보(학년, 핸드폰번호) 가져오기", "");
        }

        /// <summary>
        /// Fills empty phones and empty grade codes from a spreadsheet table. A row matches when
        /// the sheet name contains the grid name and the student number is equal. An empty grid
        /// name matches any sheet name, because IndexOf("") returns 0, so the student number alone
        /// decides.
        /// </summary>
        public void get_excel_phone(clsDataTable tbstuinfo)
        {
            string[] x = grade_cbostr.Split(',');
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                DataRow dr = tbtestresult.Rows[i];

                if (Operator.ToSafeString(dr["TR_PHONE"]) == "")
                {
                    for (int j = 0; j < tbstuinfo.Rows.Count; j++)
                    {
                        if (Operator.ToSafeString(tbstuinfo.Rows[j]["TR_M_NAME"]).IndexOf(Operator.ToSafeString(dr["TR_M_NAME"])) >= 0 &&
                            Operator.ToSafeString(tbstuinfo.Rows[j]["TR_STU_NO"]) == Operator.ToSafeString(dr["TR_STU_NO"]))
                        {
                            dr["TR_PHONE"] = tbstuinfo.Rows[j]["TR_PHONE"];
                            // The phone takes the first matching row. The grade loop below has no
                            // break at this level, so a later match can overwrite the grade.
                            break;
                        }
                    }
                }

                if (Operator.ToSafeString(dr["TR_GRADE"]) == "")
                {
                    for (int j = 0; j < tbstuinfo.Rows.Count; j++)
                    {
                        if (Operator.ToSafeString(tbstuinfo.Rows[j]["TR_M_NAME"]).IndexOf(Operator.ToSafeString(dr["TR_M_NAME"])) >= 0 &&
                            Operator.ToSafeString(tbstuinfo.Rows[j]["TR_STU_NO"]) == Operator.ToSafeString(dr["TR_STU_NO"]))
                        {
                            string grade = Operator.ToSafeString(tbstuinfo.Rows[j]["TR_GRADE_NAME"]);
                            // Removes "등", "학교" and spaces to reach the grade_cbostr form. For
                            // example "고등학교 2" becomes "고학교 2", then "고 2", then "고2", which
                            // matches "32:고2".
                            grade = grade.Replace("등", "").Replace("학교", "").Replace(" ", "");
                            for (int ii = 0; ii < x.Length; ii++)
                            {
                                string[] y = x[ii].Split(':');
                                if (grade == y[1].ToString())
                                {
                                    // Sets both the code and the displayed name. A grade with no
                                    // matching pair leaves the row unchanged.
                                    dr["TR_GRADE"] = y[0].ToString();
                                    dr["TR_GRADE_NAME"] = y[1].ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches per-sheet averages for the month range without a class filter. It then gives the
        /// text-message form the area table from the last search, the averages, and the result
        /// table. initGrid is called on that form before grd_testresult_refresh.
        /// </summary>
        private void btn_sms_Click(object sender, EventArgs e)
        {
            dataConn conn = new dataConn();
            string argList = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem + ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem;
            conn.requestSData("/job_app/galteno/report_print_S02.aspx", argList, ref tbtestavg);

            frm_result_sms ff = new frm_result_sms();
            ff.parentForm = this;
            ff.tbtestarea = tbtestarea;
            ff.tbtestavg = tbtestavg;
            ff.ts_testtype = "qex";
            ff.initGrid();
            ff.grd_testresult_refresh(tbtestresult);
            ff.Show();

            dataConn.AddLog("자격시험:" + this.Text + ":성적표 문자 전송", "TS_NAME=" + cbo_testsheet.SelectedText);
        }

        /// <summary>
        /// Public so that other forms can refresh the sent-message dates. It uses the same filters
        /// as search, including the class.
        /// </summary>
        public void sms_sended_reset()
        {
            //문자 전송 로그 가지고 와서 SMS_SENDED_DATE 변경하기
            classsDataTable.clsDataTable tbsmslog = new clsDataTable();
            dataConn conn = new dataConn();
            string argList = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM_ST=" + cbo_yyyymm_st.SelectedItem + ",IN_YYYYMM_EN=" + cbo_yyyymm_en.SelectedItem + ",IN_CLASS_NAME=" + Uri.EscapeUriString(cbo_class.SelectedItem);
            conn.requestSData("/job_app/galteno/report_print_msu_S01.aspx", argList, ref tbsmslog);

            for (int i = 0; i < tbsmslog.Rows.Count; i++)
            {
                for (int j = 0; j < tbtestresult.Rows.Count; j++)
                {
                    // Each log entry updates the first row with the same TR_IDX. Rows with no log
                    // entry keep their previous date.
                    if (Operator.ToSafeString(tbsmslog.Rows[i]["TR_IDX"]) == Operator.ToSafeString(tbtestresult.Rows[j]["TR_IDX"]))
                    {
                        tbtestresult.Rows[j]["TR_SMS_SENDED_DATE"] = tbsmslog.Rows[i]["TR_SMS_SENDED_DATE"];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Exports the grid's visible columns from index 2 onwards. The saved file's extension
        /// chooses the format.
        /// </summary>
        private void btn_excel_Click(object sender, EventArgs e)
        {
            if (grd_testresult.RowCount == 0)
            {
                MessageBox.Show("저장할 데이터가 없습니다.");
                return;
            }
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = "엑셀파일|*.xlsx|csv 파일|*.csv";
            sd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            sd.ShowDialog();
            // A cancelled dialog leaves FileName empty, so nothing is written.
            if (sd.FileName == "") return;

            // Takes the text after the last '.'. Only "xlsx", in any case, uses Excel, and any
            // other extension writes csv.
            string fileGb = sd.FileName.Substring(sd.FileName.LastIndexOf('.')).Replace(".", "");
            if (fileGb.ToLower() == "xlsx") make_excel_file(sd.FileName);
            else make_csv_file(sd.FileName);

            dataConn.AddLog("자격시험:" + this.Text + ":엑셀", "TS_NAME=" + cbo_testsheet.SelectedText);
        }

        private void make_csv_file(string fileName)
        {
            string[] x = new string[grd_testresult.ColumnCount];
            // Headers are read through row 0's cells, which is why the caller returns early when
            // there are no rows.
            for (var i = 2; i < grd_testresult.ColumnCount; i++) x[i] = grd_testresult.Rows[0].Cells[i].OwningColumn.HeaderText.ToString();

            Cursor.Current = Cursors.WaitCursor;
            if (System.IO.File.Exists(fileName)) System.IO.File.Delete(fileName);

            // Encoding.GetEncoding("utf-8") writes a UTF-8 preamble, which lets Excel detect the
            // Korean text when it opens the csv.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                string temp = "";
                for (var i = 2; i < grd_testresult.ColumnCount; i++)
                {
                    if (!grd_testresult.ColumnVisible(i)) continue;

                    string tempS = x[i];
                    // A field is quoted only when it contains a double quote, and inner quotes are
                    // doubled: a"b becomes "a""b".
                    if (tempS.IndexOf("\"") >= 0) temp = temp + (temp == "" ? "" : ",") + "\"" + tempS.Replace("\"", "\"\"") + "\"";
                    else temp = temp + (temp == "" ? "" : ",") + tempS;
                }
                writer.WriteLine(temp);

                for (var j = 0; j < grd_testresult.RowCount; j++)
                {
                    temp = "";
                    for (var i = 2; i < grd_testresult.ColumnCount; i++)
                    {
                        if (!grd_testresult.ColumnVisible(i)) continue;

                        // Value.ToString() requires every exported cell to hold a non-null value.
                        string tempS = grd_testresult.Rows[j].Cells[i].Value.ToString();
                        if (tempS.IndexOf("\"") >= 0) temp = temp + (temp == "" ? "" : ",") + "\"" + tempS.Replace("\"", "\"\"") + "\"";
                        else temp = temp + (temp == "" ? "" : ",") + tempS;
                    }
                    writer.WriteLine(temp);
                }
            }

            Cursor.Current = Cursors.Default;

            if (DialogResult.Yes == MessageBox.Show("csv 파일로 저장되었습니다. 열어서 확인 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                ClsUtil.Open(fileName);
            }
        }

        private void make_excel_file(string fileName)
        {
            Excel.Application objExcel = null;
            Excel._Workbook objWorkBook;
            Excel._Worksheet objWorkSheet;
            Excel.Range objRange;
            object Missing = Type.Missing;

            string[] x = new string[grd_testresult.ColumnCount];
            for (var i = 2; i < grd_testresult.ColumnCount; i++) x[i] = grd_testresult.Rows[0].Cells[i].OwningColumn.HeaderText.ToString();

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                objExcel = new Excel.Application();

                objExcel.Visible = false;

                // Polls once per second, processing UI messages meanwhile, until Excel reports
                // Ready and a probe workbook can be added. Failures are caught and the loop tries
                // again.
                bool isReady = false;
                while (isReady == false)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                    if (objExcel.Ready)
                    {
                        try
                        {
                            objWorkBook = objExcel.Workbooks.Add(Type.Missing);
                            objWorkBook = null;
                            isReady = true;
                        }
                        catch
                        {
                        }
                    }
                }

                Cursor.Current = Cursors.WaitCursor;

                objWorkBook = objExcel.Workbooks.Add(Type.Missing);

                objWorkSheet = (Excel._Worksheet)objWorkBook.ActiveSheet;

                // j counts only visible columns, so the sheet columns stay contiguous even when
                // hidden grid columns are skipped.
                int j = 0;
                for (int i = 2; i < grd_testresult.ColumnCount; i++)
                {
                    if (!grd_testresult.ColumnVisible(i)) continue;
                    j++;
                    objWorkSheet.Cells[1, j] = x[i];
                }
                // Bold and centering are applied to the fixed range A1:BA1, which covers the first
                // 53 columns.
                objWorkSheet["A1", "BA1"].Font.Bold = true;
                objWorkSheet["A1", "BA1"].VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

                for (var i = 0; i < grd_testresult.RowCount; i++)
                {
                    // Data starts on sheet row 2, below the header.
                    int ii = i + 2;
                    j = 0;
                    for (int k = 2; k < grd_testresult.ColumnCount; k++)
                    {
                        if (!grd_testresult.ColumnVisible(k)) continue;
                        j++;
                        if (j == 3)
                        {
                            // Sheet column 3 is formatted as text before its value is written, so
                            // Excel keeps the text as written instead of converting it.
                            objWorkSheet.Cells[ii, j].NumberFormat = "@";
                        }
                        objWorkSheet.Cells[ii, j] = grd_testresult.Rows[i].Cells[k].Value.ToString();
                        // Red and orange cell backgrounds are carried over, converted to the OLE
                        // color value that Excel expects.
                        if (grd_testresult.Rows[i].Cells[k].Style.BackColor == Color.Red)
                        {
                            objWorkSheet.Cells[ii, j].Interior.Color = System.Drawing.ColorTranslator.ToOle(Color.Red);
                        }
                        if (grd_testresult.Rows[i].Cells[k].Style.BackColor == Color.Orange)
                        {
                            objWorkSheet.Cells[ii, j].Interior.Color = System.Drawing.ColorTranslator.ToOle(Color.Orange);
                        }
                    }
                }

                //셀 너비에 자동으로 맞춤
                objRange = objWorkSheet["A1", "BA1"];
                // Autofits every column that intersects the header range.
                objRange.EntireColumn.AutoFit();

                objExcel.Visible = false;
                objExcel.UserControl = false;

                // Any existing file is deleted first, so SaveAs does not stop at an overwrite
                // prompt.
                if (System.IO.File.Exists(fileName)) System.IO.File.Delete(fileName);
                objWorkBook.SaveAs(fileName,
                    Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing,
                    Type.Missing, false, false, Excel.XlSaveAsAccessMode.xlNoChange,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                objWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);

                Cursor.Current = Cursors.Default;

                if (DialogResult.Yes == MessageBox.Show("엑셀로 저장되었습니다. 열어서 확인 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    ClsUtil.Open(fileName);
                }
            }
            catch (Exception)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Microsoft Excel 프로그램이 정상적으로 설치되어 있는지 확인이 필요합니다. Microsoft Excel이 아닌 타사의 제품을 설치하신 경우에는 csv 파일 형식을 선택하여 주십시오. ", "확인");
            }
            finally
            {
                // Runs on success and on failure, including when objExcel is still null because
                // Excel could not be started.
                ClsUtil.QuitExcel(objExcel);
            }
        }

        private void btn_jungper_Click(object sender, EventArgs e)
        {
            // Needs only a test sheet, not a search or any checked rows.
            if (cbo_testsheet.SelectedItem == "")
            {
                MessageBox.Show("인쇄할 시험을 선택하여 주시기 바랍니다.");
            }
            else
            {
                // Opens the analysis page for the whole test sheet in print mode, without any
                // student list.
                string url = dataConn.Domain + "/application/GalteNo/problist_qex_GalteNo.aspx?m_branch=" + dataConn.M_BRANCH + "&ts_idx=" + cbo_testsheet.SelectedItem + "&job_gb=print";

                ClsUtil.Open(url);

                dataConn.AddLog("자격시험:" + this.Text + ":문항분석표", "TS_NAME=" + cbo_testsheet.SelectedText);
            }
        }
    }
}
