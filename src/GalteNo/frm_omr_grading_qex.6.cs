using System;
using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// Members the designer wires and the other files call, written by the 자격시험 OMR 채점 issue
    /// (준비 중).
    /// </summary>
    public partial class frm_omr_grading_qex : Form
    {
        private void btn_delete_all_Click(object sender, EventArgs e) { notReady(); }
        private void btn_rotate180_Click(object sender, EventArgs e) { notReady(); }
        private void btn_name_search_Click(object sender, EventArgs e) { notReady(); }
        private void txt_search_name_KeyUp(object sender, KeyEventArgs e) { }
        private void cbo_CHEJUM_SelectedValueChanged(int row, string code, string name) { }
        private void grd_testresult_RowPosChanged(int row, int befrow) { }
        private void lblTopDown_MouseDown(object sender, MouseEventArgs e) { }
        private void lblTopDown_MouseMove(object sender, MouseEventArgs e) { }
        private void make_excel_file(string fileName) { notReady(); }
        private void make_csv_file(string fileName) { notReady(); }

        private void notReady()
        {
            MessageBox.Show("준비 중인 기능입니다.", "확인");
        }
    }
}
