// STAND-IN for TorlafenPlugin, the printer maker's driver-install plug-in, which drives Windows'
// driver store and spooler. It keeps the printer list in the WMI stand-in's state folder
// ($WMI_STATE_DIR, default <temp folder>/wmi-state) as Win32_Printer.txt, which WMI's Win32_Printer
// reads (Name, DriverName, PortName), and takes the network's reachable hosts from NetworkHosts.txt
// there, one host name (such as Kelvo-0042) per line. The driver is the model an INF names: its first
// line of the form "<driver name>" = <install section>, <hardware id>.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

public static class TorlafenPlugin
{
    private const string UsbPort = "USB001";

    /// <summary>Installs the driver the INF names and its USB printer, when the INF exists.</summary>
    public static void InstallPrinter(string driverFolder, string infFile)
    {
        InstallUsbPrinter(Path.Combine(driverFolder, infFile));
    }

    /// <summary>
    /// Adds a printer with the driver on port "Kelvo-" and the host number in four digits. Result:
    /// 1802 when a printer is on that port already, 1796 when that host is not on the network, else 0.
    /// </summary>
    public static void InstallNetworkPrinter(string infFile, string driver, int hostNumber, out uint result)
    {
        var port = "Kelvo-" + hostNumber.ToString("D4");
        var hostsFile = StateFile("NetworkHosts.txt");
        if (HasPrinterOn(port))
            result = 1802;
        else if (!File.Exists(hostsFile) || !File.ReadAllLines(hostsFile).Any(host => host.Trim().Equals(port, StringComparison.OrdinalIgnoreCase)))
            result = 1796;
        else
        {
            AddPrinter(driver + " (" + port + ")", driver, port);
            result = 0;
        }
    }

    /// <summary>Updates the plugged-in printer's driver from the INF: 1, and the printer is installed, when the INF exists; else 0.</summary>
    public static int UpdatePrinter(IntPtr hwnd, string hardwareId, string infPath)
    {
        return InstallUsbPrinter(infPath) ? 1 : 0;
    }

    private static bool InstallUsbPrinter(string infPath)
    {
        infPath = infPath.Replace('\\', Path.DirectorySeparatorChar); // a Windows path from the program
        if (!File.Exists(infPath))
            return false;
        var model = File.ReadAllLines(infPath).Select(line => Regex.Match(line, "^\\s*\"([^\"]+)\"\\s*=\\s*[^,]+,")).FirstOrDefault(match => match.Success);
        if (model == null)
            return false;
        if (!HasPrinterOn(UsbPort))
            AddPrinter(model.Groups[1].Value, model.Groups[1].Value, UsbPort);
        return true;
    }

    private static bool HasPrinterOn(string port)
    {
        var printers = StateFile("Win32_Printer.txt");
        return File.Exists(printers) && File.ReadAllLines(printers).Any(line => line.Split('\t').Contains("PortName=" + port));
    }

    private static void AddPrinter(string name, string driver, string port)
    {
        Directory.CreateDirectory(StateFile(""));
        File.AppendAllText(StateFile("Win32_Printer.txt"), "Name=" + name + "\tDriverName=" + driver + "\tPortName=" + port + "\n");
    }

    private static string StateFile(string name)
    {
        var stateDir = Environment.GetEnvironmentVariable("WMI_STATE_DIR");
        return Path.Combine(string.IsNullOrEmpty(stateDir) ? Path.Combine(Path.GetTempPath(), "wmi-state") : stateDir, name);
    }
}
