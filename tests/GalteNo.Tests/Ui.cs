using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GalteNo.Tests
{
    /// <summary>
    /// A test that opens forms: every form still open is closed after it.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        public void Dispose()
        {
            foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>())) f.Dispose();
        }
    }

    /// <summary>
    /// Reaches a form's designer fields and handlers by name, and answers its message boxes.
    /// </summary>
    public static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, All) != null) return (T)t.GetField(name, All).GetValue(owner);
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, All | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        public static void Click(object owner, string handler)
        {
            Call(owner, handler, owner, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action; every message box it opens is answered with the given result, and its
        /// text is returned in order.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            WhileRunning(action, f =>
            {
                // Message boxes and the framework's own dialogs (printing, files) are answered.
                if (!f.Visible || !f.Modal || f.GetType().Assembly != typeof(Form).Assembly) return;
                // A message box gets the answer; a dialog (printing, files, folders) is accepted.
                FieldInfo text = f.GetType().GetField("msgbox_text", All);
                texts.Add(text != null ? (string)text.GetValue(f) : f.Text);
                f.DialogResult = text != null ? answer : DialogResult.OK;
            });
            return texts;
        }

        /// <summary>
        /// Runs the action; the file dialog it opens is given the file, and its Open is pressed.
        /// </summary>
        public static void Picking(string file, Action action)
        {
            WhileRunning(action, f =>
            {
                if (!f.Visible || !(f.GetType().GetField("owner", All)?.GetValue(f) is FileDialog dialog)) return;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(dialog)).Text = file;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", All).Invoke(dialog, new object[] { null, EventArgs.Empty });
            });
        }

        /// <summary>
        /// Runs the action while every open form is handed to <paramref name="each"/> on a timer,
        /// so the dialogs the action opens can be answered.
        /// </summary>
        private static void WhileRunning(Action action, Action<Form> each)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(EnumerateForms())) each(f);
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }
    }
}
