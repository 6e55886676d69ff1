using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using classsDataTable;
using controllib;

namespace GalteNo
{
    /// <summary>
    /// 채점 화면 공통: what OMR 채점 and 자격시험 OMR 채점 do alike with their result lists.
    /// </summary>
    public static class OmrGrading
    {
        /// <summary>
        /// Highlights the new current row in LightSkyBlue and resets the previous one to white. The
        /// status cell is coloured by _status, and errors there are ignored.
        /// </summary>
        public static void RowPosChanged(ctlGrid grd_testresult, int row, int befrow)
        {
            if (befrow >= 0 && befrow < grd_testresult.Rows.Count)
            {
                try
                {
                    if (grd_testresult.Rows[befrow].Cells["_status"].Value == "I")
                        grd_testresult.Rows[befrow].Cells["$status"].Style.BackColor = Color.LightBlue;
                    else
                        grd_testresult.Rows[befrow].Cells["$status"].Style.BackColor = Color.LightGray;
                }
                catch
                {
                }
                grd_testresult.Rows[befrow].DefaultCellStyle.BackColor = Color.White;
            }

            if (row < 0 || row >= grd_testresult.Rows.Count) return;
            try
            {
                if (grd_testresult.Rows[row].Cells["_status"].Value == "I")
                    grd_testresult.Rows[row].Cells["$status"].Style.BackColor = Color.LightBlue;
                else
                    grd_testresult.Rows[row].Cells["$status"].Style.BackColor = Color.LightGray;
            }
            catch
            { }
            grd_testresult.Rows[row].DefaultCellStyle.BackColor = Color.LightSkyBlue;
        }

        private static bool delete(string json)
        {
            DataTable tr = new dataConn().requestData("/job_app/galteno/test_result_T01.aspx", "{\"test_result_delete_T01\":[" + json + "]}");
            if (Operator.ToSafeString(tr.Rows[0]["RESULT"]) == "OK") return true;
            MessageBox.Show("자료 삭제에 실패하였습니다. [" + Operator.ToSafeString(tr.Rows[0]["DESCRIPTION"]) + "]");
            return false;
        }

        private static string deleteEntry(DataRow dr, string ts_idx)
        {
            return "\r\n{\"4\":[{\r\n\"TR_IDX\":\"" + Operator.ToSafeString(dr["TR_IDX"]).Trim() + "\",\r\n\"TR_TS_IDX\":\"" + ts_idx + "\"\r\n}]}\r\n";
        }

