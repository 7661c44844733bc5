/*
 * Ways to lay out bars; the default captions label Start and End as Bottom and Top, and StartEnd
 * as BottomTop.
 */
using ZalvaNex.Revit.WPFStyles.Attributes;

namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    public enum BarLayoutRule
    {
        [LocalizationKey("globalCaptionEqualSpacing", "Equal spacing", "")]
        EqualSpacing,
        [LocalizationKey("globalCaptionManual", "Manual", "")]
        Manual,
        [LocalizationKey("globalCaptionAtStart", "Bottom", "")]
        Start,
        [LocalizationKey("globalCaptionAtEnd", "Top", "")]
        End,
        [LocalizationKey("globalCaptionAtStartAtEnd", "BottomTop", "")]
        StartEnd,
    }
}
