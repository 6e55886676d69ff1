using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using classsDataTable;
using Xunit;

namespace GalteNo.Tests
{
    [Collection("server")]
    public class OmrKindTests : FormTest
    {
        const string ImagePath = "c:\\GalteNo\\o_img_file\\";

        /// <summary>A white portrait sheet with four black corner boxes and rows of bubbles.</summary>
        public static string MakeSheetImage(string name)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            using (Bitmap bmp = new Bitmap(1035, 1470))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                foreach (Point p in new[] { new Point(30, 30), new Point(975, 30), new Point(975, 1410), new Point(30, 1410) })
                    g.FillRectangle(Brushes.Black, p.X, p.Y, 30, 30);
                for (int row = 0; row < 10; row++)
                    for (int col = 0; col < 5; col++)
                        g.DrawEllipse(Pens.Black, 200 + col * 25, 300 + row * 30, 14, 20);
                bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            return file;
        }

        static frm_omr_kind Open(frmFrame frame)
        {
            Ui.Click(frame, "lbl_menu_omr_kind_Click");
            return Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_omr_kind>().Single();
        }

        static int RowOf(frm_omr_kind kind, string name)
        {
            clsDataTable tb = kind.tbomrsheet;
            for (int i = 0; i < tb.Rows.Count; i++)
                if (tb.Rows[i]["O_NAME"].ToString() == name) return i;
            return -1;
        }

        static void Select(frm_omr_kind kind, int row)
        {
            kind.tbomrsheet.RowPosition = row;
            Ui.Call(kind, "grd_omr_kind_RowPosChanged", row, -1);
        }

