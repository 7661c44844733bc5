/*
 * Builds diagonal rebar curves at the corners of wall openings. The constructor turns configured
 * covers into distances to the bar centre and picks the depth of the bar plane inside the wall
 * layer. Openings are read on that plane and optionally filtered of door openings. Their rebar
 * curves are turned into diagonal base curves of the configured length, and those curves are then
 * offset and checked against the minimum length by CurveShapeGenerator.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using System.Collections.Generic;
using System.Linq;

using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Diagonal;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallDiagonalReinforcement
{
    public class OpeningDiagonalRebarCurvesCreator
    {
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
        private readonly WallDataCollector _elementData;
        private readonly XYZ _northWestDirection;
        private readonly XYZ _southWestDirection;
        private readonly bool _excludeOpeningDoorCurves;

        public OpeningDiagonalRebarCurvesCreator(WallDataCollector elementData, DiagItemInConfig config, RebarBarType rebarBarType, CommonSettings commonSettings, DoorCommonSettings doorSettings)
        {
            _rebarBarType = rebarBarType;
            _minBarLength = commonSettings.MinimalRebarLength;

            // A configured length below the minimal rebar length is raised to it. With a minimum
            // of 0.5 and a configured 0.3, bars are 0.5 long.
            _barLength = config.BarLength;
            if (_barLength < _minBarLength)
            {
                _barLength = _minBarLength;
            }

            // Half the bar diameter is added, so every cover here measures to the bar centre. If
            // the edge cover is below 0.1 mm, expressed in feet as 0.1/304.8, it is replaced by
            // 0.11 mm.
            _edgeCover = config.EdgeCover + (rebarBarType.BarDiameter / 2);
            if (_edgeCover < 0.1 / 304.8)
            {
                _edgeCover = (0.11 / 304.8);
            }

            _endCover = config.EndCover + (rebarBarType.BarDiameter / 2);
            _exteriorCover = config.ExteriorCover + (rebarBarType.BarDiameter / 2);
            _interiorCover = config.InteriorCover + (rebarBarType.BarDiameter / 2);

            _elementData = elementData;
            _northWestDirection = _elementData.NorthWestDirection;
            _southWestDirection = _elementData.SouthWestDirection;

            _wallLayerWidth = _elementData.GetLayerWidth();
            _position = _elementData.LayerSideName;
            _itemPosition = config.LayerSide;

            // A single bar uses its own configured side, and Center places it at half the layer
            // width. With more than one bar, the plane follows the layer side of the wall data.
            if (config.Count == 1)
            {
                if (_itemPosition == LayerSideName.Center)
                {
                    _planeDist = _wallLayerWidth / 2;
                }
                else if (_itemPosition == LayerSideName.Internal)
                {
                    _planeDist = _interiorCover;
                }
                else
                {
                    _planeDist = _exteriorCover;
                }
            }
            else
            {
                if (_position == LayerSideName.Internal)
                {
                    _planeDist = _interiorCover;
                }
                else
                {
                    _planeDist = _exteriorCover;
                }
            }

            // This door setting is true when door rebar is created separately, and it causes door
            // openings to be dropped here.
            _excludeOpeningDoorCurves = doorSettings.CreateOpeningDoorRebar;
        }

        /// <summary>
        /// Rebar curves for every opening on the plane, minus any door openings, converted to
        /// diagonal base curves of _barLength at top and bottom corners.
        /// </summary>
        List<Curve> GetOpeningsDiagonalOriginalCurves()
        {
            List<List<Curve>> openingsCurvesOnPlanes = _elementData.GetOpeningsCurvesOnPlane(_planeDist);

            List<List<RebarCurve>> openingsRebCurves = new List<List<RebarCurve>>();
            openingsCurvesOnPlanes.ForEach(x => openingsRebCurves.Add(_elementData.GetRebarCurves(x, false)));


            if (_excludeOpeningDoorCurves)
            {
                var doorsOpeningCurves = _elementData.GetOpeningsDoorCurves(_planeDist);

                foreach (var door in doorsOpeningCurves)
                {
                    foreach (var curve in door)
                    {
                        // An opening is dropped when any of its curves shares a midpoint with a
                        // door curve. If nothing matches, Find returns null and Remove leaves the
                        // list unchanged, so a repeated match for the same door does no harm.
                        var openingRebCurves = openingsRebCurves.Find(x => x.Any(y => PointUtils.IsTwoPointsEqual(y.OriginMidPoint, curve.OriginMidPoint)));
                        openingsRebCurves.Remove(openingRebCurves);
                    }
                }
            }

            return CurveShapeGenerator.GetDiagonalOriginalCurves(openingsRebCurves, PositionName.TopAndBottom, _barLength, _northWestDirection, _southWestDirection);
        }

        /// <summary>
        /// Public entry point: builds the base diagonals, then has CurveShapeGenerator apply edge
        /// and end covers on the plane and enforce the minimal length for the bar type.
        /// </summary>
        public List<List<Curve>> GetDiagonalCurves()
        {
            List<Curve> originalCurves = GetOpeningsDiagonalOriginalCurves();
            return CurveShapeGenerator.GetDiagonalBarCurves(originalCurves, _edgeCover, _endCover, _planeDist,
                _minBarLength, _elementData, _rebarBarType);
        }
    }
}
