/*
 * Maintains the list of OMR sheet kinds for the current branch. It loads rows from the server into
 * tbomrsheet, shows the selected row's fields and sheet image, and on save sends one added,
 * changed or deleted row back as JSON. Sheet images live in a local folder (imagepath): a row's
 * image is downloaded there when first shown, and a picked file is copied there. Printing,
 * download, upload and the setting forms all read the image from that folder. Row edits follow the
 * status the table holds ("I", "U", "D", or empty once saved), and the setting forms open only on
 * a saved row. Branches other than 100001 and 100002 have most editing controls hidden; for them,
 * only rows added through the add form stay editable.
 */
using System;
using System.Net;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;

namespace GalteNo
{
    public class frm_omr_kind : Form
    {
        /// <summary>
        /// Created anew for each print job in btn_print_Click, and given the page's Graphics in
        /// omrToPrint_PrintPage.
        /// </summary>
        private Cm Cm1;
        private controllib.ctlSBox ctlSBox1;
        private controllib.ctlCombo cbo_use_yn;
        private controllib.ctlGrid grd_omr_kind;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_omr_kind_name;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnl_detail;
        private System.Windows.Forms.PictureBox pic_omr;
        private System.Windows.Forms.TextBox txt_O_NAME;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_add;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_del;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_search;
        private System.Windows.Forms.Button btn_setting;
        private System.Windows.Forms.Button btn_download;
        private System.Windows.Forms.Button btn_print;
        private System.Windows.Forms.Panel pnl_search;
        private System.Windows.Forms.Button btn_img_open;
        private System.Windows.Forms.TextBox txt_O_IMG_FILE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private controllib.ctlCombo cbo_O_ACTIVE;
        private System.Windows.Forms.Button btn_setting_r;
        private System.Windows.Forms.Panel pnl_omr_type;
        private System.Windows.Forms.Label label12;
        private controllib.ctlCombo cbo_O_PAPERSIZE;
        private System.Windows.Forms.Label label8;
        private controllib.ctlCombo cbo_O_TYPE;
        private System.Windows.Forms.Button btn_editomr;
        private System.Windows.Forms.Button btn_omr_add;
        
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public frm_omr_kind()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        /// <summary>
        /// Table bound to grd_omr_kind. Its RowPosition is the current row that every button acts
        /// on. getData replaces it with a new instance, so a row taken before a reload belongs to
        /// the old table.
        /// </summary>
        public classsDataTable.clsDataTable tbomrsheet = null;
        /// <summary>
        /// Local cache folder for sheet images. File names from the grid and the name box are
        /// appended to it directly, so it must end with a separator.
        /// </summary>
        private String imagepath = "c:\\GalteNo\\o_img_file\\";
        /// <summary>
        /// Full path of the image to print. btn_print_Click sets it before printing starts, and
        /// omrToPrint_PrintPage reads it, since the handler gets the path no other way.
        /// </summary>
        private string print_imagefilename = "";

        #region 화면 이벤트

        /// <summary>
        /// initGrid runs first, so the filter combo already holds "1" when getData reads
        /// cbo_use_yn.SelectedItem for the query.
        /// </summary>
        private void frm_omr_kind_Load(object sender, EventArgs e)
        {
            this.initGrid();
            this.getData();
        }

        private void initGrid()
        {
            grd_omr_kind.GridColumnClear(true);
            grd_omr_kind.AddGridHeaderColumn("NO", "ROWNO", 38, "center", "Text", false, true, "");
            grd_omr_kind.AddGridHeaderColumn("분류", "CATE", 55, "center", "Text", false, true, "");
            grd_omr_kind.AddGridHeaderColumn("OMR 종류명", "O_NAME", 150, "center", "Text", false, true, "");
            grd_omr_kind.AddGridHeaderColumn("사용여부", "O_ACTIVE_NAME", 60, "center", "Text", false, true, "");
            // The width-0, hidden columns carry fields such as O_IDX, O_IMG_FILE, EDIT_YN,
            // OMR_KIND and O_ADD_GUBUN. The row handler and the buttons read these from the table.
            grd_omr_kind.AddGridHeaderColumn("", "O_IDX", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "O_ACTIVE", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "O_IMG_FILE", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "O_BRANCH", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "GU_BUN", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "O_TYPE", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "O_TYPE_NAME", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "O_PAPERSIZE", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "EDIT_YN", 0, "center", "Text", false, false, "");
            grd_omr_kind.AddGridHeaderColumn("", "OMR_KIND", 0, "center", "Text", false, false, "");

            grd_omr_kind.AddGridHeaderColumn("", "O_ADD_GUBUN", 0, "center", "Text", false, false, "");

            // Each combo maps a stored code to its display text, and the code is what is written
            // back to the row and sent to the server; for example, O_ACTIVE "0" shows as 사용안함.
            // cbo_use_yn starts on "1", so the first load lists only active kinds.
            this.cbo_use_yn.Add("1", "사용");
            this.cbo_use_yn.Add("0", "사용안함");
            this.cbo_use_yn.SelectedItem = "1";

            this.cbo_O_ACTIVE.Add("1", "사용");
            this.cbo_O_ACTIVE.Add("0", "사용안함");

            // T, F and B are the O_TYPE codes. btn_add defaults new rows to "F", and btn_setting_r
            // always passes "F".
            this.cbo_O_TYPE.Add("T", "TOP타이밍");
            this.cbo_O_TYPE.Add("F", "4박스");
            this.cbo_O_TYPE.Add("B", "BOTTOM타이밍");

            this.cbo_O_PAPERSIZE.Add("A4", "A4");
            this.cbo_O_PAPERSIZE.Add("A4a", "A4a");
            this.cbo_O_PAPERSIZE.Add("A4v", "A4v");
            this.cbo_O_PAPERSIZE.Add("B5", "B5");
        }

