using Autodesk.Revit.DB;

namespace ZalvaNex.Geometry
{
    public static class VectorUtils
    {
        public const double Tolerance = 1e-6;

        /// <summary>Unit vector from the curve's start to its end.</summary>
        public static XYZ GetVectorOfCurve(this Curve curve)
        {
            return (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
        }

        /// <summary>Same direction and sense.</summary>
        public static bool IsVectorsEqual(XYZ first, XYZ second)
        {
            return first.Normalize().IsAlmostEqualTo(second.Normalize(), Tolerance);
        }

        /// <summary>The vector points to the side: its component along the side's unit vector is above the tolerance.</summary>
        public static bool IsVectorPointingToSide(XYZ vector, XYZ side, double tolerance)
        {
            return vector.DotProduct(side.Normalize()) > tolerance;
        }

        /// <summary>Parallel, in the same or the opposite sense.</summary>
        public static bool IsVectorsEqualAnySide(this XYZ first, XYZ second)
        {
            return IsVectorsEqual(first, second) || IsVectorsEqual(first, second.Negate());
        }

        /// <summary>The curve's direction rotated about the axis by the angle in degrees (right-hand rule).</summary>
        public static XYZ GetRotatedDirection(this XYZ axis, Curve curve, double degrees)
        {
            XYZ k = axis.Normalize();
            XYZ v = curve.GetVectorOfCurve();
            double angle = degrees * System.Math.PI / 180;
            return v * System.Math.Cos(angle) + k.CrossProduct(v) * System.Math.Sin(angle) + k * (k.DotProduct(v) * (1 - System.Math.Cos(angle)));
        }
    }
}
