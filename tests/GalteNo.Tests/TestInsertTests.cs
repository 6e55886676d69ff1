/*
 * Drives the test-entry screens through the reflection helpers in Ui: log in, open a screen from
 * the menu, set a title and either a question count or a subject, paste tab-separated questions
 * from the clipboard, and save. Each save, delete or refusal is checked by the exact message-box
 * texts it shows, in order. EnterTest then searches for the saved test in a fresh screen instance,
 * checks the stored answers, area and type, edits two answers, reopens, deletes, and confirms that
 * an untitled test is refused. FormTest disposes every open form after each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using classsDataTable;
using Xunit;

namespace GalteNo.Tests
{
    [Collection("server")]
    public class TestInsertTests : FormTest
    {
        /// <summary>Ten questions as a spreadsheet copies them: number, answer, points, area, detail, type.</summary>
        static string TenQuestions(Func<int, string> area)
        {
            // Rows are joined with CRLF, and the answer is i%5+1. For example, i=1 gives
            // "1\t2\t3\t{area(1)}\t세부1\t객관식", while questions 9 and 10 get 4 points and the
            // 주관식(숫자답안) type.
            return string.Join("\r\n", Enumerable.Range(1, 10).Select(i =>
                i + "\t" + (i % 5 + 1) + "\t" + (i <= 8 ? "3" : "4") + "\t" + area(i) + "\t세부" + i + "\t" + (i <= 8 ? "객관식" : "주관식(숫자답안)")));
        }

        static T OpenScreen<T>(string menu) where T : Form
        {
            frmFrame frame = StartTests.LogIn(new frmLogin());
            Ui.Click(frame, menu);
            // Single throws unless exactly one control of type T sits in pnl_form after the menu
            // click.
            return Ui.Field<Panel>(frame, "pnl_form").Controls.OfType<T>().Single();
        }

        static clsDataTable Sheets(Form screen) { return Ui.Field<clsDataTable>(screen, "tbtestsheet"); }
        static clsDataTable Questions(Form screen, int i) { return Ui.Field<clsDataTable[]>(screen, "tbtestprob")[i]; }

        static int Find(Form screen, string title)
        {
            clsDataTable tb = Sheets(screen);
            // Returns the first row whose TS_TITLE matches, or -1. It only sees what the last
            // search loaded into the sheet table.
            for (int i = 0; i < tb.Rows.Count; i++)
                if (tb.Rows[i]["TS_TITLE"].ToString() == title) return i;
            return -1;
        }

        /// <summary>A new instance of the screen, as after a restart, with the test found and chosen.</summary>
        static T Reopen<T>(string title) where T : Form, new()
        {
            T screen = new T();
            screen.Show();
            // 시험명 search, as a user finds one test among many.
            Ui.Field<TextBox>(screen, "txt_omr_kind_name").Text = title;
            Ui.Click(screen, "btn_search_Click");
            int row = Find(screen, title);
            Assert.True(row >= 0, title + " is listed");
            Sheets(screen).RowPosition = row;
            // Setting RowPosition is followed by a direct handler call, since the checks that
            // follow read that test's question tables.
            Ui.Call(screen, "grd_testsheet_RowPosChanged", row, -1);
            return screen;
        }

        static string[] Say(Form screen, string handler, DialogResult answer = DialogResult.OK)
        {
            // Returns the message-box texts in the order they appeared, each box answered with the
            // given result.
            return Ui.Answering(answer, () => Ui.Click(screen, handler)).ToArray();
        }

        /// <summary>Add, count, paste and save; reopen; change two answers; delete; and no title.</summary>
        static void EnterTest<T>(string menu, string title, int set, string lastType, Action<T> count) where T : Form, new()
        {
            T screen = OpenScreen<T>(menu);
            Ui.Click(screen, "btn_add_Click");
            Ui.Field<TextBox>(screen, "txt_TS_TITLE").Text = title;
            // The callback sets the question count or subject before the paste, so the pasted rows
            // have a table to land in.
            count(screen);
            // Areas are 영역 + i%3, so question 1 (row 0) gets 영역1 and answer 1%5+1 = 2, as checked
            // after reopening.
            Clipboard.SetText(TenQuestions(i => "영역" + (i % 3)));
            Ui.Click(screen, "btn_excel_paste_Click");
            Assert.Equal(new[] { "저장 완료" }, Say(screen, "btn_save_Click"));

            T again = Reopen<T>(title);
            clsDataTable q = Questions(again, set);
            Assert.Equal("2", q.Rows[0]["TP_ANSWER"].ToString());
            Assert.Equal("영역1", q.Rows[0]["TP_AREA1"].ToString());
            // Row 9 is question 10, a 주관식 row, stored under a type code that differs per screen.
            Assert.Equal(lastType, q.Rows[9]["TP_MH_GUBUN"].ToString());

            q.Rows[0]["TP_ANSWER"] = "5";
            q.Rows[1]["TP_ANSWER"] = "4";
            Assert.Equal(new[] { "저장 완료" }, Say(again, "btn_save_Click"));
            T third = Reopen<T>(title);
            // Rows 0 and 1 hold the edited values, and row 2 keeps its pasted answer 3%5+1 = 4.
            Assert.Equal(new[] { "5", "4", "4" }, Enumerable.Range(0, 3).Select(i => Questions(third, set).Rows[i]["TP_ANSWER"].ToString()));

            // The confirmation is answered Yes; the search after it must no longer list the title.
            Assert.Equal(new[] { "정말 삭제하시겠습니까?", "삭제 완료" }, Say(third, "btn_del_Click", DialogResult.Yes));
            Ui.Click(third, "btn_search_Click");
            Assert.Equal(-1, Find(third, title));

            Ui.Click(third, "btn_add_Click");
            Assert.Equal(new[] { "시험명을 입력하여 주십시오." }, Say(third, "btn_save_Click"));
        }

        static void TenQuestionCount(Form screen)
        {
            Ui.Field<TextBox>(screen, "txt_TS_PROBCNT").Text = "10";
            Ui.Click(screen, "btn_add_prob_Click");
        }

        /// <summary>Picks the subject in the combo, as a click on it does.</summary>
        static void Subject(Form screen, string code)
        {
            controllib.ctlCombo kwamok = Ui.Field<controllib.ctlCombo>(screen, "cbo_TS_KWAMOK");
            kwamok.SelectedItem = code;
            // Setting SelectedItem alone is followed by a direct call of the change handler with
            // index, code and text.
            Ui.Call(screen, "cbo_TS_KWAMOK_SelectedValueChanged", kwamok.SelectedIndex, code, kwamok.SelectedText);
        }

        [Fact]
        public void GeneralTestIsEnteredAsBsc()
        {
            EnterTest<frm_test_insert>("lbl_menu_test_insert_Click", "일반 단원평가", 0, "3", TenQuestionCount);
        }

        [Fact]
        public void QualificationTestKeepsFormA()
        {
            EnterTest<frm_test_insert_qex>("lbl_menu_test_insert_qex_Click", "자격시험 1회", 0, "3", TenQuestionCount);
        }

        [Fact]
        public void MockTestOfASubjectWithoutElectives()
        {
            // 영어 (subject 3) has no electives: one table of 45 questions, all multiple choice.
            EnterTest<frm_test_insert_msu>("lbl_menu_test_insert_msu_Click", "3월 모의고사 영어", 0, "1", screen => Subject(screen, "3"));

            // The subject saved last (cookie CK_GALTENO_KWAMOK) is the next test's subject.
            frm_test_insert_msu next = new frm_test_insert_msu();
            next.Show();
            Ui.Click(next, "btn_add_Click");
            // A fresh add on a new instance preselects the subject the previous test saved.
            Assert.Equal("3", Ui.Field<controllib.ctlCombo>(next, "cbo_TS_KWAMOK").SelectedItem);
        }

        [Fact]
        public void MockElectiveRefusesAFourteenthArea()
        {
            frm_test_insert_msu screen = OpenScreen<frm_test_insert_msu>("lbl_menu_test_insert_msu_Click");
            Ui.Click(screen, "btn_add_Click");
            Ui.Field<TextBox>(screen, "txt_TS_TITLE").Text = "3월 모의고사 국어";
            Subject(screen, "1");

            // 국어 has 45 questions per elective; thirteen areas fill them all.
            Clipboard.SetText(string.Join("\n", Enumerable.Range(1, 45).Select(i => i + "\t1\t2\t영역" + (i % 13) + "\t\t객관식")));
            Ui.Click(screen, "btn_excel_paste_Click");
            // Table 1 holds the elective's questions; all 45 pasted rows land there.
            clsDataTable elective = Questions(screen, 1);
            Assert.Equal(45, elective.Rows.Count);
            // Areas i%13 give 영역0–영역12. Row 44 is i=45 (영역6, still used by rows 5, 18 and 31), so
            // renaming it makes a fourteenth distinct area.
            elective.Rows[44]["TP_AREA1"] = "열네번째 영역";
            Assert.Equal(new[] { "영역갯수는 13개를 넘을 수 없습니다. 조정이 필요합니다." }, Say(screen, "btn_save_Click"));
            // 영역0 is already used, so the area count drops back to thirteen and the save goes
            // through.
            elective.Rows[44]["TP_AREA1"] = "영역0";
            Assert.Equal(new[] { "저장 완료" }, Say(screen, "btn_save_Click"));
        }
    }
}