        /// <summary>
        /// Layout follows the form size. With a form height of 665, the bottom buttons sit at top
        /// 619, pnl_detail (top 95) gets 665 - 95 - 15 = 555, and the picture gets 555 - 72 = 483.
        /// </summary>
        private void frm_omr_kind_Resize(object sender, EventArgs e)
        {
            ctlSBox1.Width = this.Width - 24;
            btn_add.Top = this.Height - 46;
            btn_cancel.Top = this.Height - 46;
            btn_del.Top = this.Height - 46;
            pnl_detail.Height = this.Height - pnl_detail.Top - 15;
            pnl_detail.Width = this.Width - pnl_detail.Left - 12;
            pic_omr.Width = pnl_detail.Width - 33;
            pic_omr.Height = pnl_detail.Height - 72;

            //OMR 대행사만 추가할 수 있다
            if (dataConn.M_BRANCH != "100001" && dataConn.M_BRANCH != "100002")
            {
                // Reapplied on every resize. For branches other than the two agencies, the grid is
                // stretched to the detail panel's height, and the add, cancel, delete, setting,
                // type, image search and save controls are hidden.
                grd_omr_kind.Height = pnl_detail.Height;
                btn_add.Visible = false;
                btn_cancel.Visible = false;
                btn_del.Visible = false;
                btn_setting.Visible = false;
                btn_setting_r.Visible = false;
                pnl_omr_type.Visible = false;
                pnl_search.Visible = false;
                btn_save.Visible = false;
            }
            else
            {
                // Agency branches keep 60 pixels below the grid for the add, cancel and delete
                // buttons.
                grd_omr_kind.Height = this.Height - grd_omr_kind.Top - 60;
            }
        }
        #endregion //화면 이벤트

