using Autodesk.Revit.DB;
using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// A curve of a counter-clockwise loop with what its neighbours tell: the loop's inner angles at its start
    /// (PrevAngle) and end (NextAngle), above PI at a re-entrant corner; the unit vectors of it and its
    /// neighbours; CrossVector, the unit normal to the right of travel (out of the loop); the side of the loop
    /// it lies on; and the midpoint of the curve the loop was given with, which identifies it.
    /// </summary>
    public class RebarCurve
    {
        public Curve Curve { get; set; }

        public double PrevAngle { get; set; }

        public double NextAngle { get; set; }

        public XYZ CurVector { get; set; }

        public XYZ PrevVector { get; set; }

        public XYZ NextVector { get; set; }

        public XYZ CrossVector { get; set; }

        public PositionName Side { get; set; }

        public XYZ OriginMidPoint { get; set; }
    }
}
