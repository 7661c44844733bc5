using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry;
using ZalvaNex.Geometry.DataClasses;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools
{
    /// <summary>Builds, moves, trims and filters the curves of bars. A bar is a list of connected curves.</summary>
    public static class CurveShapeGenerator
    {
        #region Parts

        /// <summary>
        /// Divides the wall into parts (inside the caller's sub-transaction) and returns the part of the
        /// configured layer, by default of the first core layer.
        /// </summary>
        public static Element GetPartByElement(Document doc, Element wall, HostObjectLayerConfigVM layerInfo)
        {
            PartUtils.CreateParts(doc, new List<ElementId> { wall.Id });
            int layerIndex = layerInfo?.LayerIndex ?? ((Wall)wall).WallType.GetCompoundStructure().GetFirstCoreLayerIndex();
            return PartUtils.GetAssociatedParts(doc, wall.Id, false, false)
                .Select(doc.GetElement).OfType<Part>().First(p => p.LayerIndex == layerIndex);
        }

        #endregion

        #region Moving

        /// <summary>A copy of the curve moved by the distance along the direction.</summary>
        public static Curve OffsetCurveByDirection(this Curve curve, XYZ direction, double distance)
        {
            return curve.CreateTransformed(Transform.CreateTranslation(direction.Normalize() * distance));
        }

        public static List<Curve> GetCurvesOffsetByDirection(this List<Curve> curves, double distance, XYZ direction)
        {
            return curves.Select(c => OffsetCurveByDirection(c, direction, distance)).ToList();
        }

        public static List<List<Curve>> GetCurvesOffsetByDirection(this List<List<Curve>> curves, double distance, XYZ direction)
        {
            return curves.Select(c => c.GetCurvesOffsetByDirection(distance, direction)).ToList();
        }

        #endregion

        #region Opening bars

        /// <summary>For each opening, its named corner moved by the offset along the direction.</summary>
        public static List<List<XYZ>> GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
            List<OpeningProfile> profiles, double offset, XYZ direction, PositionName corner)
        {
            return profiles.Select(p => new List<XYZ> { GetCorner(p, corner).OffsetPoint(offset, direction) }).ToList();
        }

        /// <summary>BottomLeft is the left end of the bottom side, LeftBottom the bottom end of the left side, and so on.</summary>
        private static XYZ GetCorner(OpeningProfile profile, PositionName corner)
        {
            switch (corner)
            {
                case PositionName.BottomLeft: return profile.Bottom.GetEndPoint(0);
                case PositionName.BottomRight: return profile.Bottom.GetEndPoint(1);
                case PositionName.RightBottom: return profile.Right.GetEndPoint(0);
                case PositionName.RightTop: return profile.Right.GetEndPoint(1);
                case PositionName.TopRight: return profile.Top.GetEndPoint(0);
                case PositionName.TopLeft: return profile.Top.GetEndPoint(1);
                case PositionName.LeftTop: return profile.Left.GetEndPoint(0);
                case PositionName.LeftBottom: return profile.Left.GetEndPoint(1);
                default: throw new ArgumentException("Not a corner: " + corner);
            }
        }

        /// <summary>For each pair of start and end points, the line between them lengthened at both ends.</summary>
        public static List<List<Curve>> GetLengthenedCurvesFromTwoPoints(
            List<List<XYZ>> startPoints, List<List<XYZ>> endPoints, double atStart, double atEnd)
        {
            var result = new List<List<Curve>>();
            for (int i = 0; i < startPoints.Count; i++)
            {
                result.Add(startPoints[i].Select((p, j) => Line.CreateBound(p, endPoints[i][j]).LenthenCurve(atStart, atEnd)).ToList());
            }
            return result;
        }

        #endregion

        #region Trimming at stop lines

        /// <summary>
        /// The start or end half of the bar (from its end to its midpoint, in the bar's direction), cut at the
        /// first stop line it meets going out from the midpoint beyond which it leaves the checked region.
        /// </summary>
        public static List<Curve> GetBentOrStraightHalfCurveOnPlane(Curve curve, CurvePartName curvePartName,
            List<Curve> cuttingCurves, List<Curve> checkPerimeter, WallDataCollector elementData,
            RebarBarType rebarBarType, double planeDist)
        {
            XYZ middle = curve.GetMiddlePointOfCurve();
            XYZ end = curvePartName == CurvePartName.Start ? curve.GetEndPoint(0) : curve.GetEndPoint(1);
            XYZ stop = GetStopPoint(middle, end, cuttingCurves, checkPerimeter) ?? end;
            return new List<Curve>
            {
                curvePartName == CurvePartName.Start ? Line.CreateBound(stop, middle) : Line.CreateBound(middle, stop)
            };
        }

        /// <summary>The bar with its start or end cut as GetBentOrStraightHalfCurveOnPlane cuts that half.</summary>
        public static List<Curve> GetBentOrStraightCurveOnPlane(Curve curve, CurvePartName curvePartName,
            List<Curve> cuttingCurves, List<Curve> checkPerimeter, WallDataCollector elementData,
            RebarBarType rebarBarType, double planeDist)
        {
            XYZ middle = curve.GetMiddlePointOfCurve();
            XYZ start = curve.GetEndPoint(0);
            XYZ end = curve.GetEndPoint(1);
            if (curvePartName == CurvePartName.Start)
                start = GetStopPoint(middle, start, cuttingCurves, checkPerimeter) ?? start;
            else
                end = GetStopPoint(middle, end, cuttingCurves, checkPerimeter) ?? end;
            return new List<Curve> { Line.CreateBound(start, end) };
        }

        /// <summary>
        /// Going from "from" to "to", the first point on a stop line after which the rest of the segment crosses
        /// a line of the check perimeter (it leaves the concrete there); null when there is none. The check
        /// perimeter lies a little outside the stop lines, so a bar that only touches a stop line or runs on
        /// inside the concrete past its end is not cut.
        /// </summary>
        private static XYZ GetStopPoint(XYZ from, XYZ to, List<Curve> cuttingCurves, List<Curve> checkPerimeter)
        {
            foreach (double t in GetCrossings(from, to, cuttingCurves).OrderBy(t => t))
            {
                XYZ point = from + (to - from) * t;
                if (point.DistanceTo(from) >= Line.ShortCurveTolerance && point.DistanceTo(to) >= Line.ShortCurveTolerance
                    && GetCrossings(point, to, checkPerimeter).Any())
                    return point;
            }
            return null;
        }

        /// <summary>Parameters (0 excluded, 1 included) where the segment from..to meets the lines.</summary>
        private static IEnumerable<double> GetCrossings(XYZ from, XYZ to, List<Curve> lines)
        {
            XYZ direction = to - from;
            foreach (Curve line in lines)
            {
                XYZ a = line.GetEndPoint(0);
                XYZ edge = line.GetEndPoint(1) - a;
                XYZ normal = direction.CrossProduct(edge);
                double denom = normal.DotProduct(normal);
                if (denom < 1e-12 * direction.DotProduct(direction) * edge.DotProduct(edge))
                    continue;
                double t = (a - from).CrossProduct(edge).DotProduct(normal) / denom;
                double s = (a - from).CrossProduct(direction).DotProduct(normal) / denom;
                if (t > 1e-9 && t <= 1 + 1e-9 && s >= -1e-9 && s <= 1 + 1e-9 && (from + direction * t).IsTwoPointsEqual(a + edge * s))
                    yield return Math.Min(t, 1);
            }
        }

        /// <summary>Joins each start half with its end half; the two segments meeting at the midpoint become one.</summary>
        public static List<List<Curve>> GetBentOrStraightCurves(List<List<Curve>> startHalves, List<List<Curve>> endHalves)
        {
            var result = new List<List<Curve>>();
            for (int i = 0; i < startHalves.Count; i++)
            {
                var start = startHalves[i];
                var end = endHalves[i];
                var bar = start.Take(start.Count - 1).ToList();
                bar.Add(Line.CreateBound(start.Last().GetEndPoint(0), end.First().GetEndPoint(1)));
                bar.AddRange(end.Skip(1));
                result.Add(bar);
            }
            return result;
        }

        public static List<List<List<Curve>>> GetOpeningsBentOrStraightCurves(List<List<List<Curve>>> startHalves, List<List<List<Curve>>> endHalves)
        {
            return startHalves.Select((s, i) => GetBentOrStraightCurves(s, endHalves[i])).ToList();
        }

        /// <summary>The pieces of the curve inside the solid, in the curve's direction.</summary>
        public static List<Curve> GetCutCurvesBySolid(Curve curve, Solid solid)
        {
            return solid.IntersectWithCurve(curve, null).GetConnectedCutCurves();
        }

        #endregion

        #region Filters

        /// <summary>Removes, in place, the bars shorter than the minimal length (bars with no curve too).</summary>
        public static void FilterCurvesByMinLength(this List<List<Curve>> bars, double minLength)
        {
            bars.RemoveAll(b => b.Count == 0 || b.Sum(c => c.Length) < minLength);
        }

        /// <summary>Removes, in place, the short bars of each opening; the openings' lists stay.</summary>
        public static void FilterCurvesByMinLength(List<List<List<Curve>>> bars, double minLength)
        {
            bars.ForEach(b => b.FilterCurvesByMinLength(minLength));
        }

        /// <summary>The bars without those that repeat an earlier bar, in the same or the reversed direction.</summary>
        public static List<List<Curve>> CheckForEqualReverseCurves(this List<List<Curve>> bars)
        {
            var result = new List<List<Curve>>();
            foreach (var bar in bars)
            {
                if (!result.Any(kept => IsSameBar(kept, bar) || IsSameBar(kept, Reversed(bar))))
                    result.Add(bar);
            }
            return result;
        }

        private static List<Curve> Reversed(List<Curve> bar)
        {
            return bar.Select(c => c.CreateReversed()).Reverse().ToList();
        }

        internal static bool IsSameBar(List<Curve> first, IList<Curve> second)
        {
            return first.Count == second.Count && first.Zip(second, (a, b) =>
                a.GetEndPoint(0).IsTwoPointsEqual(b.GetEndPoint(0)) && a.GetEndPoint(1).IsTwoPointsEqual(b.GetEndPoint(1))).All(x => x);
        }

        /// <summary>Removes the doors whose width (the length of their head or sill) is outside [minWidth, maxWidth].</summary>
        public static void FilterDoorCurvesByDoorWidth(List<List<RebarCurve>> doors, double minWidth, double maxWidth)
        {
            doors.RemoveAll(door =>
            {
                double width = door.Where(c => c.Side == PositionName.Top || c.Side == PositionName.Bottom)
                    .Select(c => c.Curve.Length).DefaultIfEmpty(0).Max();
                return width < minWidth - PointUtils.Tolerance || width > maxWidth + PointUtils.Tolerance;
            });
        }

        #endregion

        #region Beam and column bars

        /// <summary>Count offsets spread evenly from 0 to the width; a single bar stands at 0.</summary>
        public static IEnumerable<double> RangeByCount(double width, int count)
        {
            return Enumerable.Range(0, Math.Max(count, 0)).Select(i => count == 1 ? 0 : width * i / (count - 1));
        }

        /// <summary>
        /// Splits each layer of bars into runs of neighbouring bars of equal length (rounded to 4 digits), so each
        /// run can become one bar set. With compareSegments the bars of a run also agree segment by segment.
        /// </summary>
        public static List<List<List<Curve>>> GetColumnCurvesGroupByLength(List<List<List<Curve>>> layers, bool compareSegments)
        {
            var groups = new List<List<List<Curve>>>();
            foreach (var layer in layers.Where(l => l.Count != 0))
            {
                var group = new List<List<Curve>> { layer[0] };
                for (int i = 1; i < layer.Count; i++)
                {
                    if (IsSameLength(layer[i - 1], layer[i], compareSegments))
                    {
                        group.Add(layer[i]);
                        continue;
                    }
                    groups.Add(group);
                    group = new List<List<Curve>> { layer[i] };
                }
                groups.Add(group);
            }
            return groups;
        }

        private static bool IsSameLength(List<Curve> first, List<Curve> second, bool compareSegments)
        {
            if (compareSegments)
                return first.Count == second.Count
                       && first.Zip(second, (a, b) => Math.Round(a.Length, 4) == Math.Round(b.Length, 4)).All(x => x);
            return Math.Round(first.Sum(c => c.Length), 4) == Math.Round(second.Sum(c => c.Length), 4);
        }

        /// <summary>
        /// Splits each group of bars into runs of equal spacing (rounded to 4 digits). A first bar whose spacing
        /// differs from the next one and from the step stands alone; two bars left stay together only when
        /// their spacing is no more than the step.
        /// </summary>
        public static List<List<List<Curve>>> GetCurvesGroupByDistance(this List<List<List<Curve>>> groups, double step)
        {
            var result = new List<List<List<Curve>>>();
            double roundedStep = Math.Round(step, 4);
            foreach (var source in groups.Where(g => g.Count != 0))
            {
                var group = new List<List<Curve>>(source);
                for (int k = 0; k < group.Count - 2; k++)
                {
                    double dist1 = Spacing(group[k], group[k + 1]);
                    double dist2 = Spacing(group[k + 1], group[k + 2]);
                    if (dist1 != dist2 && dist1 != roundedStep && k == 0)
                    {
                        result.Add(new List<List<Curve>> { group[0] });
                        group.RemoveAt(0);
                        k = -1;
                    }
                    else if (dist1 != dist2)
                    {
                        result.Add(group.Take(k + 2).ToList());
                        group.RemoveRange(0, k + 2);
                        k = -1;
                    }
                }
                if (group.Count == 2 && Spacing(group[0], group[1]) > roundedStep)
                {
                    result.Add(new List<List<Curve>> { group[0] });
                    result.Add(new List<List<Curve>> { group[1] });
                }
                else if (group.Count != 0)
                {
                    result.Add(group);
                }
            }
            return result;
        }

        private static double Spacing(List<Curve> first, List<Curve> second)
        {
            return Math.Round(first[0].GetDistanceBetweenParallelLines(second[0]), 4);
        }

        #endregion
    

        /// <summary>Splits each set into runs of neighbouring bars of equal total length; the sets stay apart.</summary>
        public static List<List<List<Curve>>> GetCurvesGroupByLength(List<List<List<Curve>>> sets)
        {
            return GetColumnCurvesGroupByLength(sets, false);
        }

        #region Main bars

        public static List<List<List<Curve>>> GetCurvesOffsetByDirection(this List<List<List<Curve>>> curves, double distance, XYZ direction)
        {
            return curves.Select(c => c.GetCurvesOffsetByDirection(distance, direction)).ToList();
        }

        /// <summary>The pieces of each curve inside the solid, each piece a bar of its own.</summary>
        public static List<List<Curve>> GetCutCurvesBySolid(this List<Curve> curves, Solid solid)
        {
            return curves.SelectMany(c => GetCutCurvesBySolid(c, solid)).Select(piece => new List<Curve> { piece }).ToList();
        }

        /// <summary>
        /// The bars cut again by the solid: a bar of one curve gives a bar for each piece inside; a bar of several
        /// curves stays, its curves cut, only while each of its curves keeps one piece.
        /// </summary>
        public static List<List<Curve>> GetCutCurves(List<List<Curve>> bars, Solid solid)
        {
            var result = new List<List<Curve>>();
            foreach (var bar in bars)
            {
                var pieces = bar.Select(c => GetCutCurvesBySolid(c, solid)).ToList();
                if (bar.Count == 1)
                    result.AddRange(pieces[0].Select(piece => new List<Curve> { piece }));
                else if (pieces.All(p => p.Count == 1))
                    result.Add(pieces.Select(p => p[0]).ToList());
            }
            return result;
        }

        /// <summary>
        /// The grid of main bars on the middle plane of the layer, over the whole extent of its outline: vertical
        /// lines (upwards) spaced along HorizontalDirection and horizontal lines (along it) spaced upwards, each
        /// family placed by its distance option, distance from the edge and step. No bar comes nearer to the
        /// edge than the cover and half its diameter.
        /// </summary>
        public static Tuple<List<Curve>, List<Curve>> GetWallMainBarMultipleOriginalCurves(Element part, WallDataCollector data,
            double cover, XYZ normal, DistanceOption verDistOption, DistanceOption horDistOption, double verDistFromEdge,
            double horDistFromEdge, double verStep, double horStep, double minDistance, double verDiameter, double horDiameter)
        {
            XYZ horizontal = data.HorizontalDirection;
            XYZ vertical = data.VerticalDirection;
            var points = data.GetPerimeterProfileOnPlane(data.GetLayerWidth() / 2).Select(c => c.GetEndPoint(0)).ToList();
            XYZ origin = points[0];
            double uMin = points.Min(p => (p - origin).DotProduct(horizontal));
            double uMax = points.Max(p => (p - origin).DotProduct(horizontal));
            double vMin = points.Min(p => (p - origin).DotProduct(vertical));
            double vMax = points.Max(p => (p - origin).DotProduct(vertical));
            XYZ corner = origin + horizontal * uMin + vertical * vMin;

            var verticalCurves = GetMainBarPositions(uMax - uMin, verDistOption, Math.Max(verDistFromEdge, cover + verDiameter / 2), verStep, minDistance)
                .Select(u => (Curve)Line.CreateBound(corner + horizontal * u, corner + horizontal * u + vertical * (vMax - vMin))).ToList();
            var horizontalCurves = GetMainBarPositions(vMax - vMin, horDistOption, Math.Max(horDistFromEdge, cover + horDiameter / 2), horStep, minDistance)
                .Select(v => (Curve)Line.CreateBound(corner + vertical * v, corner + vertical * v + horizontal * (uMax - uMin))).ToList();
            return Tuple.Create(verticalCurves, horizontalCurves);
        }

        /// <summary>
        /// Positions of the bars over the length: from the first edge by the step (DistanceFirst), from the last
        /// (DistanceLast), from the first with a bar at the last edge too, the one before it dropped when nearer
        /// than minDistance (DistanceBoth), or evenly spread at no more than the step (DistanceEqual).
        /// </summary>
        private static List<double> GetMainBarPositions(double length, DistanceOption option, double edge, double step, double minDistance)
        {
            double span = length - 2 * edge;
            if (span < 0)
                return new List<double> { length / 2 };
            if (option == DistanceOption.DistanceEqual)
            {
                int count = Math.Max(1, (int)Math.Ceiling(span / step - PointUtils.Tolerance));
                return Enumerable.Range(0, count + 1).Select(i => edge + span * i / count).ToList();
            }
            var positions = new List<double>();
            for (double p = 0; p <= span + PointUtils.Tolerance; p += step)
                positions.Add(p);
            if (option == DistanceOption.DistanceBoth && span - positions.Last() > PointUtils.Tolerance)
            {
                if (positions.Count > 1 && span - positions.Last() < minDistance)
                    positions.RemoveAt(positions.Count - 1);
                positions.Add(span);
            }
            return positions.Select(p => option == DistanceOption.DistanceLast ? length - edge - p : edge + p).OrderBy(p => p).ToList();
        }

        #endregion
    }
}
