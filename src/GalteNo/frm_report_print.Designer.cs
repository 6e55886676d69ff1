namespace GalteNo
{
    partial class frm_report_print
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows 폼 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_month_st_right = new System.Windows.Forms.Button();
            this.btn_month_st_left = new System.Windows.Forms.Button();
            this.btn_search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_month_en_right = new System.Windows.Forms.Button();
            this.btn_month_en_left = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_select = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_excel = new System.Windows.Forms.Button();
            this.btn_print = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_get_bef_phone = new System.Windows.Forms.Button();
            this.btn_sms = new System.Windows.Forms.Button();
            this.grd_testresult = new controllib.ctlGrid();
            this.cbo_class = new controllib.ctlCombo();
            this.cbo_yyyymm_en = new controllib.ctlCombo();
            this.cbo_testsheet = new controllib.ctlCombo();
            this.cbo_yyyymm_st = new controllib.ctlCombo();
            this.ctlSBox1 = new controllib.ctlSBox();
            this.btn_jungper = new System.Windows.Forms.Button();
            this.cbo_get_bef_phone_gb = new controllib.ctlCombo();
            this.SuspendLayout();
            // 
            // btn_month_st_right
            // 
            this.btn_month_st_right.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_st_right.Location = new System.Drawing.Point(512, 39);
            this.btn_month_st_right.Name = "btn_month_st_right";
            this.btn_month_st_right.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btn_month_st_right.Size = new System.Drawing.Size(17, 22);
            this.btn_month_st_right.TabIndex = 36;
            this.btn_month_st_right.Text = "▶";
            this.btn_month_st_right.UseVisualStyleBackColor = true;
            this.btn_month_st_right.Click += new System.EventHandler(this.btn_month_st_right_Click);
            // 
            // btn_month_st_left
            // 
            this.btn_month_st_left.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_st_left.Location = new System.Drawing.Point(399, 39);
            this.btn_month_st_left.Name = "btn_month_st_left";
            this.btn_month_st_left.Size = new System.Drawing.Size(17, 22);
            this.btn_month_st_left.TabIndex = 35;
            this.btn_month_st_left.Text = "◀";
            this.btn_month_st_left.UseVisualStyleBackColor = true;
            this.btn_month_st_left.Click += new System.EventHandler(this.btn_month_st_left_Click);
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(977, 37);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(67, 26);
            this.btn_search.TabIndex = 33;
            this.btn_search.Text = "검색";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label2.Location = new System.Drawing.Point(336, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 32;
            this.label2.Text = "처리년월";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label1.Location = new System.Drawing.Point(34, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 31;
            this.label1.Text = "시험선택";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label3.Location = new System.Drawing.Point(536, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 12);
            this.label3.TabIndex = 37;
            this.label3.Text = "~";
            // 
            // btn_month_en_right
            // 
            this.btn_month_en_right.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_en_right.Location = new System.Drawing.Point(669, 38);
            this.btn_month_en_right.Name = "btn_month_en_right";
            this.btn_month_en_right.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btn_month_en_right.Size = new System.Drawing.Size(17, 22);
            this.btn_month_en_right.TabIndex = 40;
            this.btn_month_en_right.Text = "▶";
            this.btn_month_en_right.UseVisualStyleBackColor = true;
            this.btn_month_en_right.Click += new System.EventHandler(this.btn_month_en_right_Click);
            // 
            // btn_month_en_left
            // 
            this.btn_month_en_left.Font = new System.Drawing.Font("굴림", 8F);
            this.btn_month_en_left.Location = new System.Drawing.Point(556, 38);
            this.btn_month_en_left.Name = "btn_month_en_left";
            this.btn_month_en_left.Size = new System.Drawing.Size(17, 22);
            this.btn_month_en_left.TabIndex = 39;
            this.btn_month_en_left.Text = "◀";
            this.btn_month_en_left.UseVisualStyleBackColor = true;
            this.btn_month_en_left.Click += new System.EventHandler(this.btn_month_en_left_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.label4.Location = new System.Drawing.Point(723, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 42;
            this.label4.Text = "학급";
            // 
            // btn_select
            // 
            this.btn_select.Location = new System.Drawing.Point(12, 90);
            this.btn_select.Name = "btn_select";
            this.btn_select.Size = new System.Drawing.Size(70, 26);
            this.btn_select.TabIndex = 44;
            this.btn_select.Text = "전체선택";
            this.btn_select.UseVisualStyleBackColor = true;
            this.btn_select.Click += new System.EventHandler(this.btn_select_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(99, 90);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(70, 26);
            this.btn_cancel.TabIndex = 45;
            this.btn_cancel.Text = "전체취소";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_excel
            // 
            this.btn_excel.Location = new System.Drawing.Point(1065, 90);
            this.btn_excel.Name = "btn_excel";
            this.btn_excel.Size = new System.Drawing.Size(77, 26);
            this.btn_excel.TabIndex = 47;
            this.btn_excel.Text = "엑셀";
            this.btn_excel.UseVisualStyleBackColor = true;
            this.btn_excel.Click += new System.EventHandler(this.btn_excel_Click);
            // 
            // btn_print
            // 
            this.btn_print.BackColor = System.Drawing.Color.LightYellow;
            this.btn_print.Location = new System.Drawing.Point(972, 90);
            this.btn_print.Name = "btn_print";
            this.btn_print.Size = new System.Drawing.Size(77, 26);
            this.btn_print.TabIndex = 46;
            this.btn_print.Text = "인쇄";
            this.btn_print.UseVisualStyleBackColor = false;
            this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
            // 
            // btn_save
            // 
            this.btn_save.BackColor = System.Drawing.Color.LightBlue;
            this.btn_save.Location = new System.Drawing.Point(555, 90);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(91, 26);
            this.btn_save.TabIndex = 48;
            this.btn_save.Text = "학생정보 저장";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_get_bef_phone
            // 
            this.btn_get_bef_phone.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btn_get_bef_phone.Location = new System.Drawing.Point(339, 90);
            this.btn_get_bef_phone.Name = "btn_get_bef_phone";
            this.btn_get_bef_phone.Size = new System.Drawing.Size(197, 26);
            this.btn_get_bef_phone.TabIndex = 49;
            this.btn_get_bef_phone.Text = "학생정보(학년, 핸드폰번호) 가져오기";
            this.btn_get_bef_phone.UseVisualStyleBackColor = true;
            this.btn_get_bef_phone.Click += new System.EventHandler(this.btn_get_bef_phone_Click);
            // 
            // btn_sms
            // 
            this.btn_sms.Location = new System.Drawing.Point(844, 90);
            this.btn_sms.Name = "btn_sms";
            this.btn_sms.Size = new System.Drawing.Size(111, 26);
            this.btn_sms.TabIndex = 50;
            this.btn_sms.Text = "성적표 문자 전송";
            this.btn_sms.UseVisualStyleBackColor = true;
            this.btn_sms.Click += new System.EventHandler(this.btn_sms_Click);
            // 
            // grd_testresult
            // 
            this.grd_testresult.CurrentCell = null;
            this.grd_testresult.FirstDisplayedScrollingRowIndex = -1;
            this.grd_testresult.Location = new System.Drawing.Point(12, 122);
            this.grd_testresult.Name = "grd_testresult";
            this.grd_testresult.Size = new System.Drawing.Size(1130, 522);
            this.grd_testresult.TabIndex = 43;
            this.grd_testresult.CellSelectedValueChanged += new controllib.ctlGrid.wizEventHandlerBool4(this.grd_testresult_CellSelectedValueChanged);
            // 
            // cbo_class
            // 
            this.cbo_class.Location = new System.Drawing.Point(769, 41);
            this.cbo_class.Name = "cbo_class";
            this.cbo_class.SelectedIndex = -1;
            this.cbo_class.SelectedItem = "";
            this.cbo_class.SelectedText = "";
            this.cbo_class.Size = new System.Drawing.Size(158, 20);
            this.cbo_class.TabIndex = 41;
            // 
            // cbo_yyyymm_en
            // 
            this.cbo_yyyymm_en.Location = new System.Drawing.Point(579, 40);
            this.cbo_yyyymm_en.Name = "cbo_yyyymm_en";
            this.cbo_yyyymm_en.SelectedIndex = -1;
            this.cbo_yyyymm_en.SelectedItem = "";
            this.cbo_yyyymm_en.SelectedText = "";
            this.cbo_yyyymm_en.Size = new System.Drawing.Size(85, 20);
            this.cbo_yyyymm_en.TabIndex = 38;
            this.cbo_yyyymm_en.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_yyyymm_en_SelectedValueChanged);
            // 
            // cbo_testsheet
            // 
            this.cbo_testsheet.Location = new System.Drawing.Point(103, 41);
            this.cbo_testsheet.Name = "cbo_testsheet";
            this.cbo_testsheet.SelectedIndex = -1;
            this.cbo_testsheet.SelectedItem = "";
            this.cbo_testsheet.SelectedText = "";
            this.cbo_testsheet.Size = new System.Drawing.Size(202, 20);
            this.cbo_testsheet.TabIndex = 34;
            this.cbo_testsheet.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_testsheet_SelectedValueChanged);
            // 
            // cbo_yyyymm_st
            // 
            this.cbo_yyyymm_st.Location = new System.Drawing.Point(422, 41);
            this.cbo_yyyymm_st.Name = "cbo_yyyymm_st";
            this.cbo_yyyymm_st.SelectedIndex = -1;
            this.cbo_yyyymm_st.SelectedItem = "";
            this.cbo_yyyymm_st.SelectedText = "";
            this.cbo_yyyymm_st.Size = new System.Drawing.Size(85, 20);
            this.cbo_yyyymm_st.TabIndex = 30;
            this.cbo_yyyymm_st.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_yyyymm_st_SelectedValueChanged);
            // 
            // ctlSBox1
            // 
            this.ctlSBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.ctlSBox1.Location = new System.Drawing.Point(12, 22);
            this.ctlSBox1.Name = "ctlSBox1";
            this.ctlSBox1.Size = new System.Drawing.Size(1130, 57);
            this.ctlSBox1.TabIndex = 1;
            // 
            // btn_jungper
            // 
            this.btn_jungper.Location = new System.Drawing.Point(708, 90);
            this.btn_jungper.Name = "btn_jungper";
            this.btn_jungper.Size = new System.Drawing.Size(80, 26);
            this.btn_jungper.TabIndex = 51;
            this.btn_jungper.Text = "문항분석표";
            this.btn_jungper.UseVisualStyleBackColor = true;
            this.btn_jungper.Click += new System.EventHandler(this.btn_jungper_Click);
            // 
            // cbo_get_bef_phone_gb
            // 
            this.cbo_get_bef_phone_gb.Location = new System.Drawing.Point(250, 93);
            this.cbo_get_bef_phone_gb.Name = "cbo_get_bef_phone_gb";
            this.cbo_get_bef_phone_gb.SelectedIndex = -1;
            this.cbo_get_bef_phone_gb.SelectedItem = "";
            this.cbo_get_bef_phone_gb.SelectedText = "";
            this.cbo_get_bef_phone_gb.Size = new System.Drawing.Size(79, 20);
            this.cbo_get_bef_phone_gb.TabIndex = 52;
            // 
            // frm_report_print
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1154, 665);
            this.Controls.Add(this.cbo_get_bef_phone_gb);
            this.Controls.Add(this.btn_jungper);
            this.Controls.Add(this.btn_sms);
            this.Controls.Add(this.btn_get_bef_phone);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_excel);
            this.Controls.Add(this.btn_print);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_select);
            this.Controls.Add(this.grd_testresult);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbo_class);
            this.Controls.Add(this.btn_month_en_right);
            this.Controls.Add(this.btn_month_en_left);
            this.Controls.Add(this.cbo_yyyymm_en);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_month_st_right);
            this.Controls.Add(this.btn_month_st_left);
            this.Controls.Add(this.cbo_testsheet);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbo_yyyymm_st);
            this.Controls.Add(this.ctlSBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frm_report_print";
            this.Text = "성적표인쇄";
            this.Load += new System.EventHandler(this.frm_report_print_Load);
            this.Resize += new System.EventHandler(this.frm_report_print_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private controllib.ctlSBox ctlSBox1;
        private System.Windows.Forms.Button btn_month_st_right;
        private System.Windows.Forms.Button btn_month_st_left;
        private controllib.ctlCombo cbo_testsheet;
        private System.Windows.Forms.Button btn_search;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private controllib.ctlCombo cbo_yyyymm_st;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_month_en_right;
        private System.Windows.Forms.Button btn_month_en_left;
        private controllib.ctlCombo cbo_yyyymm_en;
        private System.Windows.Forms.Label label4;
        private controllib.ctlCombo cbo_class;
        private controllib.ctlGrid grd_testresult;
        private System.Windows.Forms.Button btn_select;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_excel;
        private System.Windows.Forms.Button btn_print;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_get_bef_phone;
        private System.Windows.Forms.Button btn_sms;
        private System.Windows.Forms.Button btn_jungper;
        private controllib.ctlCombo cbo_get_bef_phone_gb;
    }
}
