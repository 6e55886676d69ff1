using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// 문항분석표 (bsc). Written by its own issue; for now only what frm_report_print sets.
    /// </summary>
    public class frm_report_gb : Form
    {
        public Form parentForm;
        public string ts_idx = string.Empty;
        public string in_yyyymm_st = string.Empty;
        public string in_yyyymm_en = string.Empty;
        public string class_name = string.Empty;

        public frm_report_gb()
        {
            this.Name = "frm_report_gb";
            this.Text = "문항분석표";
        }
    }
}
