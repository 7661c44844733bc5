using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Diagonal
{
    /// <summary>
    /// Diagonal bars at corners: bar length, and for doors the wall edge and the range of door widths.
    /// </summary>
    public class DiagItemInConfig : BarItemInConfigBase
    {
        public double BarLength;
        public double MinSearchDist;
        public double MaxSearchDist;
        public PositionName WallEdge = PositionName.Top;
    }
}
