using System;
using System.IO;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Installer
{
    public static class UtilityFunctions
    {
        /// <summary>The name of the first installed printer whose driver name contains driver; "" when there is none.</summary>
        public static string IsPrinterInstalled(string driver)
        {
            var searcher = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_Printer");
            foreach (ManagementObject printer in searcher.Get())
            {
                if (Convert.ToString(printer["DriverName"]).Contains(driver))
                    return Convert.ToString(printer["Name"]);
            }
            return "";
        }

        /// <summary>
        /// Adds an inherited full-control rule for Everyone to the folder's ACL, and logs what it did
        /// or why it could not.
        /// </summary>
        public static void GrantEveryoneRights(string folder, TracerST trace)
        {
            try
            {
                var security = Directory.GetAccessControl(folder);
                security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                Directory.SetAccessControl(folder, security);
                trace.LogMsg("Granted Everyone full control of " + folder);
            }
            catch (Exception ex)
            {
                trace.LogMsg("Could not grant Everyone rights on " + folder + ": " + ex.GetType().Name + ": " + ex.Message);
            }
        }
    }
}
