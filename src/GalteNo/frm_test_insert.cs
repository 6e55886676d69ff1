using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// 일반 시험입력 (bsc). Written by its own issue; for now only what frmFrame sets.
    /// </summary>
    public class frm_test_insert : Form
    {
        public frm_test_insert()
        {
            this.Name = "frm_test_insert";
            this.Text = "시험입력";
        }
    }
}
