/*
 * A UI test of OMR sheet title editing on frm_omr_kind, run against the shared local server.
 * Helpers open the screen, find rows in its tbomrsheet table and select a row the way the grid
 * does. Others open the title editor and measure the grey title band of the shown picture by
 * sampling pixels. The test adds shared sheet 1 for the branch, gives it a title and checks that
 * the title survives a reload. It then titles sheet 1 itself and logs in as another academy to
 * check that its list and picture are unchanged.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using classsDataTable;
using Xunit;

namespace GalteNo.Tests
{
    [Collection("server")]
    public class OmrEditTests : FormTest
    {
        static frm_omr_kind Open(frmFrame frame)
        {
            Ui.Click(frame, "lbl_menu_omr_kind_Click");
            return Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_omr_kind>().Single();
        }

        static int Row(frm_omr_kind kind, string column, string value)
        {
            clsDataTable tb = kind.tbomrsheet;
            // Scans from the bottom, so the last matching row wins; -1 means no row matched.
            for (int i = tb.Rows.Count - 1; i >= 0; i--)
                if (tb.Rows[i][column].ToString() == value) return i;
            return -1;
        }

        static void Select(frm_omr_kind kind, int row)
        {
            // Sets the position, then calls the row-change handler by hand as a grid click would,
            // so that row's picture is shown.
            kind.tbomrsheet.RowPosition = row;
            Ui.Call(kind, "grd_omr_kind_RowPosChanged", row, -1);
        }

        /// <summary>Grey pixels left in the title band of the picture (the seed sheets draw it grey).</summary>
        static int GreyInTitleBand(frm_omr_kind kind)
        {
            Bitmap image = (Bitmap)Ui.Field<PictureBox>(kind, "pic_omr").Image;
            int grey = 0;
            // Samples every fifth pixel across the middle 60% of the width, on one row at 9.5% of
            // the height. For example, a 1000-pixel-wide image gives x = 200, 205 … 795, 120
            // samples. A pixel counts when its red channel is exactly 160.
            for (int x = (int)(image.Width * 0.2); x < image.Width * 0.8; x += 5)
                if (image.GetPixel(x, (int)(image.Height * 0.095)).R == 160) grey++;
            return grey;
        }

        static void EditTitle(frm_omr_kind kind, string title)
        {
            Ui.Click(kind, "btn_editomr_Click");
            // Last picks the newest open editor, the one this click just opened.
            frm_omr_edit edit = Application.OpenForms.OfType<frm_omr_edit>().Last();
            Ui.Field<TextBox>(edit, "txt_title").Text = title;
            Ui.Click(edit, "btn_save_Click");
        }

        [Fact]
        public void AddedAndSharedSheetsGetTheBranchsOwnTitle()
        {
            frmLogin login = new frmLogin();
            frmFrame frame = StartTests.LogIn(login);
            frm_omr_kind kind = Open(frame);

            // OMR 추가 puts the shared sheet 1 in the list as the academy's own row.
            Ui.Click(kind, "btn_omr_add_Click");
            frm_omr_add add = Application.OpenForms.OfType<frm_omr_add>().Last();
            Ui.Click(add, "btn_add_Click");
            int added = Row(kind, "O_ADD_GUBUN", "ADD_DIRECT");
            Assert.True(added >= 0);
            Assert.Equal("100001", kind.tbomrsheet.Rows[added]["O_BRANCH"].ToString());

            // 타이틀 편집 on it: the list shows the sheet with the title, now and after a restart.
            Select(kind, added);
            // More than 50 grey samples before editing, and 0 after, shows the title now covers
            // the band.
            Assert.True(GreyInTitleBand(kind) > 50);
            EditTitle(kind, "1학기 중간고사");
            // O_IDX is read before getData reloads the list, so the same sheet can be found again
            // by its id.
            string addedIdx = kind.tbomrsheet.Rows[kind.tbomrsheet.RowPosition]["O_IDX"].ToString();
            Assert.Equal(0, GreyInTitleBand(kind));
            kind.getData();
            Select(kind, Row(kind, "O_IDX", addedIdx));
            Assert.Equal("Y", kind.tbomrsheet.Rows[kind.tbomrsheet.RowPosition]["EDIT_YN"].ToString());
            Assert.Equal(0, GreyInTitleBand(kind));

            // The shared sheet itself gets this academy's title too, and another academy's stays.
            Select(kind, Row(kind, "O_IDX", "1"));
            EditTitle(kind, "갈테노 모의고사");
            Assert.Equal(0, GreyInTitleBand(kind));
            Ui.Answering(DialogResult.Yes, () => Ui.Click(frame, "lbl_menu_logout_Click"));

            login.txt_m_id.Text = "other";
            login.txt_m_password.Text = "galteno5678";
            login.btn_login.PerformClick();
            // The newest visible frmFrame is taken as the other academy's.
            frm_omr_kind other = Open(Application.OpenForms.OfType<frmFrame>().Last(f => f.Visible));
            // The other academy has no ADD_DIRECT row, an empty EDIT_YN on sheet 1 and the grey
            // band still in place.
            Assert.Equal(-1, Row(other, "O_ADD_GUBUN", "ADD_DIRECT"));
            Select(other, Row(other, "O_IDX", "1"));
            Assert.Equal("", other.tbomrsheet.Rows[other.tbomrsheet.RowPosition]["EDIT_YN"].ToString());
            Assert.True(GreyInTitleBand(other) > 50);
        }
    }
}
