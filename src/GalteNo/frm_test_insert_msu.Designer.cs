namespace GalteNo
{
    partial class frm_test_insert_msu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_omr_kind_name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_del = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_add = new System.Windows.Forms.Button();
            this.pnl_detail = new System.Windows.Forms.Panel();
            this.tab1 = new System.Windows.Forms.TabControl();
            this.tabPage0 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.tabPage13 = new System.Windows.Forms.TabPage();
            this.tabPage14 = new System.Windows.Forms.TabPage();
            this.tabPage15 = new System.Windows.Forms.TabPage();
            this.tabPage16 = new System.Windows.Forms.TabPage();
            this.tabPage17 = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_sample_download = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_excel_paste = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_TS_TITLE = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.grd_testprob0 = new controllib.ctlGrid();
            this.grd_testprob1 = new controllib.ctlGrid();
            this.grd_testprob2 = new controllib.ctlGrid();
            this.grd_testprob3 = new controllib.ctlGrid();
            this.grd_testprob4 = new controllib.ctlGrid();
            this.grd_testprob5 = new controllib.ctlGrid();
            this.grd_testprob6 = new controllib.ctlGrid();
            this.grd_testprob7 = new controllib.ctlGrid();
            this.grd_testprob8 = new controllib.ctlGrid();
            this.grd_testprob9 = new controllib.ctlGrid();
            this.grd_testprob10 = new controllib.ctlGrid();
            this.grd_testprob11 = new controllib.ctlGrid();
            this.grd_testprob12 = new controllib.ctlGrid();
            this.grd_testprob13 = new controllib.ctlGrid();
            this.grd_testprob14 = new controllib.ctlGrid();
            this.grd_testprob15 = new controllib.ctlGrid();
            this.grd_testprob16 = new controllib.ctlGrid();
            this.grd_testprob17 = new controllib.ctlGrid();
            this.cbo_TS_KWAMOK = new controllib.ctlCombo();
            this.cbo_TS_ACTIVE = new controllib.ctlCombo();
            this.grd_testsheet = new controllib.ctlGrid();
            this.cbo_use_yn = new controllib.ctlCombo();
            this.ctlSBox1 = new controllib.ctlSBox();
            this.pnl_detail.SuspendLayout();
            this.tab1.SuspendLayout();
            this.tabPage0.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.tabPage13.SuspendLayout();
            this.tabPage14.SuspendLayout();
            this.tabPage15.SuspendLayout();
            this.tabPage16.SuspendLayout();
            this.tabPage17.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(518, 37);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(67, 26);
            this.btn_search.TabIndex = 16;
            this.btn_search.Text = "검색";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label2.Location = new System.Drawing.Point(302, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "사용여부";
            // 
            // txt_omr_kind_name
            // 
            this.txt_omr_kind_name.Location = new System.Drawing.Point(93, 41);
            this.txt_omr_kind_name.Name = "txt_omr_kind_name";
            this.txt_omr_kind_name.Size = new System.Drawing.Size(171, 21);
            this.txt_omr_kind_name.TabIndex = 14;
            this.txt_omr_kind_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_omr_kind_name_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label1.Location = new System.Drawing.Point(34, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "시험명";
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(266, 616);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(60, 26);
            this.btn_save.TabIndex = 22;
            this.btn_save.Text = "저장";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_del
            // 
            this.btn_del.Location = new System.Drawing.Point(200, 616);
            this.btn_del.Name = "btn_del";
            this.btn_del.Size = new System.Drawing.Size(60, 26);
            this.btn_del.TabIndex = 21;
            this.btn_del.Text = "삭제";
            this.btn_del.UseVisualStyleBackColor = true;
            this.btn_del.Click += new System.EventHandler(this.btn_del_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(134, 616);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(60, 26);
            this.btn_cancel.TabIndex = 20;
            this.btn_cancel.Text = "취소";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_add
            // 
            this.btn_add.Location = new System.Drawing.Point(68, 616);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(60, 26);
            this.btn_add.TabIndex = 19;
            this.btn_add.Text = "추가";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // pnl_detail
            // 
            this.pnl_detail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.pnl_detail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_detail.Controls.Add(this.tab1);
            this.pnl_detail.Controls.Add(this.label7);
            this.pnl_detail.Controls.Add(this.cbo_TS_KWAMOK);
            this.pnl_detail.Controls.Add(this.btn_sample_download);
            this.pnl_detail.Controls.Add(this.label6);
            this.pnl_detail.Controls.Add(this.btn_excel_paste);
            this.pnl_detail.Controls.Add(this.label3);
            this.pnl_detail.Controls.Add(this.txt_TS_TITLE);
            this.pnl_detail.Controls.Add(this.cbo_TS_ACTIVE);
            this.pnl_detail.Controls.Add(this.label4);
            this.pnl_detail.Location = new System.Drawing.Point(401, 95);
            this.pnl_detail.Name = "pnl_detail";
            this.pnl_detail.Size = new System.Drawing.Size(741, 546);
            this.pnl_detail.TabIndex = 18;
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.tabPage0);
            this.tab1.Controls.Add(this.tabPage1);
            this.tab1.Controls.Add(this.tabPage2);
            this.tab1.Controls.Add(this.tabPage3);
            this.tab1.Controls.Add(this.tabPage4);
            this.tab1.Controls.Add(this.tabPage5);
            this.tab1.Controls.Add(this.tabPage6);
            this.tab1.Controls.Add(this.tabPage7);
            this.tab1.Controls.Add(this.tabPage8);
            this.tab1.Controls.Add(this.tabPage9);
            this.tab1.Controls.Add(this.tabPage10);
            this.tab1.Controls.Add(this.tabPage11);
            this.tab1.Controls.Add(this.tabPage12);
            this.tab1.Controls.Add(this.tabPage13);
            this.tab1.Controls.Add(this.tabPage14);
            this.tab1.Controls.Add(this.tabPage15);
            this.tab1.Controls.Add(this.tabPage16);
            this.tab1.Controls.Add(this.tabPage17);
            this.tab1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tab1.ItemSize = new System.Drawing.Size(66, 18);
            this.tab1.Location = new System.Drawing.Point(8, 83);
            this.tab1.Name = "tab1";
            this.tab1.SelectedIndex = 0;
            this.tab1.Size = new System.Drawing.Size(723, 455);
            this.tab1.TabIndex = 36;
            // 
            // tabPage0
            // 
            this.tabPage0.Controls.Add(this.grd_testprob0);
            this.tabPage0.Location = new System.Drawing.Point(4, 22);
            this.tabPage0.Name = "tabPage0";
            this.tabPage0.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage0.Size = new System.Drawing.Size(715, 429);
            this.tabPage0.TabIndex = 0;
            this.tabPage0.Text = "과목";
            this.tabPage0.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grd_testprob1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(715, 429);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "선택과목1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grd_testprob2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(715, 429);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "선택과목2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.grd_testprob3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(715, 429);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "선택과목3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.grd_testprob4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(715, 429);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "선택과목4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.grd_testprob5);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(715, 429);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "선택과목5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.grd_testprob6);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(715, 429);
            this.tabPage6.TabIndex = 6;
            this.tabPage6.Text = "선택과목6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.grd_testprob7);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(715, 429);
            this.tabPage7.TabIndex = 7;
            this.tabPage7.Text = "선택과목7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.grd_testprob8);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(715, 429);
            this.tabPage8.TabIndex = 8;
            this.tabPage8.Text = "선택과목8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.grd_testprob9);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(715, 429);
            this.tabPage9.TabIndex = 9;
            this.tabPage9.Text = "선택과목9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.grd_testprob10);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(715, 429);
            this.tabPage10.TabIndex = 10;
            this.tabPage10.Text = "선택과목10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.grd_testprob11);
            this.tabPage11.Location = new System.Drawing.Point(4, 22);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(715, 429);
            this.tabPage11.TabIndex = 11;
            this.tabPage11.Text = "선택과목11";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.grd_testprob12);
            this.tabPage12.Location = new System.Drawing.Point(4, 22);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(715, 429);
            this.tabPage12.TabIndex = 12;
            this.tabPage12.Text = "선택과목12";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // tabPage13
            // 
            this.tabPage13.Controls.Add(this.grd_testprob13);
            this.tabPage13.Location = new System.Drawing.Point(4, 22);
            this.tabPage13.Name = "tabPage13";
            this.tabPage13.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage13.Size = new System.Drawing.Size(715, 429);
            this.tabPage13.TabIndex = 13;
            this.tabPage13.Text = "선택과목13";
            this.tabPage13.UseVisualStyleBackColor = true;
            // 
            // tabPage14
            // 
            this.tabPage14.Controls.Add(this.grd_testprob14);
            this.tabPage14.Location = new System.Drawing.Point(4, 22);
            this.tabPage14.Name = "tabPage14";
            this.tabPage14.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage14.Size = new System.Drawing.Size(715, 429);
            this.tabPage14.TabIndex = 14;
            this.tabPage14.Text = "선택과목14";
            this.tabPage14.UseVisualStyleBackColor = true;
            // 
            // tabPage15
            // 
            this.tabPage15.Controls.Add(this.grd_testprob15);
            this.tabPage15.Location = new System.Drawing.Point(4, 22);
            this.tabPage15.Name = "tabPage15";
            this.tabPage15.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage15.Size = new System.Drawing.Size(715, 429);
            this.tabPage15.TabIndex = 15;
            this.tabPage15.Text = "선택과목15";
            this.tabPage15.UseVisualStyleBackColor = true;
            // 
            // tabPage16
            // 
            this.tabPage16.Controls.Add(this.grd_testprob16);
            this.tabPage16.Location = new System.Drawing.Point(4, 22);
            this.tabPage16.Name = "tabPage16";
            this.tabPage16.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage16.Size = new System.Drawing.Size(715, 429);
            this.tabPage16.TabIndex = 16;
            this.tabPage16.Text = "선택과목16";
            this.tabPage16.UseVisualStyleBackColor = true;
            // 
            // tabPage17
            // 
            this.tabPage17.Controls.Add(this.grd_testprob17);
            this.tabPage17.Location = new System.Drawing.Point(4, 22);
            this.tabPage17.Name = "tabPage17";
            this.tabPage17.Size = new System.Drawing.Size(715, 429);
            this.tabPage17.TabIndex = 17;
            this.tabPage17.Text = "선택과목17";
            this.tabPage17.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label7.Location = new System.Drawing.Point(303, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 35;
            this.label7.Text = "과목";
            // 
            // btn_sample_download
            // 
            this.btn_sample_download.Location = new System.Drawing.Point(408, 46);
            this.btn_sample_download.Name = "btn_sample_download";
            this.btn_sample_download.Size = new System.Drawing.Size(182, 26);
            this.btn_sample_download.TabIndex = 33;
            this.btn_sample_download.Text = "문항정보 샘플 엑셀 다운로드";
            this.btn_sample_download.UseVisualStyleBackColor = true;
            this.btn_sample_download.Click += new System.EventHandler(this.btn_sample_download_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label6.Location = new System.Drawing.Point(172, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(207, 12);
            this.label6.TabIndex = 32;
            this.label6.Text = "(헤더 제외하고 복사하시기 바랍니다)";
            // 
            // btn_excel_paste
            // 
            this.btn_excel_paste.Location = new System.Drawing.Point(18, 46);
            this.btn_excel_paste.Name = "btn_excel_paste";
            this.btn_excel_paste.Size = new System.Drawing.Size(143, 26);
            this.btn_excel_paste.TabIndex = 31;
            this.btn_excel_paste.Text = "문항정보 엑셀붙여넣기";
            this.btn_excel_paste.UseVisualStyleBackColor = true;
            this.btn_excel_paste.Click += new System.EventHandler(this.btn_excel_paste_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label3.Location = new System.Drawing.Point(441, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "사용여부";
            // 
            // txt_TS_TITLE
            // 
            this.txt_TS_TITLE.Location = new System.Drawing.Point(65, 16);
            this.txt_TS_TITLE.Name = "txt_TS_TITLE";
            this.txt_TS_TITLE.Size = new System.Drawing.Size(203, 21);
            this.txt_TS_TITLE.TabIndex = 9;
            this.txt_TS_TITLE.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_TS_TITLE_KeyUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label4.Location = new System.Drawing.Point(16, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "시험명";
            // 
            // grd_testprob0
            // 
            this.grd_testprob0.CurrentCell = null;
            this.grd_testprob0.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob0.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob0.Name = "grd_testprob0";
            this.grd_testprob0.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob0.TabIndex = 23;
            this.grd_testprob0.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob0_CellSelectedValueChanged);
            // 
            // grd_testprob1
            // 
            this.grd_testprob1.CurrentCell = null;
            this.grd_testprob1.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob1.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob1.Name = "grd_testprob1";
            this.grd_testprob1.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob1.TabIndex = 37;
            this.grd_testprob1.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob1_CellSelectedValueChanged);
            // 
            // grd_testprob2
            // 
            this.grd_testprob2.CurrentCell = null;
            this.grd_testprob2.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob2.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob2.Name = "grd_testprob2";
            this.grd_testprob2.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob2.TabIndex = 38;
            this.grd_testprob2.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob2_CellSelectedValueChanged);
            // 
            // grd_testprob3
            // 
            this.grd_testprob3.CurrentCell = null;
            this.grd_testprob3.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob3.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob3.Name = "grd_testprob3";
            this.grd_testprob3.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob3.TabIndex = 24;
            this.grd_testprob3.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob3_CellSelectedValueChanged);
            // 
            // grd_testprob4
            // 
            this.grd_testprob4.CurrentCell = null;
            this.grd_testprob4.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob4.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob4.Name = "grd_testprob4";
            this.grd_testprob4.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob4.TabIndex = 24;
            this.grd_testprob4.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob4_CellSelectedValueChanged);
            // 
            // grd_testprob5
            // 
            this.grd_testprob5.CurrentCell = null;
            this.grd_testprob5.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob5.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob5.Name = "grd_testprob5";
            this.grd_testprob5.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob5.TabIndex = 24;
            this.grd_testprob5.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob5_CellSelectedValueChanged);
            // 
            // grd_testprob6
            // 
            this.grd_testprob6.CurrentCell = null;
            this.grd_testprob6.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob6.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob6.Name = "grd_testprob6";
            this.grd_testprob6.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob6.TabIndex = 24;
            this.grd_testprob6.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob6_CellSelectedValueChanged);
            // 
            // grd_testprob7
            // 
            this.grd_testprob7.CurrentCell = null;
            this.grd_testprob7.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob7.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob7.Name = "grd_testprob7";
            this.grd_testprob7.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob7.TabIndex = 24;
            this.grd_testprob7.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob7_CellSelectedValueChanged);
            // 
            // grd_testprob8
            // 
            this.grd_testprob8.CurrentCell = null;
            this.grd_testprob8.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob8.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob8.Name = "grd_testprob8";
            this.grd_testprob8.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob8.TabIndex = 24;
            this.grd_testprob8.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob8_CellSelectedValueChanged);
            // 
            // grd_testprob9
            // 
            this.grd_testprob9.CurrentCell = null;
            this.grd_testprob9.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob9.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob9.Name = "grd_testprob9";
            this.grd_testprob9.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob9.TabIndex = 24;
            this.grd_testprob9.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob9_CellSelectedValueChanged);
            // 
            // grd_testprob10
            // 
            this.grd_testprob10.CurrentCell = null;
            this.grd_testprob10.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob10.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob10.Name = "grd_testprob10";
            this.grd_testprob10.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob10.TabIndex = 24;
            this.grd_testprob10.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob10_CellSelectedValueChanged);
            // 
            // grd_testprob11
            // 
            this.grd_testprob11.CurrentCell = null;
            this.grd_testprob11.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob11.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob11.Name = "grd_testprob11";
            this.grd_testprob11.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob11.TabIndex = 24;
            this.grd_testprob11.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob11_CellSelectedValueChanged);
            // 
            // grd_testprob12
            // 
            this.grd_testprob12.CurrentCell = null;
            this.grd_testprob12.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob12.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob12.Name = "grd_testprob12";
            this.grd_testprob12.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob12.TabIndex = 24;
            this.grd_testprob12.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob12_CellSelectedValueChanged);
            // 
            // grd_testprob13
            // 
            this.grd_testprob13.CurrentCell = null;
            this.grd_testprob13.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob13.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob13.Name = "grd_testprob13";
            this.grd_testprob13.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob13.TabIndex = 24;
            this.grd_testprob13.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob13_CellSelectedValueChanged);
            // 
            // grd_testprob14
            // 
            this.grd_testprob14.CurrentCell = null;
            this.grd_testprob14.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob14.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob14.Name = "grd_testprob14";
            this.grd_testprob14.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob14.TabIndex = 24;
            this.grd_testprob14.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob14_CellSelectedValueChanged);
            // 
            // grd_testprob15
            // 
            this.grd_testprob15.CurrentCell = null;
            this.grd_testprob15.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob15.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob15.Name = "grd_testprob15";
            this.grd_testprob15.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob15.TabIndex = 24;
            this.grd_testprob15.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob15_CellSelectedValueChanged);
            // 
            // grd_testprob16
            // 
            this.grd_testprob16.CurrentCell = null;
            this.grd_testprob16.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob16.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob16.Name = "grd_testprob16";
            this.grd_testprob16.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob16.TabIndex = 24;
            this.grd_testprob16.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob16_CellSelectedValueChanged);
            // 
            // grd_testprob17
            // 
            this.grd_testprob17.CurrentCell = null;
            this.grd_testprob17.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testprob17.Location = new System.Drawing.Point(2, 3);
            this.grd_testprob17.Name = "grd_testprob17";
            this.grd_testprob17.Size = new System.Drawing.Size(710, 423);
            this.grd_testprob17.TabIndex = 25;
            this.grd_testprob17.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testprob17_CellSelectedValueChanged);
            // 
            // cbo_TS_KWAMOK
            // 
            this.cbo_TS_KWAMOK.Location = new System.Drawing.Point(341, 16);
            this.cbo_TS_KWAMOK.Name = "cbo_TS_KWAMOK";
            this.cbo_TS_KWAMOK.SelectedIndex = -1;
            this.cbo_TS_KWAMOK.SelectedItem = "";
            this.cbo_TS_KWAMOK.SelectedText = "";
            this.cbo_TS_KWAMOK.Size = new System.Drawing.Size(69, 20);
            this.cbo_TS_KWAMOK.TabIndex = 34;
            this.cbo_TS_KWAMOK.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_TS_KWAMOK_SelectedValueChanged);
            // 
            // cbo_TS_ACTIVE
            // 
            this.cbo_TS_ACTIVE.Location = new System.Drawing.Point(500, 16);
            this.cbo_TS_ACTIVE.Name = "cbo_TS_ACTIVE";
            this.cbo_TS_ACTIVE.SelectedIndex = -1;
            this.cbo_TS_ACTIVE.SelectedItem = "";
            this.cbo_TS_ACTIVE.SelectedText = "";
            this.cbo_TS_ACTIVE.Size = new System.Drawing.Size(70, 20);
            this.cbo_TS_ACTIVE.TabIndex = 7;
            // 
            // grd_testsheet
            // 
            this.grd_testsheet.CurrentCell = null;
            this.grd_testsheet.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testsheet.Location = new System.Drawing.Point(12, 95);
            this.grd_testsheet.Name = "grd_testsheet";
            this.grd_testsheet.Size = new System.Drawing.Size(375, 508);
            this.grd_testsheet.TabIndex = 17;
            this.grd_testsheet.RowPosChanged += new controllib.ctlGrid.wizEventHandlerBool3(this.grd_testsheet_RowPosChanged);
            // 
            // cbo_use_yn
            // 
            this.cbo_use_yn.Location = new System.Drawing.Point(378, 41);
            this.cbo_use_yn.Name = "cbo_use_yn";
            this.cbo_use_yn.SelectedIndex = -1;
            this.cbo_use_yn.SelectedItem = "";
            this.cbo_use_yn.SelectedText = "";
            this.cbo_use_yn.Size = new System.Drawing.Size(95, 20);
            this.cbo_use_yn.TabIndex = 12;
            // 
            // ctlSBox1
            // 
            this.ctlSBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.ctlSBox1.Location = new System.Drawing.Point(12, 22);
            this.ctlSBox1.Name = "ctlSBox1";
            this.ctlSBox1.Size = new System.Drawing.Size(1130, 57);
            this.ctlSBox1.TabIndex = 1;
            // 
            // frm_test_insert_msu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1154, 665);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_del);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.pnl_detail);
            this.Controls.Add(this.grd_testsheet);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_omr_kind_name);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbo_use_yn);
            this.Controls.Add(this.ctlSBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frm_test_insert_msu";
            this.Text = "모의수능 시험입력";
            this.Activated += new System.EventHandler(this.frm_test_insert_Activated);
            this.Load += new System.EventHandler(this.frm_test_insert_Load);
            this.Shown += new System.EventHandler(this.frm_test_insert_msu_Shown);
            this.Resize += new System.EventHandler(this.frm_test_insert_Resize);
            this.pnl_detail.ResumeLayout(false);
            this.pnl_detail.PerformLayout();
            this.tab1.ResumeLayout(false);
            this.tabPage0.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.tabPage13.ResumeLayout(false);
            this.tabPage14.ResumeLayout(false);
            this.tabPage15.ResumeLayout(false);
            this.tabPage16.ResumeLayout(false);
            this.tabPage17.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private controllib.ctlSBox ctlSBox1;
        private System.Windows.Forms.Button btn_search;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_omr_kind_name;
        private System.Windows.Forms.Label label1;
        private controllib.ctlCombo cbo_use_yn;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_del;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_add;
        private System.Windows.Forms.Panel pnl_detail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_TS_TITLE;
        private controllib.ctlCombo cbo_TS_ACTIVE;
        private System.Windows.Forms.Label label4;
        private controllib.ctlGrid grd_testsheet;

        private controllib.ctlGrid grd_testprob0;
        private System.Windows.Forms.Button btn_excel_paste;
        private System.Windows.Forms.Button btn_sample_download;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private controllib.ctlCombo cbo_TS_KWAMOK;
        private System.Windows.Forms.TabControl tab1;
        private System.Windows.Forms.TabPage tabPage0;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private controllib.ctlGrid grd_testprob1;
        private controllib.ctlGrid grd_testprob2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.TabPage tabPage12;
        private System.Windows.Forms.TabPage tabPage13;
        private System.Windows.Forms.TabPage tabPage14;
        private System.Windows.Forms.TabPage tabPage15;
        private System.Windows.Forms.TabPage tabPage16;
        private controllib.ctlGrid grd_testprob3;
        private controllib.ctlGrid grd_testprob4;
        private controllib.ctlGrid grd_testprob5;
        private controllib.ctlGrid grd_testprob6;
        private controllib.ctlGrid grd_testprob7;
        private controllib.ctlGrid grd_testprob8;
        private controllib.ctlGrid grd_testprob9;
        private controllib.ctlGrid grd_testprob10;
        private controllib.ctlGrid grd_testprob11;
        private controllib.ctlGrid grd_testprob12;
        private controllib.ctlGrid grd_testprob13;
        private controllib.ctlGrid grd_testprob14;
        private controllib.ctlGrid grd_testprob15;
        private controllib.ctlGrid grd_testprob16;
        private System.Windows.Forms.TabPage tabPage17;
        private controllib.ctlGrid grd_testprob17;
    }
}
