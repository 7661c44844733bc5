using Autodesk.Revit.DB;

namespace ZalvaNex.Geometry
{
    public static class CurveUtils
    {
        /// <summary>End point 0 (start) or 1 (end) of the curve.</summary>
        public static XYZ GetEndPoint(Curve curve, int index)
        {
            return curve.GetEndPoint(index);
        }

        /// <summary>The line lengthened at its start and at its end by the given lengths (negative shortens).</summary>
        public static Curve LenthenCurve(this Curve curve, double atStart, double atEnd)
        {
            XYZ direction = curve.GetVectorOfCurve();
            return Line.CreateBound(curve.GetEndPoint(0) - direction * atStart, curve.GetEndPoint(1) + direction * atEnd);
        }

        /// <summary>Distance between two parallel lines (from the second line's start to the first line).</summary>
        public static double GetDistanceBetweenParallelLines(this Curve first, Curve second)
        {
            return second.GetEndPoint(0).DistanceTo(ProjectionUtils.GetPointProjected(first, second.GetEndPoint(0)));
        }

        public static XYZ GetMiddlePointOfCurve(this Curve curve)
        {
            return curve.Evaluate(0.5, true);
        }
    }
}
