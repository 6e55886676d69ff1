/*
 * Grades scanned answer sheets into the tbtestresult table and its grid, and lets the user check,
 * re-grade and save them. AddGridResult_10000 turns the recognised marks of one sheet into a row:
 * it builds the student number and name, compares answers with tbtestprob and colours the wrong
 * cells. When the current cell changes, the form finds that field's bubbles in tbomrbogi, loads
 * the scan through Imagesize_change at the chosen zoom and boxes the bubbles in red. picOMR.Tag
 * holds the shown image path for the zoom radios, and BEF_ROW/BEF_COLUMN_NAME hold the last shown
 * cell. Edited answers are re-scored by OneRowCheJum, and btn_save_Click rebuilds the per-question
 * results and posts every row as JSON.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GalteNo
{
    public partial class frm_omr_grading2 : Form
    {
        /// <summary>
        /// Adds and grades one grid row for a single scanned sheet. marking_info and
        /// marking_munhang2 are indexed by 1-based bubble position (read as j - 1). marking_munhang
        /// is indexed by question number and is overwritten for each munhang2 item. The answer for
        /// each question is read from marking_munhang, and marking_munhang_ox is filled with "O" or
        /// "X" for later colouring. filename is stored as the row's image name.
        /// </summary>
        private void AddGridResult_10000(string[] marking_info, string[] marking_munhang2, string[] marking_munhang, string[] marking_munhang_ox, int[] marking_mhpcnt, string filename)
        {
            // AddRow is taken to move RowPosition to the new row, so rowpos addresses the same row
            // in both tbtestresult and grd_testresult. ROWNO is the row count after adding, so the
            // first sheet gets 1.
            tbtestresult.AddRow();
            var rowpos = tbtestresult.RowPosition;
            tbtestresult.Rows[rowpos]["ROWNO"] = tbtestresult.Rows.Count;

            // Counts the "info" items met so far. The first becomes the student number, the second
            // the name, and info items from the sixth on are skipped.
            int jeok_cnt_info = 0;
            // Info 영역
            for (int i = 0; i < tbomrinfoitem.Rows.Count; i++)
            {
                if (Convert.ToString(tbomrinfoitem.Rows[i]["O_ITEM_GUBUN"]) == "info")
                {
                    jeok_cnt_info++;
                }

                // The counter is raised before this check, so the sixth info row sees 6 and is
                // skipped. Non-info rows are never skipped here.
                if (Convert.ToString(tbomrinfoitem.Rows[i]["O_ITEM_GUBUN"]) == "info" && jeok_cnt_info > 5)
                {
                    continue;
                }

                // O_ST_IDX..O_EN_IDX is an inclusive 1-based range of bubble positions. For
                // example, 3..5 reads array slots 2, 3 and 4 and yields a three-character string.
                int o_item_from = Convert.ToInt32(tbomrinfoitem.Rows[i]["O_ST_IDX"]);
                int o_item_to = (Convert.ToInt32(tbomrinfoitem.Rows[i]["O_EN_IDX"]));
                string marking_info_str = "";
                for (int j = o_item_from; j <= o_item_to; j++)
                {
                    if (Convert.ToString(tbomrinfoitem.Rows[i]["O_ITEM_GUBUN"]) == "info")
                    {
                        // An unmarked position still adds exactly one character: a space when
                        // O_NVL is blank, otherwise O_NVL's first character. This keeps each
                        // character tied to one position, which the three-at-a-time grouping below
                        // relies on.
                        if (marking_info[j - 1] != null)
                        {
                            marking_info_str += marking_info[j - 1];
                        }
                        else
                        {
                            if (Convert.ToString(tbomrinfoitem.Rows[i]["O_NVL"]).Trim() == "")
                                marking_info_str += " ";
                            else
                                marking_info_str += Convert.ToString(tbomrinfoitem.Rows[i]["O_NVL"]).Substring(0, 1);
                        }
                    }
                    // A munhang2 item is a multi-position answer. Its marks are joined with a
                    // space for each empty position, and the result is stored as that question's
                    // answer below.
                    if (Convert.ToString(tbomrinfoitem.Rows[i]["O_ITEM_GUBUN"]) == "munhang2")
                    {
                        if (marking_munhang2[j - 1] != null)
                        {
                            marking_info_str += marking_munhang2[j - 1];
                        }
                        else
                        {
                            marking_info_str += " ";
                        }
                    }
                }

                // Hangul jamo and syllables fall in the OtherLetter category, while digits and
                // spaces do not. So any such character switches to composing Hangul syllables from
                // the marked parts.
                bool isKorean = false;
                // 위치가 정상적으로 표기되지 않을때 예외처리
                foreach (char oc in marking_info_str.ToCharArray())
                {
                    if (char.GetUnicodeCategory(oc) == System.Globalization.UnicodeCategory.OtherLetter)
                    {
                        isKorean = true;
                        break;
                    }
                }

                if (isKorean)
                {
                    string marking_info_str2 = "";
                    string str1 = "";
                    string str2 = "";
                    string str3 = "";
                    // The string is read in groups of three: initial, medial and final. s += 2
                    // plus the loop's s++ moves three places each time. Reading past the end
                    // throws and gives "", so a short last group works: a length of 7 gives groups
                    // at 0, 3 and 6, and the group at 6 has empty str2 and str3.
                    for (int s = 0; s < marking_info_str.Length; s++)
                    {
                        try
                        {
                            str1 = marking_info_str.Substring(s, 1);
                        }
                        catch
                        {
                            str1 = "";
                        }
                        try
                        {
                            str2 = marking_info_str.Substring(s + 1, 1);
                        }
                        catch
                        {
                            str2 = "";
                        }
                        try
                        {
                            str3 = marking_info_str.Substring(s + 2, 1);
                        }
                        catch
                        {
                            str3 = "";
                        }
                        // A group is merged only when its first two parts are present and none is
                        // "*". An empty final is allowed. The merged text is kept only if it holds
                        // a complete syllable in 가–힣, so an unreadable group is dropped and the
                        // name simply gets shorter.
                        if (str1.Trim() != "" && str2.Trim() != "" && str1.Trim() != "*" && str2.Trim() != "*" && str3.Trim() != "*")
                        {
                            var tmp = ClsUtil.MergeJaso(str1, str2, str3);

                            if (Regex.IsMatch(tmp, @"[가-힣]"))
                                marking_info_str2 += tmp;
                        }
                        s += 2;
                    }
                    marking_info_str = marking_info_str2.Trim();
                }

                // 이름 판단
                if (Convert.ToString(tbomrinfoitem.Rows[i]["O_ITEM_GUBUN"]) == "info")
                {
                    // The student number is trimmed here. The name is trimmed only when it went
                    // through the syllable merge above.
                    if (jeok_cnt_info == 1)
                        tbtestresult.Rows[rowpos]["TR_STU_NO"] = marking_info_str.Trim();
                    if (jeok_cnt_info == 2)
                        tbtestresult.Rows[rowpos]["TR_M_NAME"] = marking_info_str;
                }

                if (Convert.ToString(tbomrinfoitem.Rows[i]["O_ITEM_GUBUN"]) == "munhang2")
                {
                    // O_ITEM holds the question number, so the munhang2 string replaces whatever
                    // the caller put in that slot of marking_munhang.
                    int munhang_no = Operator.ToSafeInt(tbomrinfoitem.Rows[i]["O_ITEM"]);
                    marking_munhang[munhang_no - 1] = marking_info_str;
                }
            }

            // 객관식은 채점하기
            double CHEJUMSUM = 0;
            // 문항
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                // A question with no mark is graded as "", which matches only an empty answer key.
                var markanswer = marking_munhang[i - 1];
                if (markanswer == null) markanswer = "";

                string correctanswer = "";
                // For type "1" questions the key is compared as stored. Other keys are left-padded
                // with spaces to three characters to line up with the position-built munhang2
                // strings; for example, key "12" becomes " 12" and matches marks " 12". The marked
                // answer itself is not padded here.
                if (Convert.ToString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                    correctanswer = tbtestprob.Rows[i - 1]["TP_ANSWER"].ToString();
                else
                    correctanswer = tbtestprob.Rows[i - 1]["TP_ANSWER"].ToString().PadLeft(3, ' ');

                // "^" joins several marks on one question. It is turned into "," before comparing,
                // so marks "2^4" count as correct only against the key "2,4".
                if (markanswer.Replace("^", ",") != correctanswer)
                {
                    marking_munhang_ox[i - 1] = "X";
                    tbtestresult.Rows[rowpos]["TR_PSC" + i.ToString()] = "0";
                }
                else
                {
                    marking_munhang_ox[i - 1] = "O";
                    tbtestresult.Rows[rowpos]["TR_PSC" + i.ToString()] = tbtestprob.Rows[i - 1]["TP_BAEJUM"];
                    if (Convert.ToString(tbtestprob.Rows[i - 1]["TP_BAEJUM"]) != "")
                        CHEJUMSUM += Convert.ToDouble(tbtestprob.Rows[i - 1]["TP_BAEJUM"]);
                }
                // The answer is shown with commas, which OneRowCheJum and the save later expect.
                tbtestresult.Rows[rowpos]["TR_ANS" + i.ToString()] = markanswer.Replace("^", ",");
            }

            // Rounding to 5 places removes binary error from fractional points, so 0.1 + 0.2 is
            // stored as 0.3 rather than 0.30000000000000004.
            CHEJUMSUM = Math.Round(CHEJUMSUM, 5);

            tbtestresult.Rows[rowpos]["TR_TSCORE"] = CHEJUMSUM;
            tbtestresult.Rows[rowpos]["IMGVIEW"] = "보기";
            tbtestresult.Rows[rowpos]["TR_OMR_IMAGE"] = filename;
            tbtestresult.Rows[rowpos]["TR_CLASS_NAME"] = txt_CLASS_NAME.Text;
            tbtestresult.Rows[rowpos]["TR_TESTDT"] = txt_TESTDATE.Text;
            tbtestresult.Rows[rowpos]["TR_TS_IDX"] = cbo_testsheet.SelectedItem;
            tbtestresult.Rows[rowpos]["TR_BRANCH"] = (object)dataConn.M_BRANCH;
            tbtestresult.Rows[rowpos]["TR_TIME_STAMP"] = txt_TIMESTAMP.Text;
            tbtestresult.Rows[rowpos]["TR_O_IDX"] = cbo_O_NAME.SelectedItem;

            // 이름과 학번은 오렌지로
            if (Convert.ToString(tbtestresult.Rows[rowpos]["TR_M_NAME"]).Trim() == "")
                grd_testresult.Rows[rowpos].Cells["TR_M_NAME"].Style.BackColor = Color.Orange;

            if (Convert.ToString(tbtestresult.Rows[rowpos]["TR_STU_NO"]).Trim() == "")
                grd_testresult.Rows[rowpos].Cells["TR_STU_NO"].Style.BackColor = Color.Orange;

            // 답안은 틀리면 빨강
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                // Only wrong answers are coloured. A blank answer gets an orange background, a
                // multi-mark answer (containing "^") gets light salmon, and any other wrong answer
                // gets red text.
                if (marking_munhang_ox[i - 1] == "X")
                {
                    if (marking_munhang[i - 1] == null || marking_munhang[i - 1].Trim() == "")
                        grd_testresult.Rows[rowpos].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.Orange;
                    else
                    {
                        if (marking_munhang[i - 1].IndexOf("^") >= 0)
                            grd_testresult.Rows[rowpos].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.LightSalmon;
                        else
                            grd_testresult.Rows[rowpos].Cells["TR_ANS" + i.ToString()].Style.ForeColor = Color.Red;
                    }
                }
            }

            // Refresh and DoEvents let the grid repaint and the window handle input between
            // sheets, since grading runs on the UI thread.
            grd_testresult.Refresh();
            Application.DoEvents();
        }

        // 화면 처리
        private void btn_imgpath_set_Click(object sender, EventArgs e)
        {
            // Places the panel so its bottom edge sits 3 px above the button and its right edge
            // lines up with the button's. For example, with pnl_start.Top 500, button Top 10 and
            // panel Height 100, Top becomes 407.
            pnl_imgpath_set.Top = pnl_start.Top + btn_imgpath_set.Top - pnl_imgpath_set.Height - 3;
            pnl_imgpath_set.Left = pnl_start.Left + btn_imgpath_set.Left + btn_imgpath_set.Width - pnl_imgpath_set.Width;
            pnl_imgpath_set.Visible = true;
        }

        private void btn_imgpath_close_Click(object sender, EventArgs e)
        {
            pnl_imgpath_set.Visible = false;

            // 쿠키 저장
            dataConn conn = new dataConn();
            // Saves the chosen image folder under the key IMAGE_PATH for dataConn.Domain.
            var r = conn.SetCookie(dataConn.Domain, "IMAGE_PATH", txt_imgpath.Text);
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            // Resetting BEF_ROW and BEF_COLUMN_NAME makes the next cell change redraw the image,
            // even on a row and column index that was shown before the clear.
            tbtestresult.ClearData();
            BEF_ROW = -1;
            BEF_COLUMN_NAME = "";

            dataConn.AddLog("일반:" + this.Text + ":목록비우기", "");
        }

        #region SCAN

        private void btn_dev_stop_Click(object sender, EventArgs e)
        {
            // API 호출
            string strSend = "DEVSTOP";

            // The scanner window is found by its title "scnTW". The command is sent to it
            // synchronously with WM_COPYDATA.
            IntPtr pWindow = FindWindow(null, "scnTW");

            // The bytes are only used to count the length. lpData carries the string itself.
            byte[] sarr = System.Text.Encoding.Default.GetBytes(strSend);
            Int32 len = sarr.Length;
            COPYDATASTRUCT cds = new COPYDATASTRUCT();
            // dwData 1001 is the command id the receiving window reads.
            // cbData counts the Default-encoding bytes plus one for the terminator.
            cds.dwData = (IntPtr)1001;
            cds.cbData = len + 1;
            cds.lpData = strSend;

            IntPtr result = SendMessage(pWindow, WM_COPYDATA, IntPtr.Zero, ref cds);
        }

        #endregion SCAN

        #region GRID

        private void btn_imgpath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FBD = new FolderBrowserDialog();

            // On cancel SelectedPath stays as it was, so an empty result leaves the text box
            // unchanged.
            FBD.ShowDialog();
            if (FBD.SelectedPath != "")
                txt_imgpath.Text = FBD.SelectedPath;
        }

        private void grd_testresult_CellMouseClick(int row, int col, string col_id)
        {
        }

        /// <summary>
        /// Shows the scan behind the current cell with the related bubbles boxed. Work is done only
        /// when the row or the column name differs from the last shown cell, so moving within the
        /// same cell does not reload the image.
        /// </summary>
        private void grd_testresult_CurrentCellChanged(int row, int col, int befrow, int befcol)
        {
            // The column name is read before the row check, because BEF_COLUMN_NAME is compared by
            // name rather than by index.
            string colname = grd_testresult.Columns[col].DataPropertyName;

            if (row < 0)
                return;

            if (BEF_ROW != row || BEF_COLUMN_NAME != colname)
            {
                string omrinfoidx = Convert.ToString(tbtestresult.Rows[row]["TR_O_IDX"]);

                DataRow[] V_OMR_DATA_RESULT = null;

                // EDIT BOX가 정보인지, 답인지 확인

                if (colname.IndexOf("TR_M_NAME") >= 0 || colname.IndexOf("TR_STU_NO") >= 0)
                {
                    string o_item_str = "";
                    if (colname.IndexOf("TR_STU_NO") >= 0)
                    {
                        o_item_str = "학번";
                    }
                    if (colname.IndexOf("TR_M_NAME") >= 0)
                    {
                        o_item_str = "성명";
                    }

                    if (tbomrinfoitem.Rows.Count > 0)
                    {
                        // When several items match, the one with the lowest O_ST_IDX2 is used.
                        DataRow[] V_OMR_ITEM_INFO = tbomrinfoitem.Select("O_IDX = '" + omrinfoidx + "' AND O_ITEM = '" + o_item_str + "'", "O_ST_IDX2 ASC");
                        if (V_OMR_ITEM_INFO.Length > 0)
                        {
                            string o_st_idx1 = Convert.ToString(V_OMR_ITEM_INFO[0]["O_ST_IDX"]);
                            string o_en_idx1 = Convert.ToString(V_OMR_ITEM_INFO[0]["O_EN_IDX"]);
                            // Convert to Int32 makes the range test numeric, so bubble "10" counts
                            // as greater than "9".
                            V_OMR_DATA_RESULT = tbomrbogi.Select("O_IDX = '" + omrinfoidx + "' AND O_GUBUN = 'info' AND Convert(O_BUNHO, 'System.Int32') >= " + o_st_idx1 + " AND Convert(O_BUNHO, 'System.Int32') <= '" + o_en_idx1 + "'");
                        }
                    }
                }

                if (colname.IndexOf("TR_ANS") >= 0)
                {
                    // The text after the TR_ANS prefix is the question number, for example "7"
                    // from TR_ANS7.
                    string linenum = colname.Replace("TR_ANS", "");

                    if (cbo_O_NAME.SelectedItem == "10000")
                    {
                        // For layout 10000, a question with a munhang2 item uses that item's
                        // bubble range. Any other question is looked up as a single munhang1
                        // bubble with the same number.
                        DataRow[] V_OMR_ITEM_INFO = tbomrinfoitem.Select("O_IDX = '" + omrinfoidx + "' AND O_ITEM_GUBUN= 'munhang2' AND O_ITEM = '" + linenum + "'", "O_ST_IDX2 ASC");
                        if (V_OMR_ITEM_INFO.Length == 0)
                        {
                            V_OMR_DATA_RESULT = tbomrbogi.Select("O_IDX = '" + omrinfoidx + "' AND O_GUBUN = 'munhang1' AND O_BUNHO = '" + linenum + "'");
                        }
                        else
                        {
                            string o_st_idx1 = Convert.ToString(V_OMR_ITEM_INFO[0]["O_ST_IDX"]);
                            string o_en_idx1 = Convert.ToString(V_OMR_ITEM_INFO[0]["O_EN_IDX"]);
                            V_OMR_DATA_RESULT = tbomrbogi.Select("O_IDX = '" + omrinfoidx + "' AND O_GUBUN = 'munhang2' AND Convert(O_BUNHO, 'System.Int32') >= " + o_st_idx1 + " AND Convert(O_BUNHO, 'System.Int32') <= " + o_en_idx1);
                        }
                    }
                    else
                    {
                        // In other layouts the first GA_MUNHANG_CNT questions are type 1. Later
                        // questions are numbered again from 1 within the type 2 group; for
                        // example, with GA_MUNHANG_CNT 20, TR_ANS23 looks up O_BUNHO 3 with
                        // O_MH_GUBUN 2.
                        if (Operator.ToSafeInt(linenum) <= GA_MUNHANG_CNT)
                        {
                            if (tbomrbogi.Rows.Count > 0)
                                V_OMR_DATA_RESULT = tbomrbogi.Select("O_IDX = '" + omrinfoidx + "' AND O_GUBUN IN ('munhang1', 'munhang') AND O_MH_GUBUN = '1' AND O_BUNHO = '" + linenum + "'");
                        }
                        else
                        {
                            if (tbomrbogi.Rows.Count > 0)
                                V_OMR_DATA_RESULT = tbomrbogi.Select("O_IDX = '" + omrinfoidx + "' AND O_GUBUN IN ('munhang3', 'munhang') AND O_MH_GUBUN = '2' AND O_BUNHO = '" + (Operator.ToSafeInt(linenum) - GA_MUNHANG_CNT).ToString() + "'");
                        }
                    }
                }

                // A point cell (TR_PSC) always uses the type 2 lookup with the same offset.
                if (colname.IndexOf("TR_PSC") >= 0)
                {
                    string linenum = colname.Replace("TR_PSC", "");
                    if (tbomrbogi.Rows.Count > 0)
                        V_OMR_DATA_RESULT = tbomrbogi.Select("O_IDX = '" + omrinfoidx + "' AND O_GUBUN IN ('munhang3', 'munhang') AND O_MH_GUBUN = '2' AND O_BUNHO = '" + (Operator.ToSafeInt(linenum) - GA_MUNHANG_CNT).ToString() + "'");
                }

                // These hold the bounding box of the found bubbles: z1 is the minimum top, z2 the
                // minimum left, z3 the maximum top and z4 the maximum left. They stay -1 when
                // nothing was found, and then no box is drawn.
                int z1 = -1;
                int z2 = -1;
                int z3 = -1;
                int z4 = -1;

                if (V_OMR_DATA_RESULT != null)
                {
                    for (int i = 0; i < V_OMR_DATA_RESULT.Length; i++)
                    {
                        if (i == 0)
                        {
                            z1 = Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_TOP"]);
                            z2 = Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_LEFT"]);
                            z3 = Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_TOP"]);
                            z4 = Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_LEFT"]);
                        }
                        else
                        {
                            if (z1 > Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_TOP"])) z1 = Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_TOP"]);
                            if (z2 > Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_LEFT"])) z2 = Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_LEFT"]);

                            if (z3 < Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_TOP"])) z3 = Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_TOP"]);
                            if (z4 < Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_LEFT"])) z4 = Operator.ToSafeInt(V_OMR_DATA_RESULT[i]["O_LEFT"]);
                        }
                    }
                }

                string marking_image_filename = txt_imgpath.Text + @"\" + Convert.ToString(tbtestresult.Rows[row]["TR_OMR_IMAGE"]).Trim();

                // 게시판 이미지 뷰어 체크
                if (Operator.SafeSubString(Convert.ToString(tbtestresult.Rows[row]["TR_UID"]), 0, 1) == "m")
                {
                    var img_path = txt_imgpath.Text + @"\" + cbo_testsheet.SelectedText;
                    if (!Directory.Exists(img_path)) Directory.CreateDirectory(img_path);

                    string filename = Convert.ToString(tbtestresult.Rows[row]["TR_OMR_IMAGE"]).Trim();
                    // The part from the last backslash on keeps that backslash, so it joins
                    // directly onto img_path.
                    int a = filename.LastIndexOf(@"\");
                    marking_image_filename = img_path + filename.Substring(a, filename.Length - a);

                    if (!System.IO.File.Exists(marking_image_filename))
                    {
                        dataConn sCon = new dataConn();
                        var ws = dataConn.Setting("OnlineImageHost", "http://203.0.113.10:84");
                        sCon.DownloadFile(ws, @"/upload/" + filename, marking_image_filename);
                    }
                }

                // The zoom factor defaults to 0.65, and whichever size radio is checked overrides
                // it.
                double _mod = 0.65d;
                if (rdo_OMR_BIG_1.Checked) _mod = 0.45;
                if (rdo_OMR_BIG_2.Checked) _mod = 0.55;
                if (rdo_OMR_BIG_3.Checked) _mod = 0.65;
                if (rdo_OMR_BIG_4.Checked) _mod = 0.75;

                // The Tag keeps the current path so the zoom radios can reload the same image.
                picOMR.Tag = marking_image_filename;
                Imagesize_change(marking_image_filename, _mod);

                if (picOMR.Image != null)
                {
                    if (z1 >= 0 && z2 >= 0 && z3 >= 0 && z4 >= 0)
                    {
                        // The box is drawn into the resized bitmap itself, so reloading the image,
                        // for example through a zoom radio, removes it.
                        Graphics g = Graphics.FromImage(picOMR.Image);
                        Pen aPen = new Pen(Color.Red, 2);
                        // Bubble coordinates are in source-image pixels, so they are scaled by the
                        // zoom. The box starts 8 px up and to the left and is 30 px larger than
                        // the bubble span. For example, z2 100, z1 200, z4 140, z3 200 at 0.5
                        // gives x 42, y 92, width 50, height 30.
                        int x1 = (int)(z2 * _mod) - 8;
                        int y1 = (int)(z1 * _mod) - 8;
                        int x2 = (int)((z4 - z2) * _mod) + 30;
                        int y2 = (int)((z3 - z1) * _mod) + 30;
                        g.DrawRectangle(aPen, new Rectangle(x1, y1, x2, y2));
                        aPen.Dispose();
                        g.Dispose();

                        picOMR.Refresh();
                    }
                }

                // The column name is stored only after a redraw, but BEF_ROW below is updated on
                // every change.
                BEF_COLUMN_NAME = colname;
            }
            BEF_ROW = row;
        }

        /// <summary>
        /// Loads the image file, scales it by bper and sizes the picture box to match. For example,
        /// 2480×3508 at 0.45 becomes 1116×1578. Any failure, such as a missing file or an
        /// unreadable image, is swallowed, and the box then stays empty because Image was cleared
        /// first.
        /// </summary>
        private void Imagesize_change(string imagefilename, double bper)
        {
            try
            {
                picOMR.Image = null;
                var fs = new FileStream(imagefilename, FileMode.Open, FileAccess.Read);
                var bmp = (Bitmap)System.Drawing.Image.FromStream(fs);

                // 축소길이
                var w2 = (int)(bmp.Width * bper);
                var h2 = (int)(bmp.Height * bper);

                // The resize result replaces bmp, and the picture box shows that scaled bitmap.
                bmp = ClsImage.ResizeBitmap(bmp, w2, h2, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);

                picOMR.Image = bmp;
                fs.Close();

                picOMR.Width = w2;
                picOMR.Height = h2;
                picOMR.Width = w2;
                picOMR.Height = h2;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each zoom radio reloads the shown image at its own fixed factor. Nothing happens before
        /// any image has been shown, and the red box is not redrawn.
        /// </summary>
        private void rdo_OMR_BIG_1_CheckedChanged(object sender, EventArgs e)
        {
            var marking_image_filename = picOMR.Tag;
            if (marking_image_filename == null) return;

            var filename = marking_image_filename.ToString();
            if (filename == "") return;
            Imagesize_change(filename, 0.45);
        }

        private void rdo_OMR_BIG_2_CheckedChanged(object sender, EventArgs e)
        {
            var marking_image_filename = picOMR.Tag;
            if (marking_image_filename == null) return;

            var filename = marking_image_filename.ToString();
            if (filename == "") return;
            Imagesize_change(filename, 0.55);
        }

        private void rdo_OMR_BIG_3_CheckedChanged(object sender, EventArgs e)
        {
            var marking_image_filename = picOMR.Tag;
            if (marking_image_filename == null) return;

            var filename = marking_image_filename.ToString();
            if (filename == "") return;
            Imagesize_change(filename, 0.65);
        }

        private void rdo_OMR_BIG_4_CheckedChanged(object sender, EventArgs e)
        {
            var marking_image_filename = picOMR.Tag;
            if (marking_image_filename == null) return;

            var filename = marking_image_filename.ToString();
            if (filename == "") return;
            Imagesize_change(filename, 0.75);
        }

        // 빈칸 체점시
        public void grd_testresult_answer_reset(string ts_ans_str, int row, string stu_no, string m_name)
        {
            tbtestresult.Rows[row]["TR_STU_NO"] = stu_no;
            tbtestresult.Rows[row]["TR_M_NAME"] = m_name;

            string[] answer = ts_ans_str.Split('|');

            // 문항
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                if (Convert.ToString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                {
                    tbtestresult.Rows[row]["TR_ANS" + i.ToString()] = answer[i - 1];
                }
                else
                {
                    tbtestresult.Rows[row]["TR_PSC" + i.ToString()] = answer[i - 1];
                }
            }

            // The arrays are only scratch space for OneRowCheJum's colouring. They are created
            // fresh at the question count.
            string[] marking_munhang = new string[MUNHANG_CNT];
            string[] marking_munhang_ox = new string[MUNHANG_CNT];
            OneRowCheJum(row, ref marking_munhang, ref marking_munhang_ox);
        }

        /// <summary>
        /// Re-scores one row from the values now in the grid, not from scan data. It sets TR_TSCORE
        /// and recolours the answer cells. Both arrays are cleared first, so no result from an
        /// earlier call survives.
        /// </summary>
        private void OneRowCheJum(int row, ref string[] marking_munhang, ref string[] marking_munhang_ox)
        {
            double CHEJUMSUM = 0;
            Array.Clear(marking_munhang, 0, MUNHANG_CNT);
            Array.Clear(marking_munhang_ox, 0, MUNHANG_CNT);

            // 문항실행
            if (cbo_O_NAME.SelectedItem == "10000")
            {
                for (int i = 1; i <= MUNHANG_CNT; i++)
                {
                    marking_munhang[i - 1] = tbtestresult.Rows[row]["TR_ANS" + i.ToString()].ToString();

                    // 문항 채점
                    string markanswer = "";
                    string correctanswer = "";

                    if (Convert.ToString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                    {
                        markanswer = marking_munhang[i - 1];
                        correctanswer = tbtestprob.Rows[i - 1]["TP_ANSWER"].ToString();
                    }
                    else
                    {
                        markanswer = marking_munhang[i - 1].PadLeft(3, ' ');
                        correctanswer = tbtestprob.Rows[i - 1]["TP_ANSWER"].ToString().PadLeft(3, ' ');
                    }

                    if (markanswer.Replace("^", ",") != correctanswer)
                        marking_munhang_ox[i - 1] = "X";
                    else
                    {
                        marking_munhang_ox[i - 1] = "O";
                        // ToSafeDouble is used for the points so that a blank or non-numeric
                        // TP_BAEJUM does not throw.
                        CHEJUMSUM += Operator.ToSafeDouble(tbtestprob.Rows[i - 1]["TP_BAEJUM"]);
                    }
                }
            }
            else
            {
                // Questions without a TR_ANS column are skipped. Their array entries stay null,
                // and they add nothing to the total.
                for (int i = 1; i <= MUNHANG_CNT; i++)
                {
                    // 컬럼이 있는 경우만 실행
                    if (tbtestresult.Columns.IndexOf("TR_ANS" + i.ToString()) < 0)
                        continue;

                    // Type 1 questions are graded from TR_ANS against the key. Other questions
                    // read TR_PSC instead, whose value is summed as points.
                    if (Convert.ToString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                        marking_munhang[i - 1] = tbtestresult.Rows[row]["TR_ANS" + i.ToString()].ToString();
                    else
                        marking_munhang[i - 1] = tbtestresult.Rows[row]["TR_PSC" + i.ToString()].ToString();

                    var markanswer = marking_munhang[i - 1];

                    if (Convert.ToString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                    {
                        if (markanswer.Replace("^", ",") != tbtestprob.Rows[i - 1]["TP_ANSWER"].ToString())
                            marking_munhang_ox[i - 1] = "X";
                        else
                        {
                            marking_munhang_ox[i - 1] = "O";
                            CHEJUMSUM += Operator.ToSafeDouble(tbtestprob.Rows[i - 1]["TP_BAEJUM"]);
                        }
                    }
                    else
                    {
                        // Non-type-1 questions carry no O/X. TR_PSC holds the points given by
                        // hand, added with any fraction kept.
                        marking_munhang_ox[i - 1] = "";
                        CHEJUMSUM += Operator.ToSafeDouble(markanswer);
                    }
                }
            }

            CHEJUMSUM = Math.Round(CHEJUMSUM, 5);

            tbtestresult.Rows[row]["TR_TSCORE"] = CHEJUMSUM;

            // 답안은 틀리면 빨강
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                // 컬럼이 있는 경우만 실행
                if (tbtestresult.Columns.IndexOf("TR_ANS" + i.ToString()) < 0)
                    continue;

                // Multi-mark answers are spotted by "," here rather than "^", because TR_ANS
                // values are stored with commas.
                if (marking_munhang_ox[i - 1] == "X")
                {
                    if (marking_munhang[i - 1] == null || marking_munhang[i - 1].Trim() == "")
                        grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.Orange;
                    else
                    {
                        if (marking_munhang[i - 1].IndexOf(",") >= 0)
                            grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.LightSalmon;
                        else
                            grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // Cells that are not wrong lose any earlier error colour, except that a
                    // LightSkyBlue background is left as it is.
                    if (grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor != Color.LightSkyBlue)
                    {
                        grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.Empty;
                        grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.ForeColor = Color.Black;
                    }
                }
            }
        }

        #endregion GRID

        #region 데이터 액션

        /// <summary>
        /// Saves every row in one request. It first needs a positive remaining count from the
        /// parent frame. A missing student number stops the save, while missing names only ask for
        /// confirmation after all rows are read.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            dataConn conn = new dataConn();
            string _json = string.Empty;

            string h_cnt = ((frmFrame)parentForm).get_gr_count();
            if (Operator.ToSafeInt(h_cnt) <= 0)
            {
                MessageBox.Show("잔여 사용 가능 건수가 없습니다. 이용료 결제 후 진행해 주시기 바랍니다.", "확인");
                return;
            }

            if (tbtestresult.Rows.Count == 0)
            {
                MessageBox.Show("데이터가 없습니다.", "확인");
            }
            else
            {
                if (DialogResult.Yes != MessageBox.Show("결과자료를 저장하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return;
                }

                System.Text.StringBuilder _Result = new System.Text.StringBuilder();
                System.Text.StringBuilder _GR_COUNT = new System.Text.StringBuilder();
                string TS_IDX = cbo_testsheet.SelectedItem;
                _json = string.Empty;
                // One random UID is shared by every row of this save and by the count record,
                // tying them together.
                string UID = getRandomString();

                bool bError1 = false;

                for (int i = 0; i < tbtestresult.Rows.Count; i++)
                {
                    DataRow row = tbtestresult.Rows[i];

                    if (Convert.ToString(row["TR_M_NAME"]) == "")
                    {
                        bError1 = true;
                    }

                    if (Convert.ToString(row["TR_STU_NO"]) == "")
                    {
                        MessageBox.Show("학번이 없는 학생이 있습니다. 수정 후 다시 시도하여 주시기 바랍니다.");
                        return;
                    }

                    // Rows with _status "I" take the test date from the form before saving.
                    if (Convert.ToString(row["_status"]) == "I")
                        row["TR_TESTDT"] = txt_TESTDATE.Text;

                    string TR_PROBOX = string.Empty;
                    string TR_ANSWER = string.Empty;
                    string TR_PSCORE = string.Empty;

                    // 문항
                    for (int l = 1; l <= MUNHANG_CNT; l++)
                    {
                        // Commas in an answer are turned back into "^" because the comma here
                        // separates questions. For example, answers "3" and "2,4" become "3,2^4,".
                        TR_ANSWER = TR_ANSWER + row["TR_ANS" + l.ToString()].ToString().Replace(",", "^") + ",";

                        // The O/X logic repeats the grading rules so that TR_PROBOX has one
                        // character per question: "O", "X", or a space for questions scored by
                        // hand. TR_PSCORE gets a matching comma-ended list of points.
                        if (cbo_O_NAME.SelectedItem == "10000")
                        {
                            string markanswer = "";
                            string correctanswer = "";

                            if (Convert.ToString(tbtestprob.Rows[l - 1]["TP_MH_GUBUN"]) == "1")
                            {
                                markanswer = row["TR_ANS" + l.ToString()].ToString();
                                correctanswer = tbtestprob.Rows[l - 1]["TP_ANSWER"].ToString();
                            }
                            else
                            {
                                markanswer = row["TR_ANS" + l.ToString()].ToString().PadLeft(3, ' ');
                                correctanswer = tbtestprob.Rows[l - 1]["TP_ANSWER"].ToString().PadLeft(3, ' ');
                            }

                            if (markanswer.Replace("^", ",") != correctanswer)
                            {
                                TR_PROBOX += "X";
                                TR_PSCORE += "0,";
                            }
                            else
                            {
                                TR_PROBOX += "O";
                                TR_PSCORE = TR_PSCORE + Convert.ToString(tbtestprob.Rows[l - 1]["TP_BAEJUM"]) + ",";
                            }
                        }
                        else
                        {
                            if (Convert.ToString(tbtestprob.Rows[l - 1]["TP_MH_GUBUN"]) == "1")
                            {
                                if (row["TR_ANS" + l.ToString()].ToString().Replace("^", ",") != tbtestprob.Rows[l - 1]["TP_ANSWER"].ToString())
                                {
                                    TR_PROBOX += "X";
                                    TR_PSCORE += "0,";
                                }
                                else
                                {
                                    TR_PROBOX += "O";
                                    TR_PSCORE = TR_PSCORE + Convert.ToString(tbtestprob.Rows[l - 1]["TP_BAEJUM"]) + ",";
                                }
                            }
                            else
                            {
                                TR_PROBOX += " ";
                                TR_PSCORE = TR_PSCORE + row["TR_PSC" + l.ToString()].ToString() + ",";
                            }
                        }
                    }

                    // Each row becomes its own {"1":[{...}]} object, and a comma is added after
                    // every row except the last. The name, number, class and image fields go
                    // through Uri.EscapeUriString; the other fields are inserted as they stand.
                    _Result.Append(@"
{""1"":[{
    ""TR_IDX"":""" + Convert.ToString(row["TR_IDX"]).Trim() + @""",
    ""TR_TS_IDX"":""" + TS_IDX + @""",
    ""TR_BRANCH"":""" + Convert.ToString(row["TR_BRANCH"]).Trim() + @""",
    ""TR_STU_NO"":""" + Uri.EscapeUriString(Convert.ToString(row["TR_STU_NO"]).Trim()) + @""",
    ""TR_M_NAME"":""" + Uri.EscapeUriString(Convert.ToString(row["TR_M_NAME"]).Trim()) + @""",
    ""TR_CLASS_NAME"":""" + Uri.EscapeUriString(Convert.ToString(row["TR_CLASS_NAME"]).Trim()) + @""",
    ""TR_PROBOX"":""" + TR_PROBOX + @""",
    ""TR_ANSWER"":""" + TR_ANSWER + @""",
    ""TR_PSCORE"":""" + TR_PSCORE + @""",
    ""TR_TSCORE"":""" + Convert.ToString(row["TR_TSCORE"]).Trim() + @""",
    ""TR_TESTDT"":""" + Convert.ToString(row["TR_TESTDT"]).Trim() + @""",
    ""TR_TIME_STAMP"":""" + Convert.ToString(row["TR_TIME_STAMP"]).Trim() + @""",
    ""TR_OMR_IMAGE"":""" + Uri.EscapeUriString(Convert.ToString(row["TR_OMR_IMAGE"]).Trim()) + @""",
    ""TR_UID"":""" + UID + @""",
    ""TR_O_IDX"":""" + Convert.ToString(row["TR_O_IDX"]) + @"""
}]}
" + (i < tbtestresult.Rows.Count - 1 ? @"," : ""));
                }

                if (bError1)
                {
                    if (DialogResult.Yes != MessageBox.Show("이름이 없는 학생이 있습니다. 이대로 저장하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return;
                    }
                }

                // One count record is sent with GR_COUNT "0" for the test sheet, branch and UID.
                _GR_COUNT.Append(@"
{""1"":[{
    ""TR_TS_IDX"":""" + TS_IDX + @""",
    ""TR_BRANCH"":""" + dataConn.M_BRANCH + @""",
    ""GR_COUNT"":""0"",
    ""TR_UID"":""" + UID + @"""
}]}
");

                // The payload carries two arrays: the result rows under test_result_T01 and the
                // count record under test_result_T02.
                _json = "{\"test_result_T01\":[" + _Result.ToString() + "],\"test_result_T02\":[" + _GR_COUNT.ToString() + "]}";

                DataTable dtR = conn.requestData("/job_app/galteno/test_result_T01.aspx", _json);
                // Success is read from the first reply row's RESULT. After that, the image upload
                // (only when BRANCHPAYCNT is 0), the count refresh and the reload through
                // btn_search_Click all run.
                if (Convert.ToString(dtR.Rows[0]["RESULT"]) == "OK")
                {
                    // 현재 사용중인 지부 카운트가 '0' 건 일때 서버 이미지 정보 백업 요청
                    // The results are saved by then, so a failed upload is told and the save
                    // still completes.
                    try { if (BRANCHPAYCNT == 0) OmrImageFile_Upload(); }
                    catch (System.Net.WebException ex) { MessageBox.Show("이미지 업로드에 실패하였습니다. [" + ex.Message + "]"); }

                    MessageBox.Show("결과자료 저장이 완료되었습니다.", "확인");
                    dataConn.AddLog("일반:" + this.Text + ":결과자료저장", "TS_NAME=" + cbo_testsheet.SelectedText + ",건수=" + tbtestresult.Rows.Count.ToString());
                    ((frmFrame)parentForm).get_gr_count();
                    btn_search_Click(null, null);
                }
                else
                    MessageBox.Show("결과자료 저장에 실패하였습니다. [" + Convert.ToString(dtR.Rows[0]["DESCRIPTION"]) + "]");
            }
        }

        #endregion 데이터 액션
    }
}
