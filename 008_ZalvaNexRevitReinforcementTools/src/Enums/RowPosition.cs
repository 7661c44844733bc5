namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Row of main bars a bar item refers to; U0D5 is a stirrup that wraps no main bar row.
    /// </summary>
    public enum RowPosition
    {
        Top1,
        Top2,
        Top3,
        SeatTop1,
        SeatTop2,
        SeatTop3,
        Bot1,
        Bot2,
        Bot3,
        Center,
        Center2,
        Center3,
        Center4,
        Perimeter,
        Every,
        Bar1,
        Bar2,
        Bar3,
        Bar4,
        Bar5,
        Bar6,
        Bar7,
        Bar8,
        U0D5,
    }
}
