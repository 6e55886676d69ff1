/*
 * Manages test sheets and their answer keys on a master/detail screen. A top grid lists sheets
 * that the server returns for the current branch and test type. Selecting one loads its question
 * rows for each question set into a grid on its own tab: sets A and B here, or the single set "0"
 * through the protected constructor. Question rows are built from a pasted spreadsheet block or by
 * padding and trimming to the entered count. Save posts the sheet together with every question row
 * of every set in one hand-built JSON request. Most handlers work on tbtestsheet at its
 * RowPosition, and tbtestprob[i], grd_testprob{i} and B_TP_SELKWA[i] are paired by index.
 */
using System;
        using System.Data;
        using System.Data.SqlClient;
        using System.Linq;
        using System.Text;
        using System.Windows.Forms;

        namespace GalteNo
        {
            public partial class frm_test_insert_qex : Form
            {
                /// <summary>
                /// Created in Load; its key handlers only keep controlIsUp up to date.
                /// </summary>
                KeyboardHook kh;

                /// <summary>
                /// Bound to grd_testsheet and created in getData, which first runs on Shown, so
                /// handlers that read its Rows assume the form has already been shown.
                /// </summary>
                classsDataTable.clsDataTable tbtestsheet = null;
                /// <summary>
                /// One table per question set, at the same index as B_TP_SELKWA and
                /// grd_testprob{i}; entries stay null until a sheet row is selected, and only the
                /// first B_TP_SELKWA.Length slots are read.
                /// </summary>
                classsDataTable.clsDataTable[] tbtestprob = new classsDataTable.clsDataTable[18];
                classsDataTable.clsDataTable tbtestkwamok = null;

                /// <summary>
                /// Set to true when either Control key goes down and cleared on any key release, so
                /// it reads true while Control is held.
                /// </summary>
                bool controlIsUp = false;

                string TS_PROBCNT = "0";

                /// <summary>
                /// Codes of the question sets, sent as IN_SELKWA when loading and TP_SELKWA when
                /// saving; its length decides how many grids are set up, loaded, cleared and saved.
                /// </summary>
                string[] B_TP_SELKWA = null;

                /// <summary>
                /// 시험 구분 (TS_TESTTYPE) and the log prefix of the screen.
                /// </summary>
                string TS_TESTTYPE = "qex";
                string LOG_GUBUN = "자격시험:";

                public frm_test_insert_qex()
                {
                    InitializeComponent();

                    // With two codes, both tabs and both question grids take part in every load
                    // and save.
                    B_TP_SELKWA = new string[] { "A", "B" };
                }

                /// <summary>
                /// The same screen for another test type with one question set (TP_SELKWA "0"):
                /// the second tab is left out.
                /// </summary>
                protected frm_test_insert_qex(string testtype, string log_gubun) : this()
                {
                    // The chained this() has already built both tabs and set A/B; the values are
                    // replaced here, before Load runs, so initGrid and every later loop see a
                    // single set.
                    TS_TESTTYPE = testtype;
                    LOG_GUBUN = log_gubun;
                    B_TP_SELKWA = new string[] { "0" };
                    // Once the page is detached, Controls.Find no longer reaches grd_testprob1;
                    // the name-based lookups stop at B_TP_SELKWA.Length, now 1, so they never ask
                    // for it.
                    tab1.TabPages.Remove(tabPage1);
                    tabPage0.Text = "문항정보";
                }

                #region 폼 로딩
                /// <summary>
                /// Grid columns and combo items must exist before getData binds data on Shown,
                /// which fires after Load.
                /// </summary>
                private void frm_test_insert_Load(object sender, EventArgs e)
                {
                    kh = new KeyboardHook(true);

                    kh.KeyDown += new GalteNo.KeyboardHook.LocalKeyEventHandler(Kh_KeyDown);
                    kh.KeyUp += new GalteNo.KeyboardHook.LocalKeyEventHandler(Kh_KeyUp);

                    initGrid();
                }

                private void frm_test_insert_qex_Shown(object sender, EventArgs e)
                {
                    getData();
                }

                private void Kh_KeyUp(Keys key, bool Shift, bool Ctrl, bool Alt)
                {
                    controlIsUp = false;
                }

                /// <summary>
                /// Keys are compared by their enum names, so only the left and right Control keys
                /// set the flag.
                /// </summary>
                private void Kh_KeyDown(Keys key, bool Shift, bool Ctrl, bool Alt)
                {
                    if (key.ToString() == "LControlKey" || key.ToString() == "RControlKey")
                        controlIsUp = true;

                    if (key.ToString() == "V" && controlIsUp)
                    {
                        string clip = Clipboard.GetText();
                    }

                }
                #endregion

                #region GRID 초기화

                private void initGrid()
                {
                    #region 상단 그리드

                    // Zero-width, captionless columns below carry row values such as TS_IDX and
                    // TS_ACTIVE that the save, delete and selection code read from the rows.
                    grd_testsheet.GridColumnClear(true);

                    grd_testsheet.AddGridHeaderColumn("NO", "ROWNO", 50, "center", "Text", false, true);
                    grd_testsheet.AddGridHeaderColumn("시험명", "TS_TITLE", 164, "center", "Text", false, true);
                    grd_testsheet.AddGridHeaderColumn("문항수", "TS_PROBCNT", 50, "center", "Text", false, true);
                    grd_testsheet.AddGridHeaderColumn("사용여부", "TS_ACTIVE_NAME", 70, "center", "Text", false, true);

                    grd_testsheet.AddGridHeaderColumn("", "TS_IDX", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_ACTIVE", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_BRANCH", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_AREA_TITLE1", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_AREA_TITLE2", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_AREA_TITLE3", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_BOGI_TYPE", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_TESTTYPE", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_KWAMOK", 0, "center", "Text", false, false);
                    grd_testsheet.AddGridHeaderColumn("", "TS_KWAMOK_NAME", 0, "center", "Text", false, false);
                    #endregion

                    #region 하단 그리드

                    // Grids are found by the name "grd_testprob" plus the set index, so the
                    // designer names must keep this numbering; indexing [0] throws if no control
                    // with that name is reachable.
                    for (int i = 0; i < B_TP_SELKWA.Length; ++i)
                    {
                        controllib.ctlGrid gd = (controllib.ctlGrid)this.Controls.Find("grd_testprob" + i.ToString(), true)[0];

                        gd.GridColumnClear(true);
                        gd.AddGridHeaderColumn("문항번호", "TP_NUMBER", 60, "center", "Text", false, true);
                        // Answer, score, area, detail and type are editable; the question number
                        // and the hidden code columns are not.
                        gd.AddGridHeaderColumn("정답", "TP_ANSWER", 57, "center", "Text", true, true);
                        gd.AddGridHeaderColumn("배점", "TP_BAEJUM", 57, "center", "Text", true, true);
                        gd.AddGridHeaderColumn("영역", "TP_AREA1", 145, "left", "Text", true, true);
                        gd.AddGridHeaderColumn("세부내용", "TP_AREA2", 287, "left", "Text", true, true);
                        // Items are "code:name" pairs; choosing one raises
                        // CellSelectedValueChanged, whose handlers copy both parts into
                        // TP_MH_GUBUN and TP_MH_GUBUN_NAME, and the paste and count handlers use
                        // the same 1/2/3 codes.
                        gd.AddGridHeaderColumn("유형", "TP_MH_GUBUN_NAME", 108, "center", "Combo", true, true, "1:객관식,2:주관식(점수),3:주관식(숫자답안)");

                        gd.AddGridHeaderColumn("", "TP_TS_IDX", 0, "center", "Text", false, false);
                        gd.AddGridHeaderColumn("", "TP_MH_GUBUN", 0, "center", "Text", false, false);
                    }

                    #endregion

                    cbo_use_yn.Add("1", "사용");
                    cbo_use_yn.Add("0", "사용안함");
                    // The filter starts at "1", so the first search on Shown lists only active
                    // sheets.
                    cbo_use_yn.SelectedItem = "1";

                    cbo_TS_ACTIVE.Add("1", "사용");
                    // No default is picked here; ClearInfo sets "1" before the first search.
                    cbo_TS_ACTIVE.Add("0", "사용안함");
                }
                #endregion

                #region 검색버튼
                private void btn_search_Click(object sender, EventArgs e)
                {
                    getData();
                }

                /// <summary>
                /// Each search builds a new table for grd_testsheet, so rows added or edited and
                /// not yet saved are dropped along with the old table.
                /// </summary>
                private void getData()
                {
                    ClearInfo();

                    tbtestsheet = new classsDataTable.clsDataTable(grd_testsheet);

                    dataConn db = new dataConn();
                    // The search is always limited to the screen's test type and the current branch.
                    // The title is percent-encoded before it goes into the request string.
                    string jsonstr = "IN_M_BRANCH=" + dataConn.M_BRANCH +
                                            ",IN_TS_TITLE=" + Uri.EscapeUriString(txt_omr_kind_name.Text) +
                                            ",IN_TS_TESTTYPE=" + TS_TESTTYPE +
                                            ",IN_TS_ACTIVE=" + cbo_use_yn.SelectedItem;

                    // The service fills tbtestsheet through the ref argument, and only then is it
                    // bound to the grid.
                    db.requestSData("/job_app/galteno/testsheet_S01.aspx", jsonstr, ref tbtestsheet);
                    grd_testsheet.DataSource = tbtestsheet;

                    dataConn.AddLog(LOG_GUBUN + this.Text + ":검색", jsonstr);
                }

                /// <summary>
                /// Empties the question tables that already exist and resets title and activity;
                /// txt_TS_PROBCNT keeps its text.
                /// </summary>
                private void ClearInfo()
                {
                    for (int i = 0; i < B_TP_SELKWA.Length; i++)
                    {
                        if (tbtestprob[i] != null) tbtestprob[i].ClearData();
                    }

                    txt_TS_TITLE.Text = "";
                    cbo_TS_ACTIVE.SelectedItem = "1";
                }
                #endregion

                #region 폼 리사이즈
                private void frm_test_insert_Resize(object sender, EventArgs e)
                {
                    // With no form border, Height equals the client height: at 665, the bottom
                    // buttons go to 619, pnl_detail to 665-95-15=555, tab1 to 463 and each
                    // question grid to 431.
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

                    grd_testprob0.Width = (tab1.Width - 14);
                    grd_testprob0.Height = (tab1.Height - 32);
                    // Sized through the field, so this runs the same whether or not its tab was
                    // removed.
                    grd_testprob1.Width = grd_testprob0.Width;
                    grd_testprob1.Height = grd_testprob0.Height;
                }
                #endregion

                /// <summary>
                /// Copies the sheet's fields into the detail panel, then refetches the question
                /// rows of every set for that sheet; the delete handler also calls this directly
                /// after removing a row.
                /// </summary>
                private void grd_testsheet_RowPosChanged(int row, int befrow)
                {
                    txt_TS_TITLE.Text = Operator.ToSafeString(tbtestsheet.Rows[row]["TS_TITLE"]);

                    cbo_TS_ACTIVE.SelectedItem = Operator.ToSafeString(tbtestsheet.Rows[row]["TS_ACTIVE"]);
                    txt_TS_PROBCNT.Text = Operator.ToSafeString(tbtestsheet.Rows[row]["TS_PROBCNT"]);

                    #region 문항정보

                    // Puts the user back on the first set's tab, which is also the set a paste
                    // targets.
                    tab1.SelectedTab = tab1.TabPages[0];

                    // Both tables are rebuilt on every row change, so unsaved question edits of
                    // the previous sheet are discarded.
                    tbtestprob[0] = new classsDataTable.clsDataTable(grd_testprob0);
                    tbtestprob[1] = new classsDataTable.clsDataTable(grd_testprob1);

                    dataConn db = new dataConn();

                    string jsonstr = string.Empty;
                    for (int i = 0; i < B_TP_SELKWA.Length; i++)
                    {
                        // One request per set; the sheet is identified by its TS_IDX and the set
                        // by its code.
                        jsonstr = "IN_TS_IDX=" + Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_IDX"]) +
                                                        ",IN_SELKWA=" + B_TP_SELKWA[i];

                        // Filled through ref and bound to the grid with the same index.
                        db.requestSData("/job_app/galteno/testprob_r_S01.aspx", jsonstr, ref tbtestprob[i]);

                        controllib.ctlGrid gd = (controllib.ctlGrid)this.Controls.Find("grd_testprob" + i.ToString(), true)[0];
                        gd.DataSource = tbtestprob[i];
                    }
                    #endregion
                }

                private void btn_add_Click(object sender, EventArgs e)
                {
                    // Only one unsaved new row (status "I") may exist at a time; the whole table
                    // is scanned for it.
                    for (int i = 0; i < tbtestsheet.Rows.Count; i++)
                    {
                        if (tbtestsheet.RowStatus(i) == "I")
                        {
                            MessageBox.Show("추가는 한번씩 가능합니다. 신규 입력 중인 데이터를 저장하고 추가버튼을 눌러 주시기 바랍니다.");
                            return;
                        }
                    }

                    tab1.SelectedTab = tab1.TabPages[0];

                    // The lines after this treat RowPosition as the new row; for example a third
                    // row gets ROWNO "3" from position 2.
                    tbtestsheet.AddRow();
                    tbtestsheet.Rows[tbtestsheet.RowPosition]["ROWNO"] = (tbtestsheet.RowPosition + 1).ToString();
                    tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_ACTIVE_NAME"] = "사용";
                    tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_ACTIVE"] = "1";
                    // Default values for a new sheet; TS_BOGI_TYPE is the same "1" that save
                    // always writes.
                    tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_BOGI_TYPE"] = "1";

                    cbo_TS_ACTIVE.SelectedItem = Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_ACTIVE"]);

                    txt_TS_TITLE.Focus();

                    dataConn.AddLog(LOG_GUBUN + this.Text + ":추가", "");
                }

                private void btn_cancel_Click(object sender, EventArgs e)
                {
                    tbtestsheet.CancelRow(tbtestsheet.RowPosition);
                    // When the cancel leaves no rows, the detail panel is cleared as well.
                    if (tbtestsheet.Rows.Count == 0) ClearInfo();

                    dataConn.AddLog(LOG_GUBUN + this.Text + ":취소", "");
                }

                private void btn_del_Click(object sender, EventArgs e)
                {
                    if (tbtestsheet.Rows.Count == 0)
                    {
                        MessageBox.Show("삭제할 데이터가 없습니다.");
                        return;
                    }

                    // Nothing is sent unless the user answers Yes.
                    if (DialogResult.Yes != MessageBox.Show("정말 삭제하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;

                    string jsondata = string.Empty;

                    StringBuilder sbtestsheet = new StringBuilder();

                    // Read before RemRow so the log can still name the removed sheet.
                    string deletedTsIdx = Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_IDX"]);

                    // Operation "4" with only TS_IDX, wrapped under testsheet_T01 and posted to
                    // the same endpoint save uses.
                    sbtestsheet.Append("\r\n{\"4\":[{\r\n" +
                                                    "    \"TS_IDX\":\"" + Operator.ToSafeString(tbtestsheet.Rows[tbtestsheet.RowPosition]["TS_IDX"]).Trim() + "\"\r\n" +
                                                    "}]}\r\n");

                    jsondata = "{\"testsheet_T01\":[" + sbtestsheet.ToString() + "]}";

                    dataConn db = new dataConn();
                    DataTable table = db.requestData("/job_app/galteno/testsheet_T01.aspx", jsondata);

                    // Success is judged only by RESULT in the first response row; any other value
                    // shows DESCRIPTION.
                    if (Operator.ToSafeString(table.Rows[0]["RESULT"]) == "OK")
                    {
                        tbtestsheet.RemRow(tbtestsheet.RowPosition);
                        if (tbtestsheet.Rows.Count == 0)
                        {
                            ClearInfo();
                        }
                        else
                        {
                            // Reloads the detail for the row RowPosition points at after the
                            // removal, passing it as both current and previous row.
                            grd_testsheet_RowPosChanged(tbtestsheet.RowPosition, tbtestsheet.RowPosition);
                        }

                        MessageBox.Show("삭제 완료");
                        dataConn.AddLog(LOG_GUBUN + this.Text + ":저장", "TS_IDX=" + deletedTsIdx);
                    }
                    else
                    {
                        MessageBox.Show("삭제에 실패하였습니다. [" + Operator.ToSafeString(table.Rows[0]["DESCRIPTION"]) + "]");
                    }
                }

                /// <summary>
                /// After the checks, writes the detail panel into the current row, builds one JSON
                /// payload and posts it; on success the new TS_IDX and cleared statuses are kept on
                /// the rows.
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

                    if (txt_TS_PROBCNT.Text.Trim() == "")
                    {
                        MessageBox.Show("문항수를 입력하여 주십시오.");
                        return;
                    }

                    StringBuilder sbtestsheet = new StringBuilder();
                    StringBuilder[] sbtestprob = new StringBuilder[B_TP_SELKWA.Length];

                    DataRow dr = tbtestsheet.Rows[tbtestsheet.RowPosition];

                    // TS_KWAMOK and the three area titles are always blanked, and TS_BOGI_TYPE is
                    // always "1".
                    dr["TS_BRANCH"] = dataConn.M_BRANCH;
                    dr["TS_TITLE"] = txt_TS_TITLE.Text;
                    dr["TS_KWAMOK"] = "";
                    dr["TS_KWAMOK_NAME"] = "";
                    dr["TS_PROBCNT"] = txt_TS_PROBCNT.Text;
                    dr["TS_AREA_TITLE1"] = "";
                    dr["TS_AREA_TITLE2"] = "";
                    dr["TS_AREA_TITLE3"] = "";
                    dr["TS_ACTIVE"] = cbo_TS_ACTIVE.SelectedItem;
                    dr["TS_ACTIVE_NAME"] = cbo_TS_ACTIVE.SelectedText;
                    dr["TS_BOGI_TYPE"] = "1";

                    // Operation code from the row status: "I" sends "2", "D" sends "4", and "U" or
                    // any other status, including the cleared "", sends "3".
                    string jsoninfo = "3";
                    if (tbtestsheet.RowStatus(tbtestsheet.RowPosition) == "I") jsoninfo = "2";
                    if (tbtestsheet.RowStatus(tbtestsheet.RowPosition) == "U") jsoninfo = "3";
                    if (tbtestsheet.RowStatus(tbtestsheet.RowPosition) == "D") jsoninfo = "4";

                    // Text fields pass through Uri.EscapeUriString, so spaces and non-ASCII
                    // characters go out percent-encoded; codes and numbers are only trimmed.
                    sbtestsheet.Append("\r\n{\"" + jsoninfo + "\":[{\r\n" +
                                                    "    \"TS_IDX\":\"" + Operator.ToSafeString(dr["TS_IDX"]).Trim() + "\",\r\n" +
                                                    "    \"TS_BRANCH\":\"" + Operator.ToSafeString(dr["TS_BRANCH"]).Trim() + "\",\r\n" +
                                                    "    \"TS_TITLE\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TS_TITLE"]).Trim()) + "\",\r\n" +
                                                    "    \"TS_PROBCNT\":\"" + Operator.ToSafeString(dr["TS_PROBCNT"]).Trim() + "\",\r\n" +
                                                    "    \"TS_AREA_TITLE1\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TS_AREA_TITLE1"]).Trim()) + "\",\r\n" +
                                                    "    \"TS_AREA_TITLE2\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TS_AREA_TITLE2"]).Trim()) + "\",\r\n" +
                                                    "    \"TS_AREA_TITLE3\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TS_AREA_TITLE3"]).Trim()) + "\",\r\n" +
                                                    "    \"TS_ACTIVE\":\"" + Operator.ToSafeString(dr["TS_ACTIVE"]).Trim() + "\",\r\n" +
                                                    "    \"TS_BOGI_TYPE\":\"" + Operator.ToSafeString(dr["TS_BOGI_TYPE"]).Trim() + "\",\r\n" +
                                                    "    \"TS_TESTTYPE\":\"" + TS_TESTTYPE + "\",\r\n" +
                                                    "    \"TS_KWAMOK\":\"" + Operator.ToSafeString(dr["TS_KWAMOK"]).Trim() + "\"\r\n" +
                                                    "}]}\r\n");


                    classsDataTable.clsDataTable tbprob;
                    // Every question row of every set is sent under "2", whatever its own status,
                    // so each save carries the full question list.
                    for (int i = 0; i < B_TP_SELKWA.Length; i++)
                    {
                        tbprob = new classsDataTable.clsDataTable();
                        // tbprob refers to the set's own table, so rows are read from what the
                        // grid shows.
                        tbprob = tbtestprob[i];

                        sbtestprob[i] = new StringBuilder();

                        for (int j = 0; j < tbprob.Rows.Count; j++)
                        {
                            // TP_TS_IDX comes from the sheet row, which for a sheet added in this
                            // session is not filled until the save response sets it.
                            sbtestprob[i].Append("\r\n{\"2\":[{\r\n" +
                                                            "    \"TP_TS_IDX\":\"" + Operator.ToSafeString(dr["TS_IDX"]).Trim() + "\",\r\n" +
                                                            "    \"TP_SELKWA\":\"" + B_TP_SELKWA[i] + "\",\r\n" +
                                                            "    \"TP_NUMBER\":\"" + tbprob.Rows[j]["TP_NUMBER"].ToString() + "\",\r\n" +
                                                            "    \"TP_AREA1\":\"" + Uri.EscapeUriString(tbprob.Rows[j]["TP_AREA1"].ToString()) + "\",\r\n" +
                                                            "    \"TP_AREA2\":\"" + Uri.EscapeUriString(tbprob.Rows[j]["TP_AREA2"].ToString()) + "\",\r\n" +
                                                            "    \"TP_AREA3\":\"\",\r\n" +
                                                            "    \"TP_MH_GUBUN\":\"" + tbprob.Rows[j]["TP_MH_GUBUN"].ToString() + "\",\r\n" +
                                                            "    \"TP_ANSWER\":\"" + tbprob.Rows[j]["TP_ANSWER"].ToString() + "\",\r\n" +
                                                            "    \"TP_BAEJUM\":\"" + tbprob.Rows[j]["TP_BAEJUM"].ToString() + "\"\r\n" +
                                                            "}]}\r\n" + (j < tbprob.Rows.Count - 1 ? "," : ""));
                        }
                    }


                    string jsondata = "{\r\n" +
                                                    "                          \"testsheet_T01\":[" + sbtestsheet.ToString() + "]";
                    // One testprob_T01 entry is appended per set in B_TP_SELKWA order; with A and
                    // B the object holds testsheet_T01 followed by two testprob_T01 keys, A first.
                    for (int i = 0; i < B_TP_SELKWA.Length; i++)
                        jsondata += ",\r\n                          \"testprob_T01\":[" + sbtestprob[i].ToString() + "]";
                    jsondata += "\r\n                      }";

                    dataConn db = new dataConn();
                    DataTable table = db.requestData("/job_app/galteno/testsheet_T01.aspx", jsondata);

                    if (Operator.ToSafeString(table.Rows[0]["RESULT"]) == "OK")
                    {
                        // A non-empty RESULT_VALUE replaces TS_IDX, giving a newly inserted sheet
                        // its index.
                        if (Operator.ToSafeString(table.Rows[0]["RESULT_VALUE"]) != "") dr["TS_IDX"] = Operator.ToSafeString(table.Rows[0]["RESULT_VALUE"]);
                        // Clearing the status makes the next save of this sheet send operation
                        // "3".
                        tbtestsheet.setRowStatus(tbtestsheet.RowPosition, "");

                        for (int i = 0; i < B_TP_SELKWA.Length; i++)
                        {
                            for (int j = 0; j < tbtestprob[i].Rows.Count; j++) tbtestprob[i].setRowStatus(j, "");
                        }

                        MessageBox.Show("저장 완료");
                        dataConn.AddLog(LOG_GUBUN + this.Text + ":저장", "TS_IDX=" + Operator.ToSafeString(dr["TS_IDX"]) + ",TS_TITLE=" + Operator.ToSafeString(dr["TS_TITLE"]));
                    }
                    else
                    {
                        MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(table.Rows[0]["DESCRIPTION"]) + "]");
                    }
                }

                /// <summary>
                /// Counts distinct TP_AREA1 values and rejects more than 13: 14 distinct areas
                /// return false, 13 return true.
                /// </summary>
                private bool check_area_validate(classsDataTable.clsDataTable tbtestprob)
                {
                    var result = from IGrouping<object, DataRow> gg
                                     in tbtestprob.AsEnumerable().GroupBy(dr => dr["TP_AREA1"])
                                 select new { gg.Key };

                    int icnt = result.Count();

                    if (icnt > 13) return false;
                    return true;
                }

                private void grd_testprob0_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
                {
                    // Copies the chosen code and name into the row with the same index in the
                    // first set's table.
                    tbtestprob[0].Rows[row]["TP_MH_GUBUN"] = codeid;
                    tbtestprob[0].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
                }
                private void grd_testprob1_CellSelectedValueChanged(int row, int col, string codeid, string codenm)
                {
                    // Same as the first set's handler, for the second set.
                    tbtestprob[1].Rows[row]["TP_MH_GUBUN"] =  codeid;
                    tbtestprob[1].Rows[row]["TP_MH_GUBUN_NAME"] = codenm;
                }

                private void frm_test_insert_Activated(object sender, EventArgs e)
                {
                }

                /// <summary>
                /// Rebuilds the selected tab's question table from clipboard text copied from a
                /// spreadsheet, one question per line and columns split by tabs.
                /// </summary>
                private void btn_excel_paste_Click(object sender, EventArgs e)
                {
                    if (tbtestsheet.Rows.Count == 0 || tbtestsheet.RowPosition < 0)
                    {
                        MessageBox.Show("추가 버튼을 먼저 누르신 다음 입력하여 주시기 바랍니다.", "확인");
                        btn_add.Focus();
                        return;
                    }

                    string copystr = Clipboard.GetText();

                    // These exact literal strings are treated like an empty clipboard and nothing
                    // changes.
                    if (copystr == "" || copystr == "excelstr" || copystr == "Clipboard.GetText()") return;

                    // Carriage returns are removed first, so both CRLF and LF line endings split
                    // into the same lines.
                    string[] copylist = copystr.Replace("\r", "").Split('\n');

                    int icnt = 0;
                    for (int i = 0; i < copylist.Length; i++)
                    {
                        // Counts non-blank lines; only the first icnt rows take pasted values.
                        if (copylist[i].Trim() != "") icnt++;
                    }

                    classsDataTable.clsDataTable tbprob = new classsDataTable.clsDataTable();
                    // The set index comes from the tab's name, "tabPage1" giving 1, so tab names
                    // must keep the same numbering as the grids.
                    int sel_kwamok = Operator.ToSafeInt(tab1.SelectedTab.Name.Replace("tabPage", ""));

                    tbprob = tbtestprob[sel_kwamok];
                    // Existing rows of this set are dropped before rebuilding.
                    tbprob.Rows.Clear();

                    // The row count comes from txt_TS_PROBCNT, not from the paste: with 20
                    // questions and 15 lines, rows 16 to 20 get only their number.
                    int sCnt = Operator.ToSafeInt(txt_TS_PROBCNT.Text);
                    for (int i = 0; i < sCnt; i++)
                    {
                        tbprob.AddRow();
                        tbprob.Rows[tbprob.RowPosition]["TP_NUMBER"] = (i + 1).ToString();

                        // Rows past the pasted lines get neither answer nor type.
                        if (i >= icnt) continue;

                        // Column 0 is ignored because the number comes from the row index; columns
                        // 1 to 4 fill answer, score, area and detail when present.
                        if (copylist[i].Split('\t').Length >= 2) tbprob.Rows[tbprob.RowPosition]["TP_ANSWER"] = copylist[i].Split('\t')[1];
                        if (copylist[i].Split('\t').Length >= 3) tbprob.Rows[tbprob.RowPosition]["TP_BAEJUM"] = copylist[i].Split('\t')[2];
                        if (copylist[i].Split('\t').Length >= 4) tbprob.Rows[tbprob.RowPosition]["TP_AREA1"] = copylist[i].Split('\t')[3];
                        if (copylist[i].Split('\t').Length >= 5) tbprob.Rows[tbprob.RowPosition]["TP_AREA2"] = copylist[i].Split('\t')[4];

                        if (copylist[i].Split('\t').Length >= 6)
                        {
                            // Type mapping: empty text or text without "주" gives code "1" (empty
                            // also becomes "객관식"); exactly "주관식(숫자답안)" gives "3"; any other text
                            // containing "주" becomes "주관식(점수)" with "2".
                            string TP_MH_GUBUN_Info = copylist[i].Split('\t')[5];
                            tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN_NAME"] = TP_MH_GUBUN_Info == "" ? "객관식" : TP_MH_GUBUN_Info;

                            if (TP_MH_GUBUN_Info.IndexOf("주")>=0)
                            {
                                if (TP_MH_GUBUN_Info == "주관식(숫자답안)")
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
                            // A line with fewer than six columns defaults to "객관식" with code "1".
                            tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN_NAME"] = "객관식";
                            tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN"] = "1";
                        }
                    }

                    dataConn.AddLog(LOG_GUBUN + btn_excel_paste.Text, "");
                }

                private void btn_sample_download_Click(object sender, EventArgs e)
                {
                    // Offers a save path on the desktop and downloads the sample sheet there.
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.Filter = "xlsx Files(*.xlsx)|*.xlsx|xls Files(*.xls)|*.xls|All Files(*.*)|*.*";
                    sf.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    sf.FileName = "문항정보샘플_국가자격.xlsx";
                    if (sf.ShowDialog() != DialogResult.OK) return;

                    if (sf.FileName == "") return;

                    System.Net.WebClient wc = new System.Net.WebClient();
                    // The host is read through dataConn.Setting with a fallback value;
                    // WebClient.DownloadFile is synchronous, so the form waits until the file is
                    // written.
                    wc.DownloadFile(dataConn.Setting("QexSampleHost", "http://www.omr-vendor.example") + "/setup/GalteNo_setup/문항정보샘플_국가자격.xlsx", sf.FileName);
                }

                private void txt_TS_TITLE_KeyUp(object sender, KeyEventArgs e)
                {
                    // Any key release with no selected sheet row empties the box and sends focus
                    // to the add button, so a title can only be typed after adding or selecting a
                    // sheet.
                    if (tbtestsheet.Rows.Count == 0 || tbtestsheet.RowPosition < 0)
                    {
                        MessageBox.Show("추가 버튼을 먼저 누르신 다음 입력하여 주시기 바랍니다.", "확인");
                        txt_TS_TITLE.Text = "";
                        btn_add.Focus();
                        return;
                    }
                }


        /// <summary>
        /// Grows or shrinks every set's question table to the count in txt_TS_PROBCNT without
        /// touching the rows that stay: from 10 rows, 12 adds questions 11 and 12 as "객관식", and 8
        /// removes the rows at indexes 9 and 8.
        /// </summary>
        private void btn_add_prob_Click(object sender, EventArgs e)
        {
            // With no row selected nothing is resized.
            if (tbtestsheet.RowPosition < 0) return;

            int sCnt = Operator.ToSafeInt(txt_TS_PROBCNT.Text);
            for (int i=0;i<B_TP_SELKWA.Length;i++)
            {
                classsDataTable.clsDataTable tbprob = new classsDataTable.clsDataTable();

                tbprob = tbtestprob[i];

                // Sets whose table has not been loaded yet are skipped.
                if (tbprob == null) continue;

                if (sCnt > tbprob.Rows.Count)
                {
                    for (int j = tbprob.Rows.Count+1; j <= sCnt; j++)
                    {
                        tbprob.AddRow();
                        tbprob.Rows[tbprob.RowPosition]["TP_NUMBER"] = j.ToString();
                        tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN_NAME"] = "객관식";
                        tbprob.Rows[tbprob.RowPosition]["TP_MH_GUBUN"] = "1";
                    }
                }
                else if (sCnt < tbprob.Rows.Count)
                {
                    // Removes from the end, so the indexes of the rows still to be removed stay
                    // valid.
                    for (int j = tbprob.Rows.Count-1; j>=sCnt; j--)
                    {
                        tbprob.RemRow(j);
                    }
                }
                // Moves selection and scrolling back to the first question of each set.
                tbprob.RowPosition = 0;
                controllib.ctlGrid gd = (controllib.ctlGrid)this.Controls.Find("grd_testprob" + i.ToString(), true)[0];
                gd.FirstDisplayedScrollingRowIndex = 0;
            }
        }

        private void txt_TS_PROBCNT_KeyUp(object sender, KeyEventArgs e)
                {
                    // Same guard as the title box: the count can only be typed once a sheet row
                    // exists and is selected.
                    if (tbtestsheet.Rows.Count == 0 || tbtestsheet.RowPosition < 0)
                    {
                        MessageBox.Show("추가 버튼을 먼저 누르신 다음 입력하여 주시기 바랍니다.", "확인");
                        txt_TS_PROBCNT.Text = "";
                        btn_add.Focus();
                        return;
                    }
                }

        private void txt_omr_kind_name_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the search button.
            if (e.KeyCode == Keys.Return)
            {
                getData();
            }
        }
    }

        }
