namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Level a row of main bars is measured from.
    /// </summary>
    public enum VerticalPosition
    {
        TopCover,
        TopStirrup,
        Center,
        BottomCover,
        BottomStirrup,
        SeatTopCover,
        SeatTopStirrup,
    }
}
