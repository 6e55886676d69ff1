namespace GalteNo
{
    /// <summary>
    /// 시험입력: general tests (TS_TESTTYPE "bsc"), with a free question count and one question
    /// set; the 자격시험 시험입력 screen with its test type and a single form.
    /// </summary>
    public class frm_test_insert : frm_test_insert_qex
    {
        public frm_test_insert() : base("bsc", "일반:")
        {
            this.Name = "frm_test_insert";
            this.Text = "시험입력";
        }
    }
}
