using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>
    /// Door edge bars: the door sides, the extension of the bars and the range of door widths.
    /// </summary>
    public class ExtendEdgeItemInConfig : BarItemInConfigBase
    {
        public ExtensionName Extension;
        public PositionName WallEdge = PositionName.Top;
        public double MinSearchDist;
        public double MaxSearchDist;
        public double AnchorageLength;
    }
}
