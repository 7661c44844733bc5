namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// Where a join item is put relative to the item before it: after it, at its place, or back at
    /// the start of the row.
    /// </summary>
    public enum JoinItemAllignType
    {
        Next,
        Right,
        Left
    }
}
