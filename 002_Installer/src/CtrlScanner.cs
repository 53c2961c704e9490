/*
 * Walks the user through scanner setup as a wizard page. The host drives it by calling
 * HandlerArrow, which moves CurrentStep through the Steps values and redraws the page through
 * UpdateUIForStep. At InstallDriver, the forward arrow starts a background worker that runs the
 * driver installer. When that worker completes, it re-enables the forward arrow and jumps to
 * PlugInScanner. The host must set myStringHandler, myArrowEnabler and mySkipStep before the
 * control loads, because Load, UpdateUIForStep and the skip button call them directly.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;

namespace Installer
{
    public partial class CtrlScanner : UserControl
    {
        #region fields
        /// <summary>
        /// Supplies localized text by key for every label and button caption this page sets.
        /// </summary>
        public StringHandlerST myStringHandler = null;
        public delegate void BarcodeScanDelegate( string s);
        /// <summary>
        /// In this control, arrow 1 is the forward arrow: it is disabled while the installer runs
        /// and re-enabled afterwards.
        /// </summary>
        public delegate void ArrowEnabler( int nArrow, bool fEnable );
        public ArrowEnabler myArrowEnabler = null;
        /// <summary>
        /// Invoked when the skip button is clicked, handing control back to the host.
        /// </summary>
        public SkipStep mySkipStep = null;

        /// <summary>
        /// HandlerArrow moves between steps with ++ and --, so the declaration order is the wizard
        /// order.
        /// </summary>
        public enum Steps
        {
            Open,
            InstallDriver,
            PlugInScanner,
            Complete
        }
        public Steps CurrentStep;
        private TracerST trace;
        /// <summary>
        /// Set in the constructor when a processor reports an AddressWidth of 64; it selects the
        /// 64-bit installer settings.
        /// </summary>
        private Boolean f64Bit;
        #endregion

        #region ctrlscanner
        public CtrlScanner()
        {
            InitializeComponent();
            trace = TracerST.Instance;
            panelExTestScanner.Visible = false;

            trace.LogMsg("Checking for 64 bit");
            // Queries WMI Win32_Processor and stops at the first 64-bit processor, so later
            // processors are neither checked nor logged.
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                trace.LogMsg(mo.Properties["AddressWidth"].Value.ToString());
                if (mo.Properties["AddressWidth"].Value.ToString() == "64")
                {
                    trace.LogMsg("Setting 64 bit");
                    f64Bit = true;
                    return;
                }
            }
    
        }

        public delegate void SkipStep();

        #endregion
        #region methods
        /// <summary>
        /// An nArrow of 0 means back and any other value means forward; the return value tells the
        /// host whether this page handled the arrow. For example, forward at Open goes to
        /// InstallDriver, while forward at InstallDriver starts the install without advancing the
        /// step.
        /// </summary>
        public bool HandlerArrow( int nArrow )
        {
            if (nArrow == 0)
            {
                // Back at the first step is refused so CurrentStep never goes below Open.
                if (CurrentStep == Steps.Open)
                    return false;
                CurrentStep--;
                UpdateUIForStep(CurrentStep);
                return (true);
            }
            else if (CurrentStep == Steps.InstallDriver)
            {
                trace.LogMsg("Running Scanner Installer " + f64Bit.ToString());
                InstallerParam p ;
                if (f64Bit)
                {
                    trace.LogMsg("Running Scanner Installer 64bit");
                    // The installer path is the startup directory joined with a relative path from
                    // settings.
                    p = new InstallerParam(Path.GetFullPath(Application.StartupPath) + @"\" + Properties.Settings.Default.InstallScannerPath64, Properties.Settings.Default.InstallScannerCmdLine64, "msiexec.exe");
                }
                else
                {
                    trace.LogMsg("Running Scanner Installer 32bit");
                    p = new InstallerParam(Path.GetFullPath(Application.StartupPath) + @"\" + Properties.Settings.Default.InstallScannerPath, Properties.Settings.Default.InstallScannerCmdLine,"msiexec.exe");
                }
                // The forward arrow is disabled and the IsBusy check is made so that repeated
                // clicks cannot start a second install while one is running.
                myArrowEnabler(1, false);
                if (!backgroundWorkerInstallScanner.IsBusy)
                {
                    backgroundWorkerInstallScanner.RunWorkerAsync(p);
                }
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                return true;
            }
            else if (CurrentStep == Steps.PlugInScanner)
            {
                // Returning false at PlugInScanner leaves the forward action to the host.
                return false;
            }
            // From Open, this moves the page to InstallDriver.
            CurrentStep++;
            UpdateUIForStep(CurrentStep);
            return (true);
        }

        /// <summary>
        ///  Modifies the UI for the current step.
        /// </summary>
        /// <param name="curStep"></param>
        public void UpdateUIForStep(Steps curStep)
        {
            // Each redraw first hides the spinner and the test panel; only the Open step shows the
            // skip button.
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;

            panelExTestScanner.Visible = false;

            if (curStep == Steps.Open)
                buttonXSkipScanner.Visible = true;
            else
                buttonXSkipScanner.Visible = false;

            switch (curStep)
            {
                case Steps.Open:
                    buttonXSkipScanner.Text = myStringHandler.GetString("ScannerSkip");
                    labelXMsg.Text = myStringHandler.GetString("ScannerStart") + "<br/><br/> " + myStringHandler.GetString("cClickNextArrow");
                    reflectionLabel1.Text = myStringHandler.GetString("ScannerInstall");
                    // Going back to Open re-enables the forward arrow, which may have been
                    // disabled during an install.
                    myArrowEnabler(1, true);
                    break;

                case Steps.InstallDriver:
                    labelXMsg.Text = myStringHandler.GetString("ScannerDriverInstall1") + @"<br/><br/>" + myStringHandler.GetString("cClickNextArrow");
                    
                    reflectionLabel1.Text = myStringHandler.GetString("ScannerDriverInstall");
                    break;

                case Steps.PlugInScanner:
                    labelXMsg.Text = myStringHandler.GetString("ScannerPluginNow") + @"<br/><br/>" + myStringHandler.GetString("cClickNextArrow");
                    reflectionLabel1.Text = myStringHandler.GetString("ScannerPlugin");
                    break;

                default:
                    break;

            }
        }
#endregion

        #region event handlers

        private void CtrlScanner_Load(object sender, EventArgs e)
        {

            // Loading always restarts at Open, then applies the OEM text and border colours from
            // settings.
            CurrentStep = Steps.Open;
            UpdateUIForStep(CurrentStep);

            labelX1.ForeColor = Properties.Settings.Default.OEMDataPanelText;
            labelXMsg.ForeColor = Properties.Settings.Default.OEMDataPanelText;
            labelXScanResult.ForeColor = Properties.Settings.Default.OEMDataPanelText;
            reflectionLabel1.ForeColor = Properties.Settings.Default.OEMDataPanelText;
            labelX2.ForeColor = Properties.Settings.Default.OEMDataPanelText;
            panelExTestScanner.Style.BorderColor.Color = Properties.Settings.Default.OEMBackgroundColor;
            labelX2.Text  = myStringHandler.GetString("ScannerTest");

            // Scanner.png is optional; if it is missing, the panel keeps the image set in the
            // designer.
            string imagesPath = Path.GetFullPath(Application.StartupPath) + @"\Scanner.png";

            if (File.Exists(imagesPath))
            {

                panelExPicture.Style.BackgroundImage = Image.FromFile(imagesPath);
            }

        }

        private void backgroundWorkerInstallScanner_DoWork(object sender, DoWorkEventArgs e)
        {
            // This is the InstallerParam that HandlerArrow built for this machine's bitness.
            InstallerParam p = e.Argument as InstallerParam;


            FileInfo execFile = new FileInfo(p.sInstallerPath);
            // Any extension containing "msi" in any case runs through msiexec /i with the quoted
            // full path plus the configured command line. On OS major version 6 or later, the
            // runas verb is set. The wait is capped at 600000 ms, which is 10 minutes. Any
            // exception is caught and ignored, so the completion handler still runs.
            if (execFile.Extension.ToLower().Contains("msi"))
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = "msiexec.exe";
                psi.Arguments = "/i \"" +execFile.FullName + "\" " + p.sCmdLine;
                if (System.Environment.OSVersion.Version.Major >= 6)
                {
                    psi.Verb = "runas";
                }
                trace.LogMsg("Starting Process:  " + psi.FileName);
                trace.LogMsg("   with Params:  " + psi.Arguments);
                try
                {
                    using (Process p1 = Process.Start(psi))
                    {
                        p1.WaitForExit(600000);  //waiting for exit
                    }
                }
                catch (Exception)
                {
                }
            }

            else
            {
                // For a non-MSI installer, a Windows 10 ProductName skips running the installer
                // and only waits 3 seconds.
                string sProductName = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion").GetValue("ProductName");
                if (!sProductName.Contains("Windows 10"))
                {
                    string strBarcodeFilename = Path.GetFileName(p.sInstallerPath);

                    // Instances already running are counted first so they do not hold up the wait.
                    // For example, with 1 running before the start there are 2 during the install,
                    // and the loop ends once the count drops back to 1.
                    int nRunningBefore = CheckForProcessByName(strBarcodeFilename);

                    trace.LogMsg("Starting Process2:  " + p.sInstallerPath);
                    trace.LogMsg("   with Params:  " + p.sCmdLine);

                    // The wait below goes by process name, so the started process is released at once.
                    Process.Start(p.sInstallerPath, p.sCmdLine)?.Dispose();

                    // This pause gives the new process time to appear before polling starts.
                    // Polling then checks once a second with no timeout.
                    Thread.Sleep(5000);


                    while (true)
                    {
                        if (CheckForProcessByName(strBarcodeFilename) <= nRunningBefore)  //wait for barcode application to close (indicating install of driver is done)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    Thread.Sleep(3000);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, whatever the install outcome, and moves
        /// directly to PlugInScanner.
        /// </summary>
        private void backgroundWorkerInstallScanner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            myArrowEnabler(1, true);
            CurrentStep = Steps.PlugInScanner;
            UpdateUIForStep(CurrentStep);
        }

        #endregion
        /// <summary>
        /// Counts Win32_Process entries whose Name matches processName, ignoring case, and returns
        /// 0 when none match. The WMI Name includes the extension, so a bare file name such as
        /// setup.exe is what is expected here.
        /// </summary>
        public static int CheckForProcessByName(string processName)
        {
            using (ManagementClass processClass = new ManagementClass("Win32_Process"))
            using (ManagementObjectCollection processes = processClass.GetInstances())
            {
                int i = 0;
                foreach (ManagementObject process in processes)
                {
                    // Each WMI object is disposed as soon as it has been checked.
                    using (process)
                    {
                        if (process["Name"].ToString().ToLower() == processName.ToLower())
                            i += 1;
                    }
                }

                return i;
            }
        }

        private void buttonXSkipScanner_Click(object sender, EventArgs e)
        {
            mySkipStep();
        }
    }

}
