using System.Windows.Forms;

namespace GalteNo
{
    public partial class frmPopGetPhoneExcel : Form
    {
        /// <summary>
        /// 엑셀 파일 읽기: written by the 학생정보 가져오기 issue (준비 중).
        /// </summary>
        private void get_info_from_excel()
        {
            MessageBox.Show("준비 중인 기능입니다.", "확인");
        }
    }
}
