/*
 * Locates the four dark position marks near the corners of a scanned page image, counts dark
 * segments along a row, and resizes or rotates bitmaps. find4Box and find4Box2 each search four
 * corner regions in the order top-left, top-right, bottom-right, bottom-left and store one
 * four-point box per corner, built by RecognitionCorner or RecognitionCorner2 respectively. The
 * second pair reads pixels through a FastBitmap that is locked around the calls. chkColor is the
 * darkness test shared by RecognitionCorner2 and getSkcount, while RecognitionCorner uses its own
 * stricter threshold.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GalteNo
{
    public class ClsImage
    {
        #region - method -
        /// <summary>
        /// Output canvas size of rotateImage. Both values are public and mutable, so changing them
        /// changes the canvas of every later rotation.
        /// </summary>
        public static int IMG_WIDTH = 1470;
        public static int IMG_HEIGHT = 1035;
        /// 원본 이미지와 변경할 폭과 넓이값으로 썸네일 만든다.
        public static Bitmap ResizeBitmap(System.Drawing.Image source, int iwidth, int iheight, System.Drawing.Drawing2D.InterpolationMode quality)
        {
            if (source == null) throw new ArgumentNullException("source");
            // The result is exactly iwidth by iheight and the source is stretched to fill it, so
            // the aspect ratio is not kept. The caller owns the returned bitmap.
            Bitmap returnHandle = new Bitmap(iwidth, iheight);
            using (var graphics = Graphics.FromImage(returnHandle))
            {
                graphics.InterpolationMode = quality;
                graphics.DrawImage(source, new Rectangle(0, 0, iwidth, iheight));
                graphics.Save();
            }
            return returnHandle;
        }

        /// <summary>
        /// Rotates inBitmap by angle degrees about its own centre onto a white canvas of IMG_WIDTH
        /// by IMG_HEIGHT, whatever the input size, so parts rotated outside the canvas are cut off.
        /// The input bitmap is disposed here, so callers must use only the returned bitmap
        /// afterwards.
        /// </summary>
        public static Bitmap rotateImage(Bitmap inBitmap, float angle)
        {
            Bitmap destBitmap = new Bitmap(IMG_WIDTH, IMG_HEIGHT);

            Graphics g = Graphics.FromImage(destBitmap);

            System.Drawing.Drawing2D.Matrix mRotation = new System.Drawing.Drawing2D.Matrix();
            Point point = new Point(inBitmap.Width / 2, inBitmap.Height / 2);
            mRotation.RotateAt(angle, point);   // 회전의 중심은 이미지의 중심     

            g.Transform = mRotation;
            // Clear fills the whole canvas regardless of the transform, so areas not covered by
            // the rotated image stay white.
            g.Clear(Color.White);
            // The transform moves the image drawn at the origin. With a 1470 by 1035 input the
            // pivot is (735, 517).
            g.DrawImage(inBitmap, new Point(0, 0));
            g.Dispose();

            inBitmap.Dispose();
            return destBitmap;
        }
        /// <summary>
        /// Searches 120-pixel-square regions at each corner with RecognitionCorner. If any corner
        /// yields no box, a message box reports failure and the array is returned as is, so some
        /// entries are empty lists and callers must check Count before indexing. When border is
        /// true, each box is outlined in red directly on oBitmap, which changes the caller's image.
        /// </summary>
        public static List<Point>[] find4Box(Bitmap oBitmap, bool border) {
            int width = oBitmap.Size.Width;
            int height = oBitmap.Size.Height;

            List<Point>[] result = new List<Point>[4];

            int[] min = new int[4];

            int careawidth = 120;

            result[0] = RecognitionCorner(oBitmap, 0, careawidth, 0, careawidth);
            // For a 1470-wide image the right-hand regions cover x from 1350 to 1469.
            result[1] = RecognitionCorner(oBitmap, width - careawidth, width , 0, careawidth);
            result[2] = RecognitionCorner(oBitmap, width - careawidth, width, height-careawidth, height);
            result[3] = RecognitionCorner(oBitmap, 0, careawidth, height - careawidth, height);

            if (result[0].Count == 0 || result[1].Count == 0 || result[2].Count == 0 || result[3].Count == 0) {
                MessageBox.Show("위치 마크를 찾는데 실패하였습니다.");

                return result;
            }


            for (int i = 0; i < 4; i++)
            {
                // The four points are the box's top-left, top-right, bottom-right and bottom-left
                // corners in that order, so they form a closed outline.
                List<Point> p = new List<Point>();

                p.Add(new Point(result[i][0].X, result[i][0].Y));
                p.Add(new Point(result[i][1].X, result[i][1].Y));
                p.Add(new Point(result[i][2].X, result[i][2].Y));
                p.Add(new Point(result[i][3].X, result[i][3].Y));
                if (border)
                {
                    Graphics g = Graphics.FromImage(oBitmap);
                    g.DrawPolygon(new Pen(Color.Red, 5), p.ToArray());
                }
            }

            return result;
        }
        /// <summary>
        /// Same corner search as find4Box, but with a caller-chosen region size, a 4-pixel margin
        /// from the image edges and no message on failure. Top corners are scanned downward (ydir
        /// 1) and bottom corners upward (ydir -1), so each search starts from the edge nearest its
        /// page corner.
        /// </summary>
        public static List<Point>[] find4Box2(Bitmap oBitmap, bool border, int careawidth)
        {
            int width = oBitmap.Size.Width;
            int height = oBitmap.Size.Height;

            List<Point>[] result = new List<Point>[4];

            int[] min = new int[4];

            FastBitmap f = new FastBitmap(oBitmap);
            // RecognitionCorner2 reads pixels through f, so the lock spans all four searches and
            // is released before any drawing on oBitmap below.
            f.LockImage();


            result[0] = RecognitionCorner2(oBitmap, f, 4, careawidth, 4, careawidth , 1);
            result[1] = RecognitionCorner2(oBitmap,f, width - careawidth, width-4 , 4, careawidth,1);
            // The bottom-right region starts 15 rows lower than the bottom-left one. With
            // careawidth 120 and height 1035 the scan runs upward from row 1035, which is outside
            // the image and skipped, to row 931.
            result[2] = RecognitionCorner2(oBitmap,f, width - careawidth, width-4, height - careawidth + 15, height ,-1);
            result[3] = RecognitionCorner2(oBitmap, f, 4, careawidth, height - careawidth, height-4 ,-1);

            f.UnlockImage();

            if (result[0].Count == 0 || result[1].Count == 0 || result[2].Count == 0 || result[3].Count == 0)
            {
                return result;
            }


            for (int i = 0; i < 4; i++)
            {
                List<Point> p = new List<Point>();

                p.Add(new Point(result[i][0].X, result[i][0].Y));
                p.Add(new Point(result[i][1].X, result[i][1].Y));
                p.Add(new Point(result[i][2].X, result[i][2].Y));
                p.Add(new Point(result[i][3].X, result[i][3].Y));
                if (border)
                {
                    Graphics g = Graphics.FromImage(oBitmap);
                    g.DrawPolygon(new Pen(Color.Red, 5), p.ToArray());
                }
            }

            return result;
        }

        /// <summary>
        /// Scans the region [x1,x2) by [y1,y2) row by row, left to right, for a dark pixel (every
        /// channel at most 130) that starts a solid mark. From that seed it sweeps a 25-wide by
        /// 49-high window and grows the bottom-right corner. A dark pixel counts only if it lies no
        /// more than 2 pixels right of and below the current corner, which then moves to it. The
        /// box is accepted when at least 101 pixels count (12*12*0.7 = 100.8). Otherwise scanning
        /// resumes at the next pixel. Returns an empty list if no seed qualifies.
        /// </summary>
        public static List<Point> RecognitionCorner(Bitmap oBitmap, int x1, int x2, int y1, int y2)
        {
            int x = 0;
            int y = 0;
            int check = 0;
            int absolute_x = 0;
            int absolute_y = 0;
            int minx = 0;
            int miny = 0;
            float ratio = 0.7f;
            int careawidth = 12;
            int high = 130;
            List<Point> result = new List<Point>();
            for (y = y1; y < y2; y++)
            {
                for (x = x1; x < x2; x++)
                {
                    Color pixelColor = oBitmap.GetPixel(x, y);
                    int r = pixelColor.R;
                    int g = pixelColor.G;
                    int b = pixelColor.B;
                    if (r <= high && g <= high && b <= high)
                    {
                        minx = x; miny = y;
                        absolute_x = x; absolute_y = y;
                        int xx = 0;
                        int yy = 0;
                        check = 0;
                        for (yy = y; yy <= y + 24 * 2; yy++)
                        {
                            for (xx = x; xx <= x + 24; xx++)
                            {
                                // This break leaves only the column loop. Rows past the bottom
                                // edge keep hitting it, so pixels outside the image are never
                                // read.
                                if (yy >= oBitmap.Size.Height || xx >= oBitmap.Size.Width)
                                    break;

                                pixelColor = oBitmap.GetPixel(xx, yy);
                                r = pixelColor.R;
                                g = pixelColor.G;
                                b = pixelColor.B;
                                if (r > high || g > high || b > high)
                                    continue;
                                else if ((xx - absolute_x) <= 2 && (yy - absolute_y) <= 2)
                                {
                                    absolute_x = ((xx > absolute_x) ? xx : absolute_x);
                                    absolute_y = ((yy > absolute_y) ? yy : absolute_y);
                                    check++;
                                }
                            }
                        }
                        if (check >= careawidth * careawidth * ratio)
                        {
                            // The top-left corner stays at the seed because this window never
                            // extends above or left of it.
                            result.Add(new Point(minx, miny));
                            result.Add(new Point(absolute_x, miny));
                            result.Add(new Point(absolute_x, absolute_y));
                            result.Add(new Point(minx, absolute_y));
                            break;
                        }
                    }
                }
                // check still holds the count of the accepted seed, so this test stops the row
                // loop right after a hit.
                if (check >= careawidth * careawidth * ratio)
                {
                    break;
                }
            }


            return result;
        }
        /// <summary>
        /// Returns 1 for a dark pixel (R, G and B all at most 180) and 0 otherwise, so callers can
        /// sum results to count dark pixels. Alpha is ignored.
        /// </summary>
        public static int chkColor(Color pixelColor)
        {
            int high = 180;
            int r = pixelColor.R;
            int g = pixelColor.G;
            int b = pixelColor.B;
            if (r <= high && g <= high && b <= high)
            {
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Variant of RecognitionCorner that reads through the locked FastBitmap and tests darkness
        /// with chkColor. With ydir 1 it scans rows y1 to y2-1; with ydir -1 it scans from y2 down
        /// to y1+1. Around each dark seed it examines a window reaching 25 pixels to each side,
        /// kept at least 10 pixels from every image edge, and grows the box in all directions. A
        /// box needs at least 65 counted pixels (12*12*0.45 = 64.8).
        /// </summary>
        public static List<Point> RecognitionCorner2(Bitmap oBitmap,FastBitmap oBitmap2, int x1, int x2, int y1, int y2,int ydir)
        {
            int x = 0;
            int y = 0;
            int check = 0;
            int absolute_x = 0;
            int absolute_y = 0;
            int minx = 0;
            int miny = 0;
            float ratio = 0.45f;
            int careawidth = 12;
            int width = oBitmap.Width;
            int height = oBitmap.Height;
            List<Point> result = new List<Point>();
            int idxx, jj;
            if (ydir == 1)
            {
                idxx = y1;
                jj = y2;
            }
            else { jj = y1; idxx = y2; }

            for (y = idxx; (ydir==1 ? y < jj : y > jj) ; y += ydir)
            {
                for (x = x1; x < x2; x++)
                {
                    // Out-of-range positions, such as row y2 equal to the height in the upward
                    // bottom scans, are skipped.
                    if(!(x < 0 || y < 0 || x >= width || y >= height))
                    {
                        Color pixelColor = oBitmap2.GetPixel(x, y);

                        if (chkColor(pixelColor) != 0)
                        {
                            minx = x; miny = y;
                            absolute_x = x; absolute_y = y;
                            int xx = 0;
                            int yy = 0;
                            check = 0;
                            int check_range = 25;
                            int check_e = 10;
                            int checky1 = (y - check_range > 0) ? y - check_range : 0;
                            int checkx1 = (x - check_range > 0) ? x - check_range : 0;
                            // Because of this clamping, a seed at (3, 3) gets a window starting at
                            // (10, 10).
                            if (checkx1 < check_e) checkx1 = check_e;
                            if (checky1 < check_e) checky1 = check_e;
                            
                            for (yy = checky1; yy <= y + check_range; yy++)
                            {
                                for (xx = checkx1; xx <= x + check_range; xx++)
                                {
                                    // Only the column loop exits here, so the 10-pixel bottom and
                                    // right margins are never sampled.
                                    if (yy >= height-check_e || xx >= width-check_e)
                                        break;
                                    if(yy>= 0 && xx >= 0)
                                    {
                                        pixelColor = oBitmap2.GetPixel(xx, yy);
                                        if (chkColor(pixelColor) == 0)
                                            continue;
                                        else if ((xx - absolute_x) <= 3 && (yy - absolute_y) <= 3)
                                        {
                                            // A candidate counts only if at least 3 of the 5
                                            // pixels in its row (xx-2 to xx+2) and at least 3 of
                                            // the 5 in its column are dark, itself included. This
                                            // rejects thin lines and isolated specks.
                                            int a1 = 0, a2 = 0;
                                            for (int i = xx - 2; i <= xx + 2; i++)
                                            {
                                                if (i >= 0 && i < width)
                                                    a1 += chkColor(oBitmap2.GetPixel(i, yy));
                                            }
                                            for (int i = yy - 2; i <= yy + 2; i++)
                                            {
                                                if (i >= 0 && i < height)
                                                    a2 += chkColor(oBitmap2.GetPixel(xx, i));
                                            }
                                            if (a1 < 3 || a2 < 3)
                                                continue;

                                            // Unlike in RecognitionCorner, the window reaches
                                            // above and left of the seed, so the top-left corner
                                            // can move too. An upward scan that first hits the
                                            // bottom of a mark can therefore still box all of it.
                                            if (xx < minx)
                                                minx = xx;
                                            if (yy < miny)
                                                miny = yy;
                                            absolute_x = ((xx > absolute_x) ? xx : absolute_x);
                                            absolute_y = ((yy > absolute_y) ? yy : absolute_y);
                                            check++;
                                        }
                                    }
                                    
                                }
                            }
                            

                            if (check >= careawidth * careawidth * ratio)
                            {
                                result.Add(new Point(minx, miny));
                                result.Add(new Point(absolute_x, miny));
                                result.Add(new Point(absolute_x, absolute_y));
                                result.Add(new Point(minx, absolute_y));
                                break;
                            }
                        }
                    }                    
                }
                if (check >= careawidth * careawidth * ratio)
                {
                    break;
                }
            }


            return result;
        }

        /// <summary>
        /// Counts dark segments crossing one sampled row, i_start_y + 10, from x = i_start_x + 40
        /// to i_start_x + 229. The loop steps by 2 but covers a single row because end_y is one
        /// past start_y. A segment starts at a dark pixel with at least 4 dark pixels among the
        /// next 8. It ends at a light pixel followed by more than 7 light pixels among the next 10.
        /// Reads reach i_start_x + 239 without bounds checks, so that span must lie inside the
        /// image.
        /// </summary>
        public static int getSkcount(Bitmap bmp ,FastBitmap oBitmap2,int i_start_x, int i_start_y)
        {
            int start_x = i_start_x + 40;
            int end_x = i_start_x + 230;
            int start_y = i_start_y + 10;
            int end_y = i_start_y + 11;

            int x1 = 0;
            int y1 = 0;
            int x2 = 0;
            int y2 = 0;
            bool isBlack = false;
            int a = 0;
            int xper = 0;
            bool chk1 = false;
            bool chk2 = false;
            for (int y = start_y; y < end_y; y += 2)
            {
                a = 0;
                for (int x = start_x; x < end_x; x++)
                {
                    Color pixelColor = oBitmap2.GetPixel(x, y);
                    if (chkColor(pixelColor) == 0)
                    {
                        // A light pixel inside a segment ends it only when the next 10 pixels are
                        // mostly light. Otherwise it falls through and is handled like a dark
                        // pixel, which bridges short gaps.
                        if (isBlack)
                        {
                            int cntbl2 = 0;
                            for (int xidx = x + 1; xidx <= x + 10; xidx++)
                            {
                                Color p2 = oBitmap2.GetPixel(xidx, y);
                                if (chkColor(p2) == 0)
                                    cntbl2++;
                            }
                            if (cntbl2 > 7)
                            {
                                isBlack = false;
                                continue;
                            }
                            
                        }
                        else
                        {
                            isBlack = false;
                            continue;
                        }
                    }

                    int cntbl = 0;
                    for (int xidx = x+1; xidx <= x + 8; xidx++)
                    {
                        Color p2 = oBitmap2.GetPixel(xidx, y);
                        if (chkColor(p2) != 0)
                            cntbl++;
                    }
                    // Fewer than 4 dark pixels ahead means this pixel cannot start or extend a
                    // segment. Inside a segment, the same 10-pixel look-ahead as above decides
                    // whether the segment ends.
                    if (cntbl < 4)
                    {

                        if (isBlack)
                        {
                            int cntbl2 = 0;
                            for(int xidx=x+1;xidx<=x+10;xidx++)
                            {
                                Color p2 = oBitmap2.GetPixel(xidx, y);
                                if (chkColor(p2) == 0)
                                    cntbl2++;
                            }
                            if (cntbl2 > 7)
                                isBlack = false;
                        }
                    }
                    else
                    {
                        if (!chk1 && x > x1+3)
                        {
                            x1 = x;
                            y1 = y;
                            chk1 = true;
                        }
                        if (x >= bmp.Width * 0.8 && x > xper+3)
                        {
                            x2 = x;
                            y2 = y;
                            chk2 = true;
                        }

                        // a rises only on entering a segment. For example, two bars at least 5
                        // pixels wide and 20 pixels apart give 2, while a 5-pixel gap inside one
                        // bar keeps the count at 1.
                        if(!isBlack)
                            a++;
                        isBlack = true;
                    }
                    xper = x;
                }
            }
            return a;
        }
        #endregion
    }
}
