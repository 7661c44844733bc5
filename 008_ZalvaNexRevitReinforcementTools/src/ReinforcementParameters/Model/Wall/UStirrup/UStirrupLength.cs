using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// Leg length, step and distribution of U-stirrups along an edge.
    /// </summary>
    public class UStirrupLength
    {
        public double ASegmentLength;
        public double Step;
        public double DistanceFromEdge;
        public DistanceOption DistOption;
    }
}
