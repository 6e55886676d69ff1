/*
 * Holds login and branch values in static fields, reads and writes cookies through WinINet,
 * downloads files from a web server, and collects program action log rows for upload. Logging runs
 * in order: CreateEmptyLog builds the four-column table, AddLog appends rows to it, and SaveLog
 * turns every row into one JSON string and sends it through requestData. AddLog and SaveLog both
 * do nothing while BRANCHPAYCNT is above zero. Domain supplies the server prefix that the first
 * DownloadFile overload puts before relative paths.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Windows.Forms;

namespace GalteNo
{
    public partial class  dataConn
    {
        /// <summary>
        /// Static like the other session fields, so every dataConn instance and the static log
        /// methods share one value.
        /// </summary>
        public static string M_IDX = "";
        /// <summary>
        /// 지점코드
        /// </summary>
        public static string M_BRANCH = "";
        /// <summary>
        /// 성명
        /// </summary>
        public static string M_NAME = "";
        /// <summary>
        /// 아이디
        /// </summary>
        public static string M_ID = "";
        /// <summary>
        /// 비밀번호
        /// </summary>
        public static string M_PASSWORD = "";
        /// <summary>
        /// 비밀번호 기억
        /// </summary>
        public static string M_MEMORIZE = "T";

        /// <summary>
        /// 지점별 개인신용평가 과금여부 
        /// </summary>
        public static int BRANCHPAYCNT = 0;

        /// <summary>
        /// 프로그램 로그 기록
        /// </summary>
        public static classsDataTable.clsDataTable tbPROGLOG = new classsDataTable.clsDataTable();

        #region 서버인터넷자원 - WININET.DLL

        /// <summary>
        /// 웹서버 Cookie 설정
        /// </summary>
        /// <param name="lpszUrl">동기화 할 URL</param>
        /// <param name="lpszCookieName">컨트롤로 받을 값</param>
        /// <param name="lpszCookieData">대체 할 값</param>
        /// <returns></returns>
        [DllImport("wininet.dll", EntryPoint = "InternetSetCookie", SetLastError = true)]
        private static extern bool InternetSetCookie(string lpszUrl, string lpszCookieName, string lpszCookieData);

        /// <summary>
        /// 인터넷 페이지의 Cookie 읽기
        /// </summary>
        /// <param name="lpszUrl">동기화 할 URL</param>
        /// <param name="lpszCookieName">컨트롤로 받을 값</param>
        /// <param name="lpszCookieData">실제로 받은 값</param>
        /// <param name="lpdwSize">크기</param>
        /// <returns></returns>
        [DllImport("wininet.dll", EntryPoint = "InternetGetCookie", SetLastError = true)]
        private static extern bool InternetGetCookie(string lpszUrl, string lpszCookieName, StringBuilder lpszCookieData, ref int lpdwSize);

        #endregion

        public dataConn()
        {
	
        }

        /// <summary>
        /// WEB SERVER ADDRESS
        /// </summary>
        public static string Domain
        {
            get
            {
                // Setting is called on each read, so the property keeps no cached copy of the
                // value.
                string path = Setting("Domain", "http://admin.service-host.example");

             
                return path;
            }
        }

        /// <summary>
        /// 스크립트 영역 잘라내기
        /// </summary>
        /// <param name="inpstr">웹 문서 한 줄 </param>
        /// <returns></returns>
        private string remove_script(string inpstr)
        {
            int b = inpstr.IndexOf("<scrip");
            // Adding 9 to the index of "</scrip" gives the position just past the closing tag;
            // when it is absent, IndexOf gives -1 and e becomes 8.
            int e = inpstr.IndexOf("</scrip") + 9;

            string rtn = "";

            // The e >= 9 test rejects a missing closing tag, and b < e rejects a closing tag that
            // comes before the opening one; only the first script block in the line is removed.
            if (b >= 0 && e >= 9 && e <= inpstr.Length && b < e)
            {
                // For "a<script>x</script>b", b is 1 and e is 10 + 9 = 19, so the result is "a" +
                // "b" = "ab".
                rtn = inpstr.Substring(0, b) + inpstr.Substring(e, inpstr.Length - e);

            }
            else
            {
                rtn = inpstr;
            }

            return rtn;
        }



        /// <summary>
        /// 웹서버 Cookie 설정
        /// </summary>
        /// <param name="lpszUrl">동기화 할 URL</param>
        /// <param name="lpszCookieName">컨트롤로 받을 값</param>
        /// <param name="lpszCookieData">대체 할 값</param>
        /// <returns></returns>
        public bool SetCookie(string lpszUrl, string lpszCookieName, string lpszCookieData)
        {
            // The Expires attribute is set 100 days ahead in "R" (RFC 1123) format, so WinINet
            // stores the cookie rather than keeping it only for the session.
            return InternetSetCookie(lpszUrl, lpszCookieName, lpszCookieData + ";Expires=" + DateTime.Now.AddDays(100).ToString("R"));
        }

        /// <summary>
        /// 인터넷 페이지의 Cookie 읽기
        /// </summary>
        /// <param name="lpszUrl">동기화 할 URL</param>
        /// <param name="lpszCookieName">컨트롤로 받을 값</param>
        /// <returns></returns>
        public string GetCookie(string lpszUrl, string lpszCookieName)
        {

            // Web Server 설정 쿠키 확인
            string rtn = string.Empty;
            int nDataSize = 0;

            // With a null buffer, the first call only writes the needed size into nDataSize, and
            // the StringBuilder is then sized to match.
            InternetGetCookie(lpszUrl, null, null, ref nDataSize);
            StringBuilder sb = new StringBuilder(nDataSize);
            InternetGetCookie(lpszUrl, lpszCookieName, sb, ref nDataSize);

            string tmpBuf = sb.ToString();
            // WinINet returns cookies as "name=value; name2=value2", so the text is split into
            // pairs and each name is trimmed before it is compared.
            string[] tmp = tmpBuf.Split(';');
            for (int i = 0; i < tmp.Length; i++)
            {
                string key = tmp[i].Split('=')[0].Trim();
                // The match ignores case; the first match wins, and if nothing matches the method
                // returns an empty string.
                if (key.ToUpper() == lpszCookieName.ToUpper())
                {
                    // Takes the second '='-separated piece as the value.
                    rtn = tmp[i].Split('=')[1];
                    break;
                }
            }

            return rtn;
        }


        /// <summary>
        /// Web 서버에서 다운로드
        /// </summary>
        /// <param name="webSourceFilePath">다운받을 파일</param>
        /// <param name="localDestinationFilePath">파일이 저장될 경로</param>
        public void DownloadFile(string webSourceFilePath, string localDestinationFilePath)
        {
            try
            {
              

                System.Net.WebClient wc = new System.Net.WebClient();

                // Domain and the path are joined with no separator added, so webSourceFilePath
                // needs its leading "/". A WebException is caught and ignored, so the caller gets
                // no sign that the download failed.
                wc.DownloadFile(dataConn.Domain + webSourceFilePath, localDestinationFilePath);

            }
            catch (System.Net.WebException e)
            {
                //실패했을때
                
            }

        }

        /// <summary>
        /// Web 서버에서 다운로드
        /// </summary>
        /// <param name="webSourceFilePath">다운받을 파일</param>
        /// <param name="localDestinationFilePath">파일이 저장될 경로</param>
        public void DownloadFile(string domain, string webSourceFilePath, string localDestinationFilePath)
        {
            try
            {
               
                System.Net.WebClient wc = new System.Net.WebClient();

                // Same as the overload above, except that the caller supplies the server prefix in
                // place of Domain.
                wc.DownloadFile(domain + webSourceFilePath, localDestinationFilePath);

            }
            catch (System.Net.WebException e)
            {
                //실패했을때

            }

        }

        public static void CreateEmptyLog()
        {
            // Replaces the table, so any rows not yet saved are lost; this must run before AddLog,
            // because the field's first instance has no columns.
            tbPROGLOG = new classsDataTable.clsDataTable();

            tbPROGLOG.Columns.Add("PA_BRANCH", Type.GetType("System.String"));
            tbPROGLOG.Columns.Add("PA_ACTION", Type.GetType("System.String"));
            tbPROGLOG.Columns.Add("PA_PARAM", Type.GetType("System.String"));
            tbPROGLOG.Columns.Add("PA_REGDATE", Type.GetType("System.String"));

        }

        public static void AddLog(string pa_action, string pa_param)
        {
            // Rows are neither collected nor sent while BRANCHPAYCNT is positive.
            if (dataConn.BRANCHPAYCNT > 0) return;


            tbPROGLOG.AddRow();

            // Each value is written at RowPosition; this code relies on that position pointing at
            // the row AddRow just added.
            tbPROGLOG.Rows[tbPROGLOG.RowPosition]["PA_BRANCH"] = dataConn.M_BRANCH;
            tbPROGLOG.Rows[tbPROGLOG.RowPosition]["PA_ACTION"] = pa_action;
            tbPROGLOG.Rows[tbPROGLOG.RowPosition]["PA_PARAM"] = pa_param;
            // The time is stored as text in a sortable format, and SaveLog sends it unescaped.
            tbPROGLOG.Rows[tbPROGLOG.RowPosition]["PA_REGDATE"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        }

        public static void SaveLog()
        {
            if (dataConn.BRANCHPAYCNT > 0) return;

            try
            {

                // The wait cursor is reset on both the success path and the catch path.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // An instance is created only because requestData is called through an instance.
                dataConn gdt = new dataConn();

                string jsonStr = string.Empty;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                for (int i = 0; i < tbPROGLOG.Rows.Count; i++)
                {
                    DataRow dr = tbPROGLOG.Rows[i];

                    // Each row becomes an object {"2":[{...}]}, and a comma follows every row
                    // except the last; for two rows the array reads [{...},{...}]. Action and
                    // param pass through Uri.EscapeUriString, while branch and date are inserted
                    // as they are.
                    sb.Append("\r\n{\"2\":[{\r\n" +
                    "    \"PA_BRANCH\":\"" + Operator.ToSafeString(dr["PA_BRANCH"]).Trim() + "\",\r\n" +
                    "    \"PA_ACTION\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["PA_ACTION"]).Trim()) + "\",\r\n" +
                    "    \"PA_PARAM\":\"" + Uri.EscapeUriString(Operator.ToSafeString(dr["PA_PARAM"]).Trim()) + "\",\r\n" +
                    "    \"PA_REGDATE\":\"" + Operator.ToSafeString(dr["PA_REGDATE"]).Trim() + "\"\r\n" +
                    "}]}\r\n" +
                    (i < tbPROGLOG.Rows.Count - 1 ? "," : ""));
                }

                jsonStr = "{\"prog_action_log_T01\":[" + sb.ToString() + "]}";

                // The whole batch goes out in one request, so one failure loses the upload for
                // every row.
                DataTable rt = gdt.requestData("/job_app/galteno/prog_action_log_T01.aspx", jsonStr);

                // If the reply has no rows, indexing row 0 throws, and the catch below handles it.
                if (Operator.ToSafeString(rt.Rows[0]["RESULT"]) == "OK")
                {
                    // 기록완료
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception err)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

               
                // Any exception ends the save with no message, once the cursor has been restored.
                return;
            }

        }
    }
}
