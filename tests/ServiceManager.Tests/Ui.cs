using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ServiceManager;
using Xunit;

// Form1 keeps its servers in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

namespace ServiceManager.Tests
{
    /// <summary>
    /// Runs the main window as Program.Main does, on an STA thread of its own, and answers the
    /// modal dialogs it opens: message boxes are read and closed, other dialogs go to a handler.
    /// </summary>
    class Ui : IDisposable
    {
        public Form1 Form;
        public readonly List<string> Messages = new List<string>();
        /// <summary>What to do with a dialog other than a message box; it must close it.</summary>
        public Action<Form> OnDialog = d => d.Close();
        System.Windows.Forms.Timer watcher;
        bool answering;

        /// <summary>Runs body on a new STA thread with a fresh main window, with or without a saved sd.sdf.</summary>
        public static void Run(Action<Ui> body, bool keepSettings = false)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    if (!keepSettings)
                        File.Delete(Path.Combine(Application.StartupPath, "sd.sdf"));
                    using (var ui = new Ui())
                    {
                        ui.Start();
                        body(ui);
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        void Start()
        {
            watcher = new System.Windows.Forms.Timer { Interval = 50 };
            watcher.Tick += (s, e) => Answer();
            watcher.Start();
            // The window keeps its flags in static fields; a new process starts with them cleared.
            Form1.readFinished = Form1.connectionSuccess = Form1.refreshFlag = false;
            Application.AddMessageFilter(oneAtATime);
            Form = new Form1();
            Form.Show();
            Until(() => Form1.readFinished && Form1.connectionSuccess);
        }

        void Answer()
        {
            if (answering)
                return;
            answering = true;
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f == Form || !f.Visible || !f.Modal)
                        continue;
                    if (f is custommessagebox box)
                    {
                        Messages.Add(box.label1.Text);
                        box.Close();
                    }
                    else
                        OnDialog(f);
                }
            }
            finally
            {
                answering = false;
            }
        }

        /// <summary>Pumps the window's messages until condition holds; fails after the time out.</summary>
        public void Until(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("The window did not reach the expected state.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Lets the window run for a while.</summary>
        public void Wait(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            Until(() => DateTime.Now > end);
        }

        /// <summary>Calls a handler or other private method of the main window.</summary>
        public object Call(string method, params object[] args) => Invoke(Form, method, args);

        public static object Invoke(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public T Get<T>(string field) => Get<T>(Form, field);

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Fills the Add Server dialog and presses Connect, as a user does.</summary>
        public static Action<Form> Connect(string server, string domain = "", string user = "", string password = "")
        {
            return d =>
            {
                Get<TextBox>(d, "servername").Text = server;
                Get<TextBox>(d, "domainname").Text = domain;
                Get<TextBox>(d, "username").Text = user;
                Get<TextBox>(d, "password").Text = password;
                Invoke(d, "connect_click", d, EventArgs.Empty);
                if (d.Visible)
                    d.Close();
            };
        }

        /// <summary>Handles each dialog once, after the watcher has returned, so that the message
        /// boxes the handler opens (e.g. from connect_click) are answered too.</summary>
        public static Action<Form> Later(Action<Form> handle)
        {
            var seen = new HashSet<Form>();
            return d =>
            {
                if (seen.Add(d))
                    d.BeginInvoke(new Action(() => handle(d)));
            };
        }

        /// <summary>Adds a server through the Add Server button and waits for the connection to end.</summary>
        public void AddServer(string server, string domain = "", string user = "", string password = "")
        {
            OnDialog = Connect(server, domain, user, password);
            Call("addserver_click", null, EventArgs.Empty);
            Until(() => Form1.connectionSuccess && !Get<Thread>("connectToServer").IsAlive);
            Wait(300);
        }

        public void Dispose()
        {
            watcher.Stop();
            Form.Close();
            Form.Dispose();
            Application.RemoveMessageFilter(oneAtATime);
        }

        readonly OneAtATime oneAtATime = new OneAtATime();

        /// <summary>
        /// The program changes controls from its worker threads (e.g. ConnectingToServer sets label
        /// texts and refills the custom grid after its last Invoke). On Mono that races with the
        /// window's own painting and breaks libgdiplus (double free in GdipDeleteRegion, "GDI+
        /// status: InvalidParameter" in Region.Exclude). So the window thread handles its next
        /// message only while no other thread of the process is running (states from /proc).
        /// </summary>
        class OneAtATime : IMessageFilter
        {
            readonly Thread ui = Thread.CurrentThread;
            readonly string self = File.ReadAllText("/proc/thread-self/stat").Split(' ')[0];

            public bool PreFilterMessage(ref Message m)
            {
                if (Thread.CurrentThread != ui || !OthersRunning())
                    return false;
                // Another thread runs: wait until all have been still for a few samples in a row,
                // so that a worker just waiting for an X reply is not taken for a blocked one.
                DateTime end = DateTime.Now.AddSeconds(5);
                for (int still = 0; still < 3 && DateTime.Now < end; still = OthersRunning() ? 0 : still + 1)
                    Thread.Sleep(1);
                return false;
            }

            bool OthersRunning()
            {
                foreach (string task in Directory.GetDirectories("/proc/self/task"))
                {
                    try
                    {
                        string stat = File.ReadAllText(Path.Combine(task, "stat"));
                        if (Path.GetFileName(task) != self && stat[stat.LastIndexOf(')') + 2] == 'R')
                            return true;
                    }
                    catch (IOException)
                    {
                        // The thread has ended.
                    }
                }
                return false;
            }
        }
    }
}
