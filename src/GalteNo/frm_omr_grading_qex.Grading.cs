/*
 * Grades one scanned OMR sheet into a new row of the result grid, and handles the image-path
 * panel, clearing the list and stopping the scanner. GradingProcess builds a reader from the
 * screen's current settings, lets it read the bitmap, copies the layout it matched back into the
 * form, then passes the reader's mark arrays to AddGridResult. AddGridResult fills the row in
 * order: info items first, then 주관식 digit columns folded into the answers, then scoring against
 * the questions of the subject read into TR_ABC, then cell colours. The subject must be written
 * before scoring, since it selects the key rows.
 */
using controllib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using classsDataTable;

namespace GalteNo
{
    public partial class frm_omr_grading_qex : Form
    {
        private void GradingProcess(ref Bitmap hbitmap)
        {
            OmrReader reader = Reader();
            reader.Read(hbitmap);
            // Read runs after each sheet, so the next call to Reader starts from the PICNUM and
            // sk_x this sheet left behind.
            Read(reader);
            AddGridResult(reader.markingInfo, reader.markingMunhang2, reader.markingMunhang, reader.markingMunhangOx, reader.markingPointCount, reader.ImageTag);
        }

        /// <summary>
        /// The reader of a sheet, with this screen's layout, choices and counts.
        /// </summary>
        private OmrReader Reader()
        {
            // The reader is built fresh for each sheet, so a change of sheet, scoring form or
            // colour option on screen applies to the next sheet read.
            return new OmrReader
            {
                tbomrsheet = tbomrsheet, tbomrbogi = tbomrbogi, omrIdx = cbo_O_NAME.SelectedItem, chejum = cbo_CHEJUM.SelectedItem,
                sheetTitle = cbo_testsheet.SelectedText, SAVE_OMR_PATH = SAVE_OMR_PATH, STARTTIME = STARTTIME, PICNUM = PICNUM,
                color = rdo_color.Checked, blackcolor = rdo_blackcolor.Checked, black = rdo_black.Checked,
                MUNHANG_CNT = MUNHANG_CNT, GA_MUNHANG_CNT = GA_MUNHANG_CNT, sk_x = sk_x, sk_y = sk_y,
                addsk_x = addsk_x, addsk_y1 = addsk_y1, addsk_y2 = addsk_y2
            };
        }

        /// <summary>
        /// Takes the layout the sheet matched back from the reader.
        /// </summary>
        private void Read(OmrReader reader)
        {
            PICNUM = reader.PICNUM;
            sk_x = reader.sk_x;
            O_TYPE = reader.O_TYPE;
            O_PAPERSIZE = reader.O_PAPERSIZE;
            O_IDX = reader.O_IDX;
            O_GYOSI = reader.O_GYOSI;
            O_BOX_X1 = reader.O_BOX_X1;
            O_BOX_X2 = reader.O_BOX_X2;
            O_BOX_Y1 = reader.O_BOX_Y1;
            O_BOX_Y2 = reader.O_BOX_Y2;
            INFO_CNT = reader.INFO_CNT;
            MUNHANG2_CNT = reader.MUNHANG2_CNT;
            O_TMCNT = reader.O_TMCNT;
            O_SKCNT = reader.O_SKCNT;
            O_ADDSKCNT = reader.O_ADDSKCNT;
        }

        /// <summary>
        /// Whether a question is scored by comparing its marks with its key: 객관식, and on the
        /// mock exam every question, as AddGridResult_10000 of OMR 채점 scores them.
        /// </summary>
        private bool Compared(DataRow prob)
        {
            return Operator.ToSafeString(prob["TP_MH_GUBUN"]) == "1" || TS_TESTTYPE == "msu";
        }

        /// <summary>
        /// The key a question's marks are compared with: a 주관식 key left-padded to three places,
        /// as its three digit columns are read.
        /// </summary>
        private string Key(DataRow prob)
        {
            string key = prob["TP_ANSWER"].ToString();
            // For example, a key of "12" becomes " 12", which equals the digits of a blank first
            // column followed by marks 1 and 2.
            return Operator.ToSafeString(prob["TP_MH_GUBUN"]) == "1" ? key : key.PadLeft(3, ' ');
        }

