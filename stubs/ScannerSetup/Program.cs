// STAND-IN for the scanner maker's driver setup program (ScannerSetup.exe), which the scanner page runs
// when its package is not an .msi. It says what it installs and with which command line, takes about
// 8 seconds, as a setup program does, and exits 0.
using System;
using System.Threading;

namespace ScannerSetup
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Console.WriteLine("ScannerSetup: installing the scanner driver with command line: " + string.Join(" ", args));
            Thread.Sleep(8000);
            Console.WriteLine("ScannerSetup: the scanner driver is installed");
            return 0;
        }
    }
}
