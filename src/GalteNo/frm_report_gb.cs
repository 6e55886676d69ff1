/*
 * Shows a read-only table with one row per question of a test. The caller sets ts_idx, the month
 * range and class_name before showing the form. On Load the grid columns are defined, and
 * problist_S01.aspx is asked for the rows matching those values and the branch. The clsDataTable
 * filled by that request is then bound to the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using classsDataTable;

namespace GalteNo
{
    /// <summary>
    /// 문항분석표: for the test, months and class of 성적표인쇄, each question's answer, points and
    /// rate of correct answers over the stored results.
    /// </summary>
    public class frm_report_gb : Form
    {
        public Form parentForm;
        /// <summary>
        /// These four values are read only at Load, so changing them after the form is shown has no
        /// effect.
        /// </summary>
        public string ts_idx = string.Empty;
        public string in_yyyymm_st = string.Empty;
        public string in_yyyymm_en = string.Empty;
        public string class_name = string.Empty;

        private controllib.ctlGrid grd_problist;
        private clsDataTable tbproblist;

        public frm_report_gb()
        {
            this.Name = "frm_report_gb";
            this.Text = "문항분석표";
            this.Font = new Font("굴림", 9F);
            this.ClientSize = new Size(620, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
            grd_problist = new controllib.ctlGrid { Name = "grd_problist", Dock = DockStyle.Fill };
            this.Controls.Add(grd_problist);
            this.Load += frm_report_gb_Load;
        }

        private void frm_report_gb_Load(object sender, EventArgs e)
        {
            // Columns are rebuilt from scratch on each load. Each one maps a header to a field of
            // the returned rows, e.g. 정답률(%) to CORRECT_RATE.
            grd_problist.GridColumnClear(false);
            grd_problist.AddGridHeaderColumn("문항", "TP_NUMBER", 60, "center", "Text", false, true);
            grd_problist.AddGridHeaderColumn("정답", "TP_ANSWER", 60, "center", "Text", false, true);
            grd_problist.AddGridHeaderColumn("배점", "TP_BAEJUM", 60, "center", "Text", false, true);
            grd_problist.AddGridHeaderColumn("영역", "TP_AREA1", 150, "left", "Text", false, true);
            grd_problist.AddGridHeaderColumn("응시", "TOTAL_CNT", 70, "center", "Text", false, true);
            grd_problist.AddGridHeaderColumn("정답자", "CORRECT_CNT", 70, "center", "Text", false, true);
            grd_problist.AddGridHeaderColumn("정답률(%)", "CORRECT_RATE", 90, "center", "Text", false, true);

            // The table is tied to the grid before the request fills it by ref.
            tbproblist = new clsDataTable(grd_problist);
            // Only class_name goes through Uri.EscapeUriString, so its spaces and Korean letters
            // are sent as %-codes. The other values go in as they stand, and commas separate the
            // name=value pairs.
            string param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_TS_IDX=" + ts_idx + ",IN_YYYYMM_ST=" + in_yyyymm_st +
                ",IN_YYYYMM_EN=" + in_yyyymm_en + ",IN_CLASS_NAME=" + Uri.EscapeUriString(class_name);
            new dataConn().requestSData("/job_app/galteno/problist_S01.aspx", param, ref tbproblist);
            grd_problist.DataSource = tbproblist;
        }
    }
}
