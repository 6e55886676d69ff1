/*
 * Matches one scanned sheet against the layout rows of tbomrsheet whose O_IDX equals omrIdx, tried
 * in ROWNO order, then reads its bubbles. For each layout row the scan is resized to that layout's
 * paper size, turned upright and straightened, either from four corner boxes (types containing F)
 * or from a timing-mark line. The loop stops at the first layout whose column counts come out
 * right, and that layout fills the O_* fields plus an offset and scale. Each row of tbomrbogi is
 * then placed through that offset and scale, its dark pixels are counted, and each dark bubble is
 * written into markingInfo, markingMunhang or markingMunhang2. The chosen layout gets ROWNO 0 so
 * the next sheet tries it first, and the straightened image is saved under SAVE_OMR_PATH with its
 * name in ImageTag. get4BoxSkcount relies on O_IDX, O_BOX_X1 and O_BOX_Y1, which Read sets just
 * before calling it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace GalteNo
{
    /// <summary>
    /// 채점: reads one scanned sheet against the OMR layouts of the chosen sheet (four-box or
    /// timing-mark sheets), saves the straightened image and gives the marks. The grading screens
    /// set the inputs, call Read and take the layout values and marks back.
    /// </summary>
    public class OmrReader
    {
        // 입력: the screen's layout tables, choices and counts
        public DataTable tbomrsheet;
        /// <summary>
        /// Bubble layout: each row gives a bubble's kind (O_GUBUN), its number counted from 1
        /// (O_BUNHO), the index written when it is marked (O_BOGIINDEX) and its layout position
        /// (O_TOP, O_LEFT); get4BoxSkcount also counts the gyosi rows.
        /// </summary>
        public DataTable tbomrbogi;
        /// <summary>
        /// Selects the layout rows of tbomrsheet; the value "10000" also makes every bubble box 14
        /// × 16 pixels instead of 16 × 20.
        /// </summary>
        public string omrIdx;
        /// <summary>
        /// With "SCANNER" the resized sheet is also saved as an _org.jpg, and files are named from
        /// STARTTIME and PICNUM; with any other value the saved image keeps the file name held in
        /// the input bitmap's Tag.
        /// </summary>
        public string chejum;
        /// <summary>
        /// Stripped of the characters / \ : * ? &lt; &gt; " | to form the folder part of ImageTag.
        /// </summary>
        public string sheetTitle;
        /// <summary>
        /// Folder of every saved image, joined to the file name with a backslash.
        /// </summary>
        public string SAVE_OMR_PATH;
        public string STARTTIME;
        /// <summary>
        /// Raised by one at the start of each Read and padded to four digits in scanner file names,
        /// so 7 gives STARTTIME_0007.jpg.
        /// </summary>
        public int PICNUM;
        /// <summary>
        /// These three switches set the dark test: color gives a per-channel limit of 150, else
        /// blackcolor 135, else 80; black needs 75 dark pixels, else blackcolor 60, else 30.
        /// </summary>
        public bool color;
        public bool blackcolor;
        public bool black;
        /// <summary>
        /// Length of markingMunhang; a munhang1 or munhang3 bubble whose question number falls past
        /// it is not recorded.
        /// </summary>
        public int MUNHANG_CNT;
        /// <summary>
        /// Offset added to munhang3 question numbers: with 20, bubble 3 lands in slot 22, that is,
        /// question 23.
        /// </summary>
        public int GA_MUNHANG_CNT;
        /// <summary>
        /// On timing sheets Read sets this to 5 px left of the last timing mark; sk_y is the row
        /// where that column scan starts.
        /// </summary>
        public int sk_x;
        public int sk_y;
        /// <summary>
        /// Column and vertical range of the extra column, which is counted only when a layout has
        /// O_ADDSKCNT above zero.
        /// </summary>
        public int addsk_x;
        public int addsk_y1;
        public int addsk_y2;
        /// <summary>설정's bubbles (O_GUBUN "munhang") are read as munhang1 / munhang3.</summary>
        public bool acceptMunhang;
        /// <summary>What joins two marks of one question.</summary>
        public string joinMarks = ",";

        // 출력: the layout the sheet matched, and its marks
        public string O_TYPE = string.Empty;
        /// <summary>
        /// Together with the image's orientation, chooses the size the sheet is resized to.
        /// </summary>
        public string O_PAPERSIZE = string.Empty;
        /// <summary>
        /// Reset to empty for each layout tried; on timing sheets it is filled only when a layout
        /// matches, while on four-box sheets it is filled before the layout's count is checked.
        /// </summary>
        public string O_IDX = string.Empty;
        public string O_GYOSI = string.Empty;
        /// <summary>
        /// Layout coordinates of the reference point and of the far edges; the found sheet's offset
        /// and scale are measured against them.
        /// </summary>
        public int O_BOX_X1;
        public int O_BOX_X2;
        public int O_BOX_Y1;
        public int O_BOX_Y2;
        /// <summary>
        /// Sizes of markingInfo and markingMunhang2.
        /// </summary>
        public int INFO_CNT;
        public int MUNHANG2_CNT;
        /// <summary>
        /// How many marks the timing line must hold, how many the column must hold, and how many
        /// the extra column must hold (0 skips that check).
        /// </summary>
        public int O_TMCNT;
        public int O_SKCNT;
        public int O_ADDSKCNT;
        /// <summary>
        /// One slot per info field: the marked index, or "*" once a second bubble of the same field
        /// is also dark.
        /// </summary>
        public string[] markingInfo;
        public string[] markingMunhang2;
        /// <summary>
        /// One slot per question: every dark index, in bubble-table order, joined by joinMarks.
        /// </summary>
        public string[] markingMunhang;
        public string[] markingMunhangOx;
        public int[] markingPointCount;
        /// <summary>
        /// Folder and file name of the saved, straightened image.
        /// </summary>
        public string ImageTag;

        public void Read(Bitmap hbitmap)
        {

            // Counted before naming, so a first read that starts from zero is numbered 0001.
            PICNUM++;
            string imageTag = Operator.ToSafeString(hbitmap.Tag);
            int imageWidth = 0;
            int imageHeight = 0;
            // The 1 × 1 placeholders make the first layout always resize; resizedImage keeps an
            // unturned copy for later layouts of the same size.
            Bitmap image = new Bitmap(1, 1);
            Bitmap resizedImage = new Bitmap(1, 1);
            int lineX1 = 0;
            int lineY1 = 0;
            int lineX2 = 0;
            int lineY2 = 0;
            // Column counts measured while trying an earlier timing layout; a later layout
            // expecting a different count is passed over without scanning again, because the same
            // image gave that count.
            int lastSkCount = 0;
            int lastAddSkCount = 0;
            int skX2 = 0;
            int skY2 = 0;
            int markCount = 0;
            int skew = 0;
            bool found = false;
            int left = 0;
            int top = 0;
            // Defaults used when the four corners are not all found.
            double scaleX = 1.003;
            double scaleY = 1.0;
            int X = 0;
            int Y = 0;
            // Corner searches look within 90 px of each edge.
            int cornerRange = 90;
            string savePath = string.Empty;
            FastBitmap fastBitmap = null;
            // Quotes are doubled for the filter, so a'b becomes 'a''b'. Ordering by ROWNO puts
            // first the layout that matched the previous sheet, because the end of Read sets that
            // layout's ROWNO to 0.
            DataRow[] sheetRows = tbomrsheet.Select("O_IDX = '" + (omrIdx ?? string.Empty).Replace("'", "''") + "'", "ROWNO ASC, O_IDX ASC");
            for (int i = 0; i < sheetRows.Length; i++)
            {
                O_TYPE = Operator.ToSafeString(sheetRows[i]["O_TYPE"]);
                O_PAPERSIZE = Operator.ToSafeString(sheetRows[i]["O_PAPERSIZE"]);
                // A landscape scan takes each size as width × height, and a portrait scan swaps
                // them. Four-box layouts (type holding F) know A4 and A4v, the others know A4a, A4
                // and B5; any other paper size keeps the size of the previous layout.
                if (hbitmap.Width > hbitmap.Height)
                {
                    if (O_TYPE.IndexOf("F") >= 0)
                    {
                        if (O_PAPERSIZE == "A4")
                        {
                            imageWidth = ClsImage.IMG_WIDTH;
                            imageHeight = ClsImage.IMG_HEIGHT;
                        }

                        if (O_PAPERSIZE == "A4v")
                        {
                            imageWidth = ClsImage.IMG_WIDTH;
                            imageHeight = ClsImage.IMG_HEIGHT;
                        }
                    }
                    else
                    {
                        if (O_PAPERSIZE == "A4a")
                        {
                            imageWidth = ClsImage2.IMG_WIDTH;
                            imageHeight = ClsImage2.IMG_HEIGHT;
                        }

                        if (O_PAPERSIZE == "A4")
                        {
                            imageWidth = ClsImage.IMG_WIDTH;
                            imageHeight = ClsImage.IMG_HEIGHT;
                        }

                        if (O_PAPERSIZE == "B5")
                        {
                            imageWidth = ClsImage2.IMG_WIDTH_B5;
                            imageHeight = ClsImage2.IMG_HEIGHT_B5;
                        }
                    }
                }
                else if (O_TYPE.IndexOf("F") >= 0)
                {
                    if (O_PAPERSIZE == "A4")
                    {
                        imageWidth = ClsImage.IMG_HEIGHT;
                        imageHeight = ClsImage.IMG_WIDTH;
                    }

                    if (O_PAPERSIZE == "A4v")
                    {
                        imageWidth = ClsImage.IMG_HEIGHT;
                        imageHeight = ClsImage.IMG_WIDTH;
                    }
                }
                else
                {
                    if (O_PAPERSIZE == "A4a")
                    {
                        imageWidth = ClsImage2.IMG_HEIGHT;
                        imageHeight = ClsImage2.IMG_WIDTH;
                    }

                    if (O_PAPERSIZE == "A4")
                    {
                        imageWidth = ClsImage.IMG_HEIGHT;
                        imageHeight = ClsImage.IMG_WIDTH;
                    }

                    if (O_PAPERSIZE == "B5")
                    {
                        imageWidth = ClsImage2.IMG_HEIGHT_B5;
                        imageHeight = ClsImage2.IMG_WIDTH_B5;
                    }
                }

                // A layout of the same size restarts from the unturned copy, because the previous
                // layout may have turned or rotated image.
                if (image.Width != imageWidth || image.Height != imageHeight)
                {
                    image = ClsImage.ResizeBitmap(hbitmap, imageWidth, imageHeight, InterpolationMode.HighQualityBicubic);
                    resizedImage = (Bitmap)image.Clone();
                }
                else
                {
                    image = (Bitmap)resizedImage.Clone();
                }

                O_IDX = "";
                O_GYOSI = "";
                if (O_TYPE.IndexOf("F") >= 0)
                {
                    List<Point>[] boxes = ClsImage.find4Box2(image, border: false, cornerRange);

                    // Saved before any turning, for example as STARTTIME_0007_org.jpg for the
                    // seventh sheet.
                    if (chejum == "SCANNER")
                    {
                        savePath = SAVE_OMR_PATH + "\\" + STARTTIME + "_" + PICNUM.ToString().PadLeft(4, '0') + "_org.jpg";
                        image.Save(savePath, ImageFormat.Jpeg);
                    }

                    // Each box's area comes from its first three points: width from point 0 to 1,
                    // height from point 1 to 2. The two largest boxes set the turn: 0 and 1 leave
                    // the image, 0 and 3 turn it 90°, 1 and 2 turn it 270°, 2 and 3 turn it 180°,
                    // and any other ranking leaves it as it is. With areas 400, 380, 100 and 90
                    // the sheet stays.
                    if (boxes[0].Count > 0 && boxes[1].Count > 0 && boxes[2].Count > 0 && boxes[3].Count > 0)
                    {
                        int[] boxAreas = new int[4]
                        {
                            (boxes[0][1].X - boxes[0][0].X) * (boxes[0][2].Y - boxes[0][1].Y),
                            (boxes[1][1].X - boxes[1][0].X) * (boxes[1][2].Y - boxes[1][1].Y),
                            (boxes[2][1].X - boxes[2][0].X) * (boxes[2][2].Y - boxes[2][1].Y),
                            (boxes[3][1].X - boxes[3][0].X) * (boxes[3][2].Y - boxes[3][1].Y)
                        };
                        if (boxAreas[0] > boxAreas[3] && boxAreas[0] > boxAreas[2] && boxAreas[1] > boxAreas[2] && boxAreas[1] > boxAreas[3])
                        {
                        }
                        else if (boxAreas[0] > boxAreas[1] && boxAreas[0] > boxAreas[2] && boxAreas[3] > boxAreas[1] && boxAreas[3] > boxAreas[2])
                        {
                            image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        }
                        else if (boxAreas[1] > boxAreas[0] && boxAreas[1] > boxAreas[3] && boxAreas[2] > boxAreas[0] && boxAreas[2] > boxAreas[3])
                        {
                            image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        }
                        else if (boxAreas[2] > boxAreas[0] && boxAreas[2] > boxAreas[1] && boxAreas[3] > boxAreas[0] && boxAreas[3] > boxAreas[1])
                        {
                            image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }
                    }
                    else if (image.Height > image.Width)
                    {
                        image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }

                    List<Point>[] corners = new List<Point>[4];
                    FastBitmap cornerBitmap = new FastBitmap(image);
                    cornerBitmap.LockImage();
                    // The top-left and top-right corners give the tilt. Corners (40, 50) and
                    // (1400, 56) give a skew of 6 and an angle of atan2(6, 1360) ≈ 0.25°, and the
                    // image is rotated back by −0.25°. Under 3 px of skew the image is not
                    // rotated.
                    corners[0] = ClsImage.RecognitionCorner2(image, cornerBitmap, 15, cornerRange, 15, cornerRange, 1);
                    corners[1] = ClsImage.RecognitionCorner2(image, cornerBitmap, image.Width - cornerRange, image.Width - 15, 15, cornerRange, 1);
                    if (corners[0].Count == 0 || corners[1].Count == 0)
                    {
                        cornerBitmap.UnlockImage();
                    }
                    else
                    {
                        cornerBitmap.UnlockImage();
                        skew = corners[1][0].Y - corners[0][0].Y;
                        if (Math.Abs(skew) >= 3)
                        {
                            float angle = (float)Math.Atan2((double)corners[1][0].Y - (double)corners[0][0].Y, (double)corners[1][0].X - (double)corners[0][0].X) * 180f / 3.14159f;
                            image = ClsImage.rotateImage(image, angle * -1f);
                        }
                    }

                    // When the whole sheet table has a single row, the layout values come from the
                    // first selected row; otherwise they come from the row being tried.
                    if (tbomrsheet.Rows.Count == 1)
                    {
                        O_IDX = Operator.ToSafeString(sheetRows[0]["O_IDX"]);
                        O_GYOSI = Operator.ToSafeString(sheetRows[0]["O_GYOSI"]);
                        O_BOX_X1 = Operator.ToSafeInt(sheetRows[0]["O_BOX_X1"]);
                        O_BOX_X2 = Operator.ToSafeInt(sheetRows[0]["O_BOX_X2"]);
                        O_BOX_Y1 = Operator.ToSafeInt(sheetRows[0]["O_BOX_Y1"]);
                        O_BOX_Y2 = Operator.ToSafeInt(sheetRows[0]["O_BOX_Y2"]);
                        INFO_CNT = Operator.ToSafeInt(sheetRows[0]["INFO_CNT"]);
                        MUNHANG2_CNT = Operator.ToSafeInt(sheetRows[0]["MUNHANG2_CNT"]);
                    }
                    else
                    {
                        skX2 = 0;
                        skY2 = 0;
                        O_IDX = Operator.ToSafeString(sheetRows[i]["O_IDX"]);
                        O_GYOSI = Operator.ToSafeString(sheetRows[i]["O_GYOSI"]);
                        O_BOX_X1 = Operator.ToSafeInt(sheetRows[i]["O_BOX_X1"]);
                        O_BOX_X2 = Operator.ToSafeInt(sheetRows[i]["O_BOX_X2"]);
                        O_BOX_Y1 = Operator.ToSafeInt(sheetRows[i]["O_BOX_Y1"]);
                        O_BOX_Y2 = Operator.ToSafeInt(sheetRows[i]["O_BOX_Y2"]);
                        INFO_CNT = Operator.ToSafeInt(sheetRows[i]["INFO_CNT"]);
                        MUNHANG2_CNT = Operator.ToSafeInt(sheetRows[i]["MUNHANG2_CNT"]);
                    }

                    // A fresh copy is needed because cornerBitmap holds the pixels from before the
                    // rotation.
                    fastBitmap = new FastBitmap(image);
                    fastBitmap.LockImage();
                    corners[0] = ClsImage.RecognitionCorner2(image, fastBitmap, 15, cornerRange, 15, cornerRange, 1);
                    corners[1] = ClsImage.RecognitionCorner2(image, fastBitmap, image.Width - cornerRange, image.Width - 15, 15, cornerRange, 1);
                    corners[2] = ClsImage.RecognitionCorner2(image, fastBitmap, image.Width - cornerRange, image.Width - 10, image.Height - cornerRange - 10, image.Height, -1);
                    corners[3] = ClsImage.RecognitionCorner2(image, fastBitmap, 15, cornerRange, image.Height - cornerRange, image.Height - 15, -1);

                    // left and top are how far the found top-left corner lies from the layout's,
                    // and the scales compare the found corner distances with the layout's. Corners
                    // at x 40 and 1400 against O_BOX_X1 30 and O_BOX_X2 1390 give left 10 and
                    // scaleX 1360 / 1360 × 1.003 = 1.003. When a corner is missing, these keep
                    // their earlier values.
                    if (corners[0].Count > 0 && corners[1].Count > 0 && corners[2].Count > 0 && corners[3].Count > 0)
                    {
                        left = corners[0][0].X - O_BOX_X1;
                        top = corners[0][0].Y - O_BOX_Y1;
                        double scaleCorrection = 1.003;
                        scaleX = (double)(corners[1][0].X - corners[0][0].X) / (double)(O_BOX_X2 - O_BOX_X1) * scaleCorrection;
                        scaleY = (double)(corners[3][0].Y - corners[0][0].Y) / (double)(O_BOX_Y2 - O_BOX_Y1);
                    }

                    // Start point of the column count: the found corner, or else the layout's own
                    // point.
                    if (corners[0].Count > 0)
                    {
                        X = corners[0][0].X;
                        Y = corners[0][0].Y;
                    }
                    else
                    {
                        X = O_BOX_X1;
                        Y = O_BOX_Y1;
                    }

                    // A layout matches when both the column count from the corner and the count of
                    // dark gyosi bubbles equal O_SKCNT. On a mismatch the copy is released unless
                    // this is the last layout; in that case its locked copy is then used to read
                    // the bubbles.
                    O_SKCNT = Operator.ToSafeInt(sheetRows[i]["O_SKCNT"]);
                    int skcount = ClsImage.getSkcount(image, fastBitmap, X, Y);
                    if (skcount != O_SKCNT)
                    {
                        if (i < sheetRows.Length - 1)
                        {
                            fastBitmap.UnlockImage();
                        }
                    }
                    else
                    {
                        skcount = get4BoxSkcount(image, fastBitmap, sheetRows, X, Y, scaleX, scaleY);
                        if (skcount != O_SKCNT)
                        {
                            if (i < sheetRows.Length - 1)
                            {
                                fastBitmap.UnlockImage();
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Timing sheets are read in landscape.
                    if (image.Width < image.Height)
                    {
                        image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }

                    O_TMCNT = Operator.ToSafeInt(sheetRows[i]["O_TMCNT"]);
                    O_SKCNT = Operator.ToSafeInt(sheetRows[i]["O_SKCNT"]);
                    O_ADDSKCNT = Operator.ToSafeInt(sheetRows[i]["O_ADDSKCNT"]);
                    // Layouts whose expected counts differ from counts already measured on this
                    // image are skipped.
                    if (lastSkCount != 0 && lastSkCount != O_SKCNT)
                    {
                        continue;
                    }

                    if (O_ADDSKCNT > 0 && lastAddSkCount != 0 && lastAddSkCount != O_ADDSKCNT)
                    {
                        continue;
                    }

                    // Type T looks for the timing line in the top eighth of the image; every other
                    // type looks in the bottom eighth.
                    found = ((!(O_TYPE == "T")) ? ClsImage2.findBottom(ref image, ref lineX1, ref lineY1, ref lineX2, ref lineY2, ref markCount, O_TMCNT) : ClsImage2.findTop(ref image, ref lineX1, ref lineY1, ref lineX2, ref lineY2, ref markCount, O_TMCNT));
                    // If the line was not accepted but held more than 10 marks, it is taken as
                    // tilted and the image is rotated back by 1.2 times its angle. With 10 or
                    // fewer marks, the line is looked for again after a half turn. A second
                    // failure moves on to the next layout.
                    if (!found)
                    {
                        if (markCount > 10)
                        {
                            skew = lineY2 - lineY1;
                            if (Math.Abs(skew) >= 3)
                            {
                                // Line ends (100, 900) and (1300, 910) give atan2(10, 1200) ≈
                                // 0.48°, so the image is rotated by about −0.57°.
                                float angle2 = (float)Math.Atan2((double)lineY2 - (double)lineY1, (double)lineX2 - (double)lineX1) * 180f / 3.14159f;
                                image = ClsImage2.rotateImage(image, angle2 * -1.2f);
                            }
                        }
                        else
                        {
                            image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }

                        found = ((!(O_TYPE == "T")) ? ClsImage2.findBottom(ref image, ref lineX1, ref lineY1, ref lineX2, ref lineY2, ref markCount, O_TMCNT) : ClsImage2.findTop(ref image, ref lineX1, ref lineY1, ref lineX2, ref lineY2, ref markCount, O_TMCNT));
                        if (!found)
                        {
                            continue;
                        }
                    }

                    skew = lineY2 - lineY1;
                    if (Math.Abs(skew) >= 3)
                    {
                        float angle3 = (float)Math.Atan2((double)lineY2 - (double)lineY1, (double)lineX2 - (double)lineX1) * 180f / 3.14159f;
                        image = ClsImage2.rotateImage(image, angle3 * -1.2f);
                        found = ((!(O_TYPE == "T")) ? ClsImage2.findBottom(ref image, ref lineX1, ref lineY1, ref lineX2, ref lineY2, ref markCount, O_TMCNT) : ClsImage2.findTop(ref image, ref lineX1, ref lineY1, ref lineX2, ref lineY2, ref markCount, O_TMCNT));
                    }

                    skX2 = 0;
                    skY2 = 0;
                    // The column is scanned 70 px wide, starting 5 px left of the last timing mark
                    // and running from sk_y to the bottom; skX2 and skY2 receive the top-left of
                    // its lowest mark.
                    sk_x = lineX2 - 5;
                    if (O_SKCNT > 0)
                    {
                        int tmSkCount = ClsImage2.getSkcount(ref image, sk_x, sk_y, ref skX2, ref skY2);
                        lastSkCount = tmSkCount;
                        if (tmSkCount != O_SKCNT)
                        {
                            continue;
                        }
                    }

                    // The extra column, when the layout has one, must hold exactly O_ADDSKCNT
                    // marks.
                    if (O_ADDSKCNT > 0)
                    {
                        int addSkcount = ClsImage2.getAddSkcount(ref image, addsk_x, addsk_y1, addsk_y2);
                        lastAddSkCount = addSkcount;
                        if (addSkcount != O_ADDSKCNT)
                        {
                            continue;
                        }
                    }

                    O_IDX = Operator.ToSafeString(sheetRows[i]["O_IDX"]);
                    O_GYOSI = Operator.ToSafeString(sheetRows[i]["O_GYOSI"]);
                    O_BOX_X1 = Operator.ToSafeInt(sheetRows[i]["O_BOX_X1"]);
                    O_BOX_X2 = Operator.ToSafeInt(sheetRows[i]["O_BOX_X2"]);
                    O_BOX_Y1 = Operator.ToSafeInt(sheetRows[i]["O_BOX_Y1"]);
                    O_BOX_Y2 = Operator.ToSafeInt(sheetRows[i]["O_BOX_Y2"]);
                    INFO_CNT = Operator.ToSafeInt(sheetRows[i]["INFO_CNT"]);
                    MUNHANG2_CNT = Operator.ToSafeInt(sheetRows[i]["MUNHANG2_CNT"]);
                    // The bubbles are read from this copy of the final image.
                    fastBitmap = new FastBitmap(image);
                    fastBitmap.LockImage();
                    // The first timing mark is the reference point. Line ends at x 100 and 1300
                    // against O_BOX_X1 95 and O_BOX_X2 1290 give left 5 and scaleX 1200 / 1195 ≈
                    // 1.004. scaleY compares the distance from the line to the lowest column mark
                    // with the layout height, and only when the layout has a column; otherwise it
                    // stays 0.999.
                    left = lineX1 - O_BOX_X1;
                    top = lineY1 - O_BOX_Y1;
                    scaleX = 1.0;
                    if (O_BOX_X2 - O_BOX_X1 != 0)
                    {
                        scaleX = (double)(lineX2 - lineX1) / (double)(O_BOX_X2 - O_BOX_X1);
                    }

                    scaleY = 0.999;
                    if (O_SKCNT > 0 && O_BOX_Y2 - O_BOX_Y1 != 0)
                    {
                        scaleY = (double)(skY2 - lineY1) / (double)(O_BOX_Y2 - O_BOX_Y1);
                        scaleY *= 0.9995;
                    }

                    X = lineX1;
                    Y = lineY1;
                    break;
                }
            }

            // The matched layout gets ROWNO 0 and every other row gets 1, so the next sheet's
            // Select tries the match first. When O_IDX matches no row, every row gets 1.
            for (int j = 0; j < tbomrsheet.Rows.Count; j++)
            {
                if (O_IDX == Operator.ToSafeString(tbomrsheet.Rows[j]["O_IDX"]))
                {
                    tbomrsheet.Rows[j]["ROWNO"] = "0";
                }
                else
                {
                    tbomrsheet.Rows[j]["ROWNO"] = "1";
                }
            }

            // Every bubble is shifted 2 px right before scaling.
            left += 2;
            int darkLimit = (color ? 150 : (blackcolor ? 135 : 80));
            int darkCount = 0;
            int darkNeeded = (black ? 75 : (blackcolor ? 60 : 30));
            // New arrays are made on each call, so marks from the previous sheet never carry over.
            markingInfo = new string[INFO_CNT];
            markingMunhang2 = new string[MUNHANG2_CNT];
            markingMunhang = new string[MUNHANG_CNT];
            markingMunhangOx = new string[MUNHANG_CNT];
            markingPointCount = new int[MUNHANG_CNT];
            Array.Clear(markingInfo, 0, INFO_CNT);
            Array.Clear(markingMunhang, 0, MUNHANG_CNT);
            Array.Clear(markingMunhangOx, 0, MUNHANG_CNT);
            for (int k = 0; k < tbomrbogi.Rows.Count; k++)
            {
                string gubun = tbomrbogi.Rows[k]["O_GUBUN"].ToString();
                int bunho = Convert.ToInt32(tbomrbogi.Rows[k]["O_BUNHO"]);
                string mhGubun = Operator.ToSafeString(tbomrbogi.Rows[k]["O_MH_GUBUN"]);
                string bogiIndex = tbomrbogi.Rows[k]["O_BOGIINDEX"].ToString();
                int bogiTop = Convert.ToInt32(tbomrbogi.Rows[k]["O_TOP"]);
                int bogiLeft = Convert.ToInt32(tbomrbogi.Rows[k]["O_LEFT"]);
                // The layout position plus the offset is scaled: O_TOP 300, top 5 and scaleY 1.002
                // give 305 × 1.002 = 305.61, cut to 305.
                int markTop = (int)(((double)bogiTop + (double)top) * scaleY);
                int markLeft = (int)(((double)bogiLeft + (double)left) * scaleX);
                darkCount = 0;
                int markWidth = 0;
                int markHeight = 0;
                if (omrIdx == "10000")
                {
                    markWidth = 14;
                    markHeight = 16;
                }
                else
                {
                    markWidth = 16;
                    markHeight = 20;
                }

                // The scanned box runs from 2 px below the bubble's top to markHeight below it,
                // and from 1 px left of it to markWidth right of it: 19 rows of 18 pixels for a 16
                // × 20 bubble. Pixels outside the image are skipped.
                for (int py = markTop + 2; py <= markTop + markHeight; py++)
                {
                    for (int px = markLeft - 1; px <= markLeft + markWidth; px++)
                    {
                        if (px < 0 || px >= image.Width)
                        {
                            continue;
                        }

                        // When no copy was locked, nothing is counted and no bubble is marked.
                        if (py >= 0 && py < image.Height && fastBitmap != null)
                        {
                            Color pixel = fastBitmap.GetPixel(px, py);
                            int red = pixel.R;
                            int green = pixel.G;
                            int blue = pixel.B;
                            // A pixel with one channel at least 30 above both others counts as
                            // white, so a strongly tinted pixel is not counted as dark.
                            if (red >= green + 30 && red >= blue + 30)
                            {
                                red = 255;
                                green = 255;
                                blue = 255;
                            }

                            if (green >= red + 30 && green >= blue + 30)
                            {
                                red = 255;
                                green = 255;
                                blue = 255;
                            }

                            if (blue >= red + 30 && blue >= green + 30)
                            {
                                red = 255;
                                green = 255;
                                blue = 255;
                            }

                            // Pixels that fall within these fixed colour ranges also count as
                            // white.
                            if ((green >= red + 15 && blue >= red + 15 && green >= blue + 5 && red >= 105 && red <= 115 && green >= 130 && green <= 140 && blue >= 100 && blue <= 110) || (red >= 95 && red <= 105 && green >= 140 && green <= 150 && blue >= 135 && blue <= 145) || (red >= 90 && red <= 100 && green >= 140 && green <= 150 && blue >= 95 && blue <= 105) || (red >= 80 && red <= 100 && green >= 137 && green <= 150 && blue >= 120 && blue <= 130) || (red >= 80 && red <= 100 && green >= 130 && green <= 143 && blue >= 110 && blue <= 120) || (red >= 65 && red <= 80 && green >= 130 && green <= 140 && blue >= 105 && blue <= 120))
                            {
                                red = 255;
                                green = 255;
                                blue = 255;
                            }

                            // A pixel is dark when all three channels are at or below darkLimit.
                            if (red <= darkLimit && green <= darkLimit && blue <= darkLimit)
                            {
                                darkCount++;
                                if (darkCount >= darkNeeded)
                                {
                                    // This break leaves only the current row, and the rows below
                                    // are still scanned; the outcome is the same, since the count
                                    // can only grow.
                                    break;
                                }
                            }
                        }
                    }
                }

                if (darkCount >= darkNeeded)
                {
                    // info and munhang2 keep a single answer: the first dark index, then "*" once
                    // a second bubble is dark.
                    if (gubun == "info")
                    {
                        bool alreadyMarked = false;

                        if (markingInfo[bunho - 1] != null)
                        {
                            alreadyMarked = true;
                        }

                        if (!alreadyMarked)
                        {
                            markingInfo[bunho - 1] = bogiIndex;
                        }
                        else
                        {
                            markingInfo[bunho - 1] = "*";
                        }
                    }

                    // munhang1 bubbles, and with acceptMunhang the munhang bubbles whose
                    // O_MH_GUBUN is "1", keep every dark index: marks on 2 and then 4 give "2,4"
                    // with the default joinMarks.
                    if ((gubun == "munhang1" || (acceptMunhang && gubun == "munhang" && mhGubun == "1")) && bunho <= MUNHANG_CNT)
                    {
                        bool alreadyMarked = false;

                        if (markingMunhang[bunho - 1] != null)
                        {
                            alreadyMarked = true;
                        }

                        if (!alreadyMarked)
                        {
                            markingMunhang[bunho - 1] = bogiIndex;
                        }
                        else
                        {
                            markingMunhang[bunho - 1] += joinMarks + bogiIndex;
                        }
                    }

                    if (gubun == "munhang2")
                    {
                        bool alreadyMarked = false;

                        if (markingMunhang2[bunho - 1] != null)
                        {
                            alreadyMarked = true;
                        }

                        if (!alreadyMarked)
                        {
                            markingMunhang2[bunho - 1] = bogiIndex;
                        }
                        else
                        {
                            markingMunhang2[bunho - 1] = "*";
                        }
                    }

                    // munhang3 bubbles, and with acceptMunhang the munhang bubbles whose
                    // O_MH_GUBUN is "2", go into slots after GA_MUNHANG_CNT. A later dark index
                    // overwrites an earlier one, so only the last dark index in table order stays.
                    if ((gubun == "munhang3" || (acceptMunhang && gubun == "munhang" && mhGubun == "2")) && bunho + GA_MUNHANG_CNT <= MUNHANG_CNT)
                    {
                        markingMunhang[bunho + GA_MUNHANG_CNT - 1] = bogiIndex;
                    }
                }
            }

            if (fastBitmap != null)
            {
                fastBitmap.UnlockImage();
                fastBitmap = null;
            }

            // A title such as "1학년: 국어" becomes "1학년 국어".
            string sheetFolder = sheetTitle.Replace("/", "").Replace("\\", "").Replace(":", "")
                .Replace("*", "")
                .Replace("?", "")
                .Replace("<", "")
                .Replace(">", "")
                .Replace("\"", "")
                .Replace("|", "");
            // Scanner sheets are named STARTTIME_NNNN.jpg; other sheets keep the name of their
            // source file.
            if (chejum == "SCANNER")
            {
                savePath = SAVE_OMR_PATH + "\\" + STARTTIME + "_" + PICNUM.ToString().PadLeft(4, '0') + ".jpg";
                image.Tag = sheetFolder + "\\" + STARTTIME + "_" + PICNUM.ToString().PadLeft(4, '0') + ".jpg";
            }
            else
            {
                savePath = SAVE_OMR_PATH + "\\" + Path.GetFileName(Operator.ToSafeString(hbitmap.Tag));
                image.Tag = sheetFolder + "\\" + Path.GetFileName(Operator.ToSafeString(hbitmap.Tag));
            }

            // The straightened image is saved as a JPEG and then disposed; the input bitmap is
            // left to the caller.
            image.Save(savePath, ImageFormat.Jpeg);
            ImageTag = image.Tag.ToString();
            image.Dispose();
        }

        #region 교시 영역 채점 후 마킹된 개수
        /// <summary>
        /// Counts how many gyosi bubbles of layout O_IDX are dark. The y position adds start_y
        /// before scaling, but the x position adds start_x after scaling. For example, O_TOP 120,
        /// O_BOX_Y1 100, start_y 50 and Yincper 1.01 give (120 − 100 + 50) × 1.01 = 70.7, cut to
        /// 70.
        /// </summary>
        private int get4BoxSkcount(Bitmap bmp, FastBitmap oBitmap2, DataRow[] dromrsheet, int start_x, int start_y, double Xincper, double Yincper)
        {
            int bMarkSum = 0;
            DataRow[] arromrbogi = tbomrbogi.Select("O_IDX = '" + O_IDX + "' AND O_GUBUN = 'gyosi'", "O_GUBUN ASC, O_BUNHO ASC, O_BOGIINDEX ASC");

            int bMarkCount = 0;

            // 연필 필터값 R130, G130, B130 으로 세팅
            int toolR = 130, toolG = 130, toolB = 130, dfMarkCount = 30;

            for (int i = 0; i < arromrbogi.Length; i++)
            {
                int iItem_y1 = (int)((Convert.ToInt32(arromrbogi[i]["O_TOP"]) - O_BOX_Y1 + start_y) * Yincper);
                int iItem_x1 = (int)((Convert.ToInt32(arromrbogi[i]["O_LEFT"]) - O_BOX_X1) * Xincper) + start_x;

                bMarkCount = 0;
                // Each bubble is checked as 15 × 15 pixels, starting 2 px below its top. Thirty
                // dark pixels (all channels at or below 130) mark it, and reaching 30 leaves both
                // loops.
                for (int y = iItem_y1 + 2; y <= iItem_y1 + 16; y++)
                {
                    for (int x = iItem_x1; x <= iItem_x1 + 14; x++)
                    {
                        if (x >= 0 && x < bmp.Width)
                        {
                            if (y >= 0 && y < bmp.Height)
                            {
                                Color color = oBitmap2.GetPixel(x, y);

                                int _R = color.R;
                                int _G = color.G;
                                int _B = color.B;

                                // Here a stronger tint is needed to count as white: red 45 above
                                // both others, or green or blue 35 above both others.
                                if (_R >= _G + 45 && _R >= _B + 45)
                                {
                                    _R = 255;
                                    _G = 255;
                                    _B = 255;
                                }
                                if (_G >= _R + 35 && _G >= _B + 35)
                                {
                                    _R = 255;
                                    _G = 255;
                                    _B = 255;
                                }
                                if (_B >= _R + 35 && _B >= _G + 35)
                                {
                                    _R = 255;
                                    _G = 255;
                                    _B = 255;
                                }

                                if (_R <= toolR && _G <= toolG && _B <= toolB)
                                {
                                    bMarkCount++;
                                    if (bMarkCount >= dfMarkCount) break;
                                }
                            }
                        }
                    }
                    if (bMarkCount >= dfMarkCount) break;
                }

                if (bMarkCount >= dfMarkCount) bMarkSum++;
            }

            return bMarkSum;
        }
        #endregion
    }
}