        #region 기타 함수
        /// <summary>
        /// OMR 종류 목록 조회
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            this.getData();
        }
        /// <summary>
        /// OMR설정 데이터 갱신
        /// </summary>
        public void refresh(string cs_o_idx)
        {
            // After the reload, the row whose O_IDX equals cs_o_idx is selected. If none matches,
            // ii stays 0 and the first row is selected. For example, with rows 1001, 1002 and 1003
            // and cs_o_idx "1003", index 2 is chosen.
            this.getData();

            int ii = 0;
            // The loop is bounded by the grid's row count but reads the table, so it relies on the
            // grid showing exactly tbomrsheet's rows.
            for (int i = 0; i < grd_omr_kind.Rows.Count; i++)
            {
                if (Operator.ToSafeString(tbomrsheet.Rows[i]["O_IDX"]) == cs_o_idx)
                {
                    ii = i;
                    break;
                }
            }

            grd_omr_kind.RowPosition(ii);
            this.Focus();
        }
        /// <summary>
        /// OMR 종류 목록 조회
        /// </summary>
        public void getData()
        {
            // A fresh table built against the grid is filled by reference from the server. The
            // request names the current branch and the active filter as comma-separated pairs,
            // e.g. "IN_M_BRANCH=100001,IN_O_ACTIVE=1".
            tbomrsheet = new classsDataTable.clsDataTable(grd_omr_kind);

            dataConn con = new dataConn();
            string url = "/job_app/galteno/omrsheet_S01.aspx";
            string param = "IN_M_BRANCH=" + dataConn.M_BRANCH + ",IN_O_ACTIVE=" + cbo_use_yn.SelectedItem;
            con.requestSData(url, param, ref tbomrsheet);
            grd_omr_kind.DataSource = tbomrsheet;
            // The loaded list's current row is shown, so the buttons act on the row the grid marks.
            if (tbomrsheet.RowPosition >= 0) grd_omr_kind_RowPosChanged(tbomrsheet.RowPosition, -1);

            // 선택 이미지 reset
            pic_omr.Image = null;

            // The search is logged with the same parameter string that was sent.
            dataConn.AddLog(this.Text + ":검색", param);
        }
        /// <summary>
        /// 그리드의 row변경시 정보 변경
        /// </summary>
        private void grd_omr_kind_RowPosChanged(int row, int befrow)
        {
            // Fills the detail controls from the table row at index row; befrow is not read.
            txt_O_NAME.Text = Operator.ToSafeString(tbomrsheet.Rows[row]["O_NAME"]);
            cbo_O_ACTIVE.SelectedItem = Operator.ToSafeString(tbomrsheet.Rows[row]["O_ACTIVE"]);

            // Rows added through the add form (ADD_DIRECT) are editable and savable for any
            // branch. For other rows, non-agency branches get a grey read-only name box, a
            // disabled active combo and no save button. Agency branches keep whatever state the
            // controls already have.
            if (Operator.ToSafeString(tbomrsheet.Rows[row]["O_ADD_GUBUN"]) == "ADD_DIRECT")
            {
                txt_O_NAME.ReadOnly = false;
                txt_O_NAME.BackColor = Color.FromArgb(255, 255, 255);
                cbo_O_ACTIVE.Enabled = true;

                btn_save.Visible = true;
            }
            else
            {
                if (dataConn.M_BRANCH != "100001" && dataConn.M_BRANCH != "100002")
                {
                    txt_O_NAME.ReadOnly = true;
                    txt_O_NAME.BackColor = Color.FromArgb(248, 248, 248);
                    cbo_O_ACTIVE.Enabled = false;

                    btn_save.Visible = false;
                }
            }

            cbo_O_TYPE.SelectedItem = Operator.ToSafeString(tbomrsheet.Rows[row]["O_TYPE"]);
            cbo_O_PAPERSIZE.SelectedItem = Operator.ToSafeString(tbomrsheet.Rows[row]["O_PAPERSIZE"]);

            // EDIT_YN and O_ADD_GUBUN choose which server folder the image is downloaded from.
            String O_IMG_FILE = Operator.ToSafeString(tbomrsheet.Rows[row]["O_IMG_FILE"]);
            String EDIT_YN = Operator.ToSafeString(tbomrsheet.Rows[row]["EDIT_YN"]);
            //ADD_DIRECT:항목추가를 통하여 추가한 OMR항목
            String O_ADD_GUBUN = "";
            if (tbomrsheet.Columns.IndexOf("O_ADD_GUBUN") >= 0)
                O_ADD_GUBUN = Operator.ToSafeString(tbomrsheet.Rows[row]["O_ADD_GUBUN"]);//ADD_DIRECT

            txt_O_IMG_FILE.Text = O_IMG_FILE;
            // The cache folder is created on first use, so the download here and later copies into
            // it have a target.
            string fullname = imagepath + O_IMG_FILE;
            if (!System.IO.Directory.Exists(imagepath))
                System.IO.Directory.CreateDirectory(imagepath);

            // An empty name, or one that resolves outside the cache folder, clears the picture
            // instead of downloading or reading anything.
            if (O_IMG_FILE != "" && IsInImageFolder(fullname))
            {
                // A file already in the cache is reused without asking the server, so each name is
                // downloaded at most once per machine.
                if (!File.Exists(fullname))
                {
                    WebClient wc = new WebClient();
                    // Title-editable or ADD_DIRECT sheets come from the branch's own folder under
                    // OmrSettingFile, and all others from the shared folder. The server base comes
                    // from the "SheetServer" setting, with the given default.
                    if (EDIT_YN == "Y" || O_ADD_GUBUN == "ADD_DIRECT")
                    {
                        //타이틀 편집이 되는 OMR인 경우에는 각 지점별 폴더로의 파일이 있다
                        wc.DownloadFile(dataConn.Setting("SheetServer", "http://admin.sheetserver.example") + "/OmrRead/OmrFile/OmrSettingFile/branch/" + dataConn.M_BRANCH + "/" + O_IMG_FILE, fullname);
                    }
                    else
                    {
                        wc.DownloadFile(dataConn.Setting("SheetServer", "http://admin.sheetserver.example") + "/OmrRead/OmrFile/OmrSettingFile/" + O_IMG_FILE, fullname);
                    }
                }

                // A file that cannot be opened or decoded is ignored, and the picture box keeps
                // showing its previous image.
                try
                {
                    FileStream imgfs = new FileStream(fullname, FileMode.Open, FileAccess.Read);
                    pic_omr.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic_omr.Image = System.Drawing.Image.FromStream(imgfs);
                    imgfs.Close();
                }
                catch { }
            }
            else
                pic_omr.Image = null;
        }
        /// <summary>
        /// 경로가 이미지 폴더 안에 있는지 확인
        /// </summary>
        private bool IsInImageFolder(string fullname)
        {
            // Any error while resolving either path, such as invalid characters, counts as outside
            // the folder.
            try
            {
                string basePath = Path.GetFullPath(imagepath);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith("\\"))
                    basePath += Path.DirectorySeparatorChar;
                // The separator is added so that a sibling folder whose name merely starts the
                // same way, such as "o_img_file2", fails the prefix test. The comparison ignores
                // case, as Windows paths do. For example, a name of "..\x.png" resolves to
                // "c:\GalteNo\x.png", which does not start with the base folder, so the result is
                // false.
                return Path.GetFullPath(fullname).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 추가 버튼 클릭
        /// </summary>
        private void btn_add_Click(object sender, EventArgs e)
        {
            // Only one unsaved new row ("I") may exist at a time, because save sends just the
            // current row.
            for (int i = 0; i < tbomrsheet.Rows.Count; i++)
            {
                if (tbomrsheet.RowStatus(i) == "I")
                {
                    MessageBox.Show("추가는 한번씩 가능합니다. 신규 입력 중인 데이터를 저장하고 추가버튼을 눌러 주시기 바랍니다.");
                    return;
                }
            }

            // The lines below treat RowPosition as the new row. ROWNO is its 1-based position
            // (index 4 shows "5"). The row defaults to active, type F and A4, and the combos are
            // set to match.
            tbomrsheet.AddRow();
            tbomrsheet.Rows[tbomrsheet.RowPosition]["ROWNO"] = Operator.ToSafeString(tbomrsheet.RowPosition + 1);
            tbomrsheet.Rows[tbomrsheet.RowPosition]["O_ACTIVE_NAME"] = "사용";
            tbomrsheet.Rows[tbomrsheet.RowPosition]["O_ACTIVE"] = "1";
            tbomrsheet.Rows[tbomrsheet.RowPosition]["O_TYPE"] = "F";
            tbomrsheet.Rows[tbomrsheet.RowPosition]["O_PAPERSIZE"] = "A4";

            cbo_O_ACTIVE.SelectedItem = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_ACTIVE"]);
            cbo_O_TYPE.SelectedItem = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_TYPE"]);
            cbo_O_PAPERSIZE.SelectedItem = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_PAPERSIZE"]);

            dataConn.AddLog(this.Text + ":추가", "");
        }
        /// <summary>
        /// 취소 버튼 클릭
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Hands the current row back to the table to undo. Nothing is sent to the server.
            tbomrsheet.CancelRow(tbomrsheet.RowPosition);
            dataConn.AddLog(this.Text + ":취소", "");
        }
        /// <summary>
        /// 삭제 버튼 클릭
        /// </summary>
        private void btn_del_Click(object sender, EventArgs e)
        {
            // Deletion only marks the row "D". The server delete happens when save is pressed with
            // that row current, which sends key "4".
            if (tbomrsheet.Rows.Count == 0)
            {
                MessageBox.Show("삭제할 데이터가 없습니다.");
                return;
            }
            // Choosing No leaves the row and its status untouched.
            if (DialogResult.Yes == MessageBox.Show("정말 삭제하시겠습니까?", "확인"
                , MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                tbomrsheet.setRowStatus(tbomrsheet.RowPosition, "D");
            }

        }
        /// <summary>
        /// 저장 버튼 클릭
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            if (tbomrsheet.Rows.Count == 0)
            {
                MessageBox.Show("데이터가 없습니다.", "확인");
                return;
            }

            // Names are compared with all spaces removed, against every other row, including rows
            // marked for deletion. For example, "A4 기본" and "A4기본" both become "A4기본", so the save
            // is refused.
            for (int i = 0; i < tbomrsheet.Rows.Count; i++)
            {
                if (i != tbomrsheet.RowPosition)
                {
                    if (txt_O_NAME.Text.Replace(" ", "") == Operator.ToSafeString(tbomrsheet.Rows[i]["O_NAME"]).Replace(" ", ""))
                    {
                        MessageBox.Show("동일한 이름의 OMR 종류명이 이미 있습니다.", "확인");
                        txt_O_NAME.Focus();
                        return;
                    }
                }
            }

            StringBuilder sbJsonSetting = new StringBuilder();
            String sJsonParam = string.Empty;

            // The controls' values are copied into the current row before the JSON is built, so
            // what is sent matches what is shown. O_BRANCH is always the logged-in branch.
            DataRow r = tbomrsheet.Rows[tbomrsheet.RowPosition];
            r["O_BRANCH"] = dataConn.M_BRANCH;
            r["O_NAME"] = txt_O_NAME.Text;
            r["O_ACTIVE"] = cbo_O_ACTIVE.SelectedItem;
            r["O_ACTIVE_NAME"] = cbo_O_ACTIVE.SelectedText;
            r["O_TYPE"] = cbo_O_TYPE.SelectedItem;
            r["O_PAPERSIZE"] = cbo_O_PAPERSIZE.SelectedItem;

            // Only a change of file name triggers an upload, and the file is read from the cache
            // folder where btn_img_open copied it. If the file is absent there, the new name is
            // stored without an upload.
            if (Operator.ToSafeString(r["O_IMG_FILE"]) != txt_O_IMG_FILE.Text)
            {
                r["O_IMG_FILE"] = txt_O_IMG_FILE.Text;

                //이미지서버로 직접 등록한다
                if (File.Exists(imagepath + txt_O_IMG_FILE.Text))
                {
                    // The cached file is posted to the server's upload page. The response body,
                    // with newlines removed, replaces O_IMG_FILE as the stored name.
                    WebClient wClient = new WebClient();
                    wClient.Credentials = CredentialCache.DefaultCredentials;
                    wClient.Encoding = System.Text.Encoding.UTF8;
                    Byte[] pageData;

                    pageData = File.ReadAllBytes(imagepath + txt_O_IMG_FILE.Text);

                    String filePath = "/OmrRead/OmrFile/OmrSettingFile/";
                    // 이미지 파일 서버 경로
                    Uri serverPath = new Uri(dataConn.Setting("SheetServer", "http://admin.sheetserver.example") + "/job_app/galteno/omr_imagefile_upload.aspx?file_path=" + filePath);

                    // 이미지 파일 업로드, 업로드한 파일의 ID 얻음
                    byte[] responseArray = wClient.UploadFile(serverPath, "POST", imagepath + txt_O_IMG_FILE.Text);

                    // 파일 ID 저장
                    r["O_IMG_FILE"] = System.Text.Encoding.UTF8.GetString(responseArray).Replace("\n", "");
                    wClient.Dispose();
                }
            }

            // Row status maps to the request key: "I" to "2", "U" to "3" and "D" to "4". Any other
            // status leaves the key empty.
            string gubun = string.Empty;
            if (tbomrsheet.RowStatus(tbomrsheet.RowPosition) == "I") { gubun = "2"; }
            if (tbomrsheet.RowStatus(tbomrsheet.RowPosition) == "U") { gubun = "3"; }
            if (tbomrsheet.RowStatus(tbomrsheet.RowPosition) == "D") { gubun = "4"; }

            // The body is built by hand as one object, keyed by the gubun value, that holds the
            // row's trimmed fields. O_NAME and O_IMG_FILE go through Uri.EscapeUriString, other
            // fields are inserted as they are, and O_GYOSI is always "1". An update of row 1001
            // sends {"omrsheet_T01":[{"3":[{"O_IDX":"1001",...}]}]}.
            sbJsonSetting.Append("\r\n" +
                      "{\"" + gubun + "\":[{\r\n" +
                      "    \"O_IDX\":\"" + Operator.ToSafeString(r["O_IDX"]).Trim() + "\",\r\n" +
                      "    \"O_BRANCH\":\"" + Operator.ToSafeString(r["O_BRANCH"]).Trim() + "\",\r\n" +
                      "    \"O_NAME\":\"" + Uri.EscapeUriString(Operator.ToSafeString(r["O_NAME"]).Trim()) + "\",\r\n" +
                      "    \"O_ACTIVE\":\"" + Operator.ToSafeString(r["O_ACTIVE"]).Trim() + "\",\r\n" +
                      "    \"O_IMG_FILE\":\"" + Uri.EscapeUriString(Operator.ToSafeString(r["O_IMG_FILE"]).Trim()) + "\",\r\n" +
                      "    \"GU_BUN\":\"" + Operator.ToSafeString(r["GU_BUN"]).Trim() + "\",\r\n" +
                      "    \"O_TYPE\":\"" + Operator.ToSafeString(r["O_TYPE"]).Trim() + "\",\r\n" +
                      "    \"O_GYOSI\":\"1\",\r\n" +
                      "    \"O_PAPERSIZE\":\"" + Operator.ToSafeString(r["O_PAPERSIZE"]).Trim() + "\"\r\n" +
                      "}]}\r\n");


            sJsonParam = "{\"omrsheet_T01\":[" + sbJsonSetting.ToString() + "]}";

            dataConn con = new dataConn();
            string url = "/job_app/galteno/omrsheet_T01.aspx";
            // The reply is read as a table whose first row holds RESULT, RESULT_VALUE and
            // DESCRIPTION.
            DataTable tblResult = con.requestData(url, sJsonParam);

            // Success means the first result row has RESULT "OK". RESULT_VALUE becomes O_IDX, so a
            // new row now carries its server index. The status is then cleared and the saved values
            // become the row's original ones, which the setting buttons require before they open.
            if (Operator.ToSafeString(tblResult.Rows[0]["RESULT"]) == "OK")
            {
                r["O_IDX"] = Operator.ToSafeString(tblResult.Rows[0]["RESULT_VALUE"]);

                tbomrsheet.setRowStatus(tbomrsheet.RowPosition, "");
                tbomrsheet.ResetOrg();
                MessageBox.Show("저장 완료");

                dataConn.AddLog(this.Text + ":저장", "O_IDX=" + Operator.ToSafeString(r["O_IDX"]) + ",O_NAME=" + Operator.ToSafeString(r["O_NAME"]));
            }
            else
                MessageBox.Show("저장에 실패하였습니다. [" + Operator.ToSafeString(tblResult.Rows[0]["DESCRIPTION"]) + "]");
        }

