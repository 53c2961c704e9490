using System.Configuration;
using System.Drawing;

namespace Installer.Properties
{
    /// <summary>The installer's settings: the defaults here, overridden in Installer.exe.config.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("64, 64, 64")]
        public Color OEMDataPanelText
        {
            get { return (Color)this["OEMDataPanelText"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("64, 64, 64")]
        public Color OEMBackgroundColor
        {
            get { return (Color)this["OEMBackgroundColor"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("Kelvo Label Printer")]
        public string ProductName
        {
            get { return (string)this["ProductName"]; }
        }

        /// <summary>What the installed printer's driver name contains.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("Kelvo")]
        public string BaseName
        {
            get { return (string)this["BaseName"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("Kelvo.inf")]
        public string InfFile
        {
            get { return (string)this["InfFile"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("Kelvo Label Printer")]
        public string Driver
        {
            get { return (string)this["Driver"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue(@"USBPRINT\KelvoLabel_Printer7A2B")]
        public string INFPrinterID
        {
            get { return (string)this["INFPrinterID"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue(@"Scanner\ScannerDriver_x86.msi")]
        public string InstallScannerPath
        {
            get { return (string)this["InstallScannerPath"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("/qn")]
        public string InstallScannerCmdLine
        {
            get { return (string)this["InstallScannerCmdLine"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue(@"Scanner\ScannerDriver_x64.msi")]
        public string InstallScannerPath64
        {
            get { return (string)this["InstallScannerPath64"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("/qn")]
        public string InstallScannerCmdLine64
        {
            get { return (string)this["InstallScannerCmdLine64"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool ShowAskConnectionStep
        {
            get { return (bool)this["ShowAskConnectionStep"]; }
        }
    }
}
