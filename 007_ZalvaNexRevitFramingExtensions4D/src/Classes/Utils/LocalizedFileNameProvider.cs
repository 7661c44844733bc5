using ZalvaNex.Utilities.AppDomainUtils;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Pictures with text in them exist once per language of the suite: the "X" before the
    /// extension of "Name_2D_X.png" stands for it ("Name_2D_EN.png", "Name_2D_DE.png").
    /// </summary>
    public static class LocalizedFileNameProvider
    {
        public static string GetLocalizedFileName(string fileName)
        {
            var language = ConfigAppDomain.GetDesiredLanguage().ToUpperInvariant();
            var placeholder = fileName.LastIndexOf("_X.");
            return placeholder < 0 ? fileName : fileName.Substring(0, placeholder + 1) + language + fileName.Substring(placeholder + 2);
        }
    }
}