        /// <summary>
        /// 설정 버튼
        /// </summary>
        private void btn_setting_Click(object sender, EventArgs e)
        {
            // Only a saved row (empty status) may open the setting form, since a new row gets its
            // O_IDX only when save returns one.
            if (tbomrsheet.RowStatus(tbomrsheet.RowPosition) != "")
                MessageBox.Show("저장 버튼을 먼저 눌러주세요.");
            else
            {
                frm_omr_setting frm = new frm_omr_setting();
                frm.O_IDX = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_IDX"]);
                frm.O_IMG_FILE = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_IMG_FILE"]);
                frm.O_NAME = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_NAME"]);
                frm.IMG_PATH = imagepath;
                // HvGubun reads the image from the cache folder, so the row's image must already
                // be there, placed by the row handler or the file picker.
                frm.HV_GUBUN = HvGubun(imagepath + frm.O_IMG_FILE);

                //2행시 4박스 바코드 위치 설정 관련
                frm.O_TYPE = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_TYPE"]);
                frm.O_TYPE_NAME = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_TYPE_NAME"]);
                frm.O_PAPERSIZE = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_PAPERSIZE"]);

                frm.Show();
            }
        }
        /// <summary>
        /// 설정's HV_GUBUN: "H" for a landscape sheet image, else "V".
        /// </summary>
        private static string HvGubun(string file)
        {
            // A width greater than the height gives "H", and a square image gives "V"; e.g. 3508 x
            // 2480 gives "H". The using block releases the file once it has been measured.
            using (Image img = Image.FromFile(file))
                return img.Width > img.Height ? "H" : "V";
        }
        /// <summary>
        /// 이미지 찾기 버튼
        /// </summary>
        private void btn_img_open_Click(object sender, EventArgs e)
        {
            OpenFileDialog opFile = new OpenFileDialog();
            opFile.Filter = "bmp Files(*.bmp)|*.bmp|jpg Files(*.jpg)|*.jpg|gif Files(*.gif)|*.gif|png Files(*.png)|*.png|All Files(*.*)|*.*";
            opFile.Title = "OMR 이미지 파일 선택";

            if (opFile.ShowDialog() == DialogResult.OK)
            {
                string fullname = @opFile.FileName;
                // Only the file name goes into the box. The full path is used for the copy and the
                // preview below.
                txt_O_IMG_FILE.Text = Path.GetFileName(fullname);

                // Later display, printing, download and the save upload all read the file from
                // imagepath plus this name; a file picked again replaces its earlier copy.
                File.Copy(fullname, imagepath + txt_O_IMG_FILE.Text, true);

                try
                {
                    // The preview is read from the picked file, not from the copy.
                    FileStream imgfs = new FileStream(fullname, FileMode.Open, FileAccess.Read);
                    pic_omr.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic_omr.Image = System.Drawing.Image.FromStream(imgfs);
                    imgfs.Close();
                }
                catch { }
            }

        }
        /// <summary>
        /// 인쇄 버튼
        /// </summary>
        private void btn_print_Click(object sender, EventArgs e)
        {
            // The path is built from the name box, so printing uses whatever name is shown,
            // including one picked but not yet saved.
            print_imagefilename = imagepath + txt_O_IMG_FILE.Text;

            PrintDocument printDocument = new PrintDocument();
            PageSettings pageSettings = new PageSettings();
            // 여백 0으로 함
            pageSettings.Margins = new Margins(0, 0, 0, 0);
            // The page is landscape with zero margins. The printer settings from the dialog
            // replace the document's own. If the dialog is cancelled nothing prints, but the print
            // is still logged.
            pageSettings.Landscape = true;
            printDocument.DefaultPageSettings = pageSettings;
            Cm1 = new Cm();
            // The handler reads print_imagefilename and Cm1, which are both set above.
            printDocument.PrintPage += new PrintPageEventHandler(omrToPrint_PrintPage);

            System.Windows.Forms.PrintDialog pdlg = new System.Windows.Forms.PrintDialog();
            if (pdlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                printDocument.PrinterSettings = pdlg.PrinterSettings;
                printDocument.Print();
            }

            dataConn.AddLog(this.Text + ":인쇄", "");
        }

