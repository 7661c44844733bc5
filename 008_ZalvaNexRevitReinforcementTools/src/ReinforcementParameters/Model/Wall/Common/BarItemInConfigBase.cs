using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common
{
    /// <summary>One configured bar: how many layers, its type, its face and its covers (to the bar surface).</summary>
    public class BarItemInConfigBase
    {
        public int Count;
        public PersistModel RebarBarType;
        public LayerSideName LayerSide;
        public double EdgeCover;
        public double EndCover;
        public double ExteriorCover;
        public double InteriorCover;
    }
}
