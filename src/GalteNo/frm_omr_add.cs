/*
 * Dialog that lists the active shared OMR sheets in a combo box. On 추가 it sends one save request
 * that copies the chosen sheet's fields under the user's branch. On "OK" it logs the addition,
 * asks the opening frm_omr_kind to refresh on the id the server returned, and closes. The caller
 * must set parentForm before 추가 is pressed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using classsDataTable;

namespace GalteNo
{
    /// <summary>
    /// OMR 추가: adds one of the shared sheets to the branch's list as its own row
    /// (O_ADD_GUBUN "ADD_DIRECT"), then refreshes the calling list.
    /// </summary>
    public class frm_omr_add : Form
    {
        /// <summary>
        /// Set by the caller. 추가 casts it to frm_omr_kind, so any other form, or null, makes the
        /// success path fail at the refresh call.
        /// </summary>
        public Form parentForm;

        private controllib.ctlCombo cbo_omr;
        private Button btn_add;
        /// <summary>
        /// Filled on Load and kept, so 추가 can find the full row behind the combo's selected O_IDX.
        /// </summary>
        private clsDataTable tbomrsheet = new clsDataTable();

        public frm_omr_add()
        {
            this.Name = "frm_omr_add";
            this.Text = "OMR 추가";
            this.Font = new Font("굴림", 9F);
            this.ClientSize = new Size(420, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;

            Label label1 = new Label { Text = "추가할 OMR", Location = new Point(15, 24), AutoSize = true };
            cbo_omr = new controllib.ctlCombo { Name = "cbo_omr", Location = new Point(100, 20), Size = new Size(300, 20) };
            btn_add = new Button { Name = "btn_add", Text = "추가", Location = new Point(320, 52), Size = new Size(80, 28) };
            btn_add.Click += btn_add_Click;
            this.Controls.AddRange(new Control[] { label1, cbo_omr, btn_add });
            this.Load += frm_omr_add_Load;
        }

        private void frm_omr_add_Load(object sender, EventArgs e)
        {
            // 공용 OMR 목록 (지점 "0")
            new dataConn().requestSData("/job_app/galteno/omrsheet_S01.aspx", "IN_M_BRANCH=0,IN_O_ACTIVE=1", ref tbomrsheet);
            // Each item pairs O_IDX as the code with O_NAME as the shown text. The first sheet is
            // preselected, so 추가 works without the user choosing.
            for (int i = 0; i < tbomrsheet.Rows.Count; i++)
                cbo_omr.Add(Operator.ToSafeString(tbomrsheet.Rows[i]["O_IDX"]), Operator.ToSafeString(tbomrsheet.Rows[i]["O_NAME"]));
            if (tbomrsheet.Rows.Count > 0)
                cbo_omr.SelectedItem = Operator.ToSafeString(tbomrsheet.Rows[0]["O_IDX"]);
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // No matching row, for example when the list came back empty, stops before any request
            // is sent.
            DataRow[] rows = tbomrsheet.Select("O_IDX = '" + cbo_omr.SelectedItem + "'");
            if (rows.Length == 0)
            {
                MessageBox.Show("추가할 OMR을 선택하여 주십시오.", "확인");
                return;
            }
            DataRow r = rows[0];
            // The record goes under key "2" of omrsheet_T01. O_IDX is left empty, while O_ORG_IDX
            // keeps the shared sheet's id and O_BRANCH is the user's branch. Only the name is
            // URI-escaped; the other fields are copied as read.
            string sJsonParam = "{\"omrsheet_T01\":[{\"2\":[{\r\n" +
                "    \"O_IDX\":\"\",\r\n" +
                "    \"O_ORG_IDX\":\"" + Operator.ToSafeString(r["O_IDX"]) + "\",\r\n" +
                "    \"O_BRANCH\":\"" + dataConn.M_BRANCH + "\",\r\n" +
                "    \"O_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(r["O_NAME"])) + "\",\r\n" +
                "    \"O_ACTIVE\":\"1\",\r\n" +
                "    \"GU_BUN\":\"" + Operator.ToSafeString(r["GU_BUN"]) + "\",\r\n" +
                "    \"O_TYPE\":\"" + Operator.ToSafeString(r["O_TYPE"]) + "\",\r\n" +
                "    \"O_GYOSI\":\"" + Operator.ToSafeString(r["O_GYOSI"]) + "\",\r\n" +
                "    \"O_PAPERSIZE\":\"" + Operator.ToSafeString(r["O_PAPERSIZE"]) + "\",\r\n" +
                "    \"O_ADD_GUBUN\":\"ADD_DIRECT\"\r\n" +
                "}]}]}";

            DataTable tblResult = new dataConn().requestData("/job_app/galteno/omrsheet_T01.aspx", sJsonParam);
            // Only row 0 of the reply is read. Anything but "OK" in RESULT shows DESCRIPTION and
            // leaves the dialog open for another try.
            if (Operator.ToSafeString(tblResult.Rows[0]["RESULT"]) != "OK")
            {
                MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(tblResult.Rows[0]["DESCRIPTION"]) + "]");
                return;
            }

            // After logging, the new sheet's id from RESULT_VALUE is handed to the list's refresh
            // before the dialog closes.
            dataConn.AddLog(this.Text + ":추가", "O_IDX=" + Operator.ToSafeString(r["O_IDX"]));
            ((frm_omr_kind)parentForm).refresh(Operator.ToSafeString(tblResult.Rows[0]["RESULT_VALUE"]));
            this.Close();
        }
    }
}
