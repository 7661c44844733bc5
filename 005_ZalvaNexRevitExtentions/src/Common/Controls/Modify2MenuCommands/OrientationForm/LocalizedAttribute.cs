using ZalvaNex.SplitExtentions.HelperClasses;

namespace ZalvaNex.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// Localized caption of an enum value: the text of the key in the current UI language, else the
    /// default.
    /// </summary>
    public class LocalizedAttribute : LocalizedAttributeSplitExtensions
    {
        public LocalizedAttribute(string displayNameKey, string defaultValue) : base(displayNameKey, defaultValue)
        {
        }
    }
}
