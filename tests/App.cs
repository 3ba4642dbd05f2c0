/*
 * Starts one FormMain for the whole xUnit run on its own STA thread, after seeding the registry, a
 * work folder under the temp path, a local update server reached through http_proxy and the
 * environment variables the stubs read. A background thread posts AnswerDialogs to the UI thread
 * every 150 ms; it records the text of each modal dialog and closes it with the result Answer
 * gives, or OK. The helpers reach FormMain's private fields and methods by reflection, run work on
 * the UI thread through UI and poll with WaitFor, while Connect plugs in phones and deleting their
 * folders unplugs them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using iTransferSms;
using JcControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iTransferSms.Tests
{
    /// <summary>
    /// The tests run against the one started program.
    /// </summary>
    public abstract class AppTest
    {
        /// <summary>
        /// Every test instance calls Start; the lock keeps two from starting the program together,
        /// and after the first success Start returns at once.
        /// </summary>
        protected AppTest()
        {
            lock (typeof(App))
            {
                App.Start();
            }
        }
    }

    /// <summary>
    /// The one FormMain of the test run, started as a user starts it, on its own UI thread. A
    /// thread of its own answers every modal dialog: Answer chooses, or OK by default.
    /// </summary>
    public static class App
    {
        public static readonly string Repo = FindRepo();
        public static readonly string Work = Path.Combine(Path.GetTempPath(), "iTransferSms.Tests." + Process.GetCurrentProcess().Id);
        public static readonly string Devices = Path.Combine(Work, "devices");
        public static FormMain Form;
        private static bool _started;
        public static Config Config;
        public static string WaitingText;
        public static bool RollingAtStart;
        /// <summary>
        /// Chooses the result of each answered dialog from the form and its collected text; null
        /// answers OK.
        /// </summary>
        public static Func<Form, string, DialogResult> Answer;
        private static readonly List<string> Dialogs = new List<string>();
        public static readonly List<string> AllDialogs = new List<string>();
        /// <summary>
        /// Dialogs whose answer is posted but not yet applied, so the next tick does not answer
        /// them a second time.
        /// </summary>
        private static readonly List<Form> Answered = new List<Form>();
        private static Process _updateServer;

        /// <summary>
        /// Starts the program once for the whole run. (Not a static constructor: the UI thread
        /// reads these fields while this waits for it.)
        /// </summary>
        public static void Start()
        {
            // _started is set only after the form has shown, so a start that fails an assert is
            // tried again by the next test.
            if (_started)
            {
                return;
            }
            Directory.CreateDirectory(Devices);
            // Deleting the key first drops settings left by an earlier run; false lets a missing
            // key pass without an exception.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Welvarel, Inc.\Welvarel iPhone Tool Kits", false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Welvarel, Inc.\Welvarel iPhone Tool Kits"))
            {
                key.SetValue("MessagesBackupLocation", Path.Combine(Work, "Messages"));
                key.SetValue("AutoUpdate", "True");
            }
            int port = FreePort();
            // The test host is killed at the end of the run, so the server does not wait for a
            // handler of ours: its shell ends it when our end of the shell's input closes.
            ProcessStartInfo server = new ProcessStartInfo("sh", string.Format("-c 'python3 \"$0\" {1} 9.9.9.9 & read line; kill $!' \"{0}\"", Path.Combine(Repo, "stubs/update-server.py"), port));
            server.UseShellExecute = false;
            server.RedirectStandardInput = true;
            _updateServer = Process.Start(server);
            Thread.Sleep(1000);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            // With 10.5 the iTunes stub detects iTunes and passes CheckVersion (10.5 is at least
            // 8.0), and the service stub then lists Apple Mobile Device.
            Environment.SetEnvironmentVariable("ITUNES_VERSION", "10.5");
            // Devices is the folder where Connect drops phone folders and where tests delete them
            // to unplug a phone.
            Environment.SetEnvironmentVariable("IPHONE_DEVICES", Devices);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs/bin") + ":" + Environment.GetEnvironmentVariable("PATH"));

            ManualResetEvent shown = new ManualResetEvent(false);
            Exception failure = null;
            // FormMain is created and run on this one thread; an exception there is handed back
            // through failure and also sets shown, so the wait below does not run out.
            Thread ui = new Thread(delegate()
            {
                try
                {
                    Form = new FormMain();
                    Form.Shown += delegate
                    {
                        // Read in Shown, so they hold the form's state at start, before any test
                        // changes it.
                        WaitingText = Get<Label>("lblInfo").Text;
                        RollingAtStart = Get<JcProgressBar>("pb").Rolling;
                        Config = Get<Config>("configJalbevo");
                        Thread answerer = new Thread(delegate()
                        {
                            while (true)
                            {
                                Thread.Sleep(150);
                                // BeginInvoke runs AnswerDialogs on the UI thread; a modal dialog
                                // pumps messages in its own loop, so the call gets through while
                                // ShowDialog holds the code that opened it.
                                Form.BeginInvoke(new MethodInvoker(AnswerDialogs));
                            }
                        });
                        answerer.IsBackground = true;
                        answerer.Start();
                        shown.Set();
                    };
                    Application.Run(Form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                    shown.Set();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            // Background threads do not keep the test host alive at the end of the run.
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(60000), "FormMain did not show");
            Assert.Null(failure);
            _started = true;
        }

        /// <summary>
        /// Climbs from the test binaries' folder to the first parent holding stubs, e.g.
        /// /repo/tests/bin/Debug/ trims to /repo/tests/bin/Debug, then goes up through
        /// /repo/tests/bin and /repo/tests to /repo. The trim matters because GetDirectoryName of a
        /// path ending in / gives that same folder. With no such parent, dir turns null at the root
        /// and Path.Combine throws.
        /// </summary>
        private static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped again so the
            // server can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Joins the text of a control and of all its descendants, depth first, one per line, so
        /// Has can find any text shown on a dialog.
        /// </summary>
        private static string AllText(Control control)
        {
            string text = control.Text;
            FieldInfo message = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (message != null)
            {
                // Mono's message box draws its text itself.
                text += "\n" + message.GetValue(control);
            }
            foreach (Control child in control.Controls)
            {
                text += "\n" + AllText(child);
            }
            return text;
        }

        private static void AnswerDialogs()
        {
            // A copy of OpenForms, so forms opened or closed while Answer runs do not disturb the
            // loop.
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            foreach (Form form in forms)
            {
                if (form.Modal && form.Visible && form.DialogResult == DialogResult.None && !Answered.Contains(form))
                {
                    string text = AllText(form);
                    lock (Dialogs)
                    {
                        Dialogs.Add(text);
                        AllDialogs.Add(text);
                    }
                    Answered.Add(form);
                    DialogResult answer = Answer == null ? DialogResult.OK : Answer(form, text);
                    // Answered after this call, so a dialog that the answer opens gets its own.
                    form.BeginInvoke(new MethodInvoker(delegate
                    {
                        // Setting DialogResult closes the modal form; removing it keeps Answered
                        // to forms still waiting for their answer.
                        form.DialogResult = answer;
                        Answered.Remove(form);
                    }));
                }
            }
        }

        private static Process Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            return Process.Start(start);
        }

        /// <summary>
        /// The texts of the dialogs answered since the last call.
        /// </summary>
        public static List<string> TakeDialogs()
        {
            // The copy and the clear happen under the lock that AnswerDialogs takes on the UI
            // thread, so no text added in between is lost.
            lock (Dialogs)
            {
                List<string> dialogs = new List<string>(Dialogs);
                Dialogs.Clear();
                return dialogs;
            }
        }

        /// <summary>
        /// Depth first, each control ahead of its own children; tests take index 0 as the first
        /// such control in that order.
        /// </summary>
        public static List<T> FindAll<T>(Control control) where T : Control
        {
            List<T> found = new List<T>();
            foreach (Control child in control.Controls)
            {
                if (child is T)
                {
                    found.Add((T)child);
                }
                found.AddRange(FindAll<T>(child));
            }
            return found;
        }

        public static bool Has(List<string> dialogs, string text)
        {
            lock (Dialogs)
            {
                return dialogs.Exists(delegate(string dialog) { return dialog.Contains(text); });
            }
        }

        /// <summary>
        /// A new, empty folder for messages, set in the config.
        /// </summary>
        public static string NewFolder()
        {
            // The GUID in "N" form is 32 hex digits without hyphens; setting the shared Config
            // points the program's backups and exports at the new folder.
            string folder = Path.Combine(Work, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Config.MessagesBackupLocation = folder;
            return folder;
        }

        public static T Get<T>(string field)
        {
            // Reads on the calling thread, not the UI thread; an unknown name gives a null
            // FieldInfo and so a NullReferenceException.
            return (T)typeof(FormMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public static object Call(string method, params object[] args)
        {
            // Runs on the UI thread and returns the method's result, null for a void method; the
            // name must not be overloaded, since GetMethod then throws AmbiguousMatchException.
            return UI(delegate { return typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(Form, args); });
        }

        public static void Click(string menuItem)
        {
            // PerformClick runs the handler inside Invoke, so Click returns only after the handler
            // has, with any dialog it opened already answered.
            UI<object>(delegate { Get<ToolStripMenuItem>(menuItem).PerformClick(); return null; });
        }

        /// <summary>
        /// Clicks the middle of a menu item with the X server's mouse.
        /// </summary>
        public static void ClickOnScreen(ToolStripItem item)
        {
            System.Drawing.Point point = UI(delegate
            {
                // Bounds are relative to the owning strip; the middle, such as (40, 12) for bounds
                // at (10, 0) sized 60 by 24, is turned into screen coordinates.
                System.Drawing.Rectangle bounds = item.Bounds;
                return item.Owner.PointToScreen(new System.Drawing.Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            });
            Run("xdotool", string.Format("mousemove {0} {1} click 1", point.X, point.Y)).WaitForExit();
            Thread.Sleep(500);
        }

        public static T UI<T>(Func<T> action)
        {
            return (T)Form.Invoke(action);
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Checks on the UI thread up to 200 times, 100 ms apart, about 20 s in all, then
            // asserts once more so a condition never met fails the test.
            for (int i = 0; i < 200 && !UI(condition); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(UI(condition));
        }

        /// <summary>
        /// Connects a copy of the sample iPhone under name, as a phone is plugged in: the folder
        /// appears whole.
        /// </summary>
        public static void Connect(string name, bool jailBreak)
        {
            string staged = Path.Combine(Work, "staged-" + name);
            Copy(Path.Combine(Repo, "stubs/devices/iPhone"), staged);
            if (!jailBreak)
            {
                // Without Applications, which holds Cydia.app in the sample, the phone does not
                // count as jailbroken.
                Directory.Delete(Path.Combine(staged, "Applications"), true);
            }
            Directory.Move(staged, Path.Combine(Devices, name));
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        /// <summary>
        /// Makes sure the sample iPhone is connected, chosen and loaded with its messages node
        /// selected.
        /// </summary>
        public static IPod.Device Phone()
        {
            // Connects the phone only if no earlier test left it plugged in, then waits until it
            // is both listed and loaded before choosing it.
            if (!Directory.Exists(Path.Combine(Devices, "iPhone")))
            {
                Connect("iPhone", true);
            }
            ComboBox devices = Get<ComboBox>("cmbDevice");
            TreeView tree = Get<TreeView>("tv");
            WaitFor(delegate { return FindDevice("iPhone") != null && Loaded(); });
            return UI(delegate
            {
                devices.SelectedItem = FindDevice("iPhone");
                tree.SelectedNode = tree.Nodes[0];
                return Get<IPod.Device>("_device");
            });
        }

        /// <summary>
        /// Whether a device is loaded: loading lets other calls in before the tree is filled.
        /// </summary>
        public static bool Loaded()
        {
            return !Get<bool>("_loading") && Get<TreeView>("tv").Nodes.Count > 0;
        }

        public static IPod.Device FindDevice(string name)
        {
            foreach (IPod.Device device in Get<ComboBox>("cmbDevice").Items)
            {
                // Devices are matched by ToString, which gives the name of the device folder, as
                // Connect's names show.
                if (device.ToString() == name)
                {
                    return device;
                }
            }
            return null;
        }

        public static string PhoneDatabase(string name)
        {
            return Path.Combine(Devices, name + "/private/var/mobile/Library/SMS/sms.db");
        }
    }
}
