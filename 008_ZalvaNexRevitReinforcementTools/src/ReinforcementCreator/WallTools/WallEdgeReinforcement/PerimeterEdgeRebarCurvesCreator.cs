/*
 * Turns a wall's inset perimeter into the curves of edge reinforcement bars on one plane parallel
 * to the wall face: straight bars along edges, bars anchored past reflex corners (angle over π),
 * and L- and U-shaped bars at other corners. The constructor fixes the covers, anchorage, leg
 * length and plane distance. The private methods then form a chain. GetEdgeOriginalCurves sorts
 * perimeter segments by their corner angles, the Extended methods trim, merge or anchor them, and
 * GetPerimeterEdgeCurves and GetPerimeterLUShapeCurves add end bends against cutting curves and
 * drop short bars. The two public methods start these chains, one for the edge bars and one for
 * the L and U bars; each call rebuilds its chain from the wall data, since no intermediate result
 * is kept in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallEdgeReinforcement
{
    /// <summary>
    /// Only settings derived in the constructor are stored; every curve list is rebuilt from
    /// _elementData when a public method runs, so repeated calls return newly built lists.
    /// </summary>
    public class PerimeterEdgeRebarCurvesCreator
    {
        // Поля класса
        private readonly RebarBarType _rebarBarType;   // Тип арматурного стержня
        /// <summary>
        /// Extension added past a reflex corner, and the reach used when deciding whether two bars
        /// should merge; it equals the configured anchorage minus _edgeCover, e.g. anchorage 0.6
        /// and edge cover 0.12 give 0.48.
        /// </summary>
        private readonly double _ancLength;  // Длина анкеровки стержня
        /// <summary>
        /// This cover and the others below are measured to the bar axis: the configured cover plus
        /// half the bar diameter, e.g. cover 0.1 with a 0.04 bar gives 0.12.
        /// </summary>
        private readonly double _edgeCover;  // Защитный слой с учётом отступа торца
        private readonly double _endCover;   // Защитный слой торца
        private readonly double _exteriorCover; // Защитный слой снаружи
        private readonly double _interiorCover; // Защитный слой внутри
        /// <summary>
        /// Length of each leg of an L bar and of the outer legs of a U bar; it also decides which
        /// segments are short enough to become a U bar or to be taken into a leg.
        /// </summary>
        private readonly double _lShapeBarLength; // Длина L-образного стержня
        private readonly double _wallLayerWidth; // Толщина слоя стены
        /// <summary>
        /// Distance of the bar plane from the wall face; it is passed to every wall-data query, so
        /// all curves come out on the same plane.
        /// </summary>
        private readonly double _planeDist;  // Расстояние до плоскости
        /// <summary>
        /// Bar groups are filtered against this only at the end of each chain, after bends are
        /// formed.
        /// </summary>
        private readonly double _minBarLength; // Минимальная длина стержня
        private readonly LayerSideName _layerPosition; // Позиция слоя
        private readonly LayerSideName _itemPosition; // Позиция элемента
        private readonly WallDataCollector _elementData; // Данные о стене
        private readonly XYZ _wallNormal;    // Нормаль стены
        /// <summary>
        /// True when door perimeter rebar is enabled in the door settings; GetEdgeOriginalCurves
        /// then takes segments matching door perimeter curves out of the edge bars.
        /// </summary>
        private readonly bool _excludePerimeterDoorCurves; // Исключить периметр дверных проёмов

        /// <summary>
        /// Derives every length once from the bar type and settings; nothing here builds geometry,
        /// which happens only when a public method is called.
        /// </summary>
        public PerimeterEdgeRebarCurvesCreator(
            WallDataCollector elementData,
            EdgeItemInConfig config,
            RebarBarType rebarBarType,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings)
        {
            _rebarBarType = rebarBarType;
            _edgeCover = config.EdgeCover + rebarBarType.BarDiameter / 2;
            // Values below this threshold, zero or negative configured covers included, are lifted
            // to 1.1 times the threshold, so the inset passed to the perimeter offset is always a
            // little above it.
            if (_edgeCover < 0.000328084) _edgeCover = 0.000328084 * 1.1;
            _endCover = config.EndCover + rebarBarType.BarDiameter / 2;
            _ancLength = config.AnchorageLength - _edgeCover;
            _exteriorCover = config.ExteriorCover + rebarBarType.BarDiameter / 2;
            _interiorCover = config.InteriorCover + rebarBarType.BarDiameter / 2;
            _lShapeBarLength = config.LShapeLegLength;
            _minBarLength = commonSettings.MinimalRebarLength;
            _elementData = elementData;
            _wallNormal = _elementData.WallNormal;
            _wallLayerWidth = _elementData.GetLayerWidth();
            _layerPosition = _elementData.LayerSideName;
            _itemPosition = config.LayerSide;
            // With a single row, the plane follows the item's own side: Center puts it at half the
            // layer width (0.2 wide gives 0.1), Internal uses the interior cover, and any other
            // side uses the exterior cover. With more rows, the item side is ignored and the layer
            // side of the wall data decides.
            if (config.Count == 1)
            {
                if (_itemPosition == LayerSideName.Center)
                    _planeDist = _wallLayerWidth / 2;
                else if (_itemPosition == LayerSideName.Internal)
                    _planeDist = _interiorCover;
                else
                    _planeDist = _exteriorCover;
            }
            else
            {
                if (_layerPosition == LayerSideName.Internal)
                    _planeDist = _interiorCover;
                else
                    _planeDist = _exteriorCover;
            }
            _excludePerimeterDoorCurves = doorSettings.CreatePerimeterDoorRebar;
        }

        /// <summary>
        /// Получить исходные кривые для края стены, сгруппированные по углам на концах.
        /// </summary>
        private Tuple<List<RebarCurve>, List<RebarCurve>, List<RebarCurve>, List<RebarCurve>> GetEdgeOriginalCurves()
        {
            // The perimeter is offset inward by _edgeCover on the bar plane. GetRebarCurves pairs
            // each segment with its own, previous and next directions and its two corner angles,
            // which every later step reads.
            var perimeterCurves = _elementData.GetOffsetInsideWallPerimeterOnPlane(_edgeCover, _planeDist, false).ToList();
            var rebarCurves = _elementData.GetRebarCurves(perimeterCurves, false);

            // Исключаем участки, совпадающие с периметром дверных проёмов
            if (_excludePerimeterDoorCurves)
            {
                // For each door segment, the first perimeter segment whose origin midpoint matches
                // it is removed. If none matches, Find gives null and Remove leaves the list
                // unchanged.
                foreach (var doorCurves in _elementData.GetPerimeterDoorCurves(_planeDist, _edgeCover))
                {
                    foreach (var doorCurve in doorCurves)
                    {
                        var matchingCurve = rebarCurves.Find(x => PointUtils.IsTwoPointsEqual(x.OriginMidPoint, doorCurve.OriginMidPoint));
                        rebarCurves.Remove(matchingCurve);
                    }
                }
            }

            // Each segment goes into exactly one list, tested in this order: reflex at both ends,
            // at the start only, at the end only, at neither. Example: PrevAngle 3π/2 and
            // NextAngle π/2 puts it in prevReflexCurves.
            var bothReflexCurves = new List<RebarCurve>();
            var prevReflexCurves = new List<RebarCurve>();
            var nextReflexCurves = new List<RebarCurve>();
            var regularCurves = new List<RebarCurve>();

            foreach (var rebarCurve in rebarCurves)
            {
                if (rebarCurve.PrevAngle > Math.PI && rebarCurve.NextAngle > Math.PI)
                    bothReflexCurves.Add(rebarCurve);
                else if (rebarCurve.PrevAngle > Math.PI)
                    prevReflexCurves.Add(rebarCurve);
                else if (rebarCurve.NextAngle > Math.PI)
                    nextReflexCurves.Add(rebarCurve);
                else
                    regularCurves.Add(rebarCurve);
            }

            // Callers read the groups by position, Item1 to Item4, in the order both, start, end,
            // neither.
            return Tuple.Create(bothReflexCurves, prevReflexCurves, nextReflexCurves, regularCurves);
        }

        /// <summary>
        /// Получить исходные кривые для L- и U-образных стержней.
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>> GetPerimeterLUShapeOriginalCurves()
        {
            // Segments reflex at both ends give no L or U bar, so Item1 is not read.
            var edgeCurves = GetEdgeOriginalCurves();
            var prevReflexCurves = edgeCurves.Item2;
            var nextReflexCurves = edgeCurves.Item3;
            var regularCurves = edgeCurves.Item4;

            var lShapeCurves = new List<List<Curve>>();
            var uShapeCurves = new List<List<Curve>>();

            // When the leg is not longer than the standard bend diameter, no L or U bars are built
            // and both lists stay empty.
            if (_lShapeBarLength > _rebarBarType.StandardBendDiameter)
            {
                // A segment reflex at its start gets one L bar at its end corner (end point 1).
                // The first leg runs back along the segment and the second runs along the next
                // segment.
                foreach (var rebarCurve in prevReflexCurves)
                {
                    var corner = rebarCurve.Curve.GetEndPoint(1);
                    var legStart = PointUtils.OffsetPoint(corner, _lShapeBarLength, rebarCurve.CurVector.Negate());
                    var legEnd = PointUtils.OffsetPoint(corner, _lShapeBarLength, rebarCurve.NextVector);
                    Curve firstLeg = Line.CreateBound(legStart, corner);
                    Curve secondLeg = Line.CreateBound(corner, legEnd);
                    lShapeCurves.Add(new List<Curve> { firstLeg, secondLeg });
                }

                // Mirror case: the segment is reflex at its end, so the L bar sits at its start
                // corner. The first leg lies along the previous segment and the second along this
                // one.
                foreach (var rebarCurve in nextReflexCurves)
                {
                    var corner = rebarCurve.Curve.GetEndPoint(0);
                    var legStart = PointUtils.OffsetPoint(corner, _lShapeBarLength, rebarCurve.PrevVector.Negate());
                    var legEnd = PointUtils.OffsetPoint(corner, _lShapeBarLength, rebarCurve.CurVector);
                    Curve firstLeg = Line.CreateBound(legStart, corner);
                    Curve secondLeg = Line.CreateBound(corner, legEnd);
                    lShapeCurves.Add(new List<Curve> { firstLeg, secondLeg });
                }

                // A segment with two ordinary corners gets legs at both corners; the length test
                // below decides which legs are used.
                foreach (var rebarCurve in regularCurves)
                {
                    var startCorner = rebarCurve.Curve.GetEndPoint(0);
                    var endCorner = rebarCurve.Curve.GetEndPoint(1);
                    var prevLegStart = PointUtils.OffsetPoint(startCorner, _lShapeBarLength, rebarCurve.PrevVector.Negate());
                    var endLegStart = PointUtils.OffsetPoint(endCorner, _lShapeBarLength, rebarCurve.CurVector.Negate());
                    var startLegEnd = PointUtils.OffsetPoint(startCorner, _lShapeBarLength, rebarCurve.CurVector);
                    var nextLegEnd = PointUtils.OffsetPoint(endCorner, _lShapeBarLength, rebarCurve.NextVector);
                    Curve prevLeg = Line.CreateBound(prevLegStart, startCorner);
                    Curve endLeg = Line.CreateBound(endLegStart, endCorner);
                    Curve startLeg = Line.CreateBound(startCorner, startLegEnd);
                    Curve nextLeg = Line.CreateBound(endCorner, nextLegEnd);

                    // Короткий участок — U-образный стержень, иначе два L-образных
                    if (rebarCurve.Curve.Length <= 2 * _lShapeBarLength)
                    {
                        uShapeCurves.Add(new List<Curve> { prevLeg, rebarCurve.Curve, nextLeg });
                    }
                    else
                    {
                        // In every L bar built here, the corner is the end of leg 0; the duplicate
                        // checks below compare that point.
                        lShapeCurves.Add(new List<Curve> { prevLeg, startLeg });
                        lShapeCurves.Add(new List<Curve> { endLeg, nextLeg });
                    }
                }
            }

            // Удаляем L-образные стержни с совпадающими углами
            for (int current = lShapeCurves.Count - 1; current > 0; current--)
            {
                for (int other = current - 1; other >= 0; other--)
                {
                    if (PointUtils.IsTwoPointsEqual(lShapeCurves[current][0].GetEndPoint(1), lShapeCurves[other][0].GetEndPoint(1)))
                    {
                        lShapeCurves.RemoveAt(other);
                        break;
                    }
                }
            }

            // Удаляем L-образные стержни, углы которых заняты U-образными
            for (int uIndex = uShapeCurves.Count - 1; uIndex >= 0; uIndex--)
            {
                if (uShapeCurves[uIndex].Count == 0) continue;

                for (int lIndex = lShapeCurves.Count - 1; lIndex >= 0; lIndex--)
                {
                    var lCorner = lShapeCurves[lIndex][0].GetEndPoint(1);
                    if (PointUtils.IsTwoPointsEqual(uShapeCurves[uIndex][1].GetEndPoint(0), lCorner)
                        || PointUtils.IsTwoPointsEqual(uShapeCurves[uIndex][1].GetEndPoint(1), lCorner))
                    {
                        lShapeCurves.RemoveAt(lIndex);
                    }
                }
            }

            return Tuple.Create(lShapeCurves, uShapeCurves);
        }

        /// <summary>
        /// Получить расширенные кривые для края стены.
        /// </summary>
        private Tuple<List<RebarCurve>, List<RebarCurve>, List<RebarCurve>, List<RebarCurve>> GetEdgeExtendedCurves()
        {
            // The lists come from a separate call to GetEdgeOriginalCurves, not from the call that
            // feeds the L and U bars.
            var edgeCurves = GetEdgeOriginalCurves();
            var bothReflexCurves = edgeCurves.Item1;
            var prevReflexCurves = edgeCurves.Item2;
            var nextReflexCurves = edgeCurves.Item3;
            var regularCurves = edgeCurves.Item4;
            var barDiameter = _rebarBarType.BarDiameter;

            // A segment with two ordinary corners keeps a straight bar only when it is longer than
            // two legs, that is, when no U bar took it. Each surviving bar loses half a diameter
            // at both ends, e.g. 2.0 long with a 0.02 bar becomes 1.98.
            for (int index = regularCurves.Count - 1; index >= 0; index--)
            {
                if (regularCurves[index].Curve.Length <= 2 * _lShapeBarLength)
                    regularCurves.RemoveAt(index);
                else
                    regularCurves[index].Curve = CurveUtils.LenthenCurve(regularCurves[index].Curve, -barDiameter / 2, -barDiameter / 2);
            }

            // Объединяем близкие параллельные стержни
            for (int current = bothReflexCurves.Count - 1; current > 0; current--)
            {
                for (int other = current - 1; other >= 0; other--)
                {
                    var currentCurve = bothReflexCurves[current].Curve;
                    var otherCurve = bothReflexCurves[other].Curve;
                    var currentMiddle = PointUtils.GetMiddlePoint(currentCurve.GetEndPoint(0), currentCurve.GetEndPoint(1));
                    var otherMiddle = PointUtils.GetMiddlePoint(otherCurve.GetEndPoint(0), otherCurve.GetEndPoint(1));
                    var middleDistance = currentMiddle.DistanceTo(otherMiddle);

                    if (CurveUtils.GetDistanceBetweenParallelLines(currentCurve, otherCurve) < barDiameter
                        && middleDistance < 2 * _ancLength + currentCurve.Length / 2 + otherCurve.Length / 2)
                    {
                        // The merged line runs from midpoint to midpoint and is then extended by
                        // half of each original length, so it covers both segments: 3 + 1 + 1.5 =
                        // 5.5 in the example. The current entry takes the merged curve and the
                        // other entry is removed.
                        var mergedCurve = CurveUtils.LenthenCurve(Line.CreateBound(currentMiddle, otherMiddle), currentCurve.Length / 2, otherCurve.Length / 2);
                        bothReflexCurves[current].Curve = mergedCurve;
                        bothReflexCurves.RemoveAt(other);
                        break;
                    }
                }
            }

            // Bars reflex at both ends are anchored past both corners only after merging, so a
            // merged bar gets its anchorage once.
            foreach (var rebarCurve in bothReflexCurves)
                rebarCurve.Curve = CurveUtils.LenthenCurve(rebarCurve.Curve, _ancLength, _ancLength);

            // A start-reflex segment no longer than a leg is dropped here, because
            // GetPerimeterLUShapeExtendedCurves makes it part of an L or U bar. A longer one is
            // anchored at its start and loses half a diameter at its end, where the L bar sits.
            for (int index = prevReflexCurves.Count - 1; index >= 0; index--)
            {
                if (prevReflexCurves[index].Curve.Length <= _lShapeBarLength)
                    prevReflexCurves.RemoveAt(index);
                else
                    prevReflexCurves[index].Curve = CurveUtils.LenthenCurve(prevReflexCurves[index].Curve, _ancLength, -barDiameter / 2);
            }

            // Mirror rule for end-reflex segments: the anchorage goes on the end and half a
            // diameter comes off the start.
            for (int index = nextReflexCurves.Count - 1; index >= 0; index--)
            {
                if (nextReflexCurves[index].Curve.Length <= _lShapeBarLength)
                    nextReflexCurves.RemoveAt(index);
                else
                    nextReflexCurves[index].Curve = CurveUtils.LenthenCurve(nextReflexCurves[index].Curve, -barDiameter / 2, _ancLength);
            }

            return Tuple.Create(bothReflexCurves, prevReflexCurves, nextReflexCurves, regularCurves);
        }

        /// <summary>
        /// Получить расширенные кривые для L- и U-образных стержней.
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>> GetPerimeterLUShapeExtendedCurves()
        {
            // This call and the one inside GetPerimeterLUShapeOriginalCurves produce separate
            // lists, so the RemoveAll below leaves the L and U source lists untouched.
            var edgeCurves = GetEdgeOriginalCurves();
            var luCurves = GetPerimeterLUShapeOriginalCurves();
            var lShapeCurves = luCurves.Item1;
            var uShapeCurves = luCurves.Item2;
            var prevReflexCurves = edgeCurves.Item2;
            var nextReflexCurves = edgeCurves.Item3;

            // Оставляем только короткие участки, заменяемые полками
            prevReflexCurves.RemoveAll(x => x.Curve.Length > _lShapeBarLength);
            nextReflexCurves.RemoveAll(x => x.Curve.Length > _lShapeBarLength);

            // An L leg ending at the same corner as a short start-reflex segment is replaced by
            // that whole segment, extended by the anchorage past its reflex start. The bar then
            // runs through the reflex corner instead of stopping one leg length short.
            foreach (var lCurves in lShapeCurves)
            {
                foreach (var prevCurve in prevReflexCurves)
                {
                    if (PointUtils.IsTwoPointsEqual(lCurves[0].GetEndPoint(1), prevCurve.Curve.GetEndPoint(1)))
                        lCurves[0] = CurveUtils.LenthenCurve(prevCurve.Curve, _ancLength, 0);
                }
                // The second leg starts at the corner, so it is matched against the start of a
                // short end-reflex segment and replaced by that segment, anchored at its far end.
                foreach (var nextCurve in nextReflexCurves)
                {
                    if (PointUtils.IsTwoPointsEqual(lCurves[1].GetEndPoint(0), nextCurve.Curve.GetEndPoint(0)))
                        lCurves[1] = CurveUtils.LenthenCurve(nextCurve.Curve, 0, _ancLength);
                }
            }

            // U bars get the same replacement on their outer curves; the middle curve at index 1
            // keeps its shape.
            foreach (var uCurves in uShapeCurves)
            {
                foreach (var prevCurve in prevReflexCurves)
                {
                    if (PointUtils.IsTwoPointsEqual(uCurves[0].GetEndPoint(1), prevCurve.Curve.GetEndPoint(1)))
                        uCurves[0] = CurveUtils.LenthenCurve(prevCurve.Curve, _ancLength, 0);
                }
                foreach (var nextCurve in nextReflexCurves)
                {
                    if (PointUtils.IsTwoPointsEqual(uCurves[2].GetEndPoint(0), nextCurve.Curve.GetEndPoint(0)))
                        uCurves[2] = CurveUtils.LenthenCurve(nextCurve.Curve, 0, _ancLength);
                }
            }

            return Tuple.Create(lShapeCurves, uShapeCurves);
        }

        /// <summary>
        /// Получить периметр края стены
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>> GetPerimeterEdgeCurves()
        {
            // Cutting curves are built twice, with _endCover and with zero end cover, and both
            // sets go to every bend decision.
            var cuttingCurves = _elementData.GetOffsetWallPerimeterAndOpeningsCuttingCurvesOnPlane(_edgeCover, _endCover, _planeDist, false);
            var cuttingCurvesWithoutEndCover = _elementData.GetOffsetWallPerimeterAndOpeningsCuttingCurvesOnPlane(_edgeCover, 0, _planeDist, false);
            var extendedCurves = GetEdgeExtendedCurves();

            var startHalfCurves = new List<List<Curve>>();
            var endHalfCurves = new List<List<Curve>>();
            // A bar anchored at both ends is handled as two halves, each end checked separately.
            // The half lists are filled in step, one entry per bar, and rejoined by
            // GetBentOrStraightCurves.
            foreach (var rebarCurve in extendedCurves.Item1)
            {
                startHalfCurves.Add(CurveShapeGenerator.GetBentOrStraightHalfCurveOnPlane(rebarCurve.Curve, CurvePartName.Start,
                    cuttingCurves, cuttingCurvesWithoutEndCover, _elementData, _rebarBarType, _planeDist));
                endHalfCurves.Add(CurveShapeGenerator.GetBentOrStraightHalfCurveOnPlane(rebarCurve.Curve, CurvePartName.End,
                    cuttingCurves, cuttingCurvesWithoutEndCover, _elementData, _rebarBarType, _planeDist));
            }
            var bothSidesCurves = CurveShapeGenerator.GetBentOrStraightCurves(startHalfCurves, endHalfCurves);

            var startSideCurves = new List<List<Curve>>();
            // Start-reflex bars are checked for a bend only at their start, the anchored end;
            // end-reflex bars only at their end.
            foreach (var rebarCurve in extendedCurves.Item2)
            {
                startSideCurves.Add(CurveShapeGenerator.GetBentOrStraightCurveOnPlane(rebarCurve.Curve, CurvePartName.Start,
                    cuttingCurves, cuttingCurvesWithoutEndCover, _elementData, _rebarBarType, _planeDist));
            }

            var endSideCurves = new List<List<Curve>>();
            foreach (var rebarCurve in extendedCurves.Item3)
            {
                endSideCurves.Add(CurveShapeGenerator.GetBentOrStraightCurveOnPlane(rebarCurve.Curve, CurvePartName.End,
                    cuttingCurves, cuttingCurvesWithoutEndCover, _elementData, _rebarBarType, _planeDist));
            }

            var straightCurves = new List<List<Curve>>();
            // Segments with no reflex corner stay single straight curves with no bend handling.
            foreach (var rebarCurve in extendedCurves.Item4)
                straightCurves.Add(new List<Curve> { rebarCurve.Curve });

            // Each group is filtered on its own, after bends are formed.
            CurveShapeGenerator.FilterCurvesByMinLength(bothSidesCurves, _minBarLength);
            CurveShapeGenerator.FilterCurvesByMinLength(startSideCurves, _minBarLength);
            CurveShapeGenerator.FilterCurvesByMinLength(endSideCurves, _minBarLength);
            CurveShapeGenerator.FilterCurvesByMinLength(straightCurves, _minBarLength);

            return Tuple.Create(bothSidesCurves, startSideCurves, endSideCurves, straightCurves);
        }

        /// <summary>
        /// Получить периметр угловых стержней края стены
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>, List<List<XYZ>>, List<XYZ>> GetPerimeterLUShapeCurves()
        {
            var extendedCurves = GetPerimeterLUShapeExtendedCurves();
            var lShapeCurves = extendedCurves.Item1;
            var uShapeCurves = extendedCurves.Item2;
            var barDiameter = _rebarBarType.BarDiameter;
            // Rounding to 4 decimals lets a leg built from _lShapeBarLength be recognised after
            // geometric round-off. A curve replaced by an anchored segment counts as a plain leg
            // only if its rounded length happens to match.
            var legLength = Math.Round(_lShapeBarLength, 4);
            var reversedNormal = _wallNormal.Negate();

            // Смещаем L-образные стержни на диаметр внутрь угла
            foreach (var lCurves in lShapeCurves)
            {
                // Only plain legs trigger a shift; if neither leg is plain, the L bar is left as
                // it is.
                var firstIsLeg = Math.Round(lCurves[0].Length, 4) == legLength;
                var secondIsLeg = Math.Round(lCurves[1].Length, 4) == legLength;

                // Both legs plain: the bar moves along the second leg's direction, then against
                // the first leg's direction. Each step is d/cos(angle), so its component across
                // the relevant leg is exactly d; an angle of 0 gives d, and 60° gives 2d.
                if (firstIsLeg && secondIsLeg)
                {
                    var firstVector = VectorUtils.GetVectorOfCurve(lCurves[0]);
                    var secondVector = VectorUtils.GetVectorOfCurve(lCurves[1]);
                    var firstPerpendicular = firstVector.CrossProduct(reversedNormal);
                    var secondPerpendicular = secondVector.CrossProduct(reversedNormal);
                    var firstAngle = firstVector.Negate().AngleOnPlaneTo(secondPerpendicular, _wallNormal);
                    var secondAngle = firstPerpendicular.AngleOnPlaneTo(secondVector, _wallNormal);

                    var firstShifted = CurveShapeGenerator.OffsetCurveByDirection(lCurves[0], secondVector, barDiameter / Math.Cos(secondAngle));
                    var secondShifted = CurveShapeGenerator.OffsetCurveByDirection(lCurves[1], secondVector, barDiameter / Math.Cos(secondAngle));
                    var firstResult = CurveShapeGenerator.OffsetCurveByDirection(firstShifted, firstVector.Negate(), barDiameter / Math.Cos(firstAngle));
                    var secondResult = CurveShapeGenerator.OffsetCurveByDirection(secondShifted, firstVector.Negate(), barDiameter / Math.Cos(firstAngle));

                    lCurves.Clear();
                    lCurves.Add(firstResult);
                    lCurves.Add(secondResult);
                }
                else if (firstIsLeg)
                {
                    var firstVector = VectorUtils.GetVectorOfCurve(lCurves[0]);
                    var secondVector = VectorUtils.GetVectorOfCurve(lCurves[1]);
                    var angle = firstVector.CrossProduct(reversedNormal).AngleOnPlaneTo(secondVector, _wallNormal);

                    var firstResult = CurveShapeGenerator.OffsetCurveByDirection(lCurves[0], secondVector, barDiameter / Math.Cos(angle));
                    var secondResult = CurveShapeGenerator.OffsetCurveByDirection(lCurves[1], secondVector, barDiameter / Math.Cos(angle));
                    secondResult = CurveUtils.LenthenCurve(secondResult, 0, -barDiameter);

                    lCurves.Clear();
                    lCurves.Add(firstResult);
                    lCurves.Add(secondResult);
                }
                else if (secondIsLeg)
                {
                    var firstVector = VectorUtils.GetVectorOfCurve(lCurves[0]);
                    var secondPerpendicular = VectorUtils.GetVectorOfCurve(lCurves[1]).CrossProduct(reversedNormal);
                    var angle = firstVector.Negate().AngleOnPlaneTo(secondPerpendicular, _wallNormal);

                    var firstResult = CurveShapeGenerator.OffsetCurveByDirection(lCurves[0], firstVector.Negate(), barDiameter / Math.Cos(angle));
                    var secondResult = CurveShapeGenerator.OffsetCurveByDirection(lCurves[1], firstVector.Negate(), barDiameter / Math.Cos(angle));
                    firstResult = CurveUtils.LenthenCurve(firstResult, -barDiameter, 0);

                    lCurves.Clear();
                    lCurves.Add(firstResult);
                    lCurves.Add(secondResult);
                }
            }

            // Смещаем полки U-образных стержней и укорачиваем среднюю часть
            foreach (var uCurves in uShapeCurves)
            {
                var firstIsLeg = Math.Round(uCurves[0].Length, 4) == legLength;
                var lastIsLeg = Math.Round(uCurves[2].Length, 4) == legLength;

                // Both outer legs plain: the first leg moves along the middle segment's direction
                // and the last moves against it, each by d/cos of its corner angle. The middle
                // curve is shortened by the same amounts, so its ends still meet the moved legs;
                // with d 0.02 and both angles 0, it loses 0.02 at each end.
                if (firstIsLeg && lastIsLeg)
                {
                    var middleVector = VectorUtils.GetVectorOfCurve(uCurves[1]);
                    var firstPerpendicular = VectorUtils.GetVectorOfCurve(uCurves[0]).CrossProduct(reversedNormal);
                    var lastPerpendicular = VectorUtils.GetVectorOfCurve(uCurves[2]).CrossProduct(reversedNormal);
                    var startAngle = firstPerpendicular.AngleOnPlaneTo(middleVector, _wallNormal);
                    var endAngle = middleVector.Negate().AngleOnPlaneTo(lastPerpendicular, _wallNormal);

                    var firstResult = CurveShapeGenerator.OffsetCurveByDirection(uCurves[0], middleVector, barDiameter / Math.Cos(startAngle));
                    var lastResult = CurveShapeGenerator.OffsetCurveByDirection(uCurves[2], middleVector.Negate(), barDiameter / Math.Cos(endAngle));
                    var middleResult = CurveUtils.LenthenCurve(uCurves[1], -barDiameter / Math.Cos(startAngle), -barDiameter / Math.Cos(endAngle));

                    uCurves.Clear();
                    uCurves.Add(firstResult);
                    uCurves.Add(middleResult);
                    uCurves.Add(lastResult);
                }
                else if (firstIsLeg)
                {
                    var middleVector = VectorUtils.GetVectorOfCurve(uCurves[1]);
                    var angle = VectorUtils.GetVectorOfCurve(uCurves[0]).CrossProduct(reversedNormal).AngleOnPlaneTo(middleVector, _wallNormal);

                    var firstResult = CurveShapeGenerator.OffsetCurveByDirection(uCurves[0], middleVector, barDiameter / Math.Cos(angle));
                    var middleResult = CurveUtils.LenthenCurve(uCurves[1], -barDiameter / Math.Cos(angle), 0);

                    uCurves[0] = firstResult;
                    uCurves[1] = middleResult;
                }
                else if (lastIsLeg)
                {
                    var middleVector = VectorUtils.GetVectorOfCurve(uCurves[1]);
                    var lastPerpendicular = VectorUtils.GetVectorOfCurve(uCurves[2]).CrossProduct(reversedNormal);
                    var angle = middleVector.Negate().AngleOnPlaneTo(lastPerpendicular, _wallNormal);

                    var lastResult = CurveShapeGenerator.OffsetCurveByDirection(uCurves[2], middleVector.Negate(), barDiameter / Math.Cos(angle));
                    var middleResult = CurveUtils.LenthenCurve(uCurves[1], 0, -barDiameter / Math.Cos(angle));

                    uCurves[1] = middleResult;
                    uCurves[2] = lastResult;
                }
            }

            // Two cutting sets, one with _endCover and one with zero end cover, are handed to
            // every bend decision below, as in GetPerimeterEdgeCurves.
            var cuttingCurves = _elementData.GetOffsetWallPerimeterAndOpeningsCuttingCurvesOnPlane(_edgeCover, _endCover, _planeDist, false);
            var cuttingCurvesWithoutEndCover = _elementData.GetOffsetWallPerimeterAndOpeningsCuttingCurvesOnPlane(_edgeCover, 0, _planeDist, false);

            // Формируем L-образные стержни с загибами
            var lStartParts = new List<List<Curve>>();
            var lEndParts = new List<List<Curve>>();
            foreach (var lCurves in lShapeCurves)
            {
                lStartParts.Add(CurveShapeGenerator.GetBentOrStraightCurveOnPlane(lCurves[0], CurvePartName.Start,
                    cuttingCurves, cuttingCurvesWithoutEndCover, _elementData, _rebarBarType, _planeDist));
                lEndParts.Add(CurveShapeGenerator.GetBentOrStraightCurveOnPlane(lCurves[1], CurvePartName.End,
                    cuttingCurves, cuttingCurvesWithoutEndCover, _elementData, _rebarBarType, _planeDist));
            }

            var lShapeResult = new List<List<Curve>>();
            var lShapeVectors = new List<List<XYZ>>();
            // Next to each joined bar, lShapeVectors records the directions of its two legs as
            // they were before bending.
            for (int index = 0; index < lStartParts.Count; index++)
            {
                var barCurves = new List<Curve>();
                barCurves.AddRange(lStartParts[index]);
                barCurves.AddRange(lEndParts[index]);
                lShapeResult.Add(barCurves);

                lShapeVectors.Add(new List<XYZ>
                {
                    VectorUtils.GetVectorOfCurve(lShapeCurves[index][0]),
                    VectorUtils.GetVectorOfCurve(lShapeCurves[index][1])
                });
            }

            // Формируем U-образные стержни с загибами
            var uStartParts = new List<List<Curve>>();
            var uEndParts = new List<List<Curve>>();
            foreach (var uCurves in uShapeCurves)
            {
                uStartParts.Add(CurveShapeGenerator.GetBentOrStraightCurveOnPlane(uCurves[0], CurvePartName.Start,
                    cuttingCurves, cuttingCurvesWithoutEndCover, _elementData, _rebarBarType, _planeDist));
                uEndParts.Add(CurveShapeGenerator.GetBentOrStraightCurveOnPlane(uCurves[2], CurvePartName.End,
                    cuttingCurves, cuttingCurvesWithoutEndCover, _elementData, _rebarBarType, _planeDist));
            }

            var uShapeResult = new List<List<Curve>>();
            var uShapeVectors = new List<XYZ>();
            for (int index = 0; index < uStartParts.Count; index++)
            {
                var barCurves = new List<Curve>();
                barCurves.AddRange(uStartParts[index]);
                barCurves.Add(uShapeCurves[index][1]);
                barCurves.AddRange(uEndParts[index]);
                uShapeResult.Add(barCurves);

                uShapeVectors.Add(VectorUtils.GetVectorOfCurve(uShapeCurves[index][1]));
            }

            // Short bars are dropped only after all bends are formed.
            CurveShapeGenerator.FilterCurvesByMinLength(lShapeResult, _minBarLength);
            CurveShapeGenerator.FilterCurvesByMinLength(uShapeResult, _minBarLength);

            return Tuple.Create(lShapeResult, uShapeResult, lShapeVectors, uShapeVectors);
        }

        /// <summary>
        /// Получить смещённые кривые для края стены
        /// </summary>
        public List<List<Curve>> GetPerimeterEdgeCurvesOffset()
        {
            // Entry point for the straight and anchored edge bars; L and U bars come from
            // GetPerimeterLUShapeCurvesOffset.
            var curves = GetPerimeterEdgeCurves();

            var bothSidesCurves = curves.Item1;
            var startSideCurves = curves.Item2;
            var endSideCurves = curves.Item3;
            var straightCurves = curves.Item4;

            // Only bars anchored at both ends are shifted, by one bar diameter along the wall
            // normal for an internal layer and against it otherwise. The other groups are appended
            // unshifted on the bar plane.
            var offsetDirection = _layerPosition == LayerSideName.Internal ? _wallNormal : _wallNormal.Negate();

            List<List<Curve>> allCurves = CurveShapeGenerator
                .GetCurvesOffsetByDirection(bothSidesCurves, _rebarBarType.BarDiameter, offsetDirection);

            allCurves.AddRange(startSideCurves);
            allCurves.AddRange(endSideCurves);
            allCurves.AddRange(straightCurves);

            // The combined list goes through CheckForEqualReverseCurves as one set, so bars from
            // different groups are compared with each other.
            return CurveShapeGenerator.CheckForEqualReverseCurves(allCurves);
        }

        /// <summary>
        /// Получить смещённые кривые угловых стержней края стены
        /// </summary>
        public Tuple<List<List<Curve>>, List<List<Curve>>> GetPerimeterLUShapeCurvesOffset()
        {
            // Returns the L and U curves from GetPerimeterLUShapeCurves without any shift along
            // the wall normal.
            var curves = GetPerimeterLUShapeCurves();
            var edgeNotOffsetFaceLCurve = curves.Item1;
            var edgeNotOffsetFaceUCurve = curves.Item2;

            // The L and U groups are passed to CheckForEqualReverseCurves separately, so an L bar
            // is never compared with a U bar here.
            edgeNotOffsetFaceLCurve = CurveShapeGenerator.CheckForEqualReverseCurves(edgeNotOffsetFaceLCurve);
            edgeNotOffsetFaceUCurve = CurveShapeGenerator.CheckForEqualReverseCurves(edgeNotOffsetFaceUCurve);

            return Tuple.Create(edgeNotOffsetFaceLCurve, edgeNotOffsetFaceUCurve);
        }
    }
}
