using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet
{
    /// <summary>
    /// One fabric area: its sheet type (RebarBarType), covers, laps and layout.
    /// </summary>
    public class FabricSheetItemInConfig : BarItemInConfigBase
    {
        public double MajorLapSpliceLength;
        public double MinorLapSpliceLength;
        public MajorRebar MajorBar;
        public MajorRebar SheetLayoutDirection;
    }
}
