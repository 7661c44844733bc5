using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>
    /// Door edge bars: the door sides, the extension of the bars and the range of door widths.
    /// </summary>
    public class ExtendEdgeItemInConfig : EdgeItemInConfig
    {
        public ExtensionName Extension;
        public PositionName WallEdge = PositionName.Top;
        public double MinSearchDist;
        public double MaxSearchDist;
    }
}
