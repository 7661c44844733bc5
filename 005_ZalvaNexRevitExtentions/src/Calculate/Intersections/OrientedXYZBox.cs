using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.Extentions.Calculate.Intersections
{
    /// <summary>
    /// A box along a member: its axes are the member's direction, its facing and the direction
    /// across both. The first two corners give the extent along the facing (at the start), the
    /// last two the extent across (at the end); all four give the extent along the member.
    /// </summary>
    public class OrientedXYZBox
    {
        public OrientedXYZBox(XYZ p1, XYZ p2, XYZ p3, XYZ p4, XYZ facing, XYZ perpendicular, bool isNotVerticalElement)
        {
            Facing = facing.Normalize();
            Perpendicular = perpendicular.Normalize();
            Along = Facing.CrossProduct(Perpendicular);
            var along = new[] { p1.DotProduct(Along), p2.DotProduct(Along), p3.DotProduct(Along), p4.DotProduct(Along) };
            Min = new XYZ(Math.Min(Math.Min(along[0], along[1]), Math.Min(along[2], along[3])),
                Math.Min(p1.DotProduct(Facing), p2.DotProduct(Facing)), Math.Min(p3.DotProduct(Perpendicular), p4.DotProduct(Perpendicular)));
            Max = new XYZ(Math.Max(Math.Max(along[0], along[1]), Math.Max(along[2], along[3])),
                Math.Max(p1.DotProduct(Facing), p2.DotProduct(Facing)), Math.Max(p3.DotProduct(Perpendicular), p4.DotProduct(Perpendicular)));
        }

        public XYZ Along { get; }

        public XYZ Facing { get; }

        public XYZ Perpendicular { get; }

        /// <summary>The lower corner in box coordinates (along, facing, across).</summary>
        public XYZ Min { get; }

        /// <summary>The upper corner in box coordinates (along, facing, across).</summary>
        public XYZ Max { get; }

        /// <summary>A point's box coordinates (along, facing, across).</summary>
        public XYZ ToBox(XYZ point) => new XYZ(point.DotProduct(Along), point.DotProduct(Facing), point.DotProduct(Perpendicular));

        /// <summary>Whether the point lies in the box or on its faces.</summary>
        public bool Contains(XYZ point)
        {
            XYZ p = ToBox(point);
            for (int axis = 0; axis < 3; axis++)
            {
                if (p[axis] < Min[axis] - OrientedXyzBoxUtils.Tolerance || p[axis] > Max[axis] + OrientedXyzBoxUtils.Tolerance)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The model point of box coordinates.</summary>
        public XYZ FromBox(double along, double facing, double across) => Along * along + Facing * facing + Perpendicular * across;

        /// <summary>Draws the twelve edges of the box as model lines, each on the plane of a face it bounds.</summary>
        public void DrawBox(Document doc)
        {
            var edges = new List<Line>();
            for (int a = 0; a < 2; a++)
            {
                for (int b = 0; b < 2; b++)
                {
                    double u = a == 0 ? Min.X : Max.X, v = a == 0 ? Min.Y : Max.Y, w = b == 0 ? Min.Z : Max.Z;
                    edges.Add(Line.CreateBound(FromBox(Min.X, v, w), FromBox(Max.X, v, w)));
                    edges.Add(Line.CreateBound(FromBox(u, Min.Y, w), FromBox(u, Max.Y, w)));
                    edges.Add(Line.CreateBound(FromBox(u, (a == 0) == (b == 0) ? Min.Y : Max.Y, Min.Z), FromBox(u, (a == 0) == (b == 0) ? Min.Y : Max.Y, Max.Z)));
                }
            }
            foreach (Line edge in edges)
            {
                XYZ normal = edge.Direction.CrossProduct(Along).IsZeroLength() ? Facing : Along;
                doc.Create.NewModelCurve(edge, SketchPlane.Create(doc, Plane.CreateByNormalAndOrigin(normal, edge.GetEndPoint(0))));
            }
        }
    }
}
