using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// Members the designer wires and the other files call. Those marked 준비 중 are written by the
    /// OMR 채점 issue.
    /// </summary>
    public partial class frm_omr_grading2 : Form
    {
        private void GradingProcess(ref Bitmap hbitmap)
        {
            // 준비 중
        }

        string getRandomString()
        {
            string returnRandoms = "";
            Random generator = new Random();
            for (int i = 0; i < 5; ++i)
                returnRandoms = returnRandoms + generator.Next(1, 99).ToString().PadLeft(2, '0');
            return returnRandoms;
        }

        private void OmrImageFile_Upload()
        {
            // 준비 중
        }

        private void btn_search_Click(object sender, EventArgs e) { notReady(); }
        private void btn_delete_Click(object sender, EventArgs e) { notReady(); }
        private void btn_delete_all_Click(object sender, EventArgs e) { notReady(); }
        private void btn_excel_Click(object sender, EventArgs e) { notReady(); }
        private void btn_excel_save_Click(object sender, EventArgs e) { notReady(); }
        private void btn_rotate180_Click(object sender, EventArgs e) { notReady(); }
        private void btn_name_search_Click(object sender, EventArgs e) { notReady(); }
        private void txt_search_name_KeyUp(object sender, KeyEventArgs e) { }
        private void cbo_CHEJUM_SelectedValueChanged(int row, string code, string name) { }
        private void lblTopDown_MouseDown(object sender, MouseEventArgs e) { }
        private void lblTopDown_MouseMove(object sender, MouseEventArgs e) { }

        private void btn_excel_cancel_Click(object sender, EventArgs e)
        {
            pnl_excel_option.Visible = false;
        }

        private void btn_scanner_select_Click(object sender, EventArgs e)
        {
            try
            {
                if (tw != null) tw.Select();
            }
            catch (Exception)
            {
            }
        }

        private void grd_testresult_CellEndEdit(int row, int col, string col_id)
        {
            var mm = new string[MUNHANG_CNT];
            var mx = new string[MUNHANG_CNT];
            OneRowCheJum(row, ref mm, ref mx);
        }

        private void grd_testresult_RowPosChanged(int row, int befrow)
        {
            // 준비 중
        }

        private void notReady()
        {
            MessageBox.Show("준비 중인 기능입니다.", "확인");
        }
    }
}
