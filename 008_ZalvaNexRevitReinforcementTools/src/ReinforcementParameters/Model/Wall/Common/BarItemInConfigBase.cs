using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common
{
    /// <summary>
    /// One row of bars in a wall configuration: count, bar type, layer side and covers.
    /// </summary>
    public class BarItemInConfigBase
    {
        public int Count = 1;
        public PersistModel RebarBarType = new PersistModel();
        public LayerSideName LayerSide = LayerSideName.External;
        public double EdgeCover;
        public double EndCover;
        public double ExteriorCover;
        public double InteriorCover;
    }
}
