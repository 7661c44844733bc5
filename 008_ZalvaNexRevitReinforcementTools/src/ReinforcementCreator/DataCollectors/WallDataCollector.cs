using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry.DataClasses;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// One reinforced layer of a wall (a part of the wall) seen from one of its faces. The layer's outline
    /// (with the doors that stand on the wall base cut into it) and its openings are kept in the face's frame:
    /// u along HorizontalDirection from the layer's left end, v up from the wall base. "On plane" geometry lies
    /// on the plane parallel to the face at planeDist inside the concrete. Loops run counter-clockwise about
    /// WallNormal (HorizontalDirection x VerticalDirection = WallNormal): a bottom side runs along
    /// HorizontalDirection, a right side up, a top side back and a left side down. Arguments are (offset, planeDist).
    /// </summary>
    public class WallDataCollector
    {
        private const double Tolerance = 1e-6;

        private readonly Wall _wall;
        private readonly XYZ _origin;
        private readonly double _layerWidth;
        private readonly double _length;
        private readonly double _height;
        private readonly double _baseZ;
        private readonly List<double[]> _outline = new List<double[]>();
        private readonly List<double[]> _outlineWithoutDoors;
        private readonly List<int> _doorNotches = new List<int>();
        private readonly List<List<double[]>> _openings = new List<List<double[]>>();
        private readonly List<bool> _openingIsDoor = new List<bool>();

        public WallDataCollector(Element part, HostObjectLayerConfigVM layerInfo, LayerSideName layerSideName, bool removeInserts)
        {
            var wallPart = (Part)part;
            Doc = part.Document;
            LayerSideName = layerSideName;
            var wall = (Wall)Doc.GetElement(wallPart.GetSourceElementIds().First().HostElementId);
            _wall = wall;
            var layers = wall.WallType.GetCompoundStructure().GetLayers();
            int layerIndex = GetLayerIndex(wallPart);
            double depthBefore = layers.Take(layerIndex).Sum(l => l.Width);
            _layerWidth = layers[layerIndex].Width;

            WallNormal = wall.Orientation;
            VerticalDirection = XYZ.BasisZ;
            HorizontalDirection = VerticalDirection.CrossProduct(WallNormal);
            FaceNormal = layerSideName == LayerSideName.Internal ? WallNormal.Negate() : WallNormal;

            Curve location = ((LocationCurve)wall.Location).Curve;
            XYZ start = location.GetEndPoint(0);
            XYZ end = location.GetEndPoint(1);
            XYZ left = (end - start).DotProduct(HorizontalDirection) > 0 ? start : end;
            _length = Math.Abs((end - start).DotProduct(HorizontalDirection));
            _height = wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble();
            _baseZ = Math.Min(start.Z, end.Z);
            double faceDepth = layerSideName == LayerSideName.Internal ? depthBefore + _layerWidth : depthBefore;
            _origin = new XYZ(left.X, left.Y, _baseZ) + WallNormal * (wall.Width / 2 - faceDepth);

            var notches = new List<double[]>();
            foreach (ElementId id in wall.FindInserts(true, false, false, false))
            {
                var insert = (FamilyInstance)Doc.GetElement(id);
                bool isDoor = insert.Category?.Id.IntegerValue == (int)BuiltInCategory.OST_Doors;
                if (!isDoor && insert.Category?.Id.IntegerValue != (int)BuiltInCategory.OST_Windows)
                {
                    // Inserts that are neither doors nor windows cut nothing; they go when asked.
                    if (removeInserts)
                        Doc.Delete(id);
                    continue;
                }
                XYZ point = ((LocationPoint)insert.Location).Point;
                double u = (point - _origin).DotProduct(HorizontalDirection);
                double a = Math.Max(0, u - GetSize(insert, BuiltInParameter.FAMILY_WIDTH_PARAM) / 2);
                double b = Math.Min(_length, u + GetSize(insert, BuiltInParameter.FAMILY_WIDTH_PARAM) / 2);
                double bottom = point.Z - _baseZ + GetSize(insert, BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM);
                double top = Math.Min(_height, bottom + GetSize(insert, BuiltInParameter.FAMILY_HEIGHT_PARAM));
                if (bottom <= Tolerance)
                {
                    notches.Add(new[] { a, b, top });
                }
                else
                {
                    _openings.Add(new List<double[]> { new[] { a, bottom }, new[] { b, bottom }, new[] { b, top }, new[] { a, top } });
                    _openingIsDoor.Add(isDoor);
                }
            }

            _outlineWithoutDoors = new List<double[]> { new[] { 0.0, 0.0 }, new[] { _length, 0.0 }, new[] { _length, _height }, new[] { 0.0, _height } };
            _outline.Add(new[] { 0.0, 0.0 });
            foreach (var notch in notches.OrderBy(n => n[0]))
            {
                // The notch's left jamb is the outline edge that starts at the next vertex.
                _doorNotches.Add(_outline.Count);
                _outline.Add(new[] { notch[0], 0.0 });
                _outline.Add(new[] { notch[0], notch[2] });
                _outline.Add(new[] { notch[1], notch[2] });
                _outline.Add(new[] { notch[1], 0.0 });
            }
            _outline.AddRange(_outlineWithoutDoors.Skip(1));
        }

        public XYZ WallNormal { get; }

        public XYZ FaceNormal { get; }

        public XYZ HorizontalDirection { get; }

        public XYZ VerticalDirection { get; }

        public LayerSideName LayerSideName { get; }

        public Document Doc { get; }

        public double GetLayerWidth() => _layerWidth;

        public double GetLayerLength() => _length;

        public double GetLayerMaxHeight() => _height;

        public double GetWallLowestPointValue() => _baseZ;

        public double GetWallHighestPointValue() => _baseZ + _height;

        /// <summary>Horizontal line over the layer's length on the plane and at the height of the curve's start.</summary>
        public Curve GetLocationCurveOnPlane(Curve curve)
        {
            XYZ point = curve.GetEndPoint(0);
            double v = point.Z - _baseZ;
            double planeDist = (point - _origin).DotProduct(FaceNormal.Negate());
            return Line.CreateBound(ToPoint(0, v, planeDist), ToPoint(_length, v, planeDist));
        }

        public CurveLoop GetPerimeterProfileOnPlane(double planeDist, bool withoutDoors = false) =>
            CurveLoop.Create(ToCurves(withoutDoors ? _outlineWithoutDoors : _outline, planeDist));

        /// <summary>The outline shrunk by the offset.</summary>
        public CurveLoop GetOffsetInsideWallPerimeterOnPlane(double offset, double planeDist, bool withoutDoors = false) =>
            CurveLoop.Create(ToCurves(Offset(withoutDoors ? _outlineWithoutDoors : _outline, offset), planeDist));

        public List<List<Curve>> GetOpeningsCurvesOnPlane(double planeDist) =>
            _openings.Select(o => ToCurves(o, planeDist)).ToList();

        /// <summary>The openings grown by the offset into the concrete.</summary>
        public List<List<Curve>> GetOffsetOpeningsCurvesOnPlane(double offset, double planeDist) =>
            _openings.Select(o => ToCurves(Offset(o, -offset), planeDist)).ToList();

        public List<OpeningProfile> GetOpeningsProfilesOnPlane(double planeDist) =>
            GetOpeningsCurvesOnPlane(planeDist).Select(c => new OpeningProfile(c[0], c[1], c[2], c[3])).ToList();

        /// <summary>
        /// Stop lines of the bars: the outline at endCover inside and the openings grown by endCover. A bar
        /// running at edgeCover along one of them is parallel to it and is not stopped by it.
        /// </summary>
        public List<Curve> GetOffsetWallPerimeterAndOpeningsCuttingCurvesOnPlane(double edgeCover, double endCover, double planeDist, bool withoutDoors)
        {
            var curves = GetOffsetInsideWallPerimeterOnPlane(endCover, planeDist, withoutDoors).ToList();
            curves.AddRange(GetOffsetOpeningsCurvesOnPlane(endCover, planeDist).SelectMany(c => c));
            return curves;
        }

        /// <summary>
        /// Stop lines of the bars of one opening (its index counts door openings only unless excludeDoors): the
        /// outline shrunk and the other openings grown by the cover.
        /// </summary>
        public List<Curve> GetCuttingCurvesForOpeningsRebarCurveOnPlane(double cover, double planeDist, int openingIndex, bool excludeDoors)
        {
            var curves = GetOffsetInsideWallPerimeterOnPlane(cover, planeDist).ToList();
            curves.AddRange(GetOpeningsCuttingCurvesForOpeningsRebarCurveOnPlane(cover, planeDist, openingIndex, excludeDoors));
            return curves;
        }

        /// <summary>
        /// Each curve of a loop (or of an open chain, whose ends then have no neighbour) with its neighbours'
        /// data. The loop runs counter-clockwise about WallNormal.
        /// </summary>
        public List<RebarCurve> GetRebarCurves(List<Curve> loop, bool isOpenChain = false)
        {
            var result = new List<RebarCurve>();
            for (int i = 0; i < loop.Count; i++)
            {
                Curve curve = loop[i];
                XYZ vector = (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
                bool hasPrev = !isOpenChain || i > 0;
                bool hasNext = !isOpenChain || i < loop.Count - 1;
                Curve prev = loop[(i + loop.Count - 1) % loop.Count];
                Curve next = loop[(i + 1) % loop.Count];
                XYZ prevVector = hasPrev ? (prev.GetEndPoint(1) - prev.GetEndPoint(0)).Normalize() : vector;
                XYZ nextVector = hasNext ? (next.GetEndPoint(1) - next.GetEndPoint(0)).Normalize() : vector;
                result.Add(new RebarCurve
                {
                    Curve = curve,
                    CurVector = vector,
                    PrevVector = prevVector,
                    NextVector = nextVector,
                    PrevAngle = hasPrev ? vector.AngleOnPlaneTo(prevVector.Negate(), WallNormal) : Math.PI,
                    NextAngle = hasNext ? nextVector.AngleOnPlaneTo(vector.Negate(), WallNormal) : Math.PI,
                    CrossVector = vector.CrossProduct(WallNormal).Normalize(),
                    Side = GetSide(vector),
                    OriginMidPoint = curve.Evaluate(0.5, true)
                });
            }
            return result;
        }

        /// <summary>
        /// For each door standing on the wall base, its right jamb, head and left jamb as an open chain running
        /// round the door (against the outline), taken from the outline shrunk by the offset so that the
        /// midpoints match the outline's curves at that offset.
        /// </summary>
        public List<List<RebarCurve>> GetPerimeterDoorCurves(double planeDist, double offset = 0)
        {
            var outline = ToCurves(Offset(_outline, offset), planeDist);
            return _doorNotches.Select(k => GetRebarCurves(
                new List<Curve> { outline[k + 2].CreateReversed(), outline[k + 1].CreateReversed(), outline[k].CreateReversed() },
                true)).ToList();
        }

        /// <summary>For each door opening (a door above the wall base), its loop.</summary>
        public List<List<RebarCurve>> GetOpeningsDoorCurves(double planeDist) =>
            Enumerable.Range(0, _openings.Count).Where(i => _openingIsDoor[i])
                .Select(i => GetRebarCurves(ToCurves(_openings[i], planeDist))).ToList();

        private PositionName GetSide(XYZ vector)
        {
            double along = vector.DotProduct(HorizontalDirection);
            double up = vector.DotProduct(VerticalDirection);
            if (Math.Abs(along) >= Math.Abs(up))
                return along < 0 ? PositionName.Top : PositionName.Bottom;
            return up > 0 ? PositionName.Right : PositionName.Left;
        }

        private XYZ ToPoint(double u, double v, double planeDist) =>
            _origin + HorizontalDirection * u + VerticalDirection * v - FaceNormal * planeDist;

        private List<Curve> ToCurves(List<double[]> loop, double planeDist)
        {
            var curves = new List<Curve>();
            for (int i = 0; i < loop.Count; i++)
            {
                double[] a = loop[i];
                double[] b = loop[(i + 1) % loop.Count];
                curves.Add(Line.CreateBound(ToPoint(a[0], a[1], planeDist), ToPoint(b[0], b[1], planeDist)));
            }
            return curves;
        }

        /// <summary>Moves every side of a counter-clockwise loop to its left (inwards) by the offset; a negative offset grows it.</summary>
        private static List<double[]> Offset(List<double[]> loop, double offset)
        {
            int count = loop.Count;
            var lines = new List<double[]>();
            for (int i = 0; i < count; i++)
            {
                double[] a = loop[i];
                double[] b = loop[(i + 1) % count];
                double dx = b[0] - a[0], dy = b[1] - a[1];
                double length = Math.Sqrt(dx * dx + dy * dy);
                dx /= length;
                dy /= length;
                lines.Add(new[] { a[0] - dy * offset, a[1] + dx * offset, dx, dy });
            }
            var result = new List<double[]>();
            for (int i = 0; i < count; i++)
            {
                double[] p = lines[(i + count - 1) % count];
                double[] q = lines[i];
                double denom = p[2] * q[3] - p[3] * q[2];
                if (Math.Abs(denom) < 1e-12)
                {
                    result.Add(new[] { q[0], q[1] });
                    continue;
                }
                double t = ((q[0] - p[0]) * q[3] - (q[1] - p[1]) * q[2]) / denom;
                result.Add(new[] { p[0] + p[2] * t, p[1] + p[3] * t });
            }
            return result;
        }

        /// <summary>Unit diagonal in the face's plane pointing left and up.</summary>
        public XYZ NorthWestDirection => (VerticalDirection - HorizontalDirection).Normalize();

        /// <summary>Unit diagonal in the face's plane pointing left and down.</summary>
        public XYZ SouthWestDirection => (HorizontalDirection + VerticalDirection).Negate().Normalize();

        /// <summary>The layer's location line at its mid-thickness at the wall base, from its left end to its right end.</summary>
        public Curve GetLayerCenterCurve() =>
            Line.CreateBound(ToPoint(0, 0, _layerWidth / 2), ToPoint(_length, 0, _layerWidth / 2));

        public CurveLoop GetPerimeterProfileOnPlaneWithoutDoors(double planeDist) => GetPerimeterProfileOnPlane(planeDist, true);

        public CurveLoop GetOffsetInsideWallPerimeterOnPlaneWithoutDoors(double offset, double planeDist) =>
            GetOffsetInsideWallPerimeterOnPlane(offset, planeDist, true);

        /// <summary>The openings that are not doors.</summary>
        public List<List<Curve>> GetOpeningsCurvesOnPlaneWithoutDoors(double planeDist) =>
            GetOffsetOpeningsCurvesOnPlaneWithoutDoors(0, planeDist);

        /// <summary>The openings that are not doors, grown by the offset into the concrete.</summary>
        public List<List<Curve>> GetOffsetOpeningsCurvesOnPlaneWithoutDoors(double offset, double planeDist) =>
            Enumerable.Range(0, _openings.Count).Where(i => !_openingIsDoor[i])
                .Select(i => ToCurves(Offset(_openings[i], -offset), planeDist)).ToList();

        /// <summary>For each opening, its side of the given name (a one-curve list).</summary>
        public List<List<Curve>> GetOpeningsCurvesOnPlaneByPositionName(PositionName positionName, double planeDist) =>
            GetOpeningsCurvesOnPlane(planeDist).Select(loop => GetRebarCurves(loop)
                .Where(c => c.Side == positionName).Select(c => c.Curve).ToList()).ToList();

        /// <summary>
        /// Stop lines of the bars of one opening (its index counts door openings only unless excludeDoors) that
        /// other openings set: the other openings grown by the cover.
        /// </summary>
        public List<Curve> GetOpeningsCuttingCurvesForOpeningsRebarCurveOnPlane(double cover, double planeDist, int openingIndex, bool excludeDoors)
        {
            var indexes = Enumerable.Range(0, _openings.Count).Where(i => !excludeDoors || !_openingIsDoor[i]).ToList();
            int own = indexes[openingIndex];
            return Enumerable.Range(0, _openings.Count).Where(i => i != own)
                .SelectMany(i => ToCurves(Offset(_openings[i], -cover), planeDist)).ToList();
        }

        /// <summary>
        /// Stop lines of a diagonal at a corner or of a U-bar at an edge: the outline shrunk and the openings
        /// grown by the cover, without the edges that have the given point as their midpoint or end point.
        /// </summary>
        public List<Curve> GetAllCuttingCurvesForDiagonalOrUBar(double cover, double planeDist, XYZ point)
        {
            var loops = new List<List<double[]>> { _outline };
            loops.AddRange(_openings);
            var curves = new List<Curve>();
            foreach (var loop in loops)
            {
                var edges = ToCurves(loop, planeDist);
                var stops = ToCurves(Offset(loop, loop == _outline ? cover : -cover), planeDist);
                for (int i = 0; i < edges.Count; i++)
                {
                    Curve edge = edges[i];
                    if (!edge.Evaluate(0.5, true).IsAlmostEqualTo(point, Tolerance) && !edge.GetEndPoint(0).IsAlmostEqualTo(point, Tolerance)
                        && !edge.GetEndPoint(1).IsAlmostEqualTo(point, Tolerance))
                        curves.Add(stops[i]);
                }
            }
            return curves;
        }

        /// <summary>The outline shrunk and the openings grown by the offset, as closed loops (the outline first).</summary>
        public List<List<Curve>> GetPerimeterAndOpeningsOffsetClosedCurvesOnPlane(double offset, double planeDist)
        {
            var loops = new List<List<Curve>> { GetOffsetInsideWallPerimeterOnPlane(offset, planeDist).ToList() };
            loops.AddRange(GetOffsetOpeningsCurvesOnPlane(offset, planeDist));
            return loops;
        }

        /// <summary>
        /// The wall's rebar cover at its exterior face, its interior face and its other faces: the distance of the cover
        /// type its parameter holds (0 when not set).
        /// </summary>
        public double ModelExteriorCover => GetCover(BuiltInParameter.CLEAR_COVER_EXTERIOR);

        public double ModelInteriorCover => GetCover(BuiltInParameter.CLEAR_COVER_INTERIOR);

        public double ModelOtherCover => GetCover(BuiltInParameter.CLEAR_COVER_OTHER);

        private double GetCover(BuiltInParameter parameter) =>
            (Doc.GetElement(_wall.get_Parameter(parameter)?.AsElementId() ?? ElementId.InvalidElementId) as RebarCoverType)?.CoverDistance ?? 0;

        /// <summary>A size of a door or window: its parameter, else its type's.</summary>
        private static double GetSize(FamilyInstance insert, BuiltInParameter parameter) =>
            (insert.get_Parameter(parameter) ?? insert.Symbol.get_Parameter(parameter)).AsDouble();

        /// <summary>The index of the part's layer in its wall's compound structure (its DPART_LAYER_INDEX counts from 1).</summary>
        public static int GetLayerIndex(Part part) => int.Parse(part.get_Parameter(BuiltInParameter.DPART_LAYER_INDEX).AsString()) - 1;

        /// <summary>The wall's whole width, all its layers.</summary>
        public double GetAllWidth() => _wall.Width;

        /// <summary>The wall's location line at the base, in its own direction, moved to the exterior face.</summary>
        public Curve GetWallExteriorLine() => GetLocationCurveMoved(_wall.Width / 2);

        /// <summary>The wall's location line at the base, in its own direction, moved to the interior face.</summary>
        public Curve GetWallInteriorLine() => GetLocationCurveMoved(-_wall.Width / 2);

        /// <summary>The layer as a solid: its outline with the openings as holes, swept through the layer's width.</summary>
        public Solid GetPartSolid()
        {
            var loops = new List<CurveLoop> { GetPerimeterProfileOnPlane(0) };
            loops.AddRange(GetOpeningsCurvesOnPlane(0).Select(CurveLoop.Create));
            return GeometryCreationUtilities.CreateExtrusionGeometry(loops, FaceNormal.Negate(), _layerWidth);
        }

        private Curve GetLocationCurveMoved(double distance)
        {
            Curve location = ((LocationCurve)_wall.Location).Curve;
            XYZ shift = WallNormal * distance + XYZ.BasisZ * (_baseZ - location.GetEndPoint(0).Z);
            return Line.CreateBound(location.GetEndPoint(0) + shift, location.GetEndPoint(1) + shift);
        }
    }
}
