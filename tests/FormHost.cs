using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NodeGatewayUtil;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NodeGatewayUtil.Tests
{
    /// <summary>
    /// Runs MainForm on its own STA thread with a message loop, as Program.Main does, and drives
    /// it the way a user would: menu items and buttons through PerformClick on the form's thread.
    /// </summary>
    public sealed class FormHost : IDisposable
    {
        public MainForm Form;
        readonly Thread thread;

        public FormHost(string options = "FIRMWARE_TAB=0\nTERMINAL_TAB=0\n")
        {
            File.WriteAllText("options.txt", options);
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Form = new MainForm();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!shown.WaitOne(30000)) throw new TimeoutException("MainForm did not show");
        }

        public static object Member(object owner, string name)
        {
            Type t = owner.GetType();
            BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, all);
                if (f != null) return f.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        public T Get<T>(string name) => (T)Member(Form, name);

        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Ui(Action a) => Form.Invoke(a);

        /// <summary>Calls a private method of MainForm on the form's thread.</summary>
        public object Call(string method, params object[] args) => Ui(() =>
            typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(Form, args));

        public void Click(string name) => Ui(() =>
        {
            object c = Member(Form, name);
            if (c is ToolStripItem item) item.PerformClick();
            else ((Button)c).PerformClick();
        });

        public static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>
        /// Waits for a MessageBox opened on any thread, closes it and returns its text.
        /// </summary>
        public static string CloseMessageBox(int ms = 15000)
        {
            string text = null;
            WaitFor(() =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        text = (string)Member(f, "msgbox_text");
                        f.Invoke((MethodInvoker)(() => f.Close()));
                        return true;
                    }
                }
                return false;
            }, ms);
            return text;
        }

        public void Dispose()
        {
            if (!Form.IsDisposed) Ui(() => Form.Close());
            thread.Join(15000);
        }
    }
}
