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
    }
}
