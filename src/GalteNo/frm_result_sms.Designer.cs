namespace GalteNo
{
    partial class frm_result_sms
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
            this.grd_testresult = new controllib.ctlGrid();
            this.pnl_topbar = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_formname = new System.Windows.Forms.Label();
            this.pic_close = new System.Windows.Forms.PictureBox();
            this.pnl_message = new System.Windows.Forms.Panel();
            this.lbl_message_save = new System.Windows.Forms.Label();
            this.lbl_message_reset = new System.Windows.Forms.Label();
            this.lbl_point = new System.Windows.Forms.Label();
            this.lbl_charge = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdo_callbacknum2 = new System.Windows.Forms.RadioButton();
            this.rdo_callbacknum1 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdo_later = new System.Windows.Forms.RadioButton();
            this.rdo_now = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txt_message = new System.Windows.Forms.RichTextBox();
            this.cbo_rsvminute = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbo_rsvhour = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_rsvdate = new System.Windows.Forms.TextBox();
            this.lbl_send = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Calendar1 = new System.Windows.Forms.MonthCalendar();
            this.lbl_topline = new System.Windows.Forms.Label();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_select = new System.Windows.Forms.Button();
            this.btn_notsend_select = new System.Windows.Forms.Button();
            this.pnl_topbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).BeginInit();
            this.pnl_message.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grd_testresult
            // 
            this.grd_testresult.CurrentCell = null;
            this.grd_testresult.Location = new System.Drawing.Point(12, 73);
            this.grd_testresult.Name = "grd_testresult";
            this.grd_testresult.Size = new System.Drawing.Size(635, 550);
            this.grd_testresult.TabIndex = 44;
            this.grd_testresult.CellMouseClick += new controllib.ctlGrid.wizEventHandlerBool1(this.grd_testresult_CellMouseClick);
            // 
            // pnl_topbar
            // 
            this.pnl_topbar.BackColor = System.Drawing.Color.White;
            this.pnl_topbar.Controls.Add(this.pictureBox1);
            this.pnl_topbar.Controls.Add(this.lbl_formname);
            this.pnl_topbar.Controls.Add(this.pic_close);
            this.pnl_topbar.Location = new System.Drawing.Point(1, 1);
            this.pnl_topbar.Name = "pnl_topbar";
            this.pnl_topbar.Size = new System.Drawing.Size(1050, 23);
            this.pnl_topbar.TabIndex = 45;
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
            this.lbl_formname.Size = new System.Drawing.Size(109, 17);
            this.lbl_formname.TabIndex = 64;
            this.lbl_formname.Text = "성적표 문자 전송";
            this.lbl_formname.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pic_close
            // 
            this.pic_close.BackColor = System.Drawing.Color.White;
            this.pic_close.Image = global::GalteNo.Properties.Resources.close;
            this.pic_close.Location = new System.Drawing.Point(1028, 0);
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
            this.pnl_message.Controls.Add(this.lbl_message_save);
            this.pnl_message.Controls.Add(this.lbl_message_reset);
            this.pnl_message.Controls.Add(this.lbl_point);
            this.pnl_message.Controls.Add(this.lbl_charge);
            this.pnl_message.Controls.Add(this.label6);
            this.pnl_message.Controls.Add(this.panel3);
            this.pnl_message.Controls.Add(this.panel1);
            this.pnl_message.Controls.Add(this.label5);
            this.pnl_message.Controls.Add(this.label4);
            this.pnl_message.Controls.Add(this.panel2);
            this.pnl_message.Controls.Add(this.cbo_rsvminute);
            this.pnl_message.Controls.Add(this.label3);
            this.pnl_message.Controls.Add(this.cbo_rsvhour);
            this.pnl_message.Controls.Add(this.label2);
            this.pnl_message.Controls.Add(this.txt_rsvdate);
            this.pnl_message.Controls.Add(this.lbl_send);
            this.pnl_message.Location = new System.Drawing.Point(661, 38);
            this.pnl_message.Name = "pnl_message";
            this.pnl_message.Size = new System.Drawing.Size(379, 507);
            this.pnl_message.TabIndex = 46;
            // 
            // lbl_message_save
            // 
            this.lbl_message_save.BackColor = System.Drawing.Color.White;
            this.lbl_message_save.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_message_save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_message_save.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_message_save.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.lbl_message_save.Location = new System.Drawing.Point(297, 335);
            this.lbl_message_save.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lbl_message_save.Name = "lbl_message_save";
            this.lbl_message_save.Size = new System.Drawing.Size(60, 20);
            this.lbl_message_save.TabIndex = 74;
            this.lbl_message_save.Text = "문구저장";
            this.lbl_message_save.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_message_save.Click += new System.EventHandler(this.lbl_message_save_Click);
            // 
            // lbl_message_reset
            // 
            this.lbl_message_reset.BackColor = System.Drawing.Color.White;
            this.lbl_message_reset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_message_reset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_message_reset.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_message_reset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.lbl_message_reset.Location = new System.Drawing.Point(212, 335);
            this.lbl_message_reset.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lbl_message_reset.Name = "lbl_message_reset";
            this.lbl_message_reset.Size = new System.Drawing.Size(73, 20);
            this.lbl_message_reset.TabIndex = 73;
            this.lbl_message_reset.Text = "문구초기화";
            this.lbl_message_reset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_message_reset.Click += new System.EventHandler(this.lbl_message_reset_Click);
            // 
            // lbl_point
            // 
            this.lbl_point.BackColor = System.Drawing.Color.White;
            this.lbl_point.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_point.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbl_point.Location = new System.Drawing.Point(155, 474);
            this.lbl_point.Name = "lbl_point";
            this.lbl_point.Size = new System.Drawing.Size(78, 17);
            this.lbl_point.TabIndex = 72;
            this.lbl_point.Text = "0원";
            this.lbl_point.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_charge
            // 
            this.lbl_charge.BackColor = System.Drawing.Color.Gray;
            this.lbl_charge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_charge.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_charge.ForeColor = System.Drawing.Color.White;
            this.lbl_charge.Location = new System.Drawing.Point(250, 456);
            this.lbl_charge.Name = "lbl_charge";
            this.lbl_charge.Size = new System.Drawing.Size(101, 35);
            this.lbl_charge.TabIndex = 71;
            this.lbl_charge.Text = "충전하기";
            this.lbl_charge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_charge.Click += new System.EventHandler(this.lbl_charge_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.label6.Location = new System.Drawing.Point(155, 456);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 17);
            this.label6.TabIndex = 70;
            this.label6.Text = "포인트 잔액";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdo_callbacknum2);
            this.panel3.Controls.Add(this.rdo_callbacknum1);
            this.panel3.Location = new System.Drawing.Point(13, 421);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(311, 22);
            this.panel3.TabIndex = 69;
            // 
            // rdo_callbacknum2
            // 
            this.rdo_callbacknum2.AutoSize = true;
            this.rdo_callbacknum2.Location = new System.Drawing.Point(167, 2);
            this.rdo_callbacknum2.Name = "rdo_callbacknum2";
            this.rdo_callbacknum2.Size = new System.Drawing.Size(135, 16);
            this.rdo_callbacknum2.TabIndex = 69;
            this.rdo_callbacknum2.Text = "학원(000-0000-0000)";
            this.rdo_callbacknum2.UseVisualStyleBackColor = true;
            // 
            // rdo_callbacknum1
            // 
            this.rdo_callbacknum1.AutoSize = true;
            this.rdo_callbacknum1.Checked = true;
            this.rdo_callbacknum1.Location = new System.Drawing.Point(3, 2);
            this.rdo_callbacknum1.Name = "rdo_callbacknum1";
            this.rdo_callbacknum1.Size = new System.Drawing.Size(147, 16);
            this.rdo_callbacknum1.TabIndex = 68;
            this.rdo_callbacknum1.TabStop = true;
            this.rdo_callbacknum1.Text = "원장님(000-0000-0000)";
            this.rdo_callbacknum1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdo_later);
            this.panel1.Controls.Add(this.rdo_now);
            this.panel1.Location = new System.Drawing.Point(12, 337);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(168, 20);
            this.panel1.TabIndex = 68;
            // 
            // rdo_later
            // 
            this.rdo_later.AutoSize = true;
            this.rdo_later.Location = new System.Drawing.Point(85, 3);
            this.rdo_later.Name = "rdo_later";
            this.rdo_later.Size = new System.Drawing.Size(71, 16);
            this.rdo_later.TabIndex = 52;
            this.rdo_later.Text = "예약전송";
            this.rdo_later.UseVisualStyleBackColor = true;
            // 
            // rdo_now
            // 
            this.rdo_now.AutoSize = true;
            this.rdo_now.Checked = true;
            this.rdo_now.Location = new System.Drawing.Point(3, 3);
            this.rdo_now.Name = "rdo_now";
            this.rdo_now.Size = new System.Drawing.Size(71, 16);
            this.rdo_now.TabIndex = 51;
            this.rdo_now.TabStop = true;
            this.rdo_now.Text = "즉시전송";
            this.rdo_now.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.label5.Location = new System.Drawing.Point(12, 398);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 17);
            this.label5.TabIndex = 66;
            this.label5.Text = "보내는 사람";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.label4.Location = new System.Drawing.Point(12, 369);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 17);
            this.label4.TabIndex = 65;
            this.label4.Text = "예약일시";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.txt_message);
            this.panel2.Location = new System.Drawing.Point(15, 13);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(342, 315);
            this.panel2.TabIndex = 55;
            // 
            // txt_message
            // 
            this.txt_message.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
            this.txt_message.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_message.Location = new System.Drawing.Point(12, 15);
            this.txt_message.Name = "txt_message";
            this.txt_message.Size = new System.Drawing.Size(316, 284);
            this.txt_message.TabIndex = 74;
            this.txt_message.Text = "";
            // 
            // cbo_rsvminute
            // 
            this.cbo_rsvminute.FormattingEnabled = true;
            this.cbo_rsvminute.Items.AddRange(new object[] {
            "00",
            "05",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40",
            "45",
            "50",
            "55"});
            this.cbo_rsvminute.Location = new System.Drawing.Point(253, 369);
            this.cbo_rsvminute.Name = "cbo_rsvminute";
            this.cbo_rsvminute.Size = new System.Drawing.Size(45, 20);
            this.cbo_rsvminute.TabIndex = 54;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(304, 373);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 53;
            this.label3.Text = "분";
            // 
            // cbo_rsvhour
            // 
            this.cbo_rsvhour.FormattingEnabled = true;
            this.cbo_rsvhour.Items.AddRange(new object[] {
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22"});
            this.cbo_rsvhour.Location = new System.Drawing.Point(179, 368);
            this.cbo_rsvhour.Name = "cbo_rsvhour";
            this.cbo_rsvhour.Size = new System.Drawing.Size(45, 20);
            this.cbo_rsvhour.TabIndex = 52;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 372);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 51;
            this.label2.Text = "시";
            // 
            // txt_rsvdate
            // 
            this.txt_rsvdate.Location = new System.Drawing.Point(84, 367);
            this.txt_rsvdate.Name = "txt_rsvdate";
            this.txt_rsvdate.Size = new System.Drawing.Size(85, 21);
            this.txt_rsvdate.TabIndex = 49;
            this.txt_rsvdate.Click += new System.EventHandler(this.txt_rsvdate_Click);
            // 
            // lbl_send
            // 
            this.lbl_send.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.lbl_send.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_send.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_send.ForeColor = System.Drawing.Color.White;
            this.lbl_send.Location = new System.Drawing.Point(14, 456);
            this.lbl_send.Name = "lbl_send";
            this.lbl_send.Size = new System.Drawing.Size(102, 35);
            this.lbl_send.TabIndex = 48;
            this.lbl_send.Text = "문자보내기";
            this.lbl_send.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_send.Click += new System.EventHandler(this.lbl_send_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(661, 560);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(5);
            this.label1.Size = new System.Drawing.Size(379, 63);
            this.label1.TabIndex = 47;
            this.label1.Text = "※ 문자를 보내고자 하실 때에는 먼저 발신자 전화번호에 등록이 되어 있어야 합니다. 그렇지 않을 경우에는 발송이 되지 않습니다.\r\n(발신자 전화번호 등록 신청 문의 : 예시상사 02-000-0000)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Calendar1
            // 
            this.Calendar1.Location = new System.Drawing.Point(1, 341);
            this.Calendar1.Name = "Calendar1";
            this.Calendar1.TabIndex = 48;
            this.Calendar1.Visible = false;
            this.Calendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.Calendar1_DateSelected);
            // 
            // lbl_topline
            // 
            this.lbl_topline.BackColor = System.Drawing.Color.Silver;
            this.lbl_topline.Location = new System.Drawing.Point(1, 26);
            this.lbl_topline.Name = "lbl_topline";
            this.lbl_topline.Size = new System.Drawing.Size(1051, 1);
            this.lbl_topline.TabIndex = 49;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(99, 38);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(70, 26);
            this.btn_cancel.TabIndex = 51;
            this.btn_cancel.Text = "전체취소";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_select
            // 
            this.btn_select.Location = new System.Drawing.Point(12, 38);
            this.btn_select.Name = "btn_select";
            this.btn_select.Size = new System.Drawing.Size(70, 26);
            this.btn_select.TabIndex = 50;
            this.btn_select.Text = "전체선택";
            this.btn_select.UseVisualStyleBackColor = true;
            this.btn_select.Click += new System.EventHandler(this.btn_select_Click);
            // 
            // btn_notsend_select
            // 
            this.btn_notsend_select.Location = new System.Drawing.Point(186, 38);
            this.btn_notsend_select.Name = "btn_notsend_select";
            this.btn_notsend_select.Size = new System.Drawing.Size(112, 26);
            this.btn_notsend_select.TabIndex = 52;
            this.btn_notsend_select.Text = "미전송자만 선택";
            this.btn_notsend_select.UseVisualStyleBackColor = true;
            this.btn_notsend_select.Click += new System.EventHandler(this.btn_notsend_select_Click);
            // 
            // frm_result_sms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1053, 637);
            this.Controls.Add(this.btn_notsend_select);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_select);
            this.Controls.Add(this.lbl_topline);
            this.Controls.Add(this.Calendar1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnl_message);
            this.Controls.Add(this.pnl_topbar);
            this.Controls.Add(this.grd_testresult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frm_result_sms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "성적문자 전송";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frm_result_sms_Paint);
            this.pnl_topbar.ResumeLayout(false);
            this.pnl_topbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).EndInit();
            this.pnl_message.ResumeLayout(false);
            this.pnl_message.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private controllib.ctlGrid grd_testresult;
        private System.Windows.Forms.Panel pnl_topbar;
        private System.Windows.Forms.PictureBox pic_close;
        private System.Windows.Forms.Panel pnl_message;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_send;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cbo_rsvminute;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbo_rsvhour;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_rsvdate;
        private System.Windows.Forms.MonthCalendar Calendar1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_formname;
        private System.Windows.Forms.Label lbl_topline;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdo_later;
        private System.Windows.Forms.RadioButton rdo_now;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rdo_callbacknum2;
        private System.Windows.Forms.RadioButton rdo_callbacknum1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_point;
        private System.Windows.Forms.Label lbl_charge;
        private System.Windows.Forms.RichTextBox txt_message;
        private System.Windows.Forms.Label lbl_message_reset;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_select;
        private System.Windows.Forms.Button btn_notsend_select;
        private System.Windows.Forms.Label lbl_message_save;
    }
}
