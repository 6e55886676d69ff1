/*
 * Drives three report screens end to end against the shared server: each fact logs in, enters a
 * test and its answer sheets through the Sheets helpers, opens the report screen from the frame
 * menu with that test chosen, then searches and checks the grid rows it loads. Printing and some
 * analyses open web pages, so Browser points $BROWSER at a script that appends each opened address
 * to a record file. Opened waits for that file to reach the wanted line, and the page is then
 * fetched over HTTP and searched for text. Browser must run before the click that opens a page, or
 * the address is not recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using classsDataTable;
using ClosedXML.Excel;
using Xunit;

namespace GalteNo.Tests
{
    [Collection("server")]
    public class ReportTests : FormTest
    {
        /// <summary>
        /// The browser the program opens pages in: here a script that writes down each address
        /// (xdg-open hands it to $BROWSER).
        /// </summary>
        public static string Browser()
        {
            // A fresh folder per call keeps addresses opened by earlier tests out of this test's
            // record, so Opened can count lines from one.
            string dir = Path.Combine(Path.GetTempPath(), "galteno-browser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "browser.sh");
            // The script appends its first argument as one line; the record file exists only after
            // the first page is opened.
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> " + dir + "/opened\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            // The trailing %s stands for the address in the $BROWSER convention.
            Environment.SetEnvironmentVariable("BROWSER", script + " %s");
            return Path.Combine(dir, "opened");
        }

        /// <summary>The n-th address opened (1 for the first).</summary>
        public static string Opened(string record, int n = 1)
        {
            // Polls up to 100 times at 100 ms, about ten seconds; if the file never appears,
            // ReadAllLines below throws and the test fails.
            for (int i = 0; i < 100 && (!File.Exists(record) || File.ReadAllLines(record).Length < n); i++) System.Threading.Thread.Sleep(100);
            return File.ReadAllLines(record)[n - 1];
        }

        static T Open<T>(frmFrame frame, string menu, string ts_idx) where T : Form
        {
            Ui.Click(frame, menu);
            // Single fails the test unless the menu click left exactly one form of type T in the
            // frame's panel.
            T report = Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<T>().Single();
            // The report's search reads the test from this combo, so it must be set before any 검색.
            Ui.Field<controllib.ctlCombo>(report, "cbo_testsheet").SelectedItem = ts_idx;
            return report;
        }

        [Fact]
        public void MockResultsGetStandardScoresAndCards()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            string[] answers = Enumerable.Repeat("2", 30).ToArray();
            string ts_idx = Sheets.EnterTest("9월 모의고사 수학", "msu", "2", ("1", answers), ("2", answers), ("3", answers));
            Sheets.SaveResults(ts_idx, 30, 100.0 / 30, ("1", "가", new int[0], "1"), ("2", "나", new[] { 1, 2, 3 }, "2"),
                ("3", "다", new[] { 25 }, "3"), ("4", "라", new[] { 1, 2, 3, 4, 5, 6 }, "1"));

            frm_report_print_msu report = Open<frm_report_print_msu>(frame, "lbl_menu_report_print_msu_Click", ts_idx);
            Ui.Click(report, "btn_search_Click");
            clsDataTable rows = Ui.Field<clsDataTable>(report, "tbtestresult");
            // Forms 1, 2 and 3 map to these elective names; the fourth student also used form 1.
            Assert.Equal(new[] { "확률과통계", "미적분", "기하", "확률과통계" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => r["TR_SELKWA_NAME"].ToString()));
            Assert.Equal("63.33333", rows.Rows[1]["TR_COMMON_SCORE"].ToString());
            // The standard score stays empty until 표준점수산출 runs.
            Assert.Equal("", rows.Rows[0]["TR_STDSCORE"].ToString());

            // 표준점수산출: the standard scores rank the students as their totals do.
            Assert.Contains("표준점수 산출이 완료되었습니다.", Ui.Answering(DialogResult.Yes, () => Ui.Click(report, "btn_stdscore_save_Click")));
            Ui.Click(report, "btn_search_Click");
            // With 30 questions, the totals are 30, 27, 29 and 24 right answers, all distinct, so
            // both orderings are fixed and must match student for student.
            var byTotal = rows.Rows.Cast<System.Data.DataRow>().OrderBy(r => double.Parse(r["TR_TSCORE"].ToString())).Select(r => r["TR_STU_NO"].ToString());
            var byStd = rows.Rows.Cast<System.Data.DataRow>().OrderBy(r => double.Parse(r["TR_STDSCORE"].ToString())).Select(r => r["TR_STU_NO"].ToString());
            Assert.Equal(byTotal, byStd);

            string record = Browser();
            // Only ticked rows are printed.
            rows.Rows[0]["CHK"] = 1;
            Ui.Click(report, "btn_print_Click");
            string page = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(Opened(record));
            Assert.Contains("확률과통계", page);
            Assert.Contains(rows.Rows[0]["TR_STDSCORE"].ToString(), page);
        }

        [Fact]
        public void QualificationResultsAreReportedPerForm()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            string[] a = Enumerable.Repeat("1", 40).ToArray();
            string ts_idx = Sheets.EnterTest("자격시험 성적", "qex", "", ("A", a), ("B", a));
            // 40 questions at 2.5 points each; for example, the second student misses 2 of them,
            // giving 38 × 2.5 = 95.
            Sheets.SaveResults(ts_idx, 40, 2.5, ("11", "", new[] { 1 }, "A"), ("12", "", new[] { 2, 4 }, "B"), ("13", "", new int[0], "B"));

            frm_report_print_qex report = Open<frm_report_print_qex>(frame, "lbl_menu_report_print_qex_Click", ts_idx);
            Ui.Click(report, "btn_search_Click");
            clsDataTable rows = Ui.Field<clsDataTable>(report, "tbtestresult");
            // The form codes A and B come back as these display names, in student order.
            Assert.Equal(new[] { "A형", "B형", "B형" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => r["TR_ABC_NAME"].ToString()));
            foreach (System.Data.DataRow r in rows.Rows)
                Assert.Equal(double.Parse(r["TR_TSCORE"].ToString()), double.Parse(r["SCORE1"].ToString()) + double.Parse(r["SCORE2"].ToString()));

            string record = Browser();
            rows.Rows[1]["CHK"] = 1;
            Ui.Click(report, "btn_print_Click");
            // Row 1 is the second student, who sat form B.
            Assert.Contains("형별 B", new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(Opened(record)));

            // 문항분석표: question 2 of form B was right on one sheet of two.
            Ui.Click(report, "btn_jungper_Click");
            // The analysis page is the second address in the same record, because Browser was not
            // called again.
            string analysis = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(Opened(record, 2));
            // Two sheets used form B, and the first of them missed question 2, so 1 of 2 was
            // right: 50 percent, at 2.5 points.
            Assert.Contains("<tr><td>B</td><td>2</td><td>1</td><td>2.5</td><td>영역2</td><td>2</td><td>1</td><td>50</td></tr>", analysis);
        }

        [Fact]
        public void ResultsAreFoundPrintedCompletedExportedAndAnalysed()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            string ts_idx = Sheets.EnterTest("성적표 테스트", "bsc", "", ("0", Enumerable.Repeat("1", 20).ToArray()));
            // 20 questions at 5 points each, all with the correct answer 1.
            Sheets.SaveResults(ts_idx, 20, 5, ("20260001", "김철수", new int[0], ""), ("20260002", "이영희", new[] { 3 }, ""),
                ("20260003", "박민수", new[] { 5 }, ""), ("20260004", "최지우", new int[0], ""), ("20260005", "정하늘", new[] { 1, 20 }, ""));

            frm_report_print report = Open<frm_report_print>(frame, "lbl_menu_report_print_Click", ts_idx);
            // 엑셀 before 검색 has nothing to save.
            Assert.Equal(new[] { "저장할 데이터가 없습니다." }, Ui.Answering(DialogResult.OK, () => Ui.Click(report, "btn_excel_Click")));
            Ui.Click(report, "btn_search_Click");
            clsDataTable rows = Ui.Field<clsDataTable>(report, "tbtestresult");
            Assert.Equal(5, rows.Rows.Count);
            foreach (System.Data.DataRow r in rows.Rows)
                Assert.Equal(double.Parse(r["TR_TSCORE"].ToString()), double.Parse(r["SCORE1"].ToString()) + double.Parse(r["SCORE2"].ToString()));
            Assert.Equal("50", rows.Rows[0]["BAEJUM1"].ToString());

            // 인쇄 with three rows ticked opens a page with their three cards.
            string record = Browser();
            for (int i = 0; i < 3; i++) rows.Rows[i]["CHK"] = 1;
            Ui.Click(report, "btn_print_Click");
            string page = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(Opened(record));
            // Splitting on the marker gives one piece more than the number of cards.
            Assert.Equal(3, page.Split(new[] { "class='card'" }, StringSplitOptions.None).Length - 1);
            Assert.Contains(rows.Rows[1]["TR_M_NAME"].ToString(), page);

            // 학생정보 저장 keeps a phone and grade.
            rows.Rows[0]["TR_PHONE"] = "010-1111-2222";
            // Grade code 31 is expected to read back as 고1 after a new search.
            rows.Rows[0]["TR_GRADE"] = "31";
            Assert.Equal(new[] { "저장이 완료되었습니다." }, Ui.Answering(DialogResult.OK, () => Ui.Click(report, "btn_save_Click")));
            Ui.Click(report, "btn_search_Click");
            Assert.Equal("010-1111-2222", rows.Rows[0]["TR_PHONE"].ToString());
            Assert.Equal("고1", rows.Rows[0]["TR_GRADE_NAME"].ToString());

            // Ctrl+C while the grid's status cell is current copies no grade, and the screen goes on.
            DataGridView cells = Ui.Field<DataGridView>(Ui.Field<controllib.ctlGrid>(report, "grd_testresult"), "dGrid1");
            cells.Focus();
            cells.CurrentCell = cells.Rows[0].Cells[0];
            // Control and then C are fed through the key handler; passing means neither call
            // throws while the status cell is current.
            Ui.Call(report, "Kh_KeyDown", Keys.LControlKey, false, true, false);
            Ui.Call(report, "Kh_KeyDown", Keys.C, false, true, false);

            // 엑셀 writes the grid as .xlsx and as .csv.
            string dir = Path.GetDirectoryName(record);
            // No answers the prompt that follows the save; the test expects the first grid row in
            // sheet row 2, column 2.
            Ui.Answering(DialogResult.No, () => Ui.Call(report, "make_excel_file", Path.Combine(dir, "성적.xlsx")));
            using (XLWorkbook book = new XLWorkbook(Path.Combine(dir, "성적.xlsx")))
                Assert.Equal(rows.Rows[0]["TR_M_NAME"].ToString(), book.Worksheet(1).Cell(2, 2).GetString());
            Ui.Answering(DialogResult.No, () => Ui.Call(report, "make_csv_file", Path.Combine(dir, "성적.csv")));
            // Six lines are one header plus the five students.
            Assert.Equal(6, File.ReadAllLines(Path.Combine(dir, "성적.csv")).Length);

            // 문항분석표: question 3, wrong on one sheet of five, was answered right by 80%.
            Ui.Click(report, "btn_jungper_Click");
            frm_report_gb gb = Application.OpenForms.OfType<frm_report_gb>().Last();
            clsDataTable items = Ui.Field<clsDataTable>(gb, "tbproblist");
            // Question 3 sits at index 2; one of five sheets missed it, so 4 / 5 = 80. Question 2
            // was missed by none, giving 100.
            Assert.Equal("80", items.Rows[2]["CORRECT_RATE"].ToString());
            Assert.Equal("100", items.Rows[1]["CORRECT_RATE"].ToString());

            // 검색 with no test chosen asks for one.
            Ui.Field<controllib.ctlCombo>(report, "cbo_testsheet").SelectedItem = "";
            Assert.Equal(new[] { "시험지를 선택하여 주시기 바랍니다." }, Ui.Answering(DialogResult.OK, () => Ui.Click(report, "btn_search_Click")));
        }
    }
}
