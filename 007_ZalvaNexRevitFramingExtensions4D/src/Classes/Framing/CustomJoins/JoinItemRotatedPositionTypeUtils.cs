using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    /// <summary>
    /// Groups of join item positions that the preview draws alike.
    /// </summary>
    public static class JoinItemRotatedPositionTypeUtils
    {
        public static bool IsPositionNearConnectedWall(JoinItemRotatedPositionType position)
        {
            return position == JoinItemRotatedPositionType.NearConnectedWallOutside
                   || position == JoinItemRotatedPositionType.NearConnectedWallInside;
        }

        /// <summary>
        /// The inner near-wall position is drawn as lying outside the item's row.
        /// </summary>
        public static bool IsInternalOutsideForDrawReasons(JoinItemRotatedPositionType position)
        {
            return position == JoinItemRotatedPositionType.NearConnectedWallInside;
        }
    }
}
