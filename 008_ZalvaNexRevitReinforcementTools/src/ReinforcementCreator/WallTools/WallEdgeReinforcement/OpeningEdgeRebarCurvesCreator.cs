/*
 * Builds rebar centerline curves along one chosen side of the openings in a wall layer. The
 * constructor turns the edge config's covers into bar-axis offsets and fixes the plane depth once.
 * GetOpeningsEdgeCurves is the public entry point. It takes the opening profiles on that plane and
 * can drop door openings. It offsets the chosen side's corner points outward by the edge cover and
 * extends them by the anchorage length at both ends. It then splits each bar into start and end
 * halves, which are bent or kept straight against cutting curves, rejoins them, filters out short
 * bars and reverses the Right and Bottom results.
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
    public class OpeningEdgeRebarCurvesCreator
    {
        private readonly RebarBarType _rebarBarType;
        private readonly double _ancLength;
        private readonly double _edgeCover;
        private readonly double _endCover;
        private readonly double _exteriorCover;
        private readonly double _interiorCover;
        private readonly double _planeDist;
        private readonly double _wallLayerWidth;
        private readonly double _minBarLength;
        private readonly LayerSideName _position;
        private readonly LayerSideName _itemPosition;
        private readonly PositionName _openingSide;
        private readonly WallDataCollector _elementData;
        private readonly XYZ _wallHorizontalDirection;
        private readonly XYZ _wallVerticalDirection;
        private readonly bool _excludeOpeningDoorCurves;

        public OpeningEdgeRebarCurvesCreator(
            WallDataCollector elementData,
            EdgeItemInConfig config,
            RebarBarType rebarBarType,
            PositionName openingSide,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings)
        {
            _rebarBarType = rebarBarType;
            // Covers are given to the bar surface, so adding half the diameter gives the distance
            // to the bar axis. For example, a cover of 0.05 with a diameter of 0.04 gives 0.07.
            _edgeCover = config.EdgeCover + rebarBarType.BarDiameter / 2;
            // After half the diameter is added, this threshold can only be crossed when the
            // configured edge cover is near zero or negative. In that case the offset is raised to
            // a fixed small value.
            if (_edgeCover < 0.000328084)
            {
                _edgeCover = 0.0003608924;
            }

            _endCover = config.EndCover + rebarBarType.BarDiameter / 2;
            _ancLength = config.AnchorageLength;
            _exteriorCover = config.ExteriorCover + rebarBarType.BarDiameter / 2;
            _interiorCover = config.InteriorCover + rebarBarType.BarDiameter / 2;
            // Bars shorter than this are dropped in GetOpeningsEdgeCurves after bending.
            _minBarLength = commonSettings.MinimalRebarLength;
            _openingSide = openingSide;
            _elementData = elementData;
            _wallHorizontalDirection = _elementData.HorizontalDirection;
            _wallVerticalDirection = _elementData.VerticalDirection;
            _wallLayerWidth = _elementData.GetLayerWidth();
            _position = _elementData.LayerSideName;
            _itemPosition = config.LayerSide;
            // With a single bar, the item's own layer side chooses the plane depth. Center gives
            // half the layer width, Internal gives the interior cover, and any other side gives
            // the exterior cover.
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
                // With more than one bar, the item's layer side is ignored and the plane follows
                // the wall layer's side from the data collector instead.
                if (_position == LayerSideName.Internal)
                    _planeDist = _interiorCover;
                else
                    _planeDist = _exteriorCover;
            }

            // When this door setting is on, door openings are taken out of the profiles, and the
            // same flag is passed to every cutting-curve query.
            _excludeOpeningDoorCurves = doorSettings.CreateOpeningDoorRebar;
        }

        /// <summary>
        /// Returns one list of straight edge curves per remaining opening, all for the side given
        /// by _openingSide and lying on the plane at _planeDist.
        /// </summary>
        private List<List<Curve>> GetOpeningsEdgeOriginalCurves()
        {
            var profilesOnPlane = _elementData.GetOpeningsProfilesOnPlane(_planeDist);

            if (_excludeOpeningDoorCurves)
            {
                var doorCurves = _elementData.GetOpeningsDoorCurves(_planeDist);
                foreach (var list in doorCurves)
                {
                    foreach (var curve in list)
                    {
                        // A door is matched to a profile when any profile curve's midpoint equals
                        // the door curve's OriginMidPoint. If nothing matches, Find yields null
                        // and List.Remove leaves the list unchanged.
                        var doorCurve = profilesOnPlane.Find(x => x.AllCurves.Any(y =>
                            PointUtils.IsTwoPointsEqual(CurveUtils.GetMiddlePointOfCurve(y), curve.OriginMidPoint)));
                        profilesOnPlane.Remove(doorCurve);
                    }
                }
            }

            // Each case offsets two corner points of every opening away from the opening, along
            // the side's outward wall direction, by the edge cover. It then joins the corner
            // points and extends each end by the anchorage length.
            switch (_openingSide)
            {
                case PositionName.Bottom:
                {
                    // Bottom and Right pass the right or top corners as start points and the left
                    // or bottom corners as end points. GetOpeningsEdgeCurves later reverses the
                    // finished curves for these two sides.
                    var tempStartPoints = CurveShapeGenerator.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
                        profilesOnPlane,
                        _edgeCover,
                        _wallVerticalDirection.Negate(),
                        PositionName.BottomLeft);
                    return CurveShapeGenerator.GetLengthenedCurvesFromTwoPoints(
                        CurveShapeGenerator.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
                            profilesOnPlane,
                            _edgeCover,
                            _wallVerticalDirection.Negate(),
                            PositionName.BottomRight),
                        tempStartPoints,
                        _ancLength,
                        _ancLength);
                }

                case PositionName.Left:
                {
                    var tempStartPoints = CurveShapeGenerator.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
                        profilesOnPlane,
                        _edgeCover,
                        _wallHorizontalDirection.Negate(),
                        PositionName.LeftBottom);
                    var tempEndPoints = CurveShapeGenerator.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
                        profilesOnPlane,
                        _edgeCover,
                        _wallHorizontalDirection.Negate(),
                        PositionName.LeftTop);
                    return CurveShapeGenerator.GetLengthenedCurvesFromTwoPoints(
                        tempStartPoints,
                        tempEndPoints,
                        _ancLength,
                        _ancLength);
                }

                case PositionName.Top:
                {
                    var tempStartPoints = CurveShapeGenerator.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
                        profilesOnPlane,
                        _edgeCover,
                        _wallVerticalDirection,
                        PositionName.TopLeft);
                    var tempEndPoints = CurveShapeGenerator.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
                        profilesOnPlane,
                        _edgeCover,
                        _wallVerticalDirection,
                        PositionName.TopRight);
                    return CurveShapeGenerator.GetLengthenedCurvesFromTwoPoints(
                        tempStartPoints,
                        tempEndPoints,
                        _ancLength,
                        _ancLength);
                }

                case PositionName.Right:
                {
                    var tempStartPoints = CurveShapeGenerator.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
                        profilesOnPlane,
                        _edgeCover,
                        _wallHorizontalDirection,
                        PositionName.RightBottom);
                    return CurveShapeGenerator.GetLengthenedCurvesFromTwoPoints(
                        CurveShapeGenerator.GetOpeningsCornerPointsOffsetByCurveSideAndDirection(
                            profilesOnPlane,
                            _edgeCover,
                            _wallHorizontalDirection,
                            PositionName.RightTop),
                        tempStartPoints,
                        _ancLength,
                        _ancLength);
                }

                // Any other side value yields no openings, so GetOpeningsEdgeCurves builds its
                // result from empty lists.
                default:
                    return new List<List<Curve>>();
            }
        }

        /// <summary>
        /// Returns, per opening, a list of bars, each bar being a chain of curves. The chains are
        /// bent or straight depending on the cutting curves, with short bars removed.
        /// </summary>
        public List<List<List<Curve>>> GetOpeningsEdgeCurves()
        {
            var originalCurves =
                GetOpeningsEdgeOriginalCurves();
            var startHalves = new List<List<List<Curve>>>();
            var endHalves =
                new List<List<List<Curve>>>();
            // The index i pairs each opening's curves with that opening's cutting curves, so both
            // lists must come from the same door-exclusion setting.
            for (var i = 0; i < originalCurves.Count; i++)
            {
                var cuttingCurves =
                    _elementData.GetCuttingCurvesForOpeningsRebarCurveOnPlane(
                        _endCover,
                        _planeDist, i, _excludeOpeningDoorCurves);
                // A second set of cutting curves built at 90% of the end cover is passed alongside
                // the first as a check. For example, an end cover of 0.05 gives 0.045.
                var checkPerimeter = _elementData.GetCuttingCurvesForOpeningsRebarCurveOnPlane(
                    _endCover * 0.9,
                    _planeDist, i, _excludeOpeningDoorCurves);
                // The start and end halves are computed independently from the same original
                // curves and the same cutting curves, and only differ by CurvePartName.
                startHalves.Add(
                    GetOpeningsEdgeBentHalfCurves(
                        originalCurves[i],
                        cuttingCurves,
                        checkPerimeter,
                        CurvePartName.Start));
                endHalves.Add(
                    GetOpeningsEdgeBentHalfCurves(
                        originalCurves[i],
                        cuttingCurves,
                        checkPerimeter,
                        CurvePartName.End));
            }

            // Each start half is rejoined with the end half at the same opening and bar position,
            // so both nested lists must keep matching shapes.
            var result = CurveShapeGenerator.GetOpeningsBentOrStraightCurves(
                startHalves,
                endHalves);
            // This is called for its effect on result, which is not reassigned. Bars below the
            // minimal rebar length do not reach the caller.
            CurveShapeGenerator.FilterCurvesByMinLength(result, _minBarLength);
            // Reversing here undoes the right-to-left and top-to-bottom order in which the Bottom
            // and Right edges were first built.
            if (_openingSide == PositionName.Right ||
                _openingSide == PositionName.Bottom)
            {
                ReverseCurves(result);
            }

            return result;
        }

        /// <summary>
        /// Produces, for one opening, one half-curve chain per original edge curve, keeping the
        /// order of originalEdgeCurves. This lets start and end halves be paired by index later.
        /// </summary>
        private List<List<Curve>> GetOpeningsEdgeBentHalfCurves(
            List<Curve> originalEdgeCurves,
            List<Curve> cuttingCurves,
            List<Curve> checkPerimeter,
            CurvePartName curvePartName)
        {
            var curves = new List<List<Curve>>();
            foreach (var originalCurve in originalEdgeCurves)
            {
                var list = CurveShapeGenerator.GetBentOrStraightHalfCurveOnPlane(
                    originalCurve,
                    curvePartName,
                    cuttingCurves,
                    checkPerimeter,
                    _elementData,
                    _rebarBarType,
                    _planeDist);
                curves.Add(list);
            }

            return curves;
        }

        /// <summary>
        /// Reverses every bar chain in place, so the same bars run the opposite way and stay
        /// continuous.
        /// </summary>
        private void ReverseCurves(List<List<List<Curve>>> curves)
        {
            foreach (var list in curves)
            {
                for (var i = 0; i < list.Count; i++)
                {
                    for (var j = 0; j < list[i].Count; j++)
                    {
                        // Each curve's own direction is flipped before the list order is reversed.
                        list[i][j] = list[i][j].CreateReversed();
                    }
                    // Reversing the order keeps the chain joined end to start. For example,
                    // A(p0→p1), B(p1→p2) becomes B'(p2→p1), A'(p1→p0); flipping the curves alone
                    // would leave a gap at p1.
                    list[i].Reverse();
                }
            }
        }
    }
}
