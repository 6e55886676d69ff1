/*
 * Sets up a form for grading OMR answer sheets. On load it prepares paths, combo boxes and the
 * result grid, then restores the last sheet, job type and color mode from stored cookies. It calls
 * the matching selection handlers directly so that dependent state follows the restored choices.
 * It also imports Win32 FindWindow and SendMessage with the WM_COPYDATA id for handing data to
 * another window, and keeps a Twain field for scanning. Shared fields hold sheet layout values,
 * and clsDataTable fields hold sheet, problem, choice, info-item and result data.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using classsDataTable;
using System.Net.Http;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Runtime.InteropServices.ComTypes;
using System.Media;
using TwainLib;
using controllib;

namespace GalteNo
{
    [ComVisibleAttribute(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class frm_omr_grading2 : Form
    {

        /// <summary>
        /// These counters all start at zero, so any code that reads them before a sheet's layout is
        /// filled in sees empty counts.
        /// </summary>
        int INFO_CNT = 0;
        int MUNHANG_CNT = 0;
        int MUNHANG1_CNT = 0;
        int MUNHANG2_CNT = 0;
        int GA_MUNHANG_CNT = 0;
        int JU_MUNHANG_CNT = 0;
        int ITEM_CNT = 0;

        /// <summary>
        /// Box corner coordinates, initially zero, kept alongside the selected sheet's index, type,
        /// gyosi and paper size strings.
        /// </summary>
        int O_BOX_X1 = 0;
        int O_BOX_X2 = 0;
        int O_BOX_Y1 = 0;
        int O_BOX_Y2 = 0;
        string O_IDX = string.Empty;
        string O_TYPE = string.Empty;
        string O_GYOSI = string.Empty;
        string O_PAPERSIZE = string.Empty;
        int O_TMCNT = 0;
        int O_SKCNT = 0;
        int O_ADDSKCNT = 0;
        int sk_x = 0;
        int sk_y = 0;
        int addsk_x = 0;
        int addsk_y1 = 0;
        int addsk_y2 = 0;

        int PICNUM = 0;
        string STARTTIME = string.Empty;
        string SAVE_OMR_PATH = string.Empty;

        /// <summary>
        /// Each of these tables is constructed empty along with the form, so the fields are never
        /// null before Load runs.
        /// </summary>
        clsDataTable tbomrsheet = new clsDataTable();
        clsDataTable tbtestprob = new clsDataTable();
        clsDataTable tbomrbogi = new clsDataTable();
        clsDataTable tbomrinfoitem = new clsDataTable();

        /// <summary>
        /// Load replaces this instance with one built on grd_testresult, so the empty table created
        /// here only serves code that runs before Load.
        /// </summary>
        clsDataTable tbtestresult = new clsDataTable();

        int BRANCHPAYCNT = 0;

        // 이미지스캐너 제어를 위한 신호
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// lParam is passed by ref so that the address of the COPYDATASTRUCT is sent, which is how
        /// WM_COPYDATA carries its payload.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// 0x4A is the Win32 message id for WM_COPYDATA.
        /// </summary>
        public const int WM_COPYDATA = 0x4A;
        private System.IO.DirectoryInfo open_omr_di;

        private Twain tw;
        public Form parentForm;

        /// <summary>
        /// A value of -1 and an empty column name mean that no previous grid cell has been recorded
        /// yet.
        /// </summary>
        int BEF_ROW = -1;
        string BEF_COLUMN_NAME = "";
        string LAST_O_IDX = "";
        private Point mousePoint;
        private Button btn_search;
        private Label label2;
        private Label label1;
        private ctlCombo cbo_yyyymm;
        private ctlSBox s_searchbox;
        private ctlCombo cbo_testsheet;
        private Label label3;
        private ctlCombo cbo_timestamp;
        private ctlGrid grd_testresult;
        private Panel pnl_start;
        private Label label5;
        private ctlCombo cbo_O_NAME;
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
        private ctlCombo cbo_CHEJUM;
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
        private int uploadfilecnt = 0;
        private Label label15;
        private Panel pnl_excel_option;
        private Button btn_excel_cancel;
        private Button btn_excel_save;
        private RadioButton rdo_probox_excel;
        private RadioButton rdo_pscore_excel;
        private Label label16;
        private RadioButton rdo_black_h;
        /// <summary>
        /// Stays null unless the designer code assigns a container for components that need
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region"컨스트럭터"
        public frm_omr_grading2()
        {
            // Must run first, because every control field above stays null until it does.
            InitializeComponent();
        }


        #endregion


        #region"폼로드"
        /// <summary>
        /// The steps run in order: the combos and grid are set up before any cookie values are
        /// applied to them or the result table is bound.
        /// </summary>
        private void frm_omr_grading_Load(object sender, System.EventArgs e)
        {
            initPath();
            initCombo();
            initGrid(0, 0);

            // Built after initGrid, so the table wraps the already configured grid rather than a
            // blank one.
            tbtestresult = new clsDataTable(grd_testresult);

            txt_TESTDATE.Text = DateTime.Now.ToString("yyyy-MM-dd");

            dataConn cn = new dataConn();
            // An empty cookie value means that no sheet was stored, and the first entry is then
            // used.
            var c_val = cn.GetCookie(dataConn.Domain, "OMR_O_IDX");
            if (c_val != "")
            {
                // The stored value goes through conv_O_IDX before it is used, so the combo is
                // matched on the converted value, not on the raw cookie text.
                c_val = conv_O_IDX(c_val);
                cbo_O_NAME.SelectedItem = c_val;
            }
            else
            {
                cbo_O_NAME.SelectedIndex = 0;
            }
            // The handler is called directly with the current index, item and text, so whichever
            // branch chose the sheet, the same follow-up work runs.
            cbo_O_NAME_SelectedValueChanged(cbo_O_NAME.SelectedIndex, cbo_O_NAME.SelectedItem, cbo_O_NAME.SelectedText);

            var c_val1 = cn.GetCookie(dataConn.Domain, "OMR_JOB_GB");
            // An empty cookie falls back to the "IMAGE" job type.
            cbo_CHEJUM.SelectedItem = (c_val1 == "") ? "IMAGE" : c_val1;
            cbo_CHEJUM_SelectedValueChanged(cbo_CHEJUM.SelectedIndex, cbo_CHEJUM.SelectedItem, cbo_CHEJUM.SelectedText);

            var c_val2 = cn.GetCookie(dataConn.Domain, "OMR_COLOR");
            // The stored values BLACKCOLOR, BLACK and BLACK_H each pick their own radio button;
            // any other value, including an empty one, selects color.
            if (c_val2 == "BLACKCOLOR")
                rdo_blackcolor.Checked = true;
            else if (c_val2 == "BLACK")
                rdo_black.Checked = true;
            else if (c_val2 == "BLACK_H")
                rdo_black_h.Checked = true;
            else
                rdo_color.Checked = true;

            // The timestamp includes seconds, so that two loads within the same day still get
            // different values.
            txt_TIMESTAMP.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // Both progress panels start hidden.
            pnl_imagefileupload.Visible = false;
            pnl_pdftoimage.Visible = false;
        }
        #endregion
    }
}
