using ZalvaNex.Revit.WPFStyles.Attributes;

namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Extention name.
    /// </summary>
    public enum ExtensionName
    {
        /// <summary>
        /// Extension.
        /// </summary>
        [LocalizationKey("globalCaptionExtension", "Extension", "")]
        Extension,
        /// <summary>
        /// ToBottom.
        /// </summary>
        [LocalizationKey("globalCaptionToBottom", "To the Bottom", "")]
        ToBottom,
        /// <summary>
        /// ToTop.
        /// </summary>
        [LocalizationKey("globalCaptionToTop", "To the Top", "")]
        ToTop,
        /// <summary>
        /// ToLeft.
        /// </summary>
        [LocalizationKey("globalCaptionToLeft", "To the Left", "")]
        ToLeft,
        /// <summary>
        /// ToRight.
        /// </summary>
        [LocalizationKey("globalCaptionToRight", "To the Right", "")]
        ToRight,
        /// <summary>
        /// Top To Bottom.
        /// </summary>
        [LocalizationKey("globalCaptionTopToBottom", "Top to Bottom", "")]
        TopToBottom,
        /// <summary>
        /// Left to Right.
        /// </summary>
        [LocalizationKey("globalCaptionLeftToRight", "Left to Right", "")]
        LeftToRight,
    }
}
