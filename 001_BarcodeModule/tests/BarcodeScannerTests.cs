using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BarcodeModule.Tests
{
    /// <summary>
    /// Runs BarcodeScanner against the virtual scanner of stubs/scanner (a socat pty pair named COMn in
    /// the working folder, its caption in the WMI stand-in). Opening a pty with DTR needs the test run
    /// to preload stubs/scanner/ptymodem.so, as the README's test command does.
    /// </summary>
    public class BarcodeScannerTests : IDisposable
    {
        private static readonly string ScannerScript = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/scanner/virtual-scanner.sh"));

        // The code's own path: on .NET under Linux, the file "/usr/share\Contoso\QuaroTro\Scanner.txt".
        private static readonly string ScannerFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Contoso\QuaroTro\Scanner.txt";

        private readonly string _stateDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wmi-state-" + Guid.NewGuid())).FullName;
        private readonly List<string> _ports = new List<string>();
        private readonly BarcodeScanner _scanner = new BarcodeScanner();
        private readonly List<string> _log = new List<string>();

        public BarcodeScannerTests()
        {
            Environment.SetEnvironmentVariable("WMI_STATE_DIR", _stateDir);
            File.WriteAllText(ScannerFile, "");
            _scanner.LogDataListener += line => { lock (_log) _log.Add(line); };
        }

        public void Dispose()
        {
            _scanner.StopScanner();
            foreach (var port in _ports)
                RunScript("stop", port);
            File.Delete(ScannerFile);
            Directory.Delete(_stateDir, true);
        }

        private void RunScript(params string[] args)
        {
            var start = new ProcessStartInfo("bash") { WorkingDirectory = Directory.GetCurrentDirectory() };
            start.ArgumentList.Add(ScannerScript);
            foreach (var arg in args)
                start.ArgumentList.Add(arg);
            using (var process = Process.Start(start))
                process.WaitForExit();
        }

        private void PlugIn(string port, string deviceName)
        {
            _ports.Add(port);
            RunScript("start", port, deviceName);
        }

        [Fact]
        public void InitFindsTheDataManPort()
        {
            File.AppendAllText(Path.Combine(_stateDir, "Win32_PnPEntity.txt"), "Caption=Communications Port (COM1)\nCaption=USB Input Device\n");
            PlugIn("COM7", "Cognex DataMan 8050");
            _scanner.Init();
            Assert.Equal("COM7", _scanner.ComPortToUse);
        }

        [Fact]
        public void InitFindsThePortOfTheScannerNamedInScannerTxt()
        {
            File.WriteAllText(ScannerFile, "Acme Reader\n");
            PlugIn("COM12", "Acme Reader 3000");
            _scanner.Init();
            Assert.Equal("COM12", _scanner.ComPortToUse);
            Assert.Contains("Scanner Name: Acme Reader", _log);
        }

        [Fact]
        public void ScansArriveWholeAndTrimmedWhileTheScannerRuns()
        {
            PlugIn("COM7", "Cognex DataMan 8050");
            var scans = new BlockingCollection<string>();
            _scanner.DataReceivedListener += scans.Add;
            _scanner.Init();

            Assert.True(_scanner.StartScanner(), string.Join("\n", _log));
            Assert.True(_scanner.Running);
            RunScript("scan", "COM7", "ABC-123");
            Assert.True(scans.TryTake(out var scan, TimeSpan.FromSeconds(10)));
            Assert.Equal("ABC-123", scan);

            File.WriteAllText("COM7.scanner", "DEF-");
            System.Threading.Thread.Sleep(500);
            File.WriteAllText("COM7.scanner", "456\r\n");
            Assert.True(scans.TryTake(out scan, TimeSpan.FromSeconds(10)));
            Assert.Equal("DEF-456", scan);

            Assert.True(_scanner.StopScanner());
            Assert.False(_scanner.Running);
            Assert.Contains("returning True,  StartScanner,  BarcodeModule.BarcodeScanner", _log);
        }

        [Fact]
        public void WithNoScannerStartScannerFails()
        {
            File.WriteAllText(Path.Combine(_stateDir, "Win32_PnPEntity.txt"), "Caption=Communications Port (COM1)\n");
            _scanner.Init();
            Assert.Equal("none", _scanner.ComPortToUse);
            Assert.False(_scanner.StartScanner());
            Assert.False(_scanner.Running);
        }
    }
}
