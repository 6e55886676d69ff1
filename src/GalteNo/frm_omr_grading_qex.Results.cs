/*
 * Lets a user grade scanned OMR answer sheets. It shows the sheet image for the selected grid
 * cell, with a red box around that cell's bubbles, and rescores a row from the answer key when its
 * marks change. It saves the graded rows to the server as one JSON request, loads saved results
 * back, deletes a row and starts an Excel or CSV export. tbtestresult is the grid's data.
 * tbtestprob holds the answer key, and tbomrbogi and tbomrinfoitem hold the bubble layout. BEF_ROW
 * and BEF_COLUMN_NAME remember the last shown cell; btn_search_Click and btn_delete_Click reset
 * them so the next selection redraws.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace GalteNo
{
    public partial class frm_omr_grading_qex : Form
    {
        /// <summary>
        /// Maps the selected cell to the bubbles it came from, loads the sheet image at the chosen
        /// scale and outlines those bubbles in red. Reselecting the same row and column returns
        /// early, so the image is not reloaded.
        /// </summary>
        private void grd_testresult_CurrentCellChanged(int row, int col, int befrow, int befcol)
        {
            // Columns are recognised by substring on the bound property name, so "TR_ANS12"
            // matches the "TR_ANS" test below.
            var column_name = grd_testresult.Columns[col].DataPropertyName;

            // A negative row only records itself, so the next real row always differs from BEF_ROW
            // and gets drawn.
            if (row < 0) { BEF_ROW = row; return; }
            if (BEF_ROW == row && BEF_COLUMN_NAME == column_name) return;

            // TR_O_IDX picks the sheet layout the row was read with; every layout lookup below
            // filters on it.
            var O_IDX = Operator.ToSafeString(tbtestresult.Rows[row]["TR_O_IDX"]);

            // rs stays null when the column matches no branch. The image still loads, but with no
            // box.
            DataRow[] rs = null;

            // 자리수 선택(수험번호, 교시, 형별)일 경우
            if (column_name.IndexOf("TR_GYOSI") >= 0 || column_name.IndexOf("TR_ABC") >= 0 || column_name.IndexOf("TR_STU_NO") >= 0)
            {
                // If a name matched more than one test, the later assignment would win.
                var item = "";
                if (column_name.IndexOf("TR_GYOSI") >= 0) item = "교시";
                if (column_name.IndexOf("TR_ABC") >= 0) item = "형별";
                if (column_name.IndexOf("TR_STU_NO") >= 0) item = "수험번호";

                if (tbomrinfoitem.Rows.Count > 0)
                {
                    // The info item row with the lowest O_ST_IDX2 gives the O_BUNHO range of that
                    // field's 'info' bubbles.
                    var infos = tbomrinfoitem.Select("O_IDX = '" + O_IDX + "' AND O_ITEM = '" + item + "'", "O_ST_IDX2 ASC");
                    if (infos.Length > 0)
                    {
                        var st_idx = Operator.ToSafeString(infos[0]["O_ST_IDX"]);
                        var en_idx = Operator.ToSafeString(infos[0]["O_EN_IDX"]);
                        // O_BUNHO is converted to Int32 so the range compares numerically; as
                        // text, "10" would sort before "9".
                        rs = tbomrbogi.Select("O_IDX = '" + O_IDX + "' AND O_GUBUN = 'info' AND Convert(O_BUNHO, 'System.Int32') >= " + st_idx + " AND Convert(O_BUNHO, 'System.Int32') <= '" + en_idx + "'");
                    }
                }
            }

            // 1차, 2차 정답 선택할 경우
            if (column_name.IndexOf("TR_ANS") >= 0)
            {
                // The rest of the name is the item number, e.g. "TR_ANS7" gives "7".
                var no = column_name.Replace("TR_ANS", "");
                // Items up to GA_MUNHANG_CNT are looked up by their own number in 'munhang1'.
                // Later ones are renumbered inside 'munhang3': with GA_MUNHANG_CNT 40, TR_ANS43
                // looks up O_BUNHO '3'.
                if (Operator.ToSafeInt(no) <= GA_MUNHANG_CNT)
                {
                    if (tbomrbogi.Rows.Count > 0)
                        rs = tbomrbogi.Select("O_IDX = '" + O_IDX + "' AND O_GUBUN = 'munhang1' AND O_MH_GUBUN = '1' AND O_BUNHO = '" + no + "'");
                }
                else // 2차 기호시험 문항 보기
                {
                    if (tbomrbogi.Rows.Count > 0)
                        rs = tbomrbogi.Select("O_IDX = '" + O_IDX + "' AND O_GUBUN = 'munhang3' AND O_MH_GUBUN = '2' AND O_BUNHO = '" + (Operator.ToSafeInt(no) - GA_MUNHANG_CNT) + "'");
                }
            }

            // 2차 실기시험 문항 보기
            if (column_name.IndexOf("TR_PSC") >= 0)
            {
                // TR_PSC columns are always offset by GA_MUNHANG_CNT, e.g. TR_PSC45 with 40 looks
                // up bubble 5.
                var no = column_name.Replace("TR_PSC", "");
                if (tbomrbogi.Rows.Count > 0)
                    rs = tbomrbogi.Select("O_IDX = '" + O_IDX + "' AND O_GUBUN = 'munhang3' AND O_MH_GUBUN = '2' AND O_BUNHO = '" + (Operator.ToSafeInt(no) - GA_MUNHANG_CNT) + "'");
            }

            // -1 in any of these four means no box is drawn.
            var top = -1;
            var left = -1;
            var bottom = -1;
            var right = -1;

            if (rs != null)
            {
                // 보여줄 영역
                for (var i = 0; i < rs.Length; i++)
                {
                    // Builds the bounding box of the bubbles' O_TOP/O_LEFT values. For bubbles at
                    // (100,200), (100,260) and (100,320) it gives top 100, bottom 100, left 200
                    // and right 320. bottom/right are the last bubble's own top/left, which the
                    // +30 padding below covers.
                    if (i == 0) // 첫 행
                    {
                        top = Operator.ToSafeInt(rs[i]["O_TOP"]);
                        left = Operator.ToSafeInt(rs[i]["O_LEFT"]);
                        bottom = Operator.ToSafeInt(rs[i]["O_TOP"]);
                        right = Operator.ToSafeInt(rs[i]["O_LEFT"]);
                    }
                    else // 다음 행
                    {
                        if (top > Operator.ToSafeInt(rs[i]["O_TOP"])) top = Operator.ToSafeInt(rs[i]["O_TOP"]);
                        if (left > Operator.ToSafeInt(rs[i]["O_LEFT"])) left = Operator.ToSafeInt(rs[i]["O_LEFT"]);
                        if (bottom < Operator.ToSafeInt(rs[i]["O_TOP"])) bottom = Operator.ToSafeInt(rs[i]["O_TOP"]);
                        if (right < Operator.ToSafeInt(rs[i]["O_LEFT"])) right = Operator.ToSafeInt(rs[i]["O_LEFT"]);
                    }
                }
            }

            // 이미지 파일 풀경로 만들기
            var imagefilename = txt_imgpath.Text + "\\" + Operator.ToSafeString(tbtestresult.Rows[row]["TR_OMR_IMAGE"]).Trim();

            // 온라인이면
            if (Operator.SafeSubString(Operator.ToSafeString(tbtestresult.Rows[row]["TR_UID"]), 0, 1) == "m")
            {
                var dir_path = txt_imgpath.Text + "\\" + cbo_testsheet.SelectedText;
                if (!System.IO.Directory.Exists(dir_path))
                    System.IO.Directory.CreateDirectory(dir_path);

                var file_path = Operator.ToSafeString(tbtestresult.Rows[row]["TR_OMR_IMAGE"]).Trim();
                // The substring starts at the last backslash, so the separator is kept and the
                // result is dir_path + "\name".
                int idx = file_path.LastIndexOf("\\");
                imagefilename = dir_path + file_path.Substring(idx, file_path.Length - idx);

                if (!System.IO.File.Exists(imagefilename))
                {
                    dataConn csql = new dataConn();
                    string url = dataConn.Setting("OnlineImageHost", "http://203.0.113.10:84");
                    // The setting falls back to the given default host when unset. The server path
                    // is "/upload/" plus the stored relative path.
                    csql.DownloadFile(url, "/upload/" + file_path, imagefilename);
                }
            }

            // 0.65 stays the factor when no scale radio is checked.
            var bper = 0.65;
            // 배율 체크
            if (rdo_OMR_BIG_1.Checked) bper = 0.45;
            if (rdo_OMR_BIG_2.Checked) bper = 0.55;
            if (rdo_OMR_BIG_3.Checked) bper = 0.65;
            if (rdo_OMR_BIG_4.Checked) bper = 0.75;

            // Tag keeps the path so the scale radio handlers can reload the same image.
            picOMR.Tag = imagefilename;
            // Imagesize_change puts a fresh scaled bitmap in picOMR. The rectangle below is drawn
            // on that in-memory copy, never on the file.
            Imagesize_change(imagefilename, bper);

            if (picOMR.Image != null)
            {
                if (top >= 0 && left >= 0 && bottom >= 0 && right >= 0)
                {
                    Graphics canvas = Graphics.FromImage(picOMR.Image);
                    Pen pen = new Pen(Color.Red, 2f);
                    // Bubble coordinates are scaled by the same factor as the image, then padded 8
                    // px up-left and 30 px in size. left 200, top 100, right 320, bottom 100 at
                    // 0.5 gives x 92, y 42, w 90, h 30.
                    int x = (int)(left * bper) - 8;
                    int y = (int)(top * bper) - 8;
                    int w = (int)((right - left) * bper) + 30;
                    int h = (int)((bottom - top) * bper) + 30;

                    canvas.DrawRectangle(pen, new Rectangle(x, y, w, h));
                    pen.Dispose();
                    canvas.Dispose();

                    // Refresh repaints the box, since drawing into the Image does not redraw the
                    // control.
                    picOMR.Refresh();
                }
            }

            // Recorded last so the early return above only triggers after a cell has been fully
            // shown.
            BEF_COLUMN_NAME = column_name;
            BEF_ROW = row;
        }

        /// <summary>
        /// Loads the image from disk, resizes it by bper with bicubic interpolation and sizes the
        /// picture box to match. A 2000x2800 image at 0.45 becomes 900x1260. Any exception is
        /// swallowed.
        /// </summary>
        private void Imagesize_change(string imagefilename, double bper)
        {
            try
            {
                // Cleared first, so a failed load leaves the box empty rather than showing the
                // previous sheet.
                picOMR.Image = null;
                System.IO.FileStream fs = new System.IO.FileStream(imagefilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                Bitmap CompressImg = (Bitmap)Image.FromStream(fs);
                int width = (int)(CompressImg.Width * bper);
                int height = (int)(CompressImg.Height * bper);
                CompressImg = ClsImage.ResizeBitmap(CompressImg, width, height, InterpolationMode.HighQualityBicubic);
                picOMR.Image = CompressImg;
                // The stream is closed only after the resize, once the new bitmap no longer needs
                // it.
                fs.Close();
                picOMR.Width = width;
                picOMR.Height = height;
                picOMR.Width = width;
                picOMR.Height = height;
            }
            catch { }
        }

        /// <summary>
        /// The scale radio handlers reload the last shown image at a fixed factor. Without a shown
        /// image (Tag null or empty) they do nothing. They call Imagesize_change directly, so the
        /// red box from CurrentCellChanged is not redrawn on this path.
        /// </summary>
        private void rdo_OMR_BIG_1_CheckedChanged(object sender, EventArgs e)
        {
            if (picOMR.Tag == null) return;
            var imagefilename = picOMR.Tag.ToString();
            if (imagefilename == "") return;

            Imagesize_change(imagefilename, 0.45);
        }

        /// <summary>
        /// Same as the other scale handlers, at 0.55.
        /// </summary>
        private void rdo_OMR_BIG_2_CheckedChanged(object sender, EventArgs e)
        {
            if (picOMR.Tag == null) return;
            var imagefilename = picOMR.Tag.ToString();
            if (imagefilename == "") return;

            Imagesize_change(imagefilename, 0.55);
        }

        /// <summary>
        /// Same as the other scale handlers, at 0.65.
        /// </summary>
        private void rdo_OMR_BIG_3_CheckedChanged(object sender, EventArgs e)
        {
            if (picOMR.Tag == null) return;
            var imagefilename = picOMR.Tag.ToString();
            if (imagefilename == "") return;

            Imagesize_change(imagefilename, 0.65);
        }

        /// <summary>
        /// Same as the other scale handlers, at 0.75.
        /// </summary>
        private void rdo_OMR_BIG_4_CheckedChanged(object sender, EventArgs e)
        {
            if (picOMR.Tag == null) return;
            var imagefilename = picOMR.Tag.ToString();
            if (imagefilename == "") return;

            Imagesize_change(imagefilename, 0.75);
        }

        // grd_testresult 필요정보 설정
        public void grd_testresult_answer_reset(string ts_ans_str, int row, string stu_no, string m_name)
        {
            // Fills a row from a '|'-separated answer string and rescores it. Precondition: the
            // string has at least MUNHANG_CNT parts and tbtestprob at least MUNHANG_CNT rows, or
            // indexing throws.
            tbtestresult.Rows[row]["TR_STU_NO"] = stu_no;
            tbtestresult.Rows[row]["TR_M_NAME"] = m_name;

            var ts_ans = ts_ans_str.Split('|');
            // tbtestprob row i-1 decides the target column: type "1" goes to TR_ANS, anything else
            // to TR_PSC. "3|1|5" with item 2 of type "2" sets TR_ANS1=3, TR_PSC2=1 and TR_ANS3=5.
            for (var i = 1; i <= MUNHANG_CNT; i++)
            {
                if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]).Equals("1"))
                {
                    tbtestresult.Rows[row]["TR_ANS" + i.ToString()] = ts_ans[i - 1];
                }
                else
                {
                    tbtestresult.Rows[row]["TR_PSC" + i.ToString()] = ts_ans[i - 1];
                }
            }

            // These arrays are scratch output; only TR_TSCORE and the cell colours written by
            // OneRowCheJum last.
            var mm = new string[MUNHANG_CNT];
            var mx = new string[MUNHANG_CNT];

            OneRowCheJum(row, ref mm, ref mx);
        }

        // 1행 점수 처리
        void OneRowCheJum(int row, ref string[] marking_munhang, ref string[] marking_munhang_ox)
        {
            // Scores one row against the key rows for its form (TR_ABC), ordered by TP_NUMBER2.
            // Where Compared is true the TR_ANS mark must equal Key to earn TP_BAEJUM; otherwise
            // the TR_PSC value is added as points. Writes the total to TR_TSCORE and recolours the
            // TR_ANS cells.
            var chejum = 0.0;

            // Callers pass arrays of MUNHANG_CNT entries; clearing them keeps an earlier result
            // from leaking into this one.
            Array.Clear(marking_munhang, 0, MUNHANG_CNT);
            Array.Clear(marking_munhang_ox, 0, MUNHANG_CNT);

            var selkwa = Operator.ToSafeString(tbtestresult.Rows[row]["TR_ABC"]);
            // Key row i-1 must be item i, so a form with fewer key rows than MUNHANG_CNT (but more
            // than zero) throws on indexing.
            var selkwa_rows = tbtestprob.Select("TP_SELKWA = '" + selkwa + "'", "TP_NUMBER2 ASC");

            // 정답 채점
            for (var i = 1; i <= MUNHANG_CNT; i++)
            {
                // 이미지처리로 만들어진 문제유형표가 아니면 건너 뛰기
                if (tbtestresult.Columns.IndexOf("TR_ANS" + i.ToString()) < 0) continue;

                // 문제가 없을 경우
                if (selkwa_rows.Length == 0)
                {
                    // With no key rows for the form, every item is marked X and nothing is added,
                    // so the total is 0.
                    marking_munhang_ox[i - 1] = "X";
                    continue;
                }

                // Compared picks the mark source: TR_ANS for keyed items, TR_PSC for the rest.
                if (Compared(selkwa_rows[i - 1]))
                    marking_munhang[i - 1] = tbtestresult.Rows[row]["TR_ANS" + i].ToString();
                else
                    marking_munhang[i - 1] = tbtestresult.Rows[row]["TR_PSC" + i].ToString();

                var sMarking = marking_munhang[i - 1];

                if (Compared(selkwa_rows[i - 1]))
                {
                    // Multi-marks are stored with '^'. After turning '^' into ',' the text must
                    // equal Key exactly, so "2^4" matches only a key of "2,4".
                    if (sMarking.Replace("^", ",") != Key(selkwa_rows[i - 1]))
                        marking_munhang_ox[i - 1] = "X";
                    else
                    {
                        marking_munhang_ox[i - 1] = "O";
                        chejum += Operator.ToSafeDouble(selkwa_rows[i - 1]["TP_BAEJUM"]);
                    }
                }
                else
                {
                    // 주관식 문항일때는
                    marking_munhang_ox[i - 1] = "";
                    // For other item types the entered value is itself the points awarded, any
                    // fraction kept; a non-numeric entry adds zero.
                    chejum += Operator.ToSafeDouble(sMarking);
                }
            }

            // Rounding to 5 places removes floating-point noise from summed scores; 0.1+0.2 is
            // stored as 0.3.
            chejum = Math.Round(chejum, 5);
            tbtestresult.Rows[row]["TR_TSCORE"] = chejum;
            
            // 업데이터 된 정보 보여주기
            for (var i = 1; i <= MUNHANG_CNT; i++)
            {
                if (tbtestresult.Columns.IndexOf("TR_ANS" + i.ToString()) < 0) continue;

                // Wrong items get an orange background when blank (omitted), light salmon when the
                // mark holds a comma (multiple marks), otherwise red text.
                if (marking_munhang_ox[i - 1] == "X")
                {
                    if (marking_munhang[i - 1] == null || marking_munhang[i - 1].Trim() == "") // 빠짐 발생시
                        grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.BackColor = Color.Orange;
                    else if (marking_munhang[i - 1].IndexOf(",") >= 0) // 중복 오류
                        grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.BackColor = Color.LightSalmon;
                    else // 오답
                        grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.ForeColor = Color.Red;
                }
                else
                {
                    // Correct and unkeyed cells return to default colours unless the cell
                    // background is LightSkyBlue, which is left as it is.
                    if (grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.BackColor != Color.LightSkyBlue)
                    {
                        grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.BackColor = Color.Empty;
                        grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Saves every grid row in one request. It checks the remaining usage count, that there is
        /// data and that the user confirms. It then validates and encodes each row and posts the
        /// results with one count record. On "OK" it may upload images, logs, refreshes the count
        /// and reloads the grid.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            dataConn csql = new dataConn();

            var trdt = string.Empty;

            // The remaining count comes from the parent frame, so this form must be hosted by a
            // frmFrame.
            var leftcnt = Operator.ToSafeInt(((frmFrame)parentForm).get_gr_count());
            // 결제건수가 없으면
            if (leftcnt <= 0)
            {
                MessageBox.Show("잔여 사용 가능 건수가 없습니다. 이용료 결제 후 진행해 주시기 바랍니다.", "확인");
                return;
            }

            if (tbtestresult.Rows.Count == 0)
            {
                MessageBox.Show("데이터가 없습니다.", "확인");
                return;
            }

            if (!(DialogResult.Yes == MessageBox.Show("결과자료를 저장하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                return;

            var sbjson = new StringBuilder();
            var sbjson_t02 = new StringBuilder();

            var ts_idx = cbo_testsheet.SelectedItem;

            // 검차자료 입력
            trdt = string.Empty;
            // One code ties every row and the count record of this save together. It is 10 digits
            // from five 2-digit draws.
            var UID = getRandomString();

            for (var i = 0; i < tbtestresult.Rows.Count; i++)
            {
                var r = tbtestresult.Rows[i];

                // Validation returns on the first bad row before anything is sent, so nothing is
                // saved in part.
                if (Operator.ToSafeString(r["TR_ABC"]) == "")
                {
                    MessageBox.Show("형별이 없는 학생이 있습니다. 수정 후 다시 시도하여 주시기 바랍니다.");
                    return;
                }
                if (Operator.ToSafeString(r["TR_STU_NO"]) == "")
                {
                    MessageBox.Show("수험번호가 없는 학생이 있습니다. 수정 후 다시 시도하여 주시기 바랍니다.");
                    return;
                }

                // Only rows marked "I" get the test date from the form; other rows keep the date
                // they had.
                if (Operator.ToSafeString(r["_status"]) == "I")
                    r["TR_TESTDT"] = txt_TESTDATE.Text;

                var TR_PROBOX = string.Empty;
                var TR_ANSWER = string.Empty;
                var TR_PSCORE = string.Empty;

                var selkwa = Operator.ToSafeString(r["TR_ABC"]);
                var selkwa_rows = tbtestprob.Select("TP_SELKWA = '" + selkwa + "'", "TP_NUMBER2 ASC");
                // A form the test does not have has no key to save the marks against.
                if (selkwa_rows.Length < MUNHANG_CNT)
                {
                    MessageBox.Show("형별이 없는 학생이 있습니다. 수정 후 다시 시도하여 주시기 바랍니다.");
                    return;
                }

                // Builds three per-item strings. With TR_ANS1="1" matching a 2-point key,
                // TR_ANS2="2,4" wrong and item 3 unkeyed with TR_ANS3="" and TR_PSC3="7", you get
                // TR_ANSWER "1,2^4,,", TR_PROBOX "OX " and TR_PSCORE "2,0,7,". Commas inside a
                // mark become '^' so ',' can separate items.
                for (var m = 1; m <= MUNHANG_CNT; m++)
                {
                    TR_ANSWER += r["TR_ANS" + m.ToString()].ToString().Replace(",", "^") + ",";
                    if (Compared(selkwa_rows[m - 1]))
                    {
                        // Same test as OneRowCheJum, so TR_PROBOX agrees with the grid colours.
                        // TR_TSCORE itself is sent as stored, not recomputed here.
                        if (r["TR_ANS" + m.ToString()].ToString().Replace("^", ",") != Key(selkwa_rows[m - 1]))
                        {
                            TR_PROBOX += "X";
                            TR_PSCORE += "0,";
                        }
                        else
                        {
                            TR_PROBOX += "O";
                            TR_PSCORE += Operator.ToSafeString(selkwa_rows[m - 1]["TP_BAEJUM"]) + ",";
                        }
                    }
                    else
                    {
                        TR_PROBOX += " ";
                        TR_PSCORE += r["TR_PSC" + m.ToString()].ToString() + ",";
                    }
                }

                // JSON is built by string concatenation. Student number, class name and image name
                // pass through Uri.EscapeUriString, TR_M_NAME is always sent empty, and a comma
                // follows every record but the last.
                sbjson.Append("\r\n{\"1\":[{\r\n    \"TR_IDX\":\"" + Operator.ToSafeString(r["TR_IDX"]).Trim() + "\",\r\n    \"TR_TS_IDX\":\"" + ts_idx + "\",\r\n    \"TR_BRANCH\":\"" + Operator.ToSafeString(r["TR_BRANCH"]).Trim() + "\",\r\n    \"TR_STU_NO\":\"" + Uri.EscapeUriString(Operator.ToSafeString(r["TR_STU_NO"]).Trim()) + "\",\r\n    \"TR_M_NAME\":\"\",\r\n    \"TR_CLASS_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(r["TR_CLASS_NAME"]).Trim()) + "\",\r\n    \"TR_PROBOX\":\"" + TR_PROBOX + "\",\r\n    \"TR_ANSWER\":\"" + TR_ANSWER + "\",\r\n    \"TR_PSCORE\":\"" + TR_PSCORE + "\",\r\n    \"TR_TSCORE\":\"" + Operator.ToSafeString(r["TR_TSCORE"]).Trim() + "\",\r\n    \"TR_TESTDT\":\"" + Operator.ToSafeString(r["TR_TESTDT"]).Trim() + "\",\r\n    \"TR_TIME_STAMP\":\"" + Operator.ToSafeString(r["TR_TIME_STAMP"]).Trim() + "\",\r\n    \"TR_OMR_IMAGE\":\"" + Uri.EscapeUriString(Operator.ToSafeString(r["TR_OMR_IMAGE"]).Trim()) + "\",\r\n    \"TR_UID\":\"" + UID + "\",\r\n    \"TR_O_IDX\":\"" + Operator.ToSafeString(r["TR_O_IDX"]) + "\",\r\n    \"TR_GYOSI\":\"" + Operator.ToSafeString(r["TR_GYOSI"]) + "\",\r\n    \"TR_ABC\":\"" + Operator.ToSafeString(r["TR_ABC"]) + "\"\r\n}]}\r\n" + (i < tbtestresult.Rows.Count - 1 ? "," : ""));
            }

            // 검사지 검차 후 건수 차감
            sbjson_t02.Append("\r\n{\"1\":[{\r\n    \"TR_TS_IDX\":\"" + ts_idx + "\",\r\n    \"TR_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n    \"GR_COUNT\":\"0\",\r\n    \"TR_UID\":\"" + UID + "\"\r\n}]}\r\n");

            // Wraps the row records and the single count record (test sheet, branch, GR_COUNT "0",
            // shared UID) into one body for the T01 endpoint.
            var jsonData = "{\"test_result_qex_T01\":[" + sbjson.ToString() + "],\"test_result_qex_T02\":[" + sbjson_t02.ToString() + "]}";

            // The reply is read as a table whose first row carries RESULT and, on failure,
            // DESCRIPTION.
            var rs = csql.requestData("/job_app/galteno/test_result_qex_T01.aspx", jsonData);
            if (Operator.ToSafeString(rs.Rows[0]["RESULT"]) == "OK")
            {
                // Images are uploaded only when BRANCHPAYCNT is zero. The results are saved by
                // then, so a failed upload is told and the save still completes.
                try { if (BRANCHPAYCNT == 0) OmrImageFile_Upload(); }
                catch (System.Net.WebException ex) { MessageBox.Show("이미지 업로드에 실패하였습니다. [" + ex.Message + "]"); }

                // Shown after the upload step whether or not it failed.
                MessageBox.Show("결과자료 저장이 완료되었습니다.", "확인");
                dataConn.AddLog(LOG_GUBUN + this.Text + ":결과자료저장", "TS_NAME=" + cbo_testsheet.SelectedText + ",건수=" + tbtestresult.Rows.Count.ToString());

                ((frmFrame)parentForm).get_gr_count();

                // Reloading replaces the grid with server data and clears every row's _status,
                // which btn_excel_Click requires.
                btn_search_Click(null, null);
            }
            else
                MessageBox.Show("결과자료 저장에 실패하였습니다. [" + Operator.ToSafeString(rs.Rows[0]["DESCRIPTION"]) + "]");
        }

        // 이미지 파일 업로드
        void OmrImageFile_Upload()
        {
            // Uploads each row's image found under the image folder; rows without a local file are
            // skipped. UploadFile runs synchronously per file, and a WebException reaches
            // btn_save_Click, stopping the remaining uploads.
            for (var i = 0; i < tbtestresult.Rows.Count; i++)
            {
                var dir_path = txt_imgpath.Text;
                var file_path = Operator.ToSafeString(tbtestresult.Rows[i]["TR_OMR_IMAGE"]).Trim();
                {
                    if (System.IO.File.Exists(dir_path + "\\" + file_path))
                    {
                        System.Net.WebClient wc = new System.Net.WebClient();
                        // The upload carries the current Windows user's default credentials, and
                        // request text is encoded as UTF-8.
                        wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
                        wc.Encoding = System.Text.Encoding.UTF8;

                        wc.UploadProgressChanged += new System.Net.UploadProgressChangedEventHandler(UploadProgressCallback);
                        wc.UploadFileCompleted += new System.Net.UploadFileCompletedEventHandler(UploadFileCompleted);

                        byte[] bReturn = System.IO.File.ReadAllBytes(dir_path + "\\" + file_path);

                        // The server folder is built from the row's branch and the selected test
                        // sheet, passed as the file_path query value.
                        var dir3 = "/upload/omrm7image/" + Operator.ToSafeString(tbtestresult.Rows[i]["TR_BRANCH"]).Trim() + "/" + cbo_testsheet.SelectedItem + "/";
                        var address = new Uri(dataConn.Domain + "/job_app/galteno/omr_imagefile_upload.aspx?file_path=" + dir3);
                        try { wc.UploadFile(address, "POST", dir_path + "\\" + file_path); }
                        finally { wc.Dispose(); }
                    }
                }
            }
        }

        /// <summary>
        /// 업로드 퍼센트 체크용.
        /// </summary>
        void UploadProgressCallback(object sender, System.Net.UploadProgressChangedEventArgs e)
        {
            // Percent of bytes sent, truncated: 30,000 of 120,000 gives 25.
            progressBar1.Value = int.Parse(Math.Truncate((double)e.BytesSent / (double)e.TotalBytesToSend * 100).ToString());
        }

        /// <summary>
        /// 업로드 완료 후.
        /// </summary>
        void UploadFileCompleted(object sender, System.Net.UploadFileCompletedEventArgs e)
        {
            try
            {
                // Counts finished uploads and hides the progress panel once the count equals the
                // number of grid rows; errors here only go to the console.
                uploadfilecnt++;
                lbl_imagefileupload_complete.Text = uploadfilecnt.ToString();
                if (uploadfilecnt == tbtestresult.Rows.Count)
                {
                    pnl_imagefileupload.Visible = false;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Return Execption : " + ex);
            }
        }


        // 난수생성함수
        private string getRandomString()
        {
            // Five draws from Next(1, 99) give 1 to 98, each padded to two digits, e.g. 7, 45, 12,
            // 98, 3 gives "0745129803". A new Random per call is seeded from the clock.
            string generatedString = "";

            Random rndm = new Random();
            for (var i = 0; i < 5; i++)
                generatedString += rndm.Next(1, 99).ToString().PadLeft(2, '0');

            return generatedString;
        }

        // 검색
        private void btn_search_Click(object sender, EventArgs e)
        {
            // Without a selected test sheet there is nothing to query.
            if (cbo_testsheet.SelectedItem == "")
            {
                MessageBox.Show("시험지를 선택하여 주시기 바랍니다.", "확인");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Cleared before the request, so an empty reply leaves an empty grid.
            tbtestresult.ClearData();

            classsDataTable.clsDataTable rstb = new classsDataTable.clsDataTable();
            dataConn csql = new dataConn();

            // Arguments go as comma-separated NAME=value pairs: branch, test sheet, month and time
            // stamp.
            var argument = "IN_TR_BRANCH=" + dataConn.M_BRANCH +
                ",IN_TR_TS_IDX=" + cbo_testsheet.SelectedItem +
                ",IN_YYYYMM=" + cbo_yyyymm.SelectedItem +
                ",IN_TIME_STAMP=" + cbo_timestamp.SelectedItem;

            csql.requestSData("/job_app/galteno/test_result_S01.aspx", argument, ref rstb);

            if (rstb.Rows.Count > 0)
            {
                // The grid's columns are rebuilt only when rows came back and the selected layout
                // differs from LAST_O_IDX.
                if (LAST_O_IDX != cbo_O_NAME.SelectedItem) initGrid(GA_MUNHANG_CNT, JU_MUNHANG_CNT);
            }

            // The grid is detached while rows are added and reattached after the loop.
            grd_testresult.DataSource = null;

            for (var i = 0; i < rstb.Rows.Count; i++)
            {
                // AddRow moves RowPosition to the new row, which gives its index.
                tbtestresult.AddRow(); var row = tbtestresult.RowPosition;

                tbtestresult.Rows[row]["ROWNO"] = (i + 1).ToString();
                tbtestresult.Rows[row]["TR_M_NAME"] = rstb.Rows[i]["TR_M_NAME"];
                tbtestresult.Rows[row]["TR_STU_NO"] = rstb.Rows[i]["TR_STU_NO"];
                tbtestresult.Rows[row]["TR_CLASS_NAME"] = rstb.Rows[i]["TR_CLASS_NAME"];
                tbtestresult.Rows[row]["TR_TSCORE"] = rstb.Rows[i]["TR_TSCORE"];
                tbtestresult.Rows[row]["IMGVIEW"] = "보기";
                tbtestresult.Rows[row]["TR_IDX"] = rstb.Rows[i]["TR_IDX"];
                tbtestresult.Rows[row]["TR_TS_IDX"] = rstb.Rows[i]["TR_TS_IDX"];
                tbtestresult.Rows[row]["TR_BRANCH"] = rstb.Rows[i]["TR_BRANCH"];
                tbtestresult.Rows[row]["TR_OMR_IMAGE"] = rstb.Rows[i]["TR_OMR_IMAGE"];
                tbtestresult.Rows[row]["TR_TESTDT"] = rstb.Rows[i]["TR_TESTDT"];
                tbtestresult.Rows[row]["TR_TIME_STAMP"] = rstb.Rows[i]["TR_TIME_STAMP"];
                tbtestresult.Rows[row]["TR_O_IDX"] = rstb.Rows[i]["TR_O_IDX"];
                tbtestresult.Rows[row]["TR_UID"] = rstb.Rows[i]["TR_UID"];
                tbtestresult.Rows[row]["TR_GYOSI"] = rstb.Rows[i]["TR_GYOSI"];
                tbtestresult.Rows[row]["TR_ABC"] = rstb.Rows[i]["TR_ABC"];
                
                // Splits the strings written by btn_save_Click: "1,2^4,," gives "1", "2^4", "",
                // "", with an extra empty part from the trailing comma. '^' turns back into ','.
                // tp_ans is indexed like ts_ans, so both must have the same number of parts.
                string[] ts_ans = rstb.Rows[i]["TR_ANSWER"].ToString().Split(',');
                string[] tp_ans = rstb.Rows[i]["TR_PSCORE"].ToString().Split(',');
                for (var j = 1; j <= MUNHANG_CNT; j++)
                {
                    if (j <= ts_ans.Length)
                    {
                        if (tbtestresult.Columns.IndexOf("TR_ANS" + j.ToString()) < 0) continue; // 이미지처리로 만들어진 문제유형표가 아니면 건너 뛰기

                        tbtestresult.Rows[row]["TR_ANS" + j.ToString()] = ts_ans[j - 1].Replace("^", ",");
                        tbtestresult.Rows[row]["TR_PSC" + j.ToString()] = tp_ans[j - 1];
                    }
                }

                // An empty _status marks the row as saved, which the export check relies on.
                tbtestresult.Rows[row]["_status"] = "";
            }

            // No current row after loading, so nothing is selected until the user clicks.
            tbtestresult.RowPosition = -1;
            grd_testresult.DataSource = tbtestresult;

            // 업데이터 된 정보 보여주기
            for (var row = 0; row < tbtestresult.Rows.Count; row++)
            {
                for (var i = 1; i <= MUNHANG_CNT; i++)
                {
                    if (tbtestresult.Columns.IndexOf("TR_ANS" + i.ToString()) < 0) continue; // 이미지처리로 만들어진 문제유형표가 아니면 건너 뛰기

                    // Colours come from the stored TR_PROBOX, not a rescore, and only for items of
                    // type "1" or "3". rstb row n is read for grid row n because rows were added
                    // one per result in order.
                    if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1" || Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "3")
                    {
                        var mark_munhang = tbtestresult.Rows[row]["TR_ANS"+i.ToString()].ToString();
                        var mark_munhang_ox = Operator.SafeSubString(rstb.Rows[row]["TR_PROBOX"].ToString(), i - 1, 1);

                        if (mark_munhang_ox == "X")
                        {
                            grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.ForeColor = Color.Red;

                            if (mark_munhang.Trim() == "") // 빠짐 발생시
                                grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.BackColor = Color.Orange;
                            else if (mark_munhang.IndexOf(",") >= 0) // 중복 오류
                                grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.BackColor = Color.LightSalmon;
                            else // 오답
                                grd_testresult.Rows[row].Cells["TR_ANS"+i.ToString()].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }

            Cursor.Current = Cursors.Default;

            // Resetting the last cell makes the next selection load its image even if it has the
            // same index as before.
            BEF_ROW = -1;
            BEF_COLUMN_NAME = "";

            dataConn.AddLog(LOG_GUBUN + this.Text + ":검색", argument);
        }

        private void grd_testresult_CellEndEdit(int row, int col, string col_id)
        {
            // After an edit the row is rescored at once, so TR_TSCORE and colours follow the new
            // value.
            var mm = new string[MUNHANG_CNT];
            var mx = new string[MUNHANG_CNT];

            OneRowCheJum(row, ref mm, ref mx);
        }

        // 삭제
        private void btn_delete_Click(object sender, EventArgs e)
        {
            // Acts on the table's current row. A row with a TR_IDX is deleted on the server first,
            // and a failure there keeps the local row.
            var row = tbtestresult.RowPosition;
            if (row < 0)
            {
                MessageBox.Show("선택된 데이터가 없습니다. 마우스로 삭제할 결과 데이터를 클릭하신 다음 삭제 버튼을 눌러주시기 바랍니다.");
                return;
            }

            if (!(DialogResult.Yes == MessageBox.Show("선택된 결과 데이터를 정말 삭제 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                return;

            var sbjson = new StringBuilder();

            var r = tbtestresult.Rows[row];

            // 저장된 데이터면 DB에서도 삭제
            if (Operator.ToSafeString(r["TR_IDX"]).Trim() != "")
            {
                // The server record is identified by TR_IDX plus the selected test sheet.
                sbjson.Append("{\"4\":[{\r\n\"TR_IDX\":\"" + Operator.ToSafeString(r["TR_IDX"]).Trim() + "\",\r\n\"TR_TS_IDX\":\"" + cbo_testsheet.SelectedItem + "\"\r\n}]}");

                var jsonData = "{\"test_result_delete_T01\":[" + sbjson.ToString() + "]}";

                dataConn csql = new dataConn();
                var rs = csql.requestData("/job_app/galteno/test_result_T01.aspx", jsonData);
                if (Operator.ToSafeString(rs.Rows[0]["RESULT"]) != "OK")
                {
                    MessageBox.Show("자료 삭제에 실패하였습니다. [" + Operator.ToSafeString(rs.Rows[0]["DESCRIPTION"]) + "]");
                    return;
                }
            }

            // Removal from the local table happens only after the server delete succeeds or when
            // the row was never saved.
            tbtestresult.Rows.RemoveAt(row);

            BEF_ROW = -1;
            BEF_COLUMN_NAME = "";

            dataConn.AddLog(LOG_GUBUN + this.Text + ":현재행삭제", "TS_NAME=" + cbo_testsheet.SelectedText + ",TR_IDX=" + Operator.ToSafeString(r["TR_IDX"]));
        }

        private void btn_scanner_select_Click(object sender, EventArgs e)
        {
            // Any exception from this call is ignored, so the button silently does nothing on
            // failure.
            try
            {
                if (tw != null) tw.Select();
            }
            catch (Exception)
            {

            }
        }

        // 엑셀 저장
        private void btn_excel_Click(object sender, EventArgs e)
        {
            // 저장되지 않은 데이터가 있으면
            for (var i = 0; i < tbtestresult.Rows.Count; i++)
            {
                // Export is refused while any row has a non-empty _status, i.e. unsaved edits or
                // new rows.
                if (Operator.ToSafeString(tbtestresult.Rows[i]["_status"]) != "")
                {
                    MessageBox.Show("저장되어 있지 않은 데이터가 있습니다. 저장 후 다시 시도하여 주시기 바랍니다.", "확인");
                    return;
                }
            }
            
            // Centres the export option panel on the form before showing it.
            pnl_excel_option.Top = this.Height/2 - pnl_excel_option.Height/2;
            pnl_excel_option.Left = this.Width/2 - pnl_excel_option.Width/2;
            pnl_excel_option.Visible = true;
            pnl_excel_option.Refresh();
        }

        private void btn_excel_cancel_Click(object sender, EventArgs e)
        {
            pnl_excel_option.Visible = false;
        }

        /// <summary>
        /// Hides the option panel, asks for a target file and writes it; cancelling the dialog
        /// leaves FileName empty and returns.
        /// </summary>
        private void btn_excel_save_Click(object sender, EventArgs e)
        {
            pnl_excel_option.Visible = false;

            System.Windows.Forms.SaveFileDialog saveFileDialog;
            saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "엑셀파일|*.xlsx";
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog.ShowDialog();
            if (saveFileDialog.FileName == "") return;
            
            // Text after the last dot picks the writer: "xlsx" in any case gives Excel, anything
            // else CSV.
            string ext = saveFileDialog.FileName.Substring(saveFileDialog.FileName.LastIndexOf('.')).Replace(".", "");
            if (ext.ToLower() == "xlsx")
                make_excel_file(saveFileDialog.FileName);
            else
                make_csv_file(saveFileDialog.FileName);

            // Logged after the file is written, with no extra details.
            dataConn.AddLog(LOG_GUBUN + this.Text + ":엑셀", "");
        }
    }
}
