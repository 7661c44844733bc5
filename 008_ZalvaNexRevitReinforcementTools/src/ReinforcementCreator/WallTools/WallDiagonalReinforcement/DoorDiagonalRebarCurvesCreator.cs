/*
 * Builds diagonal rebar curves at wall door openings. The constructor turns the config covers into
 * distances to the bar axis, raises the bar length to the minimum, and picks the plane distance
 * from the layer face. GetDiagonalCurves then gathers the perimeter door curves, the opening door
 * curves or both at that plane. It keeps the doors whose width passes the search range and places
 * raw diagonal bars at the configured wall edge. CurveShapeGenerator trims these to the covers and
 * the minimum length.
 */
using System.Collections.Generic;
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
    public class DoorDiagonalRebarCurvesCreator {
        private readonly bool _createPerimeterDoor;
        private readonly bool _createOpeningDoor;
        private readonly double _maxSearchDist;
        private readonly double _minSearchDist;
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
        private readonly PositionName _wallEdge;
        private readonly WallDataCollector _elementData;
        private readonly XYZ _northWestDirection;
        private readonly XYZ _southWestDirection;

        public DoorDiagonalRebarCurvesCreator(WallDataCollector elementData,
            DiagItemInConfig config,
            RebarBarType rebarBarType,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings) {
            _createPerimeterDoor = doorSettings.CreatePerimeterDoorRebar;
            _createOpeningDoor = doorSettings.CreateOpeningDoorRebar;
            _maxSearchDist = config.MaxSearchDist;
            _minSearchDist = config.MinSearchDist;
            _rebarBarType = rebarBarType;
            _wallEdge = config.WallEdge;
            _minBarLength = commonSettings.MinimalRebarLength;
            _barLength = config.BarLength;
            // A configured length shorter than the minimum is raised to it. For example, a bar
            // length of 0.5 with a minimum of 0.8 gives 0.8.
            if (_barLength < _minBarLength) {
                _barLength = _minBarLength;
            }

            // Half the bar diameter is added so that every cover is measured to the bar's
            // centreline, not to its surface.
            _edgeCover = config.EdgeCover + rebarBarType.BarDiameter / 2;
            // An edge cover below this threshold is replaced by a fixed, slightly larger value.
            // This happens, for example, when the configured cover is zero and the bar is very
            // thin.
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

            // With a single item, the item's own layer side chooses the plane: Center gives half
            // the layer width, Internal gives the interior cover, and any other side gives the
            // exterior cover. With several items, the collector's layer side decides instead, and
            // only between interior and exterior. For example, Count 1, Center and a width of 0.6
            // give a plane distance of 0.3.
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
        }

        private List<Curve> GetDoorDiagonalOriginalCurves() {
            var doorCurves = new List<List<RebarCurve>>();
            // Both door sources go into one list. If both flags are off, an empty list goes on to
            // the filter and the generator.
            if (_createPerimeterDoor) {
                doorCurves.AddRange(_elementData.GetPerimeterDoorCurves(_planeDist, 0d));
            }

            if (_createOpeningDoor) {
                doorCurves.AddRange(_elementData.GetOpeningsDoorCurves(_planeDist));
            }

            // The return value is not used, so the width filtering must act on doorCurves itself
            // before the diagonals are built from it.
            CurveShapeGenerator.FilterDoorCurvesByDoorWidth(doorCurves, _minSearchDist, _maxSearchDist);

            return CurveShapeGenerator.GetDiagonalOriginalCurves(doorCurves, _wallEdge, _barLength, _northWestDirection, _southWestDirection);
        }

        /// <summary>
        /// This is the public entry point. Raw diagonals are built first and then trimmed, using
        /// the same plane distance and covers computed in the constructor.
        /// </summary>
        public List<List<Curve>> GetDiagonalCurves() {
            return CurveShapeGenerator.GetDiagonalBarCurves(GetDoorDiagonalOriginalCurves(), _edgeCover, _endCover, _planeDist, _minBarLength, _elementData, _rebarBarType);
        }
    }
}
