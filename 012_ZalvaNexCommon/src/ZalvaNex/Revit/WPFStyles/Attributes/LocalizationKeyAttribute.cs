using System;
using System.ComponentModel;

namespace ZalvaNex.Revit.WPFStyles.Attributes
{
    /// <summary>
    /// The caption of an enum value by its localization key; the default text stands where the
    /// key is not translated. It reads as the value's Description.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizationKeyAttribute : DescriptionAttribute
    {
        public LocalizationKeyAttribute(string key, string defaultText, string toolTipKey) : base(key)
        {
            Key = key;
            DefaultText = defaultText;
        }

        public string Key { get; }

        public string DefaultText { get; }

        public override string Description => Ac.Mui.Localization.GetString(Key, DefaultText);
    }
}
