using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ExcelDataReader;

namespace GalteNo
{
    public partial class frmPopGetPhoneExcel : Form
    {
        /// <summary>
        /// Reads the first sheet of the .xlsx or .xls file as the CSV path reads its lines. Each
        /// cell is taken as the text it holds, so a phone number keeps its leading 0.
        /// </summary>
        private void get_info_from_excel()
        {
            List<string[]> rows = new List<string[]>();
            using (FileStream stream = File.Open(txt_filename.Text, FileMode.Open, FileAccess.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (reader.Read())
                {
                    string[] cells = new string[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                        cells[i] = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture) ?? "";
                    rows.Add(cells);
                }
            }
            get_info_from_rows(rows);
        }
    }
}
