/*
 * Builds diagonal rebar curves at the corners of a wall layer's perimeter profile. The constructor
 * derives covers, bar length and plane distance in the same way as the door creator. It also
 * records whether perimeter door rebar is made, because those door edges are then dropped here.
 * GetDiagonalOriginalCurves takes the profile at the plane and sorts the edges by whether their
 * previous or next vertex angle exceeds π. It prunes corners already covered by another edge and
 * places one bar per corner, with a diagonal direction chosen by the edge's side.
 * GetDiagonalCurves passes these bars to CurveShapeGenerator, which trims them to the covers and
 * the minimum length.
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
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Diagonal;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallDiagonalReinforcement {
    public class PerimeterDiagonalRebarCurvesCreator {
        private readonly RebarBarType _rebarBarType;
        private readonly double _barLength;
        private readonly double _edgeCover;
        private readonly double _endCover;
        private readonly double _exteriorCover;
        private readonly double _interiorCover;
        private readonly double _wallLayerWidth;
        private readonly double _planeDist;
        private readonly double _minBarLength;
        private readonly LayerSideName _position;
        private readonly LayerSideName _itemPosition;
        private readonly XYZ _northWestDirection;
        private readonly XYZ _southWestDirection;
        private readonly WallDataCollector _elementData;
        /// <summary>
        /// This holds the door settings' perimeter flag. When it is true, perimeter edges that
        /// match door curves are removed, so the same edges do not get diagonals from both
        /// creators.
        /// </summary>
        private readonly bool _excludePerimeterDoorCurves;

        public PerimeterDiagonalRebarCurvesCreator(WallDataCollector elementData,
            DiagItemInConfig config,
            RebarBarType rebarBarType,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings) {
            _rebarBarType = rebarBarType;
            _minBarLength = commonSettings.MinimalRebarLength;
            _barLength = config.BarLength;
            if (_barLength < _minBarLength) {
                _barLength = _minBarLength;
            }

            _edgeCover = config.EdgeCover + rebarBarType.BarDiameter / 2;
            if (_edgeCover < 0.000328084) {
                _edgeCover = 0.0003608924;
            }

            _endCover = config.EndCover + rebarBarType.BarDiameter / 2;
            _exteriorCover = config.ExteriorCover + rebarBarType.BarDiameter / 2;
            _interiorCover = config.InteriorCover + rebarBarType.BarDiameter / 2;

            _elementData = elementData;
            _northWestDirection = _elementData.NorthWestDirection;
            _southWestDirection = _elementData.SouthWestDirection;

            _wallLayerWidth = _elementData.GetLayerWidth();
            _position = _elementData.LayerSideName;
            _itemPosition = config.LayerSide;

            if (config.Count == 1) {
                if (_itemPosition == LayerSideName.Center) {
                    _planeDist = _wallLayerWidth / 2;
                } else if (_itemPosition == LayerSideName.Internal) {
                    _planeDist = _interiorCover;
                } else {
                    _planeDist = _exteriorCover;
                }
            } else {
                if (_position == LayerSideName.Internal) {
                    _planeDist = _interiorCover;
                } else {
                    _planeDist = _exteriorCover;
                }
            }
            _excludePerimeterDoorCurves = doorSettings.CreatePerimeterDoorRebar;
        }

        private List<Curve> GetDiagonalOriginalCurves() {
            // The profile is taken on the same plane that the door curves are later requested on.
            // The midpoint comparison below depends on both sets lying in that plane.
            var perimeterCurves = _elementData.GetPerimeterProfileOnPlane(_planeDist, false).ToList();
            var perimeterRebarCurves = _elementData.GetRebarCurves(perimeterCurves, false);

            // удаляем кривые периметра, совпадающие с кривыми дверей
            if (_excludePerimeterDoorCurves) {
                var doorCurves = _elementData.GetPerimeterDoorCurves(_planeDist, 0d);

                foreach (var doorCurveModels in doorCurves) {
                    foreach (var doorCurveModel in doorCurveModels) {
                        // Edges are matched to door curves by their original midpoints, and each
                        // door curve removes at most the first matching edge. When no edge
                        // matches, the Remove call has nothing to remove.
                        var elementModel = perimeterRebarCurves.Find(x => PointUtils.IsTwoPointsEqual(x.OriginMidPoint, doorCurveModel.OriginMidPoint));
                        perimeterRebarCurves.Remove(elementModel);
                    }
                }
            }

            var doubleNormalCurves = new List<RebarCurve>();
            var curvesLengthenStart = new List<RebarCurve>();
            var curvesLengthenEnd = new List<RebarCurve>();

            // разбираем на части, две, по одной
            for (var i = 0; i < perimeterRebarCurves.Count; i++) {
                var curve = perimeterRebarCurves[i];
                if (curve.PrevAngle > Math.PI && curve.NextAngle > Math.PI) {
                    doubleNormalCurves.Add(curve);
                } else if (curve.PrevAngle > Math.PI) {
                    curvesLengthenStart.Add(curve);
                } else if (curve.NextAngle > Math.PI) {
                    curvesLengthenEnd.Add(curve);
                }
            }

            // очищаем от дубликатов по точкам
            for (var i = curvesLengthenStart.Count - 1; i >= 0; i--) {
                if (doubleNormalCurves.Exists(x => PointUtils.IsTwoPointsEqual(curvesLengthenStart[i].Curve.GetEndPoint(0), x.Curve.GetEndPoint(1)))) {
                    curvesLengthenStart.RemoveAt(i);
                }
            }

            // очищаем от дубликатов по точкам
            for (var i = curvesLengthenEnd.Count - 1; i >= 0; i--) {
                var oneOfThem = doubleNormalCurves.Exists(x => PointUtils.IsTwoPointsEqual(curvesLengthenEnd[i].Curve.GetEndPoint(1), x.Curve.GetEndPoint(0)));
                var anotherOne = curvesLengthenStart.Exists(x => PointUtils.IsTwoPointsEqual(curvesLengthenEnd[i].Curve.GetEndPoint(1), x.Curve.GetEndPoint(0)));
                if (oneOfThem || anotherOne) {
                    curvesLengthenEnd.RemoveAt(i);
                }
            }

            var diagonalCurves = new List<Curve>();

            // Each double edge yields two bars, one at each endpoint, and the edge's side picks
            // the pair of directions. The final else covers Right and any other side value.
            foreach (var item in doubleNormalCurves) {
                Curve curve1;
                Curve curve2;
                if (item.Side == PositionName.Bottom) {
                    var firstPoint = item.Curve.GetEndPoint(0);
                    var endPoint = item.Curve.GetEndPoint(1);

                    curve1 = CurveUtils.GetCurveFromMidPointByDirection(firstPoint, _barLength, _southWestDirection);
                    curve2 = CurveUtils.GetCurveFromMidPointByDirection(endPoint, _barLength, _northWestDirection);
                } else if (item.Side == PositionName.Top) {
                    var endPoint = item.Curve.GetEndPoint(1);
                    var firstPoint = item.Curve.GetEndPoint(0);

                    curve1 = CurveUtils.GetCurveFromMidPointByDirection(endPoint, _barLength, _northWestDirection.Negate());
                    curve2 = CurveUtils.GetCurveFromMidPointByDirection(firstPoint, _barLength, _southWestDirection.Negate());
                } else if (item.Side == PositionName.Left) {
                    var firstPoint = item.Curve.GetEndPoint(0);
                    var endPoint = item.Curve.GetEndPoint(1);

                    curve1 = CurveUtils.GetCurveFromMidPointByDirection(firstPoint, _barLength, _northWestDirection);
                    curve2 = CurveUtils.GetCurveFromMidPointByDirection(endPoint, _barLength, _southWestDirection.Negate());
                } else {
                    var endPoint = item.Curve.GetEndPoint(1);
                    var firstPoint = item.Curve.GetEndPoint(0);

                    curve1 = CurveUtils.GetCurveFromMidPointByDirection(endPoint, _barLength, _southWestDirection);
                    curve2 = CurveUtils.GetCurveFromMidPointByDirection(firstPoint, _barLength, _northWestDirection.Negate());
                }

                diagonalCurves.Add(curve1);
                diagonalCurves.Add(curve2);
            }

            // Each start-list edge gets a single bar at its start point. The direction matches
            // what the double pass uses at the same endpoint for that side.
            foreach (var item in curvesLengthenStart) {
                Curve curve;
                if (item.Side == PositionName.Bottom) {
                    curve = CurveUtils.GetCurveFromMidPointByDirection(item.Curve.GetEndPoint(0), _barLength, _southWestDirection);
                } else if (item.Side == PositionName.Top) {
                    curve = CurveUtils.GetCurveFromMidPointByDirection(item.Curve.GetEndPoint(0), _barLength, _southWestDirection.Negate());
                } else if (item.Side == PositionName.Left) {
                    curve = CurveUtils.GetCurveFromMidPointByDirection(item.Curve.GetEndPoint(0), _barLength, _northWestDirection);
                } else {
                    curve = CurveUtils.GetCurveFromMidPointByDirection(item.Curve.GetEndPoint(0), _barLength, _northWestDirection.Negate());
                }

                diagonalCurves.Add(curve);
            }

            // Each end-list edge gets a single bar at its end point. The direction matches the
            // double pass's end-point choice for the same side, except that Right uses the
            // south-west direction here.
            foreach (var item in curvesLengthenEnd) {
                Curve curve;
                if (item.Side == PositionName.Bottom) {
                    curve = CurveUtils.GetCurveFromMidPointByDirection(item.Curve.GetEndPoint(1), _barLength, _northWestDirection);
                } else if (item.Side == PositionName.Top) {
                    curve = CurveUtils.GetCurveFromMidPointByDirection(item.Curve.GetEndPoint(1), _barLength, _northWestDirection.Negate());
                } else if (item.Side == PositionName.Left) {
                    curve = CurveUtils.GetCurveFromMidPointByDirection(item.Curve.GetEndPoint(1), _barLength, _southWestDirection.Negate());
                } else {
                    curve = CurveUtils.GetCurveFromMidPointByDirection(item.Curve.GetEndPoint(1), _barLength, _southWestDirection);
                }

                diagonalCurves.Add(curve);
            }

            return diagonalCurves;
        }

        /// <summary>
        /// This is the public entry point. It builds the corner bars, then trims them with the
        /// plane distance, covers and minimum length computed in the constructor.
        /// </summary>
        public List<List<Curve>> GetDiagonalCurves() {
            return CurveShapeGenerator.GetDiagonalBarCurves(GetDiagonalOriginalCurves(), _edgeCover, _endCover, _planeDist, _minBarLength, _elementData, _rebarBarType);
        }
    }
}
