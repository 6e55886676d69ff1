/*
 * Turns each read sheet into a row of tbtestresult. GradingProcess runs OmrReader with the form's
 * settings and carries its counters forward. AddGridResult, or AddGridResult_10000 for sheet
 * 10000, fills the row, scores choice questions against tbtestprob and colours wrong, blank and
 * multiple marks. The search rebuilds the same rows and colours from stored results. Deleting,
 * export, splitter moves, rotation and the name search go to OmrGrading. tbtestprob must hold at
 * least MUNHANG_CNT rows, because scoring and colouring index it once per question.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using classsDataTable;

namespace GalteNo
{
    /// <summary>
    /// 채점: a sheet read by OmrReader becomes a row of the list; the list's search, delete and
    /// export.
    /// </summary>
    public partial class frm_omr_grading2 : Form
    {
        /// <summary>
        /// Reads the sheet with the shared reader (설정's bubbles included, two marks joined with
        /// "^") and adds its row; sheets of type 10000 go through AddGridResult_10000.
        /// </summary>
        private void GradingProcess(ref Bitmap hbitmap)
        {
            // black is on for either black option. joinMarks "^" joins several marks on one
            // question; AddGridResult later shows that separator as ",".
            OmrReader reader = new OmrReader
            {
                tbomrsheet = tbomrsheet, tbomrbogi = tbomrbogi, omrIdx = cbo_O_NAME.SelectedItem, chejum = cbo_CHEJUM.SelectedItem,
                sheetTitle = cbo_testsheet.SelectedText, SAVE_OMR_PATH = SAVE_OMR_PATH, STARTTIME = STARTTIME, PICNUM = PICNUM,
                color = rdo_color.Checked, blackcolor = rdo_blackcolor.Checked, black = rdo_black.Checked || rdo_black_h.Checked,
                MUNHANG_CNT = MUNHANG_CNT, GA_MUNHANG_CNT = GA_MUNHANG_CNT, sk_x = sk_x, sk_y = sk_y,
                addsk_x = addsk_x, addsk_y1 = addsk_y1, addsk_y2 = addsk_y2, acceptMunhang = true, joinMarks = "^"
            };
            reader.Read(hbitmap);
            // The next sheet goes on from this one's number and timing-mark column.
            PICNUM = reader.PICNUM;
            sk_x = reader.sk_x;
            // O_IDX comes from the reader rather than from the combo box, and it alone picks the
            // result path below.
            O_IDX = reader.O_IDX;
            if (O_IDX == "10000")
                AddGridResult_10000(reader.markingInfo, reader.markingMunhang2, reader.markingMunhang, reader.markingMunhangOx, reader.markingPointCount, reader.ImageTag);
            else
                AddGridResult(reader.markingInfo, reader.markingMunhang, reader.markingMunhangOx, reader.markingPointCount, reader.ImageTag);
        }

        private void AddGridResult(string[] marking_info, string[] marking_munhang, string[] marking_munhang_ox, int[] marking_mhpcnt, string filename)
        {
            // AddRow makes the new row current, so r is its index. The same r is used for
            // grd_testresult.Rows[r], so grid rows must follow table order.
            tbtestresult.AddRow();
            int r = tbtestresult.RowPosition;
            // The count after adding, so the first sheet gets 1.
            tbtestresult.Rows[r]["ROWNO"] = tbtestresult.Rows.Count;
            for (int i = 0; i < tbomrinfoitem.Rows.Count; i++)
            {
                if (i > 5)
                {

                }
                else
                {
                    // O_ST_IDX and O_EN_IDX are 1-based, inclusive positions in marking_info.
                    // Unmarked positions become spaces: positions 3 to 6 holding "1", null, "2",
                    // "5" give "1 25". Item 0 fills TR_STU_NO, trimmed, and item 1 fills
                    // TR_M_NAME, untrimmed.
                    int st = System.Convert.ToInt32(tbomrinfoitem.Rows[i]["O_ST_IDX"]);
                    int en = System.Convert.ToInt32(tbomrinfoitem.Rows[i]["O_EN_IDX"]);
                    string val = "";
                    for (int j = st; j <= en; j++)
                    {
                        if (marking_info[j - 1] != null)
                            val += marking_info[j - 1];
                        else
                            val += " ";

                    }
                    // 조합 가능한 글자는 조합함
                    val = ClsUtil.MergeJasoText(val);
                    if (i == 0)
                        tbtestresult.Rows[r]["TR_STU_NO"] = val.Trim();
                    if (i == 1)
                        tbtestresult.Rows[r]["TR_M_NAME"] = val;
                }
            }

            double jumsu = 0;
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                string tmp_ans = marking_munhang[i - 1];
                if (tmp_ans == null) tmp_ans = "";
                // For questions with TP_MH_GUBUN "1", the marks with "^" turned into "," must
                // equal TP_ANSWER exactly: "2^4" matches "2,4" but not "4,2". A match scores
                // TP_BAEJUM and adds it to the total when it is not empty; a mismatch scores "0".
                if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                {
                    if (tmp_ans.Replace("^", ",") != tbtestprob.Rows[i - 1]["TP_ANSWER"].ToString())
                    {
                        marking_munhang_ox[i - 1] = "X";
                        tbtestresult.Rows[r]["TR_PSC" + i.ToString()] = "0";
                    }
                    else
                    {
                        marking_munhang_ox[i - 1] = "O";
                        tbtestresult.Rows[r]["TR_PSC" + i.ToString()] = tbtestprob.Rows[i - 1]["TP_BAEJUM"];
                        if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_BAEJUM"]) != "")
                            jumsu += System.Convert.ToDouble(tbtestprob.Rows[i - 1]["TP_BAEJUM"]);
                    }
                    tbtestresult.Rows[r]["TR_ANS" + i.ToString()] = tmp_ans.Replace("^", ",");
                }
                else
                {
                    // For other questions the read mark is taken as the score itself. ToSafeDouble
                    // counts text that is not a number as 0, and no answer text is kept.
                    marking_munhang_ox[i - 1] = "";
                    jumsu += Operator.ToSafeDouble(tmp_ans);
                    tbtestresult.Rows[r]["TR_PSC" + i.ToString()] = tmp_ans;
                    tbtestresult.Rows[r]["TR_ANS" + i.ToString()] = "";
                }

            }
            // Rounding to five places removes the small errors of summing doubles, so 0.1 + 0.2
            // shows as 0.3.
            jumsu = Math.Round(jumsu, 5);
            tbtestresult.Rows[r]["TR_TSCORE"] = jumsu;
            tbtestresult.Rows[r]["IMGVIEW"] = "보기";
            tbtestresult.Rows[r]["TR_OMR_IMAGE"] = filename;
            tbtestresult.Rows[r]["TR_CLASS_NAME"] = txt_CLASS_NAME.Text;
            tbtestresult.Rows[r]["TR_TESTDT"] = txt_TESTDATE.Text;
            tbtestresult.Rows[r]["TR_TS_IDX"] = cbo_testsheet.SelectedItem;
            tbtestresult.Rows[r]["TR_BRANCH"] = dataConn.M_BRANCH;
            tbtestresult.Rows[r]["TR_TIME_STAMP"] = txt_TIMESTAMP.Text;
            tbtestresult.Rows[r]["TR_O_IDX"] = O_IDX;
            // Orange marks a name or student number the reader left blank.
            if (Operator.ToSafeString(tbtestresult.Rows[r]["TR_M_NAME"]).Trim() == "")
                grd_testresult.Rows[r].Cells["TR_M_NAME"].Style.BackColor = Color.Orange;
            if (Operator.ToSafeString(tbtestresult.Rows[r]["TR_STU_NO"]).Trim() == "")
                grd_testresult.Rows[r].Cells["TR_STU_NO"].Style.BackColor = Color.Orange;
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                // Only wrong answers are coloured: orange when blank, light salmon when several
                // marks were joined with "^", and red text for a single wrong mark.
                if (marking_munhang_ox[i - 1] == "X")
                {

                    if (marking_munhang[i - 1] == null || marking_munhang[i - 1].Trim() == "")
                        this.grd_testresult.Rows[r].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.Orange;
                    else if (marking_munhang[i - 1].IndexOf("^") >= 0)
                        this.grd_testresult.Rows[r].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.LightSalmon;
                    else
                        this.grd_testresult.Rows[r].Cells["TR_ANS" + i.ToString()].Style.ForeColor = Color.Red;
                }
            }
            grd_testresult.Refresh();
            // Lets the grid repaint after each sheet while reading goes on.
            Application.DoEvents();
        }


        /// <summary>
        /// Five random two-digit numbers from 01 to 98 make the ten-digit batch id of one save.
        /// </summary>
        string getRandomString()
        {
            string returnRandoms = "";
            Random generator = new Random();
            for (int i = 0; i < 5; ++i)
                returnRandoms = returnRandoms + generator.Next(1, 99).ToString().PadLeft(2, '0');
            return returnRandoms;
        }

        private void OmrImageFile_Upload()
        {
            // Rows whose image file is not in the folder of txt_imgpath are skipped. Each existing
            // file goes to /upload/omrm7image/ under the row's branch and the selected test,
            // through the upload page on dataConn.Domain. An upload error still disposes the
            // client and then leaves the loop.
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                string local_path = txt_imgpath.Text;
                string imagename = Operator.ToSafeString(tbtestresult.Rows[i]["TR_OMR_IMAGE"]).Trim();
                if (System.IO.File.Exists(local_path + @"\" + imagename))
                {
                    WebClient client = new WebClient();
                    client.Credentials = CredentialCache.DefaultCredentials;
                    client.Encoding = System.Text.Encoding.UTF8;
                    string file_path = @"/upload/omrm7image/" + Operator.ToSafeString(tbtestresult.Rows[i]["TR_BRANCH"]).Trim() + "/" + cbo_testsheet.SelectedItem + "/";
                    Uri u = new Uri(dataConn.Domain + "/job_app/galteno/omr_imagefile_upload.aspx?file_path=" + file_path);
                    try { client.UploadFile(u, "POST", local_path + @"\" + imagename); }
                    finally { client.Dispose(); }
                }
            }
        }

        // 검색
        private void btn_search_Click(object sender, EventArgs e)
        {
            // An empty code means no test sheet is chosen.
            if (cbo_testsheet.SelectedItem == "")
            {
                MessageBox.Show("시험지를 선택하여 주시기 바랍니다.", "확인");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Emptied first, so the grid holds only this search's rows even when the reply is
            // empty.
            tbtestresult.ClearData();

            classsDataTable.clsDataTable rstb = new classsDataTable.clsDataTable();
            dataConn csql = new dataConn();

            var argument = "IN_TR_BRANCH=" + dataConn.M_BRANCH +
                ",IN_TR_TS_IDX=" + cbo_testsheet.SelectedItem +
                ",IN_YYYYMM=" + cbo_yyyymm.SelectedItem +
                ",IN_TIME_STAMP=" + cbo_timestamp.SelectedItem;

            csql.requestSData("/job_app/galteno/test_result_S01.aspx", argument, ref rstb);

            if (rstb.Rows.Count > 0)
            {
                // Grid columns are rebuilt only when rows came back and the OMR kind differs from
                // LAST_O_IDX.
                if (LAST_O_IDX != cbo_O_NAME.SelectedItem) initGrid(GA_MUNHANG_CNT, JU_MUNHANG_CNT);
            }

            // The grid is unbound while rows are added and bound again before colouring, so grid
            // row indexes match table rows when colours are set.
            grd_testresult.DataSource = null;

            for (var i = 0; i < rstb.Rows.Count; i++)
            {
                tbtestresult.AddRow(); var row = tbtestresult.RowPosition;

                tbtestresult.Rows[row]["ROWNO"] = (i + 1).ToString();
                foreach (string column in new[] { "TR_M_NAME", "TR_STU_NO", "TR_CLASS_NAME", "TR_TSCORE", "TR_IDX", "TR_TS_IDX", "TR_BRANCH", "TR_OMR_IMAGE", "TR_TESTDT", "TR_TIME_STAMP", "TR_O_IDX", "TR_UID" })
                    tbtestresult.Rows[row][column] = rstb.Rows[i][column];
                tbtestresult.Rows[row]["IMGVIEW"] = "보기";

                // Stored answers use "^" inside a question and "," between questions.
                string[] ts_ans = rstb.Rows[i]["TR_ANSWER"].ToString().Split(',');
                string[] tp_ans = rstb.Rows[i]["TR_PSCORE"].ToString().Split(',');
                // The loop stops at MUNHANG_CNT or the stored answer count, whichever is smaller,
                // and skips questions without a column. With TR_ANSWER "3,2^4,1", TR_ANS2 becomes
                // "2,4". A score list shorter than the answers gives "".
                for (var j = 1; j <= MUNHANG_CNT && j <= ts_ans.Length; j++)
                {
                    if (tbtestresult.Columns.IndexOf("TR_ANS" + j.ToString()) < 0) continue;

                    tbtestresult.Rows[row]["TR_ANS" + j.ToString()] = ts_ans[j - 1].Replace("^", ",");
                    tbtestresult.Rows[row]["TR_PSC" + j.ToString()] = j <= tp_ans.Length ? tp_ans[j - 1] : "";
                }

                tbtestresult.Rows[row]["_status"] = "";
            }

            // -1 leaves no row current after loading.
            tbtestresult.RowPosition = -1;
            grd_testresult.DataSource = tbtestresult;

            // Wrong answers are coloured from the stored O/X string.
            for (var row = 0; row < tbtestresult.Rows.Count; row++)
            {
                for (var i = 1; i <= MUNHANG_CNT; i++)
                {
                    if (tbtestresult.Columns.IndexOf("TR_ANS" + i.ToString()) < 0) continue;
                    // Only choice questions are coloured. Character i-1 of TR_PROBOX decides:
                    // "OXO" colours question 2 only. SafeSubString gives "" past the end, so a
                    // short string leaves later questions plain. rstb rows line up with
                    // tbtestresult rows because both were filled in the same order.
                    if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) != "1") continue;

                    var mark_munhang = tbtestresult.Rows[row]["TR_ANS" + i.ToString()].ToString();
                    if (Operator.SafeSubString(rstb.Rows[row]["TR_PROBOX"].ToString(), i - 1, 1) != "X") continue;

                    if (mark_munhang.Trim() == "")
                        grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.Orange;
                    else if (mark_munhang.IndexOf(",") >= 0)
                        grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.LightSalmon;
                    else
                        grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.ForeColor = Color.Red;
                }
            }

            Cursor.Current = Cursors.Default;

            // Cleared after each new list, as after a delete.
            BEF_ROW = -1;
            BEF_COLUMN_NAME = "";

            dataConn.AddLog("일반:" + this.Text + ":검색", argument);
        }

        private void grd_testresult_CellEndEdit(int row, int col, string col_id)
        {
            var mm = new string[MUNHANG_CNT];
            var mx = new string[MUNHANG_CNT];

            OneRowCheJum(row, ref mm, ref mx);
        }

        // 삭제
        private void btn_delete_Click(object sender, EventArgs e)
        {
            // The log entry is written only when DeleteRow reports that a row was removed.
            if (OmrGrading.DeleteRow(tbtestresult, cbo_testsheet.SelectedItem))
            {
                BEF_ROW = -1;
                BEF_COLUMN_NAME = "";
                dataConn.AddLog("일반:" + this.Text + ":현재행삭제", "TS_NAME=" + cbo_testsheet.SelectedText);
            }
        }

        private void btn_delete_all_Click(object sender, EventArgs e)
        {
            OmrGrading.DeleteAll(tbtestresult, cbo_testsheet.SelectedItem);
        }

        private void btn_scanner_select_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error from the scanner selection is ignored, and the form carries on.
                if (tw != null) tw.Select();
            }
            catch (Exception)
            {
            }
        }

        // 엑셀 저장
        private void btn_excel_Click(object sender, EventArgs e)
        {
            OmrGrading.ShowExcelOption(this, tbtestresult, pnl_excel_option);
        }

        private void btn_excel_cancel_Click(object sender, EventArgs e)
        {
            pnl_excel_option.Visible = false;
        }

        private void btn_excel_save_Click(object sender, EventArgs e)
        {
            pnl_excel_option.Visible = false;

            System.Windows.Forms.SaveFileDialog saveFileDialog;
            saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "엑셀파일|*.xlsx";
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog.ShowDialog();
            // A cancelled dialog leaves FileName empty, so nothing is written or logged.
            if (saveFileDialog.FileName == "") return;

            // Any extension other than xlsx is written as CSV.
            if (Path.GetExtension(saveFileDialog.FileName).ToLower() == ".xlsx")
                make_excel_file(saveFileDialog.FileName);
            else
                make_csv_file(saveFileDialog.FileName);

            dataConn.AddLog("일반:" + this.Text + ":엑셀", "");
        }

        private void make_excel_file(string fileName)
        {
            OmrGrading.WriteExcel(fileName, tbtestresult, tbtestprob, MUNHANG_CNT, rdo_probox_excel.Checked);
        }

        private void make_csv_file(string fileName)
        {
            OmrGrading.WriteCsv(fileName, tbtestresult, tbtestprob, MUNHANG_CNT, rdo_probox_excel.Checked);
        }

        private void grd_testresult_RowPosChanged(int row, int befrow)
        {
            OmrGrading.RowPosChanged(grd_testresult, row, befrow);
        }

        /// <summary>
        /// 채점방식: the scanner buttons serve the scanner only.
        /// </summary>
        private void cbo_CHEJUM_SelectedValueChanged(int row, string code, string name)
        {
            btn_scanner_select.Enabled = code == "SCANNER";
            btn_dev_stop.Enabled = code == "SCANNER";
        }

        private void lblTopDown_MouseDown(object sender, MouseEventArgs e)
        {
            // The press point is kept for MouseMove, which hands it to MoveSplit. The layout is
            // redone only when MoveSplit reports a move.
            mousePoint = e.Location;
        }

        private void lblTopDown_MouseMove(object sender, MouseEventArgs e)
        {
            if (OmrGrading.MoveSplit(grd_testresult, lblTopDown, pnl_start, pnlOMR, mousePoint, e))
                frm_omr_grading_Resize(sender, e);
        }

        // 상하반전
        private void btn_rotate180_Click(object sender, EventArgs e)
        {
            // The image is redrawn at the chosen zoom only when Rotate180 reports success for the
            // file in picOMR.Tag.
            if (OmrGrading.Rotate180(picOMR.Tag))
                Imagesize_change(picOMR.Tag.ToString(), OmrGrading.Zoom(rdo_OMR_BIG_1, rdo_OMR_BIG_2, rdo_OMR_BIG_4));
        }

        private void txt_search_name_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the name box runs the same search as 위치이동.
            if (e.KeyCode == Keys.Return) btn_name_search_Click(sender, e);
        }

        // 위치이동
        private void btn_name_search_Click(object sender, EventArgs e)
        {
            OmrGrading.FindName(tbtestresult, txt_search_name.Text);
        }
    }
}