        private void omrToPrint_PrintPage(System.Object sender, PrintPageEventArgs e)
        {
            // cm클래스를 쓰는 이유 : 워닝 메시지창이 등장하지 않게 하기 위함
            Cm1.CtlB = e.Graphics;

            FileStream imgfs = new FileStream(print_imagefilename, FileMode.Open, FileAccess.Read);
            Bitmap bmp = (Bitmap)System.Drawing.Image.FromStream(imgfs);
            // 이미지 크기가 A4보다 작으므로 px단위 기준으로 300dpi에 맞춰 이미지 리사이즈를 해준다
            int org_width = 2835;
            // The height keeps the image's aspect ratio at a fixed width of 2835, and integer
            // division truncates. A 2480 x 3508 image gives 3508 * 2835 / 2480 = 4010.
            int org_height = bmp.Height * org_width / bmp.Width;
            bmp = ClsImage.ResizeBitmap(bmp, org_width, org_height, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
            imgfs.Close();

            // px단위 기준으로 출력
            Cm1.PaintPicture(print_imagefilename, 10, 0, org_width, org_height);

            // The image is drawn at x 10, y 0 with the computed size, and the document always ends
            // after one page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// 다운로드 버튼
        /// </summary>
        private void btn_download_Click(object sender, EventArgs e)
        {
            // 다운로드
            SaveFileDialog savefile = new SaveFileDialog();
            savefile.Filter = "jpg Files(*.jpg)|*.jpg|gif Files(*.gif)|*.gif|png Files(*.png)|*.png|All Files(*.*)|*.*";
            savefile.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);//경로 입력
            savefile.ShowDialog();
            // The target is chosen before the selection is checked. A cancelled dialog leaves
            // FileName empty, and the method returns.
            if (savefile.FileName == "") return;

            // Without a current row or an image name there is nothing to copy.
            if (tbomrsheet.RowPosition < 0 || txt_O_IMG_FILE.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("다운로드할 OMR을 왼쪽 목록에서 선택하여 주십시오.", "확인");
                return;
            }

            string sourcePath = imagepath + txt_O_IMG_FILE.Text;
            string targetPath = savefile.FileName;

            // Copies the cached image over any existing file at the chosen path.
            System.IO.File.Copy(sourcePath, targetPath, true);
            System.Windows.Forms.MessageBox.Show("다운로드 되었습니다.", "확인");

            dataConn.AddLog(this.Text + ":다운로드", "");
        }

        private void btn_setting_r_Click(object sender, EventArgs e)
        {
            // Same saved-row check as btn_setting. Here the type, type name and paper size are
            // fixed to F, 4박스 and A4, whatever the row holds.
            if (tbomrsheet.RowStatus(tbomrsheet.RowPosition) != "")
                MessageBox.Show("저장 버튼을 먼저 눌러주세요.");
            else
            {
                frm_omr_setting frm = new frm_omr_setting();
                frm.O_IDX = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_IDX"]);
                frm.O_IMG_FILE = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_IMG_FILE"]);
                frm.O_NAME = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_NAME"]);
                frm.IMG_PATH = imagepath;
                frm.HV_GUBUN = HvGubun(imagepath + frm.O_IMG_FILE);

                //2행시 4박스 바코드 위치 설정 관련
                frm.O_TYPE = "F";
                frm.O_TYPE_NAME = "4박스";
                frm.O_PAPERSIZE = "A4";

                frm.Show();
            }
        }

        private void btn_editomr_Click(object sender, EventArgs e)
        {
            // An image in the picture box is taken as the sign that a row is selected.
            if (pic_omr.Image == null)
            {
                MessageBox.Show("좌측목록에서 OMR을 선택하여주십시오.");
                return;
            }
            String O_IDX = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_IDX"]);
            String O_BRANCH = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_BRANCH"]);
            //ADD_DIRECT:항목추가를 통하여 추가한 OMR항목
            String O_ADD_GUBUN = "";
            if (tbomrsheet.Columns.IndexOf("O_ADD_GUBUN") >= 0)
                O_ADD_GUBUN = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_ADD_GUBUN"]);

            // Two fixed indexes are refused outright. Beyond them, only rows with O_BRANCH "0", or
            // rows added through the add form, may be edited.
            if (O_IDX == "1045" || O_IDX == "1046")
            {
                MessageBox.Show("큐넷에서 제공하는 국가자격시험 OMR은 편집이 불가능합니다.");
            }
            else if (O_BRANCH != "0" && O_ADD_GUBUN != "ADD_DIRECT")
            {
                MessageBox.Show("기본OMR과 수능OMR만 편집이 가능합니다.");
            }
            else
            {
                // The edit form is given this form as parentForm, along with the row's index, edit
                // flag, OMR_KIND and add type, and is shown without waiting.
                frm_omr_edit frm = new frm_omr_edit();
                frm.parentForm = this;
                frm.O_IDX = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["O_IDX"]);

                frm.EDIT_YN = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["EDIT_YN"]);
                frm.OMR_KIND = Operator.ToSafeString(tbomrsheet.Rows[tbomrsheet.RowPosition]["OMR_KIND"]);
                frm.O_ADD_GUBUN = O_ADD_GUBUN;
                frm.Show();
            }
        }
        #endregion //기타 함수

        private void btn_omr_add_Click(object sender, EventArgs e)
        {
            // Adding is allowed only while the list shows active kinds (filter "1").
            if (cbo_use_yn.SelectedItem != "1")
            {
                MessageBox.Show("좌측의 사용여부를 사용으로 변경하신 다음 OMR 추가 버튼을 클릭하여 주십시오.", "확인");
                return;
            }

            // The add form is given this form as parentForm and is shown without waiting.
            frm_omr_add frm = new frm_omr_add();
            frm.parentForm = this;
            frm.Show();
        }

        private void cbo_use_yn_SelectedValueChanged(int index, String codeid, String codenm)
        {
            // Any change of the active filter reloads the list from the server.
            getData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txt_omr_kind_name = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pnl_detail = new System.Windows.Forms.Panel();
			this.btn_editomr = new System.Windows.Forms.Button();
			this.pnl_omr_type = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.cbo_O_PAPERSIZE = new controllib.ctlCombo();
			this.label8 = new System.Windows.Forms.Label();
			this.cbo_O_TYPE = new controllib.ctlCombo();
			this.btn_save = new System.Windows.Forms.Button();
			this.btn_setting_r = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.pnl_search = new System.Windows.Forms.Panel();
			this.btn_img_open = new System.Windows.Forms.Button();
			this.txt_O_IMG_FILE = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cbo_O_ACTIVE = new controllib.ctlCombo();
			this.btn_print = new System.Windows.Forms.Button();
			this.btn_download = new System.Windows.Forms.Button();
			this.btn_setting = new System.Windows.Forms.Button();
			this.pic_omr = new System.Windows.Forms.PictureBox();
			this.txt_O_NAME = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btn_add = new System.Windows.Forms.Button();
			this.btn_cancel = new System.Windows.Forms.Button();
			this.btn_del = new System.Windows.Forms.Button();
			this.btn_search = new System.Windows.Forms.Button();
			this.grd_omr_kind = new controllib.ctlGrid();
			this.cbo_use_yn = new controllib.ctlCombo();
			this.ctlSBox1 = new controllib.ctlSBox();
			this.btn_omr_add = new System.Windows.Forms.Button();
			this.pnl_detail.SuspendLayout();
			this.pnl_omr_type.SuspendLayout();
			this.pnl_search.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic_omr)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.label1.Location = new System.Drawing.Point(34, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "OMR 종류명";
			// 
			// txt_omr_kind_name
			// 
			this.txt_omr_kind_name.Location = new System.Drawing.Point(127, 41);
			this.txt_omr_kind_name.Name = "txt_omr_kind_name";
			this.txt_omr_kind_name.Size = new System.Drawing.Size(171, 21);
			this.txt_omr_kind_name.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.label2.Location = new System.Drawing.Point(336, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 5;
			this.label2.Text = "사용여부";
			// 
			// pnl_detail
			// 
			this.pnl_detail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.pnl_detail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnl_detail.Controls.Add(this.btn_editomr);
			this.pnl_detail.Controls.Add(this.pnl_omr_type);
			this.pnl_detail.Controls.Add(this.btn_save);
			this.pnl_detail.Controls.Add(this.btn_setting_r);
			this.pnl_detail.Controls.Add(this.label3);
			this.pnl_detail.Controls.Add(this.pnl_search);
			this.pnl_detail.Controls.Add(this.cbo_O_ACTIVE);
			this.pnl_detail.Controls.Add(this.btn_print);
			this.pnl_detail.Controls.Add(this.btn_download);
			this.pnl_detail.Controls.Add(this.btn_setting);
			this.pnl_detail.Controls.Add(this.pic_omr);
			this.pnl_detail.Controls.Add(this.txt_O_NAME);
			this.pnl_detail.Controls.Add(this.label4);
			this.pnl_detail.Location = new System.Drawing.Point(368, 95);
			this.pnl_detail.Name = "pnl_detail";
			this.pnl_detail.Size = new System.Drawing.Size(774, 546);
			this.pnl_detail.TabIndex = 6;
			// 
			// btn_editomr
			// 
			this.btn_editomr.Location = new System.Drawing.Point(699, 12);
			this.btn_editomr.Name = "btn_editomr";
			this.btn_editomr.Size = new System.Drawing.Size(86, 26);
			this.btn_editomr.TabIndex = 22;
			this.btn_editomr.Text = "타이틀 편집";
			this.btn_editomr.UseVisualStyleBackColor = true;
			this.btn_editomr.Click += new System.EventHandler(this.btn_editomr_Click);
			// 
			// pnl_omr_type
			// 
			this.pnl_omr_type.Controls.Add(this.label12);
			this.pnl_omr_type.Controls.Add(this.cbo_O_PAPERSIZE);
			this.pnl_omr_type.Controls.Add(this.label8);
			this.pnl_omr_type.Controls.Add(this.cbo_O_TYPE);
			this.pnl_omr_type.Location = new System.Drawing.Point(380, 113);
			this.pnl_omr_type.Name = "pnl_omr_type";
			this.pnl_omr_type.Size = new System.Drawing.Size(200, 70);
			this.pnl_omr_type.TabIndex = 21;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.label12.Location = new System.Drawing.Point(14, 43);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(53, 12);
			this.label12.TabIndex = 29;
			this.label12.Text = "용지크기";
			// 
			// cbo_O_PAPERSIZE
			// 
			this.cbo_O_PAPERSIZE.Location = new System.Drawing.Point(77, 39);
			this.cbo_O_PAPERSIZE.Name = "cbo_O_PAPERSIZE";
			this.cbo_O_PAPERSIZE.SelectedIndex = -1;
			this.cbo_O_PAPERSIZE.SelectedItem = "";
			this.cbo_O_PAPERSIZE.SelectedText = "";
			this.cbo_O_PAPERSIZE.Size = new System.Drawing.Size(111, 20);
			this.cbo_O_PAPERSIZE.TabIndex = 28;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.label8.Location = new System.Drawing.Point(14, 15);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 12);
			this.label8.TabIndex = 27;
			this.label8.Text = "유형";
			// 
			// cbo_O_TYPE
			// 
			this.cbo_O_TYPE.Location = new System.Drawing.Point(77, 11);
			this.cbo_O_TYPE.Name = "cbo_O_TYPE";
			this.cbo_O_TYPE.SelectedIndex = -1;
			this.cbo_O_TYPE.SelectedItem = "";
			this.cbo_O_TYPE.SelectedText = "";
			this.cbo_O_TYPE.Size = new System.Drawing.Size(111, 20);
			this.cbo_O_TYPE.TabIndex = 26;
			// 
			// btn_save
			// 
			this.btn_save.Location = new System.Drawing.Point(453, 12);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(60, 26);
			this.btn_save.TabIndex = 10;
			this.btn_save.Text = "저장";
			this.btn_save.UseVisualStyleBackColor = true;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// btn_setting_r
			// 
			this.btn_setting_r.Location = new System.Drawing.Point(270, 113);
			this.btn_setting_r.Name = "btn_setting_r";
			this.btn_setting_r.Size = new System.Drawing.Size(81, 26);
			this.btn_setting_r.TabIndex = 20;
			this.btn_setting_r.Text = "수능용설정";
			this.btn_setting_r.UseVisualStyleBackColor = true;
			this.btn_setting_r.Click += new System.EventHandler(this.btn_setting_r_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.label3.Location = new System.Drawing.Point(287, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 17;
			this.label3.Text = "사용여부";
			// 
			// pnl_search
			// 
			this.pnl_search.Controls.Add(this.btn_img_open);
			this.pnl_search.Controls.Add(this.txt_O_IMG_FILE);
			this.pnl_search.Controls.Add(this.label5);
			this.pnl_search.Location = new System.Drawing.Point(356, 64);
			this.pnl_search.Name = "pnl_search";
			this.pnl_search.Size = new System.Drawing.Size(302, 36);
			this.pnl_search.TabIndex = 19;
			// 
			// btn_img_open
			// 
			this.btn_img_open.Location = new System.Drawing.Point(230, 4);
			this.btn_img_open.Name = "btn_img_open";
			this.btn_img_open.Size = new System.Drawing.Size(37, 26);
			this.btn_img_open.TabIndex = 20;
			this.btn_img_open.Text = "찾기";
			this.btn_img_open.UseVisualStyleBackColor = true;
			this.btn_img_open.Click += new System.EventHandler(this.btn_img_open_Click);
			// 
			// txt_O_IMG_FILE
			// 
			this.txt_O_IMG_FILE.Location = new System.Drawing.Point(86, 7);
			this.txt_O_IMG_FILE.Name = "txt_O_IMG_FILE";
			this.txt_O_IMG_FILE.Size = new System.Drawing.Size(138, 21);
			this.txt_O_IMG_FILE.TabIndex = 19;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.label5.Location = new System.Drawing.Point(10, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 18;
			this.label5.Text = "이미지파일";
			// 
			// cbo_O_ACTIVE
			// 
			this.cbo_O_ACTIVE.Location = new System.Drawing.Point(350, 16);
			this.cbo_O_ACTIVE.Name = "cbo_O_ACTIVE";
			this.cbo_O_ACTIVE.SelectedIndex = -1;
			this.cbo_O_ACTIVE.SelectedItem = "";
			this.cbo_O_ACTIVE.SelectedText = "";
			this.cbo_O_ACTIVE.Size = new System.Drawing.Size(76, 20);
			this.cbo_O_ACTIVE.TabIndex = 16;
			// 
			// btn_print
			// 
			this.btn_print.BackColor = System.Drawing.Color.LightBlue;
			this.btn_print.Location = new System.Drawing.Point(533, 12);
			this.btn_print.Name = "btn_print";
			this.btn_print.Size = new System.Drawing.Size(67, 26);
			this.btn_print.TabIndex = 18;
			this.btn_print.Text = "인쇄";
			this.btn_print.UseVisualStyleBackColor = false;
			this.btn_print.Click += new System.EventHandler(this.btn_print_Click);
			// 
			// btn_download
			// 
			this.btn_download.Location = new System.Drawing.Point(616, 12);
			this.btn_download.Name = "btn_download";
			this.btn_download.Size = new System.Drawing.Size(67, 26);
			this.btn_download.TabIndex = 16;
			this.btn_download.Text = "다운로드";
			this.btn_download.UseVisualStyleBackColor = true;
			this.btn_download.Click += new System.EventHandler(this.btn_download_Click);
			// 
			// btn_setting
			// 
			this.btn_setting.Location = new System.Drawing.Point(270, 69);
			this.btn_setting.Name = "btn_setting";
			this.btn_setting.Size = new System.Drawing.Size(67, 26);
			this.btn_setting.TabIndex = 12;
			this.btn_setting.Text = "설정";
			this.btn_setting.UseVisualStyleBackColor = true;
			this.btn_setting.Click += new System.EventHandler(this.btn_setting_Click);
			// 
			// pic_omr
			// 
			this.pic_omr.BackColor = System.Drawing.Color.White;
			this.pic_omr.Location = new System.Drawing.Point(14, 54);
			this.pic_omr.Name = "pic_omr";
			this.pic_omr.Size = new System.Drawing.Size(743, 474);
			this.pic_omr.TabIndex = 11;
			this.pic_omr.TabStop = false;
			// 
			// txt_O_NAME
			// 
			this.txt_O_NAME.Location = new System.Drawing.Point(100, 15);
			this.txt_O_NAME.Name = "txt_O_NAME";
			this.txt_O_NAME.Size = new System.Drawing.Size(167, 21);
			this.txt_O_NAME.TabIndex = 9;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.label4.Location = new System.Drawing.Point(18, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 12);
			this.label4.TabIndex = 8;
			this.label4.Text = "OMR 종류명";
			// 
			// btn_add
			// 
			this.btn_add.Location = new System.Drawing.Point(77, 616);
			this.btn_add.Name = "btn_add";
			this.btn_add.Size = new System.Drawing.Size(60, 26);
			this.btn_add.TabIndex = 7;
			this.btn_add.Text = "추가";
			this.btn_add.UseVisualStyleBackColor = true;
			this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
			// 
			// btn_cancel
			// 
			this.btn_cancel.Location = new System.Drawing.Point(143, 616);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(60, 26);
			this.btn_cancel.TabIndex = 8;
			this.btn_cancel.Text = "취소";
			this.btn_cancel.UseVisualStyleBackColor = true;
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			// 
			// btn_del
			// 
			this.btn_del.Location = new System.Drawing.Point(209, 616);
			this.btn_del.Name = "btn_del";
			this.btn_del.Size = new System.Drawing.Size(60, 26);
			this.btn_del.TabIndex = 9;
			this.btn_del.Text = "삭제";
			this.btn_del.UseVisualStyleBackColor = true;
			this.btn_del.Click += new System.EventHandler(this.btn_del_Click);
			// 
			// btn_search
			// 
			this.btn_search.Location = new System.Drawing.Point(552, 37);
			this.btn_search.Name = "btn_search";
			this.btn_search.Size = new System.Drawing.Size(67, 26);
			this.btn_search.TabIndex = 11;
			this.btn_search.Text = "검색";
			this.btn_search.UseVisualStyleBackColor = true;
			this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
			// 
			// grd_omr_kind
			// 
			this.grd_omr_kind.CurrentCell = null;
			this.grd_omr_kind.FirstDisplayedScrollingRowIndex = -1;
			this.grd_omr_kind.Location = new System.Drawing.Point(12, 95);
			this.grd_omr_kind.Name = "grd_omr_kind";
			this.grd_omr_kind.Size = new System.Drawing.Size(341, 508);
			this.grd_omr_kind.TabIndex = 2;
			this.grd_omr_kind.RowPosChanged += new controllib.ctlGrid.wizEventHandlerBool3(this.grd_omr_kind_RowPosChanged);
			// 
			// cbo_use_yn
			// 
			this.cbo_use_yn.Location = new System.Drawing.Point(412, 41);
			this.cbo_use_yn.Name = "cbo_use_yn";
			this.cbo_use_yn.SelectedIndex = -1;
			this.cbo_use_yn.SelectedItem = "";
			this.cbo_use_yn.SelectedText = "";
			this.cbo_use_yn.Size = new System.Drawing.Size(95, 20);
			this.cbo_use_yn.TabIndex = 1;
			this.cbo_use_yn.SelectedValueChanged += new controllib.ctlCombo.wizEventHandlerBool(this.cbo_use_yn_SelectedValueChanged);
			// 
			// ctlSBox1
			// 
			this.ctlSBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.ctlSBox1.Location = new System.Drawing.Point(12, 22);
			this.ctlSBox1.Name = "ctlSBox1";
			this.ctlSBox1.Size = new System.Drawing.Size(1130, 57);
			this.ctlSBox1.TabIndex = 0;
			// 
			// btn_omr_add
			// 
			this.btn_omr_add.Location = new System.Drawing.Point(701, 37);
			this.btn_omr_add.Name = "btn_omr_add";
			this.btn_omr_add.Size = new System.Drawing.Size(81, 26);
			this.btn_omr_add.TabIndex = 23;
			this.btn_omr_add.Text = "OMR 추가";
			this.btn_omr_add.UseVisualStyleBackColor = true;
			this.btn_omr_add.Click += new System.EventHandler(this.btn_omr_add_Click);
			// 
			// frm_omr_kind
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1154, 665);
			this.Controls.Add(this.btn_omr_add);
			this.Controls.Add(this.btn_search);
			this.Controls.Add(this.btn_del);
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.btn_add);
			this.Controls.Add(this.pnl_detail);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txt_omr_kind_name);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grd_omr_kind);
			this.Controls.Add(this.cbo_use_yn);
			this.Controls.Add(this.ctlSBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frm_omr_kind";
			this.Text = "OMR 인쇄";
			this.Load += new System.EventHandler(this.frm_omr_kind_Load);
			this.Resize += new System.EventHandler(this.frm_omr_kind_Resize);
			this.pnl_detail.ResumeLayout(false);
			this.pnl_detail.PerformLayout();
			this.pnl_omr_type.ResumeLayout(false);
			this.pnl_omr_type.PerformLayout();
			this.pnl_search.ResumeLayout(false);
			this.pnl_search.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic_omr)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
