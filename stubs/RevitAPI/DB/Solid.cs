// Stand-in for Revit's Solid (RevitAPI stub): a union of prisms, each an extrusion of planar loops (an outer
// loop and its holes) along a direction by a depth. Curves are clipped against it exactly; the volume of a union
// adds the volumes of its prisms, as if they did not overlap. Its faces are the prisms' end faces (the loops at the
// start and at the end of the sweep); the side faces are left out.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Solid : GeometryObject
    {
        private const double Eps = 1e-9;

        internal Solid(IEnumerable<Prism> prisms)
        {
            Prisms = prisms.ToList();
        }

        internal List<Prism> Prisms { get; }

        public double Volume => Prisms.Sum(p => p.Volume);

        public FaceArray Faces => new FaceArray(Prisms.SelectMany(p => p.EndFaces()));

        /// <summary>The parts of the line inside the solid, in the line's direction and order.</summary>
        public SolidCurveIntersection IntersectWithCurve(Curve curve, SolidCurveIntersectionOptions options)
        {
            XYZ start = curve.GetEndPoint(0);
            XYZ end = curve.GetEndPoint(1);
            var intervals = Prisms.SelectMany(p => p.Inside(start, end)).OrderBy(i => i.Item1).ToList();
            var merged = new List<Tuple<double, double>>();
            foreach (var interval in intervals)
            {
                if (merged.Count > 0 && interval.Item1 <= merged[merged.Count - 1].Item2 + Eps)
                {
                    var last = merged[merged.Count - 1];
                    merged[merged.Count - 1] = Tuple.Create(last.Item1, Math.Max(last.Item2, interval.Item2));
                }
                else
                {
                    merged.Add(interval);
                }
            }
            var segments = new List<Curve>();
            foreach (var interval in merged)
            {
                XYZ a = start + (end - start) * interval.Item1;
                XYZ b = start + (end - start) * interval.Item2;
                if (a.DistanceTo(b) >= Line.ShortCurveTolerance)
                {
                    segments.Add(Line.CreateBound(a, b));
                }
            }
            return new SolidCurveIntersection(segments);
        }

        /// <summary>A prism: planar loops (outer and holes, even-odd) swept along a unit direction by a depth.</summary>
        internal class Prism
        {
            private readonly XYZ _origin;
            private readonly XYZ _u;
            private readonly XYZ _v;
            private readonly XYZ _direction;
            private readonly double _depth;
            private readonly List<List<double[]>> _loops;
            private readonly IList<CurveLoop> _profile;

            public Prism(IList<CurveLoop> loops, XYZ direction, double depth)
            {
                _direction = direction.Normalize();
                _depth = depth;
                XYZ origin = loops[0].First().GetEndPoint(0);
                _origin = origin;
                XYZ seed = Math.Abs(_direction.Z) < 0.9 ? XYZ.BasisZ : XYZ.BasisX;
                _u = seed.CrossProduct(_direction).Normalize();
                _v = _direction.CrossProduct(_u);
                _loops = loops.Select(l => l.Select(c => To2D(c.GetEndPoint(0))).ToList()).ToList();
                _profile = loops;
            }

            /// <summary>The face at the start of the sweep and the one at its end, their loops counter-clockwise about their normals.</summary>
            public IEnumerable<Face> EndFaces()
            {
                bool counterClockwise = Area(_loops[0]) > 0;
                yield return new PlanarFace(_direction.Negate(), Loops(XYZ.Zero, !counterClockwise));
                yield return new PlanarFace(_direction, Loops(_direction * _depth, counterClockwise));
            }

            private IList<CurveLoop> Loops(XYZ shift, bool keepSense) => _profile
                .Select(l => CurveLoop.CreateViaTransform(keepSense ? l : CurveLoop.Create(l.Reverse().Select(c => c.CreateReversed()).ToList()),
                    Transform.CreateTranslation(shift)))
                .ToList();

            public double Volume => Math.Abs(_loops.Sum(Area)) * _depth;

            private double[] To2D(XYZ p)
            {
                XYZ d = p - _origin;
                return new[] { d.DotProduct(_u), d.DotProduct(_v) };
            }

            private static double Area(List<double[]> loop)
            {
                double area = 0;
                for (int i = 0; i < loop.Count; i++)
                {
                    double[] a = loop[i];
                    double[] b = loop[(i + 1) % loop.Count];
                    area += a[0] * b[1] - b[0] * a[1];
                }
                return area / 2;
            }

            /// <summary>Parameter intervals (0..1 along start-end) of the segment inside this prism.</summary>
            public IEnumerable<Tuple<double, double>> Inside(XYZ start, XYZ end)
            {
                double h0 = (start - _origin).DotProduct(_direction);
                double h1 = (end - _origin).DotProduct(_direction);
                double tMin = 0, tMax = 1;
                if (Math.Abs(h1 - h0) < Eps)
                {
                    if (h0 < -Eps || h0 > _depth + Eps)
                    {
                        yield break;
                    }
                }
                else
                {
                    double ta = (0 - h0) / (h1 - h0);
                    double tb = (_depth - h0) / (h1 - h0);
                    tMin = Math.Max(0, Math.Min(ta, tb));
                    tMax = Math.Min(1, Math.Max(ta, tb));
                    if (tMax - tMin < Eps)
                    {
                        yield break;
                    }
                }
                double[] p = To2D(start);
                double[] q = To2D(end);
                var cuts = new List<double> { tMin, tMax };
                foreach (var loop in _loops)
                {
                    for (int i = 0; i < loop.Count; i++)
                    {
                        double[] a = loop[i];
                        double[] b = loop[(i + 1) % loop.Count];
                        double rx = q[0] - p[0], ry = q[1] - p[1], sx = b[0] - a[0], sy = b[1] - a[1];
                        double denom = rx * sy - ry * sx;
                        if (Math.Abs(denom) < 1e-12)
                        {
                            continue;
                        }
                        double t = ((a[0] - p[0]) * sy - (a[1] - p[1]) * sx) / denom;
                        double s = ((a[0] - p[0]) * ry - (a[1] - p[1]) * rx) / denom;
                        if (s >= -Eps && s <= 1 + Eps && t > tMin && t < tMax)
                        {
                            cuts.Add(t);
                        }
                    }
                }
                cuts.Sort();
                for (int i = 0; i + 1 < cuts.Count; i++)
                {
                    double a = cuts[i], b = cuts[i + 1];
                    if (b - a < Eps)
                    {
                        continue;
                    }
                    double m = (a + b) / 2;
                    if (Contains(new[] { p[0] + (q[0] - p[0]) * m, p[1] + (q[1] - p[1]) * m }))
                    {
                        yield return Tuple.Create(a, b);
                    }
                }
            }

            /// <summary>Even-odd test; a point on an edge counts as inside.</summary>
            private bool Contains(double[] point)
            {
                bool inside = false;
                foreach (var loop in _loops)
                {
                    for (int i = 0; i < loop.Count; i++)
                    {
                        double[] a = loop[i];
                        double[] b = loop[(i + 1) % loop.Count];
                        double cross = (b[0] - a[0]) * (point[1] - a[1]) - (b[1] - a[1]) * (point[0] - a[0]);
                        double dot = (point[0] - a[0]) * (point[0] - b[0]) + (point[1] - a[1]) * (point[1] - b[1]);
                        if (Math.Abs(cross) < 1e-7 && dot <= 1e-12)
                        {
                            return true;
                        }
                        if ((a[1] > point[1]) != (b[1] > point[1])
                            && point[0] < a[0] + (b[0] - a[0]) * (point[1] - a[1]) / (b[1] - a[1]))
                        {
                            inside = !inside;
                        }
                    }
                }
                return inside;
            }
        }
    }
}
