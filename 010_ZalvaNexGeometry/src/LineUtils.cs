using Autodesk.Revit.DB;

namespace ZalvaNex.Geometry
{
    public static class LineUtils
    {
        /// <summary>Distance under which two points are one (Revit's vertex tolerance, in feet).</summary>
        public const double Tolerance = 1e-9;

        /// <summary>
        /// Lines are equal when their start points and their end points coincide, in that order.
        /// </summary>
        public static bool AreLinesEqual(Line first, Line second)
        {
            return first.GetEndPoint(0).IsAlmostEqualTo(second.GetEndPoint(0), Tolerance)
                && first.GetEndPoint(1).IsAlmostEqualTo(second.GetEndPoint(1), Tolerance);
        }

        /// <summary>The bound line from the first point to the second; throws for points closer than Revit allows.</summary>
        public static Line NewLineBound(XYZ start, XYZ end)
        {
            return Line.CreateBound(start, end);
        }

        public static Line NewLine(this XYZ start, XYZ end)
        {
            return NewLineBound(start, end);
        }
    }
}
