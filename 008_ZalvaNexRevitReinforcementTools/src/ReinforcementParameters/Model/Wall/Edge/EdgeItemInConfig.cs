using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>
    /// Edge bars along an opening side or the perimeter.
    /// </summary>
    public class EdgeItemInConfig : BarItemInConfigBase
    {
        public double AnchorageLength;
        public double LShapeLegLength;
    }
}
