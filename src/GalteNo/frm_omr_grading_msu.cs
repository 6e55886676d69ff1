namespace GalteNo
{
    /// <summary>
    /// 모의수능 OMR 채점: the 자격시험 grader for mock-exam tests (TS_TESTTYPE "msu") on the
    /// mock-exam sheets; the elective marked on a sheet is the TP_SELKWA it is scored against.
    /// </summary>
    public class frm_omr_grading_msu : frm_omr_grading_qex
    {
        public frm_omr_grading_msu() : base("msu", new[] { "10001", "10002", "10003", "10004", "10005" }, "수능영역:")
        {
            this.Name = "frm_omr_grading_msu";
            this.Text = "모의수능 OMR 채점";
        }
    }
}
