namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// How a join item stands in its join: upright, turned, or beside the connected wall on its
    /// outer or inner side.
    /// </summary>
    public enum JoinItemRotatedPositionType
    {
        NotRotated,
        RotatedClockwise,
        RotatedClockwiseWithJoiningWall,
        Middle,
        FacingInnerSide,
        NearConnectedWallOutside,
        NearConnectedWallInside
    }
}
