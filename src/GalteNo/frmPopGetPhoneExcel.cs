/*
 * Lets the user pick a student list file, reads it into a four-column table, and hands that table
 * to the form that opened this popup. The find button opens a file dialog whose filter order
 * follows the extension saved from the last import. The get button sends .xlsx and .xls files to
 * get_info_from_excel and every other extension to the CSV reader, then saves that extension for
 * next time. get_info_from_rows finds the columns from the header row, copies data rows until it
 * reaches a blank name, passes the table to parentForm and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;
using System.IO;



namespace GalteNo
{
    public partial class frmPopGetPhoneExcel : Form
    {
        /// <summary>
        /// The form that opened this popup; it receives the imported table and gets focus back on
        /// close, so it must be set before either close control is clicked.
        /// </summary>
        public Form parentForm;

        /// <summary>
        /// Cursor position inside the top bar, captured at mouse-down; MouseMove uses it as the
        /// grab offset for dragging the borderless form.
        /// </summary>
        Point mousePoint;
        public frmPopGetPhoneExcel()
        {
            InitializeComponent();
        }
        private void frmPopGetPhoneExcel_Paint(object sender, PaintEventArgs e)
        {
            // The form has no border, so a one-pixel grey frame is drawn here; Width-1 and
            // Height-1 keep the right and bottom lines inside the drawable area.
            Pen p = new Pen(Color.FromArgb(195, 195, 195));
            Graphics g = e.Graphics;
            g.DrawRectangle(p, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
        }
        private void pic_close_Click(object sender, EventArgs e)
        {
            Close();
            // Runs after Close, so a null parentForm throws only once the popup is already gone.
            parentForm.Focus();
        }
        private void pnl_topbar_MouseDown(object sender, MouseEventArgs e)
        {
            mousePoint = new Point(e.X, e.Y);
        }
        private void pnl_topbar_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Moves the form by how far the cursor has moved from the grab point. Example:
                // grabbed at (100,10) and now at (130,5) in panel coordinates, so the form moves
                // 30 right and 5 up.
                Location = new Point(this.Left - (mousePoint.X - e.X), this.Top - (mousePoint.Y - e.Y));
            }
        }  

        private void lbl_find_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            dataConn dataConn = new dataConn();

            // Reads the lowercased extension that lbl_get_Click saved after the previous import.
            string sfile = dataConn.GetCookie(dataConn.Domain, "CK_GET_STUINFO_EXT");
            // An empty value (nothing saved yet) or an Excel extension puts the xlsx filter first;
            // any other saved value, such as csv, makes csv the default filter.
            if ((sfile == "") || (sfile == "xlsx") || (sfile == "xls"))
                openFileDialog.Filter = "xlsx Files(*.xlsx)|*.xlsx|xls Files(*.xls)|*.xls|csv Files(*.csv)|*.csv|All Files(*.*)|*.*";
            else
                openFileDialog.Filter = "csv Files(*.csv)|*.csv|xlsx Files(*.xlsx)|*.xlsx|xls Files(*.xls)|*.xls|All Files(*.*)|*.*";

            openFileDialog.Title = "학생정보 파일 선택";

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            string path = openFileDialog.FileName;
            if (path == "")
                return;

            // Only the path is stored here; nothing is read until the get button is clicked.
            txt_filename.Text = path;
        }

        private void lbl_get_Click(object sender, EventArgs e)
        {
            //파일 선택 여부 확인
            if (txt_filename.Text == "")
            {
                MessageBox.Show("엑셀파일을 선택하여 주십시오.", "확인");
                return;
            }
            string file_path = txt_filename.Text;
            // The extension is the text after the last dot. For example, "D:\list\stu.CSV" gives
            // "CSV", which is compared lowercased; with no dot, exp is empty.
            int idx = file_path.LastIndexOf(".");
            string name = idx < 0 ? file_path : file_path.Substring(0, idx);
            string exp = idx < 0 ? "" : file_path.Substring(++idx);

            // Only xlsx and xls go to the Excel reader; every other extension, including none, is
            // read as comma-separated text.
            if (exp.ToLower() == "xlsx" || exp.ToLower() == "xls")
                get_info_from_excel();
            else
                get_info_from_csv();

            //마지막설정 저장
            dataConn dataConn = new dataConn();
            // Saves the extension whether or not any rows were imported; on the CSV route,
            // get_info_from_rows has already closed the form by this point.
            bool r = dataConn.SetCookie(dataConn.Domain, "CK_GET_STUINFO_EXT", exp.ToLower());

        }       

        private void get_info_from_csv()
        {
            // Each line becomes one row of cells, split at every comma.
            get_info_from_rows(File.ReadLines(txt_filename.Text).Select(line => line.Split(',')));
        }

        /// <summary>
        /// Reads the students from rows of cells, the first row holding the headers.
        /// </summary>
        private void get_info_from_rows(IEnumerable<string[]> rows)
        {
            // The table always has these four string columns, even when the file lacks a grade or
            // phone header; those cells are then left unset.
            classsDataTable.clsDataTable sdt1 = new classsDataTable.clsDataTable();

            sdt1.Columns.Add("TR_M_NAME", System.Type.GetType("System.String"));
            sdt1.Columns.Add("TR_STU_NO", System.Type.GetType("System.String"));
            sdt1.Columns.Add("TR_GRADE_NAME", System.Type.GetType("System.String"));
            sdt1.Columns.Add("TR_PHONE", System.Type.GetType("System.String"));

            Cursor.Current = Cursors.WaitCursor;

            // A value of -1 means the header was not found. Name and student number are required,
            // while grade and phone are optional.
            int iname = -1; //이름
            int ino = -1; //학번
            int iphone = -1; //핸드폰번호
            int igrade = -1; //학년

            // 헤더 줄 읽기
            foreach (string[] sdata in rows.Take(1))
            {
                for (int i = 0; i < sdata.Length; i++)
                {
                    // Spaces are removed before comparing, so a header with spaces in it still
                    // matches; if a header appears twice, the later column wins.
                    if (Operator.ToSafeString(sdata[i]).Replace(" ", "") == "이름")
                        iname = i;
                    if (Operator.ToSafeString(sdata[i]).Replace(" ", "") == "학번")
                        ino = i;
                    if (Operator.ToSafeString(sdata[i]).Replace(" ", "") == "핸드폰번호")
                        iphone = i;
                    if (Operator.ToSafeString(sdata[i]).Replace(" ", "") == "학년")
                        igrade = i;
                }

            }

            // Without both required headers, no data rows are read, the table stays empty and the
            // mismatch message is shown.
            if (iname >= 0 && ino >= 0)            
            {                
                foreach (string[] sdata in rows.Skip(1))
                {
                    string sSName = Operator.ToSafeString(sdata[iname]);
                    // The first row with an empty name ends the import; any rows after it are
                    // ignored, even if they are filled.
                    if (sSName == "")
                    {
                        break;
                    }
                    sdt1.AddRow();
                    // RowPosition is read right after AddRow and used as the index of the row
                    // being filled.
                    int cr = sdt1.RowPosition;
                    if (iname >= 0)                                        
                        sdt1.Rows[cr]["TR_M_NAME"] = Operator.ToSafeString(sdata[iname]);                    
                    if (ino >= 0)
                    {
                        sdt1.Rows[cr]["TR_STU_NO"] = Operator.ToSafeString(sdata[ino]);
                    }
                    if (igrade >= 0)
                        sdt1.Rows[cr]["TR_GRADE_NAME"] = Operator.ToSafeString(sdata[igrade]);
                    if (iphone >= 0)
                        sdt1.Rows[cr]["TR_PHONE"] = Operator.ToSafeString(sdata[iphone]);

                }
                
            }           

            if (sdt1.Rows.Count > 0)
            {
                // The receiver is chosen by the opener's Name; any name other than the two listed
                // is cast to frm_report_print.
                if (parentForm.Name.ToString() == "frm_report_print_msu")
                    ((frm_report_print_msu)parentForm).get_excel_phone(sdt1);
                else if (parentForm.Name.ToString() == "frm_report_print_qex")
                    ((frm_report_print_qex)parentForm).get_excel_phone(sdt1);
                else
                    ((frm_report_print)parentForm).get_excel_phone(sdt1);
            }

            Cursor.Current = Cursors.Default;

            if (sdt1.Rows.Count > 0)
                MessageBox.Show("가져오기 완료");
            else
                MessageBox.Show("학생정보가 없거나 헤더의 명칭이 맞지 않습니다.");

            // Closes the popup in every case, whether or not rows were found.
            this.Close();
        }

        /// <summary>
        /// Releases a COM reference and forces a garbage collection whether or not the release
        /// succeeds; setting obj to null only clears the local parameter.
        /// </summary>
        private void ReleaseExcelObject(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Marshal.ReleaseComObject(obj);
                    obj = null;
                }
            }
            catch (Exception ex)
            {
                obj = null;
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        private void lbl_close_Click(object sender, EventArgs e)
        {
            Close();
            parentForm.Focus();
        }

        private void lbl_sample_Click(object sender, EventArgs e)
        {            
            
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "xlsx Files(*.xlsx)|*.xlsx|xls Files(*.xls)|*.xls|All Files(*.*)|*.*";
            // The dialog opens on the desktop with a default file name, so the user only has to
            // confirm.
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog.FileName = ("학생정보샘플.xlsx");
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;


            if (saveFileDialog.FileName == "")
                return;

            WebClient myWebClient = new WebClient();

            // Downloads the sample workbook from the host given by dataConn.Setting for
            // StudentSampleHost and writes it to the chosen path; WebClient.DownloadFile blocks
            // the UI thread until the download finishes.
            myWebClient.DownloadFile(dataConn.Setting("StudentSampleHost", "http://downloads.example") + "/setup/GalteNo_setup/학생정보샘플.xlsx", saveFileDialog.FileName);
        
        }
    }
}
