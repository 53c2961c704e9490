using System;
using System.IO;

namespace Installer
{
    /// <summary>The installer's trace log: time-stamped lines appended to Installer.log in the temp folder.</summary>
    public sealed class TracerST
    {
        private static readonly TracerST instance = new TracerST();
        private readonly string _logFile = Path.Combine(Path.GetTempPath(), "Installer.log");
        private readonly object _lock = new object();

        private TracerST()
        {
        }

        public static TracerST Instance
        {
            get { return instance; }
        }

        public void LogMsg(string text)
        {
            lock (_lock)
            {
                File.AppendAllText(_logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + text + Environment.NewLine);
            }
        }
    }
}
