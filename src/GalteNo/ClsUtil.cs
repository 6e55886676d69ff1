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
