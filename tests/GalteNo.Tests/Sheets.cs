using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using classsDataTable;

namespace GalteNo.Tests
{
    /// <summary>
    /// Test data: a test entered on the server, and scanned sheets made from a shared sheet's image
    /// with marks filled into its bubbles.
    /// </summary>
    public static class Sheets
    {
        /// <summary>
        /// Saves a test and gives its TS_IDX: each set is a TP_SELKWA (an elective or a form) with its
        /// answers, worth 100 points in all; an answer "#n" is a 주관식(숫자답안) question of answer n.
        /// </summary>
        public static string EnterTest(string title, string testtype, string kwamok, params (string selkwa, string[] answers)[] sets)
        {
            string probs = string.Join(",", sets.SelectMany(set => set.answers.Select((a, i) =>
                "{\"2\":[{\"TP_TS_IDX\":\"\",\"TP_SELKWA\":\"" + set.selkwa + "\",\"TP_NUMBER\":\"" + (i + 1) + "\",\"TP_AREA1\":\"" + Uri.EscapeUriString("영역" + (i % 2 + 1)) +
                "\",\"TP_AREA2\":\"\",\"TP_AREA3\":\"\",\"TP_MH_GUBUN\":\"" + (a.StartsWith("#") ? "3" : "1") + "\",\"TP_ANSWER\":\"" + a.TrimStart('#') + "\",\"TP_BAEJUM\":\"" +
                (100.0 / set.answers.Length).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"}]}")));
            string json = "{\"testsheet_T01\":[{\"2\":[{\"TS_IDX\":\"\",\"TS_BRANCH\":\"" + dataConn.M_BRANCH + "\",\"TS_TITLE\":\"" + Uri.EscapeUriString(title) +
                "\",\"TS_PROBCNT\":\"" + sets[0].answers.Length + "\",\"TS_AREA_TITLE1\":\"\",\"TS_AREA_TITLE2\":\"\",\"TS_AREA_TITLE3\":\"\",\"TS_ACTIVE\":\"1\",\"TS_BOGI_TYPE\":\"1\",\"TS_TESTTYPE\":\"" + testtype +
                "\",\"TS_KWAMOK\":\"" + kwamok + "\"}]}],\"testprob_T01\":[" + probs + "]}";
            return new dataConn().requestData("/job_app/galteno/testsheet_T01.aspx", json).Rows[0]["RESULT_VALUE"].ToString();
        }

        /// <summary>
        /// Saves graded results of a test the way the graders send them; each student is number,
        /// name, the question numbers answered wrong (of questions worth `points`) and the form or
        /// elective marked ("" for none).
        /// </summary>
        public static void SaveResults(string ts_idx, int questions, double points, params (string no, string name, int[] wrong, string form)[] students)
        {
            string rows = string.Join(",", students.Select(st =>
            {
                string probox = new string(Enumerable.Range(1, questions).Select(q => st.wrong.Contains(q) ? 'X' : 'O').ToArray());
                string pscore = string.Concat(Enumerable.Range(1, questions).Select(q => (st.wrong.Contains(q) ? "0" : points.ToString(System.Globalization.CultureInfo.InvariantCulture)) + ","));
                return "{\"1\":[{\"TR_IDX\":\"\",\"TR_TS_IDX\":\"" + ts_idx + "\",\"TR_BRANCH\":\"" + dataConn.M_BRANCH + "\",\"TR_STU_NO\":\"" + st.no +
                    "\",\"TR_M_NAME\":\"" + Uri.EscapeUriString(st.name) + "\",\"TR_CLASS_NAME\":\"" + Uri.EscapeUriString("1반") + "\",\"TR_PROBOX\":\"" + probox +
                    "\",\"TR_ANSWER\":\"\",\"TR_PSCORE\":\"" + pscore + "\",\"TR_TSCORE\":\"" + ((questions - st.wrong.Length) * points).ToString(System.Globalization.CultureInfo.InvariantCulture) +
                    "\",\"TR_TESTDT\":\"" + DateTime.Now.ToString("yyyy-MM-dd") + "\",\"TR_TIME_STAMP\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"TR_OMR_IMAGE\":\"\",\"TR_UID\":\"0101010101\",\"TR_O_IDX\":\"1\",\"TR_ABC\":\"" + st.form + "\"}]}";
            }));
            new dataConn().requestData("/job_app/galteno/test_result_T01.aspx", "{\"test_result_T01\":[" + rows + "],\"test_result_T02\":[]}");
        }

