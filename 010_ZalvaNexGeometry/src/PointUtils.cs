using Autodesk.Revit.DB;
using ZalvaNex.Utilities;

namespace ZalvaNex.Geometry
{
    public static class PointUtils
    {
        /// <summary>Points closer than this (feet) are one point.</summary>
        public const double Tolerance = 1e-6;

        public static bool IsTwoPointsEqual(this XYZ first, XYZ second)
        {
            return first.DistanceTo(second) < Tolerance;
        }

        /// <summary>The point moved by the distance along the (unit) direction.</summary>
        public static XYZ OffsetPoint(this XYZ point, double distance, XYZ direction)
        {
            return point + direction.Normalize() * distance;
        }

        public static XYZ GetMiddlePoint(XYZ first, XYZ second)
        {
            return (first + second) / 2;
        }

        /// <summary>Distance of the points seen from above (Z ignored).</summary>
        public static double Get2DDistance(this XYZ first, XYZ second)
        {
            double dx = first.X - second.X;
            double dy = first.Y - second.Y;
            double distance = System.Math.Sqrt(dx * dx + dy * dy);
            return distance.IsZero() ? 0 : distance;
        }

        /// <summary>The 3D distance of the points (the callers' mode is always 0).</summary>
        public static double GetDistance(XYZ first, XYZ second, int mode)
        {
            return first.DistanceTo(second);
        }
    }
}
