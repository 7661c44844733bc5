using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>
    /// Additional edge bars found in a search band from a wall edge.
    /// </summary>
    public class AddEdgeItemInConfig : EdgeItemInConfig
    {
        public BarShape BarShape = BarShape.Straight;
        public PositionName WallEdge = PositionName.Top;
        public double MinSearchDist;
        public double MaxSearchDist;
    }
}
