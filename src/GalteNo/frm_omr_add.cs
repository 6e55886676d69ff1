using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// OMR 추가. Written by its own issue; for now only what frm_omr_kind sets.
    /// </summary>
    public class frm_omr_add : Form
    {
        public Form parentForm;

        public frm_omr_add()
        {
            this.Name = "frm_omr_add";
            this.Text = "OMR 추가";
        }
    }
}
