/*
 * Helpers that turn cell and reply values into strings, numbers and flags. They return "" or 0
 * instead of throwing. The numeric and bool helpers all start from ToSafeString, and the substring
 * helpers clamp their indexes instead of raising.
 */
using System;
using System.Globalization;

namespace GalteNo
{
    /// <summary>
    /// 안전 변환: null, DBNull and text that is not a number never throw.
    /// </summary>
    public static class Operator
    {
        public static string ToSafeString(this object value)
        {
            if (value == null || value == DBNull.Value) return "";
            return value.ToString();
        }

        public static double ToSafeDouble(this object value)
        {
            double d;
            if (value is bool) return (bool)value ? 1 : 0;
            // Commas are stripped before parsing, so "1,234.5" gives 1234.5. The invariant culture
            // makes "." the decimal point whatever the machine's locale.
            string s = ToSafeString(value).Trim().Replace(",", "");
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            return 0;
        }

        public static int ToSafeInt(this object value)
        {
            int i;
            string s = ToSafeString(value).Trim().Replace(",", "");
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            // Text that is not a whole number falls back to the double parse and the cast
            // truncates it: "12.7" gives 12 and "-3.9" gives -3. A value outside the int range
            // gives 0.
            double d = ToSafeDouble(value);
            if (d > int.MaxValue || d < int.MinValue) return 0;
            return (int)d;
        }

        /// <summary>
        /// 체크 셀 값: true, 1, "1", "true", "Y", "T" are true.
        /// </summary>
        public static bool ToSafeBool(this object value)
        {
            if (value is bool) return (bool)value;
            string s = ToSafeString(value).Trim().ToUpper();
            if (s == "TRUE" || s == "Y" || s == "T") return true;
            // Other text is true only when it parses to a nonzero number, so "1" and "-2" are true
            // while "N", "" and "0" are false.
            return ToSafeDouble(s) != 0;
        }

        public static string SafeSubString(string value, int startIndex, int length)
        {
            if (value == null || startIndex < 0 || startIndex >= value.Length || length <= 0) return "";
            return value.Substring(startIndex, Math.Min(length, value.Length - startIndex));
        }

        public static string Left(string value, int length)
        {
            return SafeSubString(value, 0, length);
        }

        public static string Right(string value, int length)
        {
            if (value == null) return "";
            return length >= value.Length ? value : SafeSubString(value, value.Length - length, length);
        }
    }
}
