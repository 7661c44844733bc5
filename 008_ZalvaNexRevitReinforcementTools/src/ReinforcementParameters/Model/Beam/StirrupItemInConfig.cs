using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam
{
    /// <summary>
    /// One stirrup group: bar and hooks, the main bar row and bars it wraps, shape, layout and zone lengths.
    /// </summary>
    public class StirrupItemInConfig
    {
        public PersistModel RebarBarType = new PersistModel();
        public PersistModel StartHookType = new PersistModel();
        public PersistModel EndHookType = new PersistModel();
        public RowPosition RowPos = RowPosition.Perimeter;
        public BarLayoutType LayoutType;
        public BarShape BarShape = BarShape.OShape;
        public double TopExtension;
        public double UShapeLength;
        public double L1;
        public double L2;
        public double L3;
        public double StepL1;
        public double StepL2;
        public double StepL3;
        public double StartOffset;
        public double EndOffset;
        public bool Centered;
        public int FirstBar = 1;
        public int SecondBar = 1;
    }
}
