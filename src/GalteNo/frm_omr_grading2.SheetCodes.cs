/*
 * Maps a string index to one of seven fixed values ("1", "2", "3", "202", "389", "390" or "486")
 * by exact lookup in hard-coded lists, and returns the input itself when no list contains it. All
 * of the work is done by the private conv_O_IDX method of the frm_omr_grading2 form. It reads no
 * fields and keeps no state, so other code in the form can call it in any order and as often as it
 * likes. Seven independent if statements test the lists in turn. None of the seven results appears
 * in any list, so passing a result back in returns it unchanged.
 */
using KeyEventHandler = System.Windows.Forms.KeyEventHandler;
using System.Windows.Forms;
using System.Data.OleDb;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Security.Permissions;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace GalteNo
{
    public partial class frm_omr_grading2 : Form
    {
        /// <summary>
        /// Takes the index as text and compares it with C# string ==, which is ordinal and exact.
        /// Spellings that differ only in form, such as "04", " 4" or "4.0", match nothing and come
        /// back unchanged. The input is never parsed or validated, so non-numeric text, negative
        /// numbers and empty strings also pass straight through. A null argument is safe here:
        /// every comparison with null is false, so null is returned. Callers that need a numeric
        /// result must convert the returned string themselves.
        /// </summary>
        private string conv_O_IDX (string omr_o_idx)
        {
            // Starts the result as the input, so any value missing from all seven lists is
            // returned as given. For example, "6" appears in no list, so conv_O_IDX("6") returns
            // "6". The local variable shares the method's name, which C# allows. Inside the body
            // that name refers to the string, not to the method.
            string conv_O_IDX = omr_o_idx;
            // First list, mapped to "1". Each || chain stops at the first equal entry, so an early
            // match skips the rest of that condition. The next if still runs, however. Example:
            // "12" equals an entry here, so the result becomes "1", and the later checks leave it
            // alone because "12" is in no other list. Entries rise with uneven gaps. From 494 to
            // 858 they step by 7 (494, 501, 508), then continue at 866. A new index added to this
            // list must also be kept out of the later lists, or the later block will overwrite the
            // result.
            if (omr_o_idx == "4" || omr_o_idx == "12" || omr_o_idx == "14" || omr_o_idx == "16" || omr_o_idx == "18" || omr_o_idx == "20" || omr_o_idx == "23" || omr_o_idx == "25" ||
                omr_o_idx == "27" || omr_o_idx == "37" || omr_o_idx == "40" || omr_o_idx == "50" || omr_o_idx == "53" || omr_o_idx == "56" || omr_o_idx == "59" || omr_o_idx == "62" ||
                    omr_o_idx == "68" || omr_o_idx == "71" || omr_o_idx == "74" || omr_o_idx == "77" || omr_o_idx == "80" || omr_o_idx == "83" || omr_o_idx == "86" || omr_o_idx == "89" ||
                    omr_o_idx == "92" || omr_o_idx == "95" || omr_o_idx == "100" || omr_o_idx == "103" || omr_o_idx == "118" || omr_o_idx == "121" || omr_o_idx == "124" || omr_o_idx == "127" ||
                    omr_o_idx == "130" || omr_o_idx == "133" || omr_o_idx == "136" || omr_o_idx == "139" || omr_o_idx == "142" || omr_o_idx == "145" || omr_o_idx == "148" || omr_o_idx == "151" ||
                    omr_o_idx == "154" || omr_o_idx == "157" || omr_o_idx == "160" || omr_o_idx == "163" || omr_o_idx == "166" || omr_o_idx == "169" || omr_o_idx == "172" || omr_o_idx == "175" ||
                    omr_o_idx == "178" || omr_o_idx == "181" || omr_o_idx == "184" || omr_o_idx == "187" || omr_o_idx == "190" || omr_o_idx == "193" || omr_o_idx == "196" || omr_o_idx == "199" ||
                    omr_o_idx == "204" || omr_o_idx == "207" || omr_o_idx == "210" || omr_o_idx == "213" || omr_o_idx == "216" || omr_o_idx == "219" || omr_o_idx == "225" || omr_o_idx == "281" ||
                    omr_o_idx == "285" || omr_o_idx == "291" || omr_o_idx == "295" || omr_o_idx == "299" || omr_o_idx == "303" || omr_o_idx == "307" || omr_o_idx == "311" || omr_o_idx == "315" ||
                    omr_o_idx == "319" || omr_o_idx == "323" || omr_o_idx == "327" || omr_o_idx == "331" || omr_o_idx == "335" || omr_o_idx == "339" || omr_o_idx == "343" || omr_o_idx == "347" ||
                    omr_o_idx == "351" || omr_o_idx == "355" || omr_o_idx == "359" || omr_o_idx == "363" || omr_o_idx == "367" || omr_o_idx == "371" || omr_o_idx == "375" || omr_o_idx == "379" ||
                    omr_o_idx == "383" || omr_o_idx == "391" || omr_o_idx == "397" || omr_o_idx == "403" || omr_o_idx == "409" || omr_o_idx == "415" || omr_o_idx == "421" || omr_o_idx == "427" ||
                    omr_o_idx == "433" || omr_o_idx == "439" || omr_o_idx == "445" || omr_o_idx == "453" || omr_o_idx == "459" || omr_o_idx == "465" || omr_o_idx == "477" || omr_o_idx == "487" ||
                    omr_o_idx == "494" || omr_o_idx == "501" || omr_o_idx == "508" || omr_o_idx == "515" || omr_o_idx == "522" || omr_o_idx == "529" || omr_o_idx == "536" || omr_o_idx == "543" ||
                    omr_o_idx == "550" || omr_o_idx == "557" || omr_o_idx == "564" || omr_o_idx == "571" || omr_o_idx == "578" || omr_o_idx == "585" || omr_o_idx == "592" || omr_o_idx == "599" ||
                    omr_o_idx == "606" || omr_o_idx == "613" || omr_o_idx == "620" || omr_o_idx == "627" || omr_o_idx == "634" || omr_o_idx == "641" || omr_o_idx == "648" || omr_o_idx == "655" ||
                    omr_o_idx == "662" || omr_o_idx == "669" || omr_o_idx == "676" || omr_o_idx == "683" || omr_o_idx == "690" || omr_o_idx == "697" || omr_o_idx == "704" || omr_o_idx == "711" ||
                    omr_o_idx == "718" || omr_o_idx == "725" || omr_o_idx == "732" || omr_o_idx == "739" || omr_o_idx == "746" || omr_o_idx == "753" || omr_o_idx == "760" || omr_o_idx == "767" ||
                    omr_o_idx == "774" || omr_o_idx == "781" || omr_o_idx == "788" || omr_o_idx == "795" || omr_o_idx == "802" || omr_o_idx == "809" || omr_o_idx == "816" || omr_o_idx == "823" ||
                    omr_o_idx == "830" || omr_o_idx == "837" || omr_o_idx == "844" || omr_o_idx == "851" || omr_o_idx == "858" || omr_o_idx == "866" || omr_o_idx == "873" || omr_o_idx == "880" ||
                    omr_o_idx == "887" || omr_o_idx == "894" || omr_o_idx == "901" || omr_o_idx == "908" || omr_o_idx == "915" || omr_o_idx == "922" || omr_o_idx == "929" || omr_o_idx == "936" ||
                    omr_o_idx == "943" || omr_o_idx == "950" || omr_o_idx == "957" || omr_o_idx == "964" || omr_o_idx == "971" || omr_o_idx == "978" || omr_o_idx == "985" || omr_o_idx == "992" ||
                    omr_o_idx == "999" || omr_o_idx == "1008" || omr_o_idx == "1015" || omr_o_idx == "1022") conv_O_IDX = "1";

            // Second list, mapped to "2". It is a separate if rather than an else-if, so it runs
            // even after the first list has matched. If an index were ever listed in both, "2"
            // would replace "1". Many entries sit one above an entry of the first list, such as 5
            // beside 4, 13 beside 12, 495 beside 494 and 1023 beside 1022. That makes this list a
            // quick guide when checking a new entry against its neighbours. Example: "13" gives
            // "2", and "1000" gives "2".
            if (omr_o_idx == "5" || omr_o_idx == "13" || omr_o_idx == "15" || omr_o_idx == "17" || omr_o_idx == "19" || omr_o_idx == "21" || omr_o_idx == "24" || omr_o_idx == "26" ||
                     omr_o_idx == "28" || omr_o_idx == "38" || omr_o_idx == "41" || omr_o_idx == "51" || omr_o_idx == "54" || omr_o_idx == "57" || omr_o_idx == "60" || omr_o_idx == "63" ||
                     omr_o_idx == "66" || omr_o_idx == "69" || omr_o_idx == "72" || omr_o_idx == "75" || omr_o_idx == "78" || omr_o_idx == "81" || omr_o_idx == "84" || omr_o_idx == "87" ||
                     omr_o_idx == "90" || omr_o_idx == "93" || omr_o_idx == "96" || omr_o_idx == "101" || omr_o_idx == "104" || omr_o_idx == "119" || omr_o_idx == "122" || omr_o_idx == "125" ||
                     omr_o_idx == "128" || omr_o_idx == "131" || omr_o_idx == "134" || omr_o_idx == "137" || omr_o_idx == "140" || omr_o_idx == "143" || omr_o_idx == "146" || omr_o_idx == "149" ||
                     omr_o_idx == "152" || omr_o_idx == "155" || omr_o_idx == "158" || omr_o_idx == "161" || omr_o_idx == "164" || omr_o_idx == "167" || omr_o_idx == "170" || omr_o_idx == "173" ||
                     omr_o_idx == "176" || omr_o_idx == "179" || omr_o_idx == "182" || omr_o_idx == "185" || omr_o_idx == "188" || omr_o_idx == "191" || omr_o_idx == "194" || omr_o_idx == "197" ||
                     omr_o_idx == "200" || omr_o_idx == "205" || omr_o_idx == "208" || omr_o_idx == "211" || omr_o_idx == "214" || omr_o_idx == "217" || omr_o_idx == "220" || omr_o_idx == "226" ||
                     omr_o_idx == "282" || omr_o_idx == "286" || omr_o_idx == "292" || omr_o_idx == "296" || omr_o_idx == "300" || omr_o_idx == "304" || omr_o_idx == "308" || omr_o_idx == "312" ||
                     omr_o_idx == "316" || omr_o_idx == "320" || omr_o_idx == "324" || omr_o_idx == "328" || omr_o_idx == "332" || omr_o_idx == "336" || omr_o_idx == "340" || omr_o_idx == "344" ||
                     omr_o_idx == "348" || omr_o_idx == "352" || omr_o_idx == "356" || omr_o_idx == "360" || omr_o_idx == "364" || omr_o_idx == "368" || omr_o_idx == "372" || omr_o_idx == "376" ||
                     omr_o_idx == "380" || omr_o_idx == "384" || omr_o_idx == "392" || omr_o_idx == "398" || omr_o_idx == "404" || omr_o_idx == "410" || omr_o_idx == "416" || omr_o_idx == "422" ||
                     omr_o_idx == "428" || omr_o_idx == "434" || omr_o_idx == "440" || omr_o_idx == "446" || omr_o_idx == "454" || omr_o_idx == "460" || omr_o_idx == "466" || omr_o_idx == "478" ||
                     omr_o_idx == "488" || omr_o_idx == "495" || omr_o_idx == "502" || omr_o_idx == "509" || omr_o_idx == "516" || omr_o_idx == "523" || omr_o_idx == "530" || omr_o_idx == "537" ||
                     omr_o_idx == "544" || omr_o_idx == "551" || omr_o_idx == "558" || omr_o_idx == "565" || omr_o_idx == "572" || omr_o_idx == "579" || omr_o_idx == "586" || omr_o_idx == "593" ||
                     omr_o_idx == "600" || omr_o_idx == "607" || omr_o_idx == "614" || omr_o_idx == "621" || omr_o_idx == "628" || omr_o_idx == "635" || omr_o_idx == "642" || omr_o_idx == "649" ||
                     omr_o_idx == "656" || omr_o_idx == "663" || omr_o_idx == "670" || omr_o_idx == "677" || omr_o_idx == "684" || omr_o_idx == "691" || omr_o_idx == "698" || omr_o_idx == "705" ||
                     omr_o_idx == "712" || omr_o_idx == "719" || omr_o_idx == "726" || omr_o_idx == "733" || omr_o_idx == "740" || omr_o_idx == "747" || omr_o_idx == "754" || omr_o_idx == "761" ||
                     omr_o_idx == "768" || omr_o_idx == "775" || omr_o_idx == "782" || omr_o_idx == "789" || omr_o_idx == "796" || omr_o_idx == "803" || omr_o_idx == "810" || omr_o_idx == "817" ||
                     omr_o_idx == "824" || omr_o_idx == "831" || omr_o_idx == "838" || omr_o_idx == "845" || omr_o_idx == "852" || omr_o_idx == "859" || omr_o_idx == "867" || omr_o_idx == "874" ||
                     omr_o_idx == "881" || omr_o_idx == "888" || omr_o_idx == "895" || omr_o_idx == "902" || omr_o_idx == "909" || omr_o_idx == "916" || omr_o_idx == "923" || omr_o_idx == "930" ||
                     omr_o_idx == "937" || omr_o_idx == "944" || omr_o_idx == "951" || omr_o_idx == "958" || omr_o_idx == "965" || omr_o_idx == "972" || omr_o_idx == "979" || omr_o_idx == "986" ||
                     omr_o_idx == "993" || omr_o_idx == "1000" || omr_o_idx == "1009" || omr_o_idx == "1016" || omr_o_idx == "1023") conv_O_IDX = "2";

            // Third list, mapped to "3". It contains a run of consecutive values, 30, 31, 32 and
            // 33, where the earlier lists step in wider gaps. Elsewhere it mostly keeps the
            // one-above pattern against the second list, such as 7, 496 beside 495 and 1024 beside
            // 1023. Example: "31" gives "3", and "1024" gives "3". As with every block here, a
            // duplicate entry in a later list would silently take precedence over this one.
            if (omr_o_idx == "7" || omr_o_idx == "30" || omr_o_idx == "31" || omr_o_idx == "32" || omr_o_idx == "33" || omr_o_idx == "39" || omr_o_idx == "42" || omr_o_idx == "52" ||
                    omr_o_idx == "55" || omr_o_idx == "58" || omr_o_idx == "61" || omr_o_idx == "64" || omr_o_idx == "67" || omr_o_idx == "70" || omr_o_idx == "73" || omr_o_idx == "76" ||
                    omr_o_idx == "79" || omr_o_idx == "82" || omr_o_idx == "85" || omr_o_idx == "88" || omr_o_idx == "91" || omr_o_idx == "94" || omr_o_idx == "97" || omr_o_idx == "102" ||
                    omr_o_idx == "105" || omr_o_idx == "120" || omr_o_idx == "123" || omr_o_idx == "126" || omr_o_idx == "129" || omr_o_idx == "132" || omr_o_idx == "135" || omr_o_idx == "138" ||
                    omr_o_idx == "141" || omr_o_idx == "144" || omr_o_idx == "147" || omr_o_idx == "150" || omr_o_idx == "153" || omr_o_idx == "156" || omr_o_idx == "159" || omr_o_idx == "162" ||
                    omr_o_idx == "165" || omr_o_idx == "168" || omr_o_idx == "171" || omr_o_idx == "174" || omr_o_idx == "177" || omr_o_idx == "180" || omr_o_idx == "183" || omr_o_idx == "186" ||
                    omr_o_idx == "189" || omr_o_idx == "192" || omr_o_idx == "195" || omr_o_idx == "198" || omr_o_idx == "201" || omr_o_idx == "206" || omr_o_idx == "209" || omr_o_idx == "212" ||
                    omr_o_idx == "215" || omr_o_idx == "218" || omr_o_idx == "221" || omr_o_idx == "227" || omr_o_idx == "283" || omr_o_idx == "287" || omr_o_idx == "293" || omr_o_idx == "297" ||
                    omr_o_idx == "301" || omr_o_idx == "305" || omr_o_idx == "309" || omr_o_idx == "313" || omr_o_idx == "317" || omr_o_idx == "321" || omr_o_idx == "325" || omr_o_idx == "329" ||
                    omr_o_idx == "333" || omr_o_idx == "337" || omr_o_idx == "341" || omr_o_idx == "345" || omr_o_idx == "349" || omr_o_idx == "353" || omr_o_idx == "357" || omr_o_idx == "361" ||
                    omr_o_idx == "365" || omr_o_idx == "369" || omr_o_idx == "373" || omr_o_idx == "377" || omr_o_idx == "381" || omr_o_idx == "385" || omr_o_idx == "393" || omr_o_idx == "399" ||
                    omr_o_idx == "405" || omr_o_idx == "411" || omr_o_idx == "417" || omr_o_idx == "423" || omr_o_idx == "429" || omr_o_idx == "435" || omr_o_idx == "441" || omr_o_idx == "447" ||
                    omr_o_idx == "455" || omr_o_idx == "461" || omr_o_idx == "467" || omr_o_idx == "489" || omr_o_idx == "496" || omr_o_idx == "503" || omr_o_idx == "510" || omr_o_idx == "517" ||
                    omr_o_idx == "524" || omr_o_idx == "531" || omr_o_idx == "538" || omr_o_idx == "545" || omr_o_idx == "552" || omr_o_idx == "559" || omr_o_idx == "566" || omr_o_idx == "573" ||
                    omr_o_idx == "580" || omr_o_idx == "587" || omr_o_idx == "594" || omr_o_idx == "601" || omr_o_idx == "608" || omr_o_idx == "615" || omr_o_idx == "622" || omr_o_idx == "629" ||
                    omr_o_idx == "636" || omr_o_idx == "643" || omr_o_idx == "650" || omr_o_idx == "657" || omr_o_idx == "664" || omr_o_idx == "671" || omr_o_idx == "678" || omr_o_idx == "685" ||
                    omr_o_idx == "692" || omr_o_idx == "699" || omr_o_idx == "706" || omr_o_idx == "713" || omr_o_idx == "720" || omr_o_idx == "727" || omr_o_idx == "734" || omr_o_idx == "741" ||
                    omr_o_idx == "748" || omr_o_idx == "755" || omr_o_idx == "762" || omr_o_idx == "769" || omr_o_idx == "776" || omr_o_idx == "783" || omr_o_idx == "790" || omr_o_idx == "797" ||
                    omr_o_idx == "804" || omr_o_idx == "811" || omr_o_idx == "818" || omr_o_idx == "825" || omr_o_idx == "832" || omr_o_idx == "839" || omr_o_idx == "846" || omr_o_idx == "853" ||
                    omr_o_idx == "860" || omr_o_idx == "868" || omr_o_idx == "875" || omr_o_idx == "882" || omr_o_idx == "889" || omr_o_idx == "896" || omr_o_idx == "903" || omr_o_idx == "910" ||
                    omr_o_idx == "917" || omr_o_idx == "924" || omr_o_idx == "931" || omr_o_idx == "938" || omr_o_idx == "945" || omr_o_idx == "952" || omr_o_idx == "959" || omr_o_idx == "966" ||
                    omr_o_idx == "973" || omr_o_idx == "980" || omr_o_idx == "987" || omr_o_idx == "994" || omr_o_idx == "1001" || omr_o_idx == "1010" || omr_o_idx == "1017" || omr_o_idx == "1024") conv_O_IDX = "3";

            // Fourth list, mapped to "202". It includes the consecutive run from 228 through 278,
            // along with 203 and 222 to 224. So any index in that span, for example "250", becomes
            // "202". The value "202" is not listed. It still returns "202" through the default
            // kept from the input, so the result is the same either way. Past 280 its entries sit
            // beside the third list's, such as 284 beside 283 and 1025 beside 1024.
            if (omr_o_idx == "203" || omr_o_idx == "222" || omr_o_idx == "223" || omr_o_idx == "224" || omr_o_idx == "228" || omr_o_idx == "229" || omr_o_idx == "230" || omr_o_idx == "231" ||
                    omr_o_idx == "232" || omr_o_idx == "233" || omr_o_idx == "234" || omr_o_idx == "235" || omr_o_idx == "236" || omr_o_idx == "237" || omr_o_idx == "238" || omr_o_idx == "239" ||
                    omr_o_idx == "240" || omr_o_idx == "241" || omr_o_idx == "242" || omr_o_idx == "243" || omr_o_idx == "244" || omr_o_idx == "245" || omr_o_idx == "246" || omr_o_idx == "247" ||
                    omr_o_idx == "248" || omr_o_idx == "249" || omr_o_idx == "250" || omr_o_idx == "251" || omr_o_idx == "252" || omr_o_idx == "253" || omr_o_idx == "254" || omr_o_idx == "255" ||
                    omr_o_idx == "256" || omr_o_idx == "257" || omr_o_idx == "258" || omr_o_idx == "259" || omr_o_idx == "260" || omr_o_idx == "261" || omr_o_idx == "262" || omr_o_idx == "263" ||
                    omr_o_idx == "264" || omr_o_idx == "265" || omr_o_idx == "266" || omr_o_idx == "267" || omr_o_idx == "268" || omr_o_idx == "269" || omr_o_idx == "270" || omr_o_idx == "271" ||
                    omr_o_idx == "272" || omr_o_idx == "273" || omr_o_idx == "274" || omr_o_idx == "275" || omr_o_idx == "276" || omr_o_idx == "277" || omr_o_idx == "278" || omr_o_idx == "284" ||
                    omr_o_idx == "288" || omr_o_idx == "294" || omr_o_idx == "298" || omr_o_idx == "302" || omr_o_idx == "306" || omr_o_idx == "310" || omr_o_idx == "314" || omr_o_idx == "318" ||
                    omr_o_idx == "322" || omr_o_idx == "326" || omr_o_idx == "330" || omr_o_idx == "334" || omr_o_idx == "338" || omr_o_idx == "342" || omr_o_idx == "346" || omr_o_idx == "350" ||
                    omr_o_idx == "354" || omr_o_idx == "358" || omr_o_idx == "362" || omr_o_idx == "366" || omr_o_idx == "370" || omr_o_idx == "374" || omr_o_idx == "378" || omr_o_idx == "382" ||
                    omr_o_idx == "386" || omr_o_idx == "394" || omr_o_idx == "400" || omr_o_idx == "406" || omr_o_idx == "412" || omr_o_idx == "418" || omr_o_idx == "424" || omr_o_idx == "430" ||
                    omr_o_idx == "436" || omr_o_idx == "442" || omr_o_idx == "448" || omr_o_idx == "456" || omr_o_idx == "462" || omr_o_idx == "468" || omr_o_idx == "480" || omr_o_idx == "490" ||
                    omr_o_idx == "497" || omr_o_idx == "504" || omr_o_idx == "511" || omr_o_idx == "518" || omr_o_idx == "525" || omr_o_idx == "532" || omr_o_idx == "539" || omr_o_idx == "546" ||
                    omr_o_idx == "553" || omr_o_idx == "560" || omr_o_idx == "567" || omr_o_idx == "574" || omr_o_idx == "581" || omr_o_idx == "588" || omr_o_idx == "595" || omr_o_idx == "602" ||
                    omr_o_idx == "609" || omr_o_idx == "616" || omr_o_idx == "623" || omr_o_idx == "630" || omr_o_idx == "637" || omr_o_idx == "644" || omr_o_idx == "651" || omr_o_idx == "658" ||
                    omr_o_idx == "665" || omr_o_idx == "672" || omr_o_idx == "679" || omr_o_idx == "686" || omr_o_idx == "693" || omr_o_idx == "700" || omr_o_idx == "707" || omr_o_idx == "714" ||
                    omr_o_idx == "721" || omr_o_idx == "728" || omr_o_idx == "735" || omr_o_idx == "742" || omr_o_idx == "749" || omr_o_idx == "756" || omr_o_idx == "763" || omr_o_idx == "770" ||
                    omr_o_idx == "777" || omr_o_idx == "784" || omr_o_idx == "791" || omr_o_idx == "798" || omr_o_idx == "805" || omr_o_idx == "812" || omr_o_idx == "819" || omr_o_idx == "826" ||
                    omr_o_idx == "833" || omr_o_idx == "840" || omr_o_idx == "847" || omr_o_idx == "854" || omr_o_idx == "861" || omr_o_idx == "869" || omr_o_idx == "876" || omr_o_idx == "883" ||
                    omr_o_idx == "890" || omr_o_idx == "897" || omr_o_idx == "904" || omr_o_idx == "911" || omr_o_idx == "918" || omr_o_idx == "925" || omr_o_idx == "932" || omr_o_idx == "939" ||
                    omr_o_idx == "946" || omr_o_idx == "953" || omr_o_idx == "960" || omr_o_idx == "967" || omr_o_idx == "974" || omr_o_idx == "981" || omr_o_idx == "988" || omr_o_idx == "995" ||
                    omr_o_idx == "1002" || omr_o_idx == "1011" || omr_o_idx == "1018" || omr_o_idx == "1025") conv_O_IDX = "202";

            // Fifth list, mapped to "389". It begins at 387, so every index below that reaches
            // this block without matching. Entries step mostly by 6 and then by 7 (387, 395, 401
            // and on to 1026). Example: "1026" gives "389". The result value "389" is itself
            // absent from every list, so it passes through unchanged if it is fed in again.
            if (omr_o_idx == "387" || omr_o_idx == "395" || omr_o_idx == "401" || omr_o_idx == "407" || omr_o_idx == "413" || omr_o_idx == "419" || omr_o_idx == "425" || omr_o_idx == "431" ||
                    omr_o_idx == "437" || omr_o_idx == "443" || omr_o_idx == "449" || omr_o_idx == "457" || omr_o_idx == "463" || omr_o_idx == "469" || omr_o_idx == "481" || omr_o_idx == "491" ||
                    omr_o_idx == "498" || omr_o_idx == "505" || omr_o_idx == "512" || omr_o_idx == "519" || omr_o_idx == "526" || omr_o_idx == "533" || omr_o_idx == "540" || omr_o_idx == "547" ||
                    omr_o_idx == "554" || omr_o_idx == "561" || omr_o_idx == "568" || omr_o_idx == "575" || omr_o_idx == "582" || omr_o_idx == "589" || omr_o_idx == "596" || omr_o_idx == "603" ||
                    omr_o_idx == "610" || omr_o_idx == "617" || omr_o_idx == "624" || omr_o_idx == "631" || omr_o_idx == "638" || omr_o_idx == "645" || omr_o_idx == "652" || omr_o_idx == "659" ||
                    omr_o_idx == "666" || omr_o_idx == "673" || omr_o_idx == "680" || omr_o_idx == "687" || omr_o_idx == "694" || omr_o_idx == "701" || omr_o_idx == "708" || omr_o_idx == "715" ||
                    omr_o_idx == "722" || omr_o_idx == "729" || omr_o_idx == "736" || omr_o_idx == "743" || omr_o_idx == "750" || omr_o_idx == "757" || omr_o_idx == "764" || omr_o_idx == "771" ||
                    omr_o_idx == "778" || omr_o_idx == "785" || omr_o_idx == "792" || omr_o_idx == "799" || omr_o_idx == "806" || omr_o_idx == "813" || omr_o_idx == "820" || omr_o_idx == "827" ||
                    omr_o_idx == "834" || omr_o_idx == "841" || omr_o_idx == "848" || omr_o_idx == "855" || omr_o_idx == "862" || omr_o_idx == "870" || omr_o_idx == "877" || omr_o_idx == "884" ||
                    omr_o_idx == "891" || omr_o_idx == "898" || omr_o_idx == "905" || omr_o_idx == "912" || omr_o_idx == "919" || omr_o_idx == "926" || omr_o_idx == "933" || omr_o_idx == "940" ||
                    omr_o_idx == "947" || omr_o_idx == "954" || omr_o_idx == "961" || omr_o_idx == "968" || omr_o_idx == "975" || omr_o_idx == "982" || omr_o_idx == "989" || omr_o_idx == "996" ||
                    omr_o_idx == "1003" || omr_o_idx == "1012" || omr_o_idx == "1019" || omr_o_idx == "1026") conv_O_IDX = "389";

            // Sixth list, mapped to "390". Its entries run alongside the fifth list's, one higher
            // each time it is checked, such as 388 beside 387, 482 beside 481 and 1027 beside
            // 1026. Adding an entry to one of these two lists usually calls for checking the
            // matching neighbour in the other. Example: "388" gives "390", while "387", one lower,
            // gives "389".
            if (omr_o_idx == "388" || omr_o_idx == "396" || omr_o_idx == "402" || omr_o_idx == "408" || omr_o_idx == "414" || omr_o_idx == "420" || omr_o_idx == "426" || omr_o_idx == "432" ||
                    omr_o_idx == "438" || omr_o_idx == "444" || omr_o_idx == "450" || omr_o_idx == "458" || omr_o_idx == "464" || omr_o_idx == "470" || omr_o_idx == "482" || omr_o_idx == "492" ||
                    omr_o_idx == "499" || omr_o_idx == "506" || omr_o_idx == "513" || omr_o_idx == "520" || omr_o_idx == "527" || omr_o_idx == "534" || omr_o_idx == "541" || omr_o_idx == "548" ||
                    omr_o_idx == "555" || omr_o_idx == "562" || omr_o_idx == "569" || omr_o_idx == "576" || omr_o_idx == "583" || omr_o_idx == "590" || omr_o_idx == "597" || omr_o_idx == "604" ||
                    omr_o_idx == "611" || omr_o_idx == "618" || omr_o_idx == "625" || omr_o_idx == "632" || omr_o_idx == "639" || omr_o_idx == "646" || omr_o_idx == "653" || omr_o_idx == "660" ||
                    omr_o_idx == "667" || omr_o_idx == "674" || omr_o_idx == "681" || omr_o_idx == "688" || omr_o_idx == "695" || omr_o_idx == "702" || omr_o_idx == "709" || omr_o_idx == "716" ||
                    omr_o_idx == "723" || omr_o_idx == "730" || omr_o_idx == "737" || omr_o_idx == "744" || omr_o_idx == "751" || omr_o_idx == "758" || omr_o_idx == "765" || omr_o_idx == "772" ||
                    omr_o_idx == "779" || omr_o_idx == "786" || omr_o_idx == "793" || omr_o_idx == "800" || omr_o_idx == "807" || omr_o_idx == "814" || omr_o_idx == "821" || omr_o_idx == "828" ||
                    omr_o_idx == "835" || omr_o_idx == "842" || omr_o_idx == "849" || omr_o_idx == "856" || omr_o_idx == "863" || omr_o_idx == "871" || omr_o_idx == "878" || omr_o_idx == "885" ||
                    omr_o_idx == "892" || omr_o_idx == "899" || omr_o_idx == "906" || omr_o_idx == "913" || omr_o_idx == "920" || omr_o_idx == "927" || omr_o_idx == "934" || omr_o_idx == "941" ||
                    omr_o_idx == "948" || omr_o_idx == "955" || omr_o_idx == "962" || omr_o_idx == "969" || omr_o_idx == "976" || omr_o_idx == "983" || omr_o_idx == "990" || omr_o_idx == "997" ||
                    omr_o_idx == "1004" || omr_o_idx == "1013" || omr_o_idx == "1020" || omr_o_idx == "1027") conv_O_IDX = "390";

            // Last list, mapped to "486". It is evaluated after all the others, so a value listed
            // here would override any earlier match. Its largest entry, 1028, is also the highest
            // number in any list, so any index above that (for example "1029") always comes back
            // unchanged. Example: "484" gives "486", and "1028" gives "486". The value "486" is
            // not listed here or anywhere else, which keeps the mapping stable when a result is
            // passed in again.
            if (omr_o_idx == "484" || omr_o_idx == "493" || omr_o_idx == "500" || omr_o_idx == "507" || omr_o_idx == "514" || omr_o_idx == "521" || omr_o_idx == "528" || omr_o_idx == "535" ||
                    omr_o_idx == "542" || omr_o_idx == "549" || omr_o_idx == "556" || omr_o_idx == "563" || omr_o_idx == "570" || omr_o_idx == "577" || omr_o_idx == "584" || omr_o_idx == "591" ||
                    omr_o_idx == "598" || omr_o_idx == "605" || omr_o_idx == "612" || omr_o_idx == "619" || omr_o_idx == "626" || omr_o_idx == "633" || omr_o_idx == "640" || omr_o_idx == "647" ||
                    omr_o_idx == "654" || omr_o_idx == "661" || omr_o_idx == "668" || omr_o_idx == "675" || omr_o_idx == "682" || omr_o_idx == "689" || omr_o_idx == "696" || omr_o_idx == "703" ||
                    omr_o_idx == "710" || omr_o_idx == "717" || omr_o_idx == "724" || omr_o_idx == "731" || omr_o_idx == "738" || omr_o_idx == "745" || omr_o_idx == "752" || omr_o_idx == "759" ||
                    omr_o_idx == "766" || omr_o_idx == "773" || omr_o_idx == "780" || omr_o_idx == "787" || omr_o_idx == "794" || omr_o_idx == "801" || omr_o_idx == "808" || omr_o_idx == "815" ||
                    omr_o_idx == "822" || omr_o_idx == "829" || omr_o_idx == "836" || omr_o_idx == "843" || omr_o_idx == "850" || omr_o_idx == "857" || omr_o_idx == "864" || omr_o_idx == "872" ||
                    omr_o_idx == "879" || omr_o_idx == "886" || omr_o_idx == "893" || omr_o_idx == "900" || omr_o_idx == "907" || omr_o_idx == "914" || omr_o_idx == "921" || omr_o_idx == "928" ||
                    omr_o_idx == "935" || omr_o_idx == "942" || omr_o_idx == "949" || omr_o_idx == "956" || omr_o_idx == "963" || omr_o_idx == "970" || omr_o_idx == "977" || omr_o_idx == "984" ||
                    omr_o_idx == "991" || omr_o_idx == "998" || omr_o_idx == "1005" || omr_o_idx == "1014" || omr_o_idx == "1021" || omr_o_idx == "1028") conv_O_IDX = "486";

            // Returns either the last matched target or the untouched input. An unmatched index is
            // compared against every entry of all seven lists before it reaches this line. A
            // matched one is still checked against every later block, because none of the ifs
            // returns early.
            return conv_O_IDX;
        }
    }
}
