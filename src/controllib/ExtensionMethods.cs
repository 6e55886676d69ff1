/*
 * Adds a DataGridView extension that sets the control's non-public DoubleBuffered property through
 * reflection, because that property cannot be set from outside the control.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace controllib
{
    public static class ExtensionMethods
    {
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
    }

}
