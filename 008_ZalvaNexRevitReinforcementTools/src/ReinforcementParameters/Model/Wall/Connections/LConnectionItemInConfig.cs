using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections
{
    /// <summary>
    /// Bars of an L connection corner: the main bar row they take, covers, distances and leg lengths.
    /// </summary>
    public class LConnectionItemInConfig : BarItemInConfigBase
    {
        public RowPosition RowPos = RowPosition.Bar1;
        public double DistA;
        public double DistB;
        public double LExterior;
        public double LInterior;
    }
}
