using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// 이용료 결제 / 포인트 충전. Written by its own issue; for now only what its callers set.
    /// </summary>
    public class frm_payment : Form
    {
        public Form parentForm;
        public string PAY_GB = string.Empty;

        public frm_payment()
        {
            this.Name = "frm_payment";
            this.Text = "이용료 결제";
        }
    }
}
