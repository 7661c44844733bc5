namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Edge line type.
    /// </summary>
    public enum EdgeCurveName
    {
        /// <summary>
        /// Bothe anchor lines.
        /// </summary>
        AncBoth,
        /// <summary>
        /// Anchor start line.
        /// </summary>
        AncStart,
        /// <summary>
        /// Anchor end line.
        /// </summary>
        AncEnd,
        /// <summary>
        /// No anchor lines.
        /// </summary>
        NoAnc,
    }
}
