using System.Globalization;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Pictures with text in them exist once per UI language: the "X" before the extension of
    /// "Name_2D_X.png" stands for the language ("Name_2D_EN.png", "Name_2D_DE.png").
    /// </summary>
    public static class LocalizedFileNameProvider
    {
        public static string GetLocalizedFileName(string fileName)
        {
            var language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant();
            if (language == "IV")
            {
                language = "EN";
            }
            var placeholder = fileName.LastIndexOf("_X.");
            return placeholder < 0 ? fileName : fileName.Substring(0, placeholder + 1) + language + fileName.Substring(placeholder + 2);
        }
    }
}
