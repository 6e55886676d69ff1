/*
 * Grades scanned OMR answer sheets and keeps the results in a grid that can be edited, saved to
 * the server, deleted or exported to Excel. Lookups go through dataConn: test sheets, OMR layouts,
 * mark positions, problems and saved results. Sheet images come from a folder picked in a dialog,
 * or arrive as WM_COPYDATA messages from a scanner helper or a PDF-to-image helper; every path
 * ends in GradingProcess, which straightens the image, samples each mark position and passes the
 * marks to AddGridResult for scoring. The layout fields (corner boxes, tbomrbogi, INFO_CNT) and
 * the problem fields (tbtestprob, MUNHANG_CNT) are shared state filled by the two combo handlers
 * and must match the sheet being graded. Later edits are rescored by OneRowCheJum, and
 * btn_save_Click posts every row as one JSON request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Diagnostics;
using System.Runtime.Versioning;
using System.Net;
using classsDataTable;
using controllib;

namespace GalteNo
{
    [ComVisible(true)]
    [PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public partial class frm_omr_grading : Form
    {
        /// <summary>
        /// Payload of WM_COPYDATA in both directions. dwData carries the numeric code that WndProc
        /// switches on, and lpData is marshalled as an ANSI string. Senders set cbData to its byte
        /// length.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        /// <summary>
        /// Windows message id used to receive notices from the helper processes in WndProc and to
        /// send the stop request in btn_dev_stop_Click.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Win32 lookup of a top-level window by class name and/or title. btn_dev_stop_Click passes
        /// only the title. The result is IntPtr.Zero when no window matches.
        /// </summary>
        [DllImport("User32.dll")]
        public extern static IntPtr FindWindow(String lpClassName, String lpWindowName);
        /// <summary>
        /// SendMessage overload that marshals a COPYDATASTRUCT by reference, so the struct and its
        /// string are marshalled to native memory for the call.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref frm_omr_grading.COPYDATASTRUCT lParam);
        /// <summary>
        /// Highest O_BUNHO among the "info" rows of tbomrbogi, recomputed on each OMR layout
        /// change. It sizes marking_info, whose slots are addressed as O_BUNHO - 1.
        /// </summary>
        int INFO_CNT = 0;
        /// <summary>
        /// Number of problems of the selected test sheet, equal to tbtestprob.Rows.Count after the
        /// sheet change. Every per-problem loop runs i = 1..MUNHANG_CNT and reads tbtestprob.Rows[i
        /// - 1], so the two must stay in step.
        /// </summary>
        int MUNHANG_CNT = 0;
        /// <summary>
        /// Problems with TP_MH_GUBUN "1". They are graded against TP_ANSWER and take grid numbers
        /// 1..GA_MUNHANG_CNT.
        /// </summary>
        int GA_MUNHANG_CNT = 0;
        /// <summary>
        /// Problems with TP_MH_GUBUN "2". Their marks are stored after the "1" problems, so
        /// subjective problem k lands at overall number GA_MUNHANG_CNT + k.
        /// </summary>
        int JU_MUNHANG_CNT = 0;
        /// <summary>
        /// Row count of tbomrinfoitem for the current layout.
        /// </summary>
        int ITEM_CNT = 0;
        //A안인식영역
        int O_BOX_X1 = 0;
        /// <summary>
        /// Reference corner positions of the selected layout, read from tbomrsheet. GradingProcess
        /// compares them with the corners it detects to get the offset and the scale for every
        /// mark.
        /// </summary>
        int O_BOX_X2 = 0;
        int O_BOX_Y1 = 0;
        int O_BOX_Y2 = 0;
        /// <summary>
        /// Running number of images graded since the last start click. Saved scanner file names pad
        /// it to four digits, so 7 becomes "0007".
        /// </summary>
        int PICNUM = 0;
        /// <summary>
        /// yyyyMMddHHmmss stamp taken when a scanner run starts. It prefixes every file saved in
        /// that run, so files from different runs do not collide.
        /// </summary>
        string STARTTIME = string.Empty;
        /// <summary>
        /// Folder for graded images: the image path plus the test sheet's display text. It is
        /// created on start if missing.
        /// </summary>
        string SAVE_OMR_PATH = string.Empty;
        /// <summary>
        /// OMR layouts in the same order as the entries of cbo_O_NAME. The combo's index is used
        /// directly as a row index here, so both are filled in one loop.
        /// </summary>
        clsDataTable tbomrsheet = new clsDataTable();
        /// <summary>
        /// Problems of the selected test sheet, one row per problem in grid order, with
        /// TP_MH_GUBUN, TP_ANSWER and TP_BAEJUM.
        /// </summary>
        clsDataTable tbtestprob = new clsDataTable();
        /// <summary>
        /// Mark positions of the selected layout. Each row gives the kind (O_GUBUN), the number
        /// (O_BUNHO), the value written when the mark is filled (O_BOGIINDEX) and O_TOP/O_LEFT on
        /// the reference sheet.
        /// </summary>
        clsDataTable tbomrbogi = new clsDataTable();
        /// <summary>
        /// Info fields of the layout. Each row's O_ST_IDX..O_EN_IDX picks a 1-based range of
        /// marking_info that forms one field value.
        /// </summary>
        clsDataTable tbomrinfoitem = new clsDataTable();
        /// <summary>
        /// Row store behind grd_testresult. Its columns are rebuilt by initGrid whenever the test
        /// sheet changes.
        /// </summary>
        clsDataTable tbtestresult = new clsDataTable();
        /// <summary>
        /// Row count of the branchpay query. Images are uploaded after a save only when this is 0.
        /// </summary>
        int BRANCHPAYCNT = 0;
        /// <summary>
        /// Side length in pixels of the square areas searched for corner marks. Each failed search
        /// adds 20 and nothing resets it, so later images start from the widened value.
        /// </summary>
        int careawidth = 90;
        /// <summary>
        /// Count of completed-upload callbacks, shown in the upload panel and compared with the row
        /// count to hide it.
        /// </summary>
        int uploadfilecnt = 0;
        System.IO.DirectoryInfo open_omr_di;
        /// <summary>
        /// TWAIN session bound to this window's handle in Load. Here it is only used to open the
        /// source selection dialog.
        /// </summary>
        TwainLib.Twain tw;
        /// <summary>
        /// Host form, cast to frmFrame to read the remaining usage count. A null value casts fine
        /// but the call through it throws, so the host must set it before start or save is clicked.
        /// </summary>
        public Form parentForm;
        public frm_omr_grading()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Startup order matters here. initCombo must fill tbomrsheet and cbo_O_NAME before the
        /// stored layout is selected. The selection handler is then called directly, so the corner
        /// boxes and mark tables load for that layout. If the stored id matches no entry and the
        /// index stays -1, the handler returns without loading anything.
        /// </summary>
        private void frm_omr_grading_Load(object sender, EventArgs e)
        {
            // Binds TWAIN to this window handle so scanner selection can run later.
            tw = new TwainLib.Twain();
            tw.Init(Handle);
            initPath();
            initCombo();
            // Builds only the six fixed columns and the hidden key columns. Problem columns are
            // added once a test sheet is chosen.
            initGrid(0, 0);
            // Recreated with the grid passed in, so rows added from here on go to the table made
            // for this grid.
            tbtestresult = new clsDataTable(grd_testresult);
            txt_TESTDATE.Text = DateTime.Now.ToString("yyyy-MM-dd");
            dataConn cook = new dataConn();
            // Restores the last OMR layout used; an empty cookie falls back to the first entry.
            string omr_idx = cook.GetCookie(dataConn.Domain, "OMR_O_IDX");
            if (omr_idx != "") this.cbo_O_NAME.SelectedItem = omr_idx;
            else
                this.cbo_O_NAME.SelectedIndex = 0;
            cbo_O_NAME_SelectedValueChanged(cbo_O_NAME.SelectedIndex, cbo_O_NAME.SelectedItem, cbo_O_NAME.SelectedText);

            string omr_jobgb = cook.GetCookie(dataConn.Domain, "OMR_JOB_GB");
            // Grading method from the last start; IMAGE when none is stored.
            this.cbo_CHEJUM.SelectedItem = omr_jobgb == "" ? "IMAGE" : omr_jobgb;
            string omr_color = cook.GetCookie(dataConn.Domain, "OMR_COLOR");
            // Any value other than BLACKCOLOR or BLACK, including an empty cookie, selects full
            // colour. The choice later sets the darkness thresholds in GradingProcess.
            if (omr_color == "BLACKCOLOR") rdo_blackcolor.Checked = true;
            else if (omr_color == "BLACK") rdo_black.Checked = true;
            else rdo_color.Checked = true;
            // Session stamp copied into TR_TIME_STAMP of every row graded in this session. Saved
            // results can later be filtered by it through cbo_timestamp.
            txt_TIMESTAMP.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            
            // Both progress panels stay hidden until WndProc or an upload shows them.
            pnl_imagefileupload.Visible = false;
            pnl_pdftoimage.Visible = false;
        }

        /// <summary>
        /// Sets the image folder from the IMAGE_PATH cookie, or a fixed default folder when the
        /// cookie is empty. Graded images are saved under this folder and later opened and uploaded
        /// from it.
        /// </summary>
        private void initPath()
        {
            dataConn cook = new dataConn();
            string imgpath = cook.GetCookie(dataConn.Domain, "IMAGE_PATH");
            if (imgpath == "")
            {
                txt_imgpath.Text = @"c:\GalteNo\omrimage";
            }
            else
                txt_imgpath.Text = imgpath;
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(txt_imgpath.Text);
            FileAttributes fa = di.Attributes;
            fa -= FileAttributes.ReadOnly;
        }

        /// <summary>
        /// Fills the month, test sheet, timestamp, OMR layout and grading method combos, and
        /// records BRANCHPAYCNT.
        /// </summary>
        private void initCombo()
        {
            // 26 months: i = 0 is 24 months back and i = 25 is next month, so the current month is
            // entry 24 and gets selected.
            for (int i = 0; i < 26; i++)
            {
                DateTime daeguri_dt = DateTime.Now.AddMonths(-24 + i);
                string daeguri_yyyymm = daeguri_dt.ToString("yyyy-MM");
                this.cbo_yyyymm.Add(daeguri_yyyymm, daeguri_yyyymm);
                if (daeguri_yyyymm == DateTime.Now.ToString("yyyy-MM"))
                    this.cbo_yyyymm.SelectedItem = daeguri_yyyymm;
            }
            dataConn cookie = new dataConn();
            clsDataTable tbtestsheet = new clsDataTable();
            // Server parameters are sent as comma-joined key=value pairs. An empty IN_TS_TITLE and
            // IN_TS_ACTIVE=1 are posted for the test sheet query.
            string postString = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_TITLE=,IN_TS_ACTIVE=1";
            cookie.requestSData("/job_app/galteno/testsheet_S01.aspx", postString, ref tbtestsheet);
            for (int i = 0; i < tbtestsheet.Rows.Count; i++)
            {
                // Code TS_IDX and text TS_TITLE. SelectedItem returns the code posted to the
                // server, and SelectedText returns the title used as the image folder name.
                cbo_testsheet.Add(Operator.ToSafeString(tbtestsheet.Rows[i]["TS_IDX"]), Operator.ToSafeString(tbtestsheet.Rows[i]["TS_TITLE"]));
            }

            // Runs before any test sheet is chosen, so the first query posts an empty IN_TS_IDX.
            reset_cbo_timestamp();

            // Replaced rather than cleared so its rows line up one-to-one with the cbo_O_NAME
            // entries added below.
            tbomrsheet = new clsDataTable();
            postString = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_O_ACTIVE=1";
            cookie.requestSData("/job_app/galteno/omrsheet_S01.aspx", postString, ref tbomrsheet);
            for (int i = 0; i < tbomrsheet.Rows.Count; i++)
            {
                cbo_O_NAME.Add(Operator.ToSafeString(tbomrsheet.Rows[i]["O_IDX"]), Operator.ToSafeString(tbomrsheet.Rows[i]["O_NAME"]));
            }

            clsDataTable tbbranchpay = new clsDataTable();
            postString = "IN_M_BRANCH=" + dataConn.M_BRANCH;
            cookie.requestSData("/job_app/galteno/branchpay_S01.aspx", postString, ref tbbranchpay);
            // Only the row count is kept; it decides in btn_save_Click whether images are
            // uploaded.
            BRANCHPAYCNT = tbbranchpay.Rows.Count;

            // These three codes are the values compared in btn_dev_start_Click and GradingProcess.
            cbo_CHEJUM.Add("SCANNER", "스캐너로 채점");
            cbo_CHEJUM.Add("IMAGE", "이미지로 채점");
            cbo_CHEJUM.Add("PDF", "PDF로 채점");
        }

        /// <summary>
        /// Rebuilds grid and table columns in the same order and drops every row. A test sheet
        /// change therefore discards any graded rows that were not saved.
        /// </summary>
        private void initGrid(int ga_probcnt, int ju_probcnt)
        {
            grd_testresult.GridColumnClear(true);
            tbtestresult.Clear();
            tbtestresult.Columns.Clear();

            // Six fixed columns first. Code elsewhere reads cells by name, and btn_excel_Click
            // skips by index.
            grd_testresult.AddGridHeaderColumn("NO", "ROWNO", 45, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("이름", "TR_M_NAME", 65, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("학번", "TR_STU_NO", 60, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("학급명", "TR_CLASS_NAME", 100, "center", "Text", true, true);
            grd_testresult.AddGridHeaderColumn("점수", "TR_TSCORE", 55, "center", "Text", false, true);
            grd_testresult.AddGridHeaderColumn("이미지", "IMGVIEW", 55, "center", "Text", false, true);
            tbtestresult.Columns.Add("ROWNO", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_M_NAME", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_STU_NO", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_CLASS_NAME", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TSCORE", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("IMGVIEW", System.Type.GetType("System.String"));
            // Each multiple-choice problem gets an answer column TR_ANSi with flags true,true and
            // a score column TR_PSCi with false,false.
            for (int i = 1; i <= ga_probcnt; i++)
            {
                grd_testresult.AddGridHeaderColumn(i.ToString(), "TR_ANS" + i.ToString(), 28, "center", "Text", true, true);
                tbtestresult.Columns.Add("TR_ANS" + i.ToString(), System.Type.GetType("System.String"));
                grd_testresult.AddGridHeaderColumn(i.ToString(), "TR_PSC" + i.ToString(), 28, "center", "Text", false, false);
                tbtestresult.Columns.Add("TR_PSC" + i.ToString(), System.Type.GetType("System.String"));
            }
            // Subjective problems continue the numbering. With 20 multiple-choice and 5 subjective
            // problems they use TR_ANS21..25 and TR_PSC21..25, and their score header carries an
            // asterisk. The flags are the reverse of the multiple-choice columns.
            for (int i = 1; i <= ju_probcnt; i++)
            {
                int col_index = i + ga_probcnt;
                grd_testresult.AddGridHeaderColumn(col_index.ToString(), "TR_ANS" + col_index.ToString(), 28, "center", "Text", false, false);
                tbtestresult.Columns.Add("TR_ANS" + col_index.ToString(), System.Type.GetType("System.String"));
                grd_testresult.AddGridHeaderColumn(col_index.ToString() + "*", "TR_PSC" + col_index.ToString(), 28, "center", "Text", true, true);
                tbtestresult.Columns.Add("TR_PSC" + col_index.ToString(), System.Type.GetType("System.String"));
            }
            // Zero-width key columns that carry server ids and metadata through save, search and
            // delete.
            grd_testresult.AddGridHeaderColumn("", "TR_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_TS_IDX", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_BRANCH", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_OMR_IMAGE", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_TESTDT", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_TIME_STAMP", 0, "center", "Text", false, false);
            grd_testresult.AddGridHeaderColumn("", "TR_UID", 0, "center", "Text", false, false);
            tbtestresult.Columns.Add("TR_IDX", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TS_IDX", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_BRANCH", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_OMR_IMAGE", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TESTDT", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_TIME_STAMP", System.Type.GetType("System.String"));
            tbtestresult.Columns.Add("TR_UID", System.Type.GetType("System.String"));

            grd_testresult.DataSource = tbtestresult;
        }

        /// <summary>
        /// Keeps the grid and the top box 12 px from each side and pins both bottom panels 96 px
        /// above the form bottom. At Height 665 the panels' Top is 569.
        /// </summary>
        private void frm_omr_grading_Resize(object sender, EventArgs e)
        {
            ctlSBox1.Width = Width - 24;
            grd_testresult.Width = Width - 24;
            grd_testresult.Height = Height - grd_testresult.Top - 110;

            pnl_start.Top = Height - 96;
            pnl_start.Width = Width - pnl_save.Width - 40;
            pnl_save.Top = Height - 96;
            pnl_save.Left = Width - pnl_save.Width - 12;
        }

        /// <summary>
        /// Steps the month back by one; January becomes December of the year before. Reading
        /// SelectedItem as "" means the month is not in the list, so it is inserted at the top and
        /// the list stays in date order. The timestamp list is then reloaded for the new month.
        /// </summary>
        private void btn_month_left_Click(object sender, EventArgs e)
        {
            string daeguri_yyyymm = this.cbo_yyyymm.SelectedItem;
            string selmonth;
            // The month is parsed as the first day of that month, so AddMonths never hits a
            // day-of-month edge.
            DateTime dt = Convert.ToDateTime(daeguri_yyyymm + "-01");
            dt = dt.AddMonths(-1);
            selmonth = dt.ToString("yyyy-MM");
            cbo_yyyymm.SelectedItem = selmonth;
            if (cbo_yyyymm.SelectedItem == "")
            {
                cbo_yyyymm.Insert(selmonth, selmonth, 0);
                cbo_yyyymm.SelectedItem = selmonth;
            }

            reset_cbo_timestamp();
        }

        /// <summary>
        /// Steps the month forward by one. A month not yet in the list is appended at the end, the
        /// mirror of the insert at the top in btn_month_left_Click.
        /// </summary>
        private void btn_month_right_Click(object sender, EventArgs e)
        {
            string daeguri_yyyymm = this.cbo_yyyymm.SelectedItem;
            string selmonth;
            DateTime dt = Convert.ToDateTime(daeguri_yyyymm + "-01");
            dt = dt.AddMonths(1);
            selmonth = dt.ToString("yyyy-MM");
            cbo_yyyymm.SelectedItem = selmonth;
            if (cbo_yyyymm.SelectedItem == "")
            {
                cbo_yyyymm.Add(selmonth, selmonth);
                cbo_yyyymm.SelectedItem = selmonth;
            }

            reset_cbo_timestamp();
        }

        /// <summary>
        /// Loads the problems of the new test sheet and counts them by TP_MH_GUBUN. It then
        /// rebuilds the grid columns and the timestamp list.
        /// </summary>
        private void cbo_testsheet_SelectedValueChanged(int index, string codeid, string codenm)
        {
            tbtestprob = new clsDataTable();
            dataConn cookie = new dataConn();
            string postString = "IN_TS_IDX=" + cbo_testsheet.SelectedItem;
            cookie.requestSData("/job_app/galteno/testprob_S01.aspx", postString, ref tbtestprob);
            // Counters are reset here and then counted from the new rows. A problem with a
            // TP_MH_GUBUN other than "1" or "2" still counts toward MUNHANG_CNT.
            MUNHANG_CNT = 0;
            GA_MUNHANG_CNT = 0;
            JU_MUNHANG_CNT = 0;
            for (int i = 0; i < tbtestprob.Rows.Count; i++)
            {
                if (Operator.ToSafeString(tbtestprob.Rows[i]["TP_MH_GUBUN"]) == "1")
                    GA_MUNHANG_CNT++;
                if (Operator.ToSafeString(tbtestprob.Rows[i]["TP_MH_GUBUN"]) == "2")
                    JU_MUNHANG_CNT++;
                MUNHANG_CNT++;
            }

            // This clears the grid as well; see initGrid.
            initGrid(GA_MUNHANG_CNT, JU_MUNHANG_CNT);
            reset_cbo_timestamp();
        }

        /// <summary>
        /// Reloads the saved timestamps for the current branch, test sheet and month.
        /// </summary>
        private void reset_cbo_timestamp()
        {
            clsDataTable tbtimestamp = new clsDataTable();
            dataConn cookie = new dataConn();
            string postString = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM=" + cbo_yyyymm.SelectedItem;
            cookie.requestSData("/job_app/galteno/timestamp_S01.aspx", postString, ref tbtimestamp);
            cbo_timestamp.Clear();
            // The first entry has an empty code, so a search with it selected posts an empty
            // IN_TIME_STAMP.
            cbo_timestamp.Add("", "전체");
            for (int i = 0; i < tbtimestamp.Rows.Count; i++)
            {
                cbo_timestamp.Add(Operator.ToSafeString(tbtimestamp.Rows[i]["TR_TIME_STAMP"]), Operator.ToSafeString(tbtimestamp.Rows[i]["TR_TIME_STAMP"]));
            }
            cbo_timestamp.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the state of the chosen OMR layout: its corner boxes, its mark positions with
        /// INFO_CNT, and its info fields.
        /// </summary>
        private void cbo_O_NAME_SelectedValueChanged(int index, string codeid, string codenm)
        {
            // An index of -1 (nothing selected) would not be a valid row of tbomrsheet.
            if (index < 0) return;
            string omr_idx = cbo_O_NAME.SelectedItem;

            // The combo index doubles as the tbomrsheet row index; initCombo keeps both in the
            // same order.
            O_BOX_X1 = Operator.ToSafeInt(tbomrsheet.Rows[index]["O_BOX_X1"]);
            O_BOX_Y1 = Operator.ToSafeInt(tbomrsheet.Rows[index]["O_BOX_Y1"]);
            O_BOX_X2 = Operator.ToSafeInt(tbomrsheet.Rows[index]["O_BOX_X2"]);
            O_BOX_Y2 = Operator.ToSafeInt(tbomrsheet.Rows[index]["O_BOX_Y2"]);

            dataConn cookie = new dataConn();
            string postString = "IN_O_IDX=" + omr_idx;
            // Emptied before the request so no positions from the previous layout remain.
            tbomrbogi.ClearData();
            cookie.requestSData("/job_app/galteno/omrbogi_S01.aspx", postString, ref tbomrbogi);
            INFO_CNT = 0;
            // INFO_CNT becomes the highest info number. For example, info rows numbered 1..30 give
            // 30, so marking_info can hold slots 0..29. A non-numeric O_BUNHO throws here.
            for (int i = 0; i < tbomrbogi.Rows.Count; i++)
            {
                if (tbomrbogi.Rows[i]["O_GUBUN"].ToString() == "info")
                {
                    if (INFO_CNT < Convert.ToInt32(tbomrbogi.Rows[i]["O_BUNHO"]))
                        INFO_CNT = Convert.ToInt32(tbomrbogi.Rows[i]["O_BUNHO"]);
                }
            }

            tbomrinfoitem.ClearData();
            // Reuses the same IN_O_IDX parameter string.
            cookie.requestSData("/job_app/galteno/omrinfoitem_S01.aspx", postString, ref tbomrinfoitem);
            ITEM_CNT = tbomrinfoitem.Rows.Count;
        }
        /// <summary>
        /// ToShortDateString follows the current culture. The text may therefore differ in format
        /// from the yyyy-MM-dd value set in Load.
        /// </summary>
        private void Calendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            txt_TESTDATE.Text = e.Start.ToShortDateString();
            Calendar1.Visible = false;
        }

        private void Calendar1_Leave(object sender, EventArgs e)
        {
            Calendar1.Visible = false;
        }

        /// <summary>
        /// The text box sits inside pnl_start, so its form position is the panel's offset plus its
        /// own. The calendar opens 3 px above it.
        /// </summary>
        private void txt_TESTDATE_Click(object sender, EventArgs e)
        {
            Calendar1.Top = pnl_start.Top + txt_TESTDATE.Top - Calendar1.Height - 3;
            Calendar1.Left = pnl_start.Left + txt_TESTDATE.Left;
            Calendar1.Visible = true;
            Calendar1.Focus();
        }

        private void pnl_start_MouseClick(object sender, MouseEventArgs e)
        {
            Calendar1.Visible = false;
        }

        /// <summary>
        /// Checks preconditions and confirms with the user. It then stores the choices in cookies
        /// and starts the chosen input path. The scanner and PDF paths continue later in WndProc,
        /// while the image path grades right away.
        /// </summary>
        private void btn_dev_start_Click(object sender, EventArgs e)
        {
            string msgBody = string.Empty;
            dataConn cookie = new dataConn();
            // Remaining usage count from the host form. Zero or a value that does not parse as a
            // positive number blocks grading.
            string grade = ((frmFrame)parentForm).get_gr_count();

            if (Operator.ToSafeInt(grade) <= 0)
            {
                MessageBox.Show("잔여 사용 가능 건수가 없습니다. 이용료 결제 후 진행해 주시기 바랍니다.", "확인");
                return;
            }

            
            // Both combos must have a selection: the OMR layout supplies the mark positions and
            // the test sheet supplies the problems.
            if (this.cbo_O_NAME.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("OMR 을 선택하여 주시기 바랍니다.", "확인");
                return;
            }
            if (this.cbo_testsheet.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("시험지를 선택하여 주시기 바랍니다.", "확인");
                return;
            }
            if (txt_TESTDATE.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("시험일자를 입력하여 주시기 바랍니다.", "확인");
                return;
            }
            // An empty class name is allowed only after the user confirms.
            if (txt_CLASS_NAME.Text == "")
            {
                msgBody = "학급명이 비어 있습니다. 계속하시겠습니까?";
                if (DialogResult.Yes != MessageBox.Show(msgBody, "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;
            }
            msgBody = "학급명 [" + (txt_CLASS_NAME.Text == "" ? "학급명없음" : txt_CLASS_NAME.Text) + "], 시험일자 [" + txt_TESTDATE.Text + "] 로 채점하시겠습니까?";
            if (DialogResult.Yes != MessageBox.Show(msgBody, "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            System.Windows.Forms.FormCollection fc = System.Windows.Forms.Application.OpenForms;
            // Walks backward because closing a form removes it from OpenForms. Open image viewers
            // are closed before grading starts.
            for (int nf = fc.Count - 1; nf >= 0; nf--)
            {
                if (fc[nf].Name == "frmImageView")
                    fc[nf].Close();
            }

            // Stores the layout, method and colour mode so Load restores them next time.
            bool fr = cookie.SetCookie(dataConn.Domain, "OMR_O_IDX", Convert.ToString(cbo_O_NAME.SelectedItem));
            fr = cookie.SetCookie(dataConn.Domain, "OMR_JOB_GB", Convert.ToString(cbo_CHEJUM.SelectedItem));
            if (rdo_blackcolor.Checked) fr = cookie.SetCookie(dataConn.Domain, "OMR_COLOR", "BLACKCOLOR");
            else if (rdo_black.Checked) fr = cookie.SetCookie(dataConn.Domain, "OMR_COLOR", "BLACK");
            else fr = cookie.SetCookie(dataConn.Domain, "OMR_COLOR", "COLOR");

            // PICNUM restarts so the scanner file numbers of this run begin at 0001.
            PICNUM = 0;
            // The folder is named after the test sheet title (SelectedText), matching the relative
            // path GradingProcess puts in TR_OMR_IMAGE.
            SAVE_OMR_PATH = txt_imgpath.Text + @"\" + cbo_testsheet.SelectedText;
            
            if (!System.IO.Directory.Exists(SAVE_OMR_PATH))
            {
                //디렉토리가 없으면 생성
                System.IO.Directory.CreateDirectory(SAVE_OMR_PATH);
            }
            // Scanner mode: any running scanner helper is killed, and a new one is started with
            // this window's handle as its only argument. The helper then reports each scanned
            // image through WM_COPYDATA.
            if (cbo_CHEJUM.SelectedItem == "SCANNER")
            {
                // One stamp for the whole run; all file names of the run share it.
                STARTTIME = DateTime.Now.ToString("yyyyMMddHHmmss");
                Process[] ps = Process.GetProcessesByName("scnTW");
                int loopTo = ps.Length - 1;
                for (int l = 0; l <= loopTo; l++)
                    ps[l].Kill();
                string cmd = string.Format(@"{0}\{1}", System.Windows.Forms.Application.StartupPath, "scnTW.exe");
                var dddd = new ProcessStartInfo();
                dddd.FileName = cmd;
                dddd.Arguments = this.Handle.ToString();
                Process.Start(dddd);
            }
            else if (cbo_CHEJUM.SelectedItem == "IMAGE")
            {
                // Image mode: the folder dialog opens at the last folder used, or at the image
                // path the first time. The chosen folder is remembered and graded synchronously in
                // DirectoryImageRead.
                var openfileDialog = new FolderBrowserDialog();
                string selectedPath = cookie.GetCookie(dataConn.Domain, "OMR_SELECTEDPATH");
                if (selectedPath == "") openfileDialog.SelectedPath = txt_imgpath.Text;
                else openfileDialog.SelectedPath = selectedPath;
                if (openfileDialog.ShowDialog() == DialogResult.OK)
                {
                    //사용자가 선택한 폴더의 경로 입니다.
                    string spath = openfileDialog.SelectedPath;
                    fr = cookie.SetCookie(dataConn.Domain, "OMR_SELECTEDPATH", spath);
                    DirectoryImageRead(spath);

                }
            }
            else if (cbo_CHEJUM.SelectedItem == "PDF")
            {
                // Each PDF is extracted into its own folder,
                // "c:\GalteNo\pdfimage\<yyyyMM>\<yyyyMMddHHmmss>", so earlier runs are not mixed in.
                string pdfimagepath = @"c:\GalteNo\pdfimage\" + DateTime.Now.ToString("yyyyMM") + @"\" + DateTime.Now.ToString("yyyyMMddHHmmss");
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "pdf Files(*.pdf)|*.pdf|All Files(*.*)|*.*";
                openFileDialog1.Title = "pdf 파일 선택";
                // PDF mode: any running converter is killed and restarted with the window handle,
                // the output folder and the quoted PDF path. The output folder is built without
                // spaces and is passed unquoted. The converter reports progress and the finished
                // folder through WM_COPYDATA.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    //사용자가 선택한 파일의 경로 입니다.
                    string filename = openFileDialog1.FileName;
                    if (!System.IO.Directory.Exists(pdfimagepath))
                    {
                        //디렉토리가 없으면 생성
                        System.IO.Directory.CreateDirectory(pdfimagepath);
                    }
                    Process[] ps = Process.GetProcessesByName("PdfToImage2");
                    Int32 l;
                    var loopTo1 = (Int32)(ps.Length - 1);
                    for (l = 0; l <= loopTo1; l++)
                        ps[l].Kill();
                    string cmd = string.Format(@"{0}\{1}", System.Windows.Forms.Application.StartupPath, "PdfToImage2.exe");
                    var dddd = new ProcessStartInfo();
                    dddd.FileName = cmd;
                    dddd.Arguments = Handle.ToString() + " " + pdfimagepath + " \"" + filename + "\"";
                    var process = Process.Start(dddd);

                }
            }
        }

        /// <summary>
        /// Grades every image file in a folder, in the order GetFiles returns, which is not
        /// guaranteed to be sorted. Each graded image becomes one grid row.
        /// </summary>
        private void DirectoryImageRead(string selectedpath)
        {
            open_omr_di = new System.IO.DirectoryInfo(selectedpath);
            FileInfo[] rgFiles = open_omr_di.GetFiles();
            // An empty folder shows a message and nothing is graded.
            if (rgFiles.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("OMR 이미지가 없습니다.", "확인");
                return;
            }
            int t = 0;
            while (t < rgFiles.Length)
            {
                string ifile = rgFiles[t].Name.ToString();
                string ext = System.IO.Path.GetExtension(ifile);
                // The extension check is case-insensitive; files that are not bmp, jpg, jpeg, gif
                // or png are skipped.
                if (ext.ToLower() != ".bmp" && ext.ToLower() != ".jpg" && ext.ToLower() != ".jpeg" && ext.ToLower() != ".gif" && ext.ToLower() != ".png")
                {
                    t++;
                    continue;
                }
                // Unreadable images come back null and are skipped without a message.
                Bitmap hbitmap = OmrGrading.ReadSheet(selectedpath + @"\" + ifile);
                if (hbitmap == null)
                {
                    t++;
                    continue;
                }
                GradingProcess(ref hbitmap);
                // Disposed as soon as grading ends because GradingProcess works on its own resized
                // copy.
                hbitmap.Dispose();
                t++;
            }
            MessageBox.Show("OMR 이 없습니다.", "확인");
        }

        /// <summary>
        /// Receives the helper notices. WM_COPYDATA is handled here and every other message goes to
        /// the base procedure. Any exception is shown in a message box.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                COPYDATASTRUCT buf;
                switch (m.Msg)
                {
                    case WM_COPYDATA: //WM_COPYDATA
                        // Copies the struct out of lParam.
                        buf = (COPYDATASTRUCT)(m.GetLParam(typeof(COPYDATASTRUCT)));
                        byte[] tmp = System.Text.Encoding.Default.GetBytes(buf.lpData);
                        COPYDATASTRUCT csd = new COPYDATASTRUCT();
                        csd.dwData = buf.dwData;
                        csd.cbData = tmp.Length;
                        csd.lpData = buf.lpData;
                        // 1002 and 1003 only show a message and stop.
                        if ((int)csd.dwData == 1002)
                        {
                            MessageBox.Show("OMR 이 없습니다.", "확인");
                            return;
                        }
                        //스캐너가 없습니다.
                        else if ((int)csd.dwData == 1003)
                        {
                            MessageBox.Show("사용가능한 스캐너가 없습니다.", "확인");
                            return;
                        }
                        else if ((int)csd.dwData == 2001)
                        {
                            // 2001 carries the total page count. The progress panel is centred on
                            // the form, shown and repainted at once, and its done counter starts
                            // at 0.
                            string totalcnt = csd.lpData;
                            pnl_pdftoimage.Top = this.Height / 2 - pnl_pdftoimage.Height / 2;
                            pnl_pdftoimage.Left = this.Width / 2 - pnl_pdftoimage.Width / 2;
                            pnl_pdftoimage.Visible = true;
                            pnl_pdftoimage.Refresh();
                            lbl_pdftoimage_complete.Text = "0";
                            lbl_pdftoimage_total.Text = totalcnt;
                            return;
                        }
                        else if ((int)csd.dwData == 2002)
                        {
                            // 2002 carries the number of pages converted so far.
                            string completecnt = csd.lpData;
                            lbl_pdftoimage_complete.Text = completecnt;
                        }
                        else if ((int)csd.dwData == 2003)
                        {
                            // 2003 carries the folder of extracted images. The panel is hidden and
                            // the folder is graded like a picked folder.
                            string imagefolder = csd.lpData;
                            pnl_pdftoimage.Visible = false;
                            DirectoryImageRead(imagefolder);
                        }

                        else
                        {
                            // A failure inside this block is caught here, so the outer handler is
                            // not reached for it.
                            try
                            {
                                // Any other code carries the full path of one scanned image. A
                                // file that fails to load or grade is told with a message.
                                string fullname = csd.lpData;
                                System.IO.FileStream fs = new System.IO.FileStream(fullname, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                Bitmap hbitmap = (Bitmap)Bitmap.FromStream(fs);

                                GradingProcess(ref hbitmap);
                                hbitmap.Dispose();
                                // The bitmap may read from its stream while it lives.
                                fs.Close();
                            }
                            catch (Exception ex) { MessageBox.Show(ex.Message); }
                            // Both breaks end the WM_COPYDATA case without calling base.WndProc.
                            break;
                        }
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Normalises one sheet image and reads its marks. The image is resized to a fixed size,
        /// rotated upright using the four corner marks, deskewed from the two top corners, and
        /// scaled against the layout's reference box. Then a 15×18 window around each mark position
        /// is sampled for dark pixels. Marked values are collected per info slot and per problem,
        /// the image is saved as JPEG, and AddGridResult scores it.
        /// </summary>
        private void GradingProcess(ref Bitmap hbitmap)
        {
            // Size of the sampling window per mark; the loops below widen it by 1 px on the left
            // and right and shift it 2 px down.
            const int rect_width = 15;
            const int rect_height = 18;
            PICNUM += 1;
            string image_filename = Operator.ToSafeString(hbitmap.Tag);
            int width, height;
            // Landscape input gets IMG_WIDTH×IMG_HEIGHT and portrait input the swapped pair, so
            // resizing never changes the orientation.
            if (hbitmap.Width > hbitmap.Height)
            {
                width = ClsImage.IMG_WIDTH;
                height = ClsImage.IMG_HEIGHT;
            }
            else
            {
                width = ClsImage.IMG_HEIGHT;
                height = ClsImage.IMG_WIDTH;
            }
            Bitmap image = ClsImage.ResizeBitmap(hbitmap, width, height, InterpolationMode.HighQualityBicubic);

            List<Point>[] range4Box = null;
            int convertNO = 0;

            //사각형 각도 찾기 시작 =====================================================================
            for (int try_cnt = 1; try_cnt <= 3; try_cnt++)
            {
                // Up to three attempts. convertNO counts corner lists that came back empty; two or
                // more empty lists widen the search area by 20 px and retry. For example, 90
                // becomes 110, then 130. One or no empty list ends the loop.
                range4Box = ClsImage.find4Box2(image, false, careawidth);
                convertNO = 0;
                if (range4Box[0].Count == 0) convertNO++;
                if (range4Box[1].Count == 0) convertNO++;
                if (range4Box[2].Count == 0) convertNO++;
                if (range4Box[3].Count == 0) convertNO++;
                if (convertNO >= 2)
                {
                    careawidth += 20;
                }
                else break;
            }
            string org_image_filename = string.Empty;
            // Scanner runs also keep the resized image before any rotation, with an _org suffix.
            if (cbo_CHEJUM.SelectedItem == "SCANNER")
            {
                org_image_filename = SAVE_OMR_PATH + @"\" + STARTTIME + "_" + PICNUM.ToString().PadLeft(4, '0') + "_org.jpg";
                image.Save(org_image_filename, ImageFormat.Jpeg);
            }

            // With all four corners found, their point lists decide the orientation. Each dis
            // value multiplies the x step between a corner's first two points by the y step
            // between its second and third.
            if (range4Box[0].Count > 0 && range4Box[1].Count > 0 && range4Box[2].Count > 0 && range4Box[3].Count > 0)
            {
                //마크가 지정된 꼭지점 순서로 놓여 있는지 판단
                int[] dis = new int[4];
                dis[0] = (range4Box[0][1].X - range4Box[0][0].X) * (range4Box[0][2].Y - range4Box[0][1].Y);
                dis[1] = (range4Box[1][1].X - range4Box[1][0].X) * (range4Box[1][2].Y - range4Box[1][1].Y);
                dis[2] = (range4Box[2][1].X - range4Box[2][0].X) * (range4Box[2][2].Y - range4Box[2][1].Y);
                dis[3] = (range4Box[3][1].X - range4Box[3][0].X) * (range4Box[3][2].Y - range4Box[3][1].Y);

                // Corners 0 and 1 both larger than 2 and 3 means the sheet is already upright.
                if (dis[0] > dis[3] && dis[0] > dis[2] && dis[1] > dis[2] && dis[1] > dis[3])
                {

                }
                else
                {
                    //갯수로 직사각형의 상우하좌를 판단할 수 없을것 같아서 일단 큰 달형이 있으면 이것을 기준으로 회전시킴
                    if (dis[0] > dis[1] && dis[0] > dis[2] && dis[3] > dis[1] && dis[3] > dis[2])
                    {
                        // The larger pair decides the turn: 0 and 3 rotate by 90°, 1 and 2 by
                        // 270°, and 2 and 3 by 180°. Any other pattern leaves the image as it is.
                        image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }
                    else if (dis[1] > dis[0] && dis[1] > dis[3] && dis[2] > dis[0] && dis[2] > dis[3])
                    {
                        image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }
                    else if (dis[2] > dis[0] && dis[2] > dis[1] && dis[3] > dis[0] && dis[3] > dis[1])
                    {
                        image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                }
            }
            else
            {
                // Without all four corners, a portrait image is turned 270° to landscape so the
                // corner search regions below apply.
                if (image.Height > image.Width)
                {
                    image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }

            }
            //사각형 꼭지점 위치 확인
            List<Point>[] image_horizon_range = new List<Point>[4];
            // Pixel access for the deskew step. It is unlocked on both branches before the image
            // is read or replaced.
            FastBitmap image_color2 = new FastBitmap(image);
            image_color2.LockImage();
            // Top-left and top-right corners, each searched in a square from 15 px to careawidth
            // in from its corner.
            image_horizon_range[0] = ClsImage.RecognitionCorner2(image, image_color2, 15, careawidth, 15, careawidth, 1);
            image_horizon_range[1] = ClsImage.RecognitionCorner2(image, image_color2, image.Width - careawidth, image.Width - 15, 15, careawidth, 1);
            if (image_horizon_range[0].Count == 0 || image_horizon_range[1].Count == 0)
            {
                image_color2.UnlockImage();
            }
            else
            {
                image_color2.UnlockImage();
                // The sheet is only rotated when the two top corners differ by at least 3 px in y.
                // For example, (40,40) and (1640,56) differ by 16, giving atan2(16, 1600) ≈
                // 0.573°, and the image is rotated by -0.573°.
                int top_diff = image_horizon_range[1][0].Y - image_horizon_range[0][0].Y;
                if (Math.Abs(top_diff) >= 3)
                {
                    float angle = (float)Math.Atan2((double)(image_horizon_range[1][0].Y - image_horizon_range[0][0].Y), (double)(image_horizon_range[1][0].X - image_horizon_range[0][0].X)) * 180 / 3.14159f;
                    image = ClsImage.rotateImage(image, angle * -1);
                }
            }

            //위치 비율 계산
            FastBitmap image_color = new FastBitmap(image);
            image_color.LockImage();
           
            image_horizon_range[0] = ClsImage.RecognitionCorner2(image, image_color, 15, careawidth, 15, careawidth, 1);
            image_horizon_range[1] = ClsImage.RecognitionCorner2(image, image_color, image.Width - careawidth, image.Width-15, 15, careawidth, 1);
            // The bottom-right search runs to 10 px from the right edge and to the bottom edge
            // itself, a little further than the other corners.
            image_horizon_range[2] = ClsImage.RecognitionCorner2(image, image_color, image.Width - careawidth, image.Width-10, image.Height - careawidth - 10, image.Height, -1);
            image_horizon_range[3] = ClsImage.RecognitionCorner2(image, image_color, 15, careawidth, image.Height - careawidth, image.Height - 15, -1);

            // Defaults used when any corner is missing: no offset, 1.003 horizontal scale and 1
            // vertical scale.
            int MARGIN_X = 0;
            int MARGIN_Y = 0;
            double MARGIN_WIDTH = 1.003;
            double MARGIN_HEIGHT = 1;
            if (image_horizon_range[0].Count > 0 && image_horizon_range[1].Count > 0 && image_horizon_range[2].Count > 0 && image_horizon_range[3].Count > 0)
            {
                // Offset and scale map layout coordinates onto this image. With reference X1 = 50,
                // X2 = 1650 and detected corners at 60 and 1668, MARGIN_X = 10 and MARGIN_WIDTH =
                // 1608/1600×1.001 ≈ 1.006. A mark at O_LEFT 400 then lands at 412.
                MARGIN_X = image_horizon_range[0][0].X - O_BOX_X1;
                MARGIN_Y = image_horizon_range[0][0].Y - O_BOX_Y1;
                MARGIN_WIDTH = ((double)(image_horizon_range[1][0].X - image_horizon_range[0][0].X) * 1 / (double)(O_BOX_X2 - O_BOX_X1) * 1.001);
                MARGIN_HEIGHT = ((double)(image_horizon_range[3][0].Y - image_horizon_range[0][0].Y) * 1 / (double)(O_BOX_Y2 - O_BOX_Y1));
            }
            // A pixel is dark when all three channels are at or below this level: 150 for colour,
            // 135 for black-and-colour and 95 for black.
            int DARK_LEVEL = 150;
            if (rdo_color.Checked) DARK_LEVEL = 150;
            else if (rdo_blackcolor.Checked) DARK_LEVEL = 135;
            else DARK_LEVEL = 95;
            int OX_i = 0;
            // Dark pixels needed for a filled mark: 30 in colour mode, 65 in black-and-colour mode
            // and 70 in black mode, out of at most 19×18 = 342 pixels sampled.
            int DARK_POINTS = 30;
            if (rdo_black.Checked) DARK_POINTS = 70;
            else if (rdo_blackcolor.Checked) DARK_POINTS = 65;
            // One slot per info number and one per problem. A null slot means nothing was marked
            // there.
            string[] marking_info = new string[INFO_CNT];
            string[] marking_munhang = new string[MUNHANG_CNT];
            string[] marking_munhang_ox = new string[MUNHANG_CNT];
            int[] marking_mhpcnt = new int[MUNHANG_CNT];

            //마크값
            Array.Clear(marking_info, 0, INFO_CNT);
            Array.Clear(marking_munhang, 0, MUNHANG_CNT);
            Array.Clear(marking_munhang_ox, 0, MUNHANG_CNT);
            // One pass over every mark position of the layout, in tbomrbogi row order, which is
            // also the order multiple marks are joined in.
            for (int i = 0; i < tbomrbogi.Rows.Count; i++)
            {
                string o_gubun = tbomrbogi.Rows[i]["O_GUBUN"].ToString();
                int o_bunho = Convert.ToInt32(tbomrbogi.Rows[i]["O_BUNHO"]);
                string mh_gubun = Operator.ToSafeString(tbomrbogi.Rows[i]["O_MH_GUBUN"]);
                string bogi_idx = tbomrbogi.Rows[i]["O_BOGIINDEX"].ToString();
                // Layout coordinates are scaled and then shifted by the detected top-left offset.
                int top = (int)(Convert.ToInt32(tbomrbogi.Rows[i]["O_TOP"]) * (double)MARGIN_HEIGHT) + MARGIN_Y;
                int left = (int)(Convert.ToInt32(tbomrbogi.Rows[i]["O_LEFT"]) * (double)MARGIN_WIDTH) + MARGIN_X;

                OX_i = 0;
                for (int tj = top + 2; tj <= (top + rect_height + 2); tj++)
                {
                    for (int li = left - 1; li <= (left + rect_width + 1); li++)
                    {
                        // Pixels outside the image are skipped, so marks near an edge are judged
                        // on fewer pixels.
                        if (li < 0 || li >= (image.Width)) continue;
                        if (tj < 0 || tj >= (image.Height)) continue;
                        var color = image_color.GetPixel(li, tj);
                        var cr = color.R;
                        var cg = color.G;
                        var cb = color.B;

                        if (cr <= DARK_LEVEL && cg <= DARK_LEVEL && cb <= DARK_LEVEL)
                        {
                            OX_i += 1;
                            // Only the column loop stops here. The next row adds the next dark
                            // pixel and stops again, so the count never falls below the threshold
                            // once it is reached.
                            if (OX_i >= DARK_POINTS) break;
                        }
                    }
                }

                if (OX_i >= DARK_POINTS)
                {
                    bool m_correct = false;
                    if (o_gubun == "info")
                    {
                        // Info marks overwrite, so with several marks in one slot the last in row
                        // order is kept.
                        marking_info[o_bunho - 1] = bogi_idx;
                    }
                    else if (o_gubun == "munhang" || o_gubun == "munhang1" || o_gubun == "munhang2")
                    {
                        // Multiple-choice marks on one problem are joined with "^"; marks 2 then 4
                        // give "2^4". Numbers beyond MUNHANG_CNT are ignored.
                        if (mh_gubun == "1")
                        {
                            if (o_bunho <= MUNHANG_CNT)
                            {
                                if (marking_munhang[o_bunho - 1] != null) m_correct = true;
                                if (!m_correct) marking_munhang[o_bunho - 1] = bogi_idx;
                                else marking_munhang[o_bunho - 1] += "^" + bogi_idx;
                            }
                        }
                        else
                        {
                            // Subjective number k goes to slot GA_MUNHANG_CNT + k - 1. With 20
                            // multiple-choice problems, subjective 3 fills slot 22, that is
                            // problem 23. A later mark replaces an earlier one.
                            if (o_bunho + GA_MUNHANG_CNT <= MUNHANG_CNT)
                            {
                                marking_munhang[o_bunho + GA_MUNHANG_CNT - 1] = bogi_idx;
                            }
                        }
                    }
                }
            }
            image_color.UnlockImage();
            image_color = null;
            // Holds the test sheet title (SelectedText), the same name used for the SAVE_OMR_PATH
            // folder.
            string ts_idx = cbo_testsheet.SelectedText;
            // The file is saved into SAVE_OMR_PATH, and Tag gets the same file relative to the
            // image path. Scanner runs name it STARTTIME_0007.jpg; other runs keep the source
            // file's name. Opening and uploading join txt_imgpath with this relative name.
            if (cbo_CHEJUM.SelectedItem == "SCANNER")
            {
                image_filename = SAVE_OMR_PATH + @"\" + STARTTIME + "_" + PICNUM.ToString().PadLeft(4, '0') + ".jpg";
                image.Tag = ts_idx + "\\" + STARTTIME + "_" + PICNUM.ToString().PadLeft(4, '0') + ".jpg";
            }
            else
            {
                image_filename = SAVE_OMR_PATH + @"\" + System.IO.Path.GetFileName(Operator.ToSafeString(hbitmap.Tag));
                image.Tag = ts_idx + "\\" + System.IO.Path.GetFileName(Operator.ToSafeString(hbitmap.Tag));
            }
            image.Save(image_filename, ImageFormat.Jpeg);

            // The Tag string becomes TR_OMR_IMAGE of the new row.
            AddGridResult(marking_info, marking_munhang, marking_munhang_ox, marking_mhpcnt, image.Tag.ToString());
            image.Dispose();
        }

        /// <summary>
        /// Adds one grid row for a graded sheet. It fills the student number and name from the info
        /// marks, scores every problem against tbtestprob, stamps the session fields and colours
        /// cells that need checking.
        /// </summary>
        private void AddGridResult(string[] marking_info, string[] marking_munhang, string[] marking_munhang_ox, int[] marking_mhpcnt, string filename)
        {
            tbtestresult.AddRow();
            // RowPosition is read as the index of the row just added; all writes below go to it.
            int r = tbtestresult.RowPosition;
            tbtestresult.Rows[r]["ROWNO"] = tbtestresult.Rows.Count;
            for (int i = 0; i < tbomrinfoitem.Rows.Count; i++)
            {
                // Only info items 0 to 5 are evaluated, and only items 0 and 1 are written to the
                // row.
                if (i > 5)
                {

                }
                else
                {
                    int st = System.Convert.ToInt32(tbomrinfoitem.Rows[i]["O_ST_IDX"]);
                    int en = System.Convert.ToInt32(tbomrinfoitem.Rows[i]["O_EN_IDX"]);
                    string val = "";
                    // Joins marked values over the item's 1-based range, with a space for each
                    // empty slot. A range 1..3 with slot 2 empty gives "A B" for marks A and B.
                    for (int j = st; j <= en; j++)
                    {
                        if (marking_info[j - 1] != null)
                            val += marking_info[j - 1];
                        else
                            val += " ";

                    }
                    //서버로 가져가서 병합하는 로직 있음
                    //여기에서 조합 가능한 글자는 조합함
                    var containsJaso = false;
                    char[] values = val.ToCharArray();
                    foreach (char letter in values)
                    {
                        // Any character of Unicode category OtherLetter switches on the merge of
                        // letter parts below.
                        if (Char.GetUnicodeCategory(letter) == System.Globalization.UnicodeCategory.OtherLetter)
                        {
                            containsJaso = true;
                            break;
                        }
                    }
                    if (containsJaso)
                    {
                        string val2 = "";
                        string x1 = "";
                        string x2 = "";
                        string x3 = "";
                        string x4 = "";
                        // Merging takes three characters at a time; a seven-character value gives
                        // groups at 0, 3 and 6. Substring past the end throws and is caught as "".
                        // A group whose first character is blank is dropped.
                        for (int k = 0; k < val.Length; k = k + 3)
                        {
                            try
                            {
                                x2 = val.Substring(k, 1);
                            }
                            catch
                            {
                                x2 = "";
                            }
                            try
                            {
                                x3 = val.Substring(k + 1, 1);
                            }
                            catch
                            {
                                x3 = "";
                            }
                            try
                            {
                                x4 = val.Substring(k + 2, 1);
                            }
                            catch
                            {
                                x4 = "";
                            }
                            if (x2.Trim() != "")
                                val2 += ClsUtil.MergeJaso(x2, x3, x4);
                        }
                        val = val2;
                    }
                    // Item 0 is the student number (trimmed) and item 1 the name (kept as is).
                    if (i == 0)
                        tbtestresult.Rows[r]["TR_STU_NO"] = val.Trim();
                    if (i == 1)
                        tbtestresult.Rows[r]["TR_M_NAME"] = val;
                }
            }

            double jumsu = 0;
            // Scores each problem in the order of tbtestprob.
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                string tmp_ans = marking_munhang[i - 1];
                if (tmp_ans == null) tmp_ans = "";
                if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                {
                    // Multiple-choice answers must equal TP_ANSWER exactly after "^" becomes ",".
                    // Marks "2^4" match an answer of "2,4" but not "4,2", and a partial answer
                    // scores 0.
                    if (tmp_ans.Replace("^", ",") != tbtestprob.Rows[i - 1]["TP_ANSWER"].ToString())
                    {
                        marking_munhang_ox[i - 1] = "X";
                        tbtestresult.Rows[r]["TR_PSC" + i.ToString()] = "0";
                    }
                    else
                    {
                        marking_munhang_ox[i - 1] = "O";
                        // Correct answers earn TP_BAEJUM; a blank TP_BAEJUM still shows as correct
                        // but adds nothing.
                        tbtestresult.Rows[r]["TR_PSC" + i.ToString()] = tbtestprob.Rows[i - 1]["TP_BAEJUM"];
                        if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_BAEJUM"]) != "")
                            jumsu += System.Convert.ToDouble(tbtestprob.Rows[i - 1]["TP_BAEJUM"]);
                    }
                    tbtestresult.Rows[r]["TR_ANS" + i.ToString()] = tmp_ans.Replace("^", ",");
                }
                else
                {
                    marking_munhang_ox[i - 1] = "";
                    // For subjective problems the marked value is itself the score and goes to
                    // TR_PSC; the answer cell stays blank.
                    jumsu += Operator.ToSafeDouble(tmp_ans);
                    tbtestresult.Rows[r]["TR_PSC" + i.ToString()] = tmp_ans;
                    tbtestresult.Rows[r]["TR_ANS" + i.ToString()] = "";
                }

            }
            // Rounding to 5 decimals removes floating-point tails such as 0.1 + 0.2 =
            // 0.30000000000000004.
            jumsu = Math.Round(jumsu, 5);
            tbtestresult.Rows[r]["TR_TSCORE"] = jumsu;
            tbtestresult.Rows[r]["IMGVIEW"] = "보기";
            tbtestresult.Rows[r]["TR_OMR_IMAGE"] = filename;
            tbtestresult.Rows[r]["TR_CLASS_NAME"] = txt_CLASS_NAME.Text;
            tbtestresult.Rows[r]["TR_TESTDT"] = txt_TESTDATE.Text;
            tbtestresult.Rows[r]["TR_TS_IDX"] = cbo_testsheet.SelectedItem;
            tbtestresult.Rows[r]["TR_BRANCH"] = dataConn.M_BRANCH;
            tbtestresult.Rows[r]["TR_TIME_STAMP"] = txt_TIMESTAMP.Text;
            // A blank name or student number turns orange so it can be filled in before saving.
            if (Operator.ToSafeString(tbtestresult.Rows[r]["TR_M_NAME"]).Trim() == "")
                grd_testresult.Rows[r].Cells["TR_M_NAME"].Style.BackColor = Color.Orange;
            if (Operator.ToSafeString(tbtestresult.Rows[r]["TR_STU_NO"]).Trim() == "")
                grd_testresult.Rows[r].Cells["TR_STU_NO"].Style.BackColor = Color.Orange;
            // Wrong multiple-choice answers are coloured by cause: orange when blank, light salmon
            // when several marks were read ("^"), and red text for a single wrong mark.
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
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
            // Lets the grid repaint between sheets of a long folder run. Other queued events can
            // run at this point too.
            Application.DoEvents();
        }

        /// <summary>
        /// Places the path panel just above the button, right-aligned with it, and shows it.
        /// </summary>
        private void btn_imgpath_set_Click(object sender, EventArgs e)
        {
            pnl_imgpath_set.Top = pnl_start.Top + btn_imgpath_set.Top - pnl_imgpath_set.Height - 3;
            pnl_imgpath_set.Left = pnl_start.Left + btn_imgpath_set.Left + btn_imgpath_set.Width - pnl_imgpath_set.Width;
            pnl_imgpath_set.Visible = true;
        }

        /// <summary>
        /// Hides the path panel and stores the path in IMAGE_PATH, so Load uses it next time.
        /// </summary>
        private void btn_imgpath_close_Click(object sender, EventArgs e)
        {
            pnl_imgpath_set.Visible = false;
            dataConn cook = new dataConn();
            bool loc_chk_result = cook.SetCookie(dataConn.Domain, "IMAGE_PATH", txt_imgpath.Text);
        }

        /// <summary>
        /// Clears only the local rows; nothing is deleted on the server.
        /// </summary>
        private void btn_clear_Click(object sender, EventArgs e)
        {
            tbtestresult.ClearData();
        }

        /// <summary>
        /// Sends code 1001 with the text DEVSTOP to the window titled scnTW. cbData counts the
        /// trailing null byte as well.
        /// </summary>
        private void btn_dev_stop_Click(object sender, EventArgs e)
        {
            string msg = "DEVSTOP";
            IntPtr hwnd = FindWindow(null, "scnTW"); //클라이언트 윈도우 핸들을 얻는다.
            byte[] buf = System.Text.Encoding.Default.GetBytes(msg);

            COPYDATASTRUCT csd = new COPYDATASTRUCT();
            csd.dwData = (IntPtr)1001;
            csd.cbData = buf.Length + 1;
            csd.lpData = msg;
            IntPtr return_val = SendMessage(hwnd, WM_COPYDATA, IntPtr.Zero, ref csd);//전송

        }

        /// <summary>
        /// Lets the user pick a new image folder. A dialog that returns no path leaves the text
        /// unchanged.
        /// </summary>
        private void btn_imgpath_Click(object sender, EventArgs e)
        {
            var openfileDialog = new FolderBrowserDialog();
            openfileDialog.ShowDialog();
            if (openfileDialog.SelectedPath != "")
                this.txt_imgpath.Text = openfileDialog.SelectedPath;
        }

        /// <summary>
        /// A click on the image column opens a viewer for that row's saved image, if the file
        /// exists under the current image path.
        /// </summary>
        private void grd_testresult_CellMouseClick(int row, int col, string col_id)
        {
            if (col_id == "IMGVIEW")
            {
                string imagename = Operator.ToSafeString(tbtestresult.Rows[row]["TR_OMR_IMAGE"]).Trim();
                if (!System.IO.File.Exists(txt_imgpath.Text + @"\" + imagename))
                {
                    MessageBox.Show("파일이 없습니다.", "확인");
                }
                else
                {
                    frmImageView ct = new frmImageView();
                    ct.stu_no = Operator.ToSafeString(tbtestresult.Rows[row]["TR_STU_NO"]);
                    ct.m_name = Operator.ToSafeString(tbtestresult.Rows[row]["TR_M_NAME"]);
                    ct.imagefilename = txt_imgpath.Text + @"\" + imagename;
                    ct.munhang_cnt = MUNHANG_CNT;
                    ct.row = row;
                    ct.tbtestprob = tbtestprob;
                    string ts_ans_str = string.Empty;
                    // Builds the viewer's answer string, one value per problem joined with "|".
                    // Multiple-choice problems give TR_ANS and subjective ones give TR_PSC. Three
                    // problems could give "3|1,4|5", the same format grd_testresult_answer_reset
                    // splits.
                    for (int i = 1; i <= MUNHANG_CNT; i++)
                    {
                        if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                            ts_ans_str += (i == 1 ? "" : "|") + Operator.ToSafeString(tbtestresult.Rows[row]["TR_ANS" + i.ToString()]);
                        else
                            ts_ans_str += (i == 1 ? "" : "|") + Operator.ToSafeString(tbtestresult.Rows[row]["TR_PSC" + i.ToString()]);
                    }
                    ct.ts_ans_str = ts_ans_str;
                    ct.parentForm = this;
                    ct.Init();
                    ct.WindowState = FormWindowState.Normal;
                    ct.Show();

                }

            }
        }

        /// <summary>
        /// Writes corrected values back into a row and rescores it. The string uses the "|" format
        /// built in grd_testresult_CellMouseClick and must have at least MUNHANG_CNT parts.
        /// </summary>
        public void grd_testresult_answer_reset(string ts_ans_str, int row, string stu_no, string m_name)
        {
            tbtestresult.Rows[row]["TR_STU_NO"] = stu_no;
            tbtestresult.Rows[row]["TR_M_NAME"] = m_name;

            string[] ts_ans = ts_ans_str.Split(new char[] { '|' });
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                {
                    tbtestresult.Rows[row]["TR_ANS" + i.ToString()] = ts_ans[i - 1];
                }
                else
                {
                    tbtestresult.Rows[row]["TR_PSC" + i.ToString()] = ts_ans[i - 1];
                }
            }
            // Scratch arrays only; OneRowCheJum refills them from the row.
            string[] marking_munhang = new string[MUNHANG_CNT];
            string[] marking_munhang_ox = new string[MUNHANG_CNT];
            OneRowCheJum(row, ref marking_munhang, ref marking_munhang_ox);

        }

        /// <summary>
        /// Rescores one row from its grid values. Multiple-choice answers come from TR_ANS and
        /// subjective scores from TR_PSC. It rewrites TR_TSCORE and recolours the answer cells.
        /// Unlike AddGridResult, TR_PSC of multiple-choice problems is left as it is.
        /// </summary>
        private void OneRowCheJum(int row, ref string[] marking_munhang, ref string[] marking_munhang_ox)
        {
            double jumsu = 0;
            Array.Clear(marking_munhang, 0, MUNHANG_CNT);
            Array.Clear(marking_munhang_ox, 0, MUNHANG_CNT);
            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                    marking_munhang[i - 1] = tbtestresult.Rows[row]["TR_ANS" + i.ToString()].ToString();
                else
                    marking_munhang[i - 1] = tbtestresult.Rows[row]["TR_PSC" + i.ToString()].ToString();
                string tmp_ans = marking_munhang[i - 1];

                if (Operator.ToSafeString(tbtestprob.Rows[i - 1]["TP_MH_GUBUN"]) == "1")
                {
                    // Same exact-match rule as in AddGridResult; grid values already use commas,
                    // so the Replace has no effect on them.
                    if (tmp_ans.Replace("^", ",") != tbtestprob.Rows[i - 1]["TP_ANSWER"].ToString())
                        marking_munhang_ox[i - 1] = "X";
                    else
                    {
                        marking_munhang_ox[i - 1] = "O";
                        jumsu += Operator.ToSafeDouble(tbtestprob.Rows[i - 1]["TP_BAEJUM"]);
                    }
                }
                else
                {
                    marking_munhang_ox[i - 1] = "";
                    // Subjective scores are added here as numbers, fractions included.
                    jumsu += Operator.ToSafeDouble(tmp_ans);
                }
            }
            // Rounded to 5 decimals, as in AddGridResult.
            jumsu = Math.Round(jumsu, 5);
            tbtestresult.Rows[row]["TR_TSCORE"] = jumsu;

            for (int i = 1; i <= MUNHANG_CNT; i++)
            {
                if (marking_munhang_ox[i - 1] == "X")
                {
                    if (marking_munhang[i - 1] == null || marking_munhang[i - 1].Trim() == "")
                        this.grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.Orange;
                    else if (marking_munhang[i - 1].IndexOf(",") >= 0)
                        this.grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.LightSalmon;
                    else
                        this.grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.ForeColor = Color.Red;

                }
                else
                {
                    // Cells not marked wrong lose their back colour unless it is LightSkyBlue.
                    if (this.grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor != Color.LightSkyBlue)
                    {
                        this.grd_testresult.Rows[row].Cells["TR_ANS" + i.ToString()].Style.BackColor = Color.Empty;
                    }
                }
            }

        }

        /// <summary>
        /// Saves every grid row in one request, then uploads images, refreshes the usage count and
        /// reloads from the server. Nothing is sent if any row lacks a student number. Rows without
        /// a name are sent only after the user confirms.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            dataConn cookie = new dataConn();
            string postStr = string.Empty;
            string grade = ((frmFrame)parentForm).get_gr_count();

            if (Operator.ToSafeInt(grade) <= 0)
            {
                MessageBox.Show("잔여 사용 가능 건수가 없습니다. 이용료 결제 후 진행해 주시기 바랍니다.", "확인");
                return;
            }
            if (tbtestresult.Rows.Count == 0)
            {
                MessageBox.Show("데이터가 없습니다.", "확인");
                return;
            }

            if (DialogResult.Yes != MessageBox.Show("결과자료를 저장하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            StringBuilder sb4 = new StringBuilder();
            StringBuilder sb5 = new StringBuilder();
            string ts_idx = cbo_testsheet.SelectedItem;
            postStr = string.Empty;
            // One 10-digit id for the whole batch, sent with every row and with the T02 block.
            string post_uid = getRandomString();
            bool bExist = false;
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                DataRow dr = tbtestresult.Rows[i];
                if (Operator.ToSafeString(dr["TR_M_NAME"]) == "")
                {
                    bExist = true;
                }
                if (Operator.ToSafeString(dr["TR_STU_NO"]) == "")
                {
                    // Stops at the first row without a student number, before anything is sent.
                    System.Windows.Forms.MessageBox.Show("학번이 없는 학생이 있습니다. 수정 후 다시 시도하여 주시기 바랍니다.");
                    return;
                }
                string probox = string.Empty;
                string ans = string.Empty;
                string psc = string.Empty;
                // Per problem, probox gets O, X or a space. ans gets the answer with "," turned
                // into "^" plus a separating comma, and psc gets the score plus a comma. Answers 3
                // (correct, 5 points), "1,4" (wrong) and subjective 7 give "OX ", "3,1^4,," and
                // "5,0,7,".
                for (int j = 1; j <= MUNHANG_CNT; j++)
                {
                    ans += dr["TR_ANS" + j.ToString()].ToString().Replace(",", "^") + (",");
                    if (Operator.ToSafeString(tbtestprob.Rows[j - 1]["TP_MH_GUBUN"]) == "1")
                    {
                        if (dr["TR_ANS" + j.ToString()].ToString().Replace("^", ",") != tbtestprob.Rows[j - 1]["TP_ANSWER"].ToString())
                        {
                            probox += "X";
                            psc += "0" + ",";
                        }
                        else
                        {
                            probox += "O";
                            psc += Operator.ToSafeString(tbtestprob.Rows[j - 1]["TP_BAEJUM"]) + (",");
                        }
                    }
                    else
                    {
                        probox += " ";
                        psc += dr["TR_PSC" + j.ToString()].ToString() + ",";
                    }
                }
                // Rows are written as hand-built JSON, one {"1":[{...}]} object each, joined by
                // commas. Text fields are URI-escaped. TR_TSCORE is taken from the row as
                // displayed.
                sb4.Append("\r\n" + "{\"1\":[{\r\n" +
                            "    \"TR_IDX\":\"" + Operator.ToSafeString(dr["TR_IDX"]).Trim() + "\",\r\n" +
                            "    \"TR_TS_IDX\":\"" + ts_idx + "\",\r\n" +
                            "    \"TR_BRANCH\":\"" + Operator.ToSafeString(dr["TR_BRANCH"]).Trim() + "\",\r\n" +
                            "    \"TR_STU_NO\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TR_STU_NO"]).Trim()) + "\",\r\n" +
                            "    \"TR_M_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TR_M_NAME"]).Trim()) + "\",\r\n" +
                            "    \"TR_CLASS_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TR_CLASS_NAME"]).Trim()) + "\",\r\n" +
                            "    \"TR_PROBOX\":\"" + probox + "\",\r\n" +
                            "    \"TR_ANSWER\":\"" + ans + "\",\r\n" +
                            "    \"TR_PSCORE\":\"" + psc + "\",\r\n" +
                            "    \"TR_TSCORE\":\"" + Operator.ToSafeString(dr["TR_TSCORE"]).Trim() + "\",\r\n" +
                            "    \"TR_TESTDT\":\"" + Operator.ToSafeString(dr["TR_TESTDT"]).Trim() + "\",\r\n" +
                            "    \"TR_TIME_STAMP\":\"" + Operator.ToSafeString(dr["TR_TIME_STAMP"]).Trim() + "\",\r\n" +
                            "    \"TR_OMR_IMAGE\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["TR_OMR_IMAGE"]).Trim()) + "\",\r\n" +
                            "    \"TR_UID\":\"" + post_uid + "\"\r\n" +
                            "}]}\r\n" + (i < (tbtestresult.Rows.Count - 1) ? "," : ""));
            }
            if (bExist)
            {
                if (DialogResult.Yes != MessageBox.Show("이름이 없는 학생이 있습니다. 이대로 저장하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                   return;
            }
            sb5.Append("\r\n" + "{\"1\":[{\r\n" +
                            "    \"TR_TS_IDX\":\"" + ts_idx + "\",\r\n" +
                            "    \"TR_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n" +
                            "    \"GR_COUNT\":\"0\",\r\n" +
                            "    \"TR_UID\":\"" + post_uid + "\"\r\n" +
                            "}]}\r\n");
            
            // Rows go under test_result_T01 and the batch summary under test_result_T02, in one
            // request.
            postStr = "{\"test_result_T01\":[" + sb4.ToString() + "],\"test_result_T02\":[" + sb5.ToString() + "]}";
            DataTable tr = cookie.requestData("/job_app/galteno/test_result_T01.aspx", postStr);
            // The first row of the reply carries RESULT and DESCRIPTION; anything other than "OK"
            // is shown as a failure.
            if (Operator.ToSafeString(tr.Rows[0]["RESULT"]) != "OK")
                MessageBox.Show("결과자료 저장에 실패하였습니다. [" + Operator.ToSafeString(tr.Rows[0]["DESCRIPTION"]) + "]");
            else
            {
                //동일 운영본원이 아닌 경우만 파일 업로드
                // The results are saved by then, so a failed upload is told and the save still
                // completes.
                try { if (BRANCHPAYCNT == 0) OmrImageFile_Upload(); }
                catch (WebException ex) { MessageBox.Show("이미지 업로드에 실패하였습니다. [" + ex.Message + "]"); }

                MessageBox.Show("결과자료 저장이 완료되었습니다.", "확인");
                ((frmFrame)parentForm).get_gr_count();
                // Reloads the saved rows from the server, replacing the local ones.
                btn_search_Click(null, null);

            }
        }
        /// <summary>
        /// Uploads each row's image file that exists under the current image path, one file at a
        /// time with a new WebClient each. The target folder on the server is
        /// /upload/omrm7image/&lt;branch&gt;/&lt;test sheet id&gt;/. A WebException ends the loop
        /// and reaches btn_save_Click, so later files are not sent.
        /// </summary>
        private void OmrImageFile_Upload()
        {
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                string local_path = txt_imgpath.Text;
                string imagename = Operator.ToSafeString(tbtestresult.Rows[i]["TR_OMR_IMAGE"]).Trim();
                if (System.IO.File.Exists(local_path + @"\" + imagename))
                {
                    WebClient client = new WebClient();
                    client.Credentials = CredentialCache.DefaultCredentials;
                    client.Encoding = System.Text.Encoding.UTF8;
                    client.UploadProgressChanged += new UploadProgressChangedEventHandler(UploadProgressCallback);
                    client.UploadFileCompleted += new UploadFileCompletedEventHandler(UploadFileCompleted);
                    byte[] responseBytes = System.IO.File.ReadAllBytes(local_path + @"\" + imagename);
                    string file_path = @"/upload/omrm7image/" + Operator.ToSafeString(tbtestresult.Rows[i]["TR_BRANCH"]).Trim() + "/" + cbo_testsheet.SelectedItem + "/";
                    Uri u = new Uri(dataConn.Domain + "/job_app/galteno/omr_imagefile_upload.aspx?file_path=" + file_path);
                    // Disposed in finally so the client is released even when the upload throws.
                    try { client.UploadFile(u, "POST", local_path + @"\" + imagename); }
                    finally { client.Dispose(); }
                }
            }
            
        }
        /// <summary>
        /// Progress as a whole percentage; 512 of 2048 bytes sent shows 25.
        /// </summary>
        private void UploadProgressCallback(object sender, UploadProgressChangedEventArgs e)
        {
            progressBar1.Value = int.Parse(Math.Truncate((double)e.BytesSent / e.TotalBytesToSend * 100).ToString());
        }

        /// <summary>
        /// Counts finished uploads and hides the panel once the count equals the number of grid
        /// rows.
        /// </summary>
        private void UploadFileCompleted(object sender, System.Net.UploadFileCompletedEventArgs e)
        {
            try
            {
                uploadfilecnt++;
                lbl_imagefileupload_complete.Text = uploadfilecnt.ToString();
                if (uploadfilecnt == tbtestresult.Rows.Count) pnl_imagefileupload.Visible = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Return Execption : " + ex);
            }
        }
        /// <summary>
        /// Five random numbers from 1 to 98, each padded to two digits, joined into 10 characters;
        /// 7 then 42 begins "0742".
        /// </summary>
        string getRandomString()
        {
            string returnRandoms = "";
            Random generator = new Random();
            for (int i = 0; i < 5; ++i)
                returnRandoms = returnRandoms + generator.Next(1, 99).ToString().PadLeft(2, '0');
            return returnRandoms;
        }

        /// <summary>
        /// Replaces the grid with saved results for the branch, test sheet, month and timestamp.
        /// The answer columns follow tbtestprob, so the test sheet chosen must be the one whose
        /// problems are loaded.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            if (cbo_testsheet.SelectedItem == "")
            {
                MessageBox.Show("시험지를 선택하여 주시기 바랍니다.", "확인");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            tbtestresult.ClearData();
            // The grid is detached while the table is refilled and rebound once all rows are in.
            grd_testresult.DataSource = null;
            clsDataTable tbtr = new clsDataTable();
            dataConn cookie = new dataConn();
            string postString = "IN_TR_BRANCH=" + dataConn.M_BRANCH + ",IN_TR_TS_IDX=" + cbo_testsheet.SelectedItem + ",IN_YYYYMM=" + cbo_yyyymm.SelectedItem + ",IN_TIME_STAMP=" + cbo_timestamp.SelectedItem;
            cookie.requestSData("/job_app/galteno/test_result_S01.aspx", postString, ref tbtr);
            for (int i = 0; i < tbtr.Rows.Count; i++)
            {
                tbtestresult.AddRow();
                int r = tbtestresult.RowPosition;
                tbtestresult.Rows[r]["ROWNO"] = (i + 1).ToString();
                tbtestresult.Rows[r]["TR_M_NAME"] = tbtr.Rows[i]["TR_M_NAME"];
                tbtestresult.Rows[r]["TR_STU_NO"] = tbtr.Rows[i]["TR_STU_NO"];
                tbtestresult.Rows[r]["TR_CLASS_NAME"] = tbtr.Rows[i]["TR_CLASS_NAME"];
                tbtestresult.Rows[r]["TR_TSCORE"] = tbtr.Rows[i]["TR_TSCORE"];
                tbtestresult.Rows[r]["IMGVIEW"] = "보기";
                tbtestresult.Rows[r]["TR_IDX"] = tbtr.Rows[i]["TR_IDX"];
                tbtestresult.Rows[r]["TR_TS_IDX"] = tbtr.Rows[i]["TR_TS_IDX"];
                tbtestresult.Rows[r]["TR_BRANCH"] = tbtr.Rows[i]["TR_BRANCH"];
                tbtestresult.Rows[r]["TR_OMR_IMAGE"] = tbtr.Rows[i]["TR_OMR_IMAGE"];
                tbtestresult.Rows[r]["TR_TESTDT"] = tbtr.Rows[i]["TR_TESTDT"];
                tbtestresult.Rows[r]["TR_TIME_STAMP"] = tbtr.Rows[i]["TR_TIME_STAMP"];
                tbtestresult.Rows[r]["TR_UID"] = tbtr.Rows[i]["TR_UID"];

                // Saved answers use "^" inside an answer and "," between problems; splitting on
                // "," and restoring "^" to "," gives the grid form back. Problems beyond the saved
                // list stay blank.
                string[] ans = tbtr.Rows[i]["TR_ANSWER"].ToString().Split(new char[] { ',' });
                string[] psc = tbtr.Rows[i]["TR_PSCORE"].ToString().Split(new char[] { ',' });
                int j = 1;
                while (j <= MUNHANG_CNT)
                {
                    if (j > ans.Length)
                    {
                    }
                    else
                    {
                        tbtestresult.Rows[r]["TR_ANS" + j.ToString()] = ans[j - 1].Replace("^", ",");
                        tbtestresult.Rows[r]["TR_PSC" + j.ToString()] = psc[j - 1];
                    }
                    j++;
                }
                
                // btn_excel_Click treats any non-empty _status as unsaved, so rows loaded from the
                // server are cleared to "".
                tbtestresult.Rows[r]["_status"] = "";
            }
            // -1 leaves no row selected.
            tbtestresult.RowPosition = -1;
            grd_testresult.DataSource = tbtestresult;
            // Grid row i matches server row i because rows were added in order. Multiple-choice
            // answers flagged X in TR_PROBOX get red text.
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                for (int j = 1; j <= MUNHANG_CNT; j++)
                {
                    if (Operator.ToSafeString(tbtestprob.Rows[j - 1]["TP_MH_GUBUN"]) == "1")
                    {
                        string probox = Operator.SafeSubString(tbtr.Rows[i]["TR_PROBOX"].ToString(), j - 1, 1);
                        if (probox == "X")
                        {
                            grd_testresult.Rows[i].Cells["TR_ANS" + j.ToString()].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Any cell edit triggers a rescore of its row.
        /// </summary>
        private void grd_testresult_CellEndEdit(int row, int col, string col_id)
        {
            string[] marking_munhang = new string[MUNHANG_CNT];
            string[] marking_munhang_ox = new string[MUNHANG_CNT];
            OneRowCheJum(row, ref marking_munhang, ref marking_munhang_ox);
        }

        /// <summary>
        /// Deletes the selected row. A row with a TR_IDX exists on the server and is deleted there
        /// first; if that fails the local row stays. Rows never saved are only removed locally.
        /// </summary>
        private void btn_delete_Click(object sender, EventArgs e)
        {
            int row = tbtestresult.RowPosition;
            if (row < 0)
            {
                System.Windows.Forms.MessageBox.Show("선택된 데이터가 없습니다. 마우스로 삭제할 결과 데이터를 클릭하신 다음 삭제 버튼을 눌러주시기 바랍니다.");
                return;
            }
            if (DialogResult.Yes != MessageBox.Show("선택된 결과 데이터를 정말 삭제 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            StringBuilder sb5 = new StringBuilder();
            DataRow dr = tbtestresult.Rows[row];
            if (Operator.ToSafeString(dr["TR_IDX"]).Trim() != "")
            {
                sb5.Append("{\"4\":[{\r\n"+
                            "\"TR_IDX\":\"" + Operator.ToSafeString(dr["TR_IDX"]).Trim() + "\",\r\n"+
                            "\"TR_TS_IDX\":\"" + cbo_testsheet.SelectedItem + "\"\r\n"+
                            "}]}");
                string postStr = "{\"test_result_delete_T01\":[" + sb5.ToString() + "]}";
                dataConn cookie = new dataConn();
                DataTable tr = cookie.requestData("/job_app/galteno/test_result_T01.aspx", postStr);
                if (Operator.ToSafeString(tr.Rows[0]["RESULT"]) != "OK")
                {
                    MessageBox.Show("자료 삭제에 실패하였습니다. [" + Operator.ToSafeString(tr.Rows[0]["DESCRIPTION"]) + "]");
                    return;
                }
            }
            tbtestresult.Rows.RemoveAt(row);

        }

        /// <summary>
        /// Opens the TWAIN source selection dialog of the session made in Load.
        /// </summary>
        private void btn_scanner_select_Click(object sender, EventArgs e)
        {
            tw.Select();
        }

        /// <summary>
        /// Exports the grid to an .xlsx file through Excel automation. Any unsaved row blocks the
        /// export.
        /// </summary>
        private void btn_excel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                if (Operator.ToSafeString(tbtestresult.Rows[i]["_status"]) != "")
                {
                    System.Windows.Forms.MessageBox.Show("저장되어 있지 않은 데이터가 있습니다. 저장 후 다시 시도하여 주시기 바랍니다.", "확인");
                    return;
                }
            }
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "엑셀파일|*.xlsx";
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog.ShowDialog();
            if (saveFileDialog.FileName == "") return;
            object optionalValue = System.Reflection.Missing.Value;
            string[] Header = new string[grd_testresult.ColumnCount];
            // Header texts are read from column 1 on; column 0 is never exported.
            for (int i = 1; i < grd_testresult.ColumnCount; i++) Header[i] = grd_testresult.Columns[i].HeaderText.ToString();
            Microsoft.Office.Interop.Excel.Application excelapp = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Starts Excel through COM by class id and keeps it hidden.
                excelapp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                excelapp.Visible = false;
                bool waiting = true;
                // Polls once a second until Excel is ready and a test workbook can be added and
                // closed. A failed try is swallowed and the loop tries again.
                while (waiting)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                    if (excelapp.Ready)
                    {
                        try
                        {
                            Microsoft.Office.Interop.Excel._Workbook workbook = excelapp.Workbooks.Add();
                            workbook.Close(false, optionalValue, optionalValue);
                            workbook = null;
                            waiting = false;
                        }
                        catch
                        {
                        }
                    }

                }
                Cursor.Current = Cursors.WaitCursor;
                Microsoft.Office.Interop.Excel._Workbook _workbook = excelapp.Workbooks.Add("");
                Microsoft.Office.Interop.Excel._Worksheet _Sheet = (Microsoft.Office.Interop.Excel._Worksheet)_workbook.ActiveSheet;
                int irow;
                int icol = 0;
                // Exported columns skip hidden ones and index 6. icol counts only the kept
                // columns, so Excel columns stay contiguous.
                for (int j = 1; j < grd_testresult.ColumnCount; j++)
                {
                    if (grd_testresult.ColumnVisible(j) == false) continue;
                    if (j == 6) continue;
                    icol += 1;
                    _Sheet.Cells[1, icol] = Header[j];

                }
                _Sheet.Range["A1", "BA1"].Font.Bold = true;
                _Sheet.Range["A1", "BA1"].VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                for (int row = 0; row < grd_testresult.RowCount; row++)
                {
                    irow = row + 2;
                    icol = 0;
                    for (int col = 1; col < grd_testresult.ColumnCount; col++)
                    {
                        if (grd_testresult.ColumnVisible(col) == false) continue;
                        if (col == 6) continue;
                        icol += 1;
                        // The third exported column is set to text format "@" before its value is
                        // written, so Excel keeps it as typed, leading zeros included.
                        if (icol == 3)
                        {
                            _Sheet.Cells[irow, icol].NumberFormat = "@";
                        }
                        _Sheet.Cells[irow, icol] = grd_testresult.Rows[row].Cells[col].Value.ToString();
                        // Red or orange cell backgrounds are copied as cell fills; text colours
                        // are not exported.
                        if (grd_testresult.Rows[row].Cells[col].Style.BackColor == Color.Red)
                            _Sheet.Cells[irow, icol].Interior.Color = System.Drawing.ColorTranslator.ToOle(Color.Red);
                        if (grd_testresult.Rows[row].Cells[col].Style.BackColor == Color.Orange)
                            _Sheet.Cells[irow, icol].Interior.Color = System.Drawing.ColorTranslator.ToOle(Color.Orange);

                    }
                }
                Microsoft.Office.Interop.Excel.Range entireColumn = (Microsoft.Office.Interop.Excel.Range)_Sheet.Range["A1", "BA1"];
                entireColumn.EntireColumn.AutoFit();
                excelapp.Visible = false;
                excelapp.UserControl = false;
                // An existing file is deleted first so SaveAs does not stop on an overwrite
                // prompt.
                if (System.IO.File.Exists(saveFileDialog.FileName))
                    System.IO.File.Delete(saveFileDialog.FileName);
                _workbook.SaveAs(saveFileDialog.FileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, optionalValue, optionalValue, false, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, optionalValue, optionalValue, optionalValue, optionalValue, optionalValue);
                _workbook.Close(optionalValue, optionalValue, optionalValue);
                Cursor.Current = Cursors.Default;
                if (DialogResult.Yes == MessageBox.Show("엑셀로 저장되었습니다. 열어서 확인 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    Process.Start(saveFileDialog.FileName);

                }

            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Excel is shut down through ClsUtil.QuitExcel whether the export succeeded or
                // not.
                ClsUtil.QuitExcel(excelapp);
            }
        }

        /// <summary>
        /// Moves the selection highlight: the previous row goes back to white and the new row turns
        /// LightSkyBlue. The $status cell is coloured from _status ("I" light blue, anything else
        /// light gray) inside try blocks that ignore a missing column.
        /// </summary>
        private void grd_testresult_RowPosChanged(int row, int befrow)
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

        /// <summary>
        /// Deletes all rows. Rows with a TR_IDX are deleted on the server in one request, and the
        /// local rows are cleared only when the reply is "OK".
        /// </summary>
        private void btn_delete_all_Click(object sender, EventArgs e)
        {
            if(tbtestresult.Rows.Count == 0)
            { 
                System.Windows.Forms.MessageBox.Show("삭제할 데이터가 없습니다.");
                return;
            }
            if (DialogResult.Yes != MessageBox.Show("결과 데이터를 정말 삭제 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;


            StringBuilder sb5 = new StringBuilder();

            for (int i = 0; i < tbtestresult.Rows.Count; i++)
            {
                DataRow dr = tbtestresult.Rows[i];
                if (Operator.ToSafeString(dr["TR_IDX"]).Trim() != "")
                {
                    sb5.Append("\r\n" + "{\"4\":[{\r\n" +
                                "\"TR_IDX\":\"" + Operator.ToSafeString(dr["TR_IDX"]).Trim() + "\",\r\n" +
                                "\"TR_TS_IDX\":\"" + cbo_testsheet.SelectedItem + "\"\r\n" +
                                "}]}\r\n" + (i < (tbtestresult.Rows.Count - 1) ? "," : ""));
                }
            }
            string postStr = "{\"test_result_delete_T01\":[" + sb5.ToString() + "]}";
            dataConn cookie = new dataConn();
            DataTable tr = cookie.requestData("/job_app/galteno/test_result_T01.aspx", postStr);
            if (Operator.ToSafeString(tr.Rows[0]["RESULT"]) != "OK")
            {
                MessageBox.Show("자료 삭제에 실패하였습니다. [" + Operator.ToSafeString(tr.Rows[0]["DESCRIPTION"]) + "]");
                return;
            }

            tbtestresult.Rows.Clear();

        }
    }
}
