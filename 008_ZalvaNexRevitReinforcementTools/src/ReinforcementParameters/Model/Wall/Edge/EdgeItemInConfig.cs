using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>An edge bar: anchorage length past the edge and leg length of L-shaped corner bars.</summary>
    public class EdgeItemInConfig : BarItemInConfigBase
    {
        public double AnchorageLength;
        public double LShapeLegLength;
    }
}
