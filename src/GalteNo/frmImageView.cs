/*
 * Shows a scanned answer-sheet image beside a grid of question number, expected answer and
 * submitted answer. The user can edit the submitted answers and the student number and name, and
 * the edits go back to the form that opened this one. The caller fills the public fields and
 * parentForm, then calls Init, which loads and scales the image and builds tbtestresult from
 * tbtestprob and the '|'-separated answer string. Each activation and each finished cell edit
 * recolours the answer cells through Chejum. The apply button joins the answers back into a '|'
 * string, passes them to the parent's grd_testresult_answer_reset and closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GalteNo
{
    public class frmImageView : Form
    {
        private System.Windows.Forms.Panel pnlImage;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Button btn_modify;
        private System.Windows.Forms.Label lbl_dab;
        private System.Windows.Forms.DataGridView grd_testresult;
        private System.Windows.Forms.Panel pnl_stu_no;
        private System.Windows.Forms.TextBox txt_m_name;
        private System.Windows.Forms.TextBox txt_stu_no;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// btn_modify_Click casts this to frm_omr_grading to return the edited answers, so it must
        /// hold that form type before the apply button is clicked.
        /// </summary>
        public Form parentForm
        {
            get
            {
                return pform;
            }

            set
            {
                pform = value;
            }
        }

        public frmImageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inputs read by Init and btn_modify_Click, so set them before calling Init. munhang_cnt
        /// bounds every per-question loop, tbtestprob needs the TP_NUMBER, TP_ANSWER and
        /// TP_MH_GUBUN columns, and row is passed back to the parent unchanged.
        /// </summary>
        public String stu_no = String.Empty;
        public String m_name = String.Empty;
        public String imagefilename = String.Empty;
        public String ts_ans_str = String.Empty;
        public int munhang_cnt = 0;
        public int row = 0;
        public DataTable tbtestprob = new DataTable();
        /// <summary>
        /// Init builds this with one string row per question. It is the grid's data source, so cell
        /// edits land here, and btn_modify_Click reads TR_ANS from it.
        /// </summary>
        private DataTable tbtestresult = new DataTable();
        Form pform = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs on every activation, so the colours refresh each time the form regains focus; this
        /// relies on Init having filled tbtestresult first.
        /// </summary>
        private void frmImageView_Activated(object sender, EventArgs e)
        {
            Chejum();
        }

        /// <summary>
        /// Colours the submitted-answer cell of each question whose TP_MH_GUBUN is "1". Expects
        /// grid row i to be bound to table row i, and skips questions without a tbtestprob row.
        /// </summary>
        private void Chejum()
        {
            // Cells of questions whose TP_MH_GUBUN is not "1" are never touched here, so they keep
            // whatever colour they had. For an expected answer of "3", a submitted "" gives
            // orange, "2" gives red and "3" gives white.
            for (int rowori = 0; rowori < munhang_cnt; rowori++)
            {
                if (rowori >= this.tbtestprob.Rows.Count)
                {
                    continue;
                }
                if (Operator.ToSafeString(this.tbtestprob.Rows[rowori]["TP_MH_GUBUN"]) == "1")
                {
                    if (Operator.ToSafeString(this.tbtestresult.Rows[rowori]["TR_ANS"]) == "")
                    {
                        this.grd_testresult.Rows[rowori].Cells[2].Style.BackColor = Color.Orange;
                    }
                    else if (Operator.ToSafeString(this.tbtestresult.Rows[rowori]["TS_DAB"]) != Operator.ToSafeString(this.tbtestresult.Rows[rowori]["TR_ANS"]))
                    {
                        this.grd_testresult.Rows[rowori].Cells[2].Style.BackColor = Color.Red;
                    }
                    else if (Operator.ToSafeString(this.tbtestresult.Rows[rowori]["TS_DAB"]) == Operator.ToSafeString(this.tbtestresult.Rows[rowori]["TR_ANS"]))
                    {
                        this.grd_testresult.Rows[rowori].Cells[2].Style.BackColor = Color.White;
                    }
                }
            }

            this.grd_testresult.Refresh();
        }

        private void frmImageView_Resize(object sender, EventArgs e)
        {
            this.picImage.Top = 0;
            this.picImage.Left = 0;
            // The image panel takes all but 220 pixels of the width, and the grid is pinned 25
            // pixels from the right edge. For a form 1280 wide, the panel becomes 1060 wide and
            // the grid (169 wide from the designer) starts at 1280 - 169 - 25 = 1086.
            this.pnlImage.Width = this.Width - 220;
            this.pnlImage.Height = this.Height - 85;
            this.picImage.Width = this.pnlImage.Width;
            this.picImage.Height = this.pnlImage.Height;
            this.lbl_dab.Left = this.Width - this.grd_testresult.Width - 25;
            this.btn_modify.Left = this.Width - 105;
            this.pnl_stu_no.Left = this.Width - this.grd_testresult.Width - 25;
            this.grd_testresult.Left = this.Width - this.grd_testresult.Width - 25;
            this.grd_testresult.Height = this.Height - 173;
        }

        private void frmImageView_Load(object sender, EventArgs e)
        {

        }

        public void Init()
        {
            try
            {
                txt_stu_no.Text = stu_no;
                txt_m_name.Text = m_name;

                //이미지읽에옴
                FileStream filestream = new FileStream(imagefilename, FileMode.Open, FileAccess.Read);

                Bitmap bitmap = Bitmap.FromStream(filestream) as Bitmap;

                // Scales the scan to 71% in each direction and truncates the result, so 1001
                // pixels × 0.71 = 710.71 becomes 710.
                int picWidth = (int)(bitmap.Width * 0.71);
                int picHeight = (int)(bitmap.Height * 0.71);

                bitmap = ClsImage.ResizeBitmap(bitmap, picWidth, picHeight, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);

                picImage.Image = bitmap;
                filestream.Close();

                this.pnlImage.Width = picWidth;
                this.pnlImage.Height = picHeight;
                this.picImage.Width = picWidth;
                this.picImage.Height = picHeight;

            }
            catch
            {

            }

           
            grd_testresult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grd_testresult.RowHeadersVisible = false;
            grd_testresult.AllowUserToAddRows = false;

            // Each grid column's DataPropertyName matches the table column added right after it,
            // which is how the grid binds to tbtestresult. A second call of Init would try to add
            // those table columns again and throw on the duplicate name.
            this.AddGridHeaderColumn("NO", "TP_NUMBER", 40, "center", true);
            tbtestresult.Columns.Add("TP_NUMBER", System.Type.GetType("System.String"));

            this.AddGridHeaderColumn("정답", "TS_DAB", 50, "center", true);
            tbtestresult.Columns.Add("TS_DAB", System.Type.GetType("System.String"));

            this.AddGridHeaderColumn("제출답안", "TR_ANS", 60, "center", true);
            tbtestresult.Columns.Add("TR_ANS", System.Type.GetType("System.String"));

            grd_testresult.DataSource = tbtestresult;
            this.grd_testresult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;


            // Answer i of the string belongs to question i, so "2|4||1" gives four answers with
            // the third empty. Questions beyond the string's length get no TR_ANS value.
            String[] dabary = ts_ans_str.Split('|');

            for (int rowori = 0; rowori < munhang_cnt; rowori++)
            {
                // Only indices past the end of tbtestprob are skipped, so table rows stay in step
                // with question indices.
                if (rowori >= this.tbtestprob.Rows.Count)
                {
                    continue;
                }
                DataRow rDtlRow = tbtestresult.NewRow();

                rDtlRow["TP_NUMBER"] = Operator.ToSafeString(this.tbtestprob.Rows[rowori]["TP_NUMBER"]);
                rDtlRow["TS_DAB"] = Operator.ToSafeString(this.tbtestprob.Rows[rowori]["TP_ANSWER"]);

                if (dabary.Length > rowori)
                rDtlRow["TR_ANS"] = dabary[rowori];


                tbtestresult.Rows.Add(rDtlRow);

            }

            // Replaces the panel and picture sizes set from the scaled bitmap with form-relative
            // ones. Because picImage stretches its image, the scan is drawn to fill the panel.
            frmImageView_Resize(null, null);
        }

        /// <summary>
        /// The header text is always centred; cAlign picks only the cell alignment, and any value
        /// other than "center" or "right" gives left. Columns are unsortable, so grid rows stay in
        /// table order, which Chejum depends on.
        /// </summary>
        public void AddGridHeaderColumn(string HdText, string DtName, int cWidth, string cAlign, bool cVisiable)
        {
            DataGridViewTextBoxColumn colHd = new DataGridViewTextBoxColumn();
            colHd.HeaderText = HdText;
            colHd.DataPropertyName = DtName;
            colHd.Width = cWidth;

            switch (cAlign)
            {
                case "left":
                    colHd.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colHd.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
                case "center":
                    colHd.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colHd.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    break;
                case "right":
                    colHd.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colHd.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                default:
                    colHd.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colHd.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
            }
            colHd.Visible = cVisiable;
            colHd.SortMode = DataGridViewColumnSortMode.NotSortable;
            grd_testresult.Columns.Add(colHd);
        }

        /// <summary>
        /// Recolours the cells as soon as an edited submitted answer is committed.
        /// </summary>
        private void grd_testresult_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Chejum();
        }



        /// <summary>
        /// If parentForm is null or holds a form of another type, the cast or the call on it throws
        /// before the form closes.
        /// </summary>
        private void btn_modify_Click(object sender, EventArgs e)
        {
            String ts_ans = String.Empty;
            // Joins the submitted answers in question order with '|', the reverse of the split in
            // Init, so answers "3", "" and "1" give "3||1".
            for (int rowori = 0; rowori < munhang_cnt; rowori++)
            {
                if (rowori >= this.tbtestprob.Rows.Count)
                {
                    continue;
                }

                ts_ans += (rowori==0 ? "":"|") + Operator.ToSafeString(this.tbtestresult.Rows[rowori]["TR_ANS"]);
            }


            ((frm_omr_grading)this.pform).grd_testresult_answer_reset(ts_ans, row, txt_stu_no.Text, txt_m_name.Text);

            this.Close();
        }

        private void grd_testresult_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int idx = e.ColumnIndex;
            int ridx = e.RowIndex;

            if (idx >= 0 && ridx >= 0)
            {
                // Sets the whole column read-only, not only the clicked cell, so from then on no
                // cell in the number or expected-answer column can be edited. The submitted-answer
                // column is never locked here.
                if(this.grd_testresult.Columns[idx].DataPropertyName == "TP_NUMBER" || this.grd_testresult.Columns[idx].DataPropertyName == "TS_DAB")
                this.grd_testresult.Columns[idx].ReadOnly = true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container when one exists, then lets the base form
        /// dispose its controls.
        /// </summary>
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
        /// Designer 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlImage = new System.Windows.Forms.Panel();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.btn_modify = new System.Windows.Forms.Button();
            this.lbl_dab = new System.Windows.Forms.Label();
            this.grd_testresult = new System.Windows.Forms.DataGridView();
            this.pnl_stu_no = new System.Windows.Forms.Panel();
            this.txt_m_name = new System.Windows.Forms.TextBox();
            this.txt_stu_no = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_testresult)).BeginInit();
            this.pnl_stu_no.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlImage
            // 
            this.pnlImage.Controls.Add(this.picImage);
            this.pnlImage.Location = new System.Drawing.Point(13, 19);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(1046, 100);
            this.pnlImage.TabIndex = 8;
            // 
            // picImage
            // 
            this.picImage.Location = new System.Drawing.Point(3, 3);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(100, 50);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picImage.TabIndex = 1;
            this.picImage.TabStop = false;
            // 
            // btn_modify
            // 
            this.btn_modify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn_modify.Location = new System.Drawing.Point(1166, 12);
            this.btn_modify.Name = "btn_modify";
            this.btn_modify.Size = new System.Drawing.Size(75, 27);
            this.btn_modify.TabIndex = 7;
            this.btn_modify.Text = "적용";
            this.btn_modify.UseVisualStyleBackColor = false;
            this.btn_modify.Click += new System.EventHandler(this.btn_modify_Click);
            // 
            // lbl_dab
            // 
            this.lbl_dab.AutoSize = true;
            this.lbl_dab.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_dab.Location = new System.Drawing.Point(1072, 20);
            this.lbl_dab.Name = "lbl_dab";
            this.lbl_dab.Size = new System.Drawing.Size(57, 12);
            this.lbl_dab.TabIndex = 6;
            this.lbl_dab.Text = "답안수정";
            // 
            // grd_testresult
            // 
            this.grd_testresult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd_testresult.Location = new System.Drawing.Point(1073, 112);
            this.grd_testresult.Name = "grd_testresult";
            this.grd_testresult.RowTemplate.Height = 23;
            this.grd_testresult.Size = new System.Drawing.Size(169, 648);
            this.grd_testresult.TabIndex = 5;
            this.grd_testresult.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grd_testresult_CellClick);
            this.grd_testresult.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grd_testresult_CellEndEdit);
            // 
            // pnl_stu_no
            // 
            this.pnl_stu_no.Controls.Add(this.txt_m_name);
            this.pnl_stu_no.Controls.Add(this.txt_stu_no);
            this.pnl_stu_no.Controls.Add(this.label2);
            this.pnl_stu_no.Controls.Add(this.label1);
            this.pnl_stu_no.Location = new System.Drawing.Point(1074, 46);
            this.pnl_stu_no.Name = "pnl_stu_no";
            this.pnl_stu_no.Size = new System.Drawing.Size(167, 60);
            this.pnl_stu_no.TabIndex = 13;
            // 
            // txt_m_name
            // 
            this.txt_m_name.Location = new System.Drawing.Point(49, 34);
            this.txt_m_name.Name = "txt_m_name";
            this.txt_m_name.Size = new System.Drawing.Size(104, 21);
            this.txt_m_name.TabIndex = 16;
            // 
            // txt_stu_no
            // 
            this.txt_stu_no.Location = new System.Drawing.Point(49, 6);
            this.txt_stu_no.Name = "txt_stu_no";
            this.txt_stu_no.Size = new System.Drawing.Size(104, 21);
            this.txt_stu_no.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "이름";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "학번";
            // 
            // frmImageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1255, 773);
            this.Controls.Add(this.pnl_stu_no);
            this.Controls.Add(this.pnlImage);
            this.Controls.Add(this.btn_modify);
            this.Controls.Add(this.lbl_dab);
            this.Controls.Add(this.grd_testresult);
            this.Name = "frmImageView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "이미지보기";
            this.Activated += new System.EventHandler(this.frmImageView_Activated);
            this.Load += new System.EventHandler(this.frmImageView_Load);
            this.Resize += new System.EventHandler(this.frmImageView_Resize);
            this.pnlImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_testresult)).EndInit();
            this.pnl_stu_no.ResumeLayout(false);
            this.pnl_stu_no.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
