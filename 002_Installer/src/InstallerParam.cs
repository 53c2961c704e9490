namespace Installer
{
    /// <summary>What the scanner page's install worker runs: the package or installer program and its command line.</summary>
    public class InstallerParam
    {
        public string sInstallerPath;
        public string sCmdLine;

        /// <param name="runner">the program that runs a package; the worker names msiexec.exe itself</param>
        public InstallerParam(string installerPath, string cmdLine, string runner)
        {
            sInstallerPath = installerPath;
            sCmdLine = cmdLine;
        }
    }
}
