using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace GalteNo
{
    public partial class dataConn
    {
        /// <summary>
        /// 서버 주소 설정: the App.config value of key, or the given address when it has none.
        /// </summary>
        public static string Setting(string key, string address)
        {
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? address : value;
        }

        /// <summary>
        /// 조회: posts the "K=V,K=V" fields to the page and fills tb in place with the rows of the
        /// reply, the way clsDataTable.ExecuteReader fills a table.
        /// </summary>
        public void requestSData(string path, string param, ref classsDataTable.clsDataTable tb)
        {
            StringBuilder body = new StringBuilder();
            foreach (string pair in param.Split(','))
            {
                int eq = pair.IndexOf('=');
                if (eq < 0) continue;
                if (body.Length > 0) body.Append('&');
                body.Append(Uri.EscapeDataString(pair.Substring(0, eq).Trim())).Append('=').Append(Uri.EscapeDataString(pair.Substring(eq + 1)));
            }
            Dictionary<string, object> reply = post(path, "application/x-www-form-urlencoded", body.ToString());
            fill(tb, reply);
        }

        /// <summary>
        /// 저장: posts the JSON text to the page; the reply's first row holds RESULT, RESULT_VALUE
        /// and DESCRIPTION.
        /// </summary>
        public DataTable requestData(string path, string json)
        {
            Dictionary<string, object> reply = post(path, "application/json; charset=utf-8", json);
            classsDataTable.clsDataTable tb = new classsDataTable.clsDataTable();
            fill(tb, reply);
            return tb;
        }

        private Dictionary<string, object> post(string path, string contentType, string body)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                wc.Headers[HttpRequestHeader.ContentType] = contentType;
                string text = wc.UploadString(Domain + path, "POST", body);
                StringBuilder sb = new StringBuilder();
                using (StringReader sr = new StringReader(text))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null) sb.AppendLine(remove_script(line));
                }
                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = int.MaxValue;
                return js.Deserialize<Dictionary<string, object>>(sb.ToString());
            }
        }

        private static void fill(classsDataTable.clsDataTable tb, Dictionary<string, object> reply)
        {
            if (tb.dgr1 != null) tb.dgr1.loadstatus = false;
            tb.loadstatus = false;
            tb.iRowPosition = -1;
            tb.ClearData();

            ArrayList columns = (ArrayList)reply["columns"];
            foreach (object c in columns)
            {
                if (!tb.Columns.Contains(c.ToString())) tb.Columns.Add(c.ToString(), typeof(object));
            }
            // Columns the bound grid shows are there even when the reply lacks them.
            if (tb.dgr1 != null && tb.dgr1.GRIDCOLb != null)
            {
                foreach (controllib.ctlGrid.GRIDCOLr g in tb.dgr1.GRIDCOLb)
                {
                    if (!string.IsNullOrEmpty(g.DataPropertyName) && !tb.Columns.Contains(g.DataPropertyName))
                        tb.Columns.Add(g.DataPropertyName, typeof(object));
                }
            }

            int rownum = 0;
            foreach (ArrayList values in (ArrayList)reply["rows"])
            {
                DataRow dr = tb.NewRow();
                dr["_status"] = "";
                for (int i = 0; i < columns.Count; i++)
                {
                    string name = columns[i].ToString();
                    // ROWNO는 순번으로 채운다
                    dr[name] = name == "ROWNO" ? (object)(++rownum).ToString() : (values[i] ?? "");
                }
                tb.Rows.Add(dr);
            }
            tb.ResetOrg();
            // A loaded list has its first row current (set directly, so the grid is not moved).
            if (tb.Rows.Count > 0) tb.iRowPosition = 0;
            tb.loadstatus = true;
            if (tb.dgr1 != null) tb.dgr1.loadstatus = true;
        }
    }
}
