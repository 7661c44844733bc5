using System.IO;
using ZalvaNex.Utilities.AppDomainUtils;

namespace ZalvaNex.Repository
{
    /// <summary>
    /// Where the suite keeps its configuration folders: under the tool's application-data folder.
    /// </summary>
    public static class ConfigurePathsUtils
    {
        /// <summary>
        /// The configurations folder, or the named folder inside it; nothing is created here.
        /// </summary>
        public static string GetConfigurationsFolderPath(string subFolder)
        {
            return Path.Combine(ApplicationData.GetApplicationDataAndToolFolder(), "Configurations", subFolder);
        }
    }
}
