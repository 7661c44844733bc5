using System.Globalization;
using System.Resources;

namespace Ac.Mui
{
    /// <summary>
    /// Texts of the suite in the current UI language, read from the suite's localization resources.
    /// A key that the resources do not hold gives the caller's default.
    /// </summary>
    public static class Localization
    {
        private static readonly ResourceManager Resources = new ResourceManager("Ac.Mui.Localization", typeof(Localization).Assembly);

        public static string GetString(string key)
        {
            return GetString(key, key);
        }

        public static string GetString(string key, string defaultValue)
        {
            try
            {
                return Resources.GetString(key, CultureInfo.CurrentUICulture) ?? defaultValue;
            }
            catch (MissingManifestResourceException)
            {
                return defaultValue;
            }
        }
    }
}
