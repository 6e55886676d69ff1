/*
 * Wraps a ComboBox that lists display names, with a parallel DataTable whose row at each index
 * holds the code id and name of the item at that index. Add, Insert and Clear change both
 * together, and the selection properties map between index, id and name through that pairing.
 * Selection set from code does not raise SelectedValueChanged.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace controllib
{
  public partial class ctlCombo : UserControl
  {
    public delegate void wizEventHandlerBool(int index, string codeid, string codenm);
    public event wizEventHandlerBool SelectedValueChanged;
    /// <summary>
    /// True only while the SelectedIndex setter runs, so the change handler can tell code-driven
    /// selection from a user's.
    /// </summary>
    private bool setvalue_flag = false;
    /// <summary>
    /// Rows must stay in step with the combo items, because the combo's SelectedIndex is used
    /// directly as a row index.
    /// </summary>
    public DataTable combotb;

    public ctlCombo()
    {
      InitializeComponent();
      combotb = new DataTable();
      combotb.Columns.Add("CODEID", Type.GetType("System.String"));
      combotb.Columns.Add("CODENM", Type.GetType("System.String"));
    }

    private void ctlCombo_Load(object sender, EventArgs e)
    {
      comboBox1.Left = 0;
      comboBox1.Top = 0;
      comboBox1.Width = this.Width;
      comboBox1.Height = this.Height;
    }

    private void ctlCombo_Resize(object sender, EventArgs e)
    {
      comboBox1.Width = this.Width;
      comboBox1.Height = this.Height;
    }

    public void Clear()
    {
      comboBox1.Items.Clear();
      combotb.Clear();
    }
    public void Add(string codeid, string codenm)
    {
      comboBox1.Items.Add(codenm);
      DataRow row = combotb.NewRow();
      row["CODEID"] = codeid;
      row["CODENM"] = codenm;
      combotb.Rows.Add(row);
    }

    /// <summary>
    /// The item and its table row go in at the same position, so the entries after it shift down
    /// together in both.
    /// </summary>
    public void Insert(string codeid, string codenm, int row)
    {
      comboBox1.Items.Insert(row, codenm);

      DataRow row2 = combotb.NewRow();
      row2["CODEID"] = codeid;
      row2["CODENM"] = codenm;
      combotb.Rows.InsertAt(row2, row);
    }

    public string SelectedItem
    {
      get
      {
        // An index of -1 means nothing is selected, so an empty string is returned.
        string val = "";
        if (comboBox1.SelectedIndex >= 0)
          val = combotb.Rows[comboBox1.SelectedIndex]["CODEID"].ToString();
        return val;
      }
      set
      {
        // The first matching CODEID wins if ids repeat; with no match the selection is cleared to
        // -1.
        for (int i = 0; i < comboBox1.Items.Count; i++)
        {
          if (value == combotb.Rows[i]["CODEID"].ToString())
          {
            SelectedIndex = i;
            return;
          }
        }
        SelectedIndex = -1;
      }
    }

    public string SelectedText
    {
      get
      {
        return comboBox1.Text;
      }
      set
      {
        for (int i = 0; i < comboBox1.Items.Count; i++)
        {
          if (value == combotb.Rows[i]["CODENM"].ToString())
          {
            SelectedIndex = i;
            return;
          }
        }
        SelectedIndex = -1;
      }
    }

    public int SelectedIndex
    {
      get
      {
        return comboBox1.SelectedIndex;
      }
      set
      {
        setvalue_flag = true;
        comboBox1.SelectedIndex = value;
        setvalue_flag = false;
      }
    }

    public int ListCount
    {
      get
      {
        return comboBox1.Items.Count;
      }
    }

    private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
    {
      if (setvalue_flag)
        return;

      // Passes index, code id and the box's current text.
      if (SelectedValueChanged != null)
        SelectedValueChanged(SelectedIndex, SelectedItem, SelectedText);
    }

    private void comboBox1_KeyDown(object sender, KeyEventArgs e)
    {

    }
  }
}
