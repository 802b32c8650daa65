using System;
using System.Windows.Forms;
using Xunit;

// Forms share one display and one message loop per thread, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVRILIX.Tests
{
    /// <summary>
    /// Drives modal dialogs: a timer started before the blocking call finds the dialog by name
    /// once it shows and acts on it, as a user would.
    /// </summary>
    static class UI
    {
        static UI()
        {
            // A failed step inside a dialog then ends the blocking call with its exception,
            // instead of Mono's exception dialog, which nobody would close.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException, false);
        }

        public static void OnDialog(string formName, Action<Form> act, Func<Form, bool> ready = null)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Find(formName);
                if (form == null || (ready != null && !ready(form)))
                    return;
                timer.Stop();
                timer.Dispose();
                try
                {
                    act(form);
                }
                catch (Exception)
                {
                    // The dialog goes, so that no later test finds it.
                    form.Close();
                    form.Dispose();
                    throw;
                }
            };
            timer.Start();
        }

        public static Form Find(string formName)
        {
            foreach (Form form in Application.OpenForms)
                if (form.Name == formName && form.Visible)
                    return form;
            return null;
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Calls a control's protected On... method, as the user's mouse or keys would.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        public static void Click(Control parent, string name)
        {
            Get<Button>(parent, name).PerformClick();
        }

        /// <summary>
        /// Lets queued messages and timers run for a while.
        /// </summary>
        /// <summary>
        /// The folder of the repository's stand-ins, found above the test assembly.
        /// </summary>
        public static string Stubs
        {
            get
            {
                var dir = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir.FullName, "stubs")))
                    dir = dir.Parent;
                return System.IO.Path.Combine(dir.FullName, "stubs");
            }
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
