namespace GalteNo
{
    partial class ctlNoticeLine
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
            this.components = new System.ComponentModel.Container();
            this.lbl_line1 = new System.Windows.Forms.Label();
            this.lbl_line2 = new System.Windows.Forms.Label();
            this.lbl_line4 = new System.Windows.Forms.Label();
            this.lbl_line3 = new System.Windows.Forms.Label();
            this.lbl_line5 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbl_line1
            // 
            this.lbl_line1.BackColor = System.Drawing.Color.White;
            this.lbl_line1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_line1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_line1.Location = new System.Drawing.Point(0, 0);
            this.lbl_line1.Name = "lbl_line1";
            this.lbl_line1.Size = new System.Drawing.Size(517, 18);
            this.lbl_line1.TabIndex = 0;
            this.lbl_line1.Text = "공지사항 글 라인 1";
            this.lbl_line1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_line1.Click += new System.EventHandler(this.lbl_line1_Click);
            // 
            // lbl_line2
            // 
            this.lbl_line2.BackColor = System.Drawing.Color.White;
            this.lbl_line2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_line2.Location = new System.Drawing.Point(-1, 23);
            this.lbl_line2.Name = "lbl_line2";
            this.lbl_line2.Size = new System.Drawing.Size(517, 18);
            this.lbl_line2.TabIndex = 1;
            this.lbl_line2.Text = "공지사항 글 라인 2";
            this.lbl_line2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_line2.Click += new System.EventHandler(this.lbl_line2_Click);
            // 
            // lbl_line4
            // 
            this.lbl_line4.BackColor = System.Drawing.Color.White;
            this.lbl_line4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_line4.Location = new System.Drawing.Point(-2, 68);
            this.lbl_line4.Name = "lbl_line4";
            this.lbl_line4.Size = new System.Drawing.Size(517, 18);
            this.lbl_line4.TabIndex = 3;
            this.lbl_line4.Text = "공지사항 글 라인 4";
            this.lbl_line4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_line4.Click += new System.EventHandler(this.lbl_line4_Click);
            // 
            // lbl_line3
            // 
            this.lbl_line3.BackColor = System.Drawing.Color.White;
            this.lbl_line3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_line3.Location = new System.Drawing.Point(-1, 45);
            this.lbl_line3.Name = "lbl_line3";
            this.lbl_line3.Size = new System.Drawing.Size(517, 18);
            this.lbl_line3.TabIndex = 2;
            this.lbl_line3.Text = "공지사항 글 라인 3";
            this.lbl_line3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_line3.Click += new System.EventHandler(this.lbl_line3_Click);
            // 
            // lbl_line5
            // 
            this.lbl_line5.BackColor = System.Drawing.Color.White;
            this.lbl_line5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_line5.Location = new System.Drawing.Point(-2, 92);
            this.lbl_line5.Name = "lbl_line5";
            this.lbl_line5.Size = new System.Drawing.Size(517, 18);
            this.lbl_line5.TabIndex = 4;
            this.lbl_line5.Text = "공지사항 글 라인 5";
            this.lbl_line5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_line5.Click += new System.EventHandler(this.lbl_line5_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ctlNoticeLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lbl_line5);
            this.Controls.Add(this.lbl_line4);
            this.Controls.Add(this.lbl_line3);
            this.Controls.Add(this.lbl_line2);
            this.Controls.Add(this.lbl_line1);
            this.Name = "ctlNoticeLine";
            this.Size = new System.Drawing.Size(664, 150);
            this.Load += new System.EventHandler(this.ctlNoticeLine_Load);
            this.Resize += new System.EventHandler(this.ctlNoticeLine_Resize);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_line1;
        private System.Windows.Forms.Label lbl_line2;
        private System.Windows.Forms.Label lbl_line4;
        private System.Windows.Forms.Label lbl_line3;
        private System.Windows.Forms.Label lbl_line5;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
    }
}