        /// <summary>
        /// marking_info and marking_munhang2 are indexed by 1-based column numbers, and
        /// marking_munhang and marking_munhang_ox by question number minus one; marking_munhang is
        /// overwritten in place by the digit answers, and marking_munhang_ox gets a value for each
        /// question.
        /// </summary>
        private void AddGridResult(string[] marking_info, string[] marking_munhang2, string[] marking_munhang, string[] marking_munhang_ox, int[] marking_mhpcnt, string filename)
        {
            tbtestresult.AddRow();
            int rowPosition = tbtestresult.RowPosition;
            // Right after AddRow the count is the new row's 1-based number.
            tbtestresult.Rows[rowPosition]["ROWNO"] = tbtestresult.Rows.Count;
            for (int i = 0; i < tbomrinfoitem.Rows.Count; i++)
            {
                // Only the first six info items are read, and only the first three are written to
                // the row. "munhang2" items are answers, read below.
                if (i > 5 || Operator.ToSafeString(tbomrinfoitem.Rows[i]["O_ITEM_GUBUN"]) == "munhang2")
                {
                    continue;
                }

                int startIndex = Convert.ToInt32(tbomrinfoitem.Rows[i]["O_ST_IDX"]);
                int endIndex = Convert.ToInt32(tbomrinfoitem.Rows[i]["O_EN_IDX"]);
                string value = "";
                // For O_ST_IDX 3 and O_EN_IDX 5, marks "A", null, "B" give "A B": a blank column
                // keeps its place, so Trim only strips blanks at the ends.
                for (int j = startIndex; j <= endIndex; j++)
                {
                    if (marking_info[j - 1] != null)
                    {
                        value += marking_info[j - 1];
                    }
                    else
                    {
                        value += " ";
                    }
                }

                // Jamo marks are joined into letters, three marks a letter.
                value = ClsUtil.MergeJasoText(value);

                if (i == 0)
                {
                    tbtestresult.Rows[rowPosition]["TR_GYOSI"] = value.Trim();
                }

                if (i == 1)
                {
                    tbtestresult.Rows[rowPosition]["TR_ABC"] = value.Trim();
                }

                if (i == 2)
                {
                    tbtestresult.Rows[rowPosition]["TR_STU_NO"] = value.Trim();
                }
            }

            // 주관식(숫자답안): the digits marked in a "munhang2" item's columns make the answer of
            // question O_ITEM, a blank column a space.
            foreach (DataRow item in tbomrinfoitem.Select("O_ITEM_GUBUN = 'munhang2'"))
            {
                string digits = "";
                // For columns 10 to 12 marked "1", blank, "5", the answer is "1 5".
                for (int j = Convert.ToInt32(item["O_ST_IDX"]); j <= Convert.ToInt32(item["O_EN_IDX"]); j++)
                    digits += marking_munhang2[j - 1] ?? " ";
                int question = Operator.ToSafeInt(item["O_ITEM"]);
                // This replaces whatever the reader left for that question.
                if (question <= MUNHANG_CNT) marking_munhang[question - 1] = digits;
            }

            double totalScore = 0.0;
            string selkwa = Operator.ToSafeString(tbtestresult.Rows[rowPosition]["TR_ABC"]).Trim();
            // Doubling single quotes keeps a quote in the subject text from ending the filter
            // literal. Sorting by TP_NUMBER2 makes the k-th row the key of question k, so the
            // subject needs a row for each question up to MUNHANG_CNT.
            DataRow[] probRows = tbtestprob.Select("TP_SELKWA = '" + selkwa.Replace("'", "''") + "'", "TP_NUMBER2 ASC");
            for (int k = 1; k <= MUNHANG_CNT; k++)
            {
                string answer = ((marking_munhang[k - 1] == null) ? "" : marking_munhang[k - 1]);
                // When no subject rows match, every question is marked X and adds nothing to the
                // total; the mark is kept in both its columns, so setting the form rescores it.
                if (probRows.Length == 0)
                {
                    marking_munhang_ox[k - 1] = "X";
                    tbtestresult.Rows[rowPosition]["TR_PSC" + k] = answer;
                    tbtestresult.Rows[rowPosition]["TR_ANS" + k] = answer.Replace("^", ",");
                    continue;
                }

                // A "^" in the marks is compared as ","; marks "2^4" match a key of "2,4".
                if (Compared(probRows[k - 1]))
                {
                    if (answer.Replace("^", ",") != Key(probRows[k - 1]))
                    {
                        marking_munhang_ox[k - 1] = "X";
                        tbtestresult.Rows[rowPosition]["TR_PSC" + k] = "0";
                    }
                    else
                    {
                        marking_munhang_ox[k - 1] = "O";
                        tbtestresult.Rows[rowPosition]["TR_PSC" + k] = probRows[k - 1]["TP_BAEJUM"];
                        // An empty TP_BAEJUM is still written to TR_PSC, but adds nothing to the
                        // total.
                        if (Operator.ToSafeString(probRows[k - 1]["TP_BAEJUM"]) != "")
                        {
                            totalScore += Convert.ToDouble(probRows[k - 1]["TP_BAEJUM"]);
                        }
                    }

                    tbtestresult.Rows[rowPosition]["TR_ANS" + k] = answer.Replace("^", ",");
                    continue;
                }

                // Otherwise the mark is itself the score: a mark of "4" adds 4 to the total and is
                // shown in TR_PSC, with TR_ANS left empty and no O or X, so the cell is never
                // coloured below.
                marking_munhang_ox[k - 1] = "";
                totalScore += Operator.ToSafeDouble(answer);
                tbtestresult.Rows[rowPosition]["TR_PSC" + k] = answer;
                tbtestresult.Rows[rowPosition]["TR_ANS" + k] = "";
            }

            // Rounding to five places drops binary fractions left by summing, so 0.1 + 0.2 shows
            // as 0.3.
            totalScore = Math.Round(totalScore, 5);
            tbtestresult.Rows[rowPosition]["TR_TSCORE"] = totalScore;
            tbtestresult.Rows[rowPosition]["IMGVIEW"] = "보기";
            tbtestresult.Rows[rowPosition]["TR_OMR_IMAGE"] = filename;
            tbtestresult.Rows[rowPosition]["TR_CLASS_NAME"] = txt_CLASS_NAME.Text;
            tbtestresult.Rows[rowPosition]["TR_TESTDT"] = txt_TESTDATE.Text;
            tbtestresult.Rows[rowPosition]["TR_TS_IDX"] = cbo_testsheet.SelectedItem;
            tbtestresult.Rows[rowPosition]["TR_BRANCH"] = dataConn.M_BRANCH;
            tbtestresult.Rows[rowPosition]["TR_TIME_STAMP"] = txt_TIMESTAMP.Text;
            tbtestresult.Rows[rowPosition]["TR_O_IDX"] = cbo_O_NAME.SelectedItem;
            // A blank period, subject or student number is shown in orange.
            if (Operator.ToSafeString(tbtestresult.Rows[rowPosition]["TR_GYOSI"]).Trim() == "")
            {
                grd_testresult.Rows[rowPosition].Cells["TR_GYOSI"].Style.BackColor = Color.Orange;
            }

            if (Operator.ToSafeString(tbtestresult.Rows[rowPosition]["TR_ABC"]).Trim() == "")
            {
                grd_testresult.Rows[rowPosition].Cells["TR_ABC"].Style.BackColor = Color.Orange;
            }

            if (Operator.ToSafeString(tbtestresult.Rows[rowPosition]["TR_STU_NO"]).Trim() == "")
            {
                grd_testresult.Rows[rowPosition].Cells["TR_STU_NO"].Style.BackColor = Color.Orange;
            }

            for (int m = 1; m <= MUNHANG_CNT; m++)
            {
                // Only X questions are coloured: orange when nothing was marked, light salmon when
                // the mark contains "^", and red text for a single wrong mark. When no subject
                // rows matched, every question is X, so each is coloured this way.
                if (marking_munhang_ox[m - 1] == "X")
                {
                    if (marking_munhang[m - 1] == null || marking_munhang[m - 1].Trim() == "")
                    {
                        grd_testresult.Rows[rowPosition].Cells["TR_ANS" + m].Style.BackColor = Color.Orange;
                    }
                    else if (marking_munhang[m - 1].IndexOf("^") >= 0)
                    {
                        grd_testresult.Rows[rowPosition].Cells["TR_ANS" + m].Style.BackColor = Color.LightSalmon;
                    }
                    else
                    {
                        grd_testresult.Rows[rowPosition].Cells["TR_ANS" + m].Style.ForeColor = Color.Red;
                    }
                }
            }

            grd_testresult.Refresh();
            // Lets the grid repaint between sheets while a batch is being graded.
            Application.DoEvents();
        }

