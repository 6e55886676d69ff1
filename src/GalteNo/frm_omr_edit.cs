/*
 * Loads the image of sheet O_IDX from the local image folder, downloading it from the sheet server
 * the first time, and shows it. On 저장 it draws the typed title into a band at the top of a copy
 * and saves the copy as a new PNG. It then uploads the PNG to the branch's folder and records the
 * stored name with EDIT_YN "Y" through omrsheet_T01. Finally it refreshes the calling
 * frm_omr_kind. The caller must set O_IDX, EDIT_YN, O_ADD_GUBUN and parentForm before Show,
 * because Load and 저장 read them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;
using classsDataTable;

namespace GalteNo
{
    /// <summary>
    /// 타이틀 편집: prints a new title at the top of a copy of the sheet image and keeps that copy as
    /// the branch's own image (EDIT_YN "Y"), then refreshes the calling list.
    /// </summary>
    public class frm_omr_edit : Form
    {
        public Form parentForm;
        public string O_IDX = string.Empty;
        public string EDIT_YN = string.Empty;
        public string OMR_KIND = string.Empty;
        public string O_ADD_GUBUN = string.Empty;

        /// <summary>
        /// Local folder used both for cached sheet images and for the PNGs that 저장 writes.
        /// </summary>
        private String imagepath = "c:\\GalteNo\\o_img_file\\";
        private TextBox txt_title;
        private Button btn_save;
        private PictureBox pic_omr;

        public frm_omr_edit()
        {
            this.Name = "frm_omr_edit";
            this.Text = "타이틀 편집";
            this.Font = new Font("굴림", 9F);
            this.ClientSize = new Size(560, 760);
            this.StartPosition = FormStartPosition.CenterScreen;

            Label label1 = new Label { Text = "타이틀", Location = new Point(15, 19), AutoSize = true };
            txt_title = new TextBox { Name = "txt_title", Location = new Point(70, 15), Width = 370 };
            btn_save = new Button { Name = "btn_save", Text = "저장", Location = new Point(455, 11), Size = new Size(90, 28) };
            pic_omr = new PictureBox { Name = "pic_omr", Location = new Point(15, 50), Size = new Size(530, 700), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            btn_save.Click += btn_save_Click;
            this.Controls.AddRange(new Control[] { label1, txt_title, btn_save, pic_omr });
            this.Load += frm_omr_edit_Load;
        }

        private void frm_omr_edit_Load(object sender, EventArgs e)
        {
            clsDataTable tb = new clsDataTable();
            // The branch's list is fetched with IN_O_ACTIVE sent empty. The sheet is then picked
            // out of it by O_IDX on this side.
            new dataConn().requestSData("/job_app/galteno/omrsheet_S01.aspx", "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_O_ACTIVE=", ref tb);
            DataRow[] rows = tb.Select("O_IDX = '" + O_IDX + "'");
            // An O_IDX not found in the list leaves the picture empty, and 저장 then stops after the
            // title check.
            if (rows.Length == 0) return;

            string fullname = imagepath + Operator.ToSafeString(rows[0]["O_IMG_FILE"]);
            // A file already in the folder is used as it is, so only the first open of a sheet
            // downloads it.
            if (!File.Exists(fullname))
            {
                // 편집된 OMR과 직접 추가한 OMR은 지점별 폴더에 있다
                string folder = (EDIT_YN == "Y" || O_ADD_GUBUN == "ADD_DIRECT") ? "branch/" + dataConn.M_BRANCH + "/" : "";
                // The server root comes from the SheetServer setting in App.config. Edited and
                // directly added sheets are fetched from the branch folder, others from the common
                // folder.
                new WebClient().DownloadFile(dataConn.Setting("SheetServer", "http://admin.sheetserver.example") + "/OmrRead/OmrFile/OmrSettingFile/" + folder + Operator.ToSafeString(rows[0]["O_IMG_FILE"]), fullname);
            }
            // The image is copied into a new Bitmap inside the using block, so the file is closed
            // afterwards and can later be replaced or copied over.
            using (FileStream fs = new FileStream(fullname, FileMode.Open, FileAccess.Read))
                pic_omr.Image = new Bitmap(Image.FromStream(fs));
        }

        /// <summary>
        /// The title band at the top of the sheet, between the corner boxes, is cleared and the
        /// title is written in its middle.
        /// </summary>
        private Bitmap drawTitle(Image sheet, string title)
        {
            Bitmap copy = new Bitmap(sheet);
            using (Graphics g = Graphics.FromImage(copy))
            {
                // The band is proportional to the image. For a 1200 by 1700 image it starts at x
                // 168, y 127.5 and is 864 wide and 68 high.
                RectangleF band = new RectangleF(copy.Width * 0.14f, copy.Height * 0.075f, copy.Width * 0.72f, copy.Height * 0.04f);
                g.FillRectangle(Brushes.White, band);
                // The font height is 60% of the band height in pixels, so the title scales with
                // the image: a 68 pixel band gives 40.8 pixel text.
                using (Font font = new Font("굴림", band.Height * 0.6f, FontStyle.Bold, GraphicsUnit.Pixel))
                using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(title, font, Brushes.Black, band, center);
            }
            return copy;
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            if (txt_title.Text.Trim() == "")
            {
                MessageBox.Show("타이틀을 입력하여 주십시오.", "확인");
                return;
            }
            // Without a loaded image there is nothing to draw on, so nothing is saved or sent.
            if (pic_omr.Image == null) return;

            // A new name, so the list does not show an older copy kept in the image folder.
            string filename = "title_" + O_IDX + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
            string fullname = imagepath + filename;
            using (Bitmap titled = drawTitle(pic_omr.Image, txt_title.Text.Trim()))
                titled.Save(fullname, ImageFormat.Png);

            WebClient wClient = new WebClient();
            wClient.Encoding = System.Text.Encoding.UTF8;
            Uri serverPath = new Uri(dataConn.Setting("SheetServer", "http://admin.sheetserver.example") + "/job_app/galteno/omr_imagefile_upload.aspx?file_path=/OmrRead/OmrFile/OmrSettingFile/branch/" + dataConn.M_BRANCH + "/");
            // The upload page's reply, with newlines removed, is the name the server stored. When
            // it differs from the local name, the PNG is also copied under the stored name. That
            // way a later Load finds the file the database points to without downloading it.
            string stored = System.Text.Encoding.UTF8.GetString(wClient.UploadFile(serverPath, "POST", fullname)).Replace("\n", "");
            if (stored != filename) File.Copy(fullname, imagepath + stored, true);

            // The update goes under key "3" with the stored name URI-escaped. EDIT_YN "Y" makes a
            // later Load look in the branch folder.
            string sJsonParam = "{\"omrsheet_T01\":[{\"3\":[{\r\n" +
                "    \"O_IDX\":\"" + O_IDX + "\",\r\n" +
                "    \"O_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n" +
                "    \"O_IMG_FILE\":\"" + Uri.EscapeUriString(stored) + "\",\r\n" +
                "    \"EDIT_YN\":\"Y\"\r\n" +
                "}]}]}";
            DataTable tblResult = new dataConn().requestData("/job_app/galteno/omrsheet_T01.aspx", sJsonParam);
            // Only row 0 of the reply is read. On failure DESCRIPTION is shown and the form stays
            // open, though the PNG has already been saved and uploaded.
            if (Operator.ToSafeString(tblResult.Rows[0]["RESULT"]) != "OK")
            {
                MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(tblResult.Rows[0]["DESCRIPTION"]) + "]");
                return;
            }

            // The log holds the title as typed. The list is refreshed on the same O_IDX, since an
            // edit keeps the sheet's id.
            dataConn.AddLog(this.Text + ":저장", "O_IDX=" + O_IDX + ",TITLE=" + txt_title.Text);
            ((frm_omr_kind)parentForm).refresh(O_IDX);
            this.Close();
        }
    }
}
