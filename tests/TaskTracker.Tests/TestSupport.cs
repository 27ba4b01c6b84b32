using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TaskTracker.Tests
{
    /// <summary>
    /// Set-up and reflection shared by the test classes.
    /// </summary>
    internal static class TestSupport
    {
        // A new, unused path under the temp folder (the folder itself is not created).
        public static string NewTempPath(string prefix)
        {
            return Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Runs the action while a timer answers each modal form it opens: message boxes with Yes,
        /// any other form by the given handler (later, on the UI thread). Returns what was shown.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> dialog = null)
        {
            List<string> shown = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToList())
                {
                    seen.Add(f);
                    shown.Add(f.GetType().Name + ": " + f.Text);
                    if (f.GetType().Name == "MessageBoxForm")
                        f.DialogResult = DialogResult.Yes;
                    else if (dialog != null)
                        f.BeginInvoke((MethodInvoker)delegate { dialog(f); });
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        /// <summary>
        /// Leaves TaskForm with Cancel, without its question about discarding edits.
        /// </summary>
        public static void Abandon(Form tf)
        {
            tf.GetType().GetField("m_bDialogResultExternallySet", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tf, true);
            Call(tf, "buttonCancel_Click", tf, EventArgs.Empty);
        }

        // Calls the private instance method of that name that takes as many arguments (e.g. an event handler).
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }
    }

    /// <summary>
    /// A fresh database: TaskTracker.db in a new temp folder, opened as DataAccess's one connection.
    /// Dispose closes it and deletes the folder.
    /// </summary>
    internal sealed class FreshDatabase : IDisposable
    {
        public readonly string Folder;
        public readonly string FilePath;

        public FreshDatabase(string prefix)
        {
            Folder = TestSupport.NewTempPath(prefix);
            Directory.CreateDirectory(Folder);
            FilePath = Path.Combine(Folder, "TaskTracker.db");
            DataAccess.DataAccess.SetConnectionString(FilePath, "", "");
            DataAccess.DataAccess.OpenConnection();
        }

        public void Dispose()
        {
            DataAccess.DataAccess.CloseConnection();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// A fresh XDG_CONFIG_HOME: on Mono Application.UserAppDataPath lies under it, so the program finds
    /// a fresh settings file and database there. Dispose restores the old value and deletes the folder.
    /// </summary>
    internal sealed class FreshConfigHome : IDisposable
    {
        private readonly string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        public readonly string Folder;

        public FreshConfigHome(string prefix)
        {
            Folder = TestSupport.NewTempPath(prefix);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
            Directory.Delete(Folder, true);
        }
    }
}
