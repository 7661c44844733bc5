using System;
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.Extentions.Calculate.Intersections
{
    public static class OrientedXyzBoxUtils
    {
        internal const double Tolerance = 1e-9;

        /// <summary>
        /// The four long edges of a planned member on the line, with the section of the family
        /// type (parameters "b" across the facing, "h" across both) and the facing given: outward
        /// is along the facing, top is along the line's direction crossed with the facing.
        /// </summary>
        public static void GetBeamLines(Line line, FamilySymbol fs, XYZ desiredFacingOrienatation,
            out Line lineBottomOutwardFace, out Line lineTopOutwardFace, out Line lineBottomInnerFace, out Line lineTopInnerFace)
        {
            XYZ facing = desiredFacingOrienatation.Normalize() * (fs.LookupParameter("b").AsDouble() / 2);
            XYZ up = line.Direction.CrossProduct(desiredFacingOrienatation).Normalize() * (fs.LookupParameter("h").AsDouble() / 2);
            Line Edge(XYZ offset) => Line.CreateBound(line.GetEndPoint(0) + offset, line.GetEndPoint(1) + offset);
            lineBottomOutwardFace = Edge(facing - up);
            lineTopOutwardFace = Edge(facing + up);
            lineBottomInnerFace = Edge(-facing - up);
            lineTopInnerFace = Edge(-facing + up);
        }

        /// <summary>
        /// Whether the member's axis or any of its edges passes through the box; touching the
        /// box's faces counts only when includeIntersectionsOnEdge is set.
        /// </summary>
        public static bool IsIntersectingBox(OrientedXYZBox box, Line line, Line lineBottomOutwardFace, Line lineTopOutwardFace,
            Line lineBottomInnerFace, Line lineTopInnerFace, bool includeIntersectionsOnEdge)
        {
            foreach (Line segment in new[] { line, lineBottomOutwardFace, lineTopOutwardFace, lineBottomInnerFace, lineTopInnerFace })
            {
                if (IsIntersecting(box, segment, includeIntersectionsOnEdge ? Tolerance : -Tolerance))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Clips the segment against the box grown by margin on every side (slab method).</summary>
        private static bool IsIntersecting(OrientedXYZBox box, Line segment, double margin)
        {
            XYZ start = box.ToBox(segment.GetEndPoint(0));
            XYZ delta = box.ToBox(segment.GetEndPoint(1)) - start;
            double enter = 0, leave = 1;
            for (int axis = 0; axis < 3; axis++)
            {
                double min = box.Min[axis] - margin, max = box.Max[axis] + margin;
                if (Math.Abs(delta[axis]) < Tolerance)
                {
                    if (start[axis] < min || start[axis] > max)
                    {
                        return false;
                    }
                    continue;
                }
                double t1 = (min - start[axis]) / delta[axis], t2 = (max - start[axis]) / delta[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return margin > 0 ? enter <= leave : enter < leave;
        }
    }
}
