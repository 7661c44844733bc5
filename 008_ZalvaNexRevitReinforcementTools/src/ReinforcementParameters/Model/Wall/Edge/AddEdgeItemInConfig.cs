using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>
    /// Additional edge bars found in a search band from a wall edge.
    /// </summary>
    public class AddEdgeItemInConfig : BarItemInConfigBase
    {
        public BarShape BarShape = BarShape.Straight;
        public PositionName WallEdge = PositionName.Top;
        public double MinSearchDist;
        public double MaxSearchDist;
        public double AnchorageLength;
        public double LShapeLegLength;
    }
}
