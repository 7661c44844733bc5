namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Captions of the framing tools. Most callers pass an empty default: then a key without a
    /// translation shows as the key itself, as Localization.GetString(key) does, not as an empty
    /// caption.
    /// </summary>
    public static class FramingLocalizationUtils
    {
        public static string GetString(string key, string defaultValue)
        {
            return Ac.Mui.Localization.GetString(key, string.IsNullOrEmpty(defaultValue) ? key : defaultValue);
        }
    }
}
