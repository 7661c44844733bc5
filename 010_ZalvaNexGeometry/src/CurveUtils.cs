using System.Collections.Generic;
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

        /// <summary>The two curves are equally long (within the point tolerance).</summary>
        public static bool IsLengthOfCurvesEqual(Curve first, Curve second)
        {
            return System.Math.Abs(first.Length - second.Length) < PointUtils.Tolerance;
        }

        /// <summary>The curve lengthened along itself at its start and end: an arc along its circle, a line along its line.</summary>
        public static Curve LenthenCurveArc(Curve curve, double atStart, double atEnd)
        {
            if (curve is Arc arc)
            {
                return Arc.Create(arc.Center, arc.Radius, arc.GetEndParameter(0) - atStart / arc.Radius,
                    arc.GetEndParameter(1) + atEnd / arc.Radius, arc.XDirection, arc.YDirection);
            }
            return curve.LenthenCurve(atStart, atEnd);
        }

        /// <summary>
        /// The closed loop of lines and arcs offset in its plane: a positive offset moves each curve along its direction
        /// crossed with the normal (outwards for a loop counter-clockwise about the normal).
        /// </summary>
        public static IEnumerable<Curve> GetCurveLoopOffset(CurveLoop loop, double offset, XYZ normal)
        {
            return CurveLoop.CreateViaOffset(loop, offset, normal);
        }

        /// <summary>The line of the given length from the point along the direction.</summary>
        public static Curve GetCurveFromPointByDirection(this XYZ start, double length, XYZ direction)
        {
            return Line.CreateBound(start, start.OffsetPoint(length, direction));
        }

        /// <summary>The line of the given length along the direction whose middle is the point.</summary>
        public static Curve GetCurveFromMidPointByDirection(this XYZ middle, double length, XYZ direction)
        {
            return Line.CreateBound(middle.OffsetPoint(length / 2, direction.Negate()), middle.OffsetPoint(length / 2, direction));
        }

        /// <summary>The point where two lines cross within both of them, or null.</summary>
        public static XYZ GetCurvesIntersectionPoint(this Curve first, Curve second)
        {
            XYZ p = first.GetEndPoint(0), r = first.GetEndPoint(1) - p;
            XYZ q = second.GetEndPoint(0), s = second.GetEndPoint(1) - q;
            XYZ rxs = r.CrossProduct(s);
            double denominator = rxs.DotProduct(rxs);
            if (denominator < 1e-18)
            {
                return null;
            }
            double t = (q - p).CrossProduct(s).DotProduct(rxs) / denominator;
            double u = (q - p).CrossProduct(r).DotProduct(rxs) / denominator;
            XYZ onFirst = p + r * t;
            double tolerance = PointUtils.Tolerance;
            bool within = t * r.GetLength() >= -tolerance && (t - 1) * r.GetLength() <= tolerance
                && u * s.GetLength() >= -tolerance && (u - 1) * s.GetLength() <= tolerance;
            return within && onFirst.IsTwoPointsEqual(q + s * u) ? onFirst : null;
        }

        /// <summary>LenthenCurve for a line, kept a line.</summary>
        public static Line LenthenCurve(Line line, double atStart, double atEnd)
        {
            return (Line)LenthenCurve((Curve)line, atStart, atEnd);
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

        /// <summary>The point where the two lines meet within both of them, or null.</summary>
        public static XYZ GetIntersectPointFirst(this Curve curve, Curve other)
        {
            return curve.GetCurvesIntersectionPoint(other);
        }
    }
}
