/*
 * Generates the centre-line curves of extra wall edge bars for one wall layer. It picks rebar
 * curves whose start point lies inside a search band near the chosen wall edge and offsets them by
 * the edge cover. It then adds anchorage past reflex corners, shapes the bars as straight, U or L,
 * and trims them against a solid built from the wall outline. The constructor fixes the working
 * plane and builds the cutting solids, and every later step reads that shared state.
 * GetAdditionalEdgeCurvesOffset runs the private stages in a fixed order, each passing a
 * four-group tuple (both-reflex, previous-reflex, next-reflex, regular) to the next.
 */
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallEdgeReinforcement
{
    /// <summary>
    /// 墙体边角阵列结构钢筋曲线生成
    /// </summary>
    public class AdditionalEdgeRebarCurvesCreator
    {
        #region---fields---

        /// <summary>
        /// Its BarDiameter drives the cover-to-axis corrections, the leg shortening, the merge
        /// tolerance for both-reflex curves and the final offset of those curves.
        /// </summary>
        private readonly RebarBarType _rebarBarType;
        /// <summary>
        /// Anchorage added past reflex ends; it also sets the gap limit for merging neighbouring
        /// both-reflex curves.
        /// </summary>
        private readonly double _ancLength;
        /// <summary>
        /// Leg length for U and L bars, stored already reduced by half a bar diameter.
        /// </summary>
        private readonly double _lShapeLegLength;
        /// <summary>
        /// Edge cover plus half a bar diameter, so the offset lands on the bar axis; the
        /// constructor raises any value below a small threshold to a fixed positive one.
        /// </summary>
        private readonly double _edgeCover;
        /// <summary>
        /// Raw end cover from the config, without the half-diameter correction the other covers
        /// get; GetCutCurves removes it from cut ends together with _minCover.
        /// </summary>
        private readonly double _endCover;
        /// <summary>
        /// Exterior and interior covers measured to the bar axis (config value plus half a
        /// diameter); one of them usually becomes _planeDist.
        /// </summary>
        private readonly double _exteriorCover;
        private readonly double _interiorCover;
        /// <summary>
        /// Layer width from the wall data; used for Center placement and as the thickness of both
        /// cutting solids.
        /// </summary>
        private readonly double _wallLayerWidth;
        /// <summary>
        /// Distance of the working plane on which the perimeter, openings and solids are taken; set
        /// once in the constructor before the solids are built.
        /// </summary>
        private readonly double _planeDist;
        /// <summary>
        /// Inclusive search band: a curve is selected only when its start point lies between
        /// _minSearchDist and _maxSearchDist from the chosen edge reference.
        /// </summary>
        private readonly double _maxSearchDist;
        private readonly double _minSearchDist;
        /// <summary>
        /// Cut pieces shorter than this are discarded at the end of GetCutCurves.
        /// </summary>
        private readonly double _minBarLength;
        /// <summary>
        /// Minimum cover from the common settings: the inward offset used for _wallSolidByCover and
        /// one term of every end adjustment.
        /// </summary>
        private double _minCover;
        /// <summary>
        /// Side of the wall layer as reported by the wall data; the next field is the side from the
        /// config, which decides the plane only when config.Count is 1.
        /// </summary>
        private readonly LayerSideName _layerPosition;
        private readonly LayerSideName _itemPosition;
        /// <summary>
        /// Edge, or pair of edges, that selects curves; a value outside the six handled cases
        /// selects nothing.
        /// </summary>
        private readonly PositionName _wallEdge;
        /// <summary>
        /// Decides which curve groups survive FilterCurvesByBarShape and whether legs are added and
        /// cut.
        /// </summary>
        private readonly BarShape _barShape;
        private readonly WallDataCollector _elementData;
        private readonly XYZ _wallNormal;
        /// <summary>
        /// Face normal used to move the outline loops and as the inflation direction of both
        /// solids, while _wallNormal drives leg directions and the final offset.
        /// </summary>
        private readonly XYZ _faceNormal;
        /// <summary>
        /// Solid from the unshifted outline and openings; the fallback cutter when
        /// _wallSolidByCover is null.
        /// </summary>
        private Solid _wallSolid;
        /// <summary>
        /// Solid from outlines offset by _minCover; the preferred cutter, and whether it exists
        /// changes how both cut methods adjust ends.
        /// </summary>
        private Solid _wallSolidByCover;
        /// <summary>
        /// Copied from the door settings' CreatePerimeterDoorRebar flag; when true, perimeter
        /// curves matching door curves are removed before selection.
        /// </summary>
        private readonly bool _excludePerimeterDoorCurves;
        #endregion

        #region---ctor---

        /// <summary>
        /// Copies sizes from the config, converts covers to bar-axis values, chooses the working
        /// plane and then builds the cutting solids.
        /// </summary>
        public AdditionalEdgeRebarCurvesCreator(WallDataCollector elementData, AddEdgeItemInConfig config,
                                                RebarBarType rebarBarType, CommonSettings commonSettings,
                                                DoorCommonSettings doorSettings)
        {
            _rebarBarType = rebarBarType;
            _barShape = config.BarShape;
            _wallEdge = config.WallEdge;
            _itemPosition = config.LayerSide;
            _maxSearchDist = config.MaxSearchDist;
            _minSearchDist = config.MinSearchDist;
            _ancLength = config.AnchorageLength;
            // Shortening the leg by half a diameter pairs with GetCurvesByBarShape, which also
            // trims the main segment by half a diameter at each leg joint.
            _lShapeLegLength = config.LShapeLegLength - _rebarBarType.BarDiameter / 2;
            // Half a diameter is added so the offset reaches the bar axis rather than the bar
            // surface.
            _edgeCover = config.EdgeCover + rebarBarType.BarDiameter / 2;
            // Any edge cover under the threshold, including zero or a negative config value, is
            // replaced by a slightly larger fixed value, so the edge offset is always positive.
            if(_edgeCover < 0.000328084)
            {
                _edgeCover = 0.0003608924;
            }
            _exteriorCover = config.ExteriorCover + rebarBarType.BarDiameter / 2;
            _interiorCover = config.InteriorCover + rebarBarType.BarDiameter / 2;
            // End cover is the one cover kept without the half-diameter correction.
            _endCover = config.EndCover;
            _minBarLength = commonSettings.MinimalRebarLength;
            _minCover = commonSettings.MinCover;
            _elementData = elementData;
            _wallNormal = _elementData.WallNormal;
            _faceNormal = _elementData.FaceNormal;
            _wallLayerWidth = _elementData.GetLayerWidth();
            _layerPosition = _elementData.LayerSideName;

            // With a single item its own side picks the plane: Center uses half the layer width,
            // Internal the interior cover, any other side the exterior cover. With several items
            // the wall layer's side alone chooses interior or exterior cover. Example: Count 1,
            // Center, layer width 0.6 gives _planeDist 0.3.
            if(config.Count == 1)
            {
                if(_itemPosition == LayerSideName.Center)
                {
                    _planeDist = _wallLayerWidth / 2;
                }
                else if(_itemPosition == LayerSideName.Internal)
                {
                    _planeDist = _interiorCover;
                }
                else
                {
                    _planeDist = _exteriorCover;
                }
            }
            else if(_layerPosition == LayerSideName.Internal)
            {
                _planeDist = _interiorCover;
            }
            else
            {
                _planeDist = _exteriorCover;
            }
            // Must run after _planeDist, _minCover, _wallLayerWidth and _faceNormal are set, since
            // both solids are built from them; the solids are cached in fields.
            GetWallSolids();

            _excludePerimeterDoorCurves = doorSettings.CreatePerimeterDoorRebar;
        }

        #endregion

        #region---层公共方法---
        #region---获取曲线---

        /// <summary>
        /// Selects curves near the configured edge and sorts them by which of their corner angles
        /// exceed π. The returned order is both-reflex, previous-reflex, next-reflex, regular, and
        /// every later stage relies on it.
        /// </summary>
        private Tuple<List<RebarCurve>, List<RebarCurve>, List<RebarCurve>, List<RebarCurve>> GetAdditionalEdgeOriginalCurves()
        {
            // The perimeter on the working plane feeds both the rebar curves and, through its
            // first curve, the Left and Right reference points below.
            var spatialFacesPerimeterCurves = _elementData.GetPerimeterProfileOnPlane(_planeDist).ToList();
            //获取钢筋曲线及附加钢筋曲线
            var totalOriginalCurves = _elementData.GetRebarCurves(spatialFacesPerimeterCurves);

            // If the first perimeter curve's location curve runs along HorizontalDirection its
            // ends are taken as they are, otherwise they are swapped, so startPoint is always the
            // Left reference and endPoint the Right reference.
            var originPerimeterCurve = _elementData.GetLocationCurveOnPlane(spatialFacesPerimeterCurves.First());
            XYZ startPoint;
            XYZ endPoint;
            // The wall's lowest and highest Z values are the Bottom and Top references.
            double lowPoint = _elementData.GetWallLowestPointValue();
            double highPoint = _elementData.GetWallHighestPointValue();
            if(VectorUtils.IsVectorsEqual(VectorUtils.GetVectorOfCurve(originPerimeterCurve), _elementData.HorizontalDirection))
            {
                startPoint = originPerimeterCurve.GetEndPoint(0);
                endPoint = originPerimeterCurve.GetEndPoint(1);
            }
            else
            {
                startPoint = originPerimeterCurve.GetEndPoint(1);
                endPoint = originPerimeterCurve.GetEndPoint(0);
            }

            // Door curves are matched to rebar curves by equal original midpoints; when no match
            // exists Find gives null and Remove then changes nothing.
            if (_excludePerimeterDoorCurves)
            {
                var perimeterDoorsLists = _elementData.GetPerimeterDoorCurves(_planeDist);

                foreach (var doorOriginCurves in perimeterDoorsLists)
                {
                    foreach (var curve in doorOriginCurves)
                    {
                        var rebarCurveInAllCurvesList = totalOriginalCurves.Find(x =>
                            PointUtils.IsTwoPointsEqual(x.OriginMidPoint, curve.OriginMidPoint));
                        totalOriginalCurves.Remove(rebarCurveInAllCurvesList);
                    }
                }
            }

            var regularCurves = new List<RebarCurve>();
            var prevReflexCurves = new List<RebarCurve>();
            var bothReflexCurves = new List<RebarCurve>();
            var nextReflexCurves = new List<RebarCurve>();
            for(var i = 0; i < totalOriginalCurves.Count; i++)
            {
                var curveItem = totalOriginalCurves[i];

                var isOkForOffsetByWallEdge = false;

                // Each flag compares the curve direction with a principal direction: opposite
                // HorizontalDirection is the top side, along it the bottom, opposite
                // VerticalDirection the left, along it the right.
                bool isTopSide = VectorUtils.IsVectorsEqual(curveItem.CurVector, _elementData.HorizontalDirection.Negate());
                bool isBottomSide = VectorUtils.IsVectorsEqual(curveItem.CurVector, _elementData.HorizontalDirection);
                bool isLeftSide = VectorUtils.IsVectorsEqual(curveItem.CurVector, _elementData.VerticalDirection.Negate());
                bool isRightSide = VectorUtils.IsVectorsEqual(curveItem.CurVector, _elementData.VerticalDirection);


                // For each edge the distance from the curve's start point to the edge reference
                // must lie in the inclusive band and the curve must run in that edge's direction.
                // Example: highPoint 10, start Z 9.8, band 0.1 to 0.5: distance 0.2 passes for a
                // top-side curve, but not for one running along HorizontalDirection.
                if(_wallEdge == PositionName.Top)
                {
                    isOkForOffsetByWallEdge = _minSearchDist <= (highPoint - curveItem.Curve.GetEndPoint(0).Z) &&
                                              (highPoint - curveItem.Curve.GetEndPoint(0).Z) <= _maxSearchDist &&
                                              isTopSide;
                }
                else if(_wallEdge == PositionName.Bottom)
                {
                    isOkForOffsetByWallEdge = _minSearchDist <= curveItem.Curve.GetEndPoint(0).Z - lowPoint &&
                                              (curveItem.Curve.GetEndPoint(0).Z - lowPoint) <= _maxSearchDist && isBottomSide;
                }
                else if(_wallEdge == PositionName.Left)
                {
                    // Side edges measure the 2D distance to startPoint or endPoint instead of a Z
                    // difference.
                    isOkForOffsetByWallEdge = _minSearchDist <= curveItem.Curve.GetEndPoint(0).Get2DDistance(startPoint) &&
                                              curveItem.Curve.GetEndPoint(0).Get2DDistance(startPoint) <= _maxSearchDist &&
                                              isLeftSide;
                }
                else if(_wallEdge == PositionName.Right)
                {
                    isOkForOffsetByWallEdge = _minSearchDist <= curveItem.Curve.GetEndPoint(0).Get2DDistance(endPoint) &&
                                              curveItem.Curve.GetEndPoint(0).Get2DDistance(endPoint) <= _maxSearchDist && isRightSide;
                }
                else if(_wallEdge == PositionName.TopAndBottom)
                {
                    // && binds tighter than ||, so each combined edge is the union of the two
                    // single-edge tests.
                    isOkForOffsetByWallEdge = _minSearchDist <= (highPoint - curveItem.Curve.GetEndPoint(0).Z) &&
                                              (highPoint - curveItem.Curve.GetEndPoint(0).Z) <= _maxSearchDist &&
                                              isTopSide ||
                                              _minSearchDist <= (curveItem.Curve.GetEndPoint(0).Z - lowPoint) &&
                                              (curveItem.Curve.GetEndPoint(0).Z - lowPoint) <= _maxSearchDist && isBottomSide;
                }
                else if(_wallEdge == PositionName.LeftAndRight)
                {
                    isOkForOffsetByWallEdge = _minSearchDist <= curveItem.Curve.GetEndPoint(0).Get2DDistance(startPoint) &&
                                              curveItem.Curve.GetEndPoint(0).Get2DDistance(startPoint) <= _maxSearchDist &&
                                              isLeftSide ||
                                              _minSearchDist <= curveItem.Curve.GetEndPoint(0).Get2DDistance(endPoint) &&
                                              curveItem.Curve.GetEndPoint(0).Get2DDistance(endPoint) <= _maxSearchDist && isRightSide;
                }

                // An angle above π marks a reflex corner; a curve with reflex corners at both ends
                // goes to the both-reflex group before the single-end groups are tried.
                if(isOkForOffsetByWallEdge)
                {
                    if(curveItem.PrevAngle > Math.PI && curveItem.NextAngle > Math.PI)
                    {
                        bothReflexCurves.Add(curveItem);
                    }
                    else if(curveItem.PrevAngle > Math.PI)
                    {
                        prevReflexCurves.Add(curveItem);
                    }
                    else if(curveItem.NextAngle > Math.PI)
                    {
                        nextReflexCurves.Add(curveItem);
                    }
                    else
                    {
                        regularCurves.Add(curveItem);
                    }
                }
            }
            return Tuple.Create(bothReflexCurves, prevReflexCurves, nextReflexCurves, regularCurves);
        }

        /// <summary>
        /// Offsets every selected curve by _edgeCover against its CrossVector; the RebarCurve
        /// objects change in place, so the returned tuple holds the same lists.
        /// </summary>
        private Tuple<List<RebarCurve>, List<RebarCurve>, List<RebarCurve>, List<RebarCurve>> GetAdditionalEdgeOriginalCurvesOffset()
        {
            //获取曲线
            var originalCurvesData = GetAdditionalEdgeOriginalCurves();
            var bothReflexBars = originalCurvesData.Item1;
            var prevReflexBars = originalCurvesData.Item2;
            var nextReflexBars = originalCurvesData.Item3;
            var regularBars = originalCurvesData.Item4;
            bothReflexBars = GetOffsetRebarCurvesByEdgeCover(bothReflexBars);
            prevReflexBars = GetOffsetRebarCurvesByEdgeCover(prevReflexBars);
            nextReflexBars = GetOffsetRebarCurvesByEdgeCover(nextReflexBars);
            regularBars = GetOffsetRebarCurvesByEdgeCover(regularBars);
            return Tuple.Create(bothReflexBars, prevReflexBars, nextReflexBars, regularBars);
        }

        /// <summary>
        /// Merges close parallel both-reflex curves, then adds anchorage past reflex ends; regular
        /// curves pass through unchanged.
        /// </summary>
        private Tuple<List<RebarCurve>, List<RebarCurve>, List<RebarCurve>, List<RebarCurve>> GetAdditionalEdgeExtendedCurves()
        {
            //获取层偏移阵列边角钢筋曲线
            var originalCurvesData = GetAdditionalEdgeOriginalCurvesOffset();
            var bothReflexCurves = originalCurvesData.Item1;
            var prevReflexCurves = originalCurvesData.Item2;
            var nextReflexCurves = originalCurvesData.Item3;
            var regularCurves = originalCurvesData.Item4;

            // Pairs are searched from the end: each earlier j is tested against curve i, and the
            // first match is merged into i and j removed. Because j < i, the merged curve moves
            // down one slot and the next outer pass tests it again against the remaining earlier
            // curves.
            for(int i = bothReflexCurves.Count - 1; i > 0; i--)
            {
                for(int j = i - 1; j >= 0; j--)
                {
                    // Midpoints are recomputed on every pass, so a curve already replaced by a
                    // merge is compared by its new midpoint.
                    var vertex1 = PointUtils.GetMiddlePoint(bothReflexCurves[i].Curve.GetEndPoint(0), bothReflexCurves[i].Curve.GetEndPoint(1));//曲线中点
                    var vertex2 = PointUtils.GetMiddlePoint(bothReflexCurves[j].Curve.GetEndPoint(0), bothReflexCurves[j].Curve.GetEndPoint(1));
                    var dist = vertex1.DistanceTo(vertex2);

                    // Merge when the curves are less than one bar diameter apart and their
                    // midpoints are closer than two anchorages plus both half-lengths; for
                    // collinear curves this means the gap between near ends is under two
                    // anchorages. Example: lengths 1 and 1, midpoints 1.5 apart, anchorage 0.5:
                    // 1.5 < 2, so they merge.
                    if(bothReflexCurves[i].Curve.GetDistanceBetweenParallelLines(bothReflexCurves[j].Curve) < _rebarBarType.BarDiameter
                        && dist < 2 * _ancLength + bothReflexCurves[i].Curve.Length / 2 + bothReflexCurves[j].Curve.Length / 2)//对角筋合并，增加锚固筋
                    {
                        // The merged line runs between the midpoints and is extended by each
                        // half-length, so for collinear curves it spans far end to far end: 1.5 +
                        // 0.5 + 0.5 = 2.5 in the example.
                        var diaCurve = Line.CreateBound(vertex1, vertex2).LenthenCurve(bothReflexCurves[i].Curve.Length / 2, bothReflexCurves[j].Curve.Length / 2);
                        bothReflexCurves[i].Curve = diaCurve;
                        bothReflexCurves.RemoveAt(j);

                        break;
                    }
                }
            }

            // Anchorage is added after merging, so merged curves get it once: both ends here, the
            // start only for previous-reflex curves, the end only for next-reflex curves.
            for(int i = 0; i < bothReflexCurves.Count; i++)//增加锚固筋
            {
                bothReflexCurves[i].Curve = bothReflexCurves[i].Curve.LenthenCurve(_ancLength, _ancLength);
            }
            for(int i = prevReflexCurves.Count - 1; i >= 0; i--)
            {
                prevReflexCurves[i].Curve = prevReflexCurves[i].Curve.LenthenCurve(_ancLength, 0);
            }
            for(int i = nextReflexCurves.Count - 1; i >= 0; i--)
            {
                nextReflexCurves[i].Curve = nextReflexCurves[i].Curve.LenthenCurve(0, _ancLength);
            }

            return Tuple.Create(bothReflexCurves, prevReflexCurves, nextReflexCurves, regularCurves);
        }

        /// <summary>
        /// Stage order: drop groups the shape does not use, cut each main curve against a solid,
        /// add legs, then cut the legs. Legs attach to the already trimmed ends, and
        /// GetCurvesByBarShape edits the cut lists in place, which is why its result is not
        /// assigned.
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>> GetAdditionalEdgeCurves()
        {
            var originalCurvesData = GetAdditionalEdgeExtendedCurves();

            var curvesDataByBarShape = FilterCurvesByBarShape(originalCurvesData);

            var curvesCutBySolidData = GetCurvesCutBySolid(curvesDataByBarShape);

            GetCurvesByBarShape(curvesCutBySolidData);

            return GetCurvesByBarShapeCutBySolid(curvesCutBySolidData);
        }
        #region---public---

        /// <summary>
        /// Public entry point; each call reruns the whole pipeline from the wall data.
        /// </summary>
        public List<List<Curve>> GetAdditionalEdgeCurvesOffset()
        {
            var originalCurvesData = GetAdditionalEdgeCurves();
            var bothReflexBars = originalCurvesData.Item1;
            var prevReflexBars = originalCurvesData.Item2;
            var nextReflexBars = originalCurvesData.Item3;
            var regularBars = originalCurvesData.Item4;
            // Both-reflex bars move by one bar diameter toward the wall normal for an Internal
            // layer and against it otherwise; the other groups are appended without this shift.
            var directionNormal = _layerPosition == LayerSideName.Internal ? _wallNormal : _wallNormal.Negate();
            var resultCurves = CurveShapeGenerator.GetCurvesOffsetByDirection(bothReflexBars, _rebarBarType.BarDiameter,
                                                                              directionNormal);//放置层偏移

            resultCurves.AddRange(prevReflexBars);
            resultCurves.AddRange(nextReflexBars);
            resultCurves.AddRange(regularBars);
            // The combined list passes through CheckForEqualReverseCurves as the final step.
            resultCurves = resultCurves.CheckForEqualReverseCurves();
            return resultCurves;
        }
        #endregion
        #endregion

        #region---保护区偏移---

        /// <summary>
        /// Replaces each RebarCurve's Curve in place and returns the same list instance; an empty
        /// list comes back untouched.
        /// </summary>
        private List<RebarCurve> GetOffsetRebarCurvesByEdgeCover(List<RebarCurve> curves)
        {
            if(curves.Count > 0)
            {
                for(int i = 0; i < curves.Count; i++)
                {
                    curves[i].Curve = CurveShapeGenerator.OffsetCurveByDirection(curves[i].Curve, curves[i].CrossVector.Negate(), _edgeCover);
                }
            }
            return curves;
        }
        #endregion

        #region---按规定形式形成钢筋---

        /// <summary>
        /// Turns each RebarCurve into a one-curve bar and keeps only the groups the shape uses:
        /// Straight keeps all four, UShape only regular curves, LShape only previous- and
        /// next-reflex curves. Any other shape value yields four empty lists, and both-reflex
        /// curves are made only as straight bars.
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>> FilterCurvesByBarShape(
            Tuple<List<RebarCurve>, List<RebarCurve>, List<RebarCurve>, List<RebarCurve>> originCurvesData)
        {
            var bothReflexBars = new List<List<Curve>>();
            var prevReflexBars = new List<List<Curve>>();
            var nextReflexBars = new List<List<Curve>>();
            var regularBars = new List<List<Curve>>();
            if(_barShape == BarShape.Straight)
            {
                foreach(var curveItem in originCurvesData.Item1)
                {
                    bothReflexBars.Add(new List<Curve> { curveItem.Curve });
                }
                foreach(var curveItem in originCurvesData.Item2)
                {
                    prevReflexBars.Add(new List<Curve> { curveItem.Curve });
                }
                foreach(var curveItem in originCurvesData.Item3)
                {
                    nextReflexBars.Add(new List<Curve> { curveItem.Curve });
                }
                foreach(var curveItem in originCurvesData.Item4)
                {
                    regularBars.Add(new List<Curve> { curveItem.Curve });
                }
            }
            else if(_barShape == BarShape.UShape)
            {
                foreach(var curveItem in originCurvesData.Item4)
                {
                    regularBars.Add(new List<Curve> { curveItem.Curve });
                }
            }
            else if(_barShape == BarShape.LShape)
            {
                foreach(var curveItem in originCurvesData.Item2)
                {
                    prevReflexBars.Add(new List<Curve> { curveItem.Curve });
                }
                foreach(var curveItem in originCurvesData.Item3)
                {
                    nextReflexBars.Add(new List<Curve> { curveItem.Curve });
                }
            }
            return Tuple.Create(bothReflexBars, prevReflexBars, nextReflexBars, regularBars);
        }

        /// <summary>
        /// Adds legs in place. A U bar loses half a diameter at both ends and gets a leg at each,
        /// giving leg, main, leg in start-to-end order. An L bar gets its leg on the end without
        /// anchorage: the end of previous-reflex bars, the start of next-reflex bars.
        /// </summary>
        private void GetCurvesByBarShape(Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>> originCurvesData)
        {
            if(_barShape == BarShape.UShape)
            {
                for(int i = 0; i < originCurvesData.Item4.Count; i++)
                {
                    originCurvesData.Item4[i][0] = originCurvesData.Item4[i][0].LenthenCurve(-_rebarBarType.BarDiameter / 2,
                                                                                             -_rebarBarType.BarDiameter / 2);
                    // The negated cross product of the bar direction and the wall normal lies in
                    // the wall plane perpendicular to the bar, which is the direction the legs
                    // run.
                    var directionNormal = originCurvesData.Item4[i][0].GetVectorOfCurve().CrossProduct(_wallNormal);
                    var offsetStartPoint = originCurvesData.Item4[i][0].GetEndPoint(0).OffsetPoint(_lShapeLegLength, directionNormal.Negate());
                    var offsetEndPoint = originCurvesData.Item4[i][0].GetEndPoint(1).OffsetPoint(_lShapeLegLength, directionNormal.Negate());
                    // Each leg meets the main segment at its end point, so the chain stays
                    // continuous: the start leg ends at the main start, the end leg begins at the
                    // main end.
                    var offsetStartCurve = Line.CreateBound(offsetStartPoint, originCurvesData.Item4[i][0].GetEndPoint(0));
                    var offsetEndCurve = Line.CreateBound(originCurvesData.Item4[i][0].GetEndPoint(1), offsetEndPoint);
                    originCurvesData.Item4[i].Insert(0, offsetStartCurve);
                    originCurvesData.Item4[i].Add(offsetEndCurve);
                }
            }
            else if(_barShape == BarShape.LShape)
            {
                for(int i = 0; i < originCurvesData.Item2.Count; i++)
                {
                    originCurvesData.Item2[i][0] = originCurvesData.Item2[i][0].LenthenCurve(0, -_rebarBarType.BarDiameter / 2);
                    var directionNormal = originCurvesData.Item2[i][0].GetVectorOfCurve().CrossProduct(_wallNormal);
                    var offsetEndPoint = originCurvesData.Item2[i][0].GetEndPoint(1).OffsetPoint(_lShapeLegLength, directionNormal.Negate());
                    var offsetEndCurve = Line.CreateBound(originCurvesData.Item2[i][0].GetEndPoint(1), offsetEndPoint);
                    originCurvesData.Item2[i].Add(offsetEndCurve); //水平上方增加L钢筋
                }

                for(int i = 0; i < originCurvesData.Item3.Count; i++)
                {
                    originCurvesData.Item3[i][0] = originCurvesData.Item3[i][0].LenthenCurve(-_rebarBarType.BarDiameter / 2, 0);
                    var directionNormal = originCurvesData.Item3[i][0].GetVectorOfCurve().CrossProduct(_wallNormal);
                    var offsetStartPoint = originCurvesData.Item3[i][0].GetEndPoint(0).OffsetPoint(_lShapeLegLength, directionNormal.Negate());
                    var offsetStartCurve = Line.CreateBound(offsetStartPoint, originCurvesData.Item3[i][0].GetEndPoint(0));
                    originCurvesData.Item3[i].Insert(0, offsetStartCurve); //水平下方增加L钢筋
                }
            }
        }
        #endregion

        #region---剪切钢筋至合适长度，弯钩倒角---
        /// <summary>
        /// Builds two cutting solids on the working plane, one from the raw outline and openings
        /// and one from outlines offset by _minCover. Each loop set is moved by _planeDist along
        /// the face normal and inflated against it through the layer width; the null checks mean
        /// each solid is built only once.
        /// </summary>
        private void GetWallSolids()
        {
            if(_wallSolid == null)
            {
                var wallPerimeterCurve = _elementData.GetPerimeterProfileOnPlane(_planeDist).ToList();
                var wallOpeningsCurves = _elementData.GetOpeningsCurvesOnPlane(_planeDist);
                wallPerimeterCurve = CurveShapeGenerator.GetCurvesOffsetByDirection(wallPerimeterCurve, _planeDist, _faceNormal);
                wallOpeningsCurves = CurveShapeGenerator.GetCurvesOffsetByDirection(wallOpeningsCurves, _planeDist, _faceNormal);
                // The perimeter loop is appended after the opening loops, and the combined list is
                // handed to GetInflatedSolid.
                wallOpeningsCurves.Add(wallPerimeterCurve);
                _wallSolid = SolidUtilities.GetInflatedSolid(wallOpeningsCurves, _faceNormal.Negate(), _wallLayerWidth);
            }

            if(_wallSolidByCover == null)
            {
                var wallPerimeterCurve = _elementData.GetOffsetInsideWallPerimeterOnPlane(_minCover, _planeDist).ToList();
                var wallOpeningsCurves = _elementData.GetOffsetOpeningsCurvesOnPlane(_minCover, _planeDist);
                wallPerimeterCurve = CurveShapeGenerator.GetCurvesOffsetByDirection(wallPerimeterCurve, _planeDist, _faceNormal);
                wallOpeningsCurves = CurveShapeGenerator.GetCurvesOffsetByDirection(wallOpeningsCurves, _planeDist, _faceNormal);
                wallOpeningsCurves.Add(wallPerimeterCurve);
                _wallSolidByCover = SolidUtilities.GetInflatedSolid(wallOpeningsCurves, _faceNormal.Negate(), _wallLayerWidth);
            }

        }

        /// <summary>
        /// Cuts each bar's main curve with the cover solid when it exists, otherwise the plain
        /// solid; the EdgeCurveName tells GetCutCurves which end rules apply.
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>> GetCurvesCutBySolid(
            Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>> curvesByBarShapeData)
        {
            var bothReflexBars = curvesByBarShapeData.Item1;
            var prevReflexBars = curvesByBarShapeData.Item2;
            var nextReflexBars = curvesByBarShapeData.Item3;
            var regularBars = curvesByBarShapeData.Item4;

            if(_wallSolidByCover != null)
            {
                bothReflexBars = GetCutCurves(bothReflexBars, _wallSolidByCover, EdgeCurveName.AncBoth);
                prevReflexBars = GetCutCurves(prevReflexBars, _wallSolidByCover, EdgeCurveName.AncStart);
                nextReflexBars = GetCutCurves(nextReflexBars, _wallSolidByCover, EdgeCurveName.AncEnd);
                regularBars = GetCutCurves(regularBars, _wallSolidByCover, EdgeCurveName.NoAnc);
            }
            else
            {
                bothReflexBars = GetCutCurves(bothReflexBars, _wallSolid, EdgeCurveName.AncBoth);
                prevReflexBars = GetCutCurves(prevReflexBars, _wallSolid, EdgeCurveName.AncStart);
                nextReflexBars = GetCutCurves(nextReflexBars, _wallSolid, EdgeCurveName.AncEnd);
                regularBars = GetCutCurves(regularBars, _wallSolid, EdgeCurveName.NoAnc);
            }
            return Tuple.Create(bothReflexBars, prevReflexBars, nextReflexBars, regularBars);
        }

        /// <summary>
        /// Cuts only the legs of U and L bars with the same solid choice; straight bars have no
        /// legs and pass through, and both-reflex bars are never sent here.
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>>
            GetCurvesByBarShapeCutBySolid(Tuple<List<List<Curve>>, List<List<Curve>>, List<List<Curve>>, List<List<Curve>>> curvesByBarShapeData)
        {
            var bothReflexBars = curvesByBarShapeData.Item1;
            var prevReflexBars = curvesByBarShapeData.Item2;
            var nextReflexBars = curvesByBarShapeData.Item3;
            var regularBars = curvesByBarShapeData.Item4;

            if(_barShape != BarShape.Straight)
            {
                if(_wallSolidByCover != null)
                {
                    prevReflexBars = GetLUShapeCutCurves(prevReflexBars, _wallSolidByCover, EdgeCurveName.AncStart);
                    nextReflexBars = GetLUShapeCutCurves(nextReflexBars, _wallSolidByCover, EdgeCurveName.AncEnd);
                    regularBars = GetLUShapeCutCurves(regularBars, _wallSolidByCover, EdgeCurveName.NoAnc);
                }
                else
                {
                    prevReflexBars = GetLUShapeCutCurves(prevReflexBars, _wallSolid, EdgeCurveName.AncStart);
                    nextReflexBars = GetLUShapeCutCurves(nextReflexBars, _wallSolid, EdgeCurveName.AncEnd);
                    regularBars = GetLUShapeCutCurves(regularBars, _wallSolid, EdgeCurveName.NoAnc);
                }
            }
            return Tuple.Create(bothReflexBars, prevReflexBars, nextReflexBars, regularBars);
        }

        /// <summary>
        /// Intersects each curve with the solid, adjusts the cut ends of the pieces by minCover -
        /// _endCover, and drops pieces too short for that adjustment or under _minBarLength. Each
        /// surviving piece becomes its own one-curve bar, so a curve crossing an opening can yield
        /// several bars.
        /// </summary>
        private List<List<Curve>> GetCutCurves(List<List<Curve>> originalCurves, Solid cutSolid, EdgeCurveName curveType)
        {
            // The cover solid is built from outlines offset by _minCover, so its cut ends are
            // moved out by _minCover and back by _endCover; with the plain solid only _endCover is
            // removed. Example: _minCover 0.1, _endCover 0.15 gives -0.05 per cut end.
            var minCover = _wallSolidByCover != null ? _minCover : 0;
            var resultCurves = new List<List<Curve>>();
            foreach(var originCurveItem in originalCurves)
            {
                foreach(var curve in originCurveItem)
                {
                    SolidCurveIntersection resultCurvesIntersection = null;
                    // A curve whose intersection throws is skipped and produces no bar.
                    try
                    {
                        resultCurvesIntersection = cutSolid.IntersectWithCurve(curve, null);
                    }
                    catch(Exception)
                    {
                        continue;
                    }
                    // The rules below treat index 0 as the piece nearest the curve start and the
                    // last index as the piece nearest its end.
                    var cutCurves = resultCurvesIntersection.GetConnectedCutCurves();
                    // Regular curves with a single piece are adjusted only at ends the solid
                    // actually cut, found by comparing with the original end points; the length
                    // test always uses twice the adjustment, and a failing piece is discarded.
                    if(curveType == EdgeCurveName.NoAnc)
                    {
                        if(cutCurves.Count == 1)
                        {
                            var firstPointIsEqual = curve.GetEndPoint(0).IsTwoPointsEqual(cutCurves.First().GetEndPoint(0));
                            var secondPointIsEqual = curve.GetEndPoint(1).IsTwoPointsEqual(cutCurves.First().GetEndPoint(1));
                            // A non-negative adjustment always passes; a negative one needs a
                            // piece at least twice as long as the trim. Example: adjustment -0.05
                            // needs length 0.1.
                            bool isMoreThanEndCover = minCover - _endCover >= 0 || cutCurves.First().Length >= Math.Abs(2 * (minCover - _endCover));
                            if(!firstPointIsEqual && isMoreThanEndCover)
                            {
                                cutCurves[0] = cutCurves[0].LenthenCurve(minCover - _endCover, 0);
                            }
                            if(!secondPointIsEqual && isMoreThanEndCover)
                            {
                                cutCurves[0] = cutCurves[0].LenthenCurve(0, minCover - _endCover);
                            }
                            if(!isMoreThanEndCover)
                            {
                                cutCurves.Clear();
                            }
                        }
                        else if(cutCurves.Count > 1)
                        {
                            // Walking backwards keeps indexes valid when RemoveAt drops a piece.
                            // An end piece that still holds the original end is trimmed on its cut
                            // side only and needs one trim length; every other piece is trimmed at
                            // both ends and needs two.
                            for(int i = cutCurves.Count - 1; i >= 0; i--)
                            {
                                bool isMoreThanEndCover = minCover - _endCover >= 0 || cutCurves[i].Length >= Math.Abs(2 * (minCover - _endCover));
                                bool isMoreThanWallCover = minCover - _endCover >= 0 || cutCurves[i].Length >= Math.Abs((minCover - _endCover));

                                if(i == 0)
                                {
                                    if(curve.GetEndPoint(0).IsTwoPointsEqual(cutCurves[i].GetEndPoint(0)))
                                    {
                                        if(isMoreThanWallCover)
                                        {
                                            cutCurves[i] = cutCurves[i].LenthenCurve(0, minCover - _endCover);
                                        }
                                        else
                                        {
                                            cutCurves.RemoveAt(i);
                                        }
                                    }
                                    else
                                    {
                                        if(isMoreThanEndCover)
                                        {
                                            cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, minCover - _endCover);
                                        }
                                        else
                                        {
                                            cutCurves.RemoveAt(i);
                                        }
                                    }
                                }
                                else if(i == cutCurves.Count - 1)
                                {
                                    if(curve.GetEndPoint(1).IsTwoPointsEqual(cutCurves[i].GetEndPoint(1)))
                                    {
                                        if(isMoreThanWallCover)
                                        {
                                            cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, 0);
                                        }
                                        else
                                        {
                                            cutCurves.RemoveAt(i);
                                        }
                                    }
                                    else
                                    {
                                        if(isMoreThanEndCover)
                                        {
                                            cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, minCover - _endCover);
                                        }
                                        else
                                        {
                                            cutCurves.RemoveAt(i);
                                        }
                                    }
                                }
                                else
                                {
                                    if(isMoreThanEndCover)
                                    {
                                        cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, minCover - _endCover);
                                    }
                                    else
                                    {
                                        cutCurves.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                    else if(curveType == EdgeCurveName.AncStart)
                    {
                        // Start-anchored curves: only the first piece gets the one-end rule when
                        // it keeps the original start; every other piece, the last included, is
                        // trimmed at both ends.
                        for(int i = cutCurves.Count - 1; i >= 0; i--)
                        {
                            bool isMoreThanEndCover = minCover - _endCover >= 0 || cutCurves[i].Length >= Math.Abs(2 * (minCover - _endCover));
                            bool isMoreThanWallCover = minCover - _endCover >= 0 || cutCurves[i].Length >= Math.Abs((minCover - _endCover));
                            if(i == 0)
                            {
                                if(curve.GetEndPoint(0).IsTwoPointsEqual(cutCurves[i].GetEndPoint(0)))
                                {
                                    if(isMoreThanWallCover)
                                    {
                                        cutCurves[i] = cutCurves[i].LenthenCurve(0, minCover - _endCover);
                                    }
                                    else
                                    {
                                        cutCurves.RemoveAt(i);
                                    }
                                }
                                else
                                {
                                    if(isMoreThanEndCover)
                                    {
                                        cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, minCover - _endCover);
                                    }
                                    else
                                    {
                                        cutCurves.RemoveAt(i);
                                    }
                                }
                            }
                            else
                            {
                                if(isMoreThanEndCover)
                                {
                                    cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, minCover - _endCover);
                                }
                                else
                                {
                                    cutCurves.RemoveAt(i);
                                }
                            }

                        }
                        // For shaped bars only the longest surviving piece is kept, so each
                        // selected curve gives at most one bar to receive a leg.
                        if(_barShape != BarShape.Straight && cutCurves.Count > 1)
                        {
                            cutCurves = cutCurves.OrderByDescending(x => x.Length).ToList();
                            cutCurves.RemoveRange(1, cutCurves.Count - 1);
                        }
                    }
                    else if(curveType == EdgeCurveName.AncEnd)
                    {
                        // End-anchored curves mirror the start case: the one-end rule applies only
                        // to the last piece when it keeps the original end.
                        for(int i = cutCurves.Count - 1; i >= 0; i--)
                        {
                            bool isMoreThanEndCover = minCover - _endCover >= 0 || cutCurves[i].Length >= Math.Abs(2 * (minCover - _endCover));
                            bool isMoreThanWallCover = minCover - _endCover >= 0 || cutCurves[i].Length >= Math.Abs((minCover - _endCover));
                            if(i == cutCurves.Count - 1)
                            {
                                if(curve.GetEndPoint(1).IsTwoPointsEqual(cutCurves[i].GetEndPoint(1)))
                                {
                                    if(isMoreThanWallCover)
                                    {
                                        cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, 0);
                                    }
                                    else
                                    {
                                        cutCurves.RemoveAt(i);
                                    }
                                }
                                else
                                {
                                    if(isMoreThanEndCover)
                                    {
                                        cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, minCover - _endCover);
                                    }
                                    else
                                    {
                                        cutCurves.RemoveAt(i);
                                    }
                                }
                            }
                            else
                            {
                                if(isMoreThanEndCover)
                                {
                                    cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, minCover - _endCover);
                                }
                                else
                                {
                                    cutCurves.RemoveAt(i);
                                }
                            }
                        }
                        if(_barShape != BarShape.Straight && cutCurves.Count > 1)
                        {
                            cutCurves = cutCurves.OrderByDescending(x => x.Length).ToList();
                            cutCurves.RemoveRange(1, cutCurves.Count - 1);
                        }
                    }
                    else
                    {
                        // Both-anchored curves: every piece is adjusted at both ends and tested
                        // against two trim lengths, whether or not its ends were cut.
                        for(int i = cutCurves.Count - 1; i >= 0; i--)
                        {
                            if(minCover - _endCover >= 0 || cutCurves[i].Length >= Math.Abs(2 * (minCover - _endCover)))//判断打断的曲线长度大于两锚固长度
                            {
                                cutCurves[i] = cutCurves[i].LenthenCurve(minCover - _endCover, minCover - _endCover);
                            }
                            else
                            {
                                cutCurves.RemoveAt(i);
                            }
                        }
                    }
                    // The _minBarLength filter runs after all end adjustments.
                    foreach(var curveItem in cutCurves)
                    {
                        if(curveItem.Length >= _minBarLength)
                        {
                            resultCurves.Add(new List<Curve> { curveItem });
                        }
                    }
                }
            }
            return resultCurves;
        }

        /// <summary>
        /// Intersects only the legs of each shaped bar and keeps the connected piece; main segments
        /// are copied as they are. A leg whose free end was cut is pulled back by minCover, and a
        /// leg whose intersection throws is left out while the bar keeps its other curves.
        /// </summary>
        private List<List<Curve>> GetLUShapeCutCurves(List<List<Curve>> originalCurves, Solid cutSolid, EdgeCurveName curveType)
        {
            // The reverse of GetCutCurves: the cover solid is already offset by _minCover, so no
            // trim is added, while with the plain solid the cut leg end is pulled back by
            // _minCover.
            var minCover = _wallSolidByCover != null ? 0 : _minCover;
            var resultCurves = new List<List<Curve>>();
            foreach(var originCurveItem in originalCurves)
            {
                var totalCurves = new List<Curve>();
                for(int i = 0; i < originCurveItem.Count; i++)
                {
                    if(_barShape == BarShape.LShape)
                    {
                        if(curveType == EdgeCurveName.AncStart)
                        {
                            // For previous-reflex L bars the leg is the last curve, and its outer
                            // end is the end point compared below.
                            if(i == originCurveItem.Count - 1)
                            {
                                try
                                {
                                    var curve = cutSolid.IntersectWithCurve(originCurveItem[i], null)
                                        .GetConnectedCutCurveOnly();
                                    if(!originCurveItem[i].GetEndPoint(1).IsTwoPointsEqual(curve.GetEndPoint(1)))
                                    {
                                        curve = curve.LenthenCurve(0, -minCover);
                                    }
                                    totalCurves.Add(curve);
                                }
                                catch(Exception)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                totalCurves.Add(originCurveItem[i]);
                            }
                        }
                        else
                        {
                            // For next-reflex L bars the leg is the first curve, and its outer end
                            // is its start point.
                            if(i == 0)
                            {
                                try
                                {
                                    var curve = cutSolid.IntersectWithCurve(originCurveItem[i], null)
                                        .GetConnectedCutCurveOnly();
                                    if(!originCurveItem[i].GetEndPoint(0).IsTwoPointsEqual(curve.GetEndPoint(0)))
                                    {
                                        curve = curve.LenthenCurve(-minCover, 0);
                                    }
                                    totalCurves.Add(curve);
                                }
                                catch(Exception)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                totalCurves.Add(originCurveItem[i]);
                            }
                        }
                    }
                    else if(_barShape == BarShape.UShape)
                    {
                        // U bars have a leg at each end: index 0 is trimmed at its start, the last
                        // index at its end, and the middle main segment is kept.
                        if(i == 0)
                        {
                            try
                            {
                                var curve = cutSolid.IntersectWithCurve(originCurveItem[i], null).GetConnectedCutCurveOnly();
                                if(!originCurveItem[i].GetEndPoint(0).IsTwoPointsEqual(curve.GetEndPoint(0)))
                                {
                                    curve = curve.LenthenCurve(-minCover, 0);
                                }
                                totalCurves.Add(curve);
                            }
                            catch(Exception)
                            {
                                continue;
                            }
                        }
                        else if(i == originCurveItem.Count - 1)
                        {
                            try
                            {
                                var curve = cutSolid.IntersectWithCurve(originCurveItem[i], null).GetConnectedCutCurveOnly();
                                if(!originCurveItem[i].GetEndPoint(1).IsTwoPointsEqual(curve.GetEndPoint(1)))
                                {
                                    curve = curve.LenthenCurve(0, -minCover);
                                }
                                totalCurves.Add(curve);
                            }
                            catch(Exception)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            totalCurves.Add(originCurveItem[i]);
                        }
                    }
                }
                // Every input bar yields one entry here, even when some of its legs were dropped.
                resultCurves.Add(totalCurves);
            }
            return resultCurves;
        }

        #endregion
        #endregion
    }
}
