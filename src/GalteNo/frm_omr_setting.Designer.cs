using System.Drawing;
using System.Windows.Forms;

namespace GalteNo
{
    partial class frm_omr_setting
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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_infoitem_del = new System.Windows.Forms.Button();
            this.btn_infoitem_add = new System.Windows.Forms.Button();
            this.grdInfo = new System.Windows.Forms.DataGridView();
            this.btn_save = new System.Windows.Forms.Button();
            this.lblTitleInfo = new System.Windows.Forms.Label();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.btn_copy_bogi_info = new System.Windows.Forms.Button();
            this.cboBogiOrient = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboStartChar = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtJisunda_info = new System.Windows.Forms.TextBox();
            this.btn_create_bogi_info = new System.Windows.Forms.Button();
            this.lblTitleBunho = new System.Windows.Forms.Label();
            this.pnlBogiInfo = new System.Windows.Forms.Panel();
            this.cbo_mh_gubun = new System.Windows.Forms.ComboBox();
            this.btn_copy_bogi_munhang = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtJisunda = new System.Windows.Forms.TextBox();
            this.btn_create_bogi_munhang = new System.Windows.Forms.Button();
            this.pnlOMR = new System.Windows.Forms.Panel();
            this.lineright = new System.Windows.Forms.Label();
            this.lineleft = new System.Windows.Forms.Label();
            this.linebottom = new System.Windows.Forms.Label();
            this.linetop = new System.Windows.Forms.Label();
            this.picOMR = new System.Windows.Forms.PictureBox();
            this.cbo_mh_start = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdInfo)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.pnlBogiInfo.SuspendLayout();
            this.pnlOMR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOMR)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_infoitem_del
            // 
            this.btn_infoitem_del.Location = new System.Drawing.Point(904, 318);
            this.btn_infoitem_del.Name = "btn_infoitem_del";
            this.btn_infoitem_del.Size = new System.Drawing.Size(61, 23);
            this.btn_infoitem_del.TabIndex = 36;
            this.btn_infoitem_del.Text = "삭제";
            this.btn_infoitem_del.UseVisualStyleBackColor = true;
            this.btn_infoitem_del.Click += new System.EventHandler(this.btn_infoitem_del_Click);
            // 
            // btn_infoitem_add
            // 
            this.btn_infoitem_add.Location = new System.Drawing.Point(833, 318);
            this.btn_infoitem_add.Name = "btn_infoitem_add";
            this.btn_infoitem_add.Size = new System.Drawing.Size(61, 23);
            this.btn_infoitem_add.TabIndex = 35;
            this.btn_infoitem_add.Text = "추가";
            this.btn_infoitem_add.UseVisualStyleBackColor = true;
            this.btn_infoitem_add.Click += new System.EventHandler(this.btn_infoitem_add_Click);
            // 
            // grdInfo
            // 
            this.grdInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdInfo.Location = new System.Drawing.Point(819, 192);
            this.grdInfo.Name = "grdInfo";
            this.grdInfo.RowTemplate.Height = 23;
            this.grdInfo.Size = new System.Drawing.Size(160, 116);
            this.grdInfo.TabIndex = 23;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(862, 566);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(77, 36);
            this.btn_save.TabIndex = 29;
            this.btn_save.Text = "저장";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // lblTitleInfo
            // 
            this.lblTitleInfo.AutoSize = true;
            this.lblTitleInfo.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTitleInfo.Location = new System.Drawing.Point(817, 14);
            this.lblTitleInfo.Name = "lblTitleInfo";
            this.lblTitleInfo.Size = new System.Drawing.Size(106, 12);
            this.lblTitleInfo.TabIndex = 28;
            this.lblTitleInfo.Text = "시험 및 개인정보";
            // 
            // pnlInfo
            // 
            this.pnlInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInfo.Controls.Add(this.btn_copy_bogi_info);
            this.pnlInfo.Controls.Add(this.cboBogiOrient);
            this.pnlInfo.Controls.Add(this.label3);
            this.pnlInfo.Controls.Add(this.cboStartChar);
            this.pnlInfo.Controls.Add(this.label4);
            this.pnlInfo.Controls.Add(this.label5);
            this.pnlInfo.Controls.Add(this.txtJisunda_info);
            this.pnlInfo.Controls.Add(this.btn_create_bogi_info);
            this.pnlInfo.Location = new System.Drawing.Point(819, 34);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(160, 147);
            this.pnlInfo.TabIndex = 27;
            // 
            // btn_copy_bogi_info
            // 
            this.btn_copy_bogi_info.Location = new System.Drawing.Point(83, 94);
            this.btn_copy_bogi_info.Name = "btn_copy_bogi_info";
            this.btn_copy_bogi_info.Size = new System.Drawing.Size(61, 38);
            this.btn_copy_bogi_info.TabIndex = 9;
            this.btn_copy_bogi_info.Text = "복사";
            this.btn_copy_bogi_info.UseVisualStyleBackColor = true;
            this.btn_copy_bogi_info.Click += new System.EventHandler(this.btn_copy_bogi_info_Click);
            // 
            // cboBogiOrient
            // 
            this.cboBogiOrient.FormattingEnabled = true;
            this.cboBogiOrient.Items.AddRange(new object[] {
            "가로",
            "세로"});
            this.cboBogiOrient.Location = new System.Drawing.Point(84, 65);
            this.cboBogiOrient.Name = "cboBogiOrient";
            this.cboBogiOrient.Size = new System.Drawing.Size(51, 20);
            this.cboBogiOrient.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "보기방향";
            // 
            // cboStartChar
            // 
            this.cboStartChar.FormattingEnabled = true;
            this.cboStartChar.Items.AddRange(new object[] {
            "0",
            "1",
            "ㄱ",
            "ㅏ"});
            this.cboStartChar.Location = new System.Drawing.Point(84, 10);
            this.cboStartChar.Name = "cboStartChar";
            this.cboStartChar.Size = new System.Drawing.Size(51, 20);
            this.cboStartChar.TabIndex = 6;
            this.cboStartChar.SelectedIndexChanged += new System.EventHandler(this.cboStartChar_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "시작문자";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(59, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "지선다";
            // 
            // txtJisunda_info
            // 
            this.txtJisunda_info.Location = new System.Drawing.Point(21, 36);
            this.txtJisunda_info.Name = "txtJisunda_info";
            this.txtJisunda_info.Size = new System.Drawing.Size(32, 21);
            this.txtJisunda_info.TabIndex = 3;
            this.txtJisunda_info.Text = "5";
            this.txtJisunda_info.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_create_bogi_info
            // 
            this.btn_create_bogi_info.Location = new System.Drawing.Point(13, 94);
            this.btn_create_bogi_info.Name = "btn_create_bogi_info";
            this.btn_create_bogi_info.Size = new System.Drawing.Size(61, 38);
            this.btn_create_bogi_info.TabIndex = 1;
            this.btn_create_bogi_info.Text = "보기생성";
            this.btn_create_bogi_info.UseVisualStyleBackColor = true;
            this.btn_create_bogi_info.Click += new System.EventHandler(this.btn_create_bogi_info_Click);
            // 
            // lblTitleBunho
            // 
            this.lblTitleBunho.AutoSize = true;
            this.lblTitleBunho.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTitleBunho.Location = new System.Drawing.Point(817, 359);
            this.lblTitleBunho.Name = "lblTitleBunho";
            this.lblTitleBunho.Size = new System.Drawing.Size(57, 12);
            this.lblTitleBunho.TabIndex = 26;
            this.lblTitleBunho.Text = "문항정보";
            // 
            // pnlBogiInfo
            // 
            this.pnlBogiInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBogiInfo.Controls.Add(this.label2);
            this.pnlBogiInfo.Controls.Add(this.cbo_mh_start);
            this.pnlBogiInfo.Controls.Add(this.cbo_mh_gubun);
            this.pnlBogiInfo.Controls.Add(this.btn_copy_bogi_munhang);
            this.pnlBogiInfo.Controls.Add(this.label1);
            this.pnlBogiInfo.Controls.Add(this.txtJisunda);
            this.pnlBogiInfo.Controls.Add(this.btn_create_bogi_munhang);
            this.pnlBogiInfo.Location = new System.Drawing.Point(819, 379);
            this.pnlBogiInfo.Name = "pnlBogiInfo";
            this.pnlBogiInfo.Size = new System.Drawing.Size(160, 166);
            this.pnlBogiInfo.TabIndex = 25;
            // 
            // cbo_mh_gubun
            // 
            this.cbo_mh_gubun.FormattingEnabled = true;
            this.cbo_mh_gubun.Items.AddRange(new object[] {
            "객관식",
            "주관식"});
            this.cbo_mh_gubun.Location = new System.Drawing.Point(21, 15);
            this.cbo_mh_gubun.Name = "cbo_mh_gubun";
            this.cbo_mh_gubun.Size = new System.Drawing.Size(100, 20);
            this.cbo_mh_gubun.TabIndex = 12;
            // 
            // btn_copy_bogi_munhang
            // 
            this.btn_copy_bogi_munhang.Location = new System.Drawing.Point(83, 110);
            this.btn_copy_bogi_munhang.Name = "btn_copy_bogi_munhang";
            this.btn_copy_bogi_munhang.Size = new System.Drawing.Size(61, 38);
            this.btn_copy_bogi_munhang.TabIndex = 11;
            this.btn_copy_bogi_munhang.Text = "복사";
            this.btn_copy_bogi_munhang.UseVisualStyleBackColor = true;
            this.btn_copy_bogi_munhang.Click += new System.EventHandler(this.btn_copy_bogi_munhang_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "지선다";
            // 
            // txtJisunda
            // 
            this.txtJisunda.Location = new System.Drawing.Point(21, 47);
            this.txtJisunda.Name = "txtJisunda";
            this.txtJisunda.Size = new System.Drawing.Size(32, 21);
            this.txtJisunda.TabIndex = 3;
            this.txtJisunda.Text = "5";
            this.txtJisunda.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_create_bogi_munhang
            // 
            this.btn_create_bogi_munhang.Location = new System.Drawing.Point(13, 110);
            this.btn_create_bogi_munhang.Name = "btn_create_bogi_munhang";
            this.btn_create_bogi_munhang.Size = new System.Drawing.Size(61, 38);
            this.btn_create_bogi_munhang.TabIndex = 1;
            this.btn_create_bogi_munhang.Text = "보기생성";
            this.btn_create_bogi_munhang.UseVisualStyleBackColor = true;
            this.btn_create_bogi_munhang.Click += new System.EventHandler(this.btn_create_bogi_munhang_Click);
            // 
            // pnlOMR
            // 
            this.pnlOMR.AutoScroll = true;
            this.pnlOMR.Controls.Add(this.lineright);
            this.pnlOMR.Controls.Add(this.lineleft);
            this.pnlOMR.Controls.Add(this.linebottom);
            this.pnlOMR.Controls.Add(this.linetop);
            this.pnlOMR.Controls.Add(this.picOMR);
            this.pnlOMR.Location = new System.Drawing.Point(11, 13);
            this.pnlOMR.Name = "pnlOMR";
            this.pnlOMR.Size = new System.Drawing.Size(789, 520);
            this.pnlOMR.TabIndex = 24;
            // 
            // lineright
            // 
            this.lineright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lineright.Location = new System.Drawing.Point(292, 146);
            this.lineright.Name = "lineright";
            this.lineright.Size = new System.Drawing.Size(1, 100);
            this.lineright.TabIndex = 14;
            this.lineright.Visible = false;
            // 
            // lineleft
            // 
            this.lineleft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lineleft.Location = new System.Drawing.Point(268, 146);
            this.lineleft.Name = "lineleft";
            this.lineleft.Size = new System.Drawing.Size(1, 100);
            this.lineleft.TabIndex = 13;
            this.lineleft.Visible = false;
            // 
            // linebottom
            // 
            this.linebottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linebottom.Location = new System.Drawing.Point(176, 126);
            this.linebottom.Name = "linebottom";
            this.linebottom.Size = new System.Drawing.Size(100, 1);
            this.linebottom.TabIndex = 12;
            this.linebottom.Visible = false;
            // 
            // linetop
            // 
            this.linetop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linetop.Location = new System.Drawing.Point(176, 94);
            this.linetop.Name = "linetop";
            this.linetop.Size = new System.Drawing.Size(100, 1);
            this.linetop.TabIndex = 11;
            this.linetop.Visible = false;
            // 
            // picOMR
            // 
            this.picOMR.BackColor = System.Drawing.Color.White;
            this.picOMR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picOMR.Location = new System.Drawing.Point(0, 0);
            this.picOMR.Name = "picOMR";
            this.picOMR.Size = new System.Drawing.Size(373, 343);
            this.picOMR.TabIndex = 10;
            this.picOMR.TabStop = false;
            this.picOMR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picOMR_MouseDown);
            this.picOMR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picOMR_MouseMove);
            this.picOMR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picOMR_MouseUp);
            // 
            // cbo_mh_start
            // 
            this.cbo_mh_start.FormattingEnabled = true;
            this.cbo_mh_start.Items.AddRange(new object[] {
            "1",
            "A"});
            this.cbo_mh_start.Location = new System.Drawing.Point(83, 79);
            this.cbo_mh_start.Name = "cbo_mh_start";
            this.cbo_mh_start.Size = new System.Drawing.Size(53, 20);
            this.cbo_mh_start.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "시작문자";
            // 
            // frm_omr_setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1196, 734);
            this.Controls.Add(this.btn_infoitem_del);
            this.Controls.Add(this.btn_infoitem_add);
            this.Controls.Add(this.grdInfo);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.lblTitleInfo);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.lblTitleBunho);
            this.Controls.Add(this.pnlBogiInfo);
            this.Controls.Add(this.pnlOMR);
            this.Name = "frm_omr_setting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OMR 설정";
            this.Load += new System.EventHandler(this.frm_omr_setting_Load);
            this.Resize += new System.EventHandler(this.frm_omr_setting_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grdInfo)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.pnlBogiInfo.ResumeLayout(false);
            this.pnlBogiInfo.PerformLayout();
            this.pnlOMR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picOMR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private Button btn_infoitem_del;
        private Button btn_infoitem_add;
        private DataGridView grdInfo;
        private Button btn_save;
        private Label lblTitleInfo;
        private Panel pnlInfo;
        private Button btn_copy_bogi_info;
        private ComboBox cboBogiOrient;
        private Label label3;
        private ComboBox cboStartChar;
        private Label label4;
        private Label label5;
        private TextBox txtJisunda_info;
        private Button btn_create_bogi_info;
        private Label lblTitleBunho;
        private Panel pnlBogiInfo;
        private Button btn_copy_bogi_munhang;
        private Label label1;
        private TextBox txtJisunda;
        private Button btn_create_bogi_munhang;
        private Panel pnlOMR;
        private Label lineright;
        private Label lineleft;
        private Label linebottom;
        private Label linetop;
        private PictureBox picOMR;        
        private ComboBox cbo_mh_gubun;
        private Label label2;
        private ComboBox cbo_mh_start;
    }
}
