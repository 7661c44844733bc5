using ZalvaNex.Revit.WPFStyles.Attributes;

namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Horizontal position.
    /// </summary>
    public enum HorizontalPosition
    {
        /// <summary>
        /// From left.
        /// </summary>
        [LocalizationKey("labelFromLeft", "From Left.", "")]
        FromLeft,
        /// <summary>
        /// From right.
        /// </summary>
        [LocalizationKey("labelFromRight", "From Right.", "")]
        FromRight,
        /// <summary>
        /// From center.
        /// </summary>
        [LocalizationKey("labelFromCenter", "From Center.", "")]
        FromCenter,
        /// <summary>
        /// From left by top.
        /// </summary>
        [LocalizationKey("labelFromLeftByTop", "From Left By Top.", "")]
        FromLeftByTop,
    }
}
