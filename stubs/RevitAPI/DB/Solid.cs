// Stand-in for Revit's Solid (RevitAPI stub): a union of prisms, each an extrusion of planar loops of lines and arcs
// (an outer loop and its holes) along a direction by a depth. Lines are clipped against it exactly; the volume of a
// union adds the volumes of its prisms, as if they did not overlap. Its faces are the prisms' end faces (the loops at
// the start and at the end of the sweep); the side faces are left out.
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

        /// <summary>
        /// A prism: planar loops (outer and holes, even-odd) of lines and arcs swept along a unit direction by a depth.
        /// A loop is its vertices, each the start of an edge; an arc edge also keeps its centre, radius, middle point and
        /// angle, and bounds with its chord a circular segment that the even-odd rule adds to the polygon of the chords.
        /// </summary>
        internal class Prism
        {
            private readonly XYZ _origin;
            private readonly XYZ _u;
            private readonly XYZ _v;
            private readonly XYZ _direction;
            private readonly double _depth;
            private readonly List<List<double[]>> _loops;
            private readonly List<List<double[]>> _arcs;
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
                _arcs = loops.Select(l => l.Select(c => c is Arc arc ? To2D(arc.Center).Concat(To2D(arc.Evaluate(0.5, true)))
                    .Concat(new[] { arc.Radius, arc.Length / arc.Radius }).ToArray() : null).ToList()).ToList();
                _profile = loops;
            }

            /// <summary>The face at the start of the sweep and the one at its end, their loops counter-clockwise about their normals.</summary>
            public IEnumerable<Face> EndFaces()
            {
                bool counterClockwise = Area(0) > 0;
                yield return new PlanarFace(_direction.Negate(), Loops(XYZ.Zero, !counterClockwise));
                yield return new PlanarFace(_direction, Loops(_direction * _depth, counterClockwise));
            }

            private IList<CurveLoop> Loops(XYZ shift, bool keepSense) => _profile
                .Select(l => CurveLoop.CreateViaTransform(keepSense ? l : CurveLoop.Create(l.Reverse().Select(c => c.CreateReversed()).ToList()),
                    Transform.CreateTranslation(shift)))
                .ToList();

            public double Volume => Math.Abs(Enumerable.Range(0, _loops.Count).Sum(Area)) * _depth;

            private double[] To2D(XYZ p)
            {
                XYZ d = p - _origin;
                return new[] { d.DotProduct(_u), d.DotProduct(_v) };
            }

            /// <summary>The signed area of the loop: the polygon of its vertices and the circular segments of its arcs.</summary>
            private double Area(int index) => Area(_loops[index]) + ArcsArea(_loops[index], _arcs[index]);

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

            /// <summary>The signed areas of the circular segments between the arcs and their chords.</summary>
            private static double ArcsArea(List<double[]> loop, List<double[]> arcs) =>
                arcs.Select((arc, i) => arc == null ? 0 : -Math.Sign(Side(loop[i], loop[(i + 1) % loop.Count], arc[2], arc[3]))
                    * arc[4] * arc[4] / 2 * (arc[5] - Math.Sin(arc[5]))).Sum();

            /// <summary>The cross product of b - a and (x, y) - a: positive left of a to b.</summary>
            private static double Side(double[] a, double[] b, double x, double y) => (b[0] - a[0]) * (y - a[1]) - (b[1] - a[1]) * (x - a[0]);

            /// <summary>The point lies on the arc's side of its chord a-b (the chord's own line counts as that side).</summary>
            private static bool OnArcSide(double[] a, double[] b, double[] arc, double x, double y) =>
                Side(a, b, x, y) * Math.Sign(Side(a, b, arc[2], arc[3])) >= -1e-12;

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
                for (int l = 0; l < _loops.Count; l++)
                {
                    var loop = _loops[l];
                    for (int i = 0; i < loop.Count; i++)
                    {
                        double[] a = loop[i];
                        double[] b = loop[(i + 1) % loop.Count];
                        double[] arc = _arcs[l][i];
                        if (arc != null)
                        {
                            cuts.AddRange(CircleCuts(p, q, arc).Where(t => t > tMin && t < tMax
                                && OnArcSide(a, b, arc, p[0] + (q[0] - p[0]) * t, p[1] + (q[1] - p[1]) * t)));
                            continue;
                        }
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

            /// <summary>Parameters along p-q where its line crosses the arc's circle.</summary>
            private static IEnumerable<double> CircleCuts(double[] p, double[] q, double[] arc)
            {
                double dx = q[0] - p[0], dy = q[1] - p[1], fx = p[0] - arc[0], fy = p[1] - arc[1];
                double a = dx * dx + dy * dy, b = 2 * (fx * dx + fy * dy), c = fx * fx + fy * fy - arc[4] * arc[4];
                double discriminant = b * b - 4 * a * c;
                return a < 1e-24 || discriminant < 0 ? new double[0]
                    : new[] { (-b - Math.Sqrt(discriminant)) / (2 * a), (-b + Math.Sqrt(discriminant)) / (2 * a) };
            }

            /// <summary>Even-odd test; a point on an edge counts as inside.</summary>
            private bool Contains(double[] point)
            {
                bool inside = false;
                for (int l = 0; l < _loops.Count; l++)
                {
                    var loop = _loops[l];
                    for (int i = 0; i < loop.Count; i++)
                    {
                        double[] a = loop[i];
                        double[] b = loop[(i + 1) % loop.Count];
                        double[] arc = _arcs[l][i];
                        if (arc != null && OnArcSide(a, b, arc, point[0], point[1]))
                        {
                            double distance = Math.Sqrt(Math.Pow(point[0] - arc[0], 2) + Math.Pow(point[1] - arc[1], 2)) - arc[4];
                            if (Math.Abs(distance) < 1e-7)
                            {
                                return true;
                            }
                            inside ^= distance < 0;
                        }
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
