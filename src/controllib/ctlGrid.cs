/*
 * A WinForms user control that shows a clsDataTable in a DataGridView and edits cells through
 * three overlay controls: a masked text box, a drop-down list and a small button, each moved over
 * the current cell in place of the grid's own editors. Callers call GridColumnClear first, then
 * AddGridHeaderColumn once per column, then assign DataSource. GRIDCOLb holds the column settings,
 * and because grid column 0 is a status marker, grid column k is described by GRIDCOLb[k-1]. Each
 * move of the current cell runs dGrid1_CurrentCellChanged, which writes a row marker into the
 * table's $status column, shows the editor the column's EditType asks for, and raises the
 * control's own events with the previous row and column. Editors write straight into the bound
 * table rows, and the hidden _status column carries row codes such as I, U and D that pick markers
 * and colours; when MergeRowCols is positive, a Paint handler draws runs of equal values in the
 * leading columns as single cells.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using classsDataTable;

namespace controllib
{
    public class ctlGrid : UserControl
    {
        public SelectionMode SelectMode;
        public bool RowHeadersVisible;
        public int ColumnHeadersHeight;
        public bool AllowUserToAddRows;
        public bool AllowUserToDeleteRows;
        public bool ReadOnly;
        public int row;
        public int col;
        /// <summary>
        /// Code and name pairs of the combo list last loaded by setCombo;
        /// comboBox1_SelectedValueChanged looks the chosen name up here to find its code.
        /// </summary>
        public DataTable combotb;
        /// <summary>
        /// Bound table. The handlers index its Rows with grid row indexes and write edits, row
        /// markers and the row position into it.
        /// </summary>
        public clsDataTable tbds_1;
        /// <summary>
        /// False while columns or data are being rebuilt. dGrid1_CurrentCellChanged does nothing
        /// until this is true again, so binding opens no editors and raises no events.
        /// </summary>
        public bool loadstatus;
        /// <summary>
        /// Row and column of the previous current cell, -1 when there is none. They are passed to
        /// CurrentCellChanged and RowPosChanged, and befrow is used to clear the old row's marker.
        /// </summary>
        public int befrow;
        public int befcol;
        /// <summary>
        /// Kept so that refreshGridHeader can rebuild column 0 with the visibility chosen in
        /// GridColumnClear.
        /// </summary>
        public bool statusColvisble;
        public Bitmap[] Image1;
        /// <summary>
        /// Column settings in grid order, without the status column: grid column k is described by
        /// entry k-1.
        /// </summary>
        public GRIDCOLr[] GRIDCOLb;
        /// <summary>
        /// Scratch array used when GRIDCOLb grows by one; after the copy, both fields refer to the
        /// same array.
        /// </summary>
        public GRIDCOLr[] GRIDCOLTMPb;
        /// <summary>
        /// Number of leading data columns (grid columns 1 to this value) whose equal neighbours are
        /// painted as one cell; 0 turns merging off. It is read when DataSource is set, so it must
        /// be set before binding.
        /// </summary>
        public int MergeRowCols = 0;
        private System.Timers.Timer aTimer = new System.Timers.Timer();

        private System.ComponentModel.IContainer components = null;
        private DataGridView dGrid1;
        /// <summary>
        /// Overlay editors. Each one is shown over the current cell and hidden otherwise, and every
        /// branch that shows one hides the other two, so at most one is visible.
        /// </summary>
        private ComboBox comboBox1;
        private MaskedTextBox maskedTextBox1;
        private Button button1;

        /// <summary>
        /// Hides the overlays and overrides designer settings. These lines run after
        /// InitializeComponent, so the 21-pixel header and row heights replace the designer's
        /// 23-pixel rows and auto-sized headers.
        /// </summary>
        public ctlGrid()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            maskedTextBox1.Visible = false;
            comboBox1.Visible = false;
            button1.Visible = false;
            tbds_1 = new clsDataTable();
            dGrid1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dGrid1.RowHeadersVisible = false;
            dGrid1.ColumnHeadersHeight = 21;
            dGrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dGrid1.AllowUserToAddRows = false;
            dGrid1.AllowUserToResizeRows = false;
            dGrid1.RowTemplate.Height = 21;
            // The grid itself never enters edit mode. Every edit goes through an overlay control
            // or, for check boxes, through code in the click handler.
            dGrid1.ReadOnly = true;
            ExtensionMethods.DoubleBuffered(dGrid1, true);   //더블 버퍼링을 설정함.  
            dGrid1.VirtualMode = true;

            this.DoubleBuffered = true;
            loadstatus = true;
            befrow = -1;
            befcol = -1;
            Image1 = new Bitmap[5];
        }

        #region ## Column Setting ##
        /// <summary>
        /// Starts a new column layout. It empties GRIDCOLb and the grid, then adds only the frozen,
        /// 17-pixel, read-only status column at index 0, so it must run before any
        /// AddGridHeaderColumn call. Setting loadstatus to false keeps the current-cell handler
        /// idle until DataSource is assigned again.
        /// </summary>
        public void GridColumnClear(bool statusvisble)
        {
            comboBox1.Visible = false;
            maskedTextBox1.Visible = false;

            GRIDCOLb = new GRIDCOLr[0];
            dGrid1.Columns.Clear();
            DataGridViewTextBoxColumn wColumn = new DataGridViewTextBoxColumn();
            wColumn.HeaderText = "";
            wColumn.DataPropertyName = "$status";
            wColumn.Name = "$status";
            wColumn.DefaultCellStyle.BackColor = Color.LightGray;
            wColumn.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            wColumn.DefaultCellStyle.SelectionForeColor = Color.Black;
            dGrid1.Columns.Add(wColumn);
            dGrid1.Columns[0].Visible = statusvisble;
            dGrid1.Columns[0].Width = 17;
            dGrid1.Columns[0].ReadOnly = true;
            dGrid1.Columns[0].Frozen = true;
            dGrid1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dGrid1.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;
            // Grid-wide default; each data column later sets its own cell alignment.
            dGrid1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            statusColvisble = statusvisble;
            loadstatus = false;
            befrow = -1;
            befcol = -1;
            dGrid1.CellFormatting += dGrid1_CellFormatting;
        }
        public void GridHeaderColumnHeight(int hei)
        {
            dGrid1.ColumnHeadersHeight = hei;
        }
        public void GridHeaderColumnVisible(bool vis)
        {
            dGrid1.ColumnHeadersVisible = vis;
        }
        /// <summary>
        /// Appends one column both to GRIDCOLb and to the grid, so GRIDCOLb must already exist
        /// (GridColumnClear creates it empty). cEditType picks the column class: CheckBox and Image
        /// get their own column types, and any other value, such as Combo, Text or Button, gets a
        /// text box column. For Combo, cMask carries the code:name list that setCombo reads.
        /// </summary>
        public void AddGridHeaderColumn(string HdText, string DtName, int cWid, string cAlign, string cEditType, bool cEditable, bool Vis, string cMask = "")
        {
            // Grows the array by one and copies the old entries; an empty array is replaced by a
            // fresh one-element array. Example: 2 entries become 3, and the new settings go into
            // index 2.
            if (GRIDCOLb.Length == 0) GRIDCOLb = new GRIDCOLr[GRIDCOLb.Length + 1];
            else
            {
                GRIDCOLTMPb = new GRIDCOLr[GRIDCOLb.Length + 1];
                Array.Copy(GRIDCOLb, 0, GRIDCOLTMPb, 0, GRIDCOLb.Length);
                GRIDCOLb = GRIDCOLTMPb;
            }
            GRIDCOLb[GRIDCOLb.Length - 1].HeaderText = HdText;
            GRIDCOLb[GRIDCOLb.Length - 1].DataPropertyName = DtName;
            GRIDCOLb[GRIDCOLb.Length - 1].Width = cWid;
            GRIDCOLb[GRIDCOLb.Length - 1].Align = cAlign;
            GRIDCOLb[GRIDCOLb.Length - 1].EditType = cEditType;
            GRIDCOLb[GRIDCOLb.Length - 1].Editable = cEditable;
            GRIDCOLb[GRIDCOLb.Length - 1].Visible = Vis;
            GRIDCOLb[GRIDCOLb.Length - 1].Mask = cMask;

            if (cEditType == "CheckBox")
            {
                DataGridViewCheckBoxColumn wColumn = new DataGridViewCheckBoxColumn();
                wColumn.HeaderText = HdText;
                wColumn.DataPropertyName = DtName;
                wColumn.Name = DtName;
                // Requested widths below the column's minimum width are raised to it.
                wColumn.Width = Math.Max(cWid, wColumn.MinimumWidth);
                // Headers are always centered. Cell content follows cAlign, and any unknown value
                // is treated as left.
                switch (cAlign)
                {
                    case "left":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case "center":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case "right":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    default:
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                }
                wColumn.Visible = Vis;
                // Sorting stays off on every column. The handlers index tbds_1.Rows with grid row
                // indexes, which works only while grid and table keep the same row order.
                wColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                dGrid1.Columns.Add(wColumn);
            }
            else if (cEditType == "Image")
            {
                DataGridViewImageColumn wColumn = new DataGridViewImageColumn();
                wColumn.HeaderText = HdText;
                wColumn.DataPropertyName = DtName;
                wColumn.Name = DtName;
                wColumn.Width = Math.Max(cWid, wColumn.MinimumWidth);
                switch (cAlign)
                {
                    case "left":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case "center":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case "right":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    default:
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                }
                wColumn.Visible = Vis;
                wColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                dGrid1.Columns.Add(wColumn);
            }
            else
            {
                DataGridViewTextBoxColumn wColumn = new DataGridViewTextBoxColumn();
                wColumn.HeaderText = HdText;
                wColumn.DataPropertyName = DtName;
                wColumn.Name = DtName;
                wColumn.Width = Math.Max(cWid, wColumn.MinimumWidth);
                switch (cAlign)
                {
                    case "left":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case "center":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case "right":
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    default:
                        wColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        wColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                }
                wColumn.Visible = Vis;
                wColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                dGrid1.Columns.Add(wColumn);
            }
        }

        /// <summary>
        /// Binds a table. It makes sure the table has the $status marker column and the _status
        /// code column, rebuilds the grid columns from GRIDCOLb, and then, if there are rows,
        /// resets the scroll position and colours inserted rows. A null value unbinds the grid and
        /// leaves loadstatus false, so the current-cell handler stays idle.
        /// </summary>
        public clsDataTable DataSource
        {
            set
            {
                comboBox1.Visible = false;
                maskedTextBox1.Visible = false;

                // Set before binding, so the current-cell events raised while the grid fills are
                // ignored.
                loadstatus = false;
                tbds_1 = value;
                if (value != null)
                {
                    // The existence checks keep a table that is bound again from getting the two
                    // status columns twice.
                    if (tbds_1.Columns.IndexOf("$status") < 0) tbds_1.Columns.Add("$status", Type.GetType("System.String"));
                    if (tbds_1.Columns.IndexOf("_status") < 0) tbds_1.Columns.Add("_status", Type.GetType("System.String"));
                }
                // refreshGridHeader builds every column, so none is generated from the table.
                dGrid1.AutoGenerateColumns = false;
                dGrid1.DataSource = value;
                refreshGridHeader();

                if (value != null) loadstatus = true;
                befrow = -1;
                befcol = 0;
                if (dGrid1.Rows.Count == 0) return;

                // The handler is taken off first, so a grid bound again paints its merges once.
                dGrid1.Paint -= new PaintEventHandler(dGrid1_Paint);
                // Merging is switched on only here, so a change to MergeRowCols takes effect after
                // the next DataSource assignment.
                if (MergeRowCols > 0) dGrid1.Paint += new PaintEventHandler(dGrid1_Paint);
                // When the status column is shown and the grid has data columns, its cell on the
                // current row is deselected, so the marker column shows no selection highlight.
                if (dGrid1.Rows[0].Cells.Count > 1)
                {
                    if (dGrid1.Columns[0].Visible)
                    {
                        dGrid1.Rows[dGrid1.CurrentCell.RowIndex].Cells[0].Selected = false;
                    }
                }
                dGrid1.FirstDisplayedScrollingRowIndex = 0;
                for (int i = 0; i < dGrid1.Rows.Count; i++)
                {
                    if (tbds_1.Rows[i]["_status"].ToString() == "I") dGrid1.Rows[i].Cells[0].Style.BackColor = Color.LightSkyBlue;
                }
            }
        }

        /// <summary>
        /// Draws merged cells on top of the normal grid painting for grid columns 1 to
        /// MergeRowCols. For each column it walks from the first displayed row and starts a run at
        /// each non-empty value that differs from the run's value. When the next run starts, it
        /// paints the previous run as one white box with its text once. Empty cells never break a
        /// run: values A, A, empty, B give one run for A over three rows and one run for B to the
        /// last row.
        /// </summary>
        private void dGrid1_Paint(object sender, PaintEventArgs e)
        {
            int i, j;
            int startind = -1;
            string prevstr = "";
            
            for (i = 1; i <= this.MergeRowCols; i++)
            {
                // Each column starts its own runs.
                startind = -1;
                prevstr = "";
                j = dGrid1.FirstDisplayedScrollingRowIndex;
                for (; j < dGrid1.Rows.Count; j++)
                {
                    // A run ends only at a non-empty value different from prevstr, and that value
                    // opens the next run.
                    if (dGrid1.Rows[j].Cells[i].Value.ToString() != "" && prevstr != dGrid1.Rows[j].Cells[i].Value.ToString())
                    {
                        if (startind >= 0)
                        {
                            Rectangle leftRect = dGrid1.GetCellDisplayRectangle(i, startind, true);
                            int height = dGrid1.GetCellDisplayRectangle(i, startind, true).Height;
                            leftRect.Y = leftRect.Y + 1;
                            leftRect.Width = leftRect.Width - 1;
                            // The box covers every row of the run at the height of its first row,
                            // less 2 pixels. For 21-pixel rows and a run of three rows (j -
                            // startind = 3) the height is 21*3-2 = 61. The box is also moved down
                            // 1 pixel and made 1 pixel narrower than the cell.
                            leftRect.Height = ((leftRect.Height) * (j - startind)) - 2;
                            e.Graphics.FillRectangle(new SolidBrush(Color.White), leftRect);
                            StringFormat format = new StringFormat();
                            // GRIDCOLb[i-1] holds the settings of grid column i. For left and
                            // center the text is drawn at the top of the box; for right it goes to
                            // the bottom right.
                            switch (GRIDCOLb[i-1].Align)
                            {
                                case "left":
                                    format.Alignment = StringAlignment.Near;
                                    format.LineAlignment = StringAlignment.Near;
                                    break;
                                case "center":
                                    format.Alignment = StringAlignment.Center;
                                    format.LineAlignment = StringAlignment.Near;
                                    break;
                                case "right":
                                    format.Alignment = StringAlignment.Far;
                                    format.LineAlignment = StringAlignment.Far;
                                    break;
                                default:
                                    format.Alignment = StringAlignment.Center;
                                    format.LineAlignment = StringAlignment.Near;
                                    break;
                            }
                            e.Graphics.DrawString(prevstr, dGrid1.Font, new SolidBrush(dGrid1.ForeColor), leftRect, format);
                        }
                        // Opens a new run at this row with this value.
                        startind = j;
                        prevstr = dGrid1.Rows[j].Cells[i].Value.ToString();
                    }
                }
                // The last run reaches past the last row, so here j equals Rows.Count and its
                // height counts every remaining row, including rows below the visible area.
                if (startind >= 0)
                {
                    Rectangle leftRect = dGrid1.GetCellDisplayRectangle(i, startind, true);
                    int height = dGrid1.GetCellDisplayRectangle(i, startind, true).Height;
                    leftRect.Y = leftRect.Y + 1;
                    leftRect.Width = leftRect.Width - 1;
                    leftRect.Height = ((leftRect.Height) * (j - startind)) - 2;
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), leftRect);
                    StringFormat format = new StringFormat();
                    // Unlike the earlier runs, the last run centers its text vertically for center
                    // and for unknown alignments.
                    switch (GRIDCOLb[i - 1].Align)
                    {
                        case "left":
                            format.Alignment = StringAlignment.Near;
                            format.LineAlignment = StringAlignment.Near;
                            break;
                        case "center":
                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Center;
                            break;
                        case "right":
                            format.Alignment = StringAlignment.Far;
                            format.LineAlignment = StringAlignment.Far;
                            break;
                        default:
                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Center;
                            break;
                    }
                    e.Graphics.DrawString(prevstr, dGrid1.Font, new SolidBrush(dGrid1.ForeColor), leftRect, format);
                }
            }
        }

        /// <summary>
        /// Rebuilds every grid column from GRIDCOLb: the status column first, then one column per
        /// entry built as in AddGridHeaderColumn, then a hidden _status column. DataSource calls it
        /// after binding, and callers can call it again after GRIDCOLb entries change.
        /// </summary>
        public void refreshGridHeader()
        {
            dGrid1.Columns.Clear();
            int i;
            DataGridViewTextBoxColumn wColumn = new DataGridViewTextBoxColumn();
            wColumn.HeaderText = "";
            wColumn.DataPropertyName = "$status";
            wColumn.Name = "$status";
            wColumn.DefaultCellStyle.BackColor = Color.LightGray;
            wColumn.DefaultCellStyle.Font = new Font(dGrid1.Font.FontFamily, 8);
            wColumn.DefaultCellStyle.Padding = new Padding(0);
            wColumn.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            wColumn.DefaultCellStyle.SelectionForeColor = Color.Black;
            dGrid1.Columns.Add(wColumn);
            dGrid1.Columns[0].Visible = statusColvisble;
            dGrid1.Columns[0].Width = 17;
            dGrid1.Columns[0].ReadOnly = true;
            dGrid1.Columns[0].Frozen = true;
            dGrid1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dGrid1.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;

            for (i = 0; i < GRIDCOLb.Length; i++)
            {
                if (GRIDCOLb[i].EditType == "CheckBox")
                {
                    DataGridViewCheckBoxColumn wColumn2 = new DataGridViewCheckBoxColumn();
                    wColumn2.HeaderText = GRIDCOLb[i].HeaderText;
                    wColumn2.DataPropertyName = GRIDCOLb[i].DataPropertyName;
                    wColumn2.Name = GRIDCOLb[i].DataPropertyName;
                    wColumn2.Width = Math.Max(GRIDCOLb[i].Width, wColumn2.MinimumWidth);
                    switch (GRIDCOLb[i].Align)
                    {
                        case "left":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                        case "center":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;
                        case "right":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        default:
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                    }
                    wColumn2.Visible = GRIDCOLb[i].Visible;
                    wColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGrid1.Columns.Add(wColumn2);
                }
                else if (GRIDCOLb[i].EditType == "Image")
                {
                    DataGridViewImageColumn wColumn2 = new DataGridViewImageColumn();
                    wColumn2.HeaderText = GRIDCOLb[i].HeaderText;
                    wColumn2.DataPropertyName = GRIDCOLb[i].DataPropertyName;
                    wColumn2.Name = GRIDCOLb[i].DataPropertyName;
                    wColumn2.Width = Math.Max(GRIDCOLb[i].Width, wColumn2.MinimumWidth);
                    switch (GRIDCOLb[i].Align)
                    {
                        case "left":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                        case "center":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;
                        case "right":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        default:
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                    }
                    wColumn2.Visible = GRIDCOLb[i].Visible;
                    wColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGrid1.Columns.Add(wColumn2);
                }
                else
                {
                    DataGridViewTextBoxColumn wColumn2 = new DataGridViewTextBoxColumn();
                    wColumn2.HeaderText = GRIDCOLb[i].HeaderText;
                    wColumn2.DataPropertyName = GRIDCOLb[i].DataPropertyName;
                    wColumn2.Name = GRIDCOLb[i].DataPropertyName;
                    wColumn2.Width = Math.Max(GRIDCOLb[i].Width, wColumn2.MinimumWidth);
                    switch (GRIDCOLb[i].Align)
                    {
                        case "left":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                        case "center":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;
                        case "right":
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        default:
                            wColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            wColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                    }
                    wColumn2.Visible = GRIDCOLb[i].Visible;
                    wColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGrid1.Columns.Add(wColumn2);
                }
            }
            // Hidden column bound to _status. It gives the grid cells the row code that
            // RowStatusColorSet reads by column name.
            wColumn = new DataGridViewTextBoxColumn();
            wColumn.HeaderText = "";
            wColumn.DataPropertyName = "_status";
            wColumn.Name = "_status";
            dGrid1.Columns.Add(wColumn);
            dGrid1.Columns[dGrid1.Columns.Count - 1].Visible = false;

            // Appending a matching GRIDCOLb entry gives the trailing _status grid column a slot as
            // well, so grid column k still lines up with GRIDCOLb[k-1] for the last column. The
            // search runs from the end and stops at the first hit; if an entry already exists,
            // nothing is added.
            bool blnstatus = false;
            for (i = GRIDCOLb.Length - 1; i >= 0; i--)
            {
                if (GRIDCOLb[i].DataPropertyName == "_status")
                {
                    blnstatus = true;
                    break;
                }
            }
            if (!blnstatus)
            {
                GRIDCOLTMPb = new GRIDCOLr[GRIDCOLb.Length + 1];
                Array.Copy(GRIDCOLb, 0, GRIDCOLTMPb, 0, GRIDCOLb.Length);
                GRIDCOLb = GRIDCOLTMPb;

                GRIDCOLb[GRIDCOLb.Length - 1].HeaderText = "";
                GRIDCOLb[GRIDCOLb.Length - 1].DataPropertyName = "_status";
                GRIDCOLb[GRIDCOLb.Length - 1].Width = 0;
                GRIDCOLb[GRIDCOLb.Length - 1].Align = "";
                GRIDCOLb[GRIDCOLb.Length - 1].EditType = "";
                GRIDCOLb[GRIDCOLb.Length - 1].Editable = false;
                GRIDCOLb[GRIDCOLb.Length - 1].Visible = false;
                GRIDCOLb[GRIDCOLb.Length - 1].Mask = "";
            }
        }
        #endregion

        #region ## 이벤트 처리 함수 ##
        /// <summary>
        /// The grid fills the whole control, and the overlays are placed over it cell by cell.
        /// </summary>
        private void ctlGrid_Load(object sender, EventArgs e)
        {
            dGrid1.Left = 0;
            dGrid1.Top = 0;
            dGrid1.Width = this.Width;
            dGrid1.Height = this.Height;
        }

        /// <summary>
        /// Keeps the grid filling the control after every size change.
        /// </summary>
        private void ctlGrid_Resize(object sender, EventArgs e)
        {
            dGrid1.Width = this.Width;
            dGrid1.Height = this.Height;
        }

        /// <summary>
        /// The overlays are placed at a cell's screen rectangle and do not move with the rows, so
        /// scrolling hides them. Merged cells are drawn starting from the first displayed row, so
        /// the visible area is repainted to redraw them.
        /// </summary>
        private void dGrid1_Scroll(object sender, ScrollEventArgs e)
        {
            if (maskedTextBox1.Visible) maskedTextBox1.Visible = false;
            if (comboBox1.Visible) comboBox1.Visible = false;
            if (button1.Visible) button1.Visible = false;
            if (MergeRowCols > 0) dGrid1.Invalidate(dGrid1.DisplayRectangle);
        }

        /// <summary>
        /// Opens the editor for a clicked editable cell and raises CellMouseClick with the row, the
        /// column and the bound column name. The column's settings are found by DataPropertyName,
        /// not by index. Clicks on the status column return at once and raise nothing, while header
        /// clicks (RowIndex -1) skip editing but still raise the event.
        /// </summary>
        private void dGrid1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dGrid1.Columns[e.ColumnIndex].DataPropertyName == "$status") return;

            string sColumn = dGrid1.Columns[e.ColumnIndex].DataPropertyName;
            Rectangle wRect;

            int pos = -1;
            for (int i = 0; i < GRIDCOLb.Length; i++)
            {
                if (sColumn == GRIDCOLb[i].DataPropertyName)
                {
                    pos = i;
                    break;
                }
            }

            if (pos >= 0 && e.RowIndex >= 0)
            {
                // A column that is not editable hides all three overlays instead.
                if (GRIDCOLb[pos].Editable && dGrid1.CurrentCell.RowIndex >= 0)
                {
                    switch (GRIDCOLb[pos].EditType)
                    {
                        case "CheckBox":
                            maskedTextBox1.Visible = false;
                            comboBox1.Visible = false;
                            button1.Visible = false;
                            // The grid is read-only, so a check box is flipped here in code: a
                            // value that converts to true becomes false, and anything else becomes
                            // true.
                            if (Convert.ToBoolean(dGrid1.CurrentCell.Value) == true)
                            {
                                dGrid1.CurrentCell.Value = false;
                            }
                            else
                            {
                                dGrid1.CurrentCell.Value = true;
                            }
                            break;
                        case "Combo":
                            maskedTextBox1.Visible = false;
                            button1.Visible = false;
                            // The list is reloaded from the column's Mask on every open, so
                            // columns can carry different lists.
                            setCombo(GRIDCOLb[pos].Mask);
                            wRect = dGrid1.GetCellDisplayRectangle(dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex, true);
                            comboBox1.Location = wRect.Location;
                            comboBox1.Size = wRect.Size;
                            // Text is set while the combo is still hidden, so
                            // comboBox1_SelectedValueChanged ignores any change event this load
                            // raises and writes nothing back.
                            comboBox1.Text = dGrid1[dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex].Value.ToString();
                            comboBox1.Visible = true;
                            comboBox1.Focus();
                            break;
                        case "Text":
                            comboBox1.Visible = false;
                            button1.Visible = false;
                            maskedTextBox1.Mask = GRIDCOLb[pos].Mask;
                            // The box becomes visible before its Text is set, so
                            // maskedTextBox1_TextChanged runs for this load too and writes the
                            // masked form of the value back into the row.
                            maskedTextBox1.Visible = true;

                            wRect = dGrid1.GetCellDisplayRectangle(dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex, true);

                            maskedTextBox1.Location = wRect.Location;
                            maskedTextBox1.Size = wRect.Size;
                            maskedTextBox1.Text = dGrid1[dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex].Value.ToString();
                            maskedTextBox1.Select(0, maskedTextBox1.Text.Length);
                            maskedTextBox1.Focus();
                            break;
                        case "Button":
                            comboBox1.Visible = false;
                            maskedTextBox1.Visible = false;
                            button1.Visible = true;
                            wRect = dGrid1.GetCellDisplayRectangle(dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex, true);
                            button1.Location = wRect.Location;
                            button1.Size = wRect.Size;
                            // The button keeps the cell's top and height, is 25 pixels wide and
                            // sits at the cell's right edge. Example: a cell at x 100 with width
                            // 80 gives a button at x 100+80-25 = 155.
                            button1.Width = 25;
                            button1.Left = button1.Left + wRect.Width - button1.Width;
                            break;
                    }
                }
                else
                {
                    comboBox1.Visible = false;
                    maskedTextBox1.Visible = false;
                    button1.Visible = false;
                }
            }

            // Raised for every click outside the status column, whether or not an editor opened.
            if (this.CellMouseClick != null) this.CellMouseClick(e.RowIndex, e.ColumnIndex, sColumn);
        }

        /// <summary>
        /// Fills comboBox1 and combotb from a list such as "1:Yes,2:No". Entries are split on
        /// commas and each entry on colons; the second part is shown and the first is kept as the
        /// code. The example gives the items Yes and No and the rows (1, Yes) and (2, No). An empty
        /// string returns at once and leaves the previous list in place.
        /// </summary>
        public void setCombo(string cbostr)
        {
            if (cbostr == "") return;
            string[] words = cbostr.Split(',');
            combotb = new DataTable();
            combotb.Columns.Add("CODEID", Type.GetType("System.String"));
            combotb.Columns.Add("CODENM", Type.GetType("System.String"));
            comboBox1.Items.Clear();
            for (int i = 0; i < words.Length; i++)
            {
                string[] word2 = words[i].Split(':');
                comboBox1.Items.Add(word2[1].ToString());

                DataRow tmprow = combotb.NewRow();
                tmprow["CODEID"] = word2[0].ToString();
                tmprow["CODENM"] = word2[1].ToString();
                combotb.Rows.Add(tmprow);
            }
        }

        /// <summary>
        /// Writes every change straight into the bound row of the current cell, so the table is up
        /// to date before the editor closes. Text includes prompts and literals: if replacing each
        /// '_' with '0' makes it equal the mask, the untouched box is stored as an empty string;
        /// otherwise prompts become spaces. With mask 000-0000, ___-____ stores "" and 12_-____
        /// stores "12 -    ".
        /// </summary>
        private void maskedTextBox1_TextChanged(object sender, EventArgs e)
        {
            string str = "";
            // Changes made while the box is hidden, such as setting Mask before it is shown, are
            // ignored.
            if (maskedTextBox1.Visible)
            {
                if (maskedTextBox1.Text.Replace("_", "0") == maskedTextBox1.Mask)
                    str = "";
                else
                    str = maskedTextBox1.Text.Replace("_", " ");
                // The target column is the bound name of the current grid column.
                string sColumn = dGrid1.Columns[dGrid1.CurrentCell.ColumnIndex].DataPropertyName;
                tbds_1.Rows[dGrid1.CurrentCell.RowIndex][sColumn] = str;
            }
        }

        /// <summary>
        /// Closes the text editor and raises CellEndEdit for the current cell. The Visible check
        /// makes it act only once: when KeyDown has already closed the box, a later Leave finds it
        /// hidden and returns.
        /// </summary>
        private void maskedTextBox1_Leave(object sender, EventArgs e)
        {
            if (maskedTextBox1.Visible)
            {
                maskedTextBox1.Visible = false;
                string sColumn = dGrid1.Columns[dGrid1.CurrentCell.ColumnIndex].DataPropertyName;
                if (this.CellEndEdit != null) this.CellEndEdit(dGrid1.CurrentCell.RowIndex, dGrid1.CurrentCell.ColumnIndex, sColumn);
            }
        }

        /// <summary>
        /// Writes the chosen name into the bound row and raises CellSelectedValueChanged with the
        /// matching code from combotb. The column comes from GRIDCOLb[col-1]. Quotes in the name
        /// are doubled so the Select filter keeps it as one literal: a'b becomes 'a''b'.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBox1.Visible)
            {
                string sColumn = GRIDCOLb[dGrid1.CurrentCell.ColumnIndex - 1].DataPropertyName;
                tbds_1.Rows[dGrid1.CurrentCell.RowIndex][sColumn] = comboBox1.Text;
                DataRow[] dr = combotb.Select("CODENM='" + comboBox1.Text.Replace("'", "''") + "'");

                // dr[0] is the first row whose name matches, so if two entries share a name, the
                // first entry's code is reported.
                string code = dr[0]["CODEID"].ToString();
                if (this.CellSelectedValueChanged != null)
                {
                    this.CellSelectedValueChanged(dGrid1.CurrentCell.RowIndex, dGrid1.CurrentCell.ColumnIndex, code, comboBox1.Text);
                }
            }
        }

        /// <summary>
        /// Only hides the combo and raises no event, because the chosen value was written when it
        /// was selected.
        /// </summary>
        private void comboBox1_Leave(object sender, EventArgs e)
        {
            if (comboBox1.Visible) comboBox1.Visible = false;
        }

        /// <summary>
        /// Central handler for each move of the current cell; RowsAdded and RowPosition also call
        /// it directly with null arguments. It moves the row marker, opens or hides the overlay for
        /// the new cell, syncs tbds_1.iRowPosition, and raises CurrentCellChanged, plus
        /// RowPosChanged when the row changed. Only after that does it store the new position in
        /// befrow and befcol.
        /// </summary>
        private void dGrid1_CurrentCellChanged(object sender, EventArgs e)
        {
            if (!loadstatus) return;
            if (dGrid1.CurrentCell == null) return;
            // Image cells are deselected so they show no selection highlight. The range check
            // keeps GRIDCOLb[col-1] inside the array.
            if (dGrid1.CurrentCell.ColumnIndex <= GRIDCOLb.Length && dGrid1.CurrentCell.ColumnIndex > 0 && GRIDCOLb[dGrid1.CurrentCell.ColumnIndex - 1].EditType == "Image")
                dGrid1.Rows[dGrid1.CurrentCell.RowIndex].Cells[dGrid1.CurrentCell.ColumnIndex].Selected = false;

            // Clears the old row's marker; the bounds check covers a previous row that has since
            // been removed. The marker lives in the table's $status column, shown as grid column
            // 0: ＋ for rows whose _status is I, ▶ for all others.
            if (befrow >= 0 && befrow < tbds_1.Rows.Count) tbds_1.Rows[befrow]["$status"] = "";
            if (tbds_1.Rows[dGrid1.CurrentCell.RowIndex]["_status"].ToString() == "I")
                tbds_1.Rows[dGrid1.CurrentCell.RowIndex]["$status"] = "＋";
            else
                tbds_1.Rows[dGrid1.CurrentCell.RowIndex]["$status"] = "▶";


            // A current cell in the status column is deselected so the marker column never shows a
            // highlight.
            if (dGrid1.CurrentCell.ColumnIndex == 0)
            {
                if (dGrid1.Rows[0].Cells.Count > 1)
                {
                    dGrid1.Rows[dGrid1.CurrentCell.RowIndex].Cells[0].Selected = false;
                }
            }

            // Chooses the editor the same way a click does, except that a check box is not
            // toggled, so moving onto one with the keyboard only hides the overlays. Null cell
            // values are shown as empty text.
            if (dGrid1.CurrentCell.ColumnIndex > 0 && dGrid1.CurrentCell.ColumnIndex <= GRIDCOLb.Length)
            {
                int pos = -1;
                string sColumn = dGrid1.Columns[dGrid1.CurrentCell.ColumnIndex].DataPropertyName;
                for (int i = 0; i < GRIDCOLb.Length; i++)
                {
                    if (sColumn == GRIDCOLb[i].DataPropertyName)
                    {
                        pos = i;
                        break;
                    }
                }
                if (pos < 0) return;
                Rectangle wRect;
                if (GRIDCOLb[pos].Editable && dGrid1.CurrentCell.RowIndex >= 0)
                {
                    switch (GRIDCOLb[pos].EditType)
                    {
                        case "CheckBox":
                            maskedTextBox1.Visible = false;
                            comboBox1.Visible = false;
                            button1.Visible = false;
                            break;
                        case "Combo":
                            maskedTextBox1.Visible = false;
                            button1.Visible = false;
                            setCombo(GRIDCOLb[pos].Mask);
                            wRect = dGrid1.GetCellDisplayRectangle(dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex, true);
                            comboBox1.Location = wRect.Location;
                            comboBox1.Size = wRect.Size;
                            if (dGrid1[dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex].Value != null)
                            { 
                                comboBox1.Text = dGrid1[dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex].Value.ToString();
                            }
                            else
                            {
                                comboBox1.Text = "";
                            }
                            comboBox1.Visible = true;
                            comboBox1.Focus();
                            break;
                        case "Text":
                            comboBox1.Visible = false;
                            button1.Visible = false;
                            maskedTextBox1.Mask = GRIDCOLb[pos].Mask;
                            maskedTextBox1.Visible = true;

                            wRect = dGrid1.GetCellDisplayRectangle(dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex, true);

                            maskedTextBox1.Location = wRect.Location;
                            maskedTextBox1.Size = wRect.Size;
                            if (dGrid1[dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex].Value == null)
                            {
                                maskedTextBox1.Text = "";
                            }
                            else
                            {
                                maskedTextBox1.Text = dGrid1[dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex].Value.ToString();
                            }
                            maskedTextBox1.Select(0, maskedTextBox1.Text.Length);
                            maskedTextBox1.Focus();
                            break;
                        case "Button":
                            comboBox1.Visible = false;
                            maskedTextBox1.Visible = false;
                            button1.Visible = true;
                            wRect = dGrid1.GetCellDisplayRectangle(dGrid1.CurrentCell.ColumnIndex, dGrid1.CurrentCell.RowIndex, true);
                            button1.Location = wRect.Location;
                            button1.Size = wRect.Size;
                            button1.Width = 25;
                            button1.Left = button1.Left + wRect.Width - button1.Width;
                            break;
                    }
                }
                else
                {
                    comboBox1.Visible = false;
                    maskedTextBox1.Visible = false;
                    button1.Visible = false;
                }
            }

            // Keeps the table's row position in step with the grid.
            tbds_1.iRowPosition = dGrid1.CurrentCell.RowIndex;

            // The events receive the previous position because befrow and befcol are updated only
            // after them. On the first move befrow is -1, so RowPosChanged reports (row, -1).
            if (this.CurrentCellChanged != null) this.CurrentCellChanged(dGrid1.CurrentCell.RowIndex, dGrid1.CurrentCell.ColumnIndex, befrow, befcol);
            if (dGrid1.CurrentCell.RowIndex != befrow)
            {
                if (this.RowPosChanged != null) this.RowPosChanged(dGrid1.CurrentCell.RowIndex, befrow);
            }
            befrow = dGrid1.CurrentCell.RowIndex;
            befcol = dGrid1.CurrentCell.ColumnIndex;
        }

        /// <summary>
        /// Raises CellButtonClick with the bound name from GRIDCOLb[col-1]. The status column is
        /// skipped because it has no GRIDCOLb entry.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (dGrid1.CurrentCell.ColumnIndex == 0) return;
            int colidx = dGrid1.CurrentCell.ColumnIndex - 1;
            if (this.CellButtonClick != null) this.CellButtonClick(dGrid1.CurrentCell.RowIndex, dGrid1.CurrentCell.ColumnIndex, GRIDCOLb[colidx].DataPropertyName);
        }

        private void maskedTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // 13 is Enter. The text is already in the row through TextChanged, so these keys close
            // the editor the way leaving it does, raising CellEndEdit.
            if (e.KeyValue == 13 || e.KeyValue == ((int)Keys.Up) || e.KeyValue == ((int)Keys.Down))
            {
                maskedTextBox1_Leave(sender, e);
            }
        }

        /// <summary>
        /// Handling DataError keeps DataGridView from showing its default error dialog. The body
        /// does nothing, so cell data errors raise no message.
        /// </summary>
        private void dGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
            }
            catch (RowNotInTableException)
            {
            }

        }

        /// <summary>
        /// After rows are added, scrolls so the last row is the first displayed as far as the grid
        /// allows, and removes the highlight from the current cell.
        /// </summary>
        private void dGrid1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            dGrid1.FirstDisplayedScrollingRowIndex = dGrid1.Rows.Count - 1;
            if (dGrid1.CurrentCell != null) dGrid1.Rows[dGrid1.CurrentCell.RowIndex].Cells[dGrid1.CurrentCell.ColumnIndex].Selected = false;
        }

        private void dGrid1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // The count check is needed because an empty grid has no row index to scroll to.
            if (dGrid1.Rows.Count > 0) dGrid1.FirstDisplayedScrollingRowIndex = dGrid1.Rows.Count - 1;
            if (dGrid1.CurrentCell != null) dGrid1.Rows[dGrid1.CurrentCell.RowIndex].Cells[dGrid1.CurrentCell.ColumnIndex].Selected = false;
        }

        #endregion

        public void aTimer_Elapsed(Object source, System.Timers.ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Called by the owner after it adds a row to tbds_1. It tints the status cell of an
        /// inserted row, then moves the current cell to the first visible cell of the last grid row
        /// and runs the current-cell handler, so the marker, overlays and events follow. With the
        /// status column hidden, column 0 is skipped and the current cell goes to column 1; if no
        /// cell is visible, pos stays 0.
        /// </summary>
        public void RowsAdded(int rowidx)
        {
            if (tbds_1.Rows[rowidx]["_status"].ToString() == "I")
            {
                dGrid1.Rows[rowidx].Cells[0].Style.BackColor = Color.LightSkyBlue;
                // $status is found by name. In the layout built by GridColumnClear and
                // refreshGridHeader it is column 0, the same cell tinted just above.
                int colidx = dGrid1.Columns["$status"].Index;
                dGrid1.Rows[rowidx].Cells[colidx].Style.BackColor = Color.LightSkyBlue;
            }

            if (dGrid1.Rows.Count == 0) return;
            int pos = 0;
            for (int i = 0; i < dGrid1.Columns.Count; i++)
            {
                if ( dGrid1[i, dGrid1.Rows.Count - 1].Visible)
                {
                    pos = i;
                    break;
                }
            }
            dGrid1.CurrentCell = dGrid1[pos, dGrid1.Rows.Count - 1];
            // Calling the handler directly makes it run even when the assignment lands on the cell
            // that is already current.
            dGrid1_CurrentCellChanged(null, null);
        }

        /// <summary>
        /// Moves the current cell to the first visible cell of rowidx and reruns the current-cell
        /// handler. It does nothing while the grid has no current cell.
        /// </summary>
        public void RowPosition(int rowidx)
        {
            if (dGrid1.CurrentCell == null) return;
            int pos = 0;
            for (int i = 0; i < dGrid1.Columns.Count; i++)
            {
                if (dGrid1[i, rowidx].Visible)
                {
                    pos = i;
                    break;
                }
            }
            // Clearing CurrentCell first makes the next assignment a real move, even onto the
            // current cell; the handler's null check ignores the null step.
            dGrid1.CurrentCell = null;
            dGrid1.CurrentCell = dGrid1[pos, rowidx];
            dGrid1_CurrentCellChanged(null, null);
        }

        public void RowStatusColorSet(int rowidx)
        {
            if (dGrid1.CurrentCell == null) return;
            if (dGrid1["_status", rowidx].Value.ToString() == "U")
                dGrid1["$status", rowidx].Style.ForeColor = Color.Purple;
            else if (dGrid1["_status", rowidx].Value.ToString() == "I")
            {
                dGrid1["$status", rowidx].Style.ForeColor = Color.Blue;
                dGrid1["$status", rowidx].Style.BackColor = Color.LightSkyBlue;
            }
            else if (dGrid1["_status", rowidx].Value.ToString() == "D")
                dGrid1["$status", rowidx].Style.ForeColor = Color.Red;
            else
            {
                dGrid1["$status", rowidx].Style.ForeColor = Color.Black;
                dGrid1["$status", rowidx].Style.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Returns the bound column name of the current cell from GRIDCOLb[col-1], or an empty
        /// string.
        /// </summary>
        public string CurrentColumn()
        {
            // Column 0, the status marker, is no data column.
            if (dGrid1.CurrentCell == null || dGrid1.CurrentCell.ColumnIndex == 0) return "";
            else
            {
                string sColumn = GRIDCOLb[dGrid1.CurrentCell.ColumnIndex - 1].DataPropertyName;
                return sColumn;
            }
        }

        /// <summary>
        /// Hides all three overlays without writing anything or raising CellEndEdit. Text edits and
        /// combo choices are already in the table through their change handlers.
        /// </summary>
        public void extinct_CellControls()
        {
            maskedTextBox1.Visible = false;
            comboBox1.Visible = false;
            button1.Visible = false;
        }

        /// <summary>
        /// True when the grid or any overlay has focus, because an open overlay takes focus away
        /// from the grid itself.
        /// </summary>
        public bool Focused()
        {
            bool blnstatus = false;
            if (dGrid1.Focused) blnstatus = true;
            if (maskedTextBox1.Focused) blnstatus = true;
            if (comboBox1.Focused) blnstatus = true;
            if (button1.Focused) blnstatus = true;
            return blnstatus;
        }

        private void dGrid1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Shows a hand cursor over data cells of Image columns, checked through GRIDCOLb[col-1],
        /// and the default cursor elsewhere.
        /// </summary>
        private void dGrid1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.RowIndex >= 0 && e.ColumnIndex > 0 && e.ColumnIndex < GRIDCOLb.Length &&
                GRIDCOLb[e.ColumnIndex - 1].EditType == "Image")
                this.Cursor = Cursors.Hand;
            else
                this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Swallows character keys so typing does not pick items in the drop-down list. Arrow keys
        /// arrive as KeyDown, not KeyPress, so they still change the selection.
        /// </summary>
        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Pass-throughs that give callers the inner grid's rows, columns and current cell
        /// directly.
        /// </summary>
        public DataGridViewRowCollection Rows
        {
            get { return dGrid1.Rows; }
        }
        public DataGridViewColumnCollection Columns
        {
            get { return dGrid1.Columns; }
        }
        /// <summary>
        /// Setting CurrentCell goes through the grid, so it raises dGrid1_CurrentCellChanged just
        /// as a user move does.
        /// </summary>
        public DataGridViewCell CurrentCell
        {
            get { return dGrid1.CurrentCell; }
            set { dGrid1.CurrentCell = value; }
        }
        public int ColumnCount
        {
            get { return dGrid1.ColumnCount; }
        }
        public int RowCount
        {
            get { return dGrid1.RowCount; }
        }
        public int FirstDisplayedScrollingRowIndex
        {
            get { return dGrid1.FirstDisplayedScrollingRowIndex; }
            // Negative values are ignored instead of being passed to the grid.
            set { if ( value >= 0 ) dGrid1.FirstDisplayedScrollingRowIndex = value; }
        }
        public bool ColumnVisible(int colidx)
        {
            return dGrid1.Columns[colidx].Visible;
        }
        /// <summary>
        /// Repaints the inner grid at once, merged cells included.
        /// </summary>
        public void Refresh()
        {
            dGrid1.Refresh();
        }

        /// <summary>
        /// Disposes the components container when disposing; base.Dispose then disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid and the three overlays, sets their defaults and wires the handlers
        /// above. The overlays are added to Controls before the grid, which puts them above it in
        /// z-order so they can sit over cells. The combo is a flat drop-down list, and the masked
        /// box keeps prompts and literals in Text, which maskedTextBox1_TextChanged relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.dGrid1 = new System.Windows.Forms.DataGridView();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // dGrid1
            // 
            this.dGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid1.Location = new System.Drawing.Point(0, 0);
            this.dGrid1.Name = "dGrid1";
            this.dGrid1.RowTemplate.Height = 23;
            this.dGrid1.Size = new System.Drawing.Size(334, 150);
            this.dGrid1.TabIndex = 2;
            this.dGrid1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGrid1_CellFormatting);
            this.dGrid1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGrid1_CellMouseClick);
            this.dGrid1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGrid1_CellMouseMove);
            this.dGrid1.CurrentCellChanged += new System.EventHandler(this.dGrid1_CurrentCellChanged);
            this.dGrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dGrid1_DataError);
            this.dGrid1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dGrid1_RowsAdded);
            this.dGrid1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dGrid1_RowsRemoved);
            this.dGrid1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dGrid1_Scroll);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(310, 239);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 9;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            this.comboBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox1_KeyPress);
            this.comboBox1.Leave += new System.EventHandler(this.comboBox1_Leave);
            // 
            // maskedTextBox1
            // 
            this.maskedTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.maskedTextBox1.Location = new System.Drawing.Point(300, 176);
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(100, 21);
            this.maskedTextBox1.TabIndex = 8;
            this.maskedTextBox1.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.maskedTextBox1.TextChanged += new System.EventHandler(this.maskedTextBox1_TextChanged);
            this.maskedTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.maskedTextBox1_KeyDown);
            this.maskedTextBox1.Leave += new System.EventHandler(this.maskedTextBox1_Leave);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(217, 215);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(42, 25);
            this.button1.TabIndex = 10;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ctlGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.dGrid1);
            this.Name = "ctlGrid";
            this.Size = new System.Drawing.Size(517, 327);
            this.Load += new System.EventHandler(this.ctlGrid_Load);
            this.Resize += new System.EventHandler(this.ctlGrid_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Settings for one data column. Align is left, center or right, and any other value acts
        /// as left in cells. EditType selects CheckBox, Image, Combo, Text or Button behaviour; any
        /// other value gives a text column that opens no editor. Mask is the input mask for Text
        /// and the code:name list for Combo.
        /// </summary>
        public struct GRIDCOLr
        {
            public string HeaderText;
            public string DataPropertyName;
            public int Width;
            public string Align;
            public string EditType;
            public bool Editable;
            public bool Visible;
            public string Mask;
        };

        /// <summary>
        /// Signatures of the control's events. row and col are grid indexes, where column 0 is the
        /// status column; befrow and befcol give the previous position; col_id is a bound column
        /// name; codeid and codenm are the code and name of a combo choice.
        /// </summary>
        public delegate void wizEventHandlerBool(int row, int col, int befrow, int befcol);
        public delegate void wizEventHandlerBool1(int row, int col, string col_id);
        public delegate void wizEventHandlerBool2(int row, int col, string col_id);
        public delegate void wizEventHandlerBool3(int row, int befrow);
        public delegate void wizEventHandlerBool4(int row, int col, string codeid, string codenm);
        public delegate void wizEventHandlerBool5(int row, int col, string col_id);

        /// <summary>
        /// CurrentCellChanged and RowPosChanged come from dGrid1_CurrentCellChanged, CellMouseClick
        /// from cell clicks, CellButtonClick from the overlay button, CellSelectedValueChanged from
        /// the combo, and CellEndEdit from closing the text editor.
        /// </summary>
        public event wizEventHandlerBool CurrentCellChanged;
        public event wizEventHandlerBool1 CellMouseClick;
        public event wizEventHandlerBool2 CellButtonClick;
        public event wizEventHandlerBool3 RowPosChanged;
        public event wizEventHandlerBool4 CellSelectedValueChanged;
        public event wizEventHandlerBool1 CellEndEdit;
    }
}