        [Fact]
        public void AddedSheetKeepsItsImageAndBubblesAndIsDeleted()
        {
            frmLogin login = new frmLogin();
            frmFrame frame = StartTests.LogIn(login);
            frm_omr_kind kind = Open(frame);

            // 추가, then 찾기 (which copies the picked image into the image folder), then 저장.
            string image = MakeSheetImage("omr-kind-test.png");
            Ui.Click(kind, "btn_add_Click");
            Ui.Field<TextBox>(kind, "txt_O_NAME").Text = "테스트 OMR";
            Ui.Field<TextBox>(kind, "txt_O_IMG_FILE").Text = "omr-kind-test.png";
            File.Copy(image, ImagePath + "omr-kind-test.png", true);
            // 찾기 of a file whose name the image folder already holds replaces that copy.
            Ui.Picking(image, () => Ui.Click(kind, "btn_img_open_Click"));
            Assert.NotNull(Ui.Field<PictureBox>(kind, "pic_omr").Image);
            Assert.Equal(new[] { "저장 완료" }, Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_save_Click")));
            // Once saved, the row counts as saved: 설정 opens at once.
            Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_setting_Click")));
            Application.OpenForms.OfType<frm_omr_setting>().Last().Close();

            // Chosen again after a fresh list, the image comes back from the server.
            File.Delete(ImagePath + "omr-kind-test.png");
            kind.getData();
            int row = RowOf(kind, "테스트 OMR");
            Select(kind, row);
            Assert.NotNull(Ui.Field<PictureBox>(kind, "pic_omr").Image);
            string oIdx = kind.tbomrsheet.Rows[row]["O_IDX"].ToString();

            // 설정: three bubbles of question 1 and one info item, saved and read back.
            Ui.Click(kind, "btn_setting_Click");
            frm_omr_setting setting = Application.OpenForms.OfType<frm_omr_setting>().Last();
            Ui.Field<TextBox>(setting, "txtJisunda").Text = "3";
            Ui.Click(setting, "btn_create_bogi_munhang_Click");
            Ui.Call(setting, "picOMR_MouseDown", setting, new MouseEventArgs(MouseButtons.Left, 1, 200, 300, 0));
            Ui.Click(setting, "btn_infoitem_add_Click");
            DataTableRow(setting, "학번", "1", "8");
            Assert.Equal(new[] { "저장 완료" }, Ui.Answering(DialogResult.OK, () => Ui.Click(setting, "btn_save_Click")));
            setting.Close();

            frm_omr_setting again = new frm_omr_setting { O_IDX = oIdx, O_IMG_FILE = kind.tbomrsheet.Rows[row]["O_IMG_FILE"].ToString(), IMG_PATH = ImagePath };
            again.Show();
            var bubbles = Ui.Field<PictureBox>(again, "picOMR").Controls.OfType<CtrBogi>().OrderBy(b => b.Left).ToList();
            Assert.Equal(new[] { "1", "2", "3" }, bubbles.Select(b => b.BogiIndex));
            Assert.Equal(new[] { 200, 225, 250 }, bubbles.Select(b => b.Left));
            Assert.All(bubbles, b => Assert.Equal(300, b.Top));
            clsDataTable items = Ui.Field<clsDataTable>(again, "tbInfoItem");
            Assert.Equal("학번", items.Rows[0]["O_ITEM"].ToString());
            again.Close();

            // 인쇄 goes to the printer (a CUPS PDF printer here), 다운로드 to the chosen file.
            string pdfs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            int printed = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
            Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_print_Click"));
            for (int i = 0; i < 100 && (!Directory.Exists(pdfs) || Directory.GetFiles(pdfs).Length == printed); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(printed + 1, Directory.GetFiles(pdfs).Length);

            // A second sheet of the same name (spaces aside) is refused.
            Ui.Click(kind, "btn_add_Click");
            Ui.Field<TextBox>(kind, "txt_O_NAME").Text = "테스트OMR";
            Assert.Equal(new[] { "동일한 이름의 OMR 종류명이 이미 있습니다." }, Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_save_Click")));
            Ui.Click(kind, "btn_cancel_Click");

            // 삭제 then 저장 removes it.
            Select(kind, RowOf(kind, "테스트 OMR"));
            Ui.Answering(DialogResult.Yes, () => Ui.Click(kind, "btn_del_Click"));
            Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_save_Click"));
            kind.getData();
            Assert.Equal(-1, RowOf(kind, "테스트 OMR"));
            frame.Close();
            login.Close();
        }

        [Fact]
        public void SharedLandscapeSheetOpensInSettingAtItsOwnProportions()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin());
            frm_omr_kind kind = Open(frame);
            Select(kind, RowOf(kind, "기본 OMR 20문항"));
            Ui.Click(kind, "btn_setting_Click");
            frm_omr_setting setting = Application.OpenForms.OfType<frm_omr_setting>().Last();

            // The sheet keeps its landscape shape, and each saved bubble lies on its red drawn one.
            PictureBox pic = Ui.Field<PictureBox>(setting, "picOMR");
            Bitmap sheet = (Bitmap)pic.Image;
            Assert.Equal(new Size(1470, 1035), sheet.Size);
            Assert.All(pic.Controls.OfType<CtrBogi>(), b => Assert.Contains(Enumerable.Range(0, 3), dx =>
                sheet.GetPixel(b.Left + dx, b.Top + 10).R > 150 && sheet.GetPixel(b.Left + dx, b.Top + 10).G < 150));

            // Info and question bubbles selected together are refused on Delete, and none goes.
            List<CtrBogi> bubbles = pic.Controls.OfType<CtrBogi>().ToList();
            bubbles.First(b => b.Gubun == "info").Selected = true;
            bubbles.First(b => b.Gubun == "munhang").Selected = true;
            Message msg = new Message();
            Assert.Equal(new[] { "시험 및 개인정보 보기와 문항정보 보기를 함께 삭제하실 수는 없습니다." },
                Ui.Answering(DialogResult.OK, () => Ui.Call(setting, "ProcessCmdKey", msg, Keys.Delete)));
            Assert.Equal(bubbles.Count, pic.Controls.OfType<CtrBogi>().Count());

            // Info item 2 can't go while 3 stays, though question 2 has the same number.
            bubbles.ForEach(b => b.Selected = b.Gubun == "info" && b.Bunho == "2");
            Assert.Equal(new[] { "가장 큰 번호부터 삭제하실 수 있습니다." },
                Ui.Answering(DialogResult.OK, () => Ui.Call(setting, "ProcessCmdKey", msg, Keys.Delete)));
            Assert.Equal(bubbles.Count, pic.Controls.OfType<CtrBogi>().Count());

            // 문항 복사 of info bubbles pastes none of them.
            Ui.Click(setting, "btn_copy_bogi_munhang_Click");
            Ui.Call(setting, "picOMR_MouseDown", setting, new MouseEventArgs(MouseButtons.Left, 1, 700, 100, 0));
            Assert.Equal(bubbles.Count, pic.Controls.OfType<CtrBogi>().Count());
        }

        [Fact]
        public void ListStartsOnItsFirstRowAndASharedSheetIsRenamedForTheAcademy()
        {
            frmLogin login = new frmLogin();
            frmFrame frame = StartTests.LogIn(login);
            frm_omr_kind kind = Open(frame);

            // Unclicked, the buttons act on the first row or say what is missing.
            string first = kind.tbomrsheet.Rows[0]["O_NAME"].ToString();
            Assert.Equal(new[] { "좌측목록에서 OMR을 선택하여주십시오." }, Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_editomr_Click")));
            Ui.Click(kind, "btn_setting_Click");
            Assert.Equal("[" + first + "] OMR 설정", Application.OpenForms.OfType<frm_omr_setting>().Last().Text);
            Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_print_Click"));
            Assert.EndsWith(kind.tbomrsheet.Rows[0]["O_IMG_FILE"].ToString(), Ui.Field<string>(kind, "print_imagefilename"));

            // 저장 of a renamed shared sheet keeps the new name, after 검색 and after a new login.
            Select(kind, RowOf(kind, "모의수능 한국사 OMR"));
            Ui.Field<TextBox>(kind, "txt_O_NAME").Text = "한국사 모의고사 OMR";
            Assert.Equal(new[] { "저장 완료" }, Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_save_Click")));
            Ui.Click(kind, "btn_search_Click");
            Assert.True(RowOf(kind, "한국사 모의고사 OMR") >= 0);
            Ui.Answering(DialogResult.Yes, () => Ui.Click(frame, "lbl_menu_logout_Click"));
            kind = Open(StartTests.LogIn(login));
            Assert.True(RowOf(kind, "한국사 모의고사 OMR") >= 0);

            // On the empty 사용안함 list 타이틀 편집 says what is missing and the program goes on.
            Ui.Field<ComboBox>(Ui.Field<controllib.ctlCombo>(kind, "cbo_use_yn"), "comboBox1").SelectedIndex = 1;
            Assert.Equal(0, kind.tbomrsheet.Rows.Count);
            Assert.Equal(new[] { "좌측목록에서 OMR을 선택하여주십시오." }, Ui.Answering(DialogResult.OK, () => Ui.Click(kind, "btn_editomr_Click")));
        }

        static void DataTableRow(frm_omr_setting setting, string item, string start, string end)
        {
            clsDataTable items = Ui.Field<clsDataTable>(setting, "tbInfoItem");
            items.Rows[items.Rows.Count - 1]["O_ITEM"] = item;
            items.Rows[items.Rows.Count - 1]["O_ST_IDX"] = start;
            items.Rows[items.Rows.Count - 1]["O_EN_IDX"] = end;
        }
    }
}
