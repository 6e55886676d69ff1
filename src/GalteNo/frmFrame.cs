/*
 * Acts as the main window: a borderless frame with its own top bar, a drop-down menu, a notice
 * ticker and manual shortcut icons, which shows one task form at a time inside pnl_form. On load
 * it reads a version file, starts the log, fetches the remaining usage count and the notice list
 * from the server, and downloads PDF helper files into the startup folder. Each menu click embeds
 * a task form in pnl_form, replacing the previous one, and hides the ticker. The logo, home icon
 * and home label all go back to the home view through picLogo_Click. The maximize button and a
 * top-bar double-click share the same multi-screen logic, which is kept in the m_device field.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using classsDataTable;

namespace GalteNo
{
    public partial class frmFrame : Form
    {
        /// <summary>
        /// Cursor position inside the top bar, stored on MouseDown. MouseMove moves the form by the
        /// difference between this point and the current cursor position, so a drag only behaves
        /// correctly after a MouseDown on the bar has set it.
        /// </summary>
        private Point mousePoint;
        
        public frmFrame()
        {
            InitializeComponent();

            // InitializeComponent already sets ControlBox to false. Setting it again here keeps
            // the system buttons hidden, so the three pictures on pnl_topbar are the only
            // minimize, maximize and close controls.
            this.ControlBox = false;
        }

        /// <summary>
        /// Device name of the screen the window was last maximized onto through the multi-screen
        /// path; empty means no screen is recorded. The next toggle on a multi-screen setup matches
        /// this name instead of the window position, and then clears it.
        /// </summary>
        public string m_device = "";

        /// <summary>
        /// Runs the startup steps in a set order: position the menu, show the version text, create
        /// the log before the first AddLog, read the remaining count, check the PDF helpers, lay
        /// out the controls, load the notices, and finally lay out again.
        /// </summary>
        private void frmFrame_Load(object sender, EventArgs e)
        {
                        
            // The hidden menu panel is placed just under the top line, at x 3 and y 55, so it
            // opens below the hamburger icon when hMenu is hovered.
            pnl_menulist.Left = 3;
            pnl_menulist.Top  = 55;

            string filePath = Path.Combine(Application.StartupPath, "version.txt");

            string now_version = File.ReadAllText(filePath);

            // Everything after the first space in version.txt is treated as the modification text.
            // For a file holding "abc def", IndexOf gives 3 and Substring(4) gives "def". If there
            // is no space, IndexOf returns -1, Substring(0) keeps the whole text, and the label
            // shows all of it.
            int loc = now_version.IndexOf(' ');

            string modified = now_version.Substring(loc+1);

            lbl_lastmodified_date.Text = "마지막 수정일자 : " + Operator.Left(modified, 16);

            // CreateEmptyLog must run before the AddLog call below records the login entry.
            dataConn.CreateEmptyLog();

            // Called for its side effects: it fills lbl_limitdate and sets dataConn.BRANCHPAYCNT.
            // The string it returns is not used here.
            get_gr_count();

            dataConn.AddLog("로그인", "");

            // Each PDF library is downloaded only when it is missing from the startup folder. The
            // server base comes from the OmrServiceHost setting, with the literal as the fallback.
            // DownloadFile blocks the UI thread until it finishes, and an error while downloading
            // propagates out of Load because nothing here catches it.
            string pdffilechk = Path.Combine(Application.StartupPath, "PDFLibNet.dll");
            if (File.Exists(pdffilechk) == false)
                    webClient.DownloadFile(dataConn.Setting("OmrServiceHost", "https://www.omrservice.example") + "/setup/GalteNo_setup/PDFLibNet.dll", pdffilechk);

            pdffilechk = Path.Combine(Application.StartupPath, "pdfium.dll");
            if (File.Exists(pdffilechk) == false)
                    webClient.DownloadFile(dataConn.Setting("OmrServiceHost", "https://www.omrservice.example") + "/setup/GalteNo_setup/pdfium.dll", pdffilechk);

            pdffilechk = Path.Combine(Application.StartupPath, "PdfiumViewer.dll");
            if (File.Exists(pdffilechk) == false)
                 webClient.DownloadFile(dataConn.Setting("OmrServiceHost", "https://www.omrservice.example") + "/setup/GalteNo_setup/PdfiumViewer.dll", pdffilechk);


            // Unlike the three libraries above, PdfToImage2.exe has no existence check. It is
            // downloaded on every load and written over any copy already in the startup folder.
            string pdftoimagefile = Path.Combine(Application.StartupPath, "PdfToImage2.exe");
            webClient.DownloadFile(dataConn.Setting("OmrServiceHost", "https://www.omrservice.example") + "/setup/GalteNo_setup/PdfToImage2.exe", pdftoimagefile);

            // Only the width of the background picture follows the form; its height stays at the
            // 700 set in the designer. frmFrame_Resize then centres the picture.
            pic_batang.Width = this.Width;


            lbl_notice_t.Left = 290;
            // The ticker starts 10 pixels to the right of the notice label. With the label at x
            // 290 and its designer width of 38, the ticker's Left becomes 338.
            ctlNoticeLine1.Left = lbl_notice_t.Left + lbl_notice_t.Width + 10;

            // Both notice controls stay hidden here. get_notice shows them only if the server
            // returns at least one notice.
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;

            get_notice();

            // Mono scales the controls for its font after the form's own Resize has laid them
            // out, so the layout is made again here.
            frmFrame_Resize(sender, e);
        }

        /// <summary>
        /// Shared client for the downloads in Load. The two manual download methods create their
        /// own local WebClient instead of using this one.
        /// </summary>
        WebClient webClient = new WebClient();

        /// <summary>
        /// Holds the notices from the last get_notice call. picLogo_Click reads its row count to
        /// decide whether to show the ticker again, so it is given a value here and is replaced,
        /// never set to null, on each get_notice call.
        /// </summary>
        classsDataTable.clsDataTable tbnoti = new clsDataTable();
        /// <summary>
        /// Fetches the notice board rows, puts up to five titles into the ticker's 1-based slots,
        /// makes the ticker visible and starts its rotation. Nothing is shown when the server
        /// returns no rows.
        /// </summary>
        public void get_notice()
        {
            
            dataConn dc = new dataConn();
            tbnoti = new clsDataTable();

            // The query uses a fixed branch value of 0, not dataConn.M_BRANCH, so every branch
            // requests the same notice list.
            string sQuery = "IN_M_BRANCH=0,IN_B_BOARD_GUBUN=upgrade_omr_m7";

            // requestSData fills the fresh tbnoti through the ref parameter, replacing any earlier
            // list.
            dc.requestSData("/job_app/galteno/upgrade_omr_m7_list_S01.aspx", sQuery, ref tbnoti);

            // With no rows the method returns before rotation starts. The label and ticker stay
            // hidden as Load left them, and picLogo_Click will not show them either.
            if (tbnoti.Rows.Count == 0) 
            {
                return;
            }

            lbl_notice_t.Visible = true;
            ctlNoticeLine1.Visible = true;

            // A single notice is written into both slot 1 and slot 2 with MAX_INDEX set to 2, so
            // the ticker has two filled slots holding the same title and index. Slots 3 to 5 are
            // cleared with an empty title and index 0.
            if (tbnoti.Rows.Count == 1)
            {
                ctlNoticeLine1.MAX_INDEX = 2;

                // The title goes through ToSafeString and ClsUtil.ellipsis with a limit of 80.
                // B_IDX is the id that LineClick later passes back to open the notice page.
                string content = ClsUtil.ellipsis(Operator.ToSafeString(tbnoti.Rows[0]["B_TITLE"]), 80);

                int b_idx = Operator.ToSafeInt(tbnoti.Rows[0]["B_IDX"]);

                ctlNoticeLine1.setContent(1, content, b_idx);
                ctlNoticeLine1.setContent(2, content, b_idx);
                ctlNoticeLine1.setContent(3, "", 0);
                ctlNoticeLine1.setContent(4, "", 0);
                ctlNoticeLine1.setContent(5, "", 0);

            }
            else
            {
                // The count is capped at five, and i + 1 maps the zero-based rows to the 1-based
                // slots. For example, 7 rows give cnt 5 and fill slots 1 to 5, while 3 rows give
                // cnt 3 and fill slots 1 to 3.
                int cnt = (tbnoti.Rows.Count > 5) ? 5 : tbnoti.Rows.Count;  //앞에서 5개 까지만 가지고 온다.
                ctlNoticeLine1.MAX_INDEX = cnt;
                for (int i = 0; i < cnt; i++)
                {
                    string content = ClsUtil.ellipsis(Operator.ToSafeString(tbnoti.Rows[i]["B_TITLE"]), 80);
                    int b_idx = Operator.ToSafeInt(tbnoti.Rows[i]["B_IDX"]);
                    ctlNoticeLine1.setContent(i + 1, content, b_idx);
                }
            }

            // Rotation starts only after every slot in use has been filled.
            ctlNoticeLine1.startRotation(5000);

        }
        
        /// <summary>
        /// Opens the notice view page for the clicked notice. The page address is built from the
        /// OmrServiceHost setting plus the id carried by the event.
        /// </summary>
        private void ctlNoticeLine1_LineClick(int b_idx, string b_title)
        {

            string uri = dataConn.Setting("OmrServiceHost", "https://www.omrservice.example") + "/upgrade_view.aspx?Hd_B_IDX=" + b_idx.ToString();

            ClsUtil.Open(uri);

        }

        private void frmFrame_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Lays out the controls from the current outer size of the form. Load calls it too. With a
        /// width of 1200, pnl_topbar becomes 1198 wide, and minimize, maximize and close land at
        /// 1121, 1147 and 1173.
        /// </summary>
        private void frmFrame_Resize(object sender, EventArgs e)
        {
            pnl_topbar.Width = (this.Width - 2);
            pic_minimize.Left = (pnl_topbar.Width - 67) - 10;
            pic_maximize.Left = (pnl_topbar.Width - 41) - 10;
            pic_close.Left = (pnl_topbar.Width - 15) -10;
            lbl_topline.Width = this.Width;

            // The task panel fills the form from y 53 down to 2 pixels above the bottom edge. For
            // a form height of 800, its Height is 800 - 53 - 2 = 745.
            pnl_form.Top = 53;
            pnl_form.Left = 0;
            pnl_form.Width = this.Width - 2;
            pnl_form.Height = this.Height - pnl_form.Top - 2;


            // The payment button sits 108 pixels left of the top bar's right edge, and the count
            // label ends 25 pixels before it. With a bar width of 1198, lbl_payment.Left is 1090,
            // and the 320-wide lbl_limitdate gets Left 1090 - 320 - 25 = 745.
            lbl_payment.Left = pnl_topbar.Width - 108;
            lbl_limitdate.Left = lbl_payment.Left - lbl_limitdate.Width - 25;

            // The background picture is centred and then moved 25 pixels down. For a form height
            // of 800 and a picture height of 700, Top is 400 - 350 + 25 = 75. Because Load sets
            // its width equal to the form's, Left works out to 0.
            pic_batang.Top = (this.Height / 2) - (pic_batang.Height / 2) + 25;
            pic_batang.Left = (this.Width / 2) - (pic_batang.Width / 2);

            // The eight manual icons use fixed pixel offsets from pic_batang: the first row is 287
            // pixels below its top and the second row 538. The icons move with the picture, but
            // the offsets do not change with its size.
            pic_doc1.Top = pic_batang.Top + 287;
            pic_doc1.Left = pic_batang.Left + 330;

            pic_mov1.Top = pic_batang.Top + 287;
            pic_mov1.Left = pic_batang.Left + 408;

            pic_doc2.Top = pic_batang.Top + 287;
            pic_doc2.Left = pic_batang.Left + 883;

            pic_mov2.Top = pic_batang.Top + 287;
            pic_mov2.Left = pic_batang.Left + 962;

            pic_doc3.Top = pic_batang.Top + 538;
            pic_doc3.Left = pic_batang.Left + 331;

            pic_mov3.Top = pic_batang.Top + 538;
            pic_mov3.Left = pic_batang.Left + 408;

            pic_doc4.Top = pic_batang.Top + 538;
            pic_doc4.Left = pic_batang.Left + 885;

            pic_mov4.Top = pic_batang.Top + 538;
            pic_mov4.Left = pic_batang.Left + 962;

        }
        
        private void pic_minimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;

        }

        /// <summary>
        /// The log is saved before Application.Exit so the entries gathered during the session are
        /// written out.
        /// </summary>
        private void pic_close_Click(object sender, EventArgs e)
        {
            dataConn.SaveLog();

            Application.Exit();
        }

        private void pnl_topbar_MouseDown(object sender, MouseEventArgs e)
        {
            mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// The button test uses a bit mask, so the drag still works while other buttons are also
        /// held. If the bar was pressed at (100, 10) and the cursor is now at (130, 15), Left grows
        /// by 30 and Top by 5, because Left - (100 - 130) = Left + 30.
        /// </summary>
        private void pnl_topbar_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                this.Location = new Point(this.Left - (mousePoint.X - e.X), this.Top - (mousePoint.Y - e.Y));
            }
        }

        /// <summary>
        /// Toggles between maximized and normal, using the same logic as pic_maximize_Click, so a
        /// change in one must also be made in the other. On a single screen, MaximizedBounds is set
        /// to that screen's working area first, so a maximized window does not cover the taskbar.
        /// With several screens, an empty m_device selects the screen whose working area contains
        /// the window's top-left corner, records its name, moves the window there and maximizes it.
        /// A set m_device toggles on the screen with that name and then clears the field.
        /// </summary>
        private void pnl_topbar_DoubleClick(object sender, EventArgs e)
        {
            Screen[] screens = Screen.AllScreens;
            if (screens.Length == 1)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    this.MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;
                    WindowState = FormWindowState.Maximized;
                }
                else
                    WindowState = FormWindowState.Normal;
            }
            else
            {
                for (int i = 0; i < screens.Length; i++)
                {
                    if (m_device != "")
                    {
                        if (m_device == screens[i].DeviceName)
                        {
                            if (WindowState == FormWindowState.Normal)
                            {
                                // StartPosition is set to Manual before Location is assigned, so
                                // the window is placed at the chosen screen's corner before it is
                                // maximized there.
                                StartPosition = FormStartPosition.Manual;
                                Location = screens[i].Bounds.Location;
                                WindowState = FormWindowState.Maximized;
                            }
                            else
                                WindowState = FormWindowState.Normal;

                            m_device = "";
                        }
                    }
                    else
                    {
                        if (screens[i].WorkingArea.Contains(Location))
                        {
                            if (m_device == "")
                                m_device = screens[i].DeviceName;

                            if (WindowState == FormWindowState.Normal)
                            {
                                StartPosition = FormStartPosition.Manual;
                                Location = screens[i].Bounds.Location;
                                WindowState = FormWindowState.Maximized;
                            }
                            else
                                WindowState = FormWindowState.Normal;
                        }
                    }
                }
            }
        }

        private void hMenu_MouseHover(object sender, EventArgs e)
        {
            pnl_menulist.Visible = true;
            // BringToFront puts the menu above pnl_form and the background picture, which would
            // otherwise cover it.
            pnl_menulist.BringToFront();
        }

        /// <summary>
        /// MouseLeave also fires when the pointer moves onto one of the menu's child labels. The
        /// handler therefore compares the cursor, converted from screen position by subtracting the
        /// form's Location, with the panel's edges. With the panel at x 3, a relative x of 2 is
        /// below 3 + 2, so the menu hides. A point inside all four edges keeps it open.
        /// </summary>
        private void pnl_menulist_MouseLeave(object sender, EventArgs e)
        {
            if(!((Cursor.Position.X - Location.X) >= pnl_menulist.Location.X + 2 
                && (Cursor.Position.Y - Location.Y) >= pnl_menulist.Location.Y + 2 
                && (Cursor.Position.X - Location.X) <=  pnl_menulist.Location.X + pnl_menulist.Width -1) 
                || (Cursor.Position.Y - Location.Y) > pnl_menulist.Location.Y + pnl_menulist.Height -1)
            {
                pnl_menulist.Visible = false;
            }
        }

        /// <summary>
        /// Hovering the logo is a second way to close the menu, because MouseLeave may not fire
        /// when the pointer leaves the panel quickly.
        /// </summary>
        private void picLogo_MouseHover(object sender, EventArgs e)
        {
            pnl_menulist.Visible = false;
        }
        #region OMR 인쇄버튼
        /// <summary>
        /// Each menu handler follows the same pattern. Controls.Find searches pnl_form and its
        /// children for a control with the given Name. If none is found, a new form is embedded in
        /// pnl_form; if one is found, the panel is only shown again with its current state. Either
        /// way the menu closes, the home icon and label appear, and the ticker hides.
        /// </summary>
        private void lbl_menu_omr_kind_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_omr_kind", true).Length == 0)
            {
                frm_omr_kind frm = new frm_omr_kind();
           
                // TopLevel must be false before a Form can be added to another control's Controls
                // collection. WinForms rejects a top-level form as a child control.
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;

                // Only the child at index 0 is removed before the new form is added, so pnl_form
                // holds one task form at a time. Opening a different menu item therefore drops the
                // previous form and its state.
                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                // The embedded form's Text becomes the heading shown in lbl_formname.
                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;

        }
        #endregion
        #region 시험입력버튼

        private void lbl_menu_test_insert_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_test_insert", true).Length == 0)
            {
                frm_test_insert frm = new frm_test_insert();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;

                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;

            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;

        }

        /// <summary>
        /// Same embedding pattern as lbl_menu_test_insert_Click, for the mock-test input form.
        /// </summary>
        private void lbl_menu_test_insert_msu_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_test_insert_msu", true).Length == 0)
            {
                frm_test_insert_msu frm = new frm_test_insert_msu();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;

                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;
        }

        #endregion
        #region OMR 채점 버튼
        private void lbl_menu_omr_grading_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_omr_grading2", true).Length == 0)
            {
                frm_omr_grading2 frm = new frm_omr_grading2();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;
                // The grading form gets a reference back to this frame.
                frm.parentForm = this;

                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;
        }

        /// <summary>
        /// Same pattern as lbl_menu_omr_grading_Click, including the parentForm reference, for the
        /// mock-test grading form.
        /// </summary>
        private void lbl_menu_omr_grading_msu_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_omr_grading_msu", true).Length == 0)
            {
                frm_omr_grading_msu frm = new frm_omr_grading_msu();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;
                frm.parentForm = this;

                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;
        }

        #endregion
        #region 성적표인쇄 버튼
        /// <summary>
        /// Same embedding pattern, for the report printing form. The msu and qex variants below
        /// differ only in which form class they create.
        /// </summary>
        private void lbl_menu_report_print_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_report_print", true).Length == 0)
            {
                frm_report_print frm = new frm_report_print();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;
                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;
        }

        private void lbl_menu_report_print_msu_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_report_print_msu", true).Length == 0)
            {
                frm_report_print_msu frm = new frm_report_print_msu();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;
                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;
        }
        #endregion
        #region 사용설정
        /// <summary>
        /// Same embedding pattern, for the settings form.
        /// </summary>
        private void lbl_menu_config_set_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_config_set", true).Length == 0)
            {
                frm_config_set frm = new frm_config_set();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;
                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;
        }
        #endregion
        #region 잔여 채점 건수량
        /// <summary>
        /// Asks the server for the current branch's info and reads its first row. The remaining
        /// count is formatted with "n0", so 12345 appears as "12,345" under a culture that groups
        /// digits with commas. PAY_CNT is stored in the shared dataConn.BRANCHPAYCNT, and the
        /// unformatted count is returned as a string.
        /// </summary>
        public string get_gr_count()
        {
            dataConn srdc = new dataConn();

            clsDataTable sdt;

            sdt = new clsDataTable();

            string sQuery = "IN_B_IDX=" + dataConn.M_BRANCH;

            srdc.requestSData("/job_app/galteno/branch_info_S01.aspx", sQuery, ref sdt);

            lbl_limitdate.Text = "잔여 사용 가능 건수 : " + Operator.ToSafeInt(sdt.Rows[0]["B_REM_GR_COUNT"]).ToString("n0") + "건";

            dataConn.BRANCHPAYCNT = Operator.ToSafeInt(sdt.Rows[0]["PAY_CNT"]);

            return Operator.ToSafeString(sdt.Rows[0]["B_REM_GR_COUNT"]);
        }
        #endregion
        #region 이용료 결제
        private void lbl_payment_Click(object sender, EventArgs e)
        {
            // The payment dialog is modal, so the log entry below is written only after the dialog
            // closes. PAY_GB is set to "USE", and parentForm gives the dialog a reference to this
            // frame.
            frm_payment frm = new frm_payment();
            frm.PAY_GB = "USE";
            frm.Text = "이용료 결제";
            frm.parentForm = this;
            frm.ShowDialog();

            dataConn.AddLog(this.Text + "이용료 결제","");

        }
        #endregion
        #region 홈화면으로 돌아가기
        /// <summary>
        /// Returns to the home view by hiding pnl_form. The embedded form stays inside it, so
        /// opening the same menu item again finds it and shows it with its state. The ticker comes
        /// back only when the last notice list had rows.
        /// </summary>
        private void picLogo_Click(object sender, EventArgs e)
        {
            pnl_form.Visible = false;
            lbl_formname.Text = "";
            pic_home.Visible = false;
            lbl_home.Visible = false;
            if (tbnoti.Rows.Count > 0)
            {
                lbl_notice_t.Visible = true;
                ctlNoticeLine1.Visible = true;
            }
        }
        private void lbl_home_Click(object sender, EventArgs e)
        {
            picLogo_Click(sender,e);

        }

        private void pic_home_Click(object sender, EventArgs e)
        {
            picLogo_Click(sender, e);
        }
        #endregion
        #region 로그아웃
        private void lbl_menu_logout_Click(object sender, EventArgs e)
        {
            // Only a Yes answer logs out: the log is saved, this frame is closed, and any open
            // form named frmLogin is made visible again. The loop runs from the last index down to
            // the first.
            if (DialogResult.Yes == MessageBox.Show("로그아웃 하시겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                dataConn.SaveLog();

                this.Close();

                FormCollection fc = Application.OpenForms;
           
                for(int i = fc.Count-1; i >= 0; i --)
                {
                    if (fc[i].Name == "frmLogin")
                    {
                        fc[i].Visible = true;
                        
                    }

                }

            }

        }
        #endregion
        #region 사용설명서
        /// <summary>
        /// Deletes any earlier copy at the fixed path, downloads the full manual from the
        /// ManualHost setting, and opens it. Only the opening step is inside the try block, so a
        /// download error propagates without the message box, and the wait cursor is reset only
        /// after a successful download.
        /// </summary>
        private void lbl_menu_manual_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;

            string filename = @"c:\GalteNo\GalteNo_사용설명서.pdf"; 
            if (File.Exists(filename))
                File.Delete(filename);

            WebClient webClient = new WebClient();
            webClient.DownloadFile(dataConn.Setting("ManualHost", "https://www.learnsupport.example") + "/setup/GalteNo_setup/GalteNo_사용설명서.pdf", filename);

            Cursor.Current = Cursors.Default;

            try
            {
                ClsUtil.Open(filename);

            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "확인");
            }
        }
        #endregion
        #region 원격지원버튼
        private void lbl_menu_rm_control_Click(object sender, EventArgs e)
        {
            // Opens a fixed remote-support address through ClsUtil.Open.
            string uri = "http://helpu.kr/sampledesk";  
            ClsUtil.Open(uri);
        }
        #endregion
        #region 최대화 버튼
        /// <summary>
        /// Duplicates the multi-screen toggle in pnl_topbar_DoubleClick. The two handlers share
        /// m_device, so a maximize started from one is reversed by the other on the same screen.
        /// </summary>
        private void pic_maximize_Click(object sender, EventArgs e)
        {
            Screen[] screens = Screen.AllScreens;
            if (screens.Length == 1)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    this.MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;
                    WindowState = FormWindowState.Maximized;
                }
                else
                    WindowState = FormWindowState.Normal;
            }
            else
            {
                for (int i = 0; i < screens.Length; i++)
                {
                    if(m_device != "")
                    {
                        if (m_device == screens[i].DeviceName)
                        {
                            if (WindowState == FormWindowState.Normal)
                            {
                                StartPosition = FormStartPosition.Manual;
                                Location = screens[i].Bounds.Location;
                                WindowState = FormWindowState.Maximized;
                            }
                            else
                                WindowState = FormWindowState.Normal;

                            m_device = "";
                        }
                    }
                    else
                    {
                        if (screens[i].WorkingArea.Contains(Location))
                        {
                            if (m_device == "")
                                m_device = screens[i].DeviceName;

                            if (WindowState == FormWindowState.Normal)
                            {
                                StartPosition = FormStartPosition.Manual;
                                Location = screens[i].Bounds.Location;
                                WindowState = FormWindowState.Maximized;
                            }
                            else
                                WindowState = FormWindowState.Normal;
                        }
                    }
                }
            }
        }
        #endregion
        #region 자격시험 시험입력
        /// <summary>
        /// Same embedding pattern, for the qualification-exam input form.
        /// </summary>
        private void lbl_menu_test_insert_qex_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_test_insert_qex", true).Length == 0)
            {
                frm_test_insert_qex frm = new frm_test_insert_qex();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;


                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;

            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;

        }
        #endregion
        #region 자격시험 OMR 채점
        /// <summary>
        /// Same pattern as the other grading handlers, including the parentForm reference, for the
        /// qualification-exam grading form.
        /// </summary>
        private void lbl_menu_omr_grading_qex_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_omr_grading_qex", true).Length == 0)
            {
                frm_omr_grading_qex frm = new frm_omr_grading_qex();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;
                frm.parentForm = this;
               

                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }
            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;
        }
        #endregion
        #region 자격시험 성적표인쇄
        /// <summary>
        /// Same embedding pattern, for the qualification-exam report form.
        /// </summary>
        private void lbl_menu_report_print_qex_Click(object sender, EventArgs e)
        {
            if (pnl_form.Controls.Find("frm_report_print_qex", true).Length == 0)
            {
                frm_report_print_qex frm = new frm_report_print_qex();
                frm.TopLevel = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;
                if (pnl_form.Controls.Count > 0)
                    pnl_form.Controls.RemoveAt(0);
                pnl_form.Controls.Add(frm);
                pnl_form.Visible = true;

                pnl_form.BringToFront();
                frm.Show();

                lbl_formname.Text = frm.Text;
                lbl_formname.Visible = true;
            }
            else
            {
                pnl_form.Visible = true;
                pnl_form.BringToFront();
            }

            pnl_menulist.Visible = false;

            pic_home.Visible = true;
            lbl_home.Visible = true;
            lbl_notice_t.Visible = false;
            ctlNoticeLine1.Visible = false;
        }
        #endregion
        #region 매뉴얼 버튼 클릭
        /// <summary>
        /// The document icons pass the part number "1" to "4" to part_manual_doc_download. The
        /// movie icons open a page under dataConn.Domain, each with its own fixed movie parameter.
        /// </summary>
        private void pic_doc1_Click(object sender, EventArgs e)
        {
            part_manual_doc_download("1");
        }

        private void pic_mov1_Click(object sender, EventArgs e)
        {

            string uri = dataConn.Domain + "/application/GalteNo/pop_manual_movie.aspx?movie=I9vdDjM83Q4";

            ClsUtil.Open(uri);
        }

        private void pic_doc2_Click(object sender, EventArgs e)
        {
            part_manual_doc_download("2");
        }

        private void pic_mov2_Click(object sender, EventArgs e)
        {
            string uri = dataConn.Domain + "/application/GalteNo/pop_manual_movie.aspx?movie=QUj7T3_7VIY";

            ClsUtil.Open(uri);
        }

        private void pic_doc3_Click(object sender, EventArgs e)
        {
            part_manual_doc_download("3");
        }

        private void pic_mov3_Click(object sender, EventArgs e)
        {
            string uri = dataConn.Domain + "/application/GalteNo/pop_manual_movie.aspx?movie=zvi1dDU4QnE";

            ClsUtil.Open(uri);
        }

        private void pic_doc4_Click(object sender, EventArgs e)
        {
            part_manual_doc_download("4");
        }

        private void pic_mov4_Click(object sender, EventArgs e)
        {
            string uri = dataConn.Domain + "/application/GalteNo/pop_manual_movie.aspx?movie=PPWvHSi2U4U";

            ClsUtil.Open(uri);
        }

        /// <summary>
        /// Downloads and opens one part of the manual. For partidx "2", the local file is
        /// GalteNo_사용설명서_part2.pdf in c:\GalteNo, and the server file has the same name under the
        /// OmrServiceHost setting rather than ManualHost. Any existing copy is deleted first. As in
        /// lbl_menu_manual_Click, only the opening step is inside the try block.
        /// </summary>
        private void part_manual_doc_download(string partidx)
        {
            Cursor.Current = Cursors.WaitCursor;

            string filename = @"c:\GalteNo\GalteNo_사용설명서_part" + partidx + ".pdf";
            if (File.Exists(filename))
                File.Delete(filename);

            WebClient webClient = new WebClient();
            webClient.DownloadFile(dataConn.Setting("OmrServiceHost", "https://www.omrservice.example") + "/setup/GalteNo_setup/GalteNo_사용설명서_part"+ partidx + ".pdf", filename);

            Cursor.Current = Cursors.Default;

            try
            {
                ClsUtil.Open(filename);

            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "확인");
            }
        }
        #endregion
        #region 매뉴얼 버튼 마우스오버
        /// <summary>
        /// Each hover sets the text again on the single shared toolTip1 for the icon under the
        /// pointer. The other seven handlers below do the same for their own icons.
        /// </summary>
        private void pic_doc1_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pic_doc1, "1.OMR인쇄 사용설명서");
        }

        private void pic_doc2_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pic_doc2, "2.시험입력 사용설명서");
        }

        private void pic_doc3_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pic_doc3, "3.OMR채점 사용설명서");
        }

        private void pic_doc4_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pic_doc4, "4.성적표인쇄 사용설명서");
        }

        private void pic_mov1_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pic_mov1, "1.OMR인쇄 동영상 설명서");
        }
        private void pic_mov2_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pic_mov2, "2.시험입력 동영상 설명서");
        }
        private void pic_mov3_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pic_mov3, "3.OMR채점 동영상 설명서");
        }

        private void pic_mov4_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pic_mov4, "4.성적표인쇄 동영상 설명서");
        }

        #endregion
    }
}
