using ZalvaNex.Revit.WPFStyles.Attributes;

namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Layer side.
    /// </summary>
    public enum LayerSideName
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        [LocalizationKey("globalCaptionUndefined", "Undefined", "")]
        Undefined,
        /// <summary>
        /// External.
        /// </summary>
        [LocalizationKey("globalCaptionExternal", "External", "")]
        External,
        /// <summary>
        /// Internal.
        /// </summary>
        [LocalizationKey("globalCaptionInternal", "Internal", "")]
        Internal,
        /// <summary>
        /// Center.
        /// </summary>
        [LocalizationKey("globalCaptionCenter", "Center", "")]
        Center,
    }
}
