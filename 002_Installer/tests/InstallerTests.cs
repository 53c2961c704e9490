using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Installer.Tests
{
    /// <summary>
    /// The installer's jobs through its real window and pages, on the stand-ins of stubs/ (the README's
    /// test command puts the msiexec stand-in on PATH).
    /// </summary>
    public class InstallerTests : IClassFixture<DeploymentStandIns>
    {
        [Fact]
        public void TheWindowShowsTheScannerPageThenThePrinterPage()
        {
            using (var window = new InstallerWindow())
            {
                Assert.IsType<CtrlScanner>(window.Page);
                Assert.Equal(window.S("ScannerInstall"), window.Title);
                window.Click("buttonBack"); // nothing comes before the first step
                Assert.Equal(window.S("ScannerInstall"), window.Title);
                window.Click("buttonForward");
                Assert.Equal(window.S("ScannerDriverInstall"), window.Title);
                window.Click("buttonBack");
                Assert.Equal(window.S("ScannerInstall"), window.Title);

                window.Click("buttonXSkipScanner");
                Assert.IsType<CtrlPrinter>(window.Page);
                Assert.Equal(window.S("InstallDriverVistaTitle"), window.Title);
                window.Click("buttonBack");
                Assert.IsType<CtrlScanner>(window.Page);
            }
        }

        [Fact]
        public void TheScannerPageInstallsTheDriverThenAsksToPlugInTheScanner()
        {
            using (var window = new InstallerWindow())
            {
                window.Click("buttonForward");
                window.Click("buttonForward");
                window.WaitUntil(() => window.Title == window.S("ScannerPlugin"), "the PlugInScanner step");
                Assert.Contains(window.S("ScannerPluginNow"), window.Message);
                var package = Environment.Is64BitOperatingSystem ? "ScannerDriver_x64.msi" : "ScannerDriver_x86.msi";
                Assert.Contains("/Scanner/" + package + "\" /qn", window.TraceLogged().Replace('\\', '/'));

                window.Click("buttonForward");
                Assert.IsType<CtrlPrinter>(window.Page);
            }
        }

        [Fact]
        public void TheScannerPageWaitsForASetupProgramToEndBeforeAskingToPlugInTheScanner()
        {
            var settings = Properties.Settings.Default;
            var (path, path64) = (settings.InstallScannerPath, settings.InstallScannerPath64);
            settings["InstallScannerPath"] = settings["InstallScannerPath64"] = @"Scanner\ScannerSetup.exe";
            try
            {
                using (var window = new InstallerWindow())
                {
                    window.Click("buttonForward");
                    window.Click("buttonForward");
                    window.WaitUntil(() => window.TraceLogged().Contains("ScannerSetup.exe"), "the setup program's start");
                    Thread.Sleep(6000); // past the page's first 5-second wait; the program runs about 8 seconds
                    Assert.Equal(1, CtrlScanner.CheckForProcessByName("ScannerSetup.exe"));
                    Assert.Equal(window.S("ScannerDriverInstall"), window.Title);

                    window.WaitUntil(() => window.Title == window.S("ScannerPlugin"), "the PlugInScanner step");
                    Assert.Equal(0, CtrlScanner.CheckForProcessByName("ScannerSetup.exe"));
                }
            }
            finally
            {
                (settings["InstallScannerPath"], settings["InstallScannerPath64"]) = (path, path64);
            }
        }

        [Fact]
        public void OverUsbThePrinterIsInstalledAndVerified()
        {
            using (var window = new InstallerWindow())
            {
                window.ToAskConnection();
                window.Click("buttonForward"); // USB is chosen at first
                Assert.Equal(window.S("USBCordTitle"), window.Title);
                window.Click("buttonForward");
                window.WaitForMessage("VerifyDriverSuccess");
                Assert.Contains("DriverName=Kelvo Label Printer\tPortName=USB001", File.ReadAllText(window.PrintersFile));
                Assert.Contains(@"Kelvo\Drivers", window.TraceLogged()); // the folder rights, granted or why not

                window.Click("buttonForward"); // past the last step
                Assert.True(window.Closed);
            }
        }

        [Fact]
        public void OverTheNetworkThePrinterIsInstalledOnItsHostPort()
        {
            using (var window = new InstallerWindow())
            {
                File.WriteAllText(Path.Combine(window.StateDir, "NetworkHosts.txt"), "Kelvo-0042\n");
                window.ToAskConnection();
                window.ChooseNetwork("42");
                window.Click("buttonForward");
                window.WaitForMessage("VerifyDriverSuccess");
                Assert.Contains("PortName=Kelvo-0042", File.ReadAllText(window.PrintersFile));
            }
        }

        [Fact]
        public void APrinterAlreadyOnThePortIsReportedAndTheInstallGoesOn()
        {
            using (var window = new InstallerWindow())
            {
                window.ToAskConnection();
                File.AppendAllText(window.PrintersFile, "Name=Label\tDriverName=Kelvo Label Printer\tPortName=Kelvo-0042\n");
                window.ChooseNetwork("42");
                window.Click("buttonForward");
                Assert.Equal(window.S("ErrorPrintServerInstalled"), window.CloseMessageBox());
                window.WaitForMessage("VerifyDriverSuccess");
            }
        }

        [Fact]
        public void AHostNumberOutOfRangeBlankOrNotOnTheNetworkIsReportedAndAskedAgain()
        {
            using (var window = new InstallerWindow())
            {
                window.ToAskConnection();
                window.ChooseNetwork("-999");
                window.Click("buttonForward");
                Assert.Equal(string.Format(window.S("ErrorHostname"), "0000", "9999"), window.CloseMessageBox());
                Assert.Contains(window.S("ChooseConnection"), window.Message);

                window.ChooseNetwork("");
                window.Click("buttonForward");
                Assert.Equal(string.Format(window.S("ErrorHostname"), "0000", "9999"), window.CloseMessageBox());
                Assert.Contains(window.S("ChooseConnection"), window.Message);

                window.ChooseNetwork("7"); // no Kelvo-0007 on the network
                window.Click("buttonForward");
                Assert.Equal(string.Format(window.S("ErrorUnknownPort"), "7", "7"), window.CloseMessageBox());
                window.WaitForMessage("ChooseConnection");
                Assert.True(InstallerWindow.Ui(() => window.Page.Controls["textBoxX_hostName"].Visible));
                Assert.DoesNotContain("Kelvo-0007", File.ReadAllText(window.PrintersFile));
            }
        }

        [Fact]
        public void BeforeMajorVersion6ThePluggedInPrintersDriverIsUpdated()
        {
            using (var window = new InstallerWindow(osMajorVersion: 5))
            {
                window.Click("buttonXSkipScanner");
                Assert.Equal(window.S("USBCordTitle"), window.Title);
                window.Click("buttonForward");
                Assert.Contains(window.S("InstallDriverXP"), window.Message);
                window.Click("buttonForward");
                window.WaitForMessage("VerifyDriverSuccess");
                Assert.Contains("PortName=USB001", File.ReadAllText(window.PrintersFile));
            }
        }

        [Fact]
        public void ChangeLanguageShowsTheCurrentStepsTextsAgain()
        {
            using (var window = new InstallerWindow())
            {
                window.ToAskConnection();
                InstallerWindow.Ui(() =>
                {
                    var page = (CtrlPrinter)window.Page;
                    page.Controls["labelXMsg"].Text = page.Controls["reflectionLabel1"].Text = page.Controls["checkBoxX_USB"].Text = "";
                    page.ChangeLanguage();
                    return 0;
                });
                Assert.Contains(window.S("ChooseConnection"), window.Message);
                Assert.Equal(window.S("InstallDriverVistaTitle"), window.Title);
                Assert.Equal(window.S("USB"), window.Text("checkBoxX_USB"));
            }
        }

        [Fact]
        public void CheckForProcessByNameCountsRunningProcessesIgnoringCase()
        {
            // A copy of sleep under a name no other process has
            var program = Path.Combine(Path.GetTempPath(), "installertestsleep");
            File.Copy("/bin/sleep", program, true);
            Assert.Equal(0, CtrlScanner.CheckForProcessByName("INSTALLERTESTSLEEP"));
            using (var sleep = Process.Start(new ProcessStartInfo(program, "30") { UseShellExecute = false }))
            {
                try
                {
                    Assert.Equal(1, CtrlScanner.CheckForProcessByName("INSTALLERTESTSLEEP"));
                }
                finally
                {
                    sleep.Kill();
                }
            }
        }

        [Fact]
        public void IsPrinterInstalledNamesTheFirstPrinterOfTheDriver()
        {
            using (var window = new InstallerWindow())
            {
                File.WriteAllText(window.PrintersFile, "Name=Office\tDriverName=Generic PCL\tPortName=LPT1\n");
                Assert.Equal("", UtilityFunctions.IsPrinterInstalled("Kelvo"));
                File.AppendAllText(window.PrintersFile, "Name=Front Desk\tDriverName=Kelvo Label Printer\tPortName=USB001\n");
                Assert.Equal("Front Desk", UtilityFunctions.IsPrinterInstalled("Kelvo"));
            }
        }
    }
}
