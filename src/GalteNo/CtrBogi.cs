/*
 * A small draggable tile that shows two numbers, one above the other, with a one-pixel frame that
 * is red while selected and blue otherwise. The frame is four thin labels laid along the edges by
 * drawBorder. Selected, Refresh and the Resize handler all redraw it, so it follows the current
 * size. The two text labels and the control share the same mouse handlers, so pressing anywhere
 * drags the tile, and clicking anywhere selects it and raises OnBogiClick. Gubun and mhGubun both
 * write BackColor, so whichever was set last decides the fill.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GalteNo
{
    public partial class CtrBogi : UserControl
    {
        /// <summary>
        /// Starts false so the constructor's Selected = true is a change and draws the red frame.
        /// </summary>
        private bool m_Selected=false;
        private string m_Bunho = "1";
        private string m_BogiIndex = "1";
        private int m_Border_size = 1;
        private string m_Gubun = "info";
        private string m_mhGubun = "1";
        /// <summary>
        /// Pointer position at mouse down, in the coordinates of whichever label or the control
        /// itself was pressed; MouseMove measures the drag from it.
        /// </summary>
        private Point mousePoint;


        /// <summary>
        /// Setting the size to 15 by 22 fires Resize, which redraws the frame at the new size; the
        /// two 11-pixel labels then fill the height, lblindex near the top and lblBogi from 11.
        /// </summary>
        public CtrBogi()
        {

            InitializeComponent();

            Selected = true;
            Width = 15;
            Height = 22;

            lblindex.Top = 1;
            lblindex.Left = 0;
            lblindex.Width = 14;
            lblindex.Height = 11;

            lblBogi.Top = 11;
            lblBogi.Left = 0;
            lblBogi.Width =14;
            lblBogi.Height = 11;
            lblBogi.Text = "11";
 
        }

        public CtrBogi(int height)
        {
            InitializeComponent();

            Selected = true;
            Width = 15;
            Height = height;

            lblindex.Top = 1;
            lblindex.Left = 0;
            lblindex.Width = 14;
            lblindex.Height = 11;

            // Below 22 pixels the lower label moves up to 9 so it still fits: with height 20, 9 +
            // 11 = 20, while at 22, 11 + 11 = 22.
            if (height < 22) lblBogi.Top = 9;
            else lblBogi.Top = 11;

            lblBogi.Left = 0;
            lblBogi.Width = 14;
            lblBogi.Height = 11;
            lblBogi.Text = "11";

        }


        public delegate void dgIOnClickHandeler(object sender, EventArgs e);
        [DefaultValue(null)]
        public event dgIOnClickHandeler OnBogiClick;

        public bool Selected
        {
            set
            {
                // Only a real change redraws, so assigning the current value again leaves the
                // frame untouched.
                if (m_Selected != value)
                {
                    m_Selected = value;

                    if (m_Selected)
                        drawBorder(1, Color.Red);
                    else drawBorder(1, Color.Blue);
                }
            }
            get
            {
                return m_Selected;
            }
        }

        public string Bunho
        {
            set
            {
                m_Bunho = value;
                lblindex.Text = value;
            }
            get
            {
                return m_Bunho;
            }
        }

        public string BogiIndex
        {
            set
            {
                m_BogiIndex = value;
                lblBogi.Text = value;
            }
            get
            {
                return m_BogiIndex;
            }
        }

        public string Gubun
        {
            set
            {
                m_Gubun = value;
                if (m_Gubun == "info") this.BackColor = Color.Yellow;
                else this.BackColor = Color.White;
            }
            get
            {
                return m_Gubun;
            }
        }

        public string mhGubun
        {
            set
            {
                m_mhGubun = value;
                // Values other than "1" and "2" store the text but keep the current background.
                if (m_mhGubun == "1") this.BackColor = Color.White;
                else if (m_mhGubun == "2") this.BackColor = Color.LightSkyBlue;
            }
            get
            {
                return m_mhGubun;
            }
        }


        private void CtrBogi_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared by both labels and the control, so the sender passed on is always this tile and
        /// not the clicked label; other tiles keep their own selection.
        /// </summary>
        private void CtrBogi_Click(object sender, EventArgs e)
        {
            Selected = true;
            if (OnBogiClick != null)
            {
                OnBogiClick(this, e);
            }

        }


        /// <summary>
        /// Fits the four edge labels to the current size, e.g. width 15 and border 1 put the right
        /// line at Left 14 and the bottom line at Height - 1; BringToFront lifts them above the
        /// text labels, which sit on top after InitializeComponent.
        /// </summary>
        public void drawBorder(int border_size, Color color)
        {
            linetop.Top = 0;
            linetop.Left = 0;
            linetop.Width = Width;
            linetop.Height = border_size;
            linetop.BackColor = color;
            linetop.Visible = true;

            lineleft.Top = 0;
            lineleft.Left = 0;
            lineleft.Width = border_size;
            lineleft.Height = Height;
            lineleft.BackColor = color;
            lineleft.Visible = true;

            lineright.Top = 0;
            lineright.Left = this.Width - border_size;
            lineright.Width = border_size;
            lineright.Height = Height;
            lineright.BackColor = color;
            lineright.Visible = true;

            linebottom.Top = this.Height - border_size;
            linebottom.Left = 0;
            linebottom.Width = Width;
            linebottom.Height = border_size;
            linebottom.BackColor = color;
            linebottom.Visible = true;

            m_Border_size = border_size;

            linetop.BringToFront();
            lineleft.BringToFront();
            lineright.BringToFront();
            linebottom.BringToFront();

        }

 
        /// <summary>
        /// Replaces the base repaint with a frame redraw in the selection colour.
        /// </summary>
        public override void Refresh()
        {
            if (m_Selected)
                drawBorder(1, Color.Red);
            else drawBorder(1, Color.Blue);
        }

        private void CtrBogi_MouseDown(object sender, MouseEventArgs e)
        {
            mousePoint = new Point(e.X, e.Y);
            this.Cursor = Cursors.Hand;

        }

        private void CtrBogi_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves only while the left button is held, by the pointer's offset from the press
            // point: pressed at (5,5) and now at (8,4) moves the tile 3 right and 1 up.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {

                this.Location = new Point(this.Left - (mousePoint.X - e.X), this.Top - (mousePoint.Y - e.Y));
            }

        }

        private void CtrBogi_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the hand cursor set on mouse down.
            this.Cursor = Cursors.Default;

        }

        private void CtrBogi_Resize(object sender, EventArgs e)
        {
            Refresh();
        }


    }
}
