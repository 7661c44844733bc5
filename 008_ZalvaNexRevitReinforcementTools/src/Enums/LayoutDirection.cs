namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Ends of a bar that get an end leg.
    /// </summary>
    public enum LayoutDirection
    {
        OnlyAtStart,
        OnlyAtEnd,
        AtBothEnds,
    }
}
