namespace GalteNo
{
    partial class frmPopGetPhoneExcel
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

        private void InitializeComponent()
        {
            this.lbl_topline = new System.Windows.Forms.Label();
            this.pnl_topbar = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_formname = new System.Windows.Forms.Label();
            this.pic_close = new System.Windows.Forms.PictureBox();
            this.pnl_message = new System.Windows.Forms.Panel();
            this.lbl_find = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_filename = new System.Windows.Forms.TextBox();
            this.lbl_close = new System.Windows.Forms.Label();
            this.lbl_get = new System.Windows.Forms.Label();
            this.lbl_sample = new System.Windows.Forms.Label();
            this.pnl_topbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).BeginInit();
            this.pnl_message.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_topline
            // 
            this.lbl_topline.BackColor = System.Drawing.Color.Silver;
            this.lbl_topline.Location = new System.Drawing.Point(-1, 25);
            this.lbl_topline.Name = "lbl_topline";
            this.lbl_topline.Size = new System.Drawing.Size(533, 1);
            this.lbl_topline.TabIndex = 51;
            // 
            // pnl_topbar
            // 
            this.pnl_topbar.BackColor = System.Drawing.Color.White;
            this.pnl_topbar.Controls.Add(this.pictureBox1);
            this.pnl_topbar.Controls.Add(this.lbl_formname);
            this.pnl_topbar.Controls.Add(this.pic_close);
            this.pnl_topbar.Location = new System.Drawing.Point(1, 1);
            this.pnl_topbar.Name = "pnl_topbar";
            this.pnl_topbar.Size = new System.Drawing.Size(529, 23);
            this.pnl_topbar.TabIndex = 50;
            this.pnl_topbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnl_topbar_MouseDown);
            this.pnl_topbar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnl_topbar_MouseMove);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GalteNo.Properties.Resources.bullet_circle;
            this.pictureBox1.Location = new System.Drawing.Point(14, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 10);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 65;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_formname
            // 
            this.lbl_formname.AutoSize = true;
            this.lbl_formname.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_formname.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbl_formname.Location = new System.Drawing.Point(31, 3);
            this.lbl_formname.Name = "lbl_formname";
            this.lbl_formname.Size = new System.Drawing.Size(163, 17);
            this.lbl_formname.TabIndex = 64;
            this.lbl_formname.Text = "엑셀파일 선택 (.xlsx, .csv)";
            this.lbl_formname.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pic_close
            // 
            this.pic_close.BackColor = System.Drawing.Color.White;
            this.pic_close.Image = global::GalteNo.Properties.Resources.close;
            this.pic_close.Location = new System.Drawing.Point(503, 0);
            this.pic_close.Name = "pic_close";
            this.pic_close.Size = new System.Drawing.Size(20, 23);
            this.pic_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_close.TabIndex = 1;
            this.pic_close.TabStop = false;
            this.pic_close.Click += new System.EventHandler(this.pic_close_Click);
            // 
            // pnl_message
            // 
            this.pnl_message.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.pnl_message.Controls.Add(this.lbl_find);
            this.pnl_message.Controls.Add(this.label4);
            this.pnl_message.Controls.Add(this.txt_filename);
            this.pnl_message.Location = new System.Drawing.Point(13, 37);
            this.pnl_message.Name = "pnl_message";
            this.pnl_message.Size = new System.Drawing.Size(505, 45);
            this.pnl_message.TabIndex = 52;
            // 
            // lbl_find
            // 
            this.lbl_find.BackColor = System.Drawing.Color.White;
            this.lbl_find.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_find.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_find.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_find.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.lbl_find.Location = new System.Drawing.Point(427, 13);
            this.lbl_find.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lbl_find.Name = "lbl_find";
            this.lbl_find.Size = new System.Drawing.Size(49, 20);
            this.lbl_find.TabIndex = 74;
            this.lbl_find.Text = "찾기";
            this.lbl_find.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_find.Click += new System.EventHandler(this.lbl_find_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.label4.Location = new System.Drawing.Point(13, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 17);
            this.label4.TabIndex = 65;
            this.label4.Text = "엑셀파일";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txt_filename
            // 
            this.txt_filename.Location = new System.Drawing.Point(79, 12);
            this.txt_filename.Name = "txt_filename";
            this.txt_filename.Size = new System.Drawing.Size(329, 21);
            this.txt_filename.TabIndex = 49;
            // 
            // lbl_close
            // 
            this.lbl_close.BackColor = System.Drawing.Color.Gray;
            this.lbl_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_close.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_close.ForeColor = System.Drawing.Color.White;
            this.lbl_close.Location = new System.Drawing.Point(394, 95);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(64, 25);
            this.lbl_close.TabIndex = 73;
            this.lbl_close.Text = "닫기";
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.lbl_close_Click);
            // 
            // lbl_get
            // 
            this.lbl_get.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.lbl_get.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_get.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_get.ForeColor = System.Drawing.Color.White;
            this.lbl_get.Location = new System.Drawing.Point(229, 95);
            this.lbl_get.Name = "lbl_get";
            this.lbl_get.Size = new System.Drawing.Size(126, 25);
            this.lbl_get.TabIndex = 72;
            this.lbl_get.Text = "학생정보가져오기";
            this.lbl_get.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_get.Click += new System.EventHandler(this.lbl_get_Click);
            // 
            // lbl_sample
            // 
            this.lbl_sample.BackColor = System.Drawing.Color.Gray;
            this.lbl_sample.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_sample.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_sample.ForeColor = System.Drawing.Color.White;
            this.lbl_sample.Location = new System.Drawing.Point(64, 95);
            this.lbl_sample.Name = "lbl_sample";
            this.lbl_sample.Size = new System.Drawing.Size(108, 25);
            this.lbl_sample.TabIndex = 74;
            this.lbl_sample.Text = "샘플다운로드";
            this.lbl_sample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_sample.Click += new System.EventHandler(this.lbl_sample_Click);
            // 
            // frmPopGetPhoneExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(531, 139);
            this.Controls.Add(this.lbl_sample);
            this.Controls.Add(this.lbl_close);
            this.Controls.Add(this.lbl_get);
            this.Controls.Add(this.pnl_message);
            this.Controls.Add(this.lbl_topline);
            this.Controls.Add(this.pnl_topbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPopGetPhoneExcel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "학생정보 가져오기";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmPopGetPhoneExcel_Paint);
            this.pnl_topbar.ResumeLayout(false);
            this.pnl_topbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).EndInit();
            this.pnl_message.ResumeLayout(false);
            this.pnl_message.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbl_topline;
        private System.Windows.Forms.Panel pnl_topbar;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_formname;
        private System.Windows.Forms.PictureBox pic_close;
        private System.Windows.Forms.Panel pnl_message;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_filename;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Label lbl_get;
        private System.Windows.Forms.Label lbl_find;
        private System.Windows.Forms.Label lbl_sample;
    }
}