        const string Cho = "ㄱㄲㄴㄷㄸㄹㅁㅂㅃㅅㅆㅇㅈㅉㅊㅋㅌㅍㅎ";
        const string Jung = "ㅏㅐㅑㅒㅓㅔㅕㅖㅗㅘㅙㅚㅛㅜㅝㅞㅟㅠㅡㅢㅣ";
        const string Jong = " ㄱㄲㄳㄴㄵㄶㄷㄹㄺㄻㄼㄽㄾㄿㅀㅁㅂㅄㅅㅆㅇㅈㅊㅋㅌㅍㅎ";

        /// <summary>The marks of a name: three jamo a syllable, a blank 종성 left unmarked.</summary>
        public static IEnumerable<string> Jamo(string name)
        {
            foreach (char c in name)
            {
                int code = c - 0xAC00;
                yield return Cho[code / 588].ToString();
                yield return Jung[code % 588 / 28].ToString();
                yield return Jong[code % 28].ToString().Trim();
            }
        }

        /// <summary>
        /// Draws a scanned sheet: the shared sheet's image with the info positions (1-based) and
        /// question answers ("1^3" for two marks; a number in a question's digit columns) filled in.
        /// </summary>
        public static void Draw(string o_idx, string file, string[] info, string[] answers)
        {
            clsDataTable sheet = new clsDataTable();
            new dataConn().requestSData("/job_app/galteno/omrsheet_S01.aspx", "IN_M_BRANCH=0,IN_O_ACTIVE=1", ref sheet);
            string image = sheet.Select("O_IDX = '" + o_idx + "'")[0]["O_IMG_FILE"].ToString();
            clsDataTable bogi = new clsDataTable();
            new dataConn().requestSData("/job_app/galteno/omrbogi_S01.aspx", "IN_O_IDX=" + o_idx, ref bogi);
            clsDataTable items = new clsDataTable();
            new dataConn().requestSData("/job_app/galteno/omrinfoitem_S01.aspx", "IN_O_IDX=" + o_idx, ref items);
            // The digit each digit column (munhang2 O_BUNHO) holds: the answer right-aligned in its item's columns.
            Dictionary<int, string> digits = new Dictionary<int, string>();
            foreach (DataRow item in items.Select("O_ITEM_GUBUN = 'munhang2'"))
            {
                int first = int.Parse(item["O_ST_IDX"].ToString()), last = int.Parse(item["O_EN_IDX"].ToString());
                string number = answers[int.Parse(item["O_ITEM"].ToString()) - 1].PadLeft(3);
                for (int p = first; p <= last; p++) digits[p] = number[p - first].ToString();
            }

            byte[] blank = new WebClient().DownloadData(dataConn.Setting("SheetServer", "") + "/OmrRead/OmrFile/OmrSettingFile/" + image);
            using (Bitmap bmp = new Bitmap(new MemoryStream(blank)))
            using (Bitmap page = new Bitmap(bmp))
            using (Graphics g = Graphics.FromImage(page))
            {
                foreach (DataRow b in bogi.Rows)
                {
                    int bunho = int.Parse(b["O_BUNHO"].ToString());
                    string index = b["O_BOGIINDEX"].ToString();
                    bool marked = b["O_GUBUN"].ToString() == "info" ? bunho <= info.Length && info[bunho - 1] == index
                        : b["O_GUBUN"].ToString() == "munhang2" ? digits.TryGetValue(bunho, out string digit) && digit == index
                        : bunho <= answers.Length && answers[bunho - 1].Split('^').Contains(index);
                    if (marked)
                        g.FillEllipse(Brushes.Black, int.Parse(b["O_LEFT"].ToString()), int.Parse(b["O_TOP"].ToString()), 16, 20);
                }
                page.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }
}
