using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam
{
    /// <summary>
    /// One row of main bars: count, bar type, position in the section, offsets, shape and end legs.
    /// </summary>
    public class MainItemInConfig
    {
        public PersistModel RebarBarType = new PersistModel();
        public RowPosition RowPos = RowPosition.Bot1;
        public int Count = 2;
        public HorizontalPosition HorPos;
        public double HorDist;
        public VerticalPosition VerPos;
        public double VerDist;
        public double StartOffset;
        public double EndOffset;
        public BarShape BarShape = BarShape.Straight;
        public LayoutDirection LayoutDirection;
        public double L1;
        public double C1;
        public double L2;
        public double C2;
    }
}
