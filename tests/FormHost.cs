using System;
using System.IO;
using System.Linq;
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
            // null keeps the options.txt that the last run saved.
            if (options != null) File.WriteAllText("options.txt", options);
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

        /// <summary>Starts an action on the form's thread without waiting for the dialog it opens.</summary>
        public IAsyncResult Begin(Action a) => Form.BeginInvoke(a);

        /// <summary>
        /// Waits until an action started by Begin has returned, so its dialog's loop has ended
        /// before the next one starts.
        /// </summary>
        public static void End(IAsyncResult started)
        {
            if (!WaitFor(() => started.IsCompleted)) throw new TimeoutException("the action did not return");
        }

        public void Click(string name) => Ui(() =>
        {
            object c = Member(Form, name);
            if (c is ToolStripItem item) item.PerformClick();
            else ((Button)c).PerformClick();
        });

        public ConnectionCollection Cc => Get<ConnectionCollection>("cc");

        public PortHandle Handle(string port) => Ui(() => Cc.phs.Find(ph => ph.GetName() == port));

        /// <summary>Types keys on the main window, as the user types the unlock code.</summary>
        public void Type(string keys)
        {
            foreach (char c in keys) Call("MainForm_KeyPress", Form, new KeyPressEventArgs(c));
        }

        public void Unlock()
        {
            DateTime now = DateTime.Now;
            Type("\u001B" + "FACTORY " + now.Year.ToString().Substring(0, 2) + now.Day + now.Month
                + now.Year.ToString().Substring(2, 2));
        }

        /// <summary>Connections > Scan For Devices Now, waiting until the scan ends.</summary>
        public void Scan()
        {
            Click("mnuItmSCAN_NOW");
            WaitFor(() => Cc.scanBusy, 5000);
            if (!WaitFor(() => !Cc.scanBusy, 60000)) throw new TimeoutException("scan did not end");
        }

        /// <summary>Checks a device in the Connections menu and waits for its record on the form.</summary>
        public void Select(string port)
        {
            PortMenuItem pmi = Handle(port).pmi;
            Ui(() => pmi.PerformClick());
            WaitFor(() => Ui(() => Get<Label>("lblMODEL").Text) != "--");
            // The check also starts an exclusivity pass on a worker thread that fills the form
            // again; a user's pause lets it finish before the next action.
            Thread.Sleep(500);
        }

        /// <summary>Clicks an unused port in the Connections menu, then Open in Port Manager.</summary>
        public void OpenPort(string port)
        {
            PortMenuItem pmi = Handle(port).pmi;
            Ui(() => pmi.PerformClick());
            Ui(() => ((Button)Member(Get<PortManager>("pm"), "btnOPEN")).PerformClick());
        }

        public string Text(string control) => Ui(() => Get<Control>(control).Text);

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
                Form box = Application.OpenForms.Cast<Form>()
                    .FirstOrDefault(f => f.GetType().Name.Contains("MessageBox") && f.IsHandleCreated && f.Visible);
                if (box == null) return false;
                text = (string)Member(box, "msgbox_text");
                // OK, as the user clicks it. Mono's modal loop sees the result only at a later
                // message, so messages are sent until the box has gone, before anything else
                // (another box) can start inside its loop.
                box.Invoke((MethodInvoker)(() => ((Button[])Member(box, "buttons"))[0].PerformClick()));
                return WaitFor(() =>
                {
                    if (box.IsDisposed || !box.Visible) return true;
                    box.BeginInvoke((MethodInvoker)(() => { }));
                    return false;
                }, 5000);
            }, ms);
            return text;
        }

        /// <summary>
        /// Closes the form as Options > Exit does. The ports it opened are closed too, as the end
        /// of the process would close them, so the next test finds the stand-ins free.
        /// </summary>
        public void Dispose()
        {
            ConnectionCollection cc = Cc;
            if (!Form.IsDisposed) Ui(() => Form.Close());
            bool ended = thread.Join(15000);
            foreach (PortHandle ph in cc.phs) ph.GetPort().Close();
            if (!ended) throw new TimeoutException("MainForm's thread did not end");
        }
    }
}