        /// <summary>
        /// 삭제: the current row, on the server first when it was saved. True when it was removed.
        /// </summary>
        public static bool DeleteRow(clsDataTable tbtestresult, string ts_idx)
        {
            int row = tbtestresult.RowPosition;
            if (row < 0)
            {
                MessageBox.Show("선택된 데이터가 없습니다. 마우스로 삭제할 결과 데이터를 클릭하신 다음 삭제 버튼을 눌러주시기 바랍니다.");
                return false;
            }
            if (DialogResult.Yes != MessageBox.Show("선택된 결과 데이터를 정말 삭제 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return false;

            DataRow dr = tbtestresult.Rows[row];
            if (Operator.ToSafeString(dr["TR_IDX"]).Trim() != "" && !delete(deleteEntry(dr, ts_idx)))
                return false;
            tbtestresult.Rows.RemoveAt(row);
            return true;
        }

        /// <summary>
        /// 전체삭제: every saved row of the list on the server, then the list.
        /// </summary>
        public static void DeleteAll(clsDataTable tbtestresult, string ts_idx)
        {
            if (tbtestresult.Rows.Count == 0)
            {
                MessageBox.Show("삭제할 데이터가 없습니다.");
                return;
            }
            if (DialogResult.Yes != MessageBox.Show("결과 데이터를 정말 삭제 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            List<string> entries = new List<string>();
            foreach (DataRow dr in tbtestresult.Rows)
            {
                if (Operator.ToSafeString(dr["TR_IDX"]).Trim() != "") entries.Add(deleteEntry(dr, ts_idx));
            }
            if (!delete(string.Join(",", entries))) return;
            tbtestresult.Rows.Clear();
        }

        /// <summary>
        /// 엑셀: asks for the export option once every row is saved.
        /// </summary>
        public static void ShowExcelOption(Form form, clsDataTable tbtestresult, Panel pnl_excel_option)
        {
            for (var i = 0; i < tbtestresult.Rows.Count; i++)
            {
                if (Operator.ToSafeString(tbtestresult.Rows[i]["_status"]) != "")
                {
                    MessageBox.Show("저장되어 있지 않은 데이터가 있습니다. 저장 후 다시 시도하여 주시기 바랍니다.", "확인");
                    return;
                }
            }
            pnl_excel_option.Top = form.Height / 2 - pnl_excel_option.Height / 2;
            pnl_excel_option.Left = form.Width / 2 - pnl_excel_option.Width / 2;
            pnl_excel_option.Visible = true;
            pnl_excel_option.BringToFront();
        }

        /// <summary>
        /// The exported table: name, number, class and score, then one cell per question, either
        /// O/X (ox) or the marked answer. A question that is not multiple choice shows its points.
        /// </summary>
        private static List<string[]> exportRows(DataTable tbtestresult, DataTable tbtestprob, int munhang_cnt, bool ox)
        {
            List<string[]> rows = new List<string[]>();
            List<string> header = new List<string> { "번호", "이름", "학번", "학급명", "점수" };
            for (int i = 1; i <= munhang_cnt; i++) header.Add(i.ToString());
            rows.Add(header.ToArray());
            foreach (DataRow dr in tbtestresult.Rows)
            {
                List<string> cells = new List<string>();
                foreach (string column in new[] { "ROWNO", "TR_M_NAME", "TR_STU_NO", "TR_CLASS_NAME", "TR_TSCORE" })
                    cells.Add(Operator.ToSafeString(dr[column]));
                for (int i = 1; i <= munhang_cnt; i++)
                {
                    string ans = tbtestresult.Columns.Contains("TR_ANS" + i) ? Operator.ToSafeString(dr["TR_ANS" + i]) : "";
                    string psc = tbtestresult.Columns.Contains("TR_PSC" + i) ? Operator.ToSafeString(dr["TR_PSC" + i]) : "";
                    if (i > tbtestprob.Rows.Count || Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) != "1")
                        cells.Add(psc);
                    else
                        cells.Add(ox ? (psc == "" || psc == "0" ? "X" : "O") : ans);
                }
                rows.Add(cells.ToArray());
            }
            return rows;
        }

        /// <summary>
        /// Writes the results to an .xlsx through Excel; a failure says to use CSV.
        /// </summary>
        public static void WriteExcel(string fileName, DataTable tbtestresult, DataTable tbtestprob, int munhang_cnt, bool ox)
        {
            Microsoft.Office.Interop.Excel.Application xlApp = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlApp.Visible = false;
                Microsoft.Office.Interop.Excel._Workbook xlWorkBook = xlApp.Workbooks.Add("");
                Microsoft.Office.Interop.Excel._Worksheet xlWorkSheet = xlWorkBook.ActiveSheet;
                List<string[]> rows = exportRows(tbtestresult, tbtestprob, munhang_cnt, ox);
                for (int r = 0; r < rows.Count; r++)
                {
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        // 학번 keeps its leading zeros as text.
                        if (c == 2) xlWorkSheet.Cells[r + 1, c + 1].NumberFormat = "@";
                        xlWorkSheet.Cells[r + 1, c + 1] = rows[r][c];
                        if (r > 0 && rows[r][c] == "X") xlWorkSheet.Cells[r + 1, c + 1].Interior.Color = ColorTranslator.ToOle(Color.Orange);
                    }
                }
                xlWorkSheet["A1", "BA1"].Font.Bold = true;
                xlWorkSheet["A1", "BA1"].EntireColumn.AutoFit();
                if (File.Exists(fileName)) File.Delete(fileName);
                xlWorkBook.SaveAs(fileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, false, false,
                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                Cursor.Current = Cursors.Default;
                MessageBox.Show("엑셀 파일로 저장되었습니다.", "확인");
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("엑셀 파일을 만들 수 없습니다. csv 파일로 저장하여 주십시오. [" + ex.Message + "]", "확인");
            }
            finally
            {
                ClsUtil.QuitExcel(xlApp);
            }
        }

        /// <summary>
        /// Writes the results as UTF-8 CSV (with a byte-order mark); a value holding a comma or a
        /// double quote is quoted.
        /// </summary>
        public static void WriteCsv(string fileName, DataTable tbtestresult, DataTable tbtestprob, int munhang_cnt, bool ox)
        {
            using (StreamWriter file = new StreamWriter(fileName, false, new UTF8Encoding(true)))
            {
                foreach (string[] row in exportRows(tbtestresult, tbtestprob, munhang_cnt, ox))
                {
                    List<string> cells = new List<string>();
                    foreach (string v in row)
                        cells.Add(v.IndexOf('"') < 0 && v.IndexOf(',') < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\"");
                    file.WriteLine(string.Join(",", cells));
                }
            }
            MessageBox.Show("csv 파일로 저장되었습니다.", "확인");
        }

        /// <summary>
        /// The bar under the list moves with the mouse: the list grows or shrinks by the same
        /// amount (at least 60 px). True when the layout changed.
        /// </summary>
        public static bool MoveSplit(ctlGrid grd_testresult, Label lblTopDown, Panel pnl_start, Panel pnlOMR, Point mousePoint, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) return false;
            int height = Math.Max(60, grd_testresult.Height + e.Y - mousePoint.Y);
            if (height == grd_testresult.Height) return false;
            grd_testresult.Height = height;
            lblTopDown.Top = grd_testresult.Bottom + 7;
            pnl_start.Top = lblTopDown.Bottom + 5;
            pnlOMR.Top = pnl_start.Top;
            return true;
        }

        /// <summary>
        /// A folder run's sheet image, with its full path in Tag so GradingProcess can keep the
        /// original file name; null for a file that does not decode, which the run passes over.
        /// </summary>
        public static Bitmap ReadSheet(string file)
        {
            // The bitmap may read from its stream while it lives, so it is decoded from a copy of
            // the file in memory that is never closed under it.
            MemoryStream ms = new MemoryStream(File.ReadAllBytes(file));
            try
            {
                Bitmap bmp = (Bitmap)Image.FromStream(ms);
                bmp.Tag = file;
                return bmp;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 상하반전: turns the shown sheet image file upside down. True when it was turned.
        /// </summary>
        public static bool Rotate180(object imageFile)
        {
            string file = Operator.ToSafeString(imageFile);
            if (file == "" || !File.Exists(file)) return false;
            Bitmap bmp;
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                bmp = new Bitmap(Image.FromStream(fs));
            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
            bmp.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            bmp.Dispose();
            return true;
        }

        /// <summary>
        /// The preview scale of the size options (0.65 when the third or none is checked).
        /// </summary>
        public static double Zoom(RadioButton big1, RadioButton big2, RadioButton big4)
        {
            return big1.Checked ? 0.45 : big2.Checked ? 0.55 : big4.Checked ? 0.75 : 0.65;
        }

        /// <summary>
        /// 위치이동: the cursor goes to the next row after the current one whose name or number holds
        /// the text, from the top again after the last row.
        /// </summary>
        public static void FindName(clsDataTable tbtestresult, string name)
        {
            name = name.Trim();
            if (name == "") return;
            int count = tbtestresult.Rows.Count;
            for (int k = 1; k <= count; k++)
            {
                int row = (Math.Max(tbtestresult.RowPosition, -1) + k) % count;
                if (Operator.ToSafeString(tbtestresult.Rows[row]["TR_M_NAME"]).Contains(name) || Operator.ToSafeString(tbtestresult.Rows[row]["TR_STU_NO"]).Contains(name))
                {
                    tbtestresult.RowPosition = row;
                    return;
                }
            }
            MessageBox.Show("검색된 학생이 없습니다.", "확인");
        }
    }
}
