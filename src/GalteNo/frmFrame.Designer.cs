namespace GalteNo
{
    partial class frmFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFrame));
            this.pnl_topbar = new System.Windows.Forms.Panel();
            this.pic_maximize = new System.Windows.Forms.PictureBox();
            this.pic_close = new System.Windows.Forms.PictureBox();
            this.pic_minimize = new System.Windows.Forms.PictureBox();
            this.lbl_topline = new System.Windows.Forms.Label();
            this.lbl_topline2 = new System.Windows.Forms.Label();
            this.pnl_menulist = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_menu_report_print_qex = new System.Windows.Forms.Label();
            this.lbl_menu_omr_grading_qex = new System.Windows.Forms.Label();
            this.lbl_menu_test_insert_qex = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lbl_menu_report_print_msu = new System.Windows.Forms.Label();
            this.lbl_menu_test_insert_msu = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_menu_omr_grading_msu = new System.Windows.Forms.Label();
            this.lbl_menu_manual = new System.Windows.Forms.Label();
            this.lbl_menu_logout = new System.Windows.Forms.Label();
            this.lbl_menu_rm_control = new System.Windows.Forms.Label();
            this.lbl_menu_omr_grading = new System.Windows.Forms.Label();
            this.lbl_menu_config_set = new System.Windows.Forms.Label();
            this.lbl_menu_report_print = new System.Windows.Forms.Label();
            this.lbl_menu_test_insert = new System.Windows.Forms.Label();
            this.lbl_menu_omr_kind = new System.Windows.Forms.Label();
            this.pnl_form = new System.Windows.Forms.Panel();
            this.lbl_formname = new System.Windows.Forms.Label();
            this.lbl_limitdate = new System.Windows.Forms.Label();
            this.lbl_payment = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lbl_home = new System.Windows.Forms.Label();
            this.pic_home = new System.Windows.Forms.PictureBox();
            this.pic_mov4 = new System.Windows.Forms.PictureBox();
            this.pic_mov3 = new System.Windows.Forms.PictureBox();
            this.pic_mov2 = new System.Windows.Forms.PictureBox();
            this.pic_mov1 = new System.Windows.Forms.PictureBox();
            this.pic_doc4 = new System.Windows.Forms.PictureBox();
            this.pic_doc3 = new System.Windows.Forms.PictureBox();
            this.pic_doc2 = new System.Windows.Forms.PictureBox();
            this.pic_doc1 = new System.Windows.Forms.PictureBox();
            this.pic_batang = new System.Windows.Forms.PictureBox();
            this.hMenu = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lbl_notice_t = new System.Windows.Forms.Label();
            this.lbl_lastmodified_date = new System.Windows.Forms.Label();
            this.ctlNoticeLine1 = new ctlNoticeLine();
            this.pnl_topbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_maximize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_minimize)).BeginInit();
            this.pnl_menulist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_home)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_mov4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_mov3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_mov2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_mov1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_doc4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_doc3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_doc2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_doc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_batang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_topbar
            // 
            this.pnl_topbar.BackColor = System.Drawing.Color.White;
            this.pnl_topbar.Controls.Add(this.pic_maximize);
            this.pnl_topbar.Controls.Add(this.pic_close);
            this.pnl_topbar.Controls.Add(this.pic_minimize);
            this.pnl_topbar.Location = new System.Drawing.Point(1, 1);
            this.pnl_topbar.Name = "pnl_topbar";
            this.pnl_topbar.Size = new System.Drawing.Size(1200, 23);
            this.pnl_topbar.TabIndex = 4;
            this.pnl_topbar.DoubleClick += new System.EventHandler(this.pnl_topbar_DoubleClick);
            this.pnl_topbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnl_topbar_MouseDown);
            this.pnl_topbar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnl_topbar_MouseMove);
            // 
            // pic_maximize
            // 
            this.pic_maximize.BackColor = System.Drawing.Color.White;
            this.pic_maximize.Image = global::GalteNo.Properties.Resources.maximize;
            this.pic_maximize.Location = new System.Drawing.Point(1143, 0);
            this.pic_maximize.Name = "pic_maximize";
            this.pic_maximize.Size = new System.Drawing.Size(20, 23);
            this.pic_maximize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_maximize.TabIndex = 2;
            this.pic_maximize.TabStop = false;
            this.pic_maximize.Click += new System.EventHandler(this.pic_maximize_Click);
            // 
            // pic_close
            // 
            this.pic_close.BackColor = System.Drawing.Color.White;
            this.pic_close.Image = global::GalteNo.Properties.Resources.close;
            this.pic_close.Location = new System.Drawing.Point(1169, 0);
            this.pic_close.Name = "pic_close";
            this.pic_close.Size = new System.Drawing.Size(20, 23);
            this.pic_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_close.TabIndex = 1;
            this.pic_close.TabStop = false;
            this.pic_close.Click += new System.EventHandler(this.pic_close_Click);
            // 
            // pic_minimize
            // 
            this.pic_minimize.BackColor = System.Drawing.Color.White;
            this.pic_minimize.Image = global::GalteNo.Properties.Resources.minimize;
            this.pic_minimize.Location = new System.Drawing.Point(1116, 0);
            this.pic_minimize.Name = "pic_minimize";
            this.pic_minimize.Size = new System.Drawing.Size(20, 23);
            this.pic_minimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_minimize.TabIndex = 0;
            this.pic_minimize.TabStop = false;
            this.pic_minimize.Click += new System.EventHandler(this.pic_minimize_Click);
            // 
            // lbl_topline
            // 
            this.lbl_topline.BackColor = System.Drawing.Color.Silver;
            this.lbl_topline.Location = new System.Drawing.Point(-1, 51);
            this.lbl_topline.Name = "lbl_topline";
            this.lbl_topline.Size = new System.Drawing.Size(1408, 1);
            this.lbl_topline.TabIndex = 7;
            // 
            // lbl_topline2
            // 
            this.lbl_topline2.BackColor = System.Drawing.Color.Silver;
            this.lbl_topline2.Location = new System.Drawing.Point(80, 2);
            this.lbl_topline2.Name = "lbl_topline2";
            this.lbl_topline2.Size = new System.Drawing.Size(1, 49);
            this.lbl_topline2.TabIndex = 8;
            // 
            // pnl_menulist
            // 
            this.pnl_menulist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_menulist.Controls.Add(this.lbl_lastmodified_date);
            this.pnl_menulist.Controls.Add(this.label3);
            this.pnl_menulist.Controls.Add(this.lbl_menu_report_print_qex);
            this.pnl_menulist.Controls.Add(this.lbl_menu_omr_grading_qex);
            this.pnl_menulist.Controls.Add(this.lbl_menu_test_insert_qex);
            this.pnl_menulist.Controls.Add(this.label5);
            this.pnl_menulist.Controls.Add(this.label2);
            this.pnl_menulist.Controls.Add(this.label15);
            this.pnl_menulist.Controls.Add(this.lbl_menu_report_print_msu);
            this.pnl_menulist.Controls.Add(this.lbl_menu_test_insert_msu);
            this.pnl_menulist.Controls.Add(this.label1);
            this.pnl_menulist.Controls.Add(this.lbl_menu_omr_grading_msu);
            this.pnl_menulist.Controls.Add(this.lbl_menu_manual);
            this.pnl_menulist.Controls.Add(this.lbl_menu_logout);
            this.pnl_menulist.Controls.Add(this.lbl_menu_rm_control);
            this.pnl_menulist.Controls.Add(this.lbl_menu_omr_grading);
            this.pnl_menulist.Controls.Add(this.lbl_menu_config_set);
            this.pnl_menulist.Controls.Add(this.lbl_menu_report_print);
            this.pnl_menulist.Controls.Add(this.lbl_menu_test_insert);
            this.pnl_menulist.Controls.Add(this.lbl_menu_omr_kind);
            this.pnl_menulist.Location = new System.Drawing.Point(3, 55);
            this.pnl_menulist.Name = "pnl_menulist";
            this.pnl_menulist.Size = new System.Drawing.Size(534, 451);
            this.pnl_menulist.TabIndex = 9;
            this.pnl_menulist.Visible = false;
            this.pnl_menulist.MouseLeave += new System.EventHandler(this.pnl_menulist_MouseLeave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(64, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 67;
            this.label3.Text = "일반";
            // 
            // lbl_menu_report_print_qex
            // 
            this.lbl_menu_report_print_qex.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_report_print_qex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_report_print_qex.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_report_print_qex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_menu_report_print_qex.Location = new System.Drawing.Point(363, 200);
            this.lbl_menu_report_print_qex.Name = "lbl_menu_report_print_qex";
            this.lbl_menu_report_print_qex.Size = new System.Drawing.Size(148, 29);
            this.lbl_menu_report_print_qex.TabIndex = 65;
            this.lbl_menu_report_print_qex.Text = "자격시험 성적표인쇄";
            this.lbl_menu_report_print_qex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_report_print_qex.Click += new System.EventHandler(this.lbl_menu_report_print_qex_Click);
            // 
            // lbl_menu_omr_grading_qex
            // 
            this.lbl_menu_omr_grading_qex.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_omr_grading_qex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_omr_grading_qex.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_omr_grading_qex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_menu_omr_grading_qex.Location = new System.Drawing.Point(363, 154);
            this.lbl_menu_omr_grading_qex.Name = "lbl_menu_omr_grading_qex";
            this.lbl_menu_omr_grading_qex.Size = new System.Drawing.Size(148, 29);
            this.lbl_menu_omr_grading_qex.TabIndex = 62;
            this.lbl_menu_omr_grading_qex.Text = "자격시험 OMR 채점";
            this.lbl_menu_omr_grading_qex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_omr_grading_qex.Click += new System.EventHandler(this.lbl_menu_omr_grading_qex_Click);
            // 
            // lbl_menu_test_insert_qex
            // 
            this.lbl_menu_test_insert_qex.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_test_insert_qex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_test_insert_qex.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_test_insert_qex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_menu_test_insert_qex.Location = new System.Drawing.Point(363, 109);
            this.lbl_menu_test_insert_qex.Name = "lbl_menu_test_insert_qex";
            this.lbl_menu_test_insert_qex.Size = new System.Drawing.Size(148, 29);
            this.lbl_menu_test_insert_qex.TabIndex = 64;
            this.lbl_menu_test_insert_qex.Text = "자격시험 시험입력";
            this.lbl_menu_test_insert_qex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_test_insert_qex.Click += new System.EventHandler(this.lbl_menu_test_insert_qex_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.Location = new System.Drawing.Point(365, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(147, 13);
            this.label5.TabIndex = 63;
            this.label5.Text = "국가전문자격시험(큐넷)";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.DarkGray;
            this.label2.Location = new System.Drawing.Point(18, 246);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(495, 1);
            this.label2.TabIndex = 66;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.DarkGray;
            this.label15.Location = new System.Drawing.Point(18, 66);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(495, 1);
            this.label15.TabIndex = 61;
            // 
            // lbl_menu_report_print_msu
            // 
            this.lbl_menu_report_print_msu.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_report_print_msu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_report_print_msu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_report_print_msu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_menu_report_print_msu.Location = new System.Drawing.Point(179, 201);
            this.lbl_menu_report_print_msu.Name = "lbl_menu_report_print_msu";
            this.lbl_menu_report_print_msu.Size = new System.Drawing.Size(148, 29);
            this.lbl_menu_report_print_msu.TabIndex = 60;
            this.lbl_menu_report_print_msu.Text = "모의수능 성적표인쇄";
            this.lbl_menu_report_print_msu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_report_print_msu.Click += new System.EventHandler(this.lbl_menu_report_print_msu_Click);
            // 
            // lbl_menu_test_insert_msu
            // 
            this.lbl_menu_test_insert_msu.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_test_insert_msu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_test_insert_msu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_test_insert_msu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_menu_test_insert_msu.Location = new System.Drawing.Point(179, 110);
            this.lbl_menu_test_insert_msu.Name = "lbl_menu_test_insert_msu";
            this.lbl_menu_test_insert_msu.Size = new System.Drawing.Size(148, 29);
            this.lbl_menu_test_insert_msu.TabIndex = 59;
            this.lbl_menu_test_insert_msu.Text = "모의수능 시험입력";
            this.lbl_menu_test_insert_msu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_test_insert_msu.Click += new System.EventHandler(this.lbl_menu_test_insert_msu_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(219, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 58;
            this.label1.Text = "수능 영역";
            // 
            // lbl_menu_omr_grading_msu
            // 
            this.lbl_menu_omr_grading_msu.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_omr_grading_msu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_omr_grading_msu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_omr_grading_msu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_menu_omr_grading_msu.Location = new System.Drawing.Point(179, 155);
            this.lbl_menu_omr_grading_msu.Name = "lbl_menu_omr_grading_msu";
            this.lbl_menu_omr_grading_msu.Size = new System.Drawing.Size(148, 29);
            this.lbl_menu_omr_grading_msu.TabIndex = 57;
            this.lbl_menu_omr_grading_msu.Text = "모의수능 OMR 채점";
            this.lbl_menu_omr_grading_msu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_omr_grading_msu.Click += new System.EventHandler(this.lbl_menu_omr_grading_msu_Click);
            // 
            // lbl_menu_manual
            // 
            this.lbl_menu_manual.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_manual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_manual.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_manual.Location = new System.Drawing.Point(19, 308);
            this.lbl_menu_manual.Name = "lbl_menu_manual";
            this.lbl_menu_manual.Size = new System.Drawing.Size(124, 29);
            this.lbl_menu_manual.TabIndex = 7;
            this.lbl_menu_manual.Text = "사용설명서(전체)";
            this.lbl_menu_manual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_manual.Click += new System.EventHandler(this.lbl_menu_manual_Click);
            // 
            // lbl_menu_logout
            // 
            this.lbl_menu_logout.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_logout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_logout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_logout.Location = new System.Drawing.Point(19, 400);
            this.lbl_menu_logout.Name = "lbl_menu_logout";
            this.lbl_menu_logout.Size = new System.Drawing.Size(124, 29);
            this.lbl_menu_logout.TabIndex = 6;
            this.lbl_menu_logout.Text = "로그아웃";
            this.lbl_menu_logout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_logout.Click += new System.EventHandler(this.lbl_menu_logout_Click);
            // 
            // lbl_menu_rm_control
            // 
            this.lbl_menu_rm_control.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_rm_control.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_rm_control.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_rm_control.Location = new System.Drawing.Point(19, 354);
            this.lbl_menu_rm_control.Name = "lbl_menu_rm_control";
            this.lbl_menu_rm_control.Size = new System.Drawing.Size(124, 29);
            this.lbl_menu_rm_control.TabIndex = 5;
            this.lbl_menu_rm_control.Text = "원격지원";
            this.lbl_menu_rm_control.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_rm_control.Click += new System.EventHandler(this.lbl_menu_rm_control_Click);
            // 
            // lbl_menu_omr_grading
            // 
            this.lbl_menu_omr_grading.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_omr_grading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_omr_grading.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_omr_grading.Location = new System.Drawing.Point(19, 155);
            this.lbl_menu_omr_grading.Name = "lbl_menu_omr_grading";
            this.lbl_menu_omr_grading.Size = new System.Drawing.Size(124, 29);
            this.lbl_menu_omr_grading.TabIndex = 4;
            this.lbl_menu_omr_grading.Text = "OMR 채점";
            this.lbl_menu_omr_grading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_omr_grading.Click += new System.EventHandler(this.lbl_menu_omr_grading_Click);
            // 
            // lbl_menu_config_set
            // 
            this.lbl_menu_config_set.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_config_set.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_config_set.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_config_set.Location = new System.Drawing.Point(19, 263);
            this.lbl_menu_config_set.Name = "lbl_menu_config_set";
            this.lbl_menu_config_set.Size = new System.Drawing.Size(124, 29);
            this.lbl_menu_config_set.TabIndex = 3;
            this.lbl_menu_config_set.Text = "사용설정";
            this.lbl_menu_config_set.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_config_set.Click += new System.EventHandler(this.lbl_menu_config_set_Click);
            // 
            // lbl_menu_report_print
            // 
            this.lbl_menu_report_print.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_report_print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_report_print.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_report_print.Location = new System.Drawing.Point(19, 201);
            this.lbl_menu_report_print.Name = "lbl_menu_report_print";
            this.lbl_menu_report_print.Size = new System.Drawing.Size(124, 29);
            this.lbl_menu_report_print.TabIndex = 2;
            this.lbl_menu_report_print.Text = "성적표인쇄";
            this.lbl_menu_report_print.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_report_print.Click += new System.EventHandler(this.lbl_menu_report_print_Click);
            // 
            // lbl_menu_test_insert
            // 
            this.lbl_menu_test_insert.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_test_insert.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_test_insert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_test_insert.Location = new System.Drawing.Point(19, 110);
            this.lbl_menu_test_insert.Name = "lbl_menu_test_insert";
            this.lbl_menu_test_insert.Size = new System.Drawing.Size(124, 29);
            this.lbl_menu_test_insert.TabIndex = 1;
            this.lbl_menu_test_insert.Text = "시험입력";
            this.lbl_menu_test_insert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_test_insert.Click += new System.EventHandler(this.lbl_menu_test_insert_Click);
            // 
            // lbl_menu_omr_kind
            // 
            this.lbl_menu_omr_kind.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_menu_omr_kind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_menu_omr_kind.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_menu_omr_kind.Location = new System.Drawing.Point(19, 20);
            this.lbl_menu_omr_kind.Name = "lbl_menu_omr_kind";
            this.lbl_menu_omr_kind.Size = new System.Drawing.Size(124, 29);
            this.lbl_menu_omr_kind.TabIndex = 0;
            this.lbl_menu_omr_kind.Text = "OMR 인쇄";
            this.lbl_menu_omr_kind.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_menu_omr_kind.Click += new System.EventHandler(this.lbl_menu_omr_kind_Click);
            // 
            // pnl_form
            // 
            this.pnl_form.Location = new System.Drawing.Point(2, 54);
            this.pnl_form.Name = "pnl_form";
            this.pnl_form.Size = new System.Drawing.Size(887, 528);
            this.pnl_form.TabIndex = 10;
            // 
            // lbl_formname
            // 
            this.lbl_formname.AutoSize = true;
            this.lbl_formname.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_formname.Location = new System.Drawing.Point(346, 12);
            this.lbl_formname.Name = "lbl_formname";
            this.lbl_formname.Size = new System.Drawing.Size(73, 30);
            this.lbl_formname.TabIndex = 13;
            this.lbl_formname.Text = "label1";
            this.lbl_formname.Visible = false;
            // 
            // lbl_limitdate
            // 
            this.lbl_limitdate.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_limitdate.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbl_limitdate.Location = new System.Drawing.Point(758, 27);
            this.lbl_limitdate.Name = "lbl_limitdate";
            this.lbl_limitdate.Size = new System.Drawing.Size(320, 21);
            this.lbl_limitdate.TabIndex = 14;
            this.lbl_limitdate.Text = "label2";
            this.lbl_limitdate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_payment
            // 
            this.lbl_payment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.lbl_payment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_payment.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_payment.ForeColor = System.Drawing.Color.White;
            this.lbl_payment.Location = new System.Drawing.Point(1094, 28);
            this.lbl_payment.Name = "lbl_payment";
            this.lbl_payment.Size = new System.Drawing.Size(95, 19);
            this.lbl_payment.TabIndex = 55;
            this.lbl_payment.Text = "이용료 결제";
            this.lbl_payment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_payment.Click += new System.EventHandler(this.lbl_payment_Click);
            // 
            // lbl_home
            // 
            this.lbl_home.AutoSize = true;
            this.lbl_home.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_home.Font = new System.Drawing.Font("맑은 고딕", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_home.Location = new System.Drawing.Point(294, 17);
            this.lbl_home.Name = "lbl_home";
            this.lbl_home.Size = new System.Drawing.Size(45, 23);
            this.lbl_home.TabIndex = 66;
            this.lbl_home.Text = "홈 >";
            this.lbl_home.Visible = false;
            this.lbl_home.Click += new System.EventHandler(this.lbl_home_Click);
            // 
            // pic_home
            // 
            this.pic_home.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_home.Image = global::GalteNo.Properties.Resources.home;
            this.pic_home.Location = new System.Drawing.Point(272, 20);
            this.pic_home.Name = "pic_home";
            this.pic_home.Size = new System.Drawing.Size(20, 17);
            this.pic_home.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_home.TabIndex = 65;
            this.pic_home.TabStop = false;
            this.pic_home.Visible = false;
            this.pic_home.Click += new System.EventHandler(this.pic_home_Click);
            // 
            // pic_mov4
            // 
            this.pic_mov4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_mov4.Image = global::GalteNo.Properties.Resources.ico_mov;
            this.pic_mov4.Location = new System.Drawing.Point(1146, 154);
            this.pic_mov4.Name = "pic_mov4";
            this.pic_mov4.Size = new System.Drawing.Size(40, 40);
            this.pic_mov4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_mov4.TabIndex = 64;
            this.pic_mov4.TabStop = false;
            this.pic_mov4.Click += new System.EventHandler(this.pic_mov4_Click);
            this.pic_mov4.MouseHover += new System.EventHandler(this.pic_mov4_MouseHover);
            // 
            // pic_mov3
            // 
            this.pic_mov3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_mov3.Image = global::GalteNo.Properties.Resources.ico_mov;
            this.pic_mov3.Location = new System.Drawing.Point(1095, 154);
            this.pic_mov3.Name = "pic_mov3";
            this.pic_mov3.Size = new System.Drawing.Size(40, 40);
            this.pic_mov3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_mov3.TabIndex = 63;
            this.pic_mov3.TabStop = false;
            this.pic_mov3.Click += new System.EventHandler(this.pic_mov3_Click);
            this.pic_mov3.MouseHover += new System.EventHandler(this.pic_mov3_MouseHover);
            // 
            // pic_mov2
            // 
            this.pic_mov2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_mov2.Image = global::GalteNo.Properties.Resources.ico_mov;
            this.pic_mov2.Location = new System.Drawing.Point(1038, 154);
            this.pic_mov2.Name = "pic_mov2";
            this.pic_mov2.Size = new System.Drawing.Size(40, 40);
            this.pic_mov2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_mov2.TabIndex = 62;
            this.pic_mov2.TabStop = false;
            this.pic_mov2.Click += new System.EventHandler(this.pic_mov2_Click);
            this.pic_mov2.MouseHover += new System.EventHandler(this.pic_mov2_MouseHover);
            // 
            // pic_mov1
            // 
            this.pic_mov1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_mov1.Image = global::GalteNo.Properties.Resources.ico_mov;
            this.pic_mov1.Location = new System.Drawing.Point(989, 154);
            this.pic_mov1.Name = "pic_mov1";
            this.pic_mov1.Size = new System.Drawing.Size(40, 40);
            this.pic_mov1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_mov1.TabIndex = 61;
            this.pic_mov1.TabStop = false;
            this.pic_mov1.Click += new System.EventHandler(this.pic_mov1_Click);
            this.pic_mov1.MouseHover += new System.EventHandler(this.pic_mov1_MouseHover);
            // 
            // pic_doc4
            // 
            this.pic_doc4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_doc4.Image = global::GalteNo.Properties.Resources.ico_doc;
            this.pic_doc4.Location = new System.Drawing.Point(1144, 83);
            this.pic_doc4.Name = "pic_doc4";
            this.pic_doc4.Size = new System.Drawing.Size(40, 40);
            this.pic_doc4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_doc4.TabIndex = 60;
            this.pic_doc4.TabStop = false;
            this.pic_doc4.Click += new System.EventHandler(this.pic_doc4_Click);
            this.pic_doc4.MouseHover += new System.EventHandler(this.pic_doc4_MouseHover);
            // 
            // pic_doc3
            // 
            this.pic_doc3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_doc3.Image = global::GalteNo.Properties.Resources.ico_doc;
            this.pic_doc3.Location = new System.Drawing.Point(1095, 83);
            this.pic_doc3.Name = "pic_doc3";
            this.pic_doc3.Size = new System.Drawing.Size(40, 40);
            this.pic_doc3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_doc3.TabIndex = 59;
            this.pic_doc3.TabStop = false;
            this.pic_doc3.Click += new System.EventHandler(this.pic_doc3_Click);
            this.pic_doc3.MouseHover += new System.EventHandler(this.pic_doc3_MouseHover);
            // 
            // pic_doc2
            // 
            this.pic_doc2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_doc2.Image = global::GalteNo.Properties.Resources.ico_doc;
            this.pic_doc2.Location = new System.Drawing.Point(1038, 83);
            this.pic_doc2.Name = "pic_doc2";
            this.pic_doc2.Size = new System.Drawing.Size(40, 40);
            this.pic_doc2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_doc2.TabIndex = 58;
            this.pic_doc2.TabStop = false;
            this.pic_doc2.Click += new System.EventHandler(this.pic_doc2_Click);
            this.pic_doc2.MouseHover += new System.EventHandler(this.pic_doc2_MouseHover);
            // 
            // pic_doc1
            // 
            this.pic_doc1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_doc1.Image = global::GalteNo.Properties.Resources.ico_doc;
            this.pic_doc1.Location = new System.Drawing.Point(989, 83);
            this.pic_doc1.Name = "pic_doc1";
            this.pic_doc1.Size = new System.Drawing.Size(40, 40);
            this.pic_doc1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_doc1.TabIndex = 57;
            this.pic_doc1.TabStop = false;
            this.pic_doc1.Click += new System.EventHandler(this.pic_doc1_Click);
            this.pic_doc1.MouseHover += new System.EventHandler(this.pic_doc1_MouseHover);
            // 
            // pic_batang
            // 
            this.pic_batang.Image = global::GalteNo.Properties.Resources.OMR채점_SA_2;
            this.pic_batang.Location = new System.Drawing.Point(41, 525);
            this.pic_batang.Name = "pic_batang";
            this.pic_batang.Size = new System.Drawing.Size(1200, 700);
            this.pic_batang.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_batang.TabIndex = 56;
            this.pic_batang.TabStop = false;
            // 
            // hMenu
            // 
            this.hMenu.Image = global::GalteNo.Properties.Resources.ham_menu;
            this.hMenu.Location = new System.Drawing.Point(20, 10);
            this.hMenu.Name = "hMenu";
            this.hMenu.Size = new System.Drawing.Size(38, 30);
            this.hMenu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.hMenu.TabIndex = 6;
            this.hMenu.TabStop = false;
            this.hMenu.MouseHover += new System.EventHandler(this.hMenu_MouseHover);
            // 
            // picLogo
            // 
            this.picLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogo.Image = global::GalteNo.Properties.Resources.logo;
            this.picLogo.Location = new System.Drawing.Point(101, 7);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(131, 41);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 5;
            this.picLogo.TabStop = false;
            this.picLogo.Click += new System.EventHandler(this.picLogo_Click);
            this.picLogo.MouseHover += new System.EventHandler(this.picLogo_MouseHover);
            // 
            // lbl_notice_t
            // 
            this.lbl_notice_t.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_notice_t.Location = new System.Drawing.Point(499, 27);
            this.lbl_notice_t.Name = "lbl_notice_t";
            this.lbl_notice_t.Size = new System.Drawing.Size(38, 20);
            this.lbl_notice_t.TabIndex = 68;
            this.lbl_notice_t.Text = "공지";
            this.lbl_notice_t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_lastmodified_date
            // 
            this.lbl_lastmodified_date.AutoSize = true;
            this.lbl_lastmodified_date.Location = new System.Drawing.Point(319, 420);
            this.lbl_lastmodified_date.Name = "lbl_lastmodified_date";
            this.lbl_lastmodified_date.Size = new System.Drawing.Size(197, 12);
            this.lbl_lastmodified_date.TabIndex = 68;
            this.lbl_lastmodified_date.Text = "마지막 수정일자 : 0000-00-00 00:00";
            // 
            // ctlNoticeLine1
            // 
            this.ctlNoticeLine1.BackColor = System.Drawing.Color.White;
            this.ctlNoticeLine1.Location = new System.Drawing.Point(552, 27);
            this.ctlNoticeLine1.Name = "ctlNoticeLine1";
            this.ctlNoticeLine1.Size = new System.Drawing.Size(463, 20);
            this.ctlNoticeLine1.TabIndex = 67;
            this.ctlNoticeLine1.LineClick += new ctlNoticeLine.wizEventHandlerBool(this.ctlNoticeLine1_LineClick);
            // 
            // frmFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1198, 773);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_notice_t);
            this.Controls.Add(this.ctlNoticeLine1);
            this.Controls.Add(this.lbl_home);
            this.Controls.Add(this.pic_home);
            this.Controls.Add(this.pic_mov4);
            this.Controls.Add(this.pic_mov3);
            this.Controls.Add(this.pic_mov2);
            this.Controls.Add(this.pic_mov1);
            this.Controls.Add(this.pic_doc4);
            this.Controls.Add(this.pic_doc3);
            this.Controls.Add(this.pic_doc2);
            this.Controls.Add(this.pic_doc1);
            this.Controls.Add(this.pic_batang);
            this.Controls.Add(this.pnl_menulist);
            this.Controls.Add(this.lbl_payment);
            this.Controls.Add(this.lbl_limitdate);
            this.Controls.Add(this.lbl_formname);
            this.Controls.Add(this.lbl_topline2);
            this.Controls.Add(this.lbl_topline);
            this.Controls.Add(this.hMenu);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.pnl_topbar);
            this.Controls.Add(this.pnl_form);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmFrame_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmFrame_Paint);
            this.Resize += new System.EventHandler(this.frmFrame_Resize);
            this.pnl_topbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_maximize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_minimize)).EndInit();
            this.pnl_menulist.ResumeLayout(false);
            this.pnl_menulist.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_home)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_mov4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_mov3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_mov2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_mov1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_doc4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_doc3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_doc2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_doc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_batang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Panel pnl_topbar;
        private System.Windows.Forms.PictureBox pic_close;
        private System.Windows.Forms.PictureBox pic_minimize;
        private System.Windows.Forms.PictureBox hMenu;
        private System.Windows.Forms.Label lbl_topline;
        private System.Windows.Forms.Label lbl_topline2;
        private System.Windows.Forms.Panel pnl_menulist;
        private System.Windows.Forms.Label lbl_menu_omr_grading;
        private System.Windows.Forms.Label lbl_menu_config_set;
        private System.Windows.Forms.Label lbl_menu_report_print;
        private System.Windows.Forms.Label lbl_menu_test_insert;
        private System.Windows.Forms.Label lbl_menu_omr_kind;
        private System.Windows.Forms.Label lbl_menu_rm_control;
        private System.Windows.Forms.Panel pnl_form;
        private System.Windows.Forms.Label lbl_formname;
        private System.Windows.Forms.Label lbl_limitdate;
        private System.Windows.Forms.Label lbl_payment;
        private System.Windows.Forms.PictureBox pic_batang;
        private System.Windows.Forms.Label lbl_menu_logout;
        private System.Windows.Forms.Label lbl_menu_manual;
        private System.Windows.Forms.PictureBox pic_maximize;
        private System.Windows.Forms.Label lbl_menu_omr_grading_msu;
        private System.Windows.Forms.Label lbl_menu_report_print_msu;
        private System.Windows.Forms.Label lbl_menu_test_insert_msu;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_menu_report_print_qex;
        private System.Windows.Forms.Label lbl_menu_test_insert_qex;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbl_menu_omr_grading_qex;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pic_doc1;
        private System.Windows.Forms.PictureBox pic_doc2;
        private System.Windows.Forms.PictureBox pic_doc4;
        private System.Windows.Forms.PictureBox pic_doc3;
        private System.Windows.Forms.PictureBox pic_mov1;
        private System.Windows.Forms.PictureBox pic_mov2;
        private System.Windows.Forms.PictureBox pic_mov4;
        private System.Windows.Forms.PictureBox pic_mov3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pic_home;
        private System.Windows.Forms.Label lbl_home;
        private ctlNoticeLine ctlNoticeLine1;
        private System.Windows.Forms.Label lbl_notice_t;
        private System.Windows.Forms.Label lbl_lastmodified_date;
    }
}
