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

        /// <summary>A line of the length along the direction with its midpoint at the point.</summary>
        public static Curve GetCurveFromMidPointByDirection(XYZ midPoint, double length, XYZ direction)
        {
            XYZ half = direction.Normalize() * (length / 2);
            return Line.CreateBound(midPoint - half, midPoint + half);
        }

        /// <summary>A line of the length from the point along the direction.</summary>
        public static Curve GetCurveFromPointByDirection(this XYZ start, double length, XYZ direction)
        {
            return Line.CreateBound(start, start.OffsetPoint(length, direction));
        }

        /// <summary>The curves have the same end points, in the same or the reversed order, within the tolerance.</summary>
        public static bool IsCurvesEqualAnyDirection(this Curve first, Curve second, double tolerance)
        {
            XYZ a0 = first.GetEndPoint(0), a1 = first.GetEndPoint(1), b0 = second.GetEndPoint(0), b1 = second.GetEndPoint(1);
            return (a0.DistanceTo(b0) < tolerance && a1.DistanceTo(b1) < tolerance)
                || (a0.DistanceTo(b1) < tolerance && a1.DistanceTo(b0) < tolerance);
        }

        /// <summary>The curve's end points are at one height.</summary>
        public static bool IsHorizontal(this Curve curve)
        {
            return System.Math.Abs(curve.GetEndPoint(0).Z - curve.GetEndPoint(1).Z) < PointUtils.Tolerance;
        }

        /// <summary>The point where the two bounded lines meet, or null when they do not.</summary>
        public static XYZ GetIntersectPointFirst(this Curve curve, Curve other)
        {
            XYZ a = curve.GetEndPoint(0), d = curve.GetEndPoint(1) - a;
            XYZ b = other.GetEndPoint(0), e = other.GetEndPoint(1) - b;
            XYZ n = d.CrossProduct(e);
            double denom = n.DotProduct(n);
            if (denom < 1e-12 * d.DotProduct(d) * e.DotProduct(e))
                return null;
            double t = (b - a).CrossProduct(e).DotProduct(n) / denom;
            double s = (b - a).CrossProduct(d).DotProduct(n) / denom;
            const double eps = 1e-9;
            if (t < -eps || t > 1 + eps || s < -eps || s > 1 + eps)
                return null;
            XYZ point = a + d * t;
            return point.IsTwoPointsEqual(b + e * s) ? point : null;
        }
    }
}
