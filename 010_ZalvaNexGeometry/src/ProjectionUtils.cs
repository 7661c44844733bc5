using Autodesk.Revit.DB;

namespace ZalvaNex.Geometry
{
    public static class ProjectionUtils
    {
        /// <summary>The point projected on the unbounded line through the curve's end points.</summary>
        public static XYZ GetPointProjected(Curve line, XYZ point)
        {
            XYZ start = line.GetEndPoint(0);
            XYZ direction = line.GetVectorOfCurve();
            return start + direction * (point - start).DotProduct(direction);
        }
    }
}
