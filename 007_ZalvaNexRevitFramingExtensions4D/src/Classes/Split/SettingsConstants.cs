/*
 * Supplies a fixed set of named strings that other code can read through the static class instead
 * of repeating the literals. Each field's value spells its own name, except the two noted below.
 */
namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Split
{
    /// <summary>
    /// The fields are static but neither const nor readonly, so any assignment to one changes the
    /// string every later reader sees for the rest of the process.
    /// </summary>
    public static class SettingsConstants
    {
        public static string PlateNumber = "PlateNumber";
        public static string PlateRowNumber = "PlateRowNumber";
        /// <summary>
        /// The field name has a doubled "n" but the value is "TJoinerUID", so text compared against
        /// this field must use the value's spelling.
        /// </summary>
        public static string TJoinnerUID = "TJoinerUID";
        public static string SplitBottom = "SplitBottom";
        public static string SplitTop = "SplitTop";
        public static string SplitingStudUID = "SplitingStudUID";
        public static string SplitReasonIsAutoPlateSplitWithFreeDistance = "SplitReasonIsAutoPlateSplitWithFreeDistance";
        public static string AutoPlateSplitWithFreeDistanceSplitPoint = "AutoPlateSplitWithFreeDistanceSplitPoint";
        public static string IsSplitOnSlopedFrameByVerticallElement = "IsSplitOnSlopedFrameByVerticallElement";
        public static string StartSplitInfo = "StartSplitInfo";
        public static string EndSplitInfo = "EndSplitInfo";
        public static string SimpleTSplitEndInfo = "SimpleTSplitEndInfo";
        public static string SimpleTSplitStartInfo = "SimpleTSplitStartInfo";
        public static string StartGapInLayerSplitInfo = "StartGapInLayerSplitInfo";
        public static string EndGapInLayerSplitInfo = "EndGapInLayerSplitInfo";
        public static string SettingsFromTJoinInstance = "SettingsFromTJoinInstance";
        /// <summary>
        /// The value "DiagonalBracesHeader" does not match the field name, so searching stored text
        /// for "HeaderBracesInfo" will not find it.
        /// </summary>
        public static string HeaderBracesInfo = "DiagonalBracesHeader";
        public static string IndexOfNoggingsInNoggingManager = "IndexOfNoggingsInNoggingManager";
        public static string NoggingNumber = "NoggingNumber";
        public static string SplitReasonIsTJoinWithGap = "SplitReasonIsTJoinWithGap";
        public static string SplitIsFromLeftWallEnd = "SplitIsFromLeftWallEnd";
        public static string SplitFromFrameEndSettings = "SplitFromFrameEndSettings";
        public static string SplitFromAutoSplitPlateSettings = "SplitFromAutoSplitPlateSettings";
        public static string SplitReasonIsAutoPlateSplit = "SplitReasonIsAutoPlateSplit";
        public static string SplitReasonIsAutoNoggingSplit = "SplitReasonIsAutoNoggingSplit";
    }
}
