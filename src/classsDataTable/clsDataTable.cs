/*
 * Extends DataTable with a "_status" column for each row and keeps a private snapshot table whose
 * rows stay aligned by index with the live rows. ExecuteReader rebuilds the columns and rows from
 * an OLE DB reader and then snapshots them. RowStatus compares a row with its snapshot to report
 * "I", "D", "U" or "" (unchanged). AddRow, CancelRow, RemRow and ClearData change both tables
 * together, so the indexes keep matching. When a grid is attached, position and row changes are
 * pushed to it while its loadstatus flag is true.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using controllib;

namespace classsDataTable
{
    public class clsDataTable : DataTable
    {
        public ctlGrid dgr1 = null;
        public bool loadstatus = true;
        /// <summary>
        /// Snapshot compared against by RowStatus; it is replaced by ExecuteReader and ResetOrg.
        /// </summary>
        private DataTable dt_org = new DataTable();

        /// <summary>
        /// -1 means no current row.
        /// </summary>
        public int iRowPosition = - 1;

        public clsDataTable() 
        {
            Columns.Add("_status", Type.GetType("System.String"));
            dt_org.Columns.Add("_status", Type.GetType("System.String"));  // 초기화시 _status 컬럼 생성
        }

        public clsDataTable(ctlGrid dgr)
        {
            dgr1 = dgr;
            Columns.Add("_status", Type.GetType("System.String"));
            dt_org.Columns.Add("_status", Type.GetType("System.String"));  // 초기화시 _status 컬럼 생성
        }

        public int RowPosition
        {
            get { return iRowPosition; }
            // Setting the position also moves the grid's selection, unless the grid is mid-load.
            set {
                iRowPosition = value;
                if (dgr1 != null && dgr1.loadstatus)
                    dgr1.RowPosition(iRowPosition);
            }
        }

        public void AddRow()
        {
            Rows.Add(NewRow());
            // The new row is last, so its index is Count - 1; setting it here notifies the grid
            // before the row's values are filled.
            RowPosition = Rows.Count - 1;
            Rows[RowPosition]["_status"] = "I";
            int iColIdx = 0;
            while (iColIdx < Columns.Count)
            {
                // Both status columns are skipped; Boolean columns get false and every other
                // column gets an empty string.
                if (Columns[iColIdx].ColumnName == "_status" || Columns[iColIdx].ColumnName == "$status")
                {
                }
                else if(Columns[iColIdx].DataType.ToString() == "System.Boolean")
                    Rows[RowPosition][Columns[iColIdx].ColumnName] = false;
                else
                    Rows[RowPosition][Columns[iColIdx].ColumnName] = "";
                iColIdx++;
            }
            // Adds a matching blank snapshot row to keep indexes aligned; RowStatus never compares
            // it because the row is marked "I".
            dt_org.Rows.Add(dt_org.NewRow());
            if (dgr1 != null && dgr1.loadstatus)
                dgr1.RowsAdded(RowPosition);
        }

        /// <summary>
        /// 행취소
        /// </summary>
        /// <param name="rowidx">행</param>
        public void CancelRow(int rowidx)
        {
            if (rowidx < 0) 
                return;
            // Only rows carrying a status (e.g. "I" from AddRow) are removed; loaded rows have ""
            // and are kept.
            if (Rows[rowidx]["_status"].ToString() != "")
            {
                // RemoveAt drops the row outright instead of marking it deleted, and the same
                // index is removed from the snapshot.
                Rows.RemoveAt(rowidx);
                dt_org.Rows.RemoveAt(rowidx);
                if (dgr1 != null)
                {
                    if (Rows.Count == 0)
                        dgr1.befrow = -1;
                }
            }
        }

        /// <summary>
        /// 행삭제
        /// </summary>
        /// <param name="rowidx">행</param>
        public void RemRow(int rowidx)
        {
            if (rowidx < 0) 
                return;
            // Unlike CancelRow, this removes the row whatever its status.
            Rows.RemoveAt(rowidx);
            dt_org.Rows.RemoveAt(rowidx);
            if (dgr1 != null)
            {
                if (Rows.Count == 0)
                    dgr1.befrow = -1;
            }
        }

        public void ClearData()
        {
            Rows.Clear();
            dt_org.Rows.Clear();
        }
        /// <summary>
        /// DB에서 조회
        /// </summary>
        public void ExecuteReader(OleDbCommand cmd)
        {
            OleDbDataReader reader = cmd.ExecuteReader();
            try
            {
                // Loading flags stop the grid from reacting to each row as it is added.
                if (dgr1 != null) dgr1.loadstatus = false;
                loadstatus = false;
                iRowPosition = -1;
                Clear();
                // The column layout is rebuilt from the reader, so a result column named "_status"
                // or a repeated name makes Columns.Add throw.
                Columns.Clear();
                Columns.Add("_status", Type.GetType("System.String"));  // _status 컬럼 생성
                for (int ordinal = 0; ordinal < reader.FieldCount; ordinal++)
                {
                    string cName = reader.GetName(ordinal);
                    Columns.Add(cName, Type.GetType("System.Object"));  // database로 읽은 컬럼 생성
                }
                int rownum = 0;
                while (reader.Read())
                {
                    Rows.Add(NewRow());
                    int iPos = Rows.Count - 1;
                    Rows[iPos]["_status"] = "";
                    for (int ordinal = 0; ordinal < reader.FieldCount; ordinal++)
                    {
                        string cName = reader.GetName(ordinal);
                        // A ROWNO column is filled with 1, 2, 3… as strings in read order instead
                        // of the value from the database.
                        if (cName == "ROWNO")  //ROWNO는 순번이 조회되지 않아 강제로 넣어 준다
                        {
                            Rows[iPos][cName] = (++rownum).ToString();
                        }
                        else
                            Rows[iPos][cName] = reader.GetValue(ordinal);
                    }
                }
                reader.Close();
            }
            catch (Exception)
            {
                reader.Close();
                // The reader is closed before the exception is rethrown; the snapshot is then not
                // replaced.
                throw;
            }

            // After the snapshot is taken, every loaded row reports "" from RowStatus until it is
            // edited.
            dt_org = Copy();
            loadstatus = true;
        }

        public void ResetOrg()
        {
            // Accepts the current values as the new baseline for change detection.
            dt_org = Copy();
        }
        /// <summary>
        /// 상태를 리턴
        /// </summary>
        public string RowStatus(int rowidx)
        {
            string sts = string.Empty;
            // An index past the end gives "".
            if (Rows.Count <= rowidx) 
                return sts;
            if (Rows[rowidx]["_status"].ToString() == "I" || Rows[rowidx]["_status"].ToString() == "D")
                sts = Rows[rowidx]["_status"].ToString();
            else
            {
                int iColIdx = 0;
                while (iColIdx < Columns.Count)
                {
                    if (Columns[iColIdx].ColumnName == "$status" || Columns[iColIdx].ColumnName == "_status")
                    {

                    }
                    else
                    {
                        // Values are compared as text, so DBNull and "" both give "" and count as
                        // equal, as do 5 and "5".
                        if (Rows[rowidx][iColIdx].ToString() != dt_org.Rows[rowidx][iColIdx].ToString())
                        {
                            sts = "U";
                            break;
                        }
                    }
                    iColIdx++;
                }
            }
            return sts;
        }

        /// <summary>
        /// 상태를 셋팅
        /// </summary>
        public void setRowStatus(int rowidx, string status)
        {
            if (Rows.Count <= rowidx) 
                return;
            // The table must have a "$status" column, or the indexer below throws.
            Rows[rowidx]["_status"] = status;
            if (status == "I")
                Rows[rowidx]["$status"] = "+";
            else
            {
                // "▶" marks the current row and "+" marks an inserted row.
                if (rowidx == RowPosition) Rows[rowidx]["$status"] = "▶";
                else Rows[rowidx]["$status"] = "";
            }   
            if (dgr1 != null)
                dgr1.RowStatusColorSet(rowidx);
        }
           
    }
}
