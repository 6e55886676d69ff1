/*
 * Lets the user place answer bubbles over a scanned sheet image, arrange them and save the layout.
 * On Load, selected_omr resizes the sheet image, fetches the stored bubbles and info items from
 * the server, adds each bubble as a CtrBogi child of picOMR, works out the next free numbers and
 * records two corner-box points. picOMR.Controls is the single store of bubbles: mouse, keyboard,
 * copy and save handlers all scan it. A mouse-down on the sheet either places a new row of
 * bubbles, pastes copied ones, or starts a drag rectangle whose fully enclosed bubbles become
 * selected. Arrow keys nudge the selected bubbles and Delete removes them after a numbering check.
 * Save serializes the corner points, every bubble and the info-item rows into one JSON string and
 * posts it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using classsDataTable;

namespace GalteNo
{
    public partial class frm_omr_setting : Form
    {
        /// <summary>
        /// selected_omr reads O_IDX, O_NAME, IMG_PATH, O_IMG_FILE and HV_GUBUN during Load, so the
        /// caller has to set them before the form is shown.
        /// </summary>
        public string O_IDX = string.Empty;
        public string O_NAME = string.Empty;
        public string O_IMG_FILE = string.Empty;
        public string IMG_PATH = string.Empty;
        public string HV_GUBUN = string.Empty;
        public string O_TYPE = string.Empty;
        public string O_TYPE_NAME = string.Empty;
        public string O_PAPERSIZE = string.Empty;
        /// <summary>
        /// Clipboard shared by both copy buttons: one row per copied bubble, with Top and Left kept
        /// as strings and parsed back when pasting. Its columns are created by whichever copy
        /// button is used first.
        /// </summary>
        DataTable bogi_info_dt = new DataTable("table1");

        /// <summary>
        /// One-shot placement modes toggled by the create and copy buttons. picOMR_MouseDown checks
        /// them in the order munhang create, info create, copy, and clears the one it served, so
        /// each armed mode places only one group.
        /// </summary>
        bool munhang_bogi_select = false;
        bool info_bogi_select = false;
        bool munhang_bogi_copy = false;
        bool info_bogi_copy = false;
        /// <summary>
        /// Next question number per question type: slot 0 is for objective bubbles (mhGubun "1"),
        /// slot 1 for subjective ones (mhGubun "2"). The values are recomputed from the bubbles on
        /// the sheet before each placement.
        /// </summary>
        int[] munhang_bunho_index = new int[] { 1, 1 };
        /// <summary>
        /// Next number for info bubbles, which always carry mhGubun "0".
        /// </summary>
        int info_bunho_index = 1;

        /// <summary>
        /// jaum has 14 entries and moum has 19. These counts match the choice counts that
        /// cboStartChar_SelectedIndexChanged forces and locks, which keeps the i - 1 lookups in
        /// picOMR_MouseDown inside these arrays.
        /// </summary>
        string[] jaum = new string[] { "ㄱ", "ㄴ", "ㄷ", "ㄹ", "ㅁ", "ㅂ", "ㅅ", "ㅇ", "ㅈ", "ㅊ", "ㅋ", "ㅌ", "ㅍ", "ㅎ" };
        string[] moum = new string[] { "ㅏ", "ㅑ", "ㅓ", "ㅕ", "ㅗ", "ㅛ", "ㅜ", "ㅠ", "ㅡ", "ㅣ", "ㅐ", "ㅒ", "ㅔ", "ㅖ", "ㅘ", "ㅚ", "ㅝ", "ㅟ", "ㅢ" };

        /// <summary>
        /// X1, Y1, X2, Y2 taken from the first point of the first and third lists that find4Box2
        /// returns; btn_save_Click sends them as O_BOX_X1..O_BOX_Y2.
        /// </summary>
        int[] O_BOX_XY = new int[4];
        /// <summary>
        /// Backing table for grdInfo: filled from the server on load, edited by the add and delete
        /// buttons, and written out row by row on save.
        /// </summary>
        clsDataTable tbInfoItem = new clsDataTable();

        public frm_omr_setting()
        {
            InitializeComponent();
            // initGrid needs grdInfo, which exists only after InitializeComponent.
            initGrid();
        }

        /// <summary>
        /// Defines the grid columns before binding the table, so each column is tied to a table
        /// field through DataPropertyName.
        /// </summary>
        private void initGrid()
        {
            grdInfo.BorderStyle = BorderStyle.None;
            grdInfo.RowHeadersVisible = false;
            // With no placeholder new row, the grid shows only real table rows.
            grdInfo.AllowUserToAddRows = false;
            AddGridHeaderColumn("항목", "O_ITEM", 68, "center", true);
            AddGridHeaderColumn("시작번호", "O_ST_IDX", 36, "center", true);
            AddGridHeaderColumn("끝번호", "O_EN_IDX", 36, "center", true);
            // This fourth column stays hidden. It is bound to "_status", a name that is not among
            // the three columns created below.
            AddGridHeaderColumn("", "_status", 36, "center", false);

            // Every field is a string, so cell text goes into the save JSON exactly as typed.
            tbInfoItem.Columns.Add("O_ITEM", System.Type.GetType("System.String"));
            tbInfoItem.Columns.Add("O_ST_IDX", System.Type.GetType("System.String"));
            tbInfoItem.Columns.Add("O_EN_IDX", System.Type.GetType("System.String"));
            tbInfoItem.TableName = "Table1";
            tbInfoItem.Rows.Clear();
            grdInfo.DataSource = tbInfoItem;
        }

        /// <summary>
        /// The header is always centred. Cell text is aligned by cAlign, and any value other than
        /// "left", "center" or "right" falls back to left alignment. Columns are made unsortable,
        /// so a grid row index keeps matching the tbInfoItem row position.
        /// </summary>
        public void AddGridHeaderColumn(string HdText, string DtName, int cWidth, string cAlign, bool cVisiable)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = HdText;
            column.DataPropertyName = DtName;
            column.Width = cWidth;

            switch (cAlign)
            {
                case "left":
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
                case "center":
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    break;
                case "right":
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                default:
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
            }
            column.Visible = cVisiable;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            grdInfo.Columns.Add(column);
        }

        /// <summary>
        /// Combo defaults are set before selected_omr runs. Selecting "0" in cboStartChar fires its
        /// change handler, which enables the info choice-count box. Maximizing raises Resize, so
        /// the right-hand controls are repositioned before the sheet is loaded.
        /// </summary>
        private void frm_omr_setting_Load(object sender, EventArgs e)
        {
            picOMR.SizeMode = PictureBoxSizeMode.AutoSize;
            cboStartChar.SelectedItem = "0";
            cboBogiOrient.SelectedItem = "가로";
            cbo_mh_gubun.SelectedItem = "객관식";
            cbo_mh_start.SelectedItem = "1";
            this.WindowState = FormWindowState.Maximized;
            selected_omr();
        }

        /// <summary>
        /// Rebuilds the whole editor from the server. The order matters: bubbles are added hidden,
        /// the next numbers are computed from them, and only then are the bubbles shown. The corner
        /// boxes are measured on the resized image, so O_BOX_XY uses the same pixel space as the
        /// bubble positions.
        /// </summary>
        public void selected_omr()
        {
            this.Text = "[" + O_NAME + "] OMR 설정";
            // The path is a plain concatenation, so IMG_PATH must already end with a path
            // separator.
            Image img = new Bitmap(IMG_PATH + O_IMG_FILE);
            Bitmap bitmap = null;            
            // When HV_GUBUN is "H", the image is resized to IMG_WIDTH by IMG_HEIGHT; any other
            // value swaps the two dimensions.
            if (HV_GUBUN == "H") bitmap = ClsImage.ResizeBitmap((Bitmap)img, ClsImage.IMG_WIDTH, ClsImage.IMG_HEIGHT, InterpolationMode.HighQualityBicubic);
            else bitmap = ClsImage.ResizeBitmap((Bitmap)img, ClsImage.IMG_HEIGHT, ClsImage.IMG_WIDTH, InterpolationMode.HighQualityBicubic);

            picOMR.Image = bitmap;
            picOMR.SizeMode = PictureBoxSizeMode.AutoSize;

            // Removes the bubbles from any earlier load so that calling this again does not
            // duplicate them.
            bgDisposeAll();
            clsDataTable bogidt = new clsDataTable();
            dataConn db = new dataConn();
            string pInfo = "IN_O_IDX=" + O_IDX;
            db.requestSData("/job_app/galteno/omrbogi_S01.aspx", pInfo, ref bogidt);
            foreach (DataRow dr in bogidt.Rows)
            {
                string pstrOIdx = dr["O_IDX"].ToString();
                string pstrGubun = dr["O_GUBUN"].ToString();
                string pstrMGubun = dr["O_MH_GUBUN"].ToString();
                string pstrBunho = dr["O_BUNHO"].ToString();
                string pstrBIndex = dr["O_BOGIINDEX"].ToString();
                string pstrTop = dr["O_TOP"].ToString();
                string pstrLeft = dr["O_LEFT"].ToString();

                // Each stored row becomes a CtrBogi placed at its saved pixel position inside
                // picOMR. Convert.ToInt32 throws if O_TOP or O_LEFT is not numeric.
                CtrBogi cBogi = new CtrBogi();
                cBogi.Gubun = pstrGubun;
                cBogi.mhGubun = pstrMGubun;
                cBogi.Bunho = pstrBunho;
                cBogi.BogiIndex = pstrBIndex;
                cBogi.Selected = false;
                cBogi.Visible = false;
                picOMR.Controls.Add(cBogi);
                cBogi.Top = Convert.ToInt32(pstrTop);
                cBogi.Left = Convert.ToInt32(pstrLeft);

                // Both click paths go to CtrBogi_OnClick, so clicking one bubble clears the
                // selection on all the others.
                cBogi.Click += new System.EventHandler(this.CtrBogi_OnClick);
                cBogi.OnBogiClick += new CtrBogi.dgIOnClickHandeler(this.CtrBogi_OnClick);
            }
            bogidt.Dispose();

            // The rows are cleared before requestSData fills the same table, and the table is
            // bound again afterwards.
            tbInfoItem.Rows.Clear();
            db.requestSData("/job_app/galteno/omrinfoitem_S01.aspx", pInfo, ref tbInfoItem);
            grdInfo.DataSource = tbInfoItem;

            // Each counter starts one above the highest number on the sheet for its series, or at
            // 1 when that series has no bubbles.
            info_bunho_index = getMaxBunho("info", "0");
            munhang_bunho_index[0] = getMaxBunho("munhang", "1");
            munhang_bunho_index[1] = getMaxBunho("munhang", "2");

            foreach (Control ctlBogi in picOMR.Controls)
            {
                if (ctlBogi is CtrBogi)
                    ctlBogi.Visible = true;
            }

            int boxSize = 90;
            // The indexing below assumes at least three lists, each holding at least one point;
            // fewer makes these lines throw.
            List<Point>[] fourBox = ClsImage.find4Box2((Bitmap)picOMR.Image, false, boxSize);
            O_BOX_XY[0] = fourBox[0][0].X;
            O_BOX_XY[1] = fourBox[0][0].Y;
            O_BOX_XY[2] = fourBox[2][0].X;
            O_BOX_XY[3] = fourBox[2][0].Y;

            picOMR.Refresh();
        }

        /// <summary>
        /// Walks backwards because disposing a control removes it from picOMR.Controls, which
        /// shifts the indexes of the controls after it.
        /// </summary>
        private void bgDisposeAll()
        {
            for (Int32 yIndex = picOMR.Controls.Count - 1; yIndex >= 0; yIndex--)
            {
                Control ctlBogi = picOMR.Controls[yIndex];
                if (ctlBogi is CtrBogi)
                {
                    CtrBogi cBogi = (CtrBogi)ctlBogi;                    
                    cBogi.Dispose();
                }
            }
        }

        /// <summary>
        /// "ㄱ" fixes the info choice count at 14 and "ㅏ" at 19, the lengths of jaum and moum, and
        /// locks the box so the count cannot exceed the array. "0" and "1" re-enable the box but
        /// keep whatever count it already shows.
        /// </summary>
        private void cboStartChar_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboStartChar.SelectedItem.ToString() == "ㄱ")
            {
                txtJisunda_info.Text = "14";
                txtJisunda_info.Enabled = false;
            }
            else if (cboStartChar.SelectedItem.ToString() == "ㅏ")
            {
                txtJisunda_info.Text = "19";
                txtJisunda_info.Enabled = false;
            }
            else
            {
                txtJisunda_info.Enabled = true;
            }
        }

        /// <summary>
        /// Returns one more than the highest Bunho among bubbles of the given gubun and mhgubun.
        /// For example, numbers 1, 2 and 5 give 6, and no matching bubbles give 1. A non-numeric
        /// Bunho makes Convert.ToInt32 throw.
        /// </summary>
        private int getMaxBunho(string gubun, string mhgubun)
        {
            int intMaxBunho = 0;
            int tBunho = 0;
            for (Int32 i = picOMR.Controls.Count - 1; i >= 0; i--)
            {
                Control ctlBogi = picOMR.Controls[i];
                if (ctlBogi is CtrBogi)
                {
                    CtrBogi cBogi = (CtrBogi)ctlBogi;
                    if (cBogi.Gubun == gubun && cBogi.mhGubun == mhgubun)
                    {
                        if (Convert.ToInt32(cBogi.Bunho) > tBunho)
                            tBunho = Convert.ToInt32(cBogi.Bunho);
                    }
                }
            }
            intMaxBunho = tBunho + 1;

            return intMaxBunho;
        }

        /// <summary>
        /// Deselects every bubble except the sender and leaves the sender's own Selected value as
        /// it is.
        /// </summary>
        private void CtrBogi_OnClick(object sender, EventArgs e) // 보기 Selected true/false
        {
            foreach (Control ctlBogi in picOMR.Controls)
            {
                if (ctlBogi is CtrBogi)
                {
                    if ((CtrBogi)sender == (CtrBogi)ctlBogi)
                        continue;

                    ((CtrBogi)ctlBogi).Selected = false;
                }
            }
        }

        /// <summary>
        /// Drag-rectangle state. ClickPoint is the anchor in picOMR coordinates; CurrentTopLeft and
        /// CurrentBottomRight are that anchor and the pointer, ordered so the rectangle is valid
        /// whichever way the mouse is dragged.
        /// </summary>
        bool bLeftButtonDown = false;        
        private Point ClickPoint;
        private Point CurrentTopLeft;
        private Point CurrentBottomRight;

        /// <summary>
        /// Clears all selection first, then runs only the first matching branch: munhang create,
        /// info create, paste, or start a drag.
        /// </summary>
        private void picOMR_MouseDown(object sender, MouseEventArgs e)
        {
            foreach (Control ctlBogi in picOMR.Controls)
            {
                if (ctlBogi is CtrBogi)
                {
                    ((CtrBogi)ctlBogi).Selected = false;
                }
            }

            if (munhang_bogi_select)
            {
                // A non-numeric choice count makes Convert.ToInt32 throw before any bubble is
                // added.
                int jisunda = Convert.ToInt32(txtJisunda.Text);
                int cboi = 0, start = 0;
                // Objective questions use slot 0 and number their choices from 1. Subjective
                // questions use slot 1 and start from 0, so a count of 5 gives indexes 0 to 5,
                // which is six bubbles, the first placed 25 px left of the click.
                if (cbo_mh_gubun.SelectedItem == "객관식")
                {
                    cboi = 0; start = 1; //객관식
                }
                else
                {
                    cboi = 1; start = 0;
                }

                // The number is recomputed from the sheet rather than taken from the counter, so
                // after the highest question is deleted its number is reused.
                munhang_bunho_index[cboi] = getMaxBunho("munhang", (cboi + 1).ToString());

                for (int i = start; i <= jisunda; i++)
                {
                    CtrBogi ctlBogi = new CtrBogi();
                    ctlBogi.Gubun = "munhang";
                    ctlBogi.mhGubun = (cboi + 1).ToString();
                    ctlBogi.Bunho = munhang_bunho_index[cboi].ToString();
                    if (cbo_mh_gubun.SelectedItem == "객관식")
                    {
                        // In "A" mode, (char)(i + 64) maps 1 to 'A' and 2 to 'B', and so on.
                        if (cbo_mh_start.SelectedItem == "1")
                            ctlBogi.BogiIndex = i.ToString();
                        else if (cbo_mh_start.SelectedItem == "A")
                            ctlBogi.BogiIndex = ((char)(i + 64)).ToString();
                    }
                    else
                    {
                        ctlBogi.BogiIndex = i.ToString();
                    }
                    
                    picOMR.Controls.Add(ctlBogi);
                    ctlBogi.Top = e.Y;
                    // The bubbles of one question sit in a row 25 px apart, with the click point
                    // at choice index 1.
                    ctlBogi.Left = e.X + 25 * (i - 1);
                    
                    ctlBogi.Click += new System.EventHandler(this.CtrBogi_OnClick);
                    ctlBogi.OnBogiClick += new CtrBogi.dgIOnClickHandeler(this.CtrBogi_OnClick);
                    ctlBogi.Focus();
                }
                // Every bubble in the row shares one Bunho. The counter moves on and the mode is
                // disarmed, so the next click starts a new drag instead.
                munhang_bunho_index[cboi]++;
                munhang_bogi_select = false;
                btn_create_bogi_munhang.FlatStyle = FlatStyle.Standard;
            }
            else if(info_bogi_select)
            {
                int jisunda = Convert.ToInt32(txtJisunda_info.Text);

                // Info numbering is likewise recomputed from the bubbles already on the sheet.
                info_bunho_index = getMaxBunho("info", "0");

                for (int i = 1; i <= jisunda; i++)
                {
                    CtrBogi ctlBogi = new CtrBogi();
                    ctlBogi.Gubun = "info";
                    ctlBogi.mhGubun = "0";
                    ctlBogi.Bunho = info_bunho_index.ToString();
                    // "0" labels the choices 0 to n-1, "1" labels them 1 to n, and the jamo modes
                    // take jaum or moum entries in order.
                    if (cboStartChar.SelectedItem.ToString() == "0")
                        ctlBogi.BogiIndex = (i - 1).ToString();
                    if (cboStartChar.SelectedItem.ToString() == "1")
                        ctlBogi.BogiIndex = i.ToString();
                    if (cboStartChar.SelectedItem.ToString() == "ㄱ")
                        ctlBogi.BogiIndex = jaum[i - 1];
                    if (cboStartChar.SelectedItem.ToString() == "ㅏ")
                        ctlBogi.BogiIndex = moum[i - 1];

                    picOMR.Controls.Add(ctlBogi);
                    // For "가로" the bubbles run right in 25 px steps. Otherwise they run down in 28
                    // px steps, and any bubble that would pass the picture's bottom is clamped to
                    // it, so overflowing bubbles pile up at the same Top.
                    if (cboBogiOrient.SelectedItem.ToString() == "가로")
                    {
                        ctlBogi.Top = e.Y;
                        ctlBogi.Left = e.X + 25 * (i - 1);
                    }
                    else
                    {
                        ctlBogi.Top = e.Y + 28 * (i - 1);
                        ctlBogi.Left = e.X;
                        if (ctlBogi.Top > picOMR.Height - ctlBogi.Height)
                            ctlBogi.Top = picOMR.Height - ctlBogi.Height;
                    }

                    ctlBogi.Click += new System.EventHandler(this.CtrBogi_OnClick);
                    ctlBogi.OnBogiClick += new CtrBogi.dgIOnClickHandeler(this.CtrBogi_OnClick);
                    ctlBogi.Focus();
                }
                info_bunho_index++;
                info_bogi_select = false;
                btn_create_bogi_info.FlatStyle = FlatStyle.Standard;
            }
            else if (info_bogi_copy || munhang_bogi_copy) // bogi 복사 시
            {
                // Pasting keeps the copied layout: the first copied bubble lands on the click, and
                // each later one is offset from the bubble before it by the Top and Left gaps
                // between the matching copied rows. Here tDisX holds the Top gap and tDisY the
                // Left gap.
                int tDisX = 0; int tDisY = 0;
                int tTop = 0; int tLeft = 0;
                int cboi = 0;
                int oldBunho = 0;

                if (info_bogi_copy)
                    info_bunho_index = getMaxBunho("info", "0");
                else
                {
                    // The copied group's question type comes from the first row's mhGubun, so "1"
                    // selects slot 0 and "2" slot 1. With an empty clipboard, slot 0 stays, the
                    // loop adds nothing and the mode is still disarmed.
                    if (bogi_info_dt.Rows.Count > 0)
                        cboi = Operator.ToSafeInt(bogi_info_dt.Rows[0]["mhGubun"]) - 1;

                    munhang_bunho_index[cboi] = getMaxBunho("munhang", (cboi + 1).ToString());
                }
                for (int i = 0; i < bogi_info_dt.Rows.Count; i++)
                {
                    if (i == 0)
                        oldBunho = Convert.ToInt32(bogi_info_dt.Rows[i]["Bunho"]);

                    CtrBogi ctlBogi = new CtrBogi();
                    ctlBogi.Gubun = bogi_info_dt.Rows[i]["Gubun"].ToString();
                    ctlBogi.mhGubun = bogi_info_dt.Rows[i]["mhGubun"].ToString();
                    // Numbers are shifted so that the first copied number becomes the next free
                    // one. For example, copied numbers 3, 3, 4 with next number 10 become 10, 10,
                    // 11.
                    if (info_bogi_copy)
                        ctlBogi.Bunho = (Convert.ToInt32(bogi_info_dt.Rows[i]["Bunho"]) + (info_bunho_index - oldBunho)).ToString();
                    else
                        ctlBogi.Bunho = (Convert.ToInt32(bogi_info_dt.Rows[i]["Bunho"]) + (munhang_bunho_index[cboi] - oldBunho)).ToString();

                    ctlBogi.BogiIndex = bogi_info_dt.Rows[i]["BogiIndex"].ToString();
                    
                    picOMR.Controls.Add(ctlBogi);
                    if (i == 0)
                    {
                        ctlBogi.Top = e.Y;
                        ctlBogi.Left = e.X;
                        tTop = ctlBogi.Top;
                        tLeft = ctlBogi.Left;
                    }
                    else
                    {
                        tDisX = Convert.ToInt32(bogi_info_dt.Rows[i]["Top"]) - Convert.ToInt32(bogi_info_dt.Rows[i - 1]["Top"]);
                        tDisY = Convert.ToInt32(bogi_info_dt.Rows[i]["Left"]) - Convert.ToInt32(bogi_info_dt.Rows[i - 1]["Left"]);

                        ctlBogi.Top = tTop + tDisX;
                        ctlBogi.Left = tLeft + tDisY;
                        tTop = ctlBogi.Top;
                        tLeft = ctlBogi.Left;
                    }

                    ctlBogi.Click += new System.EventHandler(this.CtrBogi_OnClick);
                    ctlBogi.OnBogiClick += new CtrBogi.dgIOnClickHandeler(this.CtrBogi_OnClick);
                    ctlBogi.Focus();
                }
                if (info_bogi_copy)
                {
                    info_bogi_copy = false;
                    btn_copy_bogi_info.FlatStyle = FlatStyle.Standard;
                }
                else
                {
                    munhang_bogi_copy = false;
                    btn_copy_bogi_munhang.FlatStyle = FlatStyle.Standard;
                }
            }
            else
            {
                // No mode is armed, so this click anchors a selection rectangle.
                bLeftButtonDown = true;
                this.Cursor = System.Windows.Forms.Cursors.Cross;
                ClickPoint = new Point(e.X, e.Y);
            }
        }

        private void picOMR_MouseMove(object sender, MouseEventArgs e)
        {
            if (bLeftButtonDown)
            {
                // define vars so we can draw both left-to-right
                // and right-to-left.
                if (e.X < ClickPoint.X)
                {
                    CurrentTopLeft.X = e.X;
                    CurrentBottomRight.X = ClickPoint.X;
                }
                else
                {
                    CurrentTopLeft.X = ClickPoint.X;
                    CurrentBottomRight.X = e.X;
                }

                if (e.Y < ClickPoint.Y)
                {
                    CurrentTopLeft.Y = e.Y;
                    CurrentBottomRight.Y = ClickPoint.Y;
                }
                else
                {
                    CurrentTopLeft.Y = ClickPoint.Y;
                    CurrentBottomRight.Y = e.Y;
                }

                // The four thin labels are siblings of picOMR inside pnlOMR, so picOMR.Top and
                // Left convert picture coordinates to panel coordinates. The labels were added to
                // pnlOMR before picOMR, which keeps them drawn on top of it.
                linetop.Top = picOMR.Top + CurrentTopLeft.Y;
                linetop.Left = picOMR.Left + CurrentTopLeft.X;
                linetop.Width = CurrentBottomRight.X - CurrentTopLeft.X;
                
                linebottom.Top = picOMR.Top + CurrentBottomRight.Y;
                linebottom.Left = picOMR.Left + CurrentTopLeft.X;
                linebottom.Width = CurrentBottomRight.X - CurrentTopLeft.X;

                lineleft.Top = picOMR.Top + CurrentTopLeft.Y;
                lineleft.Left = picOMR.Left + CurrentTopLeft.X;
                lineleft.Height = CurrentBottomRight.Y - CurrentTopLeft.Y;

                lineright.Top = picOMR.Top + CurrentTopLeft.Y;
                lineright.Left = picOMR.Left + CurrentBottomRight.X;
                lineright.Height = CurrentBottomRight.Y - CurrentTopLeft.Y;

                if (!linetop.Visible) linetop.Visible = true;
                if (!linebottom.Visible) linebottom.Visible = true;
                if (!lineleft.Visible) lineleft.Visible = true;
                if (!lineright.Visible) lineright.Visible = true;
            }
        }

        /// <summary>
        /// Selection changes only when a rectangle was actually drawn, that is, when the mouse
        /// moved while the button was down. A plain click keeps the deselection done in MouseDown.
        /// Bubbles are tested in picOMR coordinates and must lie entirely inside the rectangle.
        /// </summary>
        private void picOMR_MouseUp(object sender, MouseEventArgs e)
        {            
            bLeftButtonDown = false;
            this.Cursor = System.Windows.Forms.Cursors.Default;

            if (linetop.Visible)
            {
                foreach (Control ctlBogi in picOMR.Controls)
                {
                    if (ctlBogi is CtrBogi)
                    {
                        CtrBogi cBogi = (CtrBogi)ctlBogi;
                        if (cBogi.Top >= CurrentTopLeft.Y && cBogi.Bottom <= CurrentBottomRight.Y && cBogi.Left >= CurrentTopLeft.X && cBogi.Right <= CurrentBottomRight.X)
                            cBogi.Selected = true;
                        else cBogi.Selected = false;
                    }
                }
            }

            linetop.Visible = false;
            linebottom.Visible = false;
            lineleft.Visible = false;
            lineright.Visible = false;
        }

        /// <summary>
        /// Arrow keys move every selected bubble by one pixel. The horizontal scroll offset
        /// captured before the moves is put back afterwards, and the key is still passed on to base
        /// processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int hozScroll = pnlOMR.HorizontalScroll.Value;

            foreach (Control ctlBogi in picOMR.Controls)
            {
                if (ctlBogi is CtrBogi)
                {
                    CtrBogi cBogi = (CtrBogi)ctlBogi;
                    if (cBogi.Selected)
                    {
                        if (keyData == Keys.Left)
                            cBogi.Location = new System.Drawing.Point(cBogi.Left - 1, cBogi.Top);
                        if (keyData == Keys.Right)
                            cBogi.Location = new System.Drawing.Point(cBogi.Left + 1, cBogi.Top);
                        if (keyData == Keys.Up)
                            cBogi.Location = new System.Drawing.Point(cBogi.Left, cBogi.Top - 1);
                        if (keyData == Keys.Down)
                            cBogi.Location = new System.Drawing.Point(cBogi.Left, cBogi.Top + 1);
                    }
                }
            }

            pnlOMR.HorizontalScroll.Value = hozScroll;

            // Deletion goes ahead only when CheckExistEmptyBunho returns false. The loop runs
            // backwards because each Dispose removes the bubble from picOMR.Controls.
            if (keyData == Keys.Delete)
            {
                bool deleteYN = CheckExistEmptyBunho();
                
                if (!deleteYN)
                {
                    for (Int32 yIndex = picOMR.Controls.Count - 1; yIndex >= 0; yIndex--)
                    {
                        Control ctlBogi = picOMR.Controls[yIndex];
                        if (ctlBogi is CtrBogi)
                        {
                            CtrBogi cBogi = (CtrBogi)ctlBogi;
                            if (cBogi.Selected)
                            {
                                cBogi.Dispose();
                            }
                        }
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns true to block a delete. It does so when the selection mixes info and question
        /// bubbles, or when removing the selection would leave a blank number in a series.
        /// </summary>
        private bool CheckExistEmptyBunho()
        {
            bool existYN = false;

            // Numbers run apart for each kind and question type, so each series that has a
            // selected bubble gets its own slot list.
            Dictionary<string, List<string>> series = new Dictionary<string, List<string>>();
            int info_cnt = 0, m_cnt = 0;
            for (Int32 yIndex = 0; yIndex < picOMR.Controls.Count; yIndex++)
            {
                Control ctlBogi = picOMR.Controls[yIndex];
                if (ctlBogi is CtrBogi)
                {
                    CtrBogi cBogi = (CtrBogi)ctlBogi;
                    if (cBogi.Selected)
                    {
                        series[cBogi.Gubun + cBogi.mhGubun] = new List<string>();
                        if (cBogi.Gubun == "info")
                            info_cnt++;
                        if (cBogi.Gubun == "munhang")
                            m_cnt++;
                    }
                }
            }

            if (info_cnt > 0 && m_cnt > 0)
            {
                MessageBox.Show("시험 및 개인정보 보기와 문항정보 보기를 함께 삭제하실 수는 없습니다.");
                existYN = true;
                return existYN;
            }

            for (int yIndex = 0; yIndex < picOMR.Controls.Count; yIndex++)
            {
                Control ctlBogi = picOMR.Controls[yIndex];
                if (ctlBogi is CtrBogi)
                {
                    CtrBogi cBogi = (CtrBogi)ctlBogi;

                    // Only unselected bubbles of an affected series are recorded. Each one marks
                    // slot Bunho - 1, and the list is padded with blanks up to that slot.
                    if (cBogi.Selected || !series.ContainsKey(cBogi.Gubun + cBogi.mhGubun))
                        continue;
                    List<string> pBunho = series[cBogi.Gubun + cBogi.mhGubun];

                    if (pBunho.Count < Convert.ToInt32(cBogi.Bunho))
                    {
                        for (int i = pBunho.Count; i < Convert.ToInt32(cBogi.Bunho); i++)
                            pBunho.Add("");
                    }
                    pBunho[Convert.ToInt32(cBogi.Bunho) - 1] = cBogi.Bunho;
                }
            }

            // A blank after a filled slot means a gap. For example, with series 1 to 5 and number
            // 3 selected, the list is "1","2","","4","5", so the delete is blocked. Blanks before
            // the first remaining number are skipped, so selecting number 1 or number 5 passes.
            foreach (List<string> pBunho in series.Values)
            {
                bool existBunho = false;
                for (int i = 0; i < pBunho.Count; i++)
                {
                    if (pBunho[i] != "" && !existBunho)
                    {
                        existBunho = true;
                    }
                    else if (existBunho)
                    {
                        if (pBunho[i] == "")
                            existYN = true;
                    }
                }
            }

            if (existYN)
            {
                MessageBox.Show("가장 큰 번호부터 삭제하실 수 있습니다.");
            }

            return existYN;
        }

        /// <summary>
        /// pnlOMR takes the space left of the right-hand column, and the column's controls are
        /// pinned at fixed distances from the form's right edge.
        /// </summary>
        private void frm_omr_setting_Resize(object sender, EventArgs e)
        {
            pnlOMR.Width = this.Width - pnlInfo.Width - 60;
            pnlOMR.Height = this.Height - 60;
            
            lblTitleInfo.Left = this.Width - 187;
            pnlInfo.Left = this.Width - 189;
            grdInfo.Left = this.Width - 189;
            lblTitleBunho.Left = this.Width - 187;
            pnlBogiInfo.Left = this.Width - 189;
            btn_infoitem_add.Left = this.Width - 175;
            btn_infoitem_del.Left = this.Width - 105;
            btn_save.Left = this.Width - 189;
        }

        /// <summary>
        /// The first click captures every selected info bubble into bogi_info_dt and arms paste
        /// mode. A second click before pasting empties the clipboard and disarms it.
        /// </summary>
        private void btn_copy_bogi_info_Click(object sender, EventArgs e) // bogi 복사 버튼 클릭
        {
            if (!info_bogi_copy)
            {
                if (bogi_info_dt.Columns.Count == 0)
                {
                    bogi_info_dt.Columns.Add("Gubun", typeof(string));
                    bogi_info_dt.Columns.Add("mhGubun", typeof(string));
                    bogi_info_dt.Columns.Add("Bunho", typeof(string));
                    bogi_info_dt.Columns.Add("BogiIndex", typeof(string));
                    bogi_info_dt.Columns.Add("Top", typeof(string));
                    bogi_info_dt.Columns.Add("Left", typeof(string));
                }

                bogi_info_dt.Rows.Clear();
                for (Int32 yIndex = 0; yIndex < picOMR.Controls.Count; yIndex++)
                {
                    Control ctlBogi = picOMR.Controls[yIndex];
                    if (ctlBogi is CtrBogi)
                    {
                        CtrBogi cBogi = (CtrBogi)ctlBogi;
                        // Info bubbles are copied by this button alone, as the pasted numbers
                        // come from the info counter.
                        if (!cBogi.Selected || cBogi.Gubun != "info")
                            continue;

                        bogi_info_dt.Rows.Add(new object[] { cBogi.Gubun, cBogi.mhGubun, cBogi.Bunho, cBogi.BogiIndex,
                                                             cBogi.Top, cBogi.Left });
                    }
                }

                info_bogi_copy = true;
                btn_copy_bogi_info.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                bogi_info_dt.Rows.Clear();
                info_bogi_copy = false;
                btn_copy_bogi_info.FlatStyle = FlatStyle.Standard;
            }
        }

        /// <summary>
        /// Captures every selected bubble whose Gubun is not "info", so the whole copied group is
        /// renumbered from the question counter of the first row's type.
        /// </summary>
        private void btn_copy_bogi_munhang_Click(object sender, EventArgs e) // bogi 복사 버튼 클릭
        {
            if (!munhang_bogi_copy)
            {
                if (bogi_info_dt.Columns.Count == 0)
                {
                    bogi_info_dt.Columns.Add("Gubun", typeof(string));
                    bogi_info_dt.Columns.Add("mhGubun", typeof(string));
                    bogi_info_dt.Columns.Add("Bunho", typeof(string));
                    bogi_info_dt.Columns.Add("BogiIndex", typeof(string));
                    bogi_info_dt.Columns.Add("Top", typeof(string));
                    bogi_info_dt.Columns.Add("Left", typeof(string));
                }

                bogi_info_dt.Rows.Clear();
                for (Int32 yIndex = 0; yIndex < picOMR.Controls.Count; yIndex++)
                {
                    Control ctlBogi = picOMR.Controls[yIndex];
                    if (ctlBogi is CtrBogi)
                    {
                        CtrBogi cBogi = (CtrBogi)ctlBogi;
                        if (!cBogi.Selected || cBogi.Gubun == "info")
                            continue;

                        bogi_info_dt.Rows.Add(new object[] { cBogi.Gubun, cBogi.mhGubun, cBogi.Bunho, cBogi.BogiIndex,
                                                             cBogi.Top, cBogi.Left });
                    }
                }

                munhang_bogi_copy = true;
                btn_copy_bogi_munhang.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                bogi_info_dt.Rows.Clear();
                munhang_bogi_copy = false;
                btn_copy_bogi_munhang.FlatStyle = FlatStyle.Standard;
            }
        }

        /// <summary>
        /// Toggles one-shot question placement; the flat button style shows that the mode is armed.
        /// </summary>
        private void btn_create_bogi_munhang_Click(object sender, EventArgs e) // 보기 생성 버튼 클릭
        {
            if (!munhang_bogi_select)
            {
                munhang_bogi_select = true;
                btn_create_bogi_munhang.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                munhang_bogi_select = false;
                btn_create_bogi_munhang.FlatStyle = FlatStyle.Standard;
            }
        }

        /// <summary>
        /// Toggles one-shot info placement in the same way.
        /// </summary>
        private void btn_create_bogi_info_Click(object sender, EventArgs e)
        {
            if (!info_bogi_select)
            {
                info_bogi_select = true;
                btn_create_bogi_info.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                info_bogi_select = false;
                btn_create_bogi_info.FlatStyle = FlatStyle.Standard;
            }
        }

        /// <summary>
        /// Builds the request JSON by string concatenation into three arrays, one each for the
        /// sheet, the bubbles and the info items, with every record wrapped as {"3":[...]} or
        /// {"2":[...]}. BogiIndex and O_ITEM pass through Uri.EscapeUriString, so non-ASCII labels
        /// such as jamo are percent-encoded; the other values are inserted as they are. The server
        /// reply's first row carries RESULT and, on failure, DESCRIPTION.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            string _jsonStr = string.Empty;

            StringBuilder jsheet = new StringBuilder();
            StringBuilder jbogi = new StringBuilder();
            StringBuilder jinfoitem = new StringBuilder();

            jsheet.Append(@"
{""3"":[{
    ""O_IDX"":""" + O_IDX + @""",
    ""O_BOX_X1"":""" + O_BOX_XY[0].ToString() + @""",
    ""O_BOX_Y1"":""" + O_BOX_XY[1].ToString() + @""",
    ""O_BOX_X2"":""" + O_BOX_XY[2].ToString() + @""",
    ""O_BOX_Y2"":""" + O_BOX_XY[3].ToString() + @"""
}]}
");
            // In this file only bubbles are added to picOMR.Controls, so the comma is left off
            // after the last control.
            for (Int32 yIndex = 0; yIndex < picOMR.Controls.Count; yIndex++)
            {
                Control ctlBogi = picOMR.Controls[yIndex];
                if (ctlBogi is CtrBogi)
                {
                    CtrBogi cBogi = (CtrBogi)ctlBogi;
                    jbogi.Append(@"
{""2"":[{
    ""O_IDX"":""" + O_IDX + @""",
    ""O_GUBUN"":""" + cBogi.Gubun + @""",
    ""O_MH_GUBUN"":""" + cBogi.mhGubun + @""",
    ""O_BUNHO"":""" + cBogi.Bunho + @""",
    ""O_BOGIINDEX"":""" + Uri.EscapeUriString(cBogi.BogiIndex) + @""",
    ""O_TOP"":""" + cBogi.Top.ToString() + @""",
    ""O_LEFT"":""" + cBogi.Left.ToString() + @"""
}]}
" + ((yIndex < picOMR.Controls.Count - 1) ? "," : ""));
                }
            }
            for (int i = 0; i < tbInfoItem.Rows.Count; i++)
            {
                jinfoitem.Append(@"
{""2"":[{
    ""O_IDX"":""" + O_IDX + @""",
    ""O_ITEM"":""" + Uri.EscapeUriString(tbInfoItem.Rows[i]["O_ITEM"].ToString()) + @""",
    ""O_ST_IDX"":""" + tbInfoItem.Rows[i]["O_ST_IDX"].ToString() + @""",
    ""O_EN_IDX"":""" + tbInfoItem.Rows[i]["O_EN_IDX"].ToString() + @"""
}]}
" + ((i < tbInfoItem.Rows.Count - 1) ? "," : ""));
            }
            _jsonStr = @"{
                       ""omrsheet_T01"":[" + jsheet.ToString() + @"],
                       ""omrbogi_T01"":[" + jbogi.ToString() + @"],
                       ""omrinfoitem_T01"":[" + jinfoitem.ToString() + @"]
                      }";

            dataConn db = new dataConn();
            DataTable rs = db.requestData("/job_app/galteno/omrsetting_T01.aspx", _jsonStr);

            if (Operator.ToSafeString(rs.Rows[0]["RESULT"]) == "OK")
                MessageBox.Show("저장 완료");
            else
                MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(rs.Rows[0]["DESCRIPTION"]) + "]");
        }

        /// <summary>
        /// Adds a blank row for the user to fill in directly in the grid.
        /// </summary>
        private void btn_infoitem_add_Click(object sender, EventArgs e)
        {
            DataRow row = tbInfoItem.NewRow();
            row["O_ITEM"] = "";
            row["O_ST_IDX"] = "";
            row["O_EN_IDX"] = "";
            tbInfoItem.Rows.Add(row);
        }

        private void btn_infoitem_del_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes==MessageBox.Show("선택된 행의 정보를 삭제 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                if (grdInfo.CurrentCell == null)
                    return;

                // The grid shows exactly the table's rows in table order, so the current grid row
                // index is also the tbInfoItem row to remove.
                int rowId = grdInfo.CurrentCell.RowIndex;
                tbInfoItem.Rows.RemoveAt(rowId);
            }
        }
    }
}
