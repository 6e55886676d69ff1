namespace GalteNo
{
    partial class frm_test_insert_qex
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
            this.ctlSBox1 = new controllib.ctlSBox();
            this.btn_search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_omr_kind_name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbo_use_yn = new controllib.ctlCombo();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_del = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_add = new System.Windows.Forms.Button();
            this.pnl_detail = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbo_TS_ACTIVE = new controllib.ctlCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_TS_TITLE = new System.Windows.Forms.TextBox();
            this.btn_excel_paste = new System.Windows.Forms.Button();
            this.grd_testsheet = new controllib.ctlGrid();
            this.btn_sample_download = new System.Windows.Forms.Button();
            this.grd_testprob0 = new controllib.ctlGrid();
            this.tab1 = new System.Windows.Forms.TabControl();
            this.tabPage0 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grd_testprob1 = new controllib.ctlGrid();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_TS_PROBCNT = new System.Windows.Forms.TextBox();
            this.btn_add_prob = new System.Windows.Forms.Button();
            this.pnl_detail.SuspendLayout();
            this.tab1.SuspendLayout();
            this.tabPage0.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlSBox1
            // 
            this.ctlSBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.ctlSBox1.Location = new System.Drawing.Point(12, 22);
            this.ctlSBox1.Name = "ctlSBox1";
            this.ctlSBox1.Size = new System.Drawing.Size(1130, 57);
            this.ctlSBox1.TabIndex = 1;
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
            this.pnl_detail.Controls.Add(this.btn_add_prob);
            this.pnl_detail.Controls.Add(this.txt_TS_PROBCNT);
            this.pnl_detail.Controls.Add(this.label5);
            this.pnl_detail.Controls.Add(this.tab1);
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label3.Location = new System.Drawing.Point(467, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "사용여부";
            // 
            // cbo_TS_ACTIVE
            // 
            this.cbo_TS_ACTIVE.Location = new System.Drawing.Point(526, 16);
            this.cbo_TS_ACTIVE.Name = "cbo_TS_ACTIVE";
            this.cbo_TS_ACTIVE.SelectedIndex = -1;
            this.cbo_TS_ACTIVE.SelectedItem = "";
            this.cbo_TS_ACTIVE.SelectedText = "";
            this.cbo_TS_ACTIVE.Size = new System.Drawing.Size(70, 20);
            this.cbo_TS_ACTIVE.TabIndex = 7;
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
            // txt_TS_TITLE
            // 
            this.txt_TS_TITLE.Location = new System.Drawing.Point(65, 16);
            this.txt_TS_TITLE.Name = "txt_TS_TITLE";
            this.txt_TS_TITLE.Size = new System.Drawing.Size(203, 21);
            this.txt_TS_TITLE.TabIndex = 9;
            this.txt_TS_TITLE.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_TS_TITLE_KeyUp);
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
            // tab1
            // 
            this.tab1.Controls.Add(this.tabPage0);
            this.tab1.Controls.Add(this.tabPage1);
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
            this.tabPage0.Text = "A형";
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
            this.tabPage1.Text = "B형";
            this.tabPage1.UseVisualStyleBackColor = true;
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label5.Location = new System.Drawing.Point(301, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 37;
            this.label5.Text = "문항수";
            // 
            // txt_TS_PROBCNT
            // 
            this.txt_TS_PROBCNT.Location = new System.Drawing.Point(349, 16);
            this.txt_TS_PROBCNT.Name = "txt_TS_PROBCNT";
            this.txt_TS_PROBCNT.Size = new System.Drawing.Size(42, 21);
            this.txt_TS_PROBCNT.TabIndex = 38;
            this.txt_TS_PROBCNT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_TS_PROBCNT_KeyUp);
            // 
            // btn_add_prob
            // 
            this.btn_add_prob.Location = new System.Drawing.Point(401, 13);
            this.btn_add_prob.Name = "btn_add_prob";
            this.btn_add_prob.Size = new System.Drawing.Size(37, 26);
            this.btn_add_prob.TabIndex = 39;
            this.btn_add_prob.Text = "적용";
            this.btn_add_prob.UseVisualStyleBackColor = true;
            this.btn_add_prob.Click += new System.EventHandler(this.btn_add_prob_Click);
            // 
            // frm_test_insert_qex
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
            this.Name = "frm_test_insert_qex";
            this.Text = "자격시험 시험입력";
            this.Activated += new System.EventHandler(this.frm_test_insert_Activated);
            this.Load += new System.EventHandler(this.frm_test_insert_Load);
            this.Shown += new System.EventHandler(this.frm_test_insert_qex_Shown);
            this.Resize += new System.EventHandler(this.frm_test_insert_Resize);
            this.pnl_detail.ResumeLayout(false);
            this.pnl_detail.PerformLayout();
            this.tab1.ResumeLayout(false);
            this.tabPage0.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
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
        private System.Windows.Forms.TabControl tab1;
        private System.Windows.Forms.TabPage tabPage0;
        private System.Windows.Forms.TabPage tabPage1;
        private controllib.ctlGrid grd_testprob1;
        private System.Windows.Forms.Button btn_add_prob;
        private System.Windows.Forms.TextBox txt_TS_PROBCNT;
        private System.Windows.Forms.Label label5;
    }
}
