using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main
{
    /// <summary>
    /// Distribution of main bars across the wall and the offsets of their ends.
    /// </summary>
    public class MainBarCover
    {
        public DistanceOption DistOption;
        public double EndOffset1;
        public double EndOffset2;
        public double DistanceFromEdge;
    }
}
