using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Media2DICOM.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: modal dialogs get queued answers, message
    /// boxes are read and answered, and private controls and handlers are reached by reflection.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Texts of the message boxes shown, in order.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>Answers for the next message boxes; OK or Yes when empty.</summary>
        public static readonly Queue<DialogResult> MessageAnswers = new Queue<DialogResult>();
        /// <summary>Files picked by the next file or folder dialogs; Cancel when empty.</summary>
        public static readonly Queue<string[]> Files = new Queue<string[]>();
        /// <summary>What to do with the next other modal windows (edit forms, About); closed when empty.</summary>
        public static readonly Queue<Action<Form>> Windows = new Queue<Action<Form>>();

        static readonly HashSet<Form> handled = new HashSet<Form>();
        static System.Windows.Forms.Timer timer;

        public static void Reset()
        {
            Messages.Clear();
            MessageAnswers.Clear();
            Files.Clear();
            Windows.Clear();
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerOpenDialogs();
                timer.Start();
            }
        }

        static void AnswerOpenDialogs()
        {
            foreach (Form form in new List<Form>(OpenForms()))
            {
                if (!form.Visible || !form.Modal || handled.Contains(form)) continue;
                // A dialog result ends a message box or a common dialog before the next tick; Mono
                // shows a common dialog in the same window each time, so it is answered anew.
                string type = form.GetType().Name;
                if (type == "MessageBoxForm")
                {
                    Messages.Add((string)Get(form, "msgbox_text"));
                    form.DialogResult = MessageAnswers.Count > 0 ? MessageAnswers.Dequeue() : DialogResult.OK;
                }
                else if (type == "DialogForm")
                {
                    object dialog = Get(form, "owner");
                    string[] picked = Files.Count > 0 ? Files.Dequeue() : null;
                    // Mono's Open button marks its close as not a cancel; so does this answer.
                    if (picked != null && dialog is FileDialog) { Set(dialog, "fileNames", picked); Set(dialog, "disable_form_closed_event", true); }
                    if (picked != null && dialog is FolderBrowserDialog) ((FolderBrowserDialog)dialog).SelectedPath = picked[0];
                    form.DialogResult = picked == null ? DialogResult.Cancel : DialogResult.OK;
                }
                else
                {
                    Action<Form> act = Windows.Count > 0 ? Windows.Dequeue() : f => f.Close();
                    // A window still open after its answer takes the next one.
                    handled.Add(form);
                    form.BeginInvoke((Action)(() => { act(form); handled.Remove(form); }));
                }
            }
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>
        /// Runs the message loop until the condition holds.
        /// </summary>
        public static void Until(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("The window did not reach the expected state.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Clicks a button or raises a control's handler, as the designer wired it.
        /// </summary>
        public static void Click(object form, string control)
        {
            Control c = (Control)Get(form, control);
            Assert.True(c.Enabled, control + " is disabled");
            Call(c, "OnClick", EventArgs.Empty);
        }

        public static T Control<T>(object form, string name) => (T)Get(form, name);

        public static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, Any | BindingFlags.DeclaredOnly);
                if (p != null) return p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Set(object o, string name, object value)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) { f.SetValue(o, value); return; }
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static object Call(object o, string method, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, Any | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, method);
        }
    }

    /// <summary>
    /// The main window over a settings folder of its own, opened as Program.Main's splash screen
    /// opens it.
    /// </summary>
    class App : IDisposable
    {
        public readonly string Folder;
        public FormInitial Form;

        public App(string folder = null)
        {
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "m2d-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            M2D.AppDataPath = Folder + Path.DirectorySeparatorChar;
            M2D.ConfigPath = M2D.AppDataPath + "config.evtatro";
            Project.Clear();
            M2D.Settings = null;
            Ui.Reset();
            Form = new FormInitial();
            Form.Show();
            Ui.Until(() => Form.Visible);
        }

        /// <summary>
        /// The main window started again over its settings file, with one value edited in the file.
        /// </summary>
        public static App With(string setting, int value)
        {
            string folder;
            using (App first = new App()) folder = first.Folder;
            Newtonsoft.Json.Linq.JObject settings = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(M2D.ConfigPath));
            settings[setting] = value;
            File.WriteAllText(M2D.ConfigPath, settings.ToString());
            return new App(folder);
        }

        public T Control<T>(string name) => Ui.Control<T>(Form, name);

        public void Click(string control) => Ui.Click(Form, control);

        public string Text(string control) => Control<Control>(control).Text;

        /// <summary>
        /// Closes the window as the user does, which saves the settings.
        /// </summary>
        public void Dispose()
        {
            if (!Form.IsDisposed) Form.Close();
            // Takes the quit message that FormInitial_FormClosed posts, so the next window's
            // modal dialogs do not end at once.
            Application.DoEvents();
            Project.Clear();
        }
    }
}
