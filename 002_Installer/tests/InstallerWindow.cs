using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Installer.Tests
{
    /// <summary>
    /// Runs the installer's real window, as Program.Main does, over a fresh WMI state folder, and
    /// drives it as a user does: clicks, typing, closing message boxes. All windows share one UI
    /// thread, since Mono's WinForms hands background workers' results to the first one.
    /// </summary>
    internal sealed class InstallerWindow : IDisposable
    {
        // The printer page's steps follow Environment.OSVersion, under Mono the kernel's version, which
        // Mono keeps in this field: pinning it lets each test choose its side of major version 6.
        private static readonly FieldInfo OSVersionField = typeof(Environment).GetField("os", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly string TraceLog = Path.Combine(Path.GetTempPath(), "Installer.log");
        private static readonly Control UiThread = StartUiThread();

        private readonly OperatingSystem _osVersion = Environment.OSVersion;
        private readonly long _traceStart = File.Exists(TraceLog) ? new FileInfo(TraceLog).Length : 0;
        private readonly FormInstaller _form;

        public readonly string StateDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "installer-tests-" + Guid.NewGuid())).FullName;
        public readonly StringHandlerST Strings = new StringHandlerST();

        public InstallerWindow(int osMajorVersion = 10)
        {
            OSVersionField.SetValue(null, new OperatingSystem(PlatformID.Unix, new Version(osMajorVersion, 0)));
            Environment.SetEnvironmentVariable("WMI_STATE_DIR", StateDir);
            _form = Ui(() =>
            {
                var form = new FormInstaller();
                form.Show();
                return form;
            });
        }

        private static Control StartUiThread()
        {
            Control control = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return control;
        }

        public static T Ui<T>(Func<T> action) => (T)UiThread.Invoke(action);

        public string PrintersFile => Path.Combine(StateDir, "Win32_Printer.txt");

        public bool Closed => Ui(() => _form.IsDisposed);

        /// <summary>The page on show.</summary>
        public UserControl Page => Ui(() => _form.Controls.OfType<UserControl>().Single(page => page.Visible));

        public string Title => Text("reflectionLabel1");

        public string Message => Text("labelXMsg");

        public string Text(string control) => Ui(() => Page.Controls[control].Text);

        public string S(string key) => Strings.GetString(key);

        /// <summary>
        /// Clicks a button of the window ("buttonBack", "buttonForward") or of the page on show. The
        /// click is posted, as a user's is, so a message box it opens does not block the test.
        /// </summary>
        public void Click(string button) => UiThread.BeginInvoke(new Action(() => ((Button)(_form.Controls[button] ?? Page.Controls[button])).PerformClick()));

        public void WaitUntil(Func<bool> condition, string what)
        {
            var deadline = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "waited for " + what + "; title: " + Title + "; message: " + Message);
                Thread.Sleep(50);
            }
        }

        public void WaitForMessage(string key) => WaitUntil(() => Message.Contains(S(key)), key);

        /// <summary>Closes the FormMessageBox on show with its button, and returns its text.</summary>
        public string CloseMessageBox()
        {
            FormMessageBox box = null;
            WaitUntil(() => (box = Ui(() => Application.OpenForms.OfType<FormMessageBox>().FirstOrDefault())) != null, "a message box");
            return Ui(() =>
            {
                var text = box.Controls["labelMessage"].Text;
                ((Button)box.Controls["buttonClose"]).PerformClick();
                return text;
            });
        }

        /// <summary>Skips the scanner and installs the printer driver, up to the choice of connection.</summary>
        public void ToAskConnection()
        {
            Click("buttonXSkipScanner");
            Click("buttonForward");
            WaitForMessage("ChooseConnection");
        }

        public void ChooseNetwork(string hostNumber) => Ui(() =>
        {
            ((CheckBox)Page.Controls["checkBoxX_Network"]).Checked = true;
            Page.Controls["textBoxX_hostName"].Text = hostNumber;
            return 0;
        });

        /// <summary>What the installer's trace log gained while this window ran.</summary>
        public string TraceLogged()
        {
            using (var stream = new FileStream(TraceLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(_traceStart, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public void Dispose()
        {
            Ui(() =>
            {
                _form.Dispose();
                return 0;
            });
            OSVersionField.SetValue(null, _osVersion);
            Directory.Delete(StateDir, true);
        }
    }

    /// <summary>
    /// Lays the deployment stand-ins beside the program, as the build lays them beside Installer.exe.
    /// Under the test host the program's folder (Application.StartupPath) is the host's own.
    /// </summary>
    public sealed class DeploymentStandIns : IDisposable
    {
        private readonly string[] _laid;

        public DeploymentStandIns()
        {
            var built = AppDomain.CurrentDomain.BaseDirectory;
            var program = InstallerWindow.Ui(() => Application.StartupPath);
            _laid = new[]
            {
                Lay(Path.Combine(built, "..", "Driver"), Path.Combine(program, "..", "Driver")),
                Lay(Path.Combine(built, "Scanner"), Path.Combine(program, "Scanner"))
            };
        }

        private static string Lay(string from, string to)
        {
            if (Directory.Exists(to))
                return null;
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            return to;
        }

        public void Dispose()
        {
            foreach (var folder in _laid.Where(folder => folder != null))
                Directory.Delete(folder, true);
        }
    }
}
