using ZalvaNex.SplitExtentions.HelperClasses;

namespace ZalvaNex.Revit.WPFStyles.Attributes
{
    /// <summary>
    /// Localized caption of an enum value: the text of the key in the current UI language, else the
    /// default, after the prefix.
    /// </summary>
    public class LocalizationKeyAttribute : LocalizedAttributeSplitExtensions
    {
        public LocalizationKeyAttribute(string displayNameKey, string defaultValue, string prefix)
            : base(displayNameKey, defaultValue, prefix, "")
        {
        }
    }
}
