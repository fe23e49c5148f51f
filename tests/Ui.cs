using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace LANVITO.Tests
{
    /// <summary>
    /// Runs the program's main window on a UI thread of its own, as Program.Main does, and lets a
    /// test work it the way a user would: click, type, read labels, answer message boxes.
    /// </summary>
    public static class Ui
    {
        static Form1 main;

        public static Form1 Main
        {
            get
            {
                if (main == null)
                {
                    var ready = new ManualResetEvent(false);
                    var thread = new Thread(() =>
                    {
                        // An exception left by a screen of an earlier test must not end the loop.
                        Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
                        main = new Form1();
                        main.Load += (s, e) => ready.Set();
                        Application.Run(main);
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                    Assert.That(ready.WaitOne(30000), "main window did not open");
                }
                return main;
            }
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)Main.Invoke(func);
        }

        public static void Run(Action action)
        {
            Main.Invoke(action);
        }

        /// <summary>A private field of a form: its controls, workers and state.</summary>
        public static T Get<T>(object owner, string name)
        {
            var type = owner.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
                type = type.BaseType;
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)Run(() => field.GetValue(owner));
        }

        /// <summary>Clicks without waiting, since a click may open a modal dialog.</summary>
        public static void Click(object owner, string button)
        {
            var b = Get<Button>(owner, button);
            Main.BeginInvoke((Action)(() => b.PerformClick()));
        }

        public static void SetText(object owner, string control, string text)
        {
            var c = Get<Control>(owner, control);
            Run(() => c.Text = text);
        }

        public static string Text(object owner, string control)
        {
            var c = Get<Control>(owner, control);
            return Run(() => c.Text);
        }

        public static void Check(object owner, string box, bool value)
        {
            var c = Get<CheckBox>(owner, box);
            Run(() => c.Checked = value);
        }

        public static T WaitFor<T>(Func<T> probe, int seconds = 30, string what = "condition") where T : class
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < until)
            {
                var value = Run(probe);
                if (value != null)
                    return value;
                Thread.Sleep(200);
            }
            Assert.Fail("timed out waiting for " + what);
            return null;
        }

        public static void WaitUntil(Func<bool> probe, int seconds = 30, string what = "condition")
        {
            WaitFor(() => probe() ? "" : null, seconds, what);
        }

        public static T WaitForm<T>(int seconds = 30) where T : Form
        {
            return WaitFor(() => Application.OpenForms.OfType<T>().LastOrDefault(), seconds, typeof(T).Name);
        }

        static Form MessageBoxForm()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
        }

        /// <summary>Waits for a message box, closes it as OK does and returns its text.</summary>
        public static string AnswerMessageBox(int seconds = 30)
        {
            var box = WaitFor(MessageBoxForm, seconds, "a message box");
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            Run(() => { box.DialogResult = DialogResult.OK; box.Close(); });
            return text;
        }

        public static bool MessageBoxShown()
        {
            return Run(() => MessageBoxForm() != null);
        }

        /// <summary>Clicks the button, then picks the file in the open-file dialog it shows.</summary>
        public static void ChooseFile(object owner, string button, string dialog, string path)
        {
            var fileDialog = Get<FileDialog>(owner, dialog);
            Click(owner, button);
            var form = WaitFor(() => typeof(CommonDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileDialog) as Form, what: "the file dialog");
            WaitUntil(() => form.Visible, what: "the file dialog to show");
            var name = Get<ComboBox>(fileDialog, "fileNameComboBox");
            var open = Get<Button>(fileDialog, "openSaveButton");
            Run(() => { name.Text = path; open.PerformClick(); });
        }

        /// <summary>Raises one of a grid's cell events (CellClick, CellDoubleClick) as a mouse does.</summary>
        public static void ClickCell(object owner, string grid, string eventName, int row)
        {
            var g = Get<DataGridView>(owner, grid);
            Run(() => typeof(DataGridView).GetMethod("On" + eventName, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataGridViewCellEventArgs) }, null)
                .Invoke(g, new object[] { new DataGridViewCellEventArgs(0, row) }));
        }

        /// <summary>Closes every window but the main one, message boxes and dialogs first.</summary>
        public static void CloseAllButMain()
        {
            Run(() =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != main).Reverse().ToList())
                    f.Close();
            });
        }

        public static void CloseAll<T>() where T : Form
        {
            Run(() => { foreach (var f in Application.OpenForms.OfType<T>().ToList()) f.Close(); });
        }
    }
}
