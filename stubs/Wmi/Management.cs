// STAND-IN for WMI (System.Management), which is Windows' own (Mono throws NotImplementedException).
// Only the members the project calls. A class's instances come from the state folder, named by the
// environment variable WMI_STATE_DIR (default: <temp folder>/wmi-state), one plain text file per
// class (<class>.txt), one line per instance of tab-separated Name=Value pairs:
//   Win32_PnPEntity  (Caption=Cognex DataMan 8050 (COM7))
//   Win32_Printer    (Name, DriverName, PortName; written by the TorlafenPlugin stand-in)
// Read from this machine: Win32_Processor (AddressWidth) and Win32_Process (Name). A process's Name is,
// as WMI gives it, the file name, extension included, of the program it runs: from /proc/<pid>/cmdline,
// its executable's file name, or, for a program that Mono runs (mono-sgen <path>.exe), the assembly's.
// Any other class, or a query other than "SELECT * FROM <class>", throws ManagementException.
// The stand-in holds no WMI resources, so its Dispose methods have nothing to release.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class PropertyDataCollection
    {
        private readonly IDictionary<string, object> _values;

        internal PropertyDataCollection(IDictionary<string, object> values)
        {
            _values = values;
        }

        /// <summary>A property the instance does not hold has a null Value.</summary>
        public PropertyData this[string name] => new PropertyData(_values.TryGetValue(name, out var value) ? value : null);
    }

    public class ManagementObject : IDisposable
    {
        internal ManagementObject(IDictionary<string, object> values)
        {
            Properties = new PropertyDataCollection(values);
        }

        public PropertyDataCollection Properties { get; }

        public object this[string name] => Properties[name].Value;

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            _objects = objects.ToList();
        }

        public IEnumerator<ManagementObject> GetEnumerator() => _objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _query;

        public ManagementObjectSearcher(string scope, string query)
        {
            _query = query;
        }

        public ManagementObjectCollection Get()
        {
            var match = Regex.Match(_query ?? "", @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new ManagementException("Invalid query: " + _query);
            return Repository.Instances(match.Groups[1].Value);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementClass : IDisposable
    {
        private readonly string _className;

        public ManagementClass(string path)
        {
            _className = path;
        }

        public ManagementObjectCollection GetInstances() => Repository.Instances(_className);

        public void Dispose()
        {
        }
    }

    internal static class Repository
    {
        private static readonly string[] FileClasses = { "Win32_PnPEntity", "Win32_Printer" };

        internal static ManagementObjectCollection Instances(string className)
        {
            var fileClass = FileClasses.FirstOrDefault(c => c.Equals(className, StringComparison.OrdinalIgnoreCase));
            if (fileClass != null)
                return Collection(ReadClassFile(fileClass));
            if (className.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
                return Collection(new[] { Instance("AddressWidth", (ushort)(Environment.Is64BitOperatingSystem ? 64 : 32)) });
            if (className.Equals("Win32_Process", StringComparison.OrdinalIgnoreCase))
                return Collection(Process.GetProcesses().Select(ProcessName).Where(name => name != null).Select(name => Instance("Name", name)));
            throw new ManagementException("Invalid class: " + className);
        }

        private static IEnumerable<IDictionary<string, object>> ReadClassFile(string className)
        {
            var stateDir = Environment.GetEnvironmentVariable("WMI_STATE_DIR");
            var file = Path.Combine(string.IsNullOrEmpty(stateDir) ? Path.Combine(Path.GetTempPath(), "wmi-state") : stateDir, className + ".txt");
            if (!File.Exists(file))
                return Enumerable.Empty<IDictionary<string, object>>();
            return File.ReadAllLines(file)
                       .Where(line => line.Trim().Length > 0)
                       .Select(line => (IDictionary<string, object>)line.Split('\t')
                                   .Select(pair => pair.Split(new[] { '=' }, 2))
                                   .ToDictionary(pair => pair[0], pair => (object)(pair.Length > 1 ? pair[1] : "")));
        }

        private static string ProcessName(Process process)
        {
            try
            {
                var arguments = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                if (arguments.Length == 0)
                    return process.ProcessName; // a kernel thread
                var program = FileName(arguments[0]);
                if (program == "mono" || program == "mono-sgen")
                    program = FileName(arguments.Skip(1).FirstOrDefault(argument => !argument.StartsWith("-")) ?? program);
                return program;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
            {
                return null; // it has exited, or is not ours to read
            }
        }

        private static string FileName(string path) => path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);

        private static IDictionary<string, object> Instance(string name, object value) =>
            new Dictionary<string, object> { { name, value } };

        private static ManagementObjectCollection Collection(IEnumerable<IDictionary<string, object>> instances) =>
            new ManagementObjectCollection(instances.Select(values => new ManagementObject(values)));
    }
}
