namespace GalteNo
{
    partial class CtrBogi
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
            this.lineright = new System.Windows.Forms.Label();
            this.lineleft = new System.Windows.Forms.Label();
            this.linebottom = new System.Windows.Forms.Label();
            this.linetop = new System.Windows.Forms.Label();
            this.lblindex = new System.Windows.Forms.Label();
            this.lblBogi = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lineright
            // 
            this.lineright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lineright.Location = new System.Drawing.Point(13, 0);
            this.lineright.Name = "lineright";
            this.lineright.Size = new System.Drawing.Size(1, 100);
            this.lineright.TabIndex = 13;
            this.lineright.Visible = false;
            // 
            // lineleft
            // 
            this.lineleft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lineleft.Location = new System.Drawing.Point(6, 0);
            this.lineleft.Name = "lineleft";
            this.lineleft.Size = new System.Drawing.Size(1, 100);
            this.lineleft.TabIndex = 12;
            this.lineleft.Visible = false;
            // 
            // linebottom
            // 
            this.linebottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linebottom.Location = new System.Drawing.Point(-6, 18);
            this.linebottom.Name = "linebottom";
            this.linebottom.Size = new System.Drawing.Size(100, 1);
            this.linebottom.TabIndex = 11;
            this.linebottom.Visible = false;
            // 
            // linetop
            // 
            this.linetop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linetop.Location = new System.Drawing.Point(-6, 7);
            this.linetop.Name = "linetop";
            this.linetop.Size = new System.Drawing.Size(100, 1);
            this.linetop.TabIndex = 10;
            this.linetop.Visible = false;
            // 
            // lblindex
            // 
            this.lblindex.AutoSize = true;
            this.lblindex.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblindex.Location = new System.Drawing.Point(20, 30);
            this.lblindex.Name = "lblindex";
            this.lblindex.Size = new System.Drawing.Size(11, 11);
            this.lblindex.TabIndex = 14;
            this.lblindex.Text = "1";
            this.lblindex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblindex.Click += new System.EventHandler(this.CtrBogi_Click);
            this.lblindex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseDown);
            this.lblindex.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseMove);
            this.lblindex.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseUp);
            // 
            // lblBogi
            // 
            this.lblBogi.AutoSize = true;
            this.lblBogi.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblBogi.Location = new System.Drawing.Point(20, 59);
            this.lblBogi.Name = "lblBogi";
            this.lblBogi.Size = new System.Drawing.Size(11, 11);
            this.lblBogi.TabIndex = 15;
            this.lblBogi.Text = "1";
            this.lblBogi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBogi.Click += new System.EventHandler(this.CtrBogi_Click);
            this.lblBogi.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseDown);
            this.lblBogi.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseMove);
            this.lblBogi.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseUp);
            // 
            // CtrBogi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblBogi);
            this.Controls.Add(this.lblindex);
            this.Controls.Add(this.lineright);
            this.Controls.Add(this.lineleft);
            this.Controls.Add(this.linebottom);
            this.Controls.Add(this.linetop);
            this.Name = "CtrBogi";
            this.Size = new System.Drawing.Size(80, 86);
            this.Load += new System.EventHandler(this.CtrBogi_Load);
            this.Click += new System.EventHandler(this.CtrBogi_Click);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CtrBogi_MouseUp);
            this.Resize += new System.EventHandler(this.CtrBogi_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lineright;
        private System.Windows.Forms.Label lineleft;
        private System.Windows.Forms.Label linebottom;
        private System.Windows.Forms.Label linetop;
        private System.Windows.Forms.Label lblindex;
        private System.Windows.Forms.Label lblBogi;
    }
}
