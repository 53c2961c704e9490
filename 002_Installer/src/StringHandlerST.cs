using System.Globalization;
using System.Resources;

namespace Installer
{
    /// <summary>
    /// Hands the pages their texts: the program's string resources (Strings.restext) for the
    /// current UI culture.
    /// </summary>
    public class StringHandlerST
    {
        private static readonly ResourceManager Strings = new ResourceManager("Installer.Strings", typeof(StringHandlerST).Assembly);

        public string GetString(string key)
        {
            return Strings.GetString(key, CultureInfo.CurrentUICulture);
        }
    }
}
