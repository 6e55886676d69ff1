/*
 * Draws tables, text, lines, filled rectangles and images onto the Graphics held in CtlB.
 * Positions are given as integers in hundredths of a centimetre and converted through CPixel. A
 * caller sets CtlB first. SetBox then fixes the table's outer corners and clears the size arrays,
 * CntBox splits the table into equal rows and columns, and SetHline or SetVline may override
 * single sizes. DrawBox or DrawBoxTB draw the rules from the running sums of those sizes, and
 * SelPrint places text inside a cell located by GetPos. The pen, brush and font fields are shared
 * by every drawing call, so each setter changes all later output.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GalteNo {
    public class Cm {
        /// <summary>
        /// Per-column widths and per-row heights in converted units, indexed from 1. Index 0 is
        /// never written and stays 0, so GetPos can start its running sum at the box edge.
        /// </summary>
        private float[] VLineWide = null;
        private float[] HlineHight = null;
        private int[] VLineT = null;
        private int[] HlineT = null;

        /// <summary>
        /// Row and column counts; DrawBox draws one rule fewer than each count, because the last
        /// row and column end at the frame.
        /// </summary>
        private int H_cnt = 0;
        private int V_cnt = 0;
        private float H_size = 0;
        private float V_size = 0;
        /// <summary>
        /// Box corners, stored after CPixel conversion.
        /// </summary>
        private int BoxX1 = 0;
        private int BoxX2 = 0;
        private int BoxY1 = 0;
        private int BoxY2 = 0;
        public Pen PPen;
        public Brush PBrush;
        public Font PFont;
        /// <summary>
        /// Drawing target; it is not assigned in this class and must be set before any drawing
        /// call.
        /// </summary>
        public Graphics CtlB;

        public Cm() {
            PPen = new Pen(Color.FromArgb(0, 0, 0));
            PBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
            PFont = new Font("굴림체", 9, FontStyle.Regular);
        }
        public Color LineColor {
            set => PPen.Color = value;
        }
        /// <summary>
        /// Builds a new pen from PBrush, so the line colour becomes the current text colour and any
        /// earlier LineColor is lost; set LineColor after LineWidth.
        /// </summary>
        public float LineWidth {
            set => PPen = new Pen(PBrush, value);
        }
        public Color TextColor {
            set => PBrush = new SolidBrush(value);
        }
        /// <summary>
        /// Keeps only the face name, so a bold font goes back to regular.
        /// </summary>
        public int FontSize {
            set => PFont = new Font(PFont.Name, value);
        }
        /// <summary>
        /// Keeps the size but not the style, so bold is dropped.
        /// </summary>
        public string FontName {
            set => PFont = new Font(value, PFont.Size);
        }
        public bool FontBold {
            set {
                if(value)
                    PFont = new Font(PFont.Name, PFont.Size, FontStyle.Bold);
                else
                    PFont = new Font(PFont.Name, PFont.Size, FontStyle.Regular);
            }
        }
        /// <summary>
        /// Inputs are hundredths of a centimetre: x1 = 1000 is 10 cm and becomes CPixel(10) = 400.
        /// Arrays get 101 slots so that indexes 1 to 100 are usable, and both counts stay at 1
        /// until CntBox runs.
        /// </summary>
        public void SetBox(int x1, int y1, int x2, int y2) {
            BoxX1 = CPixel(x1 / 100.0f);
            BoxY1 = CPixel(y1 / 100.0f);
            BoxX2 = CPixel(x2 / 100.0f);
            BoxY2 = CPixel(y2 / 100.0f);

            H_cnt = 1;
            V_cnt = 1;
            VLineWide = new float[101];
            HlineHight = new float[101];
            VLineT = new int[101];
            HlineT = new int[101];
            for(int t1 = 1; t1 <= 100; t1++) {
                VLineWide[t1] = HlineHight[t1] = 0;
                VLineT[t1] = HlineT[t1] = 0;
            }
        }
        /// <summary>
        /// Must follow SetBox, which allocates the arrays. Both operands are int, so the division
        /// truncates before the result is stored: a box 400 high split into 3 rows gives rows of
        /// 133. A zero count throws DivideByZeroException, and counts above 100 overrun the arrays.
        /// </summary>
        public void CntBox(int Hcnt, int Vcnt) {
            H_cnt = Hcnt;
            V_cnt = Vcnt;
            H_size = (BoxY2 - BoxY1) / H_cnt;
            V_size = (BoxX2 - BoxX1) / V_cnt;
            VLineT[0] = HlineT[0] = 1;
            for(int t1 = 1; t1 <= Vcnt; t1++) {
                VLineWide[t1] = V_size;
                VLineT[t1] = 1;
            }
            for(int t1 = 1; t1 <= Hcnt; t1++) {
                HlineHight[t1] = H_size;
                HlineT[t1] = 1;
            }
        }
        /// <summary>
        /// idx is 1-based like the arrays. MySize is in hundredths of a centimetre and replaces one
        /// equal width from CntBox without adjusting the others, so the widths may no longer add up
        /// to the box width.
        /// </summary>
        public void SetVline(int idx, int MySize) {
            if(idx > V_cnt)
                MessageBox.Show("CmSetVline Idx Error");
            else
                VLineWide[idx] = CPixel(MySize / 100.0f);
        }
        public void SetHline(int idx, int MySize) {
            if(idx > H_cnt)
                MessageBox.Show("CmSetVline Idx Error");
            else
                HlineHight[idx] = CPixel(MySize / 100.0f);
        }
        /// <summary>
        /// Draws the frame, then horizontal rules at running sums of the row heights from the top
        /// edge, then vertical rules the same way from the left. With BoxY1 = 0, H_cnt = 3 and rows
        /// of 100 and 150, the rules fall at 100 and 250.
        /// </summary>
        public void DrawBox() {
            int idx;
            float X1 = 0;
            float X2 = 0;
            float Y1 = 0;
            float Y2 = 0;
            CtlB.DrawRectangle(PPen, BoxX1, BoxY1, BoxX2 - BoxX1, BoxY2 - BoxY1);
            for(idx = 1; idx < H_cnt; idx++) {
                // Start values are set only on the first pass; later passes keep adding to Y2.
                if(idx == 1) {
                    X1 = BoxX1;
                    X2 = BoxX2;
                    Y1 = BoxY1;
                    Y2 = BoxY1;
                }
                Y2 += HlineHight[idx];
                CtlB.DrawLine(PPen, X1, Y2, X2, Y2);
            }
            for(idx = 1; idx < V_cnt; idx++) {
                if(idx == 1) {
                    X1 = BoxX1;
                    X2 = BoxX1;
                    Y1 = BoxY1;
                    Y2 = BoxY2;
                }
                X2 += VLineWide[idx];
                CtlB.DrawLine(PPen, X2, Y1, X2, Y2);
            }
        }
        /// <summary>
        /// Like DrawBox, but it draws only the top and bottom borders, at TBLineWidth, and no left
        /// or right border. The pen width is restored before the inner rules, so those use the
        /// normal width.
        /// </summary>
        public void DrawBoxTB(float TBLineWidth)
        {
            int idx;
            float X1 = 0;
            float X2 = 0;
            float Y1 = 0;
            float Y2 = 0;
            float MyWd = PPen.Width;

            PPen.Width = TBLineWidth;
            CtlB.DrawLine(PPen, BoxX1, BoxY1, BoxX2, BoxY1);
            CtlB.DrawLine(PPen, BoxX1, BoxY2, BoxX2, BoxY2);
            PPen.Width = MyWd;

            for(idx = 1; idx < H_cnt; idx++) {
                if(idx == 1) {
                    X1 = BoxX1;
                    X2 = BoxX2;
                    Y1 = BoxY1;
                    Y2 = BoxY1;
                }
                Y2 += HlineHight[idx];
                CtlB.DrawLine(PPen, X1, Y2, X2, Y2);
            }
            for(idx = 1; idx < V_cnt; idx++) {
                if(idx == 1) {
                    X1 = BoxX1;
                    X2 = BoxX1;
                    Y1 = BoxY1;
                    Y2 = BoxY2;
                }
                X2 += VLineWide[idx];
                CtlB.DrawLine(PPen, X2, Y1, X2, Y2);
            }
        }
        /// <summary>
        /// row and col are 1-based cell indexes. A string containing "\n" goes to the multi-line
        /// layout.
        /// </summary>
        public void SelPrint(int row, int col, string MyStr, string align) {
            float xx1 = 0, yy1 = 0, xx2 = 0, yy2 = 0;
            GetPos(ref xx1, ref yy1, ref xx2, ref yy2, row, col);
            if(MyStr.IndexOf("\n", 0) < 0)
                BoxPrint(xx1, yy1, xx2, yy2, MyStr, align);
            else
                BoxMultiPrint(xx1, yy1, xx2, yy2, MyStr, align);
        }
        public void SelPrint(int row, int col, string MyStr, string align, Color fillcolor) {
            float xx1 = 0, yy1 = 0, xx2 = 0, yy2 = 0;
            GetPos(ref xx1, ref yy1, ref xx2, ref yy2, row, col);
            Brush MyBrush = new SolidBrush(fillcolor);
            // GetPos insets the cell by 2 on each side, so widening by 1 fills from one unit
            // inside each rule: a cell spanning 100 to 200 is filled from 101 to 199.
            CtlB.FillRectangle(MyBrush, xx1 - 1, yy1 - 1, xx2 - xx1 + 2, yy2 - yy1 + 2);
            if(MyStr.IndexOf("\n", 0) < 0)
                BoxPrint(xx1, yy1, xx2, yy2, MyStr, align);
            else
                BoxMultiPrint(xx1, yy1, xx2, yy2, MyStr, align);
        }
        /// <summary>
        /// Because index 0 holds 0, col = 1 gives the first column, from BoxX1 to BoxX1 +
        /// VLineWide[1]; col = 0 yields a zero-width cell. Every result is inset by 2 on all sides.
        /// </summary>
        private void GetPos(ref float xx1, ref float yy1, ref float xx2, ref float yy2, int row, int col) {
            xx1 = BoxX1;
            xx2 = BoxX1 + VLineWide[0];
            for(int idx = 1; idx <= col; idx++) {
                xx1 = xx2;
                xx2 = xx1 + VLineWide[idx];
            }
            xx1 = xx1 + 2; xx2 = xx2 - 2;
            yy1 = BoxY1;
            yy2 = BoxY1 + HlineHight[0];
            for(int idx = 1; idx <= row; idx++) {
                yy1 = yy2;
                yy2 = yy1 + HlineHight[idx];
            }
            yy1 = yy1 + 2;
            yy2 = yy2 - 2;
        }
        /// <summary>
        /// align needs at least two characters, or Substring throws. The first character picks L, R
        /// or centre. The second picks T, B, t or b (20 units in from the top or bottom), or
        /// centre. Height is cut to 80% before placement, so B and b set the text slightly lower
        /// than its full measured box would.
        /// </summary>
        public void BoxPrint(float xx1, float yy1, float xx2, float yy2, string MyStr, string align) {
            float xx, yy, Width, Height;
            SizeF MyWH = CtlB.MeasureString(MyStr, PFont);
            Width = MyWH.Width;
            Height = MyWH.Height;
            Height *= 0.8f;

            switch(align.Substring(0, 1)) {
                case "L":
                    xx = xx1; break;
                case "R":
                    xx = xx2 - Width - 1; break;
                default:
                    xx = xx1 + ((xx2 - xx1) / 2) - (Width / 2); break;
            }
            switch(align.Substring(1, 1)) {
                case "T":
                    yy = yy1; break;
                case "t":
                    yy = yy1 + 20; break;
                case "B":
                    yy = yy2 - Height; break;
                case "b":
                    yy = yy2 - Height - 20; break;
                default:
                    yy = yy1 + ((yy2 - yy1) / 2) - (Height / 2); break;
            }
            CtlB.DrawString(MyStr, PFont, PBrush, xx, yy);
        }
        /// <summary>
        /// Pieces are stored from index 1, so MyL ends one past the count: "A\nB" gives tmpary[1] =
        /// "A", tmpary[2] = "B" and MyL = 3. More than 100 pieces overrun tmpary. Only T and B are
        /// read for vertical placement; t and b fall through to centring.
        /// </summary>
        public void BoxMultiPrint(float xx1, float yy1, float xx2, float yy2, string MyStr, string align) {
            float xx, yy, Width = 0, Height = 0, Height1, TmpWidth;
            string[] tmpary = new string[101];
            int fromp = 1, MyL = 1;
            int idx;
            while(true) {
                // fromp is one-based, so each piece runs up to but excludes its "\n". Any text
                // after the last newline is collected as the final piece.
                int top = MyStr.IndexOf("\n", fromp - 1);
                if(top < 0) {
                    if(fromp - 1 < MyStr.Length)
                        tmpary[MyL++] = MyStr.Substring(fromp - 1);
                    break;
                }
                tmpary[MyL] = MyStr.Substring(fromp - 1, top - fromp + 1);
                fromp = top + 2; MyL++;
            }
            for(idx = 1; idx < MyL; idx++) {
                TmpWidth = CtlB.MeasureString(tmpary[idx], PFont).Width;
                if(TmpWidth > Width) Width = TmpWidth;
            }
            // Every line is taken to be as tall as the first, so the block height is that height
            // times the line count.
            Height1 = CtlB.MeasureString(tmpary[1], PFont).Height;
            Height = Height1 * (MyL - 1);
            switch(align.Substring(0, 1)) {
                case "L":
                    xx = xx1; break;
                case "R":
                    xx = xx2 - Width - 1; break;
                default:
                    xx = xx1 + ((xx2 - xx1) / 2) - (Width / 2); break;
            }
            switch(align.Substring(1, 1)) {
                case "T":
                    yy = yy1; break;
                case "B":
                    yy = yy2 - Height; break;
                default:
                    yy = yy1 + ((yy2 - yy1) / 2) - (Height / 2); break;
            }
            // Drawn lines are spaced one measured line height apart.
            for(idx = 1; idx < MyL; idx++)
                CtlB.DrawString(tmpary[idx], PFont, PBrush, xx, yy + (Height1 * (idx - 1)));
        }
        /// <summary>
        /// Coordinates are hundredths of a centimetre; the float CPixel rounds them to whole units.
        /// </summary>
        public void CmPrint(int x1, int y1, string str) {
            if(str == null || str == "")
                return;
            CtlB.DrawString(str, PFont, PBrush, CPixel(x1 / 100.0f), CPixel(y1 / 100.0f));
        }
        /// <summary>
        /// The double overload keeps the fractional result instead of rounding it.
        /// </summary>
        public void CmPrint(double x1, double y1, string str) {
            if(str == null || str == "")
                return;
            CtlB.DrawString(str, PFont, PBrush, (float)CPixel(x1 / 100), (float)CPixel(y1 / 100));
        }
        /// <summary>
        /// The loaded image is disposed as soon as it has been drawn.
        /// </summary>
        public void PaintPicture(string imgname, int x1, int y1, int width1, int height1) {
            using(Image MyImage = System.Drawing.Image.FromFile(imgname)) {
                CtlB.DrawImage(MyImage, CPixel(x1 / 100.0f), CPixel(y1 / 100.0f), CPixel(width1 / 100.0f), CPixel(height1 / 100.0f));
            }
        }
        /// <summary>
        /// The PictureBox's own image is drawn and left undisposed, since the control still holds
        /// it.
        /// </summary>
        public void PaintPicture(PictureBox pbox, int x1, int y1, int width1, int height1) {
            Image MyImage = pbox.Image;
            CtlB.DrawImage(MyImage, CPixel(x1 / 100.0f), CPixel(y1 / 100.0f), CPixel(width1 / 100.0f), CPixel(height1 / 100.0f));
        }
        public void DrawLine(float x1, float y1, float x2, float y2) {
            CtlB.DrawLine(PPen, CPixel(x1 / 100.0f), CPixel(y1 / 100.0f), CPixel(x2 / 100.0f), CPixel(y2 / 100.0f));
        }
        /// <summary>
        /// Assigning TextColor replaces PBrush, so any text drawn afterwards also uses fillcolor
        /// until TextColor is set again.
        /// </summary>
        public void DrawRectangle(Color fillcolor, float x1, float y1, float wid, float hei) {
            TextColor = fillcolor;
            CtlB.FillRectangle(PBrush, CPixel(x1 / 100.0f), CPixel(y1 / 100.0f), CPixel(wid / 100.0f), CPixel(hei / 100.0f));
        }
        /// <summary>
        /// Divides centimetres by 2.5 and scales by 100, then Convert.ToInt32 rounds to the nearest
        /// int, with ties going to the even value: 10 cm gives 400, and 0.01 cm gives 0.4, which
        /// rounds to 0.
        /// </summary>
        public int CPixel(float cm) {
            double ppi = 2.5;
            int inch = Convert.ToInt32(((double)cm / ppi) * 100);
            return inch;
        }
        public double CPixel(double cm) {
            double ppi = 2.5;
            double inch = ((double)cm / ppi) * 100;
            return inch;
        }
        /// <summary>
        /// Always encodes as GIF, whatever format the source image had.
        /// </summary>
        public byte[] imageToByteArray(Image imageIn) {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }
        /// <summary>
        /// The stream is left open; GDI+ needs a stream to stay open for the lifetime of an image
        /// created from it.
        /// </summary>
        public Image byteArrayToImage(byte[] byteArrayIn) {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            Image returnImage = Image.FromStream(ms);
            return returnImage;
        }
    }
}
