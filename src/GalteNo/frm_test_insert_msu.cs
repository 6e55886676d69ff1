/*
 * Maintains mock-exam sheets and their per-problem answer keys against the server: a list grid of
 * sheets on the left and, on the right, a detail panel with title, subject and active combos plus
 * a tab set of problem grids, one per elective slot. Load builds all grid columns and loads the
 * subject master table, and Shown then fetches the sheet list. Picking a sheet row fills the panel
 * and calls the subject handler, which rebuilds the visible tabs and loads each slot's problems,
 * padded or trimmed to the subject's problem count. Save and delete post a JSON text built from
 * the current sheet row and the problem tables. The sheet table, the 18-slot problem-table array
 * and the subject master table are shared by every handler, and the master table must be loaded
 * before any subject lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Data;
using controllib;

namespace GalteNo
{
    public partial class frm_test_insert_msu : System.Windows.Forms.Form
    {

        /// <summary>
        /// Keyboard hook created in Load; its two handlers track whether a Control key is down.
        /// </summary>
        KeyboardHook kh;
        public frm_test_insert_msu()
        {
            InitializeComponent();
        }

        private void frm_test_insert_Load(object sender, EventArgs e)
        {
            // The hook is created and subscribed here rather than in the constructor, so key
            // events start arriving only once the form loads.
            kh = new KeyboardHook(true);
            kh.KeyDown += new KeyboardHook.LocalKeyEventHandler(Kh_KeyDown);
            kh.KeyUp += new KeyboardHook.LocalKeyEventHandler(Kh_KeyUp);

            // initGrid runs before the Shown-time getData and also loads tbtestkwamok, which every
            // later getKwamokRow lookup depends on.
            initGrid();
        }
        private void frm_test_insert_msu_Shown(object sender, EventArgs e)
        {
            // Fetching in Shown means the list query runs after initGrid has set up columns and
            // combos.
            getData();
        }

        private void Kh_KeyUp(Keys key, bool Shift, bool Ctrl, bool Alt)
        {
            // Releasing any key clears the flag, so Ctrl+V is seen only when V goes down before
            // any key has been released since Control was pressed.
            controlIsUp = false;
        }

        /// <summary>
        /// Set true by a Control keydown and cleared by the next keyup of any key.
        /// </summary>
        private bool controlIsUp = false;
        private void Kh_KeyDown(Keys key, bool Shift, bool Ctrl, bool Alt)
        {
            // Keys are compared by their enum names, so either left or right Control sets the
            // flag.
            if (key.ToString() == "LControlKey" || key.ToString() == "RControlKey") controlIsUp = true;

            if (key.ToString() == "V" && controlIsUp)
            {
                string s = Clipboard.GetText();

            }
        }


        /// <summary>
        /// Sheet list bound to grd_testsheet; its RowPosition is the sheet shown in the detail
        /// panel. It stays null until getData creates it.
        /// </summary>
        private classsDataTable.clsDataTable tbtestsheet = null;

        /// <summary>
        /// Slot index matches grd_testprobN and tabPageN. Slot 0 is used when the subject has no
        /// electives (SELKWA_CNT 0), and slots 1..SELKWA_CNT are used otherwise. Entries stay null
        /// until cbo_TS_KWAMOK_SelectedValueChanged creates them.
        /// </summary>
        private classsDataTable.clsDataTable[] tbtestprob = new classsDataTable.clsDataTable[18];
        /// <summary>
        /// Subject master rows for test type msu; the code reads TK_KWAMOK, TK_KWAMOK_NAME,
        /// SELKWA_CNT, TK_PROBCNT and TSK_SELKWA_NAME_n from it.
        /// </summary>
        private classsDataTable.clsDataTable tbtestkwamok = null;

        /// <summary>
        /// Defines columns for the sheet grid and all 18 problem grids, fills the fixed combos,
        /// loads the subject master and applies the remembered subject.
        /// </summary>
        private void initGrid()
        {
            grd_testsheet.GridColumnClear(true);
            grd_testsheet.AddGridHeaderColumn("NO", "ROWNO", 50, "center", "Text", false, true, "");
            grd_testsheet.AddGridHeaderColumn("시험명", "TS_TITLE", 164, "center", "Text", false, true, "");
            grd_testsheet.AddGridHeaderColumn("과목", "TS_KWAMOK_NAME", 50, "center", "Text", false, true, "");
            grd_testsheet.AddGridHeaderColumn("사용여부", "TS_ACTIVE_NAME", 70, "center", "Text", false, true, "");

            // Zero-width columns hold fields that the detail panel and the save request read from
            // the row without showing them.
            grd_testsheet.AddGridHeaderColumn("", "TS_IDX", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_ACTIVE", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_BRANCH", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_AREA_TITLE1", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_AREA_TITLE2", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_AREA_TITLE3", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_BOGI_TYPE", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_PROBCNT", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_TESTTYPE", 0, "center", "Text", false, false, "");
            grd_testsheet.AddGridHeaderColumn("", "TS_KWAMOK", 0, "center", "Text", false, false, "");


            // Controls.Find with searchAllChildren true reaches the grids nested inside tab pages
            // inside the panel. At this point no tab has been removed yet, so every grid is found.
            for (int i = 0; i <= 17; i++)
            {

                ctlGrid tempGrid = (ctlGrid)this.Controls.Find("grd_testprob" + i.ToString(), true)[0];
                tempGrid.GridColumnClear(true);
                tempGrid.AddGridHeaderColumn("문항번호", "TP_NUMBER", 60, "center", "Text", false, true, "");
                tempGrid.AddGridHeaderColumn("정답", "TP_ANSWER", 57, "center", "Text", true, true, "");
                tempGrid.AddGridHeaderColumn("배점", "TP_BAEJUM", 57, "center", "Text", true, true, "");
                tempGrid.AddGridHeaderColumn("영역", "TP_AREA1", 145, "left", "Text", true, true, "");
                tempGrid.AddGridHeaderColumn("세부내용", "TP_AREA2", 287, "left", "Text", true, true, "");
                // The last argument lists code:label pairs for the type combo: 1 objective, 2
                // subjective scored, 3 subjective numeric answer. These are the same codes that
                // the paste and default logic write into TP_MH_GUBUN.
                tempGrid.AddGridHeaderColumn("유형", "TP_MH_GUBUN_NAME", 108, "center", "Combo", true, true, "1:객관식,2:주관식(점수),3:주관식(숫자답안)");

                // The type code lives in this hidden column; the CellSelectedValueChanged handlers
                // keep it in step with the visible name column.
                tempGrid.AddGridHeaderColumn("", "TP_TS_IDX", 0, "center", "Text", false, false, "");
                tempGrid.AddGridHeaderColumn("", "TP_MH_GUBUN", 0, "center", "Text", false, false, "");
            }


            // Search filter for active status; its selected code is sent as IN_TS_ACTIVE, and it
            // defaults to "1".
            cbo_use_yn.Add("1", "사용");
            cbo_use_yn.Add("0", "사용안함");
            cbo_use_yn.SelectedItem = "1";

            // No default here; ClearInfo and row selection set the detail combo's value.
            cbo_TS_ACTIVE.Add("1", "사용");
            cbo_TS_ACTIVE.Add("0", "사용안함");


            // Loads the subject list for the msu test type, and each master row becomes one
            // code/name entry in cbo_TS_KWAMOK.
            dataConn dC = new dataConn();
            tbtestkwamok = new classsDataTable.clsDataTable();
            string requestparams = "IN_TK_TESTTYPE=msu";
            dC.requestSData("/job_app/galteno/testkwamok_S01.aspx", requestparams, ref tbtestkwamok);

            for (int i = 0; i < tbtestkwamok.Rows.Count; i++)
            {
                string kwamok = Operator.ToSafeString(tbtestkwamok.Rows[i]["TK_KWAMOK"]);
                string kwamok_name = Operator.ToSafeString(tbtestkwamok.Rows[i]["TK_KWAMOK_NAME"]);

                cbo_TS_KWAMOK.Add(kwamok, kwamok_name);
            }

            // btn_save stores the last saved subject in this cookie, and an empty cookie falls
            // back to "1". During Load tbtestsheet is still null, so the direct handler call
            // returns at its first check.
            string ck_kwamok = dC.GetCookie(dataConn.Domain, "CK_GALTENO_KWAMOK");
            cbo_TS_KWAMOK.SelectedItem = (ck_kwamok == "" ? "1" : ck_kwamok);
            cbo_TS_KWAMOK_SelectedValueChanged(cbo_TS_KWAMOK.SelectedIndex, cbo_TS_KWAMOK.SelectedItem, cbo_TS_KWAMOK.SelectedText);
        }

        private void btn_search_Click(object sender, EventArgs e)
        {
            getData();
        }

        /// <summary>
        /// Resets the detail panel, then replaces the sheet table with a fresh query result
        /// filtered by branch, title text, test type and active flag.
        /// </summary>
        private void getData()
        {
            ClearInfo();
            // A new table replaces the previous one, so any added or edited rows that were not
            // saved are dropped on every search.
            tbtestsheet = new classsDataTable.clsDataTable(grd_testsheet);

            dataConn dC = new dataConn();

            // Parameters are sent as comma-separated KEY=value pairs; only the free-text title is
            // URI-escaped.
            string requestparams = "IN_M_BRANCH=" + dataConn.M_BRANCH
                                                        + ",IN_TS_TITLE=" + Uri.EscapeUriString(txt_omr_kind_name.Text)
                                                        + ",IN_TS_TESTTYPE=msu"
                                                        + ",IN_TS_ACTIVE=" + cbo_use_yn.SelectedItem;
            dC.requestSData("/job_app/galteno/testsheet_S01.aspx", requestparams, ref tbtestsheet);

            grd_testsheet.DataSource = tbtestsheet;

            dataConn.AddLog("수능영역:" + Text + ":검색", requestparams);
        }


        /// <summary>
        /// Empties existing problem tables without replacing them and resets the title and both
        /// detail combos to their "1" defaults. The visible tab set is left as it is.
        /// </summary>
        private void ClearInfo()
        {
            for (int i = 0; i < 18; i++)
            {
                if (tbtestprob[i] != null)
                    tbtestprob[i].ClearData();
            }


            txt_TS_TITLE.Text = "";

            cbo_TS_KWAMOK.SelectedItem = "1";
            cbo_TS_ACTIVE.SelectedItem = "1";

        }

        /// <summary>
        /// Lays out controls relative to the form size. With the borderless 1154x665 form, the
        /// sheet grid gets 665-95-60=510 in height, the buttons sit at 619, the panel becomes
        /// 741x555, tab1 726x463 and each problem grid 712x431.
        /// </summary>
        private void frm_test_insert_Resize(object sender, EventArgs e)
        {
            ctlSBox1.Width = this.Width - 24;

            grd_testsheet.Height = this.Height - grd_testsheet.Top - 60;

            btn_add.Top = this.Height - 46;
            btn_cancel.Top = this.Height - 46;
            btn_del.Top = this.Height - 46;
            btn_save.Top = this.Height - 46;

            pnl_detail.Height = this.Height - pnl_detail.Top - 15;
            pnl_detail.Width = this.Width - pnl_detail.Left - 12;



            tab1.Width = pnl_detail.Width - 15;
            tab1.Height = pnl_detail.Height - 92;

            grd_testprob0.Width = tab1.Width - 14;
            grd_testprob0.Height = tab1.Height - 32;


            // Grids 1..17 copy grd_testprob0's size. Grids on tab pages currently removed from
            // tab1 are outside the control tree, so Find returns nothing and they are skipped
            // until a later resize.
            for (int i = 1; i <= 17; i++)
            {

                ctlGrid tempGrid = new ctlGrid();

                if (this.Controls.Find("grd_testprob" + i.ToString(), true).Length == 0)
                    continue;

                tempGrid = (ctlGrid)this.Controls.Find("grd_testprob" + i.ToString(), true)[0];
                tempGrid.Width = grd_testprob0.Width;
                tempGrid.Height = grd_testprob0.Height;
            }

        }

        /// <summary>
        /// Copies the selected sheet into the detail panel. Problems are reloaded only for rows
        /// that already have a TS_IDX, so a new unsaved row keeps its current tabs and tables; an
        /// empty subject falls back to "1".
        /// </summary>
        private void grd_testsheet_RowPosChanged(int row, int befrow)
        {
            txt_TS_TITLE.Text = Operator.ToSafeString(tbtestsheet.Rows[row]["TS_TITLE"]);

            cbo_TS_KWAMOK.SelectedItem = Operator.ToSafeString(tbtestsheet.Rows[row]["TS_KWAMOK"]);
            cbo_TS_ACTIVE.SelectedItem = Operator.ToSafeString(tbtestsheet.Rows[row]["TS_ACTIVE"]);

            if (cbo_TS_KWAMOK.SelectedItem == "") cbo_TS_KWAMOK.SelectedItem = "1";

            if (Operator.ToSafeString(tbtestsheet.Rows[row]["TS_IDX"]) != "")
                cbo_TS_KWAMOK_SelectedValueChanged(cbo_TS_KWAMOK.SelectedIndex, cbo_TS_KWAMOK.SelectedItem, cbo_TS_KWAMOK.SelectedText);

            // Always returns to the first visible tab so the user starts on the first slot of the
            // newly selected sheet.
            tab1.SelectedTab = tab1.TabPages[0];
        }



        private void btn_add_Click(object sender, EventArgs e)
        {
            // Only one unsaved insert is allowed at a time; any row with status "I" blocks another
            // add.
            for (int i = 0; i < tbtestsheet.Rows.Count; i++)
            {
                if (tbtestsheet.RowStatus(i) == "I")
                {
                    MessageBox.Show("추가는 한번씩 가능합니다. 신규 입력 중인 데이터를 저장하고 추가버튼을 눌러 주시기 바랍니다.");
                    return;
                }
            }


            tab1.SelectedTab = tab1.TabPages[0];


            tbtestsheet.AddRow();
            // The new row is addressed through RowPosition, so these writes rely on AddRow moving
            // the position onto it. A row appended at position 5 gets ROWNO "6".
            tbtestsheet.Rows[tbtestsheet.RowPosition]["ROWNO"] = (tbtestsheet.RowPosition + 1).ToString();
            tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_ACTIVE_NAME"] = "사용";
            tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_ACTIVE"] = "1";
            tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_BOGI_TYPE"] = "1";
            cbo_TS_ACTIVE.SelectedItem = Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_ACTIVE"]);

            dataConn dC = new dataConn();
            string ck_kwamok = dC.GetCookie(dataConn.Domain, "CK_GALTENO_KWAMOK");
            // The remembered subject is applied and the handler rebuilds the tabs. The row has an
            // empty TS_IDX, so the problem query uses an empty index, and padding then fills each
            // slot with numbered blank rows.
            cbo_TS_KWAMOK.SelectedItem = (ck_kwamok == "" ? "1" : ck_kwamok);
            cbo_TS_KWAMOK_SelectedValueChanged(cbo_TS_KWAMOK.SelectedIndex, cbo_TS_KWAMOK.SelectedItem, cbo_TS_KWAMOK.SelectedText);


            txt_TS_TITLE.Focus();
            dataConn.AddLog("수능영역:" + Text + ":추가", "");
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // CancelRow works on the current row; if no rows remain, the panel is reset.
            tbtestsheet.CancelRow(tbtestsheet.RowPosition);

            if (tbtestsheet.Rows.Count == 0) ClearInfo();

            dataConn.AddLog("수능영역:" + Text + ":취소", "");
        }

        private void btn_del_Click(object sender, EventArgs e)
        {
            // Deleting needs a current row and an explicit Yes; any other answer returns without a
            // request.
            if (tbtestsheet.Rows.Count == 0)
            {
                MessageBox.Show("삭제할 데이터가 없습니다.");
                return;
            }

            if (System.Windows.Forms.DialogResult.Yes != MessageBox.Show("정말 삭제하시겠습니까?",
                "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;

            String sReq = string.Empty;

            StringBuilder sbTs = new StringBuilder();

            // Builds {"testsheet_T01":[{"4":[{"TS_IDX":...}]}]}. Key "4" is the same code btn_save
            // sends for a row with status "D".
            sbTs.Append(
                "\r\n" +
                        "{\"4\":[{\r\n" +
                        "    \"TS_IDX\":\"" + Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_IDX"]).Trim() + "\"" + "\r\n" +
                        "}]}\r\n"
                 );

            sReq = "{\"testsheet_T01\":[" + sbTs.ToString() + "]}";

            dataConn dC = new dataConn();
            // The response's first row carries RESULT, and DESCRIPTION on failure.
            DataTable dtRes =  dC.requestData("/job_app/galteno/testsheet_T01.aspx", sReq);


            if (Operator.ToSafeString(dtRes.Rows[0]["RESULT"]) == "OK")
            {
                // The index is read before RemRow so it can still be logged after the row is gone.
                string del_ts_idx = Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_IDX"]);

                tbtestsheet.RemRow(tbtestsheet.RowPosition);

                // After removal the panel is refreshed for whichever row is now current, or
                // cleared when the list is empty.
                if (tbtestsheet.Rows.Count == 0) ClearInfo();
                else                             grd_testsheet_RowPosChanged(tbtestsheet.RowPosition, tbtestsheet.RowPosition);

                MessageBox.Show("삭제 완료");
                dataConn.AddLog("수능영역:" + Text + ":저장", "TS_IDX=" + del_ts_idx);

            }
            else 
                MessageBox.Show("삭제에 실패하였습니다. [" + Operator.ToSafeString(dtRes.Rows[0]["DESCRIPTION"]) + "]");
        }

        /// <summary>
        /// Validates the panel, writes it into the current sheet row, posts the sheet and its
        /// problem tables in one request, and on success adopts the returned index and clears row
        /// statuses.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            if (tbtestsheet.Rows.Count == 0)
            {
                MessageBox.Show("데이터가 없습니다.");
                return;
            }

            if (txt_TS_TITLE.Text.Trim() == "")
            {
                MessageBox.Show("시험명을 입력하여 주십시오.");
                return;
            }


            // The master row for the chosen subject supplies SELKWA_CNT, which decides which
            // problem slots are checked and sent, and TK_PROBCNT, which is saved as the sheet's
            // problem count.
            int kwamok_row = getKwamokRow(cbo_TS_KWAMOK.SelectedItem);
            int kwamok_cnt = Operator.ToSafeInt(tbtestkwamok.Rows[kwamok_row]["SELKWA_CNT"]);

            // The area limit is checked per elective slot from 1 to kwamok_cnt, and the first slot
            // that fails stops the save.
            for (int i = 1; i <= kwamok_cnt; i++)
            {
                if (!check_area_validate(tbtestprob[i]))
                {
                    MessageBox.Show("영역갯수는 13개를 넘을 수 없습니다. 조정이 필요합니다.", "확인");
                    tab1.SelectedTab = tab1.TabPages[i];
                    return;
                }
            }

            String sReq = string.Empty;
            
            StringBuilder sbTs = new StringBuilder();
            StringBuilder[] sbTp = new StringBuilder[18];

            DataRow drWk = tbtestsheet.Rows[tbtestsheet.RowPosition];

            drWk["TS_BRANCH"] = dataConn.M_BRANCH;
            drWk["TS_TITLE"] = txt_TS_TITLE.Text;
            drWk["TS_KWAMOK"] = cbo_TS_KWAMOK.SelectedItem;
            drWk["TS_KWAMOK_NAME"] = cbo_TS_KWAMOK.SelectedText;
            drWk["TS_PROBCNT"] = Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TK_PROBCNT"]);
            // Area titles are always saved empty, and the bogi type is always "1".
            drWk["TS_AREA_TITLE1"] = "";
            drWk["TS_AREA_TITLE2"] = "";
            drWk["TS_AREA_TITLE3"] = "";
            drWk["TS_ACTIVE"] = cbo_TS_ACTIVE.SelectedItem;
            drWk["TS_ACTIVE_NAME"] = cbo_TS_ACTIVE.SelectedText;
            drWk["TS_BOGI_TYPE"] = "1";

            String sGrd = "3";
            if (tbtestsheet.RowStatus(tbtestsheet.RowPosition) == "I") sGrd = "2";
            if (tbtestsheet.RowStatus(tbtestsheet.RowPosition) == "U") sGrd = "3";
            if (tbtestsheet.RowStatus(tbtestsheet.RowPosition) == "D") sGrd = "4";

            // Values are trimmed. The title and area titles are URI-escaped, while codes and
            // counts are sent as they are.
            sbTs.Append(
                "\r\n" +
                        "{\"" + sGrd + "\":[{\r\n" +
                        "    \"TS_IDX\":\"" + Operator.ToSafeString(drWk["TS_IDX"]).Trim() + "\"" + ",\r\n" +
                        "    \"TS_BRANCH\":\"" + Operator.ToSafeString(drWk["TS_BRANCH"]).Trim() + "\"" + ",\r\n" +
                        "    \"TS_TITLE\":\"" + Uri.EscapeUriString(Operator.ToSafeString(drWk["TS_TITLE"]).Trim()) + "\"" + ",\r\n" +
                        "    \"TS_PROBCNT\":\"" + Operator.ToSafeString(drWk["TS_PROBCNT"]).Trim() + "\"" + ",\r\n" +
                        "    \"TS_AREA_TITLE1\":\"" + Uri.EscapeUriString(Operator.ToSafeString(drWk["TS_AREA_TITLE1"]).Trim()) + "\"" + ",\r\n" +
                        "    \"TS_AREA_TITLE2\":\"" + Uri.EscapeUriString(Operator.ToSafeString(drWk["TS_AREA_TITLE2"]).Trim()) + "\"" + ",\r\n" +
                        "    \"TS_AREA_TITLE3\":\"" + Uri.EscapeUriString(Operator.ToSafeString(drWk["TS_AREA_TITLE3"]).Trim()) + "\"" + ",\r\n" +
                        "    \"TS_ACTIVE\":\"" + Operator.ToSafeString(drWk["TS_ACTIVE"]).Trim() + "\"" + ",\r\n" +
                        "    \"TS_BOGI_TYPE\":\"" + Operator.ToSafeString(drWk["TS_BOGI_TYPE"]).Trim() + "\"" + ",\r\n" +
                        "    \"TS_TESTTYPE\":\"msu\"" + ",\r\n" +
                        "    \"TS_KWAMOK\":\"" + Operator.ToSafeString(drWk["TS_KWAMOK"]).Trim() + "\"" + "\r\n" +
                        "}]}\r\n"
                 );


            // Slot range shared with the loader. With kwamok_cnt 0 only slot 0 is sent; with 2,
            // slots 1 and 2 are sent.
            int start_idx = kwamok_cnt == 0 ? 0 : 1;
            int end_idx = kwamok_cnt == 0 ? 0 : kwamok_cnt;


            for (int i = start_idx; i <= end_idx; i++)
            {
                // The local name shadows the field; the new table is replaced at once by the
                // slot's existing table.
                classsDataTable.clsDataTable tbtestprob = new classsDataTable.clsDataTable();
                tbtestprob = this.tbtestprob[i];

                sbTp[i] = new StringBuilder();
                for (int j = 0; j < tbtestprob.Rows.Count; j++)
                {
                    // Each problem row is wrapped in its own {"2":[...]} object, with TP_SELKWA
                    // set to the slot number and a comma after every row but the last. Every row
                    // is sent with key 2 whatever its status, and TP_AREA3 is always empty.
                    sbTp[i].Append(
                    "\r\n" +
                            "{\"2\":[{\r\n" +
                            "    \"TP_TS_IDX\":\"" + Operator.ToSafeString(drWk["TS_IDX"]).Trim() + "\"" + ",\r\n" +
                            "    \"TP_SELKWA\":\"" + i.ToString() + "\"" + ",\r\n" +
                            "    \"TP_NUMBER\":\"" + tbtestprob.Rows[j]["TP_NUMBER"].ToString() + "\"" + ",\r\n" +
                            "    \"TP_AREA1\":\"" + Uri.EscapeUriString(tbtestprob.Rows[j]["TP_AREA1"].ToString()) + "\"" + ",\r\n" +
                            "    \"TP_AREA2\":\"" + Uri.EscapeUriString(tbtestprob.Rows[j]["TP_AREA2"].ToString()) + "\"" + ",\r\n" +
                            "    \"TP_AREA3\":\"\"" + ",\r\n" +
                            "    \"TP_MH_GUBUN\":\"" + tbtestprob.Rows[j]["TP_MH_GUBUN"].ToString() + "\"" + ",\r\n" +
                            "    \"TP_ANSWER\":\"" + tbtestprob.Rows[j]["TP_ANSWER"].ToString() + "\"" + ",\r\n" +
                            "    \"TP_BAEJUM\":\"" + tbtestprob.Rows[j]["TP_BAEJUM"].ToString() + "\"" + "\r\n" +
                            "}]}\r\n" +
                     (j < tbtestprob.Rows.Count-1 ? "," : "")
                     );

                }
            }


            // Shape: {"testsheet_T01":[sheet], "testprob_T01":[rows], ...}. With two electives,
            // the text holds two "testprob_T01" keys in slot order, separated by a comma.
            sReq = @"{
                        ""testsheet_T01"":[" + sbTs.ToString() + @"],
                    ";


            if (kwamok_cnt == 0)
            {
                sReq += @"
                    ""testprob_T01"":[" + sbTp[0].ToString() + @"]";
            }

            for (int i = 1; i <= kwamok_cnt; i++)
            {
                sReq += @"
                    ""testprob_T01"":[" + sbTp[i].ToString() + @"]" + (i<kwamok_cnt?",":"");
            }
            



            sReq += "}";

            dataConn dC = new dataConn();
            // On success, RESULT_VALUE carries the sheet index for a newly inserted sheet; a
            // non-empty value overwrites TS_IDX so later saves and problem loads use it.
            DataTable dtRes = dC.requestData("/job_app/galteno/testsheet_T01.aspx", sReq);


            if (Operator.ToSafeString(dtRes.Rows[0]["RESULT"]) == "OK")
            {
                if (Operator.ToSafeString(dtRes.Rows[0]["RESULT_VALUE"]) != "") drWk["TS_IDX"] = Operator.ToSafeString(dtRes.Rows[0]["RESULT_VALUE"]);

                // After the status is cleared, saving the same row again sends key 3 through the
                // default branch.
                tbtestsheet.setRowStatus(tbtestsheet.RowPosition, "");

                for (int i = start_idx; i <= end_idx; i++)
                {
                    for (int j = 0; j < tbtestprob[i].Rows.Count; j++)
                        tbtestprob[i].setRowStatus(j, "");
                }

                MessageBox.Show("저장 완료");

                dataConn.AddLog("수능영역:" + Text + ":저장", "TS_IDX=" + Operator.ToSafeString(drWk["TS_IDX"]) + ",TS_TITLE=" + Operator.ToSafeString(drWk["TS_TITLE"])); 

                // Remembers the saved subject for the next add and the next form load.
                bool blRes = dC.SetCookie(dataConn.Domain, "CK_GALTENO_KWAMOK", cbo_TS_KWAMOK.SelectedItem);

            }
            else
                MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(dtRes.Rows[0]["DESCRIPTION"]) + "]");

        }


        /// <summary>
        /// Counts distinct TP_AREA1 values in one problem table and rejects more than 13. Blank
        /// cells count as one value, so 13 named areas plus some blank rows gives 14 and fails.
        /// </summary>
        private bool check_area_validate(classsDataTable.clsDataTable tbtestprob)
        {
            var result = tbtestprob.AsEnumerable()
                          .GroupBy(dr => dr["TP_AREA1"])
                          .Select(gg => new { GroupName = gg.Key })
                          ;


            int cnt = result.Count();
            if (cnt > 13) return false;

            return true;
        }




        /// <summary>
        /// The type combo reports the chosen code and label. Both are written to the bound table so
        /// the hidden TP_MH_GUBUN that save sends matches the visible name. The handlers for slots
        /// 1 to 17 do the same on their own tables.
        /// </summary>
        private void grd_testprob0_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[0].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[0].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob1_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[1].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[1].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob2_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[2].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[2].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob3_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[3].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[3].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob4_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[4].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[4].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob5_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[5].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[5].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob6_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[6].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[6].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob7_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[7].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[7].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob8_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[8].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[8].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob9_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[9].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[9].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob10_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[10].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[10].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob11_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[11].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[11].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob12_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[12].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[12].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob13_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[13].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[13].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob14_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[14].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[14].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob15_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[15].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[15].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob16_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[16].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[16].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }

        private void grd_testprob17_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
        {
            tbtestprob[17].Rows[row]["TP_MH_GUBUN"] = codeid;
            tbtestprob[17].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
        }


        private void frm_test_insert_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replaces the current tab's problems with tab-separated lines from the clipboard, as
        /// copied from a spreadsheet without its header row.
        /// </summary>
        private void btn_excel_paste_Click(object sender, EventArgs e)
        {
            // A sheet must be selected first, because the target table belongs to the current
            // sheet's tabs.
            if (tbtestsheet.Rows.Count == 0 || tbtestsheet.RowPosition < 0)
            {
                MessageBox.Show("추가 버튼을 먼저 누르신 다음 입력하여 주시기 바랍니다.", "확인");
                btn_add.Focus();
                return;
            }


            string clipboardData = Clipboard.GetText();
            // An empty clipboard or either of two fixed strings is ignored without changing the
            // table.
            if (clipboardData == "" || clipboardData == "excelstr" || clipboardData == "Clipboard.GetText()")
                return;

            string[] strData = clipboardData.Replace("\r", "").Split('\n');


            // Counts non-blank lines only. A copy ending in a newline, such as "a\nb\n", splits to
            // three elements, and dataCnt is 2.
            int dataCnt = 0;
            for (int i = 0; i < strData.Length; i++)
            {
                if (strData[i].Trim() != "") dataCnt++;
            }


            classsDataTable.clsDataTable tbprob;
            tbprob = new classsDataTable.clsDataTable();

            // The tab name gives the slot, so "tabPage3" selects tbtestprob[3]; this relies on
            // page names keeping that pattern.
            int curTabIndex = Operator.ToSafeInt(tab1.SelectedTab.Name.Replace("tabPage", ""));


            tbprob = tbtestprob[curTabIndex];
            tbprob.Rows.Clear();


            // 마스터 데이타에서 문항갯수 가져오기
            int kwamok_row = getKwamokRow(cbo_TS_KWAMOK.SelectedItem);
            // The row count comes from the master TK_PROBCNT, not from the clipboard. With 30
            // problems and 20 lines, 20 rows are filled and 10 are numbered blanks; with 35 lines
            // the extra 5 are ignored.
            int iMaxRow = Operator.ToSafeInt(tbtestkwamok.Rows[kwamok_row]["TK_PROBCNT"]);


            for (int i = 0; i < iMaxRow; i++)
            {
                tbprob.AddRow();
                tbprob.Rows[tbprob.RowPosition]["TP_NUMBER"] = (i + 1).ToString();


                if ( i >= dataCnt)
                    continue;

                // Column 0 is ignored because TP_NUMBER comes from the row index; columns 1 to 5
                // are answer, points, area, detail and type.
                if (strData[i].Split('\t').Length >= 2) tbprob.Rows[tbprob.RowPosition]["TP_ANSWER"] = strData[i].Split('\t')[1];
                if (strData[i].Split('\t').Length >= 3) tbprob.Rows[tbprob.RowPosition]["TP_BAEJUM"] = strData[i].Split('\t')[2];
                if (strData[i].Split('\t').Length >= 4) tbprob.Rows[tbprob.RowPosition]["TP_AREA1"] = strData[i].Split('\t')[3];
                if (strData[i].Split('\t').Length >= 5) tbprob.Rows[tbprob.RowPosition]["TP_AREA2"] = strData[i].Split('\t')[4];
                
                if (strData[i].Split('\t').Length >= 6)
                {
                    // An empty type becomes objective with code 1. A type containing 주 becomes
                    // code 3 only if it exactly matches the numeric-answer label, and code 2 with
                    // a normalized name otherwise. Any other text keeps its name with code 1, and
                    // lines with fewer than six columns default to objective.
                    var mh_type = strData[i].Split('\t')[5];
                    tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN_NAME"] = mh_type == "" ? "객관식" : mh_type;
                    if (mh_type.IndexOf("주") >= 0)
                    {
                        if (mh_type == "주관식(숫자답안)")
                        {
                            tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN_NAME"] = "주관식(숫자답안)";
                            tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN"] = "3";
                        }
                        else
                        {
                            tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN_NAME"] = "주관식(점수)";
                            tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN"] = "2";
                        }
                    }
                    else
                        tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN"] = "1";
                }
                else
                {
                    tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN_NAME"] = "객관식";
                    tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN"] = "1";
                }
            }

            dataConn.AddLog("수능영역:" + btn_excel_paste.Text, "");
        }

        /// <summary>
        /// Lets the user pick a save path, defaulting to the desktop, then downloads the sample
        /// workbook synchronously. The host comes from the MsuSampleHost setting, with a built-in
        /// default.
        /// </summary>
        private void btn_sample_download_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "xlsx Files(*.xlsx)|*.xlsx|xls Files(*.xls)|*.xls|All Files(*.*)|*.*";
            dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            dlg.FileName = "문항정보샘플_모의수능.xlsx";

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            if (dlg.FileName == "") return;


            System.Net.WebClient wc = new System.Net.WebClient();
            wc.DownloadFile(dataConn.Setting("MsuSampleHost", "http://www.omr-setup.example") + @"/setup/GalteNo_setup/문항정보샘플_모의수능.xlsx", dlg.FileName);
        }

        private void txt_TS_TITLE_KeyUp(object sender, KeyEventArgs e)
        {
            // Typing a title with no selected sheet row blanks the box and moves focus to the Add
            // button.
            if (tbtestsheet.Rows.Count == 0 || tbtestsheet.RowPosition < 0)
            {
                MessageBox.Show("추가 버튼을 먼저 누르신 다음 입력하여 주시기 바랍니다.", "확인");
                txt_TS_TITLE.Text = "";
                btn_add.Focus();
                return;
            }
        }

        /// <summary>
        /// Rebuilds the tab set for the chosen subject, then creates and loads one problem table
        /// per slot. Each table is padded or trimmed to TK_PROBCNT, and its type defaults are
        /// applied.
        /// </summary>
        private void cbo_TS_KWAMOK_SelectedValueChanged(int index, string codeid, string codenm)
        {
            // Returns before the sheet list exists, which is the case during Load, or when no row
            // is current.
            if (tbtestsheet == null || tbtestsheet.RowPosition < 0) return;

            string selkwamok = cbo_TS_KWAMOK.SelectedItem;

            int kwamok_row = getKwamokRow(selkwamok);

            int selkwa_cnt = Operator.ToSafeInt(tbtestkwamok.Rows[kwamok_row]["SELKWA_CNT"]);

            // Subject "1" shows tabs 1 and 2, "2" shows tabs 1 to 3, "3" and "5" show only tab 0
            // with the subject name, and "4" shows tabs 1 to 17. Any other code leaves the tabs as
            // they are.
            if (selkwamok == "1")
            {
                // Pages are matched by Name through IndexOfKey, and inserts use fixed positions,
                // so the visible tabs stay in slot order.
                if (tab1.TabPages.IndexOfKey("tabPage0")     >= 0) tab1.TabPages.Remove(tabPage0);

                if (tab1.TabPages.IndexOfKey("tabPage1")     < 0) tab1.TabPages.Insert(0, tabPage1);
                if (tab1.TabPages.IndexOfKey("tabPage2")     < 0) tab1.TabPages.Insert(1, tabPage2);

                for (int i = 3; i <= 17; i++)
                {
                    if (tab1.TabPages.IndexOfKey("tabPage" + i.ToString()) < 0) continue;
                    // Find succeeds here only because the IndexOfKey check above guarantees the
                    // page is still inside tab1.
                    TabPage selTab = (TabPage)this.Controls.Find("tabPage" + i.ToString(), true)[0];
                    tab1.TabPages.Remove(selTab);
                }

                tab1.Refresh();

                tabPage1.Text = "   공통 + " + Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TSK_SELKWA_NAME_1"]) + "   ";
                tabPage2.Text = "   공통 + " + Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TSK_SELKWA_NAME_2"]) + "   ";
            }

            if (selkwamok == "2")
            {
                if (tab1.TabPages.IndexOfKey("tabPage0") >= 0) tab1.TabPages.Remove(tabPage0);

                if (tab1.TabPages.IndexOfKey("tabPage1") < 0) tab1.TabPages.Insert(0, tabPage1);
                if (tab1.TabPages.IndexOfKey("tabPage2") < 0) tab1.TabPages.Insert(1, tabPage2);
                if (tab1.TabPages.IndexOfKey("tabPage3") < 0) tab1.TabPages.Insert(2, tabPage3);

                for (int i = 4; i <= 17; i++)
                {
                    if (tab1.TabPages.IndexOfKey("tabPage" + i.ToString()) < 0) continue;
                    TabPage selTab = (TabPage)this.Controls.Find("tabPage" + i.ToString(), true)[0];
                    tab1.TabPages.Remove(selTab);
                }

                tab1.Refresh();

                tabPage1.Text = "   공통 + " + Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TSK_SELKWA_NAME_1"]) + "   ";
                tabPage2.Text = "   공통 + " + Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TSK_SELKWA_NAME_2"]) + "   ";
                tabPage3.Text = "   공통 + " + Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TSK_SELKWA_NAME_3"]) + "   ";
            }

            if (selkwamok == "3")
            {
                if (tab1.TabPages.IndexOfKey("tabPage0") < 0) tab1.TabPages.Insert(0, tabPage0);

                for (int i = 1; i <= 17; i++)
                {
                    if (tab1.TabPages.IndexOfKey("tabPage" + i.ToString()) < 0) continue;
                    TabPage selTab = (TabPage)this.Controls.Find("tabPage" + i.ToString(), true)[0];
                    tab1.TabPages.Remove(selTab);
                }

                tabPage0.Text = "   " + Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TK_KWAMOK_NAME"]) + "   ";

            }

            if (selkwamok == "4")
            {
                if (tab1.TabPages.IndexOfKey("tabPage0") >= 0) tab1.TabPages.Remove(tabPage0);

                if (tab1.TabPages.IndexOfKey("tabPage1")  < 0) tab1.TabPages.Insert(0, tabPage1);
                if (tab1.TabPages.IndexOfKey("tabPage2")  < 0) tab1.TabPages.Insert(1, tabPage2);
                if (tab1.TabPages.IndexOfKey("tabPage3")  < 0) tab1.TabPages.Insert(2, tabPage3);
                if (tab1.TabPages.IndexOfKey("tabPage4")  < 0) tab1.TabPages.Insert(3, tabPage4);
                if (tab1.TabPages.IndexOfKey("tabPage5")  < 0) tab1.TabPages.Insert(4, tabPage5);
                if (tab1.TabPages.IndexOfKey("tabPage6")  < 0) tab1.TabPages.Insert(5, tabPage6);
                if (tab1.TabPages.IndexOfKey("tabPage7")  < 0) tab1.TabPages.Insert(6, tabPage7);
                if (tab1.TabPages.IndexOfKey("tabPage8")  < 0) tab1.TabPages.Insert(7, tabPage8);
                if (tab1.TabPages.IndexOfKey("tabPage9")  < 0) tab1.TabPages.Insert(8, tabPage9);
                if (tab1.TabPages.IndexOfKey("tabPage10") < 0) tab1.TabPages.Insert(9, tabPage10);
                if (tab1.TabPages.IndexOfKey("tabPage11") < 0) tab1.TabPages.Insert(10, tabPage11);
                if (tab1.TabPages.IndexOfKey("tabPage12") < 0) tab1.TabPages.Insert(11, tabPage12);
                if (tab1.TabPages.IndexOfKey("tabPage13") < 0) tab1.TabPages.Insert(12, tabPage13);
                if (tab1.TabPages.IndexOfKey("tabPage14") < 0) tab1.TabPages.Insert(13, tabPage14);
                if (tab1.TabPages.IndexOfKey("tabPage15") < 0) tab1.TabPages.Insert(14, tabPage15);
                if (tab1.TabPages.IndexOfKey("tabPage16") < 0) tab1.TabPages.Insert(15, tabPage16);
                if (tab1.TabPages.IndexOfKey("tabPage17") < 0) tab1.TabPages.Insert(16, tabPage17);

                // Every page has just been inserted, so all 17 are found and each is titled from
                // its TSK_SELKWA_NAME_n column.
                for (int i = 1; i <= 17; i++)
                {
                    TabPage selTab = (TabPage)this.Controls.Find("tabPage" + i.ToString(), true)[0];
                    selTab.Text = "   " + Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TSK_SELKWA_NAME_" + i.ToString()]) + "   ";
                }
            }

            if (selkwamok == "5")
            {
                if (tab1.TabPages.IndexOfKey("tabPage0") < 0) tab1.TabPages.Insert(0, tabPage0);

                for (int i = 1; i <= 17; i++)
                {
                    if (tab1.TabPages.IndexOfKey("tabPage" + i.ToString()) < 0) continue;
                    TabPage selTab = (TabPage)this.Controls.Find("tabPage" + i.ToString(), true)[0];
                    tab1.TabPages.Remove(selTab);
                }

                tabPage0.Text = "   " + Operator.ToSafeString(tbtestkwamok.Rows[kwamok_row]["TK_KWAMOK_NAME"]) + "   ";
            }


            // Each visible slot gets a new table bound to its grid. Grids on removed pages are not
            // found and keep their old table, such as slot 0 when subject "1" hides tabPage0.
            for (int i = 0; i <= selkwa_cnt; i++)
            {
                ctlGrid tempGrid = new ctlGrid();

                if (this.Controls.Find("grd_testprob" + i.ToString(), true).Length == 0)
                    continue;

                tempGrid = (ctlGrid)this.Controls.Find("grd_testprob" + i.ToString(), true)[0];
                tbtestprob[i] = new classsDataTable.clsDataTable(tempGrid);
            }



            dataConn dc = new dataConn();
            string reqparam = string.Empty;
            // A subject without electives loads slot 0 with an empty IN_SELKWA.
            if (selkwa_cnt == 0)
            {
                reqparam = "IN_TS_IDX=" + Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_IDX"])
                                        + ",IN_SELKWA=";     // 선택과목 구분(공통=0,1,2,3….17);

                dc.requestSData("/job_app/galteno/testprob_r_S01.aspx", reqparam, ref tbtestprob[0]);
                grd_testprob0.DataSource = tbtestprob[0];
            }


            // 1~17 선택과목명
            for (int i = 1; i <= selkwa_cnt; i++)
            {
                reqparam = "IN_TS_IDX=" + Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_IDX"])
                                        + ",IN_SELKWA=" + i.ToString();     // 선택과목 구분(공통=0,1,2,3….17);

                dc.requestSData("/job_app/galteno/testprob_r_S01.aspx", reqparam, ref tbtestprob[i]);

                ctlGrid grd = (ctlGrid)this.Controls.Find("grd_testprob" + i.ToString(), true)[0];
                grd.DataSource = tbtestprob[i];
            }
            
            int start_idx = selkwa_cnt == 0 ? 0 : 1;
            int end_idx = selkwa_cnt == 0 ? 0 : selkwa_cnt;


            for (int i = start_idx; i <= end_idx; i++)
            {
                // Every slot of the subject gets the same problem count from the master row.
                int selkwa_probcnt = Operator.ToSafeInt(tbtestkwamok.Rows[kwamok_row]["TK_PROBCNT"]);

                classsDataTable.clsDataTable tbtestprob = new classsDataTable.clsDataTable();
                tbtestprob = this.tbtestprob[i];

                if (tbtestprob == null) continue;

                // Pads or trims to the master count. With TK_PROBCNT 30 and 25 rows returned, rows
                // 26 to 30 are added; with 32 returned, the last two are removed from the end.
                if (selkwa_probcnt > tbtestprob.Rows.Count)
                {
                    for (int j = tbtestprob.Rows.Count+1; j <= selkwa_probcnt; j++)
                    {
                        tbtestprob.AddRow();
                        tbtestprob.Rows[tbtestprob.RowPosition]["TP_NUMBER"] = j.ToString();
                        tbtestprob.Rows[tbtestprob.RowPosition]["TP_MH_GUBUN_NAME"] = "객관식";
                        tbtestprob.Rows[tbtestprob.RowPosition]["TP_MH_GUBUN"] = "1";
                    }
                }
                else if (selkwa_probcnt < tbtestprob.Rows.Count)
                {
                    for (int j = tbtestprob.Rows.Count-1; j >= selkwa_probcnt; j--)
                    {
                        tbtestprob.RemRow(j);

                    }
                }

                // This overwrites every row's type, including types loaded from the server. For
                // subject "2", problems 1–15 and 23–28 become objective and 16–22 and 29 onward
                // become numeric subjective; all other subjects become objective.
                for (int j = 1; j <= tbtestprob.Rows.Count; j++)
                {
                    // 수리 선택 seleckwa=2 일 때만
                    if (selkwamok == "2")
                    {
                        if ( (j >= 1 && j <= 15) || (j >= 23 && j <= 28) )
                        {
                            tbtestprob.Rows[j - 1]["TP_MH_GUBUN_NAME"] = "객관식";
                            tbtestprob.Rows[j - 1]["TP_MH_GUBUN"] = "1";
                        }
                        else
                        { 
                            tbtestprob.Rows[j - 1]["TP_MH_GUBUN_NAME"] = "주관식(숫자답안)";
                            tbtestprob.Rows[j - 1]["TP_MH_GUBUN"] = "3";
                        }
                    }
                    else
                    {
                        tbtestprob.Rows[j - 1]["TP_MH_GUBUN_NAME"] = "객관식";
                        tbtestprob.Rows[j - 1]["TP_MH_GUBUN"] = "1";
                    }
                }

                // Moves each slot's table and grid back to the first problem.
                tbtestprob.RowPosition = 0;

                ctlGrid grd = (ctlGrid)this.Controls.Find("grd_testprob" + i.ToString(), true)[0];
                grd.FirstDisplayedScrollingRowIndex = 0;
            }
        }
        /// <summary>
        /// Linear search for the master row whose TK_KWAMOK equals the code. The first match wins,
        /// and -1 is returned when none matches.
        /// </summary>
        private int getKwamokRow(String kwamok)
        {
            int kwamok_row = -1;
            for (int i = 0; i < tbtestkwamok.Rows.Count; i++)
            {
                if (Operator.ToSafeString(tbtestkwamok.Rows[i]["TK_KWAMOK"]) == kwamok)
                {
                    kwamok_row = i; break;
                }
            }

            return kwamok_row;
        }


        private string TS_PROBCNT = "0";

        private void txt_omr_kind_name_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same query as the Search button.
            if (e.KeyCode == Keys.Return)
            {
                getData();
            }
        }
    }
}
