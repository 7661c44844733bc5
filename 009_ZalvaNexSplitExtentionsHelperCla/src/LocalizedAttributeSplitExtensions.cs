/*
 * Provides a description attribute whose text is looked up by key on each read and wrapped in an
 * optional prefix and postfix.
 */
using System.ComponentModel;

namespace ZalvaNex.SplitExtentions.HelperClasses
{
    public class LocalizedAttributeSplitExtensions : DescriptionAttribute
    {
        private string _defaultValue;
        private string _postfix;
        private string _prefix;

        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue, string prefix, string postfix) : base(displayNameKey)
        {
            _defaultValue = defaultValue;
            _prefix = prefix;
            _postfix = postfix;
        }

        /// <summary>
        /// Empty strings leave the looked-up text unwrapped.
        /// </summary>
        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue) : this(displayNameKey, defaultValue, "", "")
        {
        }

        /// <summary>
        /// DescriptionValue holds the key passed to the base constructor, and the lookup also
        /// receives the default.
        /// </summary>
        public override string Description => _prefix + Ac.Mui.Localization.GetString(DescriptionValue, _defaultValue) + _postfix;
    }
}
