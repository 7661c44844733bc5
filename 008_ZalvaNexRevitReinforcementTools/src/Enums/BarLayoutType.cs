/*
 * Bar layout modes, each with a localization key and a default caption for display.
 */
using ZalvaNex.Revit.WPFStyles.Attributes;

namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    public enum BarLayoutType
    {
        [LocalizationKey("labelOneStep", "One Step.", "")]
        OneStep,
        [LocalizationKey("labelThreeSteps", "Three Steps.", "")]
        ThreeSteps,
        [LocalizationKey("labelOneBar", "One Bar.", "")]
        OneBar,
    }
}
