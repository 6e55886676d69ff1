using System;
using System.Diagnostics;

namespace GalteNo
{
    public static class ClsUtil
    {
        const string CHO = "ㄱㄲㄴㄷㄸㄹㅁㅂㅃㅅㅆㅇㅈㅉㅊㅋㅌㅍㅎ";
        const string JUNG = "ㅏㅐㅑㅒㅓㅔㅕㅖㅗㅘㅙㅚㅛㅜㅝㅞㅟㅠㅡㅢㅣ";
        const string JONG = " ㄱㄲㄳㄴㄵㄶㄷㄹㄺㄻㄼㄽㄾㄿㅀㅁㅂㅄㅅㅆㅇㅈㅊㅋㅌㅍㅎ";

        /// <summary>
        /// 말줄임: a text wider than max (a Hangul or other wide letter counts 2) is cut and ends in "...".
        /// </summary>
        public static string ellipsis(string text, int max)
        {
            int width = 0;
            for (int i = 0; i < text.Length; i++)
            {
                width += text[i] > 0x7F ? 2 : 1;
                if (width > max) return text.Substring(0, i) + "...";
            }
            return text;
        }

        /// <summary>
        /// 열기: a web page in the browser or a file in its program. Off Windows this goes through
        /// xdg-open, which Mono's shell execute does not reach.
        /// </summary>
        public static void Open(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false });
            else
                Process.Start(target);
        }

        /// <summary>
        /// Ends the hidden Excel instance of an export, its unsaved workbooks closed without asking.
        /// </summary>
        public static void QuitExcel(Microsoft.Office.Interop.Excel.Application excel)
        {
            if (excel == null) return;
            excel.DisplayAlerts = false;
            excel.Quit();
        }

        /// <summary>
        /// 이름 조합: a marked field holding Hangul jamo is read three marks (초성, 중성, 종성) a
        /// letter; a group whose first mark is blank is dropped. A field without jamo (digits,
        /// letters) comes back as it is.
        /// </summary>
        public static string MergeJasoText(string value)
        {
            bool hasJaso = false;
            foreach (char c in value)
            {
                if (char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.OtherLetter)
                {
                    hasJaso = true;
                    break;
                }
            }
            if (!hasJaso) return value;

            string merged = "";
            for (int k = 0; k < value.Length; k += 3)
            {
                string cho = value.Substring(k, 1);
                string jung = k + 1 < value.Length ? value.Substring(k + 1, 1) : "";
                string jong = k + 2 < value.Length ? value.Substring(k + 2, 1) : "";
                if (cho.Trim() != "")
                    merged += MergeJaso(cho, jung, jong);
            }
            return merged;
        }

        /// <summary>
        /// 자소 합치기: 초성, 중성 and an optional 종성 make one syllable; jamo that can't combine come back as they are.
        /// </summary>
        public static string MergeJaso(string cho, string jung, string jong)
        {
            cho = (cho ?? "").Trim();
            jung = (jung ?? "").Trim();
            jong = (jong ?? "").Trim();
            int c = cho.Length == 1 ? CHO.IndexOf(cho[0]) : -1;
            int v = jung.Length == 1 ? JUNG.IndexOf(jung[0]) : -1;
            int t = jong == "" ? 0 : (jong.Length == 1 ? JONG.IndexOf(jong[0]) : -1);
            if (c < 0 || v < 0 || t < 0) return cho + jung + jong;
            return ((char)(0xAC00 + (c * 21 + v) * 28 + t)).ToString();
        }
    }
}
