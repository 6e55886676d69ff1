using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Media;
using System.Net.NetworkInformation;
using System.Security.Permissions;
using System.Windows.Forms;

using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

using controllib;





namespace GalteNo
{
    public partial class frm_omr_grading2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds and places every control; layout stays suspended until all properties and event
        /// handlers are set, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnl_start = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.btn_delete = new System.Windows.Forms.Button();
            this.btn_delete_all = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cbo_CHEJUM = new controllib.ctlCombo();
            this.btn_excel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdo_black_h = new System.Windows.Forms.RadioButton();
            this.rdo_black = new System.Windows.Forms.RadioButton();
            this.rdo_blackcolor = new System.Windows.Forms.RadioButton();
            this.rdo_color = new System.Windows.Forms.RadioButton();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_scanner_select = new System.Windows.Forms.Button();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_dev_stop = new System.Windows.Forms.Button();
            this.btn_dev_start = new System.Windows.Forms.Button();
            this.txt_TIMESTAMP = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_TESTDATE = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_CLASS_NAME = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbo_O_NAME = new controllib.ctlCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_month_left = new System.Windows.Forms.Button();
            this.btn_month_right = new System.Windows.Forms.Button();
            this.Calendar1 = new System.Windows.Forms.MonthCalendar();
            this.pnl_imgpath_set = new System.Windows.Forms.Panel();
            this.btn_imgpath_close = new System.Windows.Forms.Button();
            this.btn_imgpath = new System.Windows.Forms.Button();
            this.txt_imgpath = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkBox = new System.Windows.Forms.CheckBox();
            this.btn_imgpath_set = new System.Windows.Forms.Button();
            this.pnl_imagefileupload = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbl_imagefileupload_total = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbl_imagefileupload_complete = new System.Windows.Forms.Label();
            this.lbl_imagefileupload_title = new System.Windows.Forms.Label();
            this.pnl_pdftoimage = new System.Windows.Forms.Panel();
            this.lbl_pdftoimage_total = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lbl_pdftoimage_complete = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblTopDown = new System.Windows.Forms.Label();
            this.pnlOMR = new System.Windows.Forms.Panel();
            this.btn_rotate180 = new System.Windows.Forms.Button();
            this.grp_OMR_BIG = new System.Windows.Forms.GroupBox();
            this.rdo_OMR_BIG_4 = new System.Windows.Forms.RadioButton();
            this.rdo_OMR_BIG_3 = new System.Windows.Forms.RadioButton();
            this.rdo_OMR_BIG_2 = new System.Windows.Forms.RadioButton();
            this.rdo_OMR_BIG_1 = new System.Windows.Forms.RadioButton();
            this.picOMR = new System.Windows.Forms.PictureBox();
            this.txt_search_name = new System.Windows.Forms.TextBox();
            this.btn_name_search = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pnl_excel_option = new System.Windows.Forms.Panel();
            this.btn_excel_cancel = new System.Windows.Forms.Button();
            this.btn_excel_save = new System.Windows.Forms.Button();
            this.rdo_probox_excel = new System.Windows.Forms.RadioButton();
            this.rdo_pscore_excel = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.grd_testresult = new controllib.ctlGrid();
            this.cbo_timestamp = new controllib.ctlCombo();
            this.cbo_testsheet = new controllib.ctlCombo();
            this.cbo_yyyymm = new controllib.ctlCombo();
            this.s_searchbox = new controllib.ctlSBox();
            this.pnl_start.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnl_imgpath_set.SuspendLayout();
            this.pnl_imagefileupload.SuspendLayout();
            this.pnl_pdftoimage.SuspendLayout();
            this.pnlOMR.SuspendLayout();
            this.grp_OMR_BIG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOMR)).BeginInit();
            this.pnl_excel_option.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(763, 37);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(91, 26);
            this.btn_search.TabIndex = 17;
            this.btn_search.Text = "채점결과 검색";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label2.Location = new System.Drawing.Point(322, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 16;
            this.label2.Text = "처리년월";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label1.Location = new System.Drawing.Point(34, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "시험선택";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label3.Location = new System.Drawing.Point(534, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "타임스탬프";
            // 
            // pnl_start
            // 
            this.pnl_start.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_start.Controls.Add(this.label11);
            this.pnl_start.Controls.Add(this.btn_delete);
            this.pnl_start.Controls.Add(this.btn_delete_all);
            this.pnl_start.Controls.Add(this.label10);
            this.pnl_start.Controls.Add(this.cbo_CHEJUM);
            this.pnl_start.Controls.Add(this.btn_excel);
            this.pnl_start.Controls.Add(this.panel2);
            this.pnl_start.Controls.Add(this.btn_save);
            this.pnl_start.Controls.Add(this.btn_scanner_select);
            this.pnl_start.Controls.Add(this.btn_clear);
            this.pnl_start.Controls.Add(this.btn_dev_stop);
            this.pnl_start.Controls.Add(this.btn_dev_start);
            this.pnl_start.Controls.Add(this.txt_TIMESTAMP);
            this.pnl_start.Controls.Add(this.label7);
            this.pnl_start.Controls.Add(this.txt_TESTDATE);
            this.pnl_start.Controls.Add(this.label6);
            this.pnl_start.Controls.Add(this.txt_CLASS_NAME);
            this.pnl_start.Controls.Add(this.label5);
            this.pnl_start.Controls.Add(this.cbo_O_NAME);
            this.pnl_start.Controls.Add(this.label4);
            this.pnl_start.Location = new System.Drawing.Point(12, 437);
            this.pnl_start.Name = "pnl_start";
            this.pnl_start.Size = new System.Drawing.Size(445, 208);
            this.pnl_start.TabIndex = 26;
            this.pnl_start.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnl_start_MouseClick);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label11.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.label11.Location = new System.Drawing.Point(12, 152);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(416, 2);
            this.label11.TabIndex = 108;
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btn_delete
            // 
            this.btn_delete.Location = new System.Drawing.Point(316, 167);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(78, 26);
            this.btn_delete.TabIndex = 29;
            this.btn_delete.Text = "현재행삭제";
            this.btn_delete.UseVisualStyleBackColor = true;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_delete_all
            // 
            this.btn_delete_all.Location = new System.Drawing.Point(214, 167);
            this.btn_delete_all.Name = "btn_delete_all";
            this.btn_delete_all.Size = new System.Drawing.Size(78, 26);
            this.btn_delete_all.TabIndex = 31;
            this.btn_delete_all.Text = "전체삭제";
            this.btn_delete_all.UseVisualStyleBackColor = true;
            this.btn_delete_all.Click += new System.EventHandler(this.btn_delete_all_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label10.Location = new System.Drawing.Point(257, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 39;
            this.label10.Text = "채점방식";
            // 
            // cbo_CHEJUM
            // 
            this.cbo_CHEJUM.Location = new System.Drawing.Point(323, 11);
            this.cbo_CHEJUM.Name = "cbo_CHEJUM";
            this.cbo_CHEJUM.SelectedIndex = -1;
            this.cbo_CHEJUM.SelectedItem = "";
            this.cbo_CHEJUM.SelectedText = "";
            this.cbo_CHEJUM.Size = new System.Drawing.Size(100, 20);
            this.cbo_CHEJUM.TabIndex = 38;
            this.cbo_CHEJUM.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_CHEJUM_SelectedValueChanged);
            // 
            // btn_excel
            // 
            this.btn_excel.Location = new System.Drawing.Point(112, 167);
            this.btn_excel.Name = "btn_excel";
            this.btn_excel.Size = new System.Drawing.Size(78, 26);
            this.btn_excel.TabIndex = 30;
            this.btn_excel.Text = "결과표엑셀";
            this.btn_excel.UseVisualStyleBackColor = true;
            this.btn_excel.Click += new System.EventHandler(this.btn_excel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdo_black_h);
            this.panel2.Controls.Add(this.rdo_black);
            this.panel2.Controls.Add(this.rdo_blackcolor);
            this.panel2.Controls.Add(this.rdo_color);
            this.panel2.Location = new System.Drawing.Point(11, 75);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(210, 23);
            this.panel2.TabIndex = 37;
            // 
            // rdo_black_h
            // 
            this.rdo_black_h.AutoSize = true;
            this.rdo_black_h.Location = new System.Drawing.Point(155, 4);
            this.rdo_black_h.Name = "rdo_black_h";
            this.rdo_black_h.Size = new System.Drawing.Size(47, 16);
            this.rdo_black_h.TabIndex = 25;
            this.rdo_black_h.Text = "진흑";
            this.rdo_black_h.UseVisualStyleBackColor = true;
            // 
            // rdo_black
            // 
            this.rdo_black.AutoSize = true;
            this.rdo_black.Location = new System.Drawing.Point(105, 4);
            this.rdo_black.Name = "rdo_black";
            this.rdo_black.Size = new System.Drawing.Size(47, 16);
            this.rdo_black.TabIndex = 24;
            this.rdo_black.Text = "흑백";
            this.rdo_black.UseVisualStyleBackColor = true;
            // 
            // rdo_blackcolor
            // 
            this.rdo_blackcolor.AutoSize = true;
            this.rdo_blackcolor.Location = new System.Drawing.Point(56, 4);
            this.rdo_blackcolor.Name = "rdo_blackcolor";
            this.rdo_blackcolor.Size = new System.Drawing.Size(47, 16);
            this.rdo_blackcolor.TabIndex = 23;
            this.rdo_blackcolor.Text = "연흑";
            this.rdo_blackcolor.UseVisualStyleBackColor = true;
            // 
            // rdo_color
            // 
            this.rdo_color.AutoSize = true;
            this.rdo_color.Checked = true;
            this.rdo_color.Location = new System.Drawing.Point(7, 4);
            this.rdo_color.Name = "rdo_color";
            this.rdo_color.Size = new System.Drawing.Size(47, 16);
            this.rdo_color.TabIndex = 22;
            this.rdo_color.TabStop = true;
            this.rdo_color.Text = "컬러";
            this.rdo_color.UseVisualStyleBackColor = true;
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.LightBlue;
            this.btn_save.Location = new System.Drawing.Point(11, 167);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(78, 26);
            this.btn_save.TabIndex = 28;
            this.btn_save.Text = "결과저장";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_scanner_select
            // 
            this.btn_scanner_select.Location = new System.Drawing.Point(316, 111);
            this.btn_scanner_select.Name = "btn_scanner_select";
            this.btn_scanner_select.Size = new System.Drawing.Size(78, 26);
            this.btn_scanner_select.TabIndex = 32;
            this.btn_scanner_select.Text = "스캐너선택";
            this.btn_scanner_select.UseVisualStyleBackColor = true;
            this.btn_scanner_select.Click += new System.EventHandler(this.btn_scanner_select_Click);
            // 
            // btn_clear
            // 
            this.btn_clear.BackColor = System.Drawing.Color.LightYellow;
            this.btn_clear.Location = new System.Drawing.Point(214, 112);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(78, 26);
            this.btn_clear.TabIndex = 30;
            this.btn_clear.Text = "목록비우기";
            this.btn_clear.UseVisualStyleBackColor = false;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            // 
            // btn_dev_stop
            // 
            this.btn_dev_stop.Location = new System.Drawing.Point(112, 112);
            this.btn_dev_stop.Name = "btn_dev_stop";
            this.btn_dev_stop.Size = new System.Drawing.Size(78, 26);
            this.btn_dev_stop.TabIndex = 29;
            this.btn_dev_stop.Text = "중지";
            this.btn_dev_stop.UseVisualStyleBackColor = true;
            this.btn_dev_stop.Click += new System.EventHandler(this.btn_dev_stop_Click);
            // 
            // btn_dev_start
            // 
            this.btn_dev_start.BackColor = System.Drawing.Color.LightBlue;
            this.btn_dev_start.Location = new System.Drawing.Point(11, 112);
            this.btn_dev_start.Name = "btn_dev_start";
            this.btn_dev_start.Size = new System.Drawing.Size(78, 26);
            this.btn_dev_start.TabIndex = 27;
            this.btn_dev_start.Text = "채점시작";
            this.btn_dev_start.UseVisualStyleBackColor = false;
            this.btn_dev_start.Click += new System.EventHandler(this.btn_dev_start_Click);
            // 
            // txt_TIMESTAMP
            // 
            this.txt_TIMESTAMP.Location = new System.Drawing.Point(305, 77);
            this.txt_TIMESTAMP.Name = "txt_TIMESTAMP";
            this.txt_TIMESTAMP.Size = new System.Drawing.Size(118, 21);
            this.txt_TIMESTAMP.TabIndex = 28;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label7.Location = new System.Drawing.Point(227, 82);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 27;
            this.label7.Text = "타임스탬프";
            // 
            // txt_TESTDATE
            // 
            this.txt_TESTDATE.Location = new System.Drawing.Point(323, 41);
            this.txt_TESTDATE.Name = "txt_TESTDATE";
            this.txt_TESTDATE.Size = new System.Drawing.Size(100, 21);
            this.txt_TESTDATE.TabIndex = 24;
            this.txt_TESTDATE.Click += new System.EventHandler(this.txt_TESTDATE_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label6.Location = new System.Drawing.Point(256, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 23;
            this.label6.Text = "시험일자";
            // 
            // txt_CLASS_NAME
            // 
            this.txt_CLASS_NAME.Location = new System.Drawing.Point(90, 41);
            this.txt_CLASS_NAME.Name = "txt_CLASS_NAME";
            this.txt_CLASS_NAME.Size = new System.Drawing.Size(150, 21);
            this.txt_CLASS_NAME.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label5.Location = new System.Drawing.Point(24, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "학급명";
            // 
            // cbo_O_NAME
            // 
            this.cbo_O_NAME.Location = new System.Drawing.Point(90, 13);
            this.cbo_O_NAME.Name = "cbo_O_NAME";
            this.cbo_O_NAME.SelectedIndex = -1;
            this.cbo_O_NAME.SelectedItem = "";
            this.cbo_O_NAME.SelectedText = "";
            this.cbo_O_NAME.Size = new System.Drawing.Size(139, 20);
            this.cbo_O_NAME.TabIndex = 20;
            this.cbo_O_NAME.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_O_NAME_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label4.Location = new System.Drawing.Point(16, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "OMR종류";
            // 
            // btn_month_left
            // 
            this.btn_month_left.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_left.Location = new System.Drawing.Point(382, 39);
            this.btn_month_left.Name = "btn_month_left";
            this.btn_month_left.Size = new System.Drawing.Size(17, 22);
            this.btn_month_left.TabIndex = 28;
            this.btn_month_left.Text = "◀";
            this.btn_month_left.UseVisualStyleBackColor = true;
            this.btn_month_left.Click += new System.EventHandler(this.btn_month_left_Click);
            // 
            // btn_month_right
            // 
            this.btn_month_right.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_right.Location = new System.Drawing.Point(490, 39);
            this.btn_month_right.Name = "btn_month_right";
            this.btn_month_right.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btn_month_right.Size = new System.Drawing.Size(17, 22);
            this.btn_month_right.TabIndex = 29;
            this.btn_month_right.Text = "▶";
            this.btn_month_right.UseVisualStyleBackColor = true;
            this.btn_month_right.Click += new System.EventHandler(this.btn_month_right_Click);
            // 
            // Calendar1
            // 
            this.Calendar1.Location = new System.Drawing.Point(2, 106);
            this.Calendar1.Name = "Calendar1";
            this.Calendar1.TabIndex = 30;
            this.Calendar1.Visible = false;
            this.Calendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.Calendar1_DateSelected);
            this.Calendar1.Leave += new System.EventHandler(this.Calendar1_Leave);
            // 
            // pnl_imgpath_set
            // 
            this.pnl_imgpath_set.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_imgpath_set.Controls.Add(this.btn_imgpath_close);
            this.pnl_imgpath_set.Controls.Add(this.btn_imgpath);
            this.pnl_imgpath_set.Controls.Add(this.txt_imgpath);
            this.pnl_imgpath_set.Controls.Add(this.label8);
            this.pnl_imgpath_set.Location = new System.Drawing.Point(2, 319);
            this.pnl_imgpath_set.Name = "pnl_imgpath_set";
            this.pnl_imgpath_set.Size = new System.Drawing.Size(587, 55);
            this.pnl_imgpath_set.TabIndex = 31;
            this.pnl_imgpath_set.Visible = false;
            // 
            // btn_imgpath_close
            // 
            this.btn_imgpath_close.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_imgpath_close.Location = new System.Drawing.Point(513, 10);
            this.btn_imgpath_close.Name = "btn_imgpath_close";
            this.btn_imgpath_close.Size = new System.Drawing.Size(49, 31);
            this.btn_imgpath_close.TabIndex = 18;
            this.btn_imgpath_close.Text = "닫기";
            this.btn_imgpath_close.UseVisualStyleBackColor = true;
            this.btn_imgpath_close.Click += new System.EventHandler(this.btn_imgpath_close_Click);
            // 
            // btn_imgpath
            // 
            this.btn_imgpath.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_imgpath.Location = new System.Drawing.Point(435, 10);
            this.btn_imgpath.Name = "btn_imgpath";
            this.btn_imgpath.Size = new System.Drawing.Size(63, 31);
            this.btn_imgpath.TabIndex = 17;
            this.btn_imgpath.Text = "경로변경";
            this.btn_imgpath.UseVisualStyleBackColor = true;
            this.btn_imgpath.Click += new System.EventHandler(this.btn_imgpath_Click);
            // 
            // txt_imgpath
            // 
            this.txt_imgpath.Location = new System.Drawing.Point(129, 15);
            this.txt_imgpath.Name = "txt_imgpath";
            this.txt_imgpath.Size = new System.Drawing.Size(285, 21);
            this.txt_imgpath.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "이미지 저장경로";
            // 
            // chkBox
            // 
            this.chkBox.AutoSize = true;
            this.chkBox.Location = new System.Drawing.Point(304, 647);
            this.chkBox.Name = "chkBox";
            this.chkBox.Size = new System.Drawing.Size(72, 16);
            this.chkBox.TabIndex = 32;
            this.chkBox.Text = "위치표시";
            this.chkBox.UseVisualStyleBackColor = true;
            this.chkBox.Visible = false;
            // 
            // btn_imgpath_set
            // 
            this.btn_imgpath_set.Location = new System.Drawing.Point(2, 287);
            this.btn_imgpath_set.Name = "btn_imgpath_set";
            this.btn_imgpath_set.Size = new System.Drawing.Size(104, 26);
            this.btn_imgpath_set.TabIndex = 33;
            this.btn_imgpath_set.Text = "이미지경로설정";
            this.btn_imgpath_set.UseVisualStyleBackColor = true;
            this.btn_imgpath_set.Visible = false;
            // 
            // pnl_imagefileupload
            // 
            this.pnl_imagefileupload.Controls.Add(this.progressBar1);
            this.pnl_imagefileupload.Controls.Add(this.lbl_imagefileupload_total);
            this.pnl_imagefileupload.Controls.Add(this.label9);
            this.pnl_imagefileupload.Controls.Add(this.lbl_imagefileupload_complete);
            this.pnl_imagefileupload.Controls.Add(this.lbl_imagefileupload_title);
            this.pnl_imagefileupload.Location = new System.Drawing.Point(510, 85);
            this.pnl_imagefileupload.Name = "pnl_imagefileupload";
            this.pnl_imagefileupload.Size = new System.Drawing.Size(183, 96);
            this.pnl_imagefileupload.TabIndex = 34;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(19, 60);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(144, 23);
            this.progressBar1.TabIndex = 5;
            // 
            // lbl_imagefileupload_total
            // 
            this.lbl_imagefileupload_total.AutoSize = true;
            this.lbl_imagefileupload_total.Location = new System.Drawing.Point(133, 37);
            this.lbl_imagefileupload_total.Name = "lbl_imagefileupload_total";
            this.lbl_imagefileupload_total.Size = new System.Drawing.Size(11, 12);
            this.lbl_imagefileupload_total.TabIndex = 4;
            this.lbl_imagefileupload_total.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(87, 37);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 3;
            this.label9.Text = "/";
            // 
            // lbl_imagefileupload_complete
            // 
            this.lbl_imagefileupload_complete.AutoSize = true;
            this.lbl_imagefileupload_complete.Location = new System.Drawing.Point(41, 37);
            this.lbl_imagefileupload_complete.Name = "lbl_imagefileupload_complete";
            this.lbl_imagefileupload_complete.Size = new System.Drawing.Size(11, 12);
            this.lbl_imagefileupload_complete.TabIndex = 2;
            this.lbl_imagefileupload_complete.Text = "0";
            // 
            // lbl_imagefileupload_title
            // 
            this.lbl_imagefileupload_title.AutoSize = true;
            this.lbl_imagefileupload_title.Location = new System.Drawing.Point(30, 12);
            this.lbl_imagefileupload_title.Name = "lbl_imagefileupload_title";
            this.lbl_imagefileupload_title.Size = new System.Drawing.Size(121, 12);
            this.lbl_imagefileupload_title.TabIndex = 1;
            this.lbl_imagefileupload_title.Text = "이미지파일 업로드 중";
            // 
            // pnl_pdftoimage
            // 
            this.pnl_pdftoimage.Controls.Add(this.lbl_pdftoimage_total);
            this.pnl_pdftoimage.Controls.Add(this.label12);
            this.pnl_pdftoimage.Controls.Add(this.lbl_pdftoimage_complete);
            this.pnl_pdftoimage.Controls.Add(this.label14);
            this.pnl_pdftoimage.Location = new System.Drawing.Point(751, 85);
            this.pnl_pdftoimage.Name = "pnl_pdftoimage";
            this.pnl_pdftoimage.Size = new System.Drawing.Size(183, 65);
            this.pnl_pdftoimage.TabIndex = 35;
            // 
            // lbl_pdftoimage_total
            // 
            this.lbl_pdftoimage_total.AutoSize = true;
            this.lbl_pdftoimage_total.Location = new System.Drawing.Point(133, 37);
            this.lbl_pdftoimage_total.Name = "lbl_pdftoimage_total";
            this.lbl_pdftoimage_total.Size = new System.Drawing.Size(11, 12);
            this.lbl_pdftoimage_total.TabIndex = 4;
            this.lbl_pdftoimage_total.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(87, 37);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(11, 12);
            this.label12.TabIndex = 3;
            this.label12.Text = "/";
            // 
            // lbl_pdftoimage_complete
            // 
            this.lbl_pdftoimage_complete.AutoSize = true;
            this.lbl_pdftoimage_complete.Location = new System.Drawing.Point(41, 37);
            this.lbl_pdftoimage_complete.Name = "lbl_pdftoimage_complete";
            this.lbl_pdftoimage_complete.Size = new System.Drawing.Size(11, 12);
            this.lbl_pdftoimage_complete.TabIndex = 2;
            this.lbl_pdftoimage_complete.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(53, 12);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(81, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "이미지추출 중";
            // 
            // lblTopDown
            // 
            this.lblTopDown.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblTopDown.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.lblTopDown.Location = new System.Drawing.Point(12, 427);
            this.lblTopDown.Name = "lblTopDown";
            this.lblTopDown.Size = new System.Drawing.Size(1130, 5);
            this.lblTopDown.TabIndex = 41;
            this.lblTopDown.Text = "-------";
            this.lblTopDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblTopDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTopDown_MouseDown);
            this.lblTopDown.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblTopDown_MouseMove);
            // 
            // pnlOMR
            // 
            this.pnlOMR.AutoScroll = true;
            this.pnlOMR.BackColor = System.Drawing.Color.White;
            this.pnlOMR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOMR.Controls.Add(this.btn_rotate180);
            this.pnlOMR.Controls.Add(this.grp_OMR_BIG);
            this.pnlOMR.Controls.Add(this.picOMR);
            this.pnlOMR.Location = new System.Drawing.Point(466, 437);
            this.pnlOMR.Name = "pnlOMR";
            this.pnlOMR.Size = new System.Drawing.Size(677, 215);
            this.pnlOMR.TabIndex = 42;
            // 
            // btn_rotate180
            // 
            this.btn_rotate180.Location = new System.Drawing.Point(593, 140);
            this.btn_rotate180.Name = "btn_rotate180";
            this.btn_rotate180.Size = new System.Drawing.Size(70, 23);
            this.btn_rotate180.TabIndex = 16;
            this.btn_rotate180.Text = "상하반전";
            this.btn_rotate180.UseVisualStyleBackColor = true;
            this.btn_rotate180.Click += new System.EventHandler(this.btn_rotate180_Click);
            // 
            // grp_OMR_BIG
            // 
            this.grp_OMR_BIG.Controls.Add(this.rdo_OMR_BIG_4);
            this.grp_OMR_BIG.Controls.Add(this.rdo_OMR_BIG_3);
            this.grp_OMR_BIG.Controls.Add(this.rdo_OMR_BIG_2);
            this.grp_OMR_BIG.Controls.Add(this.rdo_OMR_BIG_1);
            this.grp_OMR_BIG.Location = new System.Drawing.Point(593, 8);
            this.grp_OMR_BIG.Name = "grp_OMR_BIG";
            this.grp_OMR_BIG.Padding = new System.Windows.Forms.Padding(0);
            this.grp_OMR_BIG.Size = new System.Drawing.Size(70, 111);
            this.grp_OMR_BIG.TabIndex = 15;
            this.grp_OMR_BIG.TabStop = false;
            this.grp_OMR_BIG.Text = "확대";
            // 
            // rdo_OMR_BIG_4
            // 
            this.rdo_OMR_BIG_4.AutoSize = true;
            this.rdo_OMR_BIG_4.Location = new System.Drawing.Point(9, 82);
            this.rdo_OMR_BIG_4.Name = "rdo_OMR_BIG_4";
            this.rdo_OMR_BIG_4.Size = new System.Drawing.Size(59, 16);
            this.rdo_OMR_BIG_4.TabIndex = 3;
            this.rdo_OMR_BIG_4.Text = "더크게";
            this.rdo_OMR_BIG_4.UseVisualStyleBackColor = true;
            this.rdo_OMR_BIG_4.CheckedChanged += new System.EventHandler(this.rdo_OMR_BIG_4_CheckedChanged);
            // 
            // rdo_OMR_BIG_3
            // 
            this.rdo_OMR_BIG_3.AutoSize = true;
            this.rdo_OMR_BIG_3.Location = new System.Drawing.Point(9, 61);
            this.rdo_OMR_BIG_3.Name = "rdo_OMR_BIG_3";
            this.rdo_OMR_BIG_3.Size = new System.Drawing.Size(47, 16);
            this.rdo_OMR_BIG_3.TabIndex = 2;
            this.rdo_OMR_BIG_3.Text = "크게";
            this.rdo_OMR_BIG_3.UseVisualStyleBackColor = true;
            this.rdo_OMR_BIG_3.CheckedChanged += new System.EventHandler(this.rdo_OMR_BIG_3_CheckedChanged);
            // 
            // rdo_OMR_BIG_2
            // 
            this.rdo_OMR_BIG_2.AutoSize = true;
            this.rdo_OMR_BIG_2.Checked = true;
            this.rdo_OMR_BIG_2.Location = new System.Drawing.Point(9, 39);
            this.rdo_OMR_BIG_2.Name = "rdo_OMR_BIG_2";
            this.rdo_OMR_BIG_2.Size = new System.Drawing.Size(47, 16);
            this.rdo_OMR_BIG_2.TabIndex = 1;
            this.rdo_OMR_BIG_2.TabStop = true;
            this.rdo_OMR_BIG_2.Text = "보통";
            this.rdo_OMR_BIG_2.UseVisualStyleBackColor = true;
            this.rdo_OMR_BIG_2.CheckedChanged += new System.EventHandler(this.rdo_OMR_BIG_2_CheckedChanged);
            // 
            // rdo_OMR_BIG_1
            // 
            this.rdo_OMR_BIG_1.AutoSize = true;
            this.rdo_OMR_BIG_1.Location = new System.Drawing.Point(9, 17);
            this.rdo_OMR_BIG_1.Name = "rdo_OMR_BIG_1";
            this.rdo_OMR_BIG_1.Size = new System.Drawing.Size(47, 16);
            this.rdo_OMR_BIG_1.TabIndex = 0;
            this.rdo_OMR_BIG_1.Text = "작게";
            this.rdo_OMR_BIG_1.UseVisualStyleBackColor = true;
            this.rdo_OMR_BIG_1.CheckedChanged += new System.EventHandler(this.rdo_OMR_BIG_1_CheckedChanged);
            // 
            // picOMR
            // 
            this.picOMR.BackColor = System.Drawing.Color.White;
            this.picOMR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picOMR.Location = new System.Drawing.Point(0, 0);
            this.picOMR.Name = "picOMR";
            this.picOMR.Size = new System.Drawing.Size(220, 168);
            this.picOMR.TabIndex = 10;
            this.picOMR.TabStop = false;
            // 
            // txt_search_name
            // 
            this.txt_search_name.Location = new System.Drawing.Point(1012, 40);
            this.txt_search_name.Name = "txt_search_name";
            this.txt_search_name.Size = new System.Drawing.Size(75, 21);
            this.txt_search_name.TabIndex = 43;
            this.txt_search_name.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_search_name_KeyUp);
            // 
            // btn_name_search
            // 
            this.btn_name_search.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_name_search.Location = new System.Drawing.Point(1100, 37);
            this.btn_name_search.Name = "btn_name_search";
            this.btn_name_search.Size = new System.Drawing.Size(61, 26);
            this.btn_name_search.TabIndex = 44;
            this.btn_name_search.Text = "위치이동";
            this.btn_name_search.UseVisualStyleBackColor = true;
            this.btn_name_search.Click += new System.EventHandler(this.btn_name_search_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label13.Location = new System.Drawing.Point(975, 44);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 45;
            this.label13.Text = "이름";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Silver;
            this.label15.Location = new System.Drawing.Point(961, 37);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(2, 27);
            this.label15.TabIndex = 46;
            // 
            // pnl_excel_option
            // 
            this.pnl_excel_option.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_excel_option.Controls.Add(this.btn_excel_cancel);
            this.pnl_excel_option.Controls.Add(this.btn_excel_save);
            this.pnl_excel_option.Controls.Add(this.rdo_probox_excel);
            this.pnl_excel_option.Controls.Add(this.rdo_pscore_excel);
            this.pnl_excel_option.Controls.Add(this.label16);
            this.pnl_excel_option.Location = new System.Drawing.Point(704, 369);
            this.pnl_excel_option.Name = "pnl_excel_option";
            this.pnl_excel_option.Size = new System.Drawing.Size(300, 111);
            this.pnl_excel_option.TabIndex = 47;
            this.pnl_excel_option.Visible = false;
            // 
            // btn_excel_cancel
            // 
            this.btn_excel_cancel.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_excel_cancel.Location = new System.Drawing.Point(160, 68);
            this.btn_excel_cancel.Name = "btn_excel_cancel";
            this.btn_excel_cancel.Size = new System.Drawing.Size(61, 26);
            this.btn_excel_cancel.TabIndex = 46;
            this.btn_excel_cancel.Text = "취소";
            this.btn_excel_cancel.UseVisualStyleBackColor = true;
            this.btn_excel_cancel.Click += new System.EventHandler(this.btn_excel_cancel_Click);
            // 
            // btn_excel_save
            // 
            this.btn_excel_save.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_excel_save.Location = new System.Drawing.Point(81, 68);
            this.btn_excel_save.Name = "btn_excel_save";
            this.btn_excel_save.Size = new System.Drawing.Size(61, 26);
            this.btn_excel_save.TabIndex = 45;
            this.btn_excel_save.Text = "엑셀저장";
            this.btn_excel_save.UseVisualStyleBackColor = true;
            this.btn_excel_save.Click += new System.EventHandler(this.btn_excel_save_Click);
            // 
            // rdo_probox_excel
            // 
            this.rdo_probox_excel.AutoSize = true;
            this.rdo_probox_excel.Location = new System.Drawing.Point(144, 39);
            this.rdo_probox_excel.Name = "rdo_probox_excel";
            this.rdo_probox_excel.Size = new System.Drawing.Size(142, 16);
            this.rdo_probox_excel.TabIndex = 18;
            this.rdo_probox_excel.Text = "문항별 정오 여부(OX)";
            this.rdo_probox_excel.UseVisualStyleBackColor = true;
            // 
            // rdo_pscore_excel
            // 
            this.rdo_pscore_excel.AutoSize = true;
            this.rdo_pscore_excel.Checked = true;
            this.rdo_pscore_excel.Location = new System.Drawing.Point(15, 39);
            this.rdo_pscore_excel.Name = "rdo_pscore_excel";
            this.rdo_pscore_excel.Size = new System.Drawing.Size(115, 16);
            this.rdo_pscore_excel.TabIndex = 17;
            this.rdo_pscore_excel.TabStop = true;
            this.rdo_pscore_excel.Text = "문항별 마킹 번호";
            this.rdo_pscore_excel.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(14, 15);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(97, 12);
            this.label16.TabIndex = 16;
            this.label16.Text = "결과표 양식 선택";
            // 
            // grd_testresult
            // 
            this.grd_testresult.CurrentCell = null;
            this.grd_testresult.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testresult.Location = new System.Drawing.Point(12, 95);
            this.grd_testresult.Name = "grd_testresult";
            this.grd_testresult.Size = new System.Drawing.Size(1130, 325);
            this.grd_testresult.TabIndex = 21;
            this.grd_testresult.CurrentCellChanged += new controllib.ctlGrid.wizEventHandlerBool(this.grd_testresult_CurrentCellChanged);
            this.grd_testresult.CellMouseClick += new controllib.ctlGrid.wizEventHandlerBool1(this.grd_testresult_CellMouseClick);
            this.grd_testresult.RowPosChanged += new controllib.ctlGrid.wizEventHandlerBool3(this.grd_testresult_RowPosChanged);
            this.grd_testresult.CellEndEdit += new controllib.ctlGrid.wizEventHandlerBool1(this.grd_testresult_CellEndEdit);
            // 
            // cbo_timestamp
            // 
            this.cbo_timestamp.Location = new System.Drawing.Point(606, 41);
            this.cbo_timestamp.Name = "cbo_timestamp";
            this.cbo_timestamp.SelectedIndex = -1;
            this.cbo_timestamp.SelectedItem = "";
            this.cbo_timestamp.SelectedText = "";
            this.cbo_timestamp.Size = new System.Drawing.Size(141, 20);
            this.cbo_timestamp.TabIndex = 19;
            // 
            // cbo_testsheet
            // 
            this.cbo_testsheet.Location = new System.Drawing.Point(95, 41);
            this.cbo_testsheet.Name = "cbo_testsheet";
            this.cbo_testsheet.SelectedIndex = -1;
            this.cbo_testsheet.SelectedItem = "";
            this.cbo_testsheet.SelectedText = "";
            this.cbo_testsheet.Size = new System.Drawing.Size(202, 20);
            this.cbo_testsheet.TabIndex = 18;
            this.cbo_testsheet.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_testsheet_SelectedValueChanged);
            // 
            // cbo_yyyymm
            // 
            this.cbo_yyyymm.Location = new System.Drawing.Point(405, 41);
            this.cbo_yyyymm.Name = "cbo_yyyymm";
            this.cbo_yyyymm.SelectedIndex = -1;
            this.cbo_yyyymm.SelectedItem = "";
            this.cbo_yyyymm.SelectedText = "";
            this.cbo_yyyymm.Size = new System.Drawing.Size(80, 20);
            this.cbo_yyyymm.TabIndex = 13;
            // 
            // s_searchbox
            // 
            this.s_searchbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.s_searchbox.Location = new System.Drawing.Point(12, 22);
            this.s_searchbox.Name = "s_searchbox";
            this.s_searchbox.Size = new System.Drawing.Size(1172, 57);
            this.s_searchbox.TabIndex = 12;
            // 
            // frm_omr_grading2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1199, 665);
            this.Controls.Add(this.pnl_excel_option);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btn_name_search);
            this.Controls.Add(this.txt_search_name);
            this.Controls.Add(this.pnl_pdftoimage);
            this.Controls.Add(this.pnlOMR);
            this.Controls.Add(this.Calendar1);
            this.Controls.Add(this.lblTopDown);
            this.Controls.Add(this.pnl_imagefileupload);
            this.Controls.Add(this.btn_imgpath_set);
            this.Controls.Add(this.chkBox);
            this.Controls.Add(this.pnl_imgpath_set);
            this.Controls.Add(this.btn_month_right);
            this.Controls.Add(this.btn_month_left);
            this.Controls.Add(this.pnl_start);
            this.Controls.Add(this.grd_testresult);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbo_timestamp);
            this.Controls.Add(this.cbo_testsheet);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbo_yyyymm);
            this.Controls.Add(this.s_searchbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frm_omr_grading2";
            this.Text = "OMR 채점";
            this.Load += new System.EventHandler(this.frm_omr_grading_Load);
            this.Resize += new System.EventHandler(this.frm_omr_grading_Resize);
            this.pnl_start.ResumeLayout(false);
            this.pnl_start.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnl_imgpath_set.ResumeLayout(false);
            this.pnl_imgpath_set.PerformLayout();
            this.pnl_imagefileupload.ResumeLayout(false);
            this.pnl_imagefileupload.PerformLayout();
            this.pnl_pdftoimage.ResumeLayout(false);
            this.pnl_pdftoimage.PerformLayout();
            this.pnlOMR.ResumeLayout(false);
            this.grp_OMR_BIG.ResumeLayout(false);
            this.grp_OMR_BIG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOMR)).EndInit();
            this.pnl_excel_option.ResumeLayout(false);
            this.pnl_excel_option.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
