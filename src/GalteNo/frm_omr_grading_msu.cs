using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// 모의수능 OMR 채점. Written by its own issue; for now only what frmFrame sets.
    /// </summary>
    public class frm_omr_grading_msu : Form
    {
        public Form parentForm;

        public frm_omr_grading_msu()
        {
            this.Name = "frm_omr_grading_msu";
            this.Text = "모의수능 OMR 채점";
        }
    }
}
