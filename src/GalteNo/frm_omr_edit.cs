using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// OMR 타이틀 편집. Written by its own issue; for now only what frm_omr_kind sets.
    /// </summary>
    public class frm_omr_edit : Form
    {
        public Form parentForm;
        public string O_IDX = string.Empty;
        public string EDIT_YN = string.Empty;
        public string OMR_KIND = string.Empty;
        public string O_ADD_GUBUN = string.Empty;

        public frm_omr_edit()
        {
            this.Name = "frm_omr_edit";
            this.Text = "타이틀 편집";
        }
    }
}
