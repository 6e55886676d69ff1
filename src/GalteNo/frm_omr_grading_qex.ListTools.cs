/*
 * Event handlers for the grading screen's result list, name search, image rotation and drag
 * splitter. Each one hands this form's own tables, grid and controls to OmrGrading, which holds
 * the shared logic. All the form keeps is the glue: which controls to pass and whether to redraw
 * the layout or image afterwards.
 */
using System;
using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// The result list's tools, shared with OMR 채점 through OmrGrading.
    /// </summary>
    public partial class frm_omr_grading_qex : Form
    {
        private void btn_delete_all_Click(object sender, EventArgs e)
        {
            OmrGrading.DeleteAll(tbtestresult, cbo_testsheet.SelectedItem);
        }

        private void grd_testresult_RowPosChanged(int row, int befrow)
        {
            OmrGrading.RowPosChanged(grd_testresult, row, befrow);
        }

        /// <summary>
        /// 채점방식: the scanner buttons serve the scanner only.
        /// </summary>
        private void cbo_CHEJUM_SelectedValueChanged(int row, string code, string name)
        {
            // Both scanner buttons follow the same test, so any 채점방식 code other than SCANNER
            // disables them together.
            btn_scanner_select.Enabled = code == "SCANNER";
            btn_dev_stop.Enabled = code == "SCANNER";
        }

        private void lblTopDown_MouseDown(object sender, MouseEventArgs e)
        {
            // mousePoint keeps the press point, and MouseMove measures the drag from it.
            mousePoint = e.Location;
        }

        private void lblTopDown_MouseMove(object sender, MouseEventArgs e)
        {
            // MoveSplit reports whether the split moved, and only then is the resize handler rerun
            // so the rest of the layout follows.
            if (OmrGrading.MoveSplit(grd_testresult, lblTopDown, pnl_start, pnlOMR, mousePoint, e))
                frm_omr_grading_Resize(sender, e);
        }

        // 상하반전
        private void btn_rotate180_Click(object sender, EventArgs e)
        {
            // The image is reloaded only when Rotate180 reports success, at the zoom chosen by the
            // three size radio buttons.
            if (OmrGrading.Rotate180(picOMR.Tag))
                Imagesize_change(picOMR.Tag.ToString(), OmrGrading.Zoom(rdo_OMR_BIG_1, rdo_OMR_BIG_2, rdo_OMR_BIG_4));
        }

        private void txt_search_name_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the button.
            if (e.KeyCode == Keys.Return) btn_name_search_Click(sender, e);
        }

        // 위치이동
        private void btn_name_search_Click(object sender, EventArgs e)
        {
            OmrGrading.FindName(tbtestresult, txt_search_name.Text);
        }

        private void make_excel_file(string fileName)
        {
            // The Excel and CSV exports take the same inputs: results, questions, MUNHANG_CNT and
            // the rdo_probox_excel choice.
            OmrGrading.WriteExcel(fileName, tbtestresult, tbtestprob, MUNHANG_CNT, rdo_probox_excel.Checked);
        }

        private void make_csv_file(string fileName)
        {
            OmrGrading.WriteCsv(fileName, tbtestresult, tbtestprob, MUNHANG_CNT, rdo_probox_excel.Checked);
        }
    }
}
