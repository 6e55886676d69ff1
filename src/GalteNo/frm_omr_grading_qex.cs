/*
 * Sets up the screen that grades OMR answer sheets for one test type, by default "qex" with sheet
 * codes 1045 and 1046. A protected constructor lets a derived screen reuse it with another type,
 * sheet list and log prefix. The constructor builds the controls. The Load handler then restores
 * the last choices from cookies read through dataConn: the selected sheet, the job type and the
 * color mode. Load also fills the test date and timestamp boxes from the local clock, binds the
 * result table to its grid and hides the upload and PDF progress panels.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using static GalteNo.frm_omr_grading;


namespace GalteNo
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class frm_omr_grading_qex : Form
    {
        DirectoryInfo open_omr_di = null;
        TwainLib.Twain tw;

        /// <summary>
        /// Win32 message id of WM_COPYDATA, which pairs with the SendMessage import below: its
        /// lParam passes a COPYDATASTRUCT by reference so the target window receives a data block,
        /// and FindWindow gives the target handle by class name or title.
        /// </summary>
        public const int WM_COPYDATA = 0x4a;

        //['FindWindow 윈도우 핸들 반환' User 32 API
        [System.Runtime.InteropServices.DllImport(@"User32.dll")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        //['SendMessage 메시지 전송' User32 API]
        [System.Runtime.InteropServices.DllImport(@"user32")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        
        public Form parentForm;
        private Point mousePoint;

        private System.ComponentModel.IContainer components = null;
        private Button btn_search;
        private Label label2;
        private Label label1;
        private controllib.ctlCombo cbo_yyyymm;
        private controllib.ctlSBox s_searchbox;
        private controllib.ctlCombo cbo_testsheet;
        private Label label3;
        private controllib.ctlCombo cbo_timestamp;
        private controllib.ctlGrid grd_testresult;
        private Panel pnl_start;
        private Label label5;
        private controllib.ctlCombo cbo_O_NAME;
        private Label label4;
        private Label label6;
        private TextBox txt_CLASS_NAME;
        private Button btn_clear;
        private Button btn_dev_stop;
        private Button btn_dev_start;
        private TextBox txt_TIMESTAMP;
        private Label label7;
        private TextBox txt_TESTDATE;
        private Button btn_delete;
        private Button btn_excel;
        private Button btn_save;
        private Button btn_month_left;
        private Button btn_month_right;
        private MonthCalendar Calendar1;
        private Panel pnl_imgpath_set;
        private Button btn_imgpath_close;
        private Button btn_imgpath;
        private TextBox txt_imgpath;
        private Label label8;
        private CheckBox chkBox;
        private Button btn_scanner_select;
        private Panel panel2;
        private RadioButton rdo_blackcolor;
        private RadioButton rdo_color;
        private Button btn_imgpath_set;
        private Panel pnl_imagefileupload;
        private ProgressBar progressBar1;
        private Label lbl_imagefileupload_total;
        private Label label9;
        private Label lbl_imagefileupload_complete;
        private Label lbl_imagefileupload_title;
        private RadioButton rdo_black;
        private Label label10;
        private controllib.ctlCombo cbo_CHEJUM;
        private Panel pnl_pdftoimage;
        private Label lbl_pdftoimage_total;
        private Label label12;
        private Label lbl_pdftoimage_complete;
        private Label label14;
        private Button btn_delete_all;
        private Label lblTopDown;
        private Label label11;
        private Panel pnlOMR;
        private Button btn_rotate180;
        private GroupBox grp_OMR_BIG;
        private RadioButton rdo_OMR_BIG_4;
        private RadioButton rdo_OMR_BIG_3;
        private RadioButton rdo_OMR_BIG_2;
        private RadioButton rdo_OMR_BIG_1;
        private PictureBox picOMR;
        private TextBox txt_search_name;
        private Button btn_name_search;
        private Label label13;
        private Label label15;
        private Panel pnl_excel_option;
        private Button btn_excel_cancel;
        private Button btn_excel_save;
        private RadioButton rdo_probox_excel;
        private RadioButton rdo_pscore_excel;
        private Label label16;

        private int INFO_CNT = 0;
        private int MUNHANG_CNT = 0;

        private int MUNHANG1_CNT = 0;
        private int MUNHANG2_CNT = 0;
        private int GA_MUNHANG_CNT = 0;
        private int JU_MUNHANG_CNT = 0;

        private int ITEM_CNT = 0;

        private int O_BOX_X1 = 0;
        private int O_BOX_X2 = 0;
        private int O_BOX_Y1 = 0;
        private int O_BOX_Y2 = 0;

        private string O_IDX = string.Empty;
        private string O_TYPE = string.Empty;
        private string O_GYOSI = string.Empty;
        private string O_PAPERSIZE = string.Empty;

        private int O_TMCNT = 0;
        private int O_SKCNT = 0;
        private int O_ADDSKCNT = 0;
        private int sk_x = 0;
        private int sk_y = 0;
        private int addsk_x = 0;
        private int addsk_y1 = 0;
        private int addsk_y2 = 0;

        private int PICNUM = 0;
        private string STARTTIME = string.Empty;
        private string SAVE_OMR_PATH = string.Empty;

        /// <summary>
        /// Each table starts empty at construction; tbtestresult is replaced in Load by an instance
        /// built around the result grid, so a reference taken to the first instance before Load
        /// would go stale.
        /// </summary>
        classsDataTable.clsDataTable tbomrsheet = new classsDataTable.clsDataTable();
        classsDataTable.clsDataTable tbtestprob = new classsDataTable.clsDataTable();
        classsDataTable.clsDataTable tbomrbogi = new classsDataTable.clsDataTable();
        classsDataTable.clsDataTable tbomrinfoitem = new classsDataTable.clsDataTable();
        classsDataTable.clsDataTable tbtestresult = new classsDataTable.clsDataTable();

        int BRANCHPAYCNT = 0;

        /// <summary>
        /// BEF_ROW starts at -1, below any valid grid row index, while BEF_COLUMN_NAME and
        /// LAST_O_IDX start empty.
        /// </summary>
        private int BEF_ROW = -1;
        private string BEF_COLUMN_NAME = "";
        private string LAST_O_IDX = "";

        int uploadfilecnt = 0;
        public frm_omr_grading_qex()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 시험 구분 (TS_TESTTYPE), the sheets offered and the log prefix of the screen. The marked
        /// form (형별, TR_ABC) is the TP_SELKWA the sheet is scored against.
        /// </summary>
        string TS_TESTTYPE = "qex";
        /// <summary>
        /// Defaults for the qex screen; field initializers run before any constructor body, so the
        /// protected constructor's assignments replace these values before Load runs.
        /// </summary>
        string[] OMR_O_IDX_LIST = { "1045", "1046" };
        string LOG_GUBUN = "자격시험:";

        /// <summary>
        /// The same screen for another test type and its sheets.
        /// </summary>
        protected frm_omr_grading_qex(string testtype, string[] o_idx_list, string log_gubun) : this()
        {
            // Chaining to this() builds the controls first, then these assignments overwrite the
            // defaults; Load fires only later, when the form is shown, so code run from Load sees
            // the caller's values.
            TS_TESTTYPE = testtype;
            OMR_O_IDX_LIST = o_idx_list;
            LOG_GUBUN = log_gubun;
        }

        

        private void frm_omr_grading_Load(object sender, EventArgs e)
        {
            
            // The combos are filled here, before any cookie value is assigned to them as a
            // selection.
            initPath();
            initCombo();
            // Replaces the empty table made at construction with one built around grd_testresult,
            // which InitializeComponent has already created by this point.
            tbtestresult = new classsDataTable.clsDataTable(grd_testresult);

            // The test date defaults to the local current day in yyyy-MM-dd form, with no time
            // part.
            txt_TESTDATE.Text = System.DateTime.Now.ToString("yyyy-MM-dd");

          
            dataConn dc = new dataConn();
            // An empty cookie means no sheet was remembered, so the else branch selects the first
            // entry instead.
            string OMR_O_IDX = dc.GetCookie(dataConn.Domain, "OMR_O_IDX");
            if (OMR_O_IDX != "")
            {
                // The cookie value is passed through conv_O_IDX, and that result, not the raw
                // cookie, becomes the selected item.
                OMR_O_IDX = conv_O_IDX(OMR_O_IDX);
                
                cbo_O_NAME.SelectedItem = OMR_O_IDX;
            }
            else
                cbo_O_NAME.SelectedIndex = 0;

            
            // The change handler is called directly with the current index, item and text, so its
            // work runs on load whichever branch above chose the selection, and not only when a
            // selection event fires.
            cbo_O_NAME_SelectedValueChanged(cbo_O_NAME.SelectedIndex, cbo_O_NAME.SelectedItem, cbo_O_NAME.SelectedText);

            string OMR_JOB_GB = dc.GetCookie(dataConn.Domain, "OMR_JOB_GB");
            // A missing job type cookie falls back to "IMAGE"; the handler on the next line is
            // then invoked directly for the same reason as the sheet combo.
            cbo_CHEJUM.SelectedItem = OMR_JOB_GB == "" ? "IMAGE" : OMR_JOB_GB;
            cbo_CHEJUM_SelectedValueChanged(cbo_CHEJUM.SelectedIndex, cbo_CHEJUM.SelectedItem, cbo_CHEJUM.SelectedText);

            string OMR_COLOR = dc.GetCookie(dataConn.Domain, "OMR_COLOR");

            // Color mode maps from the cookie: "BLACKCOLOR" checks rdo_blackcolor, "BLACK" checks
            // rdo_black, and any other value, empty included, checks rdo_color.
            if(OMR_COLOR == "BLACKCOLOR")
            {
                rdo_blackcolor.Checked = true;
            }
            else if(OMR_COLOR == "BLACK")
            {
                rdo_black.Checked = true;
            }
            else
            {
                rdo_color.Checked = true;
            }
            
            // Unlike the date box, the timestamp keeps hours, minutes and seconds, and it is taken
            // after the cookie handlers above have run.
            txt_TIMESTAMP.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // These run after every handler called above, so both progress panels end up hidden
            // when loading finishes, whatever those handlers set.
            pnl_imagefileupload.Visible = false;
            pnl_pdftoimage.Visible = false;
        }
    }
}
