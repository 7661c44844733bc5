// Stand-in for Revit's CurveLoop (RevitAPI stub): an ordered chain of curves.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves = new List<Curve>();

        public static CurveLoop Create(IList<Curve> curves)
        {
            var loop = new CurveLoop();
            foreach (Curve curve in curves)
            {
                loop.Append(curve);
            }
            return loop;
        }

        /// <summary>
        /// The loop offset in its plane: a positive distance moves each curve along its tangent crossed with the normal
        /// (outwards for a loop counter-clockwise about the normal); neighbouring lines are cut or extended to meet.
        /// </summary>
        public static CurveLoop CreateViaOffset(CurveLoop original, double offsetDist, XYZ normal)
        {
            List<Curve> curves = original.Select(c => c.Offset(offsetDist, normal)).ToList();
            int count = curves.Count;
            return Create(curves.Select((c, i) => c is Line ? Line.CreateBound(Corner(curves[(i + count - 1) % count], c) ?? c.GetEndPoint(0),
                Corner(c, curves[(i + 1) % count]) ?? c.GetEndPoint(1)) : c).ToList());
        }

        /// <summary>Where two lines that cross meet, or null (parallel lines, and arcs, which meet their neighbours at their ends).</summary>
        private static XYZ Corner(Curve first, Curve second)
        {
            if (!(first is Line a) || !(second is Line b))
            {
                return null;
            }
            XYZ cross = a.Direction.CrossProduct(b.Direction);
            return cross.IsZeroLength() ? null
                : b.Origin + b.Direction * ((b.Origin - a.Origin).CrossProduct(a.Direction).DotProduct(cross) / cross.DotProduct(cross));
        }

        /// <summary>A copy of the loop moved by the transform.</summary>
        public static CurveLoop CreateViaTransform(CurveLoop loop, Transform transform) =>
            Create(loop.Select(c => c.CreateTransformed(transform)).ToList());

        public void Append(Curve curve) => _curves.Add(curve);

        public int NumberOfCurves() => _curves.Count;

        public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
