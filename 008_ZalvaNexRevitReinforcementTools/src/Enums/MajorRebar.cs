using ZalvaNex.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;

namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Main rebar direction.
    /// </summary>
    public enum MajorRebar
    {
        /// <summary>
        /// Vertical.
        /// </summary>
        [Localized("globalCaptionVertical", "Vertical.")]
        Vertical,
        /// <summary>
        /// Horizontal.
        /// </summary>
        [Localized("globalCaptionHorizontal", "Horizontal.")]
        Horizontal,
    }
}