        private void btn_imgpath_set_Click(object sender, EventArgs e)
        {
            // Places the panel just above the button, 3 pixels clear, with its right edge aligned
            // to the button's right edge; the button's position is taken relative to pnl_start,
            // hence the offsets are added.
            pnl_imgpath_set.Top = pnl_start.Top + btn_imgpath_set.Top - pnl_imgpath_set.Height - 3;
            pnl_imgpath_set.Left = pnl_start.Left + btn_imgpath_set.Left + btn_imgpath_set.Width - pnl_imgpath_set.Width;
            pnl_imgpath_set.Visible = true;
        }

        private void btn_imgpath_close_Click(object sender, EventArgs e)
        {
            pnl_imgpath_set.Visible = false;
            dataConn conn = new dataConn();
            // The path typed into the panel is stored under "IMAGE_PATH" each time the panel is
            // closed.
            bool saved = conn.SetCookie(dataConn.Domain, "IMAGE_PATH", txt_imgpath.Text);
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            tbtestresult.ClearData();
            // The remembered previous row and column are reset, since the rows they pointed to are
            // gone.
            BEF_ROW = -1;
            BEF_COLUMN_NAME = "";
            dataConn.AddLog(LOG_GUBUN + Text + ":목록비우기", "");
        }

        private void btn_dev_stop_Click(object sender, EventArgs e)
        {
            string command = "DEVSTOP";
            IntPtr scannerWindow = FindWindow(null, "scnTW");
            // The bytes only size cbData; the string itself is passed in lpData.
            byte[] bytes = Encoding.Default.GetBytes(command);
            COPYDATASTRUCT lParam = default(COPYDATASTRUCT);
            lParam.dwData = new IntPtr(1001);
            // One byte is added to the length for the terminating null. It is sent to the window
            // titled "scnTW".
            lParam.cbData = bytes.Length + 1;
            lParam.lpData = command;
            SendMessage(scannerWindow, WM_COPYDATA, IntPtr.Zero, ref lParam);
        }

        private void btn_imgpath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowDialog();
            // A new dialog starts with an empty SelectedPath, so cancelling leaves the text box as
            // it was.
            if (folderBrowserDialog.SelectedPath != "")
            {
                txt_imgpath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void grd_testresult_CellMouseClick(int row, int col, string col_id)
        {
        }
    }
}
