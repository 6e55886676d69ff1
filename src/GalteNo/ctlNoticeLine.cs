using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalteNo
{
    public partial class ctlNoticeLine : UserControl
    {
        public ctlNoticeLine()
        {
            InitializeComponent();
        }

        public delegate void wizEventHandlerBool(int b_idx, string b_title);

        private int CURR_INDEX = 0;
        private int NEXT_INDEX = 1;
        /// <summary>
        /// Upper end of the rotation; with 3 the pairs cycle 1-2, 2-3, 3-1.
        /// </summary>
        public int MAX_INDEX = 5;
        private const int STEP_SLIDING = 2;

        public event wizEventHandlerBool LineClick;

        /// <summary>
        /// Number stored per line by setContent at slot index - 1, handed back by the click
        /// handlers.
        /// </summary>
        private int[] a_b_idx = new int[5];

        private void ctlNoticeLine_Load(object sender, System.EventArgs e)
        {
            int i;
            // Every line starts at the origin and fills the whole control; the rotation moves them
            // from there.
            for (i = 1; i <= 5; i++)
            {
                Label lbl = (Label)Controls.Find("lbl_line" + i, false)[0];
                lbl.Left = 0;
                lbl.Top = 0;
                lbl.Width = this.Width;
                lbl.Height = this.Height;
            }
            lbl_line1.ForeColor = Color.FromArgb(18, 93, 230);
            this.BackColor = Color.White;
        }

        private void ctlNoticeLine_Resize(object sender, System.EventArgs e)
        {
            int i;
            for (i = 1; i <= 5; i++)
            {
                Label lbl = (Label)Controls.Find("lbl_line" + i, false)[0];
                lbl.Width = this.Width;
                lbl.Height = this.Height;
            }
        }

        public void setContent(int index, string text, int b_idx)
        {
            // index must be 1 to 5, matching both a label name and a slot in a_b_idx.
            Label lbl = (Label)Controls.Find("lbl_line" + index, false)[0];
            lbl.Text = text;
            a_b_idx[index - 1] = b_idx;
        }

        public void startRotation(int interval)
        {
            lbl_line1.Top = 0;
            lbl_line2.Top = lbl_line1.Top + lbl_line1.Height + 5;
            lbl_line1.Visible = true;
            lbl_line2.Visible = true;
            lbl_line3.Visible = false;
            lbl_line4.Visible = false;
            lbl_line5.Visible = false;

            timer1.Interval = interval;
            timer1.Start();
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            int i;
            // With MAX_INDEX 5, after the pair 5 and 1 the indexes wrap to 1 and 2.
            CURR_INDEX++;
            NEXT_INDEX++;
            if (CURR_INDEX > MAX_INDEX) CURR_INDEX = 1;
            if (NEXT_INDEX > MAX_INDEX) NEXT_INDEX = 1;

            Label currentLbl = (Label)Controls.Find("lbl_line" + CURR_INDEX, false)[0];
            Label nextLbl = (Label)Controls.Find("lbl_line" + NEXT_INDEX, false)[0];
            currentLbl.Top = 0;
            // Parks the next line below the current one with a 5-pixel gap; for height 18 it
            // starts at Top 23.
            nextLbl.Top = currentLbl.Top + currentLbl.Height + 5;

            for (i = 1; i <= 5; i++)
            {
                Label lbl = (Label)Controls.Find("lbl_line" + i, false)[0];
                if (i == CURR_INDEX || i == NEXT_INDEX) lbl.Visible = true;
                else lbl.Visible = false;
            }

            timer2.Interval = 20;
            timer2.Start();
        }

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            Label currentLbl = (Label)Controls.Find("lbl_line" + CURR_INDEX, false)[0];
            Label nextLbl = (Label)Controls.Find("lbl_line" + NEXT_INDEX, false)[0];
            currentLbl.Top = currentLbl.Top - STEP_SLIDING;
            nextLbl.Top = nextLbl.Top - STEP_SLIDING;

            // Clamping ends the slide exactly at the top: from 23 in steps of 2 it reaches -1 on
            // the 12th tick and snaps to 0, leaving the old line above the control.
            if (nextLbl.Top <= 0)
            {
                nextLbl.Top = 0;
                timer2.Stop();
            }
        }

        private void lbl_line1_Click(object sender, System.EventArgs e)
        {
            if (LineClick != null) LineClick(a_b_idx[0], lbl_line1.Text);
        }

        private void lbl_line2_Click(object sender, System.EventArgs e)
        {
            if (LineClick != null) LineClick(a_b_idx[1], lbl_line2.Text);
        }

        private void lbl_line3_Click(object sender, System.EventArgs e)
        {
            if (LineClick != null) LineClick(a_b_idx[2], lbl_line3.Text);
        }

        private void lbl_line4_Click(object sender, System.EventArgs e)
        {
            if (LineClick != null) LineClick(a_b_idx[3], lbl_line4.Text);
        }

        private void lbl_line5_Click(object sender, System.EventArgs e)
        {
            if (LineClick != null) LineClick(a_b_idx[4], lbl_line5.Text);
        }
    }
}
