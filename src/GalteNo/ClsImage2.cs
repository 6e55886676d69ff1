using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalteNo
{
    /// <summary>
    /// 타이밍마크 OMR (TOP / BOTTOM 타이밍): finds the row of timing marks along the top or bottom
    /// edge and counts the marks of a column, on sheets resized to A4a or B5.
    /// </summary>
    public static class ClsImage2
    {
        public static int IMG_WIDTH = 1470;
        public static int IMG_HEIGHT = 1035;
        public static int IMG_WIDTH_B5 = 1272;
        public static int IMG_HEIGHT_B5 = 897;

        const int MARK_MIN = 5;
        const int MARK_MAX = 60;

        public static bool findBottom(ref Bitmap bmp, ref int x1, ref int y1, ref int x2, ref int y2, ref int markCount, int tmCnt)
        {
            int band = bmp.Height / 8;
            return findLine(bmp, new Rectangle(0, bmp.Height - band, bmp.Width, band), ref x1, ref y1, ref x2, ref y2, ref markCount, tmCnt);
        }

        public static bool findTop(ref Bitmap bmp, ref int x1, ref int y1, ref int x2, ref int y2, ref int markCount, int tmCnt)
        {
            return findLine(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height / 8), ref x1, ref y1, ref x2, ref y2, ref markCount, tmCnt);
        }

        /// <summary>
        /// The marks of the band that lie on one line: the first and last give the line's ends.
        /// Found only when their count is tmCnt and the line is level.
        /// </summary>
        private static bool findLine(Bitmap bmp, Rectangle area, ref int x1, ref int y1, ref int x2, ref int y2, ref int markCount, int tmCnt)
        {
            List<Rectangle> marks = findMarks(bmp, area);
            markCount = 0;
            if (marks.Count == 0) return false;
            // The line is the largest set of marks whose tops lie within 20 px of one another.
            List<Rectangle> best = new List<Rectangle>();
            foreach (Rectangle m in marks)
            {
                List<Rectangle> row = marks.FindAll(o => Math.Abs(o.Top - m.Top) <= 20);
                if (row.Count > best.Count) best = row;
            }
            best.Sort((a, b) => a.Left.CompareTo(b.Left));
            markCount = best.Count;
            x1 = best[0].Left;
            y1 = best[0].Top;
            x2 = best[best.Count - 1].Left;
            y2 = best[best.Count - 1].Top;
            return markCount == tmCnt && Math.Abs(y2 - y1) < 3;
        }

        /// <summary>
        /// Counts the marks of the column that starts at (x, y) and runs down the page; (x2, y2) is
        /// the top-left of the lowest mark.
        /// </summary>
        public static int getSkcount(ref Bitmap bmp, int x, int y, ref int x2, ref int y2)
        {
            List<Rectangle> marks = findMarks(bmp, new Rectangle(x, y, MARK_MAX + 10, bmp.Height - y));
            if (marks.Count > 0)
            {
                x2 = marks[marks.Count - 1].Left;
                y2 = marks[marks.Count - 1].Top;
            }
            return marks.Count;
        }

        /// <summary>
        /// Counts the marks of the column at x between y1 and y2.
        /// </summary>
        public static int getAddSkcount(ref Bitmap bmp, int x, int y1, int y2)
        {
            return findMarks(bmp, new Rectangle(x - 10, y1 - 10, MARK_MAX + 20, y2 - y1 + MARK_MAX + 20)).Count;
        }

        /// <summary>
        /// Rotates about the centre onto a white canvas of the same size.
        /// </summary>
        public static Bitmap rotateImage(Bitmap inBitmap, float angle)
        {
            Bitmap destBitmap = new Bitmap(inBitmap.Width, inBitmap.Height);
            using (Graphics g = Graphics.FromImage(destBitmap))
            {
                g.Clear(Color.White);
                System.Drawing.Drawing2D.Matrix mRotation = new System.Drawing.Drawing2D.Matrix();
                mRotation.RotateAt(angle, new PointF(inBitmap.Width / 2f, inBitmap.Height / 2f));
                g.Transform = mRotation;
                g.DrawImage(inBitmap, 0, 0, inBitmap.Width, inBitmap.Height);
            }
            inBitmap.Dispose();
            return destBitmap;
        }

        /// <summary>
        /// Solid dark boxes of mark size inside the area, ordered top to bottom, then left to right.
        /// Dark runs of each row are joined to the box whose last row touches them.
        /// </summary>
        private static List<Rectangle> findMarks(Bitmap bmp, Rectangle area)
        {
            area.Intersect(new Rectangle(0, 0, bmp.Width, bmp.Height));
            FastBitmap fb = new FastBitmap(bmp);
            fb.LockImage();
            List<Rectangle> open = new List<Rectangle>();
            List<Rectangle> done = new List<Rectangle>();
            for (int y = area.Top; y < area.Bottom; y++)
            {
                int x = area.Left;
                while (x < area.Right)
                {
                    if (ClsImage.chkColor(fb.GetPixel(x, y)) == 0) { x++; continue; }
                    int start = x;
                    while (x < area.Right && ClsImage.chkColor(fb.GetPixel(x, y)) == 1) x++;
                    int idx = open.FindIndex(r => r.Bottom >= y && r.Left < x && start < r.Right);
                    if (idx < 0) open.Add(new Rectangle(start, y, x - start, 1));
                    else open[idx] = Rectangle.Union(open[idx], new Rectangle(start, y, x - start, 1));
                }
                // A box that got no run on this row is finished.
                for (int i = open.Count - 1; i >= 0; i--)
                {
                    if (open[i].Bottom <= y) { done.Add(open[i]); open.RemoveAt(i); }
                }
            }
            fb.UnlockImage();
            done.AddRange(open);
            List<Rectangle> marks = done.FindAll(r => r.Width >= MARK_MIN && r.Width <= MARK_MAX && r.Height >= MARK_MIN && r.Height <= MARK_MAX);
            marks.Sort((a, b) => a.Top != b.Top ? a.Top.CompareTo(b.Top) : a.Left.CompareTo(b.Left));
            return marks;
        }
    }
}
