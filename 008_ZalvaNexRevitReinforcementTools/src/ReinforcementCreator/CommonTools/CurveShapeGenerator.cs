using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;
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
        /// Divides the wall into parts (inside the caller's sub-transaction) and returns, once the document is
        /// regenerated, the part of the configured layer, by default of the first core layer.
        /// </summary>
        public static Element GetPartByElement(Document doc, Element wall, HostObjectLayerConfigVM layerInfo)
        {
            PartUtils.CreateParts(doc, new List<ElementId> { wall.Id });
            doc.Regenerate();
            int layerIndex = layerInfo?.LayerIndex ?? ((Wall)wall).WallType.GetCompoundStructure().GetFirstCoreLayerIndex();
            return PartUtils.GetAssociatedParts(doc, wall.Id, false, false)
                .Select(doc.GetElement).OfType<Part>().First(p => WallDataCollector.GetLayerIndex(p) == layerIndex);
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
            XYZ stop = GetStopPoint(middle, end, cuttingCurves, checkPerimeter, elementData.Doc.Application.ShortCurveTolerance) ?? end;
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
            Curve half = GetBentOrStraightHalfCurveOnPlane(curve, curvePartName, cuttingCurves, checkPerimeter, elementData, rebarBarType, planeDist)[0];
            return new List<Curve> { curvePartName == CurvePartName.Start
                ? Line.CreateBound(half.GetEndPoint(0), curve.GetEndPoint(1)) : Line.CreateBound(curve.GetEndPoint(0), half.GetEndPoint(1)) };
        }

        /// <summary>
        /// Going from "from" to "to", the first point on a stop line after which the rest of the segment crosses
        /// a line of the check perimeter (it leaves the concrete there); null when there is none. The check
        /// perimeter lies a little outside the stop lines, so a bar that only touches a stop line or runs on
        /// inside the concrete past its end is not cut.
        /// </summary>
        private static XYZ GetStopPoint(XYZ from, XYZ to, List<Curve> cuttingCurves, List<Curve> checkPerimeter, double shortCurveTolerance)
        {
            foreach (double t in GetCrossings(from, to, cuttingCurves).OrderBy(t => t))
            {
                XYZ point = from + (to - from) * t;
                if (point.DistanceTo(from) >= shortCurveTolerance && point.DistanceTo(to) >= shortCurveTolerance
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
        public static List<List<List<Curve>>> GetCurvesGroupByLength(this List<List<List<Curve>>> sets)
        {
            return GetColumnCurvesGroupByLength(sets, false);
        }

        #region Diagonal bars

        /// <summary>
        /// For each top and/or bottom side of the loops (counter-clockwise about the wall normal, so a top side
        /// runs from its right corner to its left one), a line of the bar length centred on each of its two
        /// corners, across the corner's bisector: north-west at the start, south-west at the end.
        /// </summary>
        public static List<Curve> GetDiagonalOriginalCurves(List<List<RebarCurve>> loops, PositionName sides,
            double barLength, XYZ northWestDirection, XYZ southWestDirection)
        {
            bool top = sides == PositionName.Top || sides == PositionName.TopAndBottom;
            bool bottom = sides == PositionName.Bottom || sides == PositionName.TopAndBottom;
            var diagonals = new List<Curve>();
            foreach (var curve in loops.SelectMany(l => l))
            {
                if ((curve.Side == PositionName.Top && top) || (curve.Side == PositionName.Bottom && bottom))
                {
                    diagonals.Add(CurveUtils.GetCurveFromMidPointByDirection(curve.Curve.GetEndPoint(0), barLength, northWestDirection));
                    diagonals.Add(CurveUtils.GetCurveFromMidPointByDirection(curve.Curve.GetEndPoint(1), barLength, southWestDirection));
                }
            }
            return diagonals;
        }

        /// <summary>
        /// Each diagonal (centred on its corner) moved off the corner into the concrete by the edge cover, cut
        /// where it first meets, going out from its middle, the outline or an opening at the end cover (the
        /// corner's own edges aside); bars shorter than the minimal length are dropped. One list per bar.
        /// </summary>
        public static List<List<Curve>> GetDiagonalBarCurves(List<Curve> diagonals, double edgeCover, double endCover,
            double planeDist, double minBarLength, WallDataCollector elementData, RebarBarType rebarBarType)
        {
            var loops = elementData.GetPerimeterAndOpeningsOffsetClosedCurvesOnPlane(0, planeDist);
            double shortCurveTolerance = elementData.Doc.Application.ShortCurveTolerance;
            var bars = new List<List<Curve>>();
            foreach (Curve diagonal in diagonals)
            {
                XYZ corner = diagonal.GetMiddlePointOfCurve();
                XYZ across = diagonal.GetVectorOfCurve().CrossProduct(elementData.WallNormal).Normalize();
                if (!IsInsideLoops(corner.OffsetPoint(edgeCover, across), loops, elementData.HorizontalDirection, elementData.VerticalDirection))
                    across = across.Negate();
                Curve moved = OffsetCurveByDirection(diagonal, across, edgeCover);
                var stops = elementData.GetAllCuttingCurvesForDiagonalOrUBar(endCover, planeDist, corner);
                XYZ middle = moved.GetMiddlePointOfCurve();
                XYZ start = GetFirstStop(middle, moved.GetEndPoint(0), stops, shortCurveTolerance);
                XYZ end = GetFirstStop(middle, moved.GetEndPoint(1), stops, shortCurveTolerance);
                if (start.DistanceTo(end) >= shortCurveTolerance)
                    bars.Add(new List<Curve> { Line.CreateBound(start, end) });
            }
            bars.FilterCurvesByMinLength(minBarLength);
            return bars;
        }

        /// <summary>The first point past "from" where the segment meets a stop line, else "to".</summary>
        private static XYZ GetFirstStop(XYZ from, XYZ to, List<Curve> stops, double shortCurveTolerance)
        {
            var crossings = GetCrossings(from, to, stops).Where(t => (to - from).GetLength() * t >= shortCurveTolerance).ToList();
            return crossings.Count == 0 ? to : from + (to - from) * crossings.Min();
        }

        /// <summary>The point lies inside an odd number of the loops, seen in the plane of the two directions.</summary>
        private static bool IsInsideLoops(XYZ point, List<List<Curve>> loops, XYZ horizontal, XYZ vertical)
        {
            double x = point.DotProduct(horizontal), y = point.DotProduct(vertical);
            bool inside = false;
            foreach (Curve edge in loops.SelectMany(l => l))
            {
                double ax = edge.GetEndPoint(0).DotProduct(horizontal), ay = edge.GetEndPoint(0).DotProduct(vertical);
                double bx = edge.GetEndPoint(1).DotProduct(horizontal), by = edge.GetEndPoint(1).DotProduct(vertical);
                if ((ay > y) != (by > y) && x < ax + (y - ay) * (bx - ax) / (by - ay))
                    inside = !inside;
            }
            return inside;
        }

        #endregion

        #region U- and O-stirrups

        /// <summary>The copies' offsets: 0, spacing, 2 spacings ... and the length itself, the last copy before it kept only when more than the minimal distance away.</summary>
        public static IEnumerable<double> Range(double length, double spacing, double minDistance)
        {
            if (length < -PointUtils.Tolerance)
                yield break;
            double gap = Math.Max(minDistance, PointUtils.Tolerance);
            for (int k = 0; spacing > 0 && k * spacing < length - gap; k++)
                yield return k * spacing;
            yield return Math.Max(length, 0);
        }

        /// <summary>For each point a line of the length from it along the direction.</summary>
        public static List<List<Curve>> GetCurvesFromPointByDirection(List<List<XYZ>> points, double length, XYZ direction)
        {
            return points.Select(l => l.Select(p => p.GetCurveFromPointByDirection(length, direction)).ToList()).ToList();
        }

        /// <summary>Each curve reversed and moved by the distance along the direction, in the same order.</summary>
        public static List<Curve> OffsetReversedCurvesByDirection(this List<Curve> curves, XYZ direction, double distance)
        {
            return curves.Select(c => OffsetCurveByDirection(c.CreateReversed(), direction, distance)).ToList();
        }

        public static List<List<Curve>> OffsetReversedCurvesByDirection(List<List<Curve>> curves, XYZ direction, double distance)
        {
            return curves.Select(c => c.OffsetReversedCurvesByDirection(direction, distance)).ToList();
        }

        public static List<List<List<Curve>>> GetCurvesOffsetByDirection(this List<List<List<Curve>>> curves, double distance, XYZ direction)
        {
            return curves.Select(c => c.GetCurvesOffsetByDirection(distance, direction)).ToList();
        }

        /// <summary>The U- and O-shapes moved by the distance along the direction; empty places stay empty.</summary>
        public static List<List<Curve>> GetOpeningsUOCurvesOffsetByDirection(this List<List<Curve>> curves, double distance, XYZ direction)
        {
            return curves.GetCurvesOffsetByDirection(distance, direction);
        }

        /// <summary>For each bar, the points where its curves meet the cutting curves.</summary>
        public static List<List<XYZ>> GetCurvesIntersectionPoints(List<List<Curve>> bars, List<Curve> cuttingCurves)
        {
            return bars.Select(bar => bar.SelectMany(c => cuttingCurves.Select(c.GetCurvesIntersectionPoint))
                .Where(p => p != null).ToList()).ToList();
        }

        /// <summary>
        /// For each U (first leg running to the corner at the opening, leg across the wall, far leg) whose first
        /// leg meets a cutting curve, the closed O from the corner to the nearest of those points: the near leg
        /// (from half a bar diameter past the point), the leg across, the far leg and the closing leg across
        /// (half a diameter past the point). An empty list where the U meets nothing, so places stay aligned.
        /// </summary>
        public static List<List<List<Curve>>> GetOpeningMultipleOShapeCurves(List<List<List<Curve>>> uCurves,
            List<List<List<XYZ>>> intersectPoints, XYZ horizontalDirection, XYZ verticalDirection, RebarBarType rebarBarType)
        {
            double radius = rebarBarType.BarDiameter / 2;
            var result = new List<List<List<Curve>>>();
            for (int i = 0; i < uCurves.Count; i++)
            {
                var shapes = new List<List<Curve>>();
                for (int j = 0; j < uCurves[i].Count; j++)
                {
                    var u = uCurves[i][j];
                    XYZ corner = u.Count == 3 ? u[0].GetEndPoint(1) : null;
                    XYZ stop = corner == null ? null : intersectPoints[i][j].OrderBy(p => p.DistanceTo(corner)).FirstOrDefault();
                    if (stop == null || stop.DistanceTo(corner) < rebarBarType.Document.Application.ShortCurveTolerance)
                    {
                        shapes.Add(new List<Curve>());
                        continue;
                    }
                    XYZ across = u[1].GetEndPoint(1) - u[1].GetEndPoint(0);
                    Curve far = Line.CreateBound(corner + across, stop + across);
                    shapes.Add(new List<Curve>
                    {
                        Line.CreateBound(stop, corner).LenthenCurve(radius, 0),
                        u[1],
                        far,
                        Line.CreateBound(far.GetEndPoint(1), stop).LenthenCurve(0, radius)
                    });
                }
                result.Add(shapes);
            }
            return result;
        }

        /// <summary>The curve, moved onto the plane of a loop, crosses or touches one of the loop's curves.</summary>
        public static bool CheckIfCurveIsIntersecting(Curve curve, List<List<Curve>> loops)
        {
            foreach (var loop in loops.Where(l => l.Count > 1))
            {
                XYZ origin = loop[0].GetEndPoint(0);
                XYZ normal = RebarCreator.GetPlaneNormal(loop);
                if (normal == null)
                    continue;
                XYZ start = curve.GetEndPoint(0) - normal * (curve.GetEndPoint(0) - origin).DotProduct(normal);
                XYZ end = curve.GetEndPoint(1) - normal * (curve.GetEndPoint(1) - origin).DotProduct(normal);
                Curve onPlane;
                try
                {
                    onPlane = Line.CreateBound(start, end);
                }
                catch (ArgumentsInconsistentException)
                {
                    // Too short for Revit's tolerance: the curve runs across the loop's plane.
                    continue;
                }
                if (loop.Any(c => onPlane.GetCurvesIntersectionPoint(c) != null))
                    return true;
            }
            return false;
        }

        /// <summary>The bars grouped by the X and Y (byXY) or the Z of their start, in the order the groups are first met.</summary>
        public static List<List<List<Curve>>> GetCurvesGroupByCoord(this List<List<Curve>> curves, bool byXY)
        {
            return curves.Where(c => c.Count > 0).GroupBy(c =>
            {
                XYZ start = c[0].GetEndPoint(0);
                return byXY ? Tuple.Create(Math.Round(start.X, 7), Math.Round(start.Y, 7)) : Tuple.Create(Math.Round(start.Z, 4), 0.0);
            }).Select(g => g.ToList()).ToList();
        }

        /// <summary>Orders the groups, in place, by where their first bar starts along the direction, then along the normal; the bars of a group keep their order.</summary>
        public static void SortUOCurvesGroupByNormal(this List<List<List<Curve>>> groups, XYZ direction, XYZ normal)
        {
            var sorted = groups.Where(g => g.Count > 0 && g[0].Count > 0)
                .OrderBy(g => Math.Round(g[0][0].GetEndPoint(0).DotProduct(direction), 6))
                .ThenBy(g => Math.Round(g[0][0].GetEndPoint(0).DotProduct(normal), 6)).ToList();
            groups.Clear();
            groups.AddRange(sorted);
        }

        /// <summary>U-shapes: the leg, the leg across and the far leg of each index.</summary>
        public static List<List<Curve>> GetPerimeterOriginalUCurves(this List<Curve> legs, List<Curve> crossLegs, List<Curve> farLegs)
        {
            return legs.Select((leg, i) => new List<Curve> { leg, crossLegs[i], farLegs[i] }).ToList();
        }

        /// <summary>Closed O-shapes: the near leg, the leg across, the far leg and the closing leg of each index.</summary>
        public static List<List<Curve>> GetPerimeterOriginalOCurves(this List<Curve> nearLegs, List<Curve> crossLegs,
            List<Curve> farLegs, List<Curve> closingLegs)
        {
            return nearLegs.Select((leg, i) => new List<Curve> { leg, crossLegs[i], farLegs[i], closingLegs[i] }).ToList();
        }

        /// <summary>The pieces of each curve inside the solid, each piece a bar of its own.</summary>
        public static List<List<Curve>> GetCutCurvesBySolid(this List<Curve> curves, Solid solid)
        {
            return curves.SelectMany(c => GetCutCurvesBySolid(c, solid)).Select(c => new List<Curve> { c }).ToList();
        }

        #endregion

        #region Main-bar grid

        /// <summary>
        /// The grid of main bars on the layer's mid-plane over the whole outline: vertical lines (Item1) from its
        /// bottom to its top, laid out along the wall, and horizontal lines (Item2) from its left end to its right
        /// end, laid out upwards. Each family is laid out between the outline's ends moved in by the cover and half
        /// its bar diameter, by its distance option, distance from the edge and step.
        /// </summary>
        public static (List<Curve>, List<Curve>) GetWallMainBarMultipleOriginalCurves(Element part, WallDataCollector elementData,
            double cover, XYZ normal, DistanceOption verDistOption, DistanceOption horDistOption, double verDistFromEdge,
            double horDistFromEdge, double verStep, double horStep, double minDistance, double verDiameter, double horDiameter)
        {
            XYZ h = elementData.HorizontalDirection;
            XYZ v = elementData.VerticalDirection;
            double shortCurveTolerance = elementData.Doc.Application.ShortCurveTolerance;
            var points = elementData.GetPerimeterProfileOnPlane(elementData.GetLayerWidth() / 2).Select(c => c.GetEndPoint(0)).ToList();
            XYZ origin = points[0];
            double uMin = points.Min(p => (p - origin).DotProduct(h)), uMax = points.Max(p => (p - origin).DotProduct(h));
            double vMin = points.Min(p => (p - origin).DotProduct(v)), vMax = points.Max(p => (p - origin).DotProduct(v));
            var vertical = GetLayoutPositions(uMin + cover + verDiameter / 2, uMax - cover - verDiameter / 2, verDistOption, verDistFromEdge, verStep, minDistance, shortCurveTolerance)
                .Select(u => (Curve)Line.CreateBound(origin + h * u + v * vMin, origin + h * u + v * vMax)).ToList();
            var horizontal = GetLayoutPositions(vMin + cover + horDiameter / 2, vMax - cover - horDiameter / 2, horDistOption, horDistFromEdge, horStep, minDistance, shortCurveTolerance)
                .Select(z => (Curve)Line.CreateBound(origin + v * z + h * uMin, origin + v * z + h * uMax)).ToList();
            return (vertical, horizontal);
        }

        /// <summary>
        /// Ascending positions between start and end: from the start (DistanceFirst), from the end (DistanceLast),
        /// from both ends (DistanceBoth) at the distance from the edge, or centred with equal ends (DistanceEqual).
        /// </summary>
        private static List<double> GetLayoutPositions(double start, double end, DistanceOption option, double distFromEdge, double step, double minDistance,
            double shortCurveTolerance)
        {
            double length = end - start;
            step = Math.Max(step, shortCurveTolerance);
            int count = length - distFromEdge < -PointUtils.Tolerance ? 0 : (int)Math.Floor((length - distFromEdge) / step + 1e-9) + 1;
            switch (option)
            {
                case DistanceOption.DistanceFirst:
                    return Enumerable.Range(0, count).Select(k => start + distFromEdge + k * step).ToList();
                case DistanceOption.DistanceLast:
                    return Enumerable.Range(0, count).Select(k => end - distFromEdge - k * step).Reverse().ToList();
                case DistanceOption.DistanceEqual:
                    double used = Math.Floor((length - 2 * distFromEdge) / step + 1e-9) * step;
                    return Range(used, step, 0).Select(x => start + (length - used) / 2 + x).ToList();
                default:
                    return Range(length - 2 * distFromEdge, step, minDistance).Select(x => start + distFromEdge + x).ToList();
            }
        }

        #endregion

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
    }
}
