/*
 * Checks that the report form fills in students' phones and grade names, either from their earlier
 * results or from a spreadsheet. The same rows are written as xlsx with ClosedXML, as xls with
 * NPOI and as csv. Import drives the file popup with a path. Both tests log in as the second
 * academy and enter a test with Sheets before loading it in the report form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using classsDataTable;
using ClosedXML.Excel;
using Xunit;

namespace GalteNo.Tests
{
    [Collection("server")]
    public class StudentInfoTests : FormTest
    {
        /// <summary>
        /// A header row, then five students. They cover grade names in several spellings, a phone
        /// with and without dashes, and one empty phone.
        /// </summary>
        static readonly string[][] Students =
        {
            new[] { "이름", "학번", "학년", "핸드폰번호" },
            new[] { "한지민", "51", "고1", "010-7777-0001" },
            new[] { "오세훈", "52", "중학교 2", "01077770002" },
            new[] { "배수지", "53", "고3", "" },
            new[] { "남궁민", "54", "초등학교 3", "010-7777-0004" },
            new[] { "유재석", "55", "일반", "010-7777-0005" },
        };

        /// <summary>
        /// ClosedXML cells are one-based, so row 0 becomes the header on the first line. A later
        /// call in the same folder overwrites the file.
        /// </summary>
        static string Xlsx(string dir, string[][] rows)
        {
            string file = Path.Combine(dir, "학생.xlsx");
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Sheet1");
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        sheet.Cell(r + 1, c + 1).SetValue(rows[r][c]);
                book.SaveAs(file);
            }
            return file;
        }

        /// <summary>
        /// NPOI rows and cells are zero-based, and every cell is written as a string.
        /// </summary>
        static string Xls(string dir, string[][] rows)
        {
            string file = Path.Combine(dir, "학생.xls");
            NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (FileStream fs = File.Create(file)) book.Write(fs);
            return file;
        }

        /// <summary>
        /// Values are joined with commas without quoting, which works because none contains a
        /// comma. UTF8Encoding(true) writes a byte-order mark first.
        /// </summary>
        static string Csv(string dir, string[][] rows)
        {
            string file = Path.Combine(dir, "학생.csv");
            File.WriteAllLines(file, rows.Select(r => string.Join(",", r)), new System.Text.UTF8Encoding(true));
            return file;
        }

        /// <summary>학생정보 가져오기 from a file: gives the messages shown.</summary>
        static string[] Import(frm_report_print report, string file)
        {
            // The excel source makes the button open the file popup, taken as the newest one. Its
            // messages go back to the caller.
            Ui.Field<controllib.ctlCombo>(report, "cbo_get_bef_phone_gb").SelectedItem = "excel";
            Ui.Click(report, "btn_get_bef_phone_Click");
            frmPopGetPhoneExcel pop = Application.OpenForms.OfType<frmPopGetPhoneExcel>().Last();
            Ui.Field<TextBox>(pop, "txt_filename").Text = file;
            return Ui.Answering(DialogResult.OK, () => Ui.Click(pop, "lbl_get_Click")).ToArray();
        }

        [Fact]
        public void PhonesAndGradesComeFromTheStudentsEarlierResults()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            string first = Sheets.EnterTest("3월 단원평가", "bsc", "", ("0", Enumerable.Repeat("1", 10).ToArray()));
            Sheets.SaveResults(first, 10, 10, ("61", "장원영", new int[0], ""), ("62", "안유진", new int[0], ""));
            Ui.Click(frame, "lbl_menu_report_print_Click");
            frm_report_print report = Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_report_print>().Single();
            Ui.Field<controllib.ctlCombo>(report, "cbo_testsheet").SelectedItem = first;
            Ui.Click(report, "btn_search_Click");
            clsDataTable rows = Ui.Field<clsDataTable>(report, "tbtestresult");
            // Only the first student gets a phone and a grade code, saved with the first test's
            // results.
            rows.Rows[0]["TR_PHONE"] = "010-8888-0001";
            rows.Rows[0]["TR_GRADE"] = "32";
            Ui.Answering(DialogResult.OK, () => Ui.Click(report, "btn_save_Click"));

            // The next test's results get the phone and grade the student had before.
            string second = Sheets.EnterTest("4월 단원평가", "bsc", "", ("0", Enumerable.Repeat("1", 10).ToArray()));
            Sheets.SaveResults(second, 10, 10, ("61", "장원영", new[] { 1 }, ""), ("62", "안유진", new[] { 2 }, ""));
            // A standalone report form, not the one in the frame's panel, loads the second test
            // and fills it from the before source.
            frm_report_print next = new frm_report_print();
            next.Show();
            Ui.Field<controllib.ctlCombo>(next, "cbo_testsheet").SelectedItem = second;
            Ui.Click(next, "btn_search_Click");
            Ui.Field<controllib.ctlCombo>(next, "cbo_get_bef_phone_gb").SelectedItem = "before";
            Ui.Answering(DialogResult.OK, () => Ui.Click(next, "btn_get_bef_phone_Click"));
            clsDataTable filled = Ui.Field<clsDataTable>(next, "tbtestresult");
            // The saved code 32 comes back named 고2. The student with nothing saved gets an empty
            // phone and grade, hence the two spaces.
            Assert.Equal(new[] { "61 010-8888-0001 고2", "62  " }, filled.Rows.Cast<System.Data.DataRow>()
                .Select(r => r["TR_STU_NO"] + " " + r["TR_PHONE"] + " " + r["TR_GRADE_NAME"]));
        }

        [Fact]
        public void PhonesAndGradesComeFromXlsxXlsAndCsv()
        {
            frmFrame frame = StartTests.LogIn(new frmLogin(), "galteno5678", "other");
            string ts_idx = Sheets.EnterTest("학생정보 테스트", "bsc", "", ("0", Enumerable.Repeat("1", 10).ToArray()));
            Sheets.SaveResults(ts_idx, 10, 10, Students.Skip(1).Select(s => (s[1], s[0], new int[0], "")).ToArray());
            // A new folder for each run, since the writers use fixed file names.
            string dir = Path.Combine(Path.GetTempPath(), "galteno-stu-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);

            Ui.Click(frame, "lbl_menu_report_print_Click");
            frm_report_print report = Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<frm_report_print>().Single();
            Ui.Field<controllib.ctlCombo>(report, "cbo_testsheet").SelectedItem = ts_idx;
            foreach (string file in new[] { Xlsx(dir, Students), Xls(dir, Students), Csv(dir, Students) })
            {
                Ui.Click(report, "btn_search_Click");
                Assert.Equal(new[] { "가져오기 완료" }, Import(report, file));
                clsDataTable rows = Ui.Field<clsDataTable>(report, "tbtestresult");
                // Sorted by student number to match Students. Grade names come back shortened,
                // such as 중학교 2 as 중2. The empty phone leaves only the separating space.
                var got = rows.Rows.Cast<System.Data.DataRow>().OrderBy(r => r["TR_STU_NO"].ToString())
                    .Select(r => r["TR_PHONE"] + " " + r["TR_GRADE_NAME"]).ToArray();
                Assert.Equal(new[] { "010-7777-0001 고1", "01077770002 중2", " 고3", "010-7777-0004 초3", "010-7777-0005 일반" }, got);
            }

            // Headers other than 이름/학번 are refused.
            Ui.Click(report, "btn_search_Click");
            // Only the header row is replaced, so the refusal rests on the header names alone.
            string[][] wrong = Students.Select((r, i) => i == 0 ? new[] { "성명", "번호", "학년", "전화" } : r).ToArray();
            Assert.Equal(new[] { "학생정보가 없거나 헤더의 명칭이 맞지 않습니다." }, Import(report, Xlsx(dir, wrong)));
        }
    }
}
