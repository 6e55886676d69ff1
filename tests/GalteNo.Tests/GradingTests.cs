/*
 * Runs grading screens end to end. Each test logs in, enters a test with Sheets.EnterTest, draws
 * OMR sheet images into a new temp folder and points the grader at it through the OMR_SELECTEDPATH
 * cookie. It then clicks 채점시작 and checks the grader's result table, grid edits, save, search,
 * delete, report and export. The screens' private fields and handlers are reached through
 * Ui.Field, Ui.Call and Ui.Click. Ui.Answering gives the dialog answer and returns the messages
 * shown, which the asserts search. The "server" collection keeps these tests from running in
 * parallel with others in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using classsDataTable;
using ClosedXML.Excel;
using Xunit;

namespace GalteNo.Tests
{
    [Collection("server")]
    public class GradingTests : FormTest
    {
        /// <summary>
        /// The answer key for the "bsc" test: 20 questions cycling 1 to 5, so question 3's right
        /// mark is "3" and question 5's is "5".
        /// </summary>
        static readonly string[] Key = "1 2 3 4 5 1 2 3 4 5 1 2 3 4 5 1 2 3 4 5".Split(' ');

        /// <summary>
        /// Gives a copy of Key with the listed 1-based questions changed. For example, Marked((3,
        /// "1")) sets index 2 to "1". Cloning keeps Key the same for every student built from it.
        /// </summary>
        static string[] Marked(params (int q, string mark)[] changes)
        {
            string[] answers = (string[])Key.Clone();
            foreach (var c in changes) answers[c.q - 1] = c.mark;
            return answers;
        }

        /// <summary>Chooses the test and the OMR sheet in a grading screen, as its combos do.</summary>
        static T Choose<T>(T grading, string ts_idx, string o_idx) where T : Form
        {
            // Picks the test first, then the OMR sheet, calling each SelectedValueChanged handler
            // directly with the combo's index, value and text.
            controllib.ctlCombo tests = Ui.Field<controllib.ctlCombo>(grading, "cbo_testsheet");
            tests.SelectedItem = ts_idx;
            Ui.Call(grading, "cbo_testsheet_SelectedValueChanged", tests.SelectedIndex, ts_idx, tests.SelectedText);
            controllib.ctlCombo omr = Ui.Field<controllib.ctlCombo>(grading, "cbo_O_NAME");
            omr.SelectedItem = o_idx;
            Ui.Call(grading, "cbo_O_NAME_SelectedValueChanged", omr.SelectedIndex, o_idx, omr.SelectedText);
            return grading;
        }

        /// <summary>
        /// A general grader is opened with OMR sheet "1", which is the form the general test's
        /// sheets are drawn with. parentForm is set before Show.
        /// </summary>
        static frm_omr_grading2 Open(frmFrame frame, string ts_idx)
        {
            frm_omr_grading2 grading = new frm_omr_grading2 { parentForm = frame };
            grading.Show();
            return Choose(grading, ts_idx, "1");
        }

        /// <summary>
        /// A 자격시험 grader is opened with OMR sheet "1045", matching the Sheets.Draw calls of the qex
        /// tests.
        /// </summary>
        static frm_omr_grading_qex OpenQex(frmFrame frame, string ts_idx)
        {
            frm_omr_grading_qex grading = new frm_omr_grading_qex { parentForm = frame };
            grading.Show();
            return Choose(grading, ts_idx, "1045");
        }

        /// <summary>Hands the grader a scanned image's path as the scanner helper does, by WM_COPYDATA.</summary>
        static List<string> Scan(frm_omr_grading_qex grading, string file)
        {
            // The COPYDATASTRUCT is put in unmanaged memory, with cbData counting one character
            // beyond the path, and passed as lParam of a WM_COPYDATA message to WndProc. The
            // finally block frees the memory even if the call throws. The returned list is the
            // messages the grader showed.
            IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(frm_omr_grading_qex.COPYDATASTRUCT)));
            Marshal.StructureToPtr(new frm_omr_grading_qex.COPYDATASTRUCT { dwData = (IntPtr)1, cbData = file.Length + 1, lpData = file }, data, false);
            try { return Ui.Answering(DialogResult.OK, () => Ui.Call(grading, "WndProc", Message.Create(grading.Handle, frm_omr_grading_qex.WM_COPYDATA, IntPtr.Zero, data))); }
            finally { Marshal.FreeHGlobal(data); }
        }

        /// <summary>Types a value into a result cell's editor and ends it with Enter.</summary>
        static void Edit(controllib.ctlGrid grid, int row, string column, string value)
        {
            // The cell is made current on the grid's inner DataGridView so the Enter handler acts
            // on that row and column.
            Ui.Field<DataGridView>(grid, "dGrid1").CurrentCell = grid.Rows[row].Cells[column];
            MaskedTextBox editor = Ui.Field<MaskedTextBox>(grid, "maskedTextBox1");
            editor.Text = value;
            Ui.Call(grid, "maskedTextBox1_KeyDown", editor, new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void QualificationGraderCountsEveryKindKeepsUnformedMarksAndStoredNames()
        {
            // Logs in with the second academy's account, as every test here does.
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            // Questions 1-2 are 객관식, 3 is 주관식(숫자답안), whose mark the 자격시험 grader takes as points.
            string ts_idx = Sheets.EnterTest("자격시험 주관식", "qex", "", ("A", new[] { "1", "2", "#7" }));
            string folder = Path.Combine(Path.GetTempPath(), "galteno-qex3-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Header marks are 교시 "1", form "A" and student number 33330001. The marks 1, 2, 3 get
            // both 객관식 right and give question 3 three points.
            Sheets.Draw("1045", Path.Combine(folder, "1.png"), "1A33330001".Select(c => c.ToString()).ToArray(), new[] { "1", "2", "3" });
            // A blank in the form column leaves this sheet with no form. Its marks 1, 3, 2 get
            // question 1 right, question 2 wrong and give question 3 two points.
            Sheets.Draw("1045", Path.Combine(folder, "2.png"), "1 33330002".Select(c => c.ToString()).ToArray(), new[] { "1", "3", "2" });

            frm_omr_grading_qex grading = OpenQex(frame, ts_idx);
            new dataConn().SetCookie(dataConn.Domain, "OMR_SELECTEDPATH", folder);
            Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_dev_start_Click"));
            clsDataTable rows = Ui.Field<clsDataTable>(grading, "tbtestresult");
            Assert.True(rows.Columns.Contains("TR_PSC3"));
            // Only two sheets are graded, so 1 - formed is the index of the sheet without a form.
            int formed = rows.Rows.Cast<System.Data.DataRow>().ToList().FindIndex(r => r["TR_STU_NO"].ToString() == "33330001");
            // Two right 객관식 at 33.33333 each plus 3 points from question 3 make 69.66667.
            Assert.Equal("69.66667", rows.Rows[formed]["TR_TSCORE"].ToString());

            // The form set in the grid, ended with Enter, rescores the sheet's own marks.
            Edit(Ui.Field<controllib.ctlGrid>(grading, "grd_testresult"), 1 - formed, "TR_ABC", "A");
            // With form A the sheet scores question 1 at 33.33333 plus 2 points from question 3,
            // giving 35.33333.
            Assert.Equal("35.33333", rows.Rows[1 - formed]["TR_TSCORE"].ToString());
            // Points set by hand keep their fraction.
            Edit(Ui.Field<controllib.ctlGrid>(grading, "grd_testresult"), formed, "TR_PSC3", "2.5");
            // Dropping question 3 from 3 to 2.5 points takes 0.5 off: 69.66667 becomes 69.16667.
            Assert.Equal("69.16667", rows.Rows[formed]["TR_TSCORE"].ToString());
            Assert.Contains("결과자료 저장이 완료되었습니다.", Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_save_Click")));

            // A name set in 성적표인쇄 survives 채점결과 검색 and 결과저장.
            Ui.Click(frame, "lbl_menu_report_print_qex_Click");
            frm_report_print_qex report = Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_report_print_qex>().Single();
            Ui.Field<controllib.ctlCombo>(report, "cbo_testsheet").SelectedItem = ts_idx;
            Ui.Click(report, "btn_search_Click");
            // The name is changed only in the report's table and then saved. The grader's search
            // and save that follow must not write it back over.
            foreach (System.Data.DataRow r in Ui.Field<clsDataTable>(report, "tbtestresult").Rows) r["TR_M_NAME"] = "홍길동";
            Ui.Answering(DialogResult.OK, () => Ui.Click(report, "btn_save_Click"));
            frm_omr_grading_qex again = OpenQex(frame, ts_idx);
            Ui.Click(again, "btn_search_Click");
            Ui.Answering(DialogResult.Yes, () => Ui.Click(again, "btn_save_Click"));
            Ui.Click(report, "btn_search_Click");
            Assert.All(Ui.Field<clsDataTable>(report, "tbtestresult").Rows.Cast<System.Data.DataRow>(), r => Assert.Equal("홍길동", r["TR_M_NAME"].ToString()));
        }

        [Fact]
        public void QualificationSheetsAreScoredByTheirForm()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            // Form A's 40 answers cycle 1 to 4, and form B's are the same list reversed. The same
            // marks are therefore right on one form and mostly wrong on the other.
            string[] a = Enumerable.Range(0, 40).Select(i => (i % 4 + 1).ToString()).ToArray();
            string[] b = Enumerable.Reverse(a).ToArray();
            string ts_idx = Sheets.EnterTest("자격시험 채점", "qex", "", ("A", a), ("B", b));

            string folder = Path.Combine(Path.GetTempPath(), "galteno-qex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string[] wrongA = (string[])a.Clone();
            // Swapping the first two answers, "1" and "2", makes two of 40 wrong. At 2.5 points
            // each this gives the 95 expected below.
            wrongA[0] = a[1];
            wrongA[1] = a[0];
            // The last sheet has B's answers but no form mark. It is graded 0 with an empty form,
            // and its form cell is shown orange.
            var sheets = new[] { ("1", "A", "11110001", a), ("1", "A", "11110002", wrongA), ("1", "B", "11110003", b), ("1", "", "11110004", b) };
            foreach (var (gyosi, form, no, answers) in sheets)
                Sheets.Draw("1045", Path.Combine(folder, no + ".png"), new[] { gyosi, form }.Concat(no.Select(c => c.ToString())).ToArray(), answers);

            frm_omr_grading_qex grading = OpenQex(frame, ts_idx);
            Ui.Field<TextBox>(grading, "txt_CLASS_NAME").Text = "자격반";
            new dataConn().SetCookie(dataConn.Domain, "OMR_SELECTEDPATH", folder);
            Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_dev_start_Click"));

            clsDataTable rows = Ui.Field<clsDataTable>(grading, "tbtestresult");
            var graded = rows.Rows.Cast<System.Data.DataRow>().OrderBy(r => r["TR_STU_NO"].ToString())
                .Select(r => r["TR_STU_NO"] + " " + r["TR_GYOSI"] + r["TR_ABC"] + " " + r["TR_TSCORE"]).ToArray();
            Assert.Equal(new[] { "11110001 1A 100", "11110002 1A 95", "11110003 1B 100", "11110004 1 0" }, graded);
            int unmarked = rows.Rows.Cast<System.Data.DataRow>().ToList().FindIndex(r => r["TR_STU_NO"].ToString() == "11110004");
            var grid = Ui.Field<controllib.ctlGrid>(grading, "grd_testresult");
            Assert.Equal(System.Drawing.Color.Orange, grid.Rows[unmarked].Cells["TR_ABC"].Style.BackColor);
            // A scanned image that can't be read is told, not passed over.
            Assert.Contains(Scan(grading, Path.Combine(folder, "missing.png")), m => m.Contains("missing.png"));

            // A sheet without its form can't be saved; once it is taken off the list, 저장 goes through.
            Assert.Contains("형별이 없는 학생이 있습니다. 수정 후 다시 시도하여 주시기 바랍니다.", Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_save_Click")));
            // So can one with a form the test does not have.
            Edit(grid, unmarked, "TR_ABC", "C");
            Assert.Contains("형별이 없는 학생이 있습니다. 수정 후 다시 시도하여 주시기 바랍니다.", Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_save_Click")));
            // RowPosition picks the row that 삭제 removes.
            rows.RowPosition = unmarked;
            Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_delete_Click"));
            Assert.Contains("결과자료 저장이 완료되었습니다.", Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_save_Click")));

            frm_omr_grading_qex again = OpenQex(frame, ts_idx);
            Ui.Click(again, "btn_search_Click");
            clsDataTable found = Ui.Field<clsDataTable>(again, "tbtestresult");
            // Only the three sheets with a form were saved and come back from search.
            Assert.Equal(new[] { "A", "A", "B" }, found.Rows.Cast<System.Data.DataRow>().Select(r => r["TR_ABC"].ToString()).OrderBy(x => x));

            string csv = Path.Combine(folder, "결과.csv");
            Ui.Answering(DialogResult.OK, () => Ui.Call(again, "make_csv_file", csv));
            // The three saved rows give four lines, one more than the rows.
            Assert.Equal(4, File.ReadAllLines(csv).Length);

            // After 전체삭제 a new search finds nothing.
            Ui.Answering(DialogResult.Yes, () => Ui.Click(again, "btn_delete_all_Click"));
            Ui.Click(again, "btn_search_Click");
            Assert.Equal(0, found.Rows.Count);
        }

        [Fact]
        public void MockSheetsAreScoredByTheirElectiveAndReported()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            // 수학: questions 1-22 are common, 23-30 differ by elective; 16-22 and 29-30 are
            // 주관식(숫자답안), marked in three digit columns.
            string[][] electives = Enumerable.Range(0, 3).Select(e => Enumerable.Range(1, 30).Select(q => (q >= 16 && q <= 22) || q >= 29
                ? "#" + (q * q % 100 + (q > 22 ? e : 0)) : ((q + (q > 22 ? e : 0)) % 5 + 1).ToString()).ToArray()).ToArray();
            // The forms "1", "2" and "3" are the electives, and "msu" is the test type. The same
            // "2" is marked as the first header field of every sheet drawn below.
            string ts_idx = Sheets.EnterTest("6월 모의고사 수학", "msu", "2", ("1", electives[0]), ("2", electives[1]), ("3", electives[2]));

            string folder = Path.Combine(Path.GetTempPath(), "galteno-msu-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The '#' that marks a numeric answer in the key is stripped, so the drawn sheet
            // carries just the digits.
            string[][] marks = electives.Select(answers => answers.Select(a => a.TrimStart('#')).ToArray()).ToArray();
            string[] commonWrong = (string[])marks[2].Clone();
            // Elective 3's sheet gets question 5 and question 17 wrong (88 against 89). Both are
            // common questions, so its common points fall to 66.66667.
            commonWrong[4] = commonWrong[4] == "1" ? "2" : "1";
            commonWrong[16] = "88";
            string[] electiveWrong = (string[])marks[0].Clone();
            // Elective 1's sheet gets question 25 wrong and question 29 blank. Both are elective
            // questions, so its elective points fall to 20.
            electiveWrong[24] = electiveWrong[24] == "1" ? "2" : "1";
            electiveWrong[28] = "";
            var sheets = new[] { ("1", "22220001", marks[0]), ("2", "22220002", marks[1]), ("3", "22220003", commonWrong), ("1", "22220004", electiveWrong) };
            foreach (var (elective, no, answers) in sheets)
                Sheets.Draw("10002", Path.Combine(folder, no + ".png"), new[] { "2", elective }.Concat(no.Select(c => c.ToString())).ToArray(), answers);

            Ui.Click(frame, "lbl_menu_omr_grading_msu_Click");
            frm_omr_grading_msu grading = Choose(Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_omr_grading_msu>().Single(), ts_idx, "10002");
            Ui.Field<TextBox>(grading, "txt_CLASS_NAME").Text = "수학반";
            new dataConn().SetCookie(dataConn.Domain, "OMR_SELECTEDPATH", folder);
            Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_dev_start_Click"));

            clsDataTable rows = Ui.Field<clsDataTable>(grading, "tbtestresult");
            var graded = rows.Rows.Cast<System.Data.DataRow>().OrderBy(r => r["TR_STU_NO"].ToString())
                .Select(r => r["TR_STU_NO"] + " " + r["TR_ABC"] + " " + r["TR_TSCORE"]).ToArray();
            // With 30 questions at 3.33333 each, two wrong give 93.33333 whether they are common
            // or elective.
            Assert.Equal(new[] { "22220001 1 100", "22220002 2 100", "22220003 3 93.33333", "22220004 1 93.33333" }, graded);
            Assert.True(rows.Columns.Contains("TR_PSC30"));
            // Numeric answers are kept in three columns, so 56 is stored with a leading blank.
            Assert.Equal(" 56", rows.Rows.Cast<System.Data.DataRow>().First(r => r["TR_STU_NO"].ToString() == "22220001")["TR_ANS16"].ToString());
            Assert.Contains("결과자료 저장이 완료되었습니다.", Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_save_Click")));

            // 모의수능 성적표인쇄 shows each elective with its common and elective points.
            Ui.Click(frame, "lbl_menu_report_print_msu_Click");
            frm_report_print_msu report = Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_report_print_msu>().Single();
            Ui.Field<controllib.ctlCombo>(report, "cbo_testsheet").SelectedItem = ts_idx;
            Ui.Click(report, "btn_search_Click");
            var listed = Ui.Field<clsDataTable>(report, "tbtestresult").Rows.Cast<System.Data.DataRow>()
                .Select(r => r["TR_STU_NO"] + " " + r["TR_SELKWA_NAME"] + " " + r["TR_COMMON_SCORE"] + " " + r["TR_SELKWA_SCORE"]).ToArray();
            // There are 22 common questions at 3.33333 each, making 73.33333, and 8 elective ones
            // making 26.66667. Electives 1, 2 and 3 are listed as 확률과통계, 미적분 and 기하.
            Assert.Equal(new[] { "22220001 확률과통계 73.33333 26.66667", "22220002 미적분 73.33333 26.66667", "22220003 기하 66.66667 26.66667", "22220004 확률과통계 73.33333 20" }, listed);
        }

        [Fact]
        public void FolderOfSheetsIsGradedSavedSearchedAndExported()
        {
            // The second academy, so the other tests keep the first one's count.
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            // The general test has one question set, form "0", keyed by Key.
            string ts_idx = Sheets.EnterTest("채점 테스트", "bsc", "", ("0", Key));
            // The count before grading. Saving five graded sheets must lower it by five.
            int left = int.Parse(frame.get_gr_count());

            string folder = Path.Combine(Path.GetTempPath(), "galteno-sheets-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var students = new[]
            {
                ("20260001", "김철수", Marked()),
                ("20260002", "이영희", Marked((3, "1"))),
                ("20260003", "박민수", Marked((5, "1^5"))),
                ("20260004", "최지우", Marked()),
                ("20260005", "정하늘", Marked((1, "2"), (20, ""))),
            };
            foreach (var (no, name, answers) in students)
                Sheets.Draw("1", Path.Combine(folder, no + ".png"), no.Select(c => c.ToString()).Concat(Sheets.Jamo(name)).ToArray(), answers);
            // A file that is no image is passed over.
            File.WriteAllText(Path.Combine(folder, "0.jpg"), "not an image");

            frm_omr_grading2 grading = Open(frame, ts_idx);
            // 채점시작 with no test chosen is refused.
            frm_omr_grading2 empty = new frm_omr_grading2 { parentForm = frame };
            empty.Show();
            Ui.Field<controllib.ctlCombo>(empty, "cbo_O_NAME").SelectedItem = "1";
            Assert.Contains("시험지를 선택하여 주시기 바랍니다.", Ui.Answering(DialogResult.Yes, () => Ui.Click(empty, "btn_dev_start_Click")));

            // 채점시작 in image mode reads the folder chosen in the folder dialog.
            Ui.Field<TextBox>(grading, "txt_CLASS_NAME").Text = "1반";
            new dataConn().SetCookie(dataConn.Domain, "OMR_SELECTEDPATH", folder);
            Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_dev_start_Click"));

            clsDataTable rows = Ui.Field<clsDataTable>(grading, "tbtestresult");
            var graded = rows.Rows.Cast<System.Data.DataRow>().OrderBy(r => r["TR_STU_NO"].ToString())
                .Select(r => r["TR_STU_NO"] + " " + r["TR_M_NAME"] + " " + r["TR_TSCORE"]).ToArray();
            // Each question is worth 5 points. 이영희's wrong question 3 and 박민수's double-marked
            // question 5 each cost 5 points. 정하늘's wrong question 1 and blank question 20 cost 10.
            Assert.Equal(new[] { "20260001 김철수 100", "20260002 이영희 95", "20260003 박민수 95", "20260004 최지우 100", "20260005 정하늘 90" }, graded);
            int two = rows.Rows.Cast<System.Data.DataRow>().ToList().FindIndex(r => r["TR_STU_NO"].ToString() == "20260003");
            // A double mark drawn as "1^5" is read back as "1,5" and counts as wrong.
            Assert.Equal("1,5", rows.Rows[two]["TR_ANS5"].ToString());

            // Correcting the double mark, ended with Enter, rescores the row.
            Edit(Ui.Field<controllib.ctlGrid>(grading, "grd_testresult"), two, "TR_ANS5", "5");
            // Question 5 becomes right, so the row goes from 95 to 100.
            Assert.Equal("100", rows.Rows[two]["TR_TSCORE"].ToString());

            var saved = Ui.Answering(DialogResult.Yes, () => Ui.Click(grading, "btn_save_Click"));
            Assert.Contains("결과자료 저장이 완료되었습니다.", saved);
            // The count fell by one for each of the five saved rows.
            Assert.Equal((left - 5).ToString(), frame.get_gr_count());

            // After a restart, 검색 gives the five rows back; 삭제 removes one.
            frm_omr_grading2 again = Open(frame, ts_idx);
            Ui.Click(again, "btn_search_Click");
            clsDataTable found = Ui.Field<clsDataTable>(again, "tbtestresult");
            Assert.Equal(5, found.Rows.Count);
            // The class name typed before grading was saved with the rows.
            Assert.Equal("1반", found.Rows[0]["TR_CLASS_NAME"].ToString());
            found.RowPosition = 0;
            Ui.Answering(DialogResult.Yes, () => Ui.Click(again, "btn_delete_Click"));
            Ui.Click(again, "btn_search_Click");
            Assert.Equal(4, found.Rows.Count);

            // 엑셀 writes the grid to an .xlsx: the O/X option gives O for a right answer.
            Ui.Field<RadioButton>(again, "rdo_probox_excel").Checked = true;
            string xlsx = Path.Combine(folder, "결과.xlsx");
            Ui.Answering(DialogResult.OK, () => Ui.Call(again, "make_excel_file", xlsx));
            using (XLWorkbook book = new XLWorkbook(xlsx))
            {
                IXLWorksheet sheet = book.Worksheet(1);
                Assert.Equal("이름", sheet.Cell(1, 2).GetString());
                Assert.Equal(found.Rows[0]["TR_M_NAME"].ToString(), sheet.Cell(2, 2).GetString());
                Assert.Equal(found.Rows[0]["TR_TSCORE"].ToString(), sheet.Cell(2, 5).GetString());
                // The sheet holds a header row plus the four rows left after the delete.
                Assert.Equal(5, sheet.RowsUsed().Count());
            }
        }
    }
}
