using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>An additional edge bar along the outline edges lying in a distance band from a wall edge.</summary>
    public class AddEdgeItemInConfig : EdgeItemInConfig
    {
        public BarShape BarShape;
        public PositionName WallEdge;
        public double MinSearchDist;
        public double MaxSearchDist;
    }
}
