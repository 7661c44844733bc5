using System.Globalization;
using System.IO;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters
{
    /// <summary>
    /// Where the settings windows' images lie: the assembly's Resources folder, with a file of the
    /// current UI language preferred where one exists ("name.de.png" before "name.png").
    /// </summary>
    public static class LocalizedResourcePathProvider
    {
        public static string GetImagePathBase()
        {
            return Path.Combine(Path.GetDirectoryName(typeof(LocalizedResourcePathProvider).Assembly.Location) ?? "", "Resources") + Path.DirectorySeparatorChar;
        }

        public static string GetLocalizedFileName(string fileName)
        {
            var localized = Path.GetFileNameWithoutExtension(fileName) + "." +
                            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + Path.GetExtension(fileName);
            return File.Exists(GetImagePathBase() + localized) ? localized : fileName;
        }
    }
}
