/*
 * Builds the curve loops for perimeter U- and O-shaped stirrups that wrap a wall's outer edges and
 * its openings, starting from main bar lines made by CurveShapeGenerator. GetMainBarMultipleCurves
 * extrudes the wall outline into solids, once with openings and once without. It cuts the front
 * and side bar lines against these solids and trims their ends. GetUOCurves turns each line into a
 * U stirrup, or into an O stirrup if it is too short for two legs, and FilterUOCurvesByEqualValues
 * reconciles the stirrups built with and without openings. The constructor reads every setting
 * into readonly fields, and each public method reruns the whole chain before offsetting, grouping
 * or sorting the result.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallUOStirrupsReinforcement
{
    /// <summary>
    /// Front stirrups are driven by the vertical settings and side stirrups by the horizontal ones.
    /// One instance holds the state for a single wall element.
    /// </summary>
    public class PerimeterUOStirrupCurvesCreator
    {
        private readonly Element _selectedElement;
        private readonly DistanceOption _verDistOption;
        private readonly DistanceOption _horDistOption;
        /// <summary>
        /// Edge and UO covers are stored to the bar centerline, so each one already includes half
        /// of the matching U bar diameter.
        /// </summary>
        private readonly double _verEdgeCover;
        private readonly double _verEdge2Cover;
        private readonly double _horEdgeCover;
        private readonly double _horEdge2Cover;
        private readonly double _verDistFromEdge;
        private readonly double _horDistFromEdge;
        /// <summary>
        /// Spacing between stirrups, raised in the constructor so it is never smaller than the main
        /// bar diameter of the same direction.
        /// </summary>
        private readonly double _verStep;
        private readonly double _horStep;
        private readonly double _minBarLength;
        private readonly double _minDistance;
        private readonly double _minCover;
        /// <summary>
        /// Leg length of a U stirrup. A main bar line at least this long becomes a U, and a shorter
        /// one becomes an O in GetUOCurves.
        /// </summary>
        private readonly double _verUASegmentLength;
        private readonly double _horUASegmentLength;
        private readonly double _verUOExternalCover;
        private readonly double _verUOInternalCover;
        private readonly double _horUOExternalCover;
        private readonly double _horUOInternalCover;
        private readonly RebarBarType _mainVerRebarType;
        private readonly RebarBarType _mainHorRebarType;
        private readonly RebarBarType _verURebarBarType;
        private readonly RebarBarType _horURebarBarType;
        private readonly WallDataCollector _elementData;
        private readonly XYZ _wallHorDirection;
        private readonly XYZ _wallVerDirection;
        private readonly XYZ _wallNormal;
        /// <summary>
        /// Wall layer thickness. It is the extrusion depth of every solid built here and the base
        /// of the stirrup depth across the wall.
        /// </summary>
        private readonly double _layerWidth;
        /// <summary>
        /// When set, outlines are taken through the WithoutDoors variants, and the finished
        /// stirrups are also clipped by FilterUCurvesByWallSolid.
        /// </summary>
        private readonly bool _excludePerimeterDoorCurves;
        private readonly bool _excludeOpeningDoorCurves;

        public PerimeterUOStirrupCurvesCreator(Element element,
            WallDataCollector elementData,
            PerimeterUStirrupSettings perimeterUSettings,
            RebarBarType mainVerRebarType,
            RebarBarType mainHorRebarType,
            RebarBarType verURebarBarType,
            RebarBarType horURebarBarType,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings
            )
        {
            _selectedElement = element;

            _verDistOption = perimeterUSettings.VerticalPerimeterUStirrupSettings.UStirrupLength.DistOption;
            _horDistOption = perimeterUSettings.HorizontalPerimeterUStirrupSettings.UStirrupLength.DistOption;

            // Example: an edge cover of 0.025 with a U bar diameter of 0.012 is stored as 0.025 +
            // 0.006 = 0.031.
            _verEdgeCover = perimeterUSettings.VerticalPerimeterUStirrupSettings.UStirrupCover.EdgeCover
                                                        + verURebarBarType.BarDiameter / 2;
            _verEdge2Cover = perimeterUSettings.VerticalPerimeterUStirrupSettings.UStirrupCover.EdgeCover2
                                                        + verURebarBarType.BarDiameter / 2;

            _horEdgeCover = perimeterUSettings.HorizontalPerimeterUStirrupSettings.UStirrupCover.EdgeCover
                                                        + horURebarBarType.BarDiameter / 2;
            _horEdge2Cover = perimeterUSettings.HorizontalPerimeterUStirrupSettings.UStirrupCover.EdgeCover2
                                                        + horURebarBarType.BarDiameter / 2;

            _verDistFromEdge = perimeterUSettings.VerticalPerimeterUStirrupSettings.UStirrupLength.DistanceFromEdge;
            _horDistFromEdge = perimeterUSettings.HorizontalPerimeterUStirrupSettings.UStirrupLength.DistanceFromEdge;

            // Example: a configured step of 0.005 with a main vertical bar diameter of 0.016
            // becomes 0.016, so bars are never spaced closer than one diameter.
            _verStep = perimeterUSettings.VerticalPerimeterUStirrupSettings.UStirrupLength.Step;
            if (_verStep < mainVerRebarType.BarDiameter)
                _verStep = mainVerRebarType.BarDiameter;

            _horStep = perimeterUSettings.HorizontalPerimeterUStirrupSettings.UStirrupLength.Step;
            if (_horStep < mainHorRebarType.BarDiameter)
                _horStep = mainHorRebarType.BarDiameter;

            _minBarLength = commonSettings.MinimalRebarLength;
            _minDistance = commonSettings.MinimalDistanceBetweenBars;

            _verUASegmentLength = perimeterUSettings.VerticalPerimeterUStirrupSettings.UStirrupLength.ASegmentLength;
            _horUASegmentLength = perimeterUSettings.HorizontalPerimeterUStirrupSettings.UStirrupLength.ASegmentLength;

            _verUOExternalCover = perimeterUSettings.VerticalPerimeterUStirrupSettings.UStirrupCover.ExternalCover
                                                    + verURebarBarType.BarDiameter / 2;
            _verUOInternalCover = perimeterUSettings.VerticalPerimeterUStirrupSettings.UStirrupCover.InternalCover
                                                    + verURebarBarType.BarDiameter / 2;

            _horUOExternalCover = perimeterUSettings.HorizontalPerimeterUStirrupSettings.UStirrupCover.ExternalCover
                                                    + horURebarBarType.BarDiameter / 2;
            _horUOInternalCover = perimeterUSettings.HorizontalPerimeterUStirrupSettings.UStirrupCover.InternalCover
                                                    + horURebarBarType.BarDiameter / 2;
            _minCover = commonSettings.MinCover;

            _mainVerRebarType = mainVerRebarType;
            _mainHorRebarType = mainHorRebarType;
            _verURebarBarType = verURebarBarType;
            _horURebarBarType = horURebarBarType;

            _elementData = elementData;

            _wallHorDirection = _elementData.HorizontalDirection;
            _wallVerDirection = _elementData.VerticalDirection;
            _wallNormal = _elementData.WallNormal;

            // Read once here; GetMainBarMultipleCurves, GetPerimeterMiltipleUOStirrupCurves and
            // FilterUCurvesByWallSolid all reuse it.
            _layerWidth = _elementData.GetLayerWidth();

            _excludePerimeterDoorCurves = doorSettings.CreatePerimeterDoorRebar;
            _excludeOpeningDoorCurves = doorSettings.CreateOpeningDoorRebar;
        }

        private Tuple<List<List<Curve>>,
                        List<List<Curve>>,
                        List<List<Curve>>,
                        List<List<Curve>>>
            GetMainBarMultipleCurves()
        {
            // Only Item1 (front lines) and Item2 (side lines) of the generator's result are used
            // below.
            var curves = CurveShapeGenerator.GetWallMainBarMultipleOriginalCurves(_selectedElement,
                                                            _elementData,
                                                            _verEdgeCover,
                                                            _wallNormal,
                                                            _verDistOption,
                                                            _horDistOption,
                                                            _verDistFromEdge,
                                                            _horDistFromEdge,
                                                            _verStep,
                                                            _horStep,
                                                            _minDistance,
                                                            _verURebarBarType.BarDiameter,
                                                            _horURebarBarType.BarDiameter
                                                            );
            var frontCurves = curves.Item1;
            var sideCurves = curves.Item2;

            // All solids are extruded from the shifted outline plane back against the wall normal
            // through the layer width.
            var opositeNormal = _wallNormal.Negate();

            // The edge trims are relative to each family's own edge cover, because the outlines used for
            // cutting were already shrunk by that cover. For example, with a front cover of 0.05
            // and an edge2 cover of 0.08, the far end is trimmed by a further 0.03.
            double frontEdgeCover = 0;
            double frontEdge2Cover = _verEdge2Cover - _verEdgeCover;
            double sideEdgeCover = 0;
            double sideEdge2Cover = _horEdge2Cover - _horEdgeCover;

            // The outline loops are requested with the external cover and then shifted along the
            // normal by that same cover. This places the extrusion start plane where the cutting
            // solids must begin.
            var perimeterCurves = _excludePerimeterDoorCurves
                ? _elementData.GetPerimeterProfileOnPlaneWithoutDoors(_verUOExternalCover).ToList()
                : _elementData.GetPerimeterProfileOnPlane(_verUOExternalCover, false).ToList();

            var openingsCurves = _excludeOpeningDoorCurves
                ? _elementData.GetOpeningsCurvesOnPlaneWithoutDoors(_verUOExternalCover)
                : _elementData.GetOpeningsCurvesOnPlane(_verUOExternalCover);

            perimeterCurves = perimeterCurves.GetCurvesOffsetByDirection(_verUOExternalCover, _wallNormal);
            openingsCurves = openingsCurves.GetCurvesOffsetByDirection(_verUOExternalCover, _wallNormal);
            // The perimeter loop is appended after the opening loops, so the solid built from the
            // combined set carries holes at the openings. The perimeter-only solid below has none.
            openingsCurves.Add(perimeterCurves);

            // These two unshrunk solids are kept as the fallback when an inward-offset outline
            // cannot be turned into a solid.
            var wallOutlineSolid = SolidUtilities.GetInflatedSolid(openingsCurves, opositeNormal, _layerWidth, true);
            var wallOutlineWithoutHoleSolid = SolidUtilities.GetInflatedSolid(perimeterCurves, opositeNormal, _layerWidth);

            // For front lines the outline is shrunk inward by the vertical edge cover. Cutting
            // against it stops the lines one cover short of each edge.
            var offsetWallProfileCurves = _excludePerimeterDoorCurves
                ? _elementData
                    .GetOffsetInsideWallPerimeterOnPlaneWithoutDoors(_verEdgeCover, _verUOExternalCover).ToList()
                : _elementData.GetOffsetInsideWallPerimeterOnPlane(_verEdgeCover, _verUOExternalCover, false).ToList();

            var offsetWallOpeningProfileCurves = _excludeOpeningDoorCurves
                ? _elementData.GetOffsetOpeningsCurvesOnPlaneWithoutDoors(_verEdgeCover, _verUOExternalCover)
                : _elementData.GetOffsetOpeningsCurvesOnPlane(_verEdgeCover, _verUOExternalCover);

            offsetWallProfileCurves = offsetWallProfileCurves.GetCurvesOffsetByDirection(_verUOExternalCover, _wallNormal);
            offsetWallOpeningProfileCurves = offsetWallOpeningProfileCurves.GetCurvesOffsetByDirection(_verUOExternalCover, _wallNormal);
            offsetWallOpeningProfileCurves.Add(offsetWallProfileCurves);

            var offsetWallOutlineSolid = SolidUtilities.GetInflatedSolid(offsetWallOpeningProfileCurves,
                                                opositeNormal,
                                                _layerWidth,
                                                true);

            var offsetWallOutlineWithoutHoleSolid = SolidUtilities.GetInflatedSolid(offsetWallProfileCurves,
                                                opositeNormal,
                                                _layerWidth);

            // Side lines use the horizontal edge cover for the inward shrink, so their solids
            // differ from the front ones whenever the two covers differ.
            var sideOffsetWallProfileCurves = _excludePerimeterDoorCurves
                ? _elementData
                    .GetOffsetInsideWallPerimeterOnPlaneWithoutDoors(_horEdgeCover, _verUOExternalCover).ToList()
                : _elementData.GetOffsetInsideWallPerimeterOnPlane(_horEdgeCover, _horUOExternalCover, false).ToList();

            var sideOffsetWallOpeningProfileCurves = _excludeOpeningDoorCurves
                ? _elementData.GetOffsetOpeningsCurvesOnPlaneWithoutDoors(_horEdgeCover, _verUOExternalCover)
                : _elementData.GetOffsetOpeningsCurvesOnPlane(_horEdgeCover, _horUOExternalCover);

            sideOffsetWallProfileCurves = sideOffsetWallProfileCurves.GetCurvesOffsetByDirection(_horUOExternalCover, _wallNormal);
            sideOffsetWallOpeningProfileCurves = sideOffsetWallOpeningProfileCurves.GetCurvesOffsetByDirection(_horUOExternalCover, _wallNormal);
            sideOffsetWallOpeningProfileCurves.Add(sideOffsetWallProfileCurves);

            var sideOffsetWallOutlineSolid = SolidUtilities.GetInflatedSolid(sideOffsetWallOpeningProfileCurves,
                                                opositeNormal,
                                                _layerWidth,
                                                true);

            var sideOffsetWallOutlineWithoutHoleSolid = SolidUtilities.GetInflatedSolid(sideOffsetWallProfileCurves,
                                                opositeNormal,
                                                _layerWidth);

            //Если не получилось получить данные на минимальном прикрытии, получаем на оригинальном прикрытии.
            if (offsetWallOutlineSolid == null || offsetWallOutlineWithoutHoleSolid == null)
            {
                // With the unshrunk outline the full covers must be trimmed. Example: edge 0.05
                // and edge2 0.08 trim 0.05 and 0.08, instead of 0 and 0.03.
                offsetWallOutlineSolid = wallOutlineSolid;
                offsetWallOutlineWithoutHoleSolid = wallOutlineWithoutHoleSolid;
                frontEdgeCover = _verEdgeCover;
                frontEdge2Cover = _verEdge2Cover;
            }

            if (sideOffsetWallOutlineSolid == null || sideOffsetWallOutlineWithoutHoleSolid == null)
            {
                sideOffsetWallOutlineSolid = wallOutlineSolid;
                sideOffsetWallOutlineWithoutHoleSolid = wallOutlineWithoutHoleSolid;
                sideEdgeCover = _horEdgeCover;
                sideEdge2Cover = _horEdge2Cover;
            }

            //Для случаев, когда нужно сдвинуть коробки граней. Если коробка съедает отверстие, то нужно гранни сдвигать в обратную сторону.
            if (_verEdgeCover < 0)
            {
                // A negative edge cover is passed through unchanged. Because GetExtendedCurves
                // negates its offsets, a cover of -0.02 lengthens the line by 0.02 at that end
                // instead of shortening it.
                frontEdgeCover = _verEdgeCover;
                frontEdge2Cover = _verEdge2Cover;
            }

            if (_horEdgeCover < 0)
            {
                sideEdgeCover = _horEdgeCover;
                sideEdge2Cover = _horEdge2Cover;
            }

            // Lines cut by the solid with holes stop at openings. The pair cut below by the solid
            // without holes runs straight across openings, and GetPerimeterMiltipleUOStirrupCurves
            // compares the two sets.
            var fronCurvesByMinCover = frontCurves.GetCutCurvesBySolid(offsetWallOutlineSolid);
            var sideCurvesByMinCover = sideCurves.GetCutCurvesBySolid(sideOffsetWallOutlineSolid);

            // GetExtendedCurves edits these lists in place and drops lines too short for their
            // trims, so the list counts can shrink here.
            GetExtendedCurves(fronCurvesByMinCover, frontEdgeCover, frontEdge2Cover);
            GetExtendedCurves(sideCurvesByMinCover, sideEdgeCover, sideEdge2Cover);

            var fronCurvesByOriginalCover = frontCurves.GetCutCurvesBySolid(offsetWallOutlineWithoutHoleSolid);
            var sideCurvesByOriginalCover = sideCurves.GetCutCurvesBySolid(sideOffsetWallOutlineWithoutHoleSolid);

            GetExtendedCurves(fronCurvesByOriginalCover, frontEdgeCover, frontEdge2Cover);
            GetExtendedCurves(sideCurvesByOriginalCover, sideEdgeCover, sideEdge2Cover);

            // Order is front-with-openings, side-with-openings, front-without-openings,
            // side-without-openings; the caller reads the items in that order.
            return Tuple.Create(fronCurvesByMinCover,
                                sideCurvesByMinCover,
                                fronCurvesByOriginalCover,
                                sideCurvesByOriginalCover);
        }

        private Tuple<List<List<Curve>>,
            List<List<Curve>>,
            List<List<Curve>>,
            List<List<Curve>>>
                GetPerimeterMiltipleUOStirrupCurves()
        {
            var curves = GetMainBarMultipleCurves();
            var frontUCurves = curves.Item1;
            var sideUCurves = curves.Item2;
            var frontCurvesWithoutHoles = curves.Item3;
            var sideCurvesWithoutHoles = curves.Item4;

            // Stirrup depth across the wall. Example: layer 0.25, external cover 0.031 and
            // internal cover 0.031 give a depth of 0.188.
            var samolyotLength = _layerWidth - _verUOExternalCover - _verUOInternalCover;
            var puzanLength = _layerWidth - _horUOExternalCover - _horUOInternalCover;

            //Приподнимаем/Опускаем до координат стержней для Samolyot
            frontUCurves = frontUCurves.GetCurvesOffsetByDirection(_layerWidth / 2, _wallNormal);
            // All four sets are shifted by the same half layer width, so their curves stay
            // comparable point by point in FilterUOCurvesByEqualValues.
            sideUCurves = sideUCurves.GetCurvesOffsetByDirection(_layerWidth / 2, _wallNormal);
            frontCurvesWithoutHoles = frontCurvesWithoutHoles.GetCurvesOffsetByDirection(_layerWidth / 2, _wallNormal);
            sideCurvesWithoutHoles = sideCurvesWithoutHoles.GetCurvesOffsetByDirection(_layerWidth / 2, _wallNormal);

            //Получаем полные контура фронтальных подопорных стержней
            var curvesFront = GetUOCurves(frontUCurves, samolyotLength, _verUASegmentLength,
                _verURebarBarType, _mainVerRebarType, _wallVerDirection, _wallHorDirection);
            // Side stirrups swap the roles of the directions: legs run along the wall's horizontal
            // direction, using the horizontal U settings.
            var curvesSide = GetUOCurves(sideUCurves, puzanLength, _horUASegmentLength,
                _horURebarBarType, _mainHorRebarType, _wallHorDirection, _wallVerDirection);

            var frontUCurvesUO = curvesFront.Item1;
            var sideUCurvesUO = curvesSide.Item1;
            var frontOCurvesUO = curvesFront.Item2;
            var sideOCurvesUO = curvesSide.Item2;

            // Stirrups built from lines that span openings serve as the reference sets for the
            // filters below.
            var curvesFrontSamolyot = GetUOCurves(frontCurvesWithoutHoles, samolyotLength, _verUASegmentLength,
                _verURebarBarType, _mainVerRebarType, _wallVerDirection, _wallHorDirection);
            var curvesSidePuzan = GetUOCurves(sideCurvesWithoutHoles, puzanLength, _horUASegmentLength,
                _horURebarBarType, _mainHorRebarType, _wallHorDirection, _wallVerDirection);

            var frontUCurvesSamolyot = curvesFrontSamolyot.Item1;
            var sideUCurvesSamolyot = curvesSidePuzan.Item1;
            var frontOCurvesSamolyot = curvesFrontSamolyot.Item2;
            var sideOCurvesSamolyot = curvesSidePuzan.Item2;

            //Далее избавляемся от повторяющихся стержней
            var frontUCurvesFiltered = FilterUOCurvesByEqualValues(frontUCurvesUO, frontUCurvesSamolyot);
            // Item1 of each call holds the stirrups of the opening-aware set that have a
            // counterpart in the reference set. These become the kept U results.
            var sideUCurvesFiltered = FilterUOCurvesByEqualValues(sideUCurvesUO, sideUCurvesSamolyot);
            var frontOCurvesFiltered = FilterUOCurvesByEqualValues(frontOCurvesUO, frontOCurvesSamolyot);
            var sideOCurvesFiltered = FilterUOCurvesByEqualValues(sideOCurvesUO, sideOCurvesSamolyot);

            var frontUCurve = frontUCurvesFiltered.Item1;
            var sideUCurve = sideUCurvesFiltered.Item1;

            // Item2 here is the O stirrups of the opening-aware set that have no counterpart among
            // the O stirrups already matched.
            var frontUFilteredByOValues = FilterUOCurvesByEqualValues(frontOCurvesUO,
                frontOCurvesFiltered.Item1).Item2;
            var sideUFilteredByOValues = FilterUOCurvesByEqualValues(sideOCurvesUO,
                sideOCurvesFiltered.Item1).Item2;

            // Those leftover O stirrups that do match a reference U stirrup are then added to the
            // O result below.
            var frontOCurvesFilteredByUValues = FilterUOCurvesByEqualValues(frontUFilteredByOValues,
                frontUCurvesSamolyot);
            var sideOCurvesFilteredByUValues = FilterUOCurvesByEqualValues(sideUFilteredByOValues,
                sideUCurvesSamolyot);

            // The final O list is the matched O stirrups plus those matched against reference U
            // stirrups. AddRange extends the list returned by the filter.
            var frontOCurve = frontOCurvesFiltered.Item1;
            frontOCurve.AddRange(frontOCurvesFilteredByUValues.Item1);
            var sideOCurve = sideOCurvesFiltered.Item1;
            sideOCurve.AddRange(sideOCurvesFilteredByUValues.Item1);

            //Убираем стержни по минимальной длине
            frontUCurve.FilterCurvesByMinLength(_minBarLength);
            // The results of these calls are not assigned, so any effect is on the lists passed
            // in.
            sideUCurve.FilterCurvesByMinLength(_minBarLength);
            frontOCurve.FilterCurvesByMinLength(_minBarLength);
            sideOCurve.FilterCurvesByMinLength(_minBarLength);

            // Door exclusion can leave stirrups that poke outside the real wall body, so the
            // stirrups are clipped against a solid built from the full outline.
            if (_excludePerimeterDoorCurves || _excludeOpeningDoorCurves)
            {
                frontUCurve = FilterUCurvesByWallSolid(frontUCurve);
                sideUCurve = FilterUCurvesByWallSolid(sideUCurve);
                frontOCurve = FilterUCurvesByWallSolid(frontOCurve);
                sideOCurve = FilterUCurvesByWallSolid(sideOCurve);
            }

            // Same front U, side U, front O, side O order that both public methods depend on.
            return Tuple.Create(frontUCurve, sideUCurve, frontOCurve, sideOCurve);
        }

        private (
            List<List<List<Curve>>>,
            List<List<List<Curve>>>,
            List<List<List<Curve>>>,
            List<List<List<Curve>>>)
            GetPerimeterUOStirrupCurvesGrouped()
        {
            var uOStirrupCurves = GetPerimeterMiltipleUOStirrupCurves();

            // Each set is grouped by coordinate, then by length, then by spacing. Front sets pass
            // false and the vertical step; side sets pass true and the horizontal step.
            var frontUCurves = uOStirrupCurves.Item1.GetCurvesGroupByCoord(false).GetCurvesGroupByLength()
                .GetCurvesGroupByDistance(_verStep);
            var sideUCurves = uOStirrupCurves.Item2.GetCurvesGroupByCoord(true).GetCurvesGroupByLength()
                .GetCurvesGroupByDistance(_horStep);
            var frontOCurves = uOStirrupCurves.Item3.GetCurvesGroupByCoord(false).GetCurvesGroupByLength()
                .GetCurvesGroupByDistance(_verStep);
            var sideOCurves = uOStirrupCurves.Item4.GetCurvesGroupByCoord(true).GetCurvesGroupByLength()
                .GetCurvesGroupByDistance(_horStep);

            return (frontUCurves, sideUCurves, frontOCurves, sideOCurves);
        }
        
        /// <summary>
        /// Runs the full chain and moves every stirrup by its external cover against the wall
        /// normal. Front sets use the vertical cover and side sets the horizontal one.
        /// </summary>
        public Tuple<List<List<Curve>>,
            List<List<Curve>>,
            List<List<Curve>>,
            List<List<Curve>>> GetPerimeterMiltipleUOStirrupCurvesOffset()
        {
            var curves = GetPerimeterMiltipleUOStirrupCurves();

            var frontOriginalUCurves = curves.Item1
                .GetOpeningsUOCurvesOffsetByDirection(_verUOExternalCover, _wallNormal.Negate());
            var sideOriginalUCurves = curves.Item2
                .GetOpeningsUOCurvesOffsetByDirection(_horUOExternalCover, _wallNormal.Negate());
            var frontOriginalOCurves = curves.Item3
                .GetOpeningsUOCurvesOffsetByDirection(_verUOExternalCover, _wallNormal.Negate());
            var sideOriginalOCurves = curves.Item4
                .GetOpeningsUOCurvesOffsetByDirection(_horUOExternalCover, _wallNormal.Negate());

            return Tuple.Create(frontOriginalUCurves, sideOriginalUCurves, frontOriginalOCurves, sideOriginalOCurves);
        }

        /// <summary>
        /// Grouped variant of the offset result. Each group is also shifted by the external cover
        /// against the normal and then sorted.
        /// </summary>
        public Tuple<List<List<List<Curve>>>,
            List<List<List<Curve>>>,
            List<List<List<Curve>>>,
            List<List<List<Curve>>>> GetPerimeterUOStirrupCurvesGroupedOffset()
        {
            var uOStirrupCurves = GetPerimeterUOStirrupCurvesGrouped();
            var frontUCurves = uOStirrupCurves.Item1
                .GetCurvesOffsetByDirection(_verUOExternalCover, _wallNormal.Negate());
            var sideUCurves = uOStirrupCurves.Item2.GetCurvesOffsetByDirection(_horUOExternalCover, _wallNormal.Negate());
            var frontOCurves = uOStirrupCurves.Item3.GetCurvesOffsetByDirection(_verUOExternalCover, _wallNormal.Negate());
            var sideOCurves = uOStirrupCurves.Item4.GetCurvesOffsetByDirection(_horUOExternalCover, _wallNormal.Negate());
            // Front groups sort along the wall's horizontal direction and side groups along its
            // vertical direction, both together with the normal.
            frontUCurves.SortUOCurvesGroupByNormal(_wallHorDirection, _wallNormal);
            sideUCurves.SortUOCurvesGroupByNormal(_wallVerDirection, _wallNormal);
            frontOCurves.SortUOCurvesGroupByNormal(_wallHorDirection, _wallNormal);
            sideOCurves.SortUOCurvesGroupByNormal(_wallVerDirection, _wallNormal);

            return Tuple.Create(frontUCurves, sideUCurves, frontOCurves, sideOCurves);
        }

        /// <summary>
        /// For each main bar line, only its first curve is read. Each becomes either a U, with two
        /// legs of the leg length at the line's ends, or an O spanning the whole line. Both shapes
        /// are closed across the wall by segments of midCurveLength along the opposite normal.
        /// Returns U shapes in Item1 and O shapes in Item2.
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>> GetUOCurves(List<List<Curve>> mainBarCurves
            , double midCurveLength
            , double uASegmentLength
            , RebarBarType uRebarType
            , RebarBarType mainRebarType
            , XYZ wallDirection
            , XYZ perpendicularDirection)
        {
            var listUCurves = new List<List<Curve>>();
            var listOCurves = new List<List<Curve>>();

            for (int i = 0; i < mainBarCurves.Count; i++)
            {
                // Example: with a leg length of 0.3, a 1.0 line becomes a U, and a 0.2 line
                // becomes an O because it cannot fit two legs.
                if (mainBarCurves[i][0].Length >= uASegmentLength)
                {
                    var crvUCurveList = new List<Curve>();

                    // Each leg runs from a point one leg length inward along wallDirection toward
                    // the line's end point. The first leg's end 1 is therefore the line's start,
                    // and the second leg's end 1 is the line's end.
                    var firstCurenL = Line.CreateBound(
                        mainBarCurves[i][0].GetEndPoint(0).OffsetPoint(uASegmentLength, wallDirection),
                        mainBarCurves[i][0].GetEndPoint(0));
                    var secondCurenL = Line.CreateBound(
                        mainBarCurves[i][0].GetEndPoint(1).OffsetPoint(uASegmentLength, wallDirection.Negate()),
                        mainBarCurves[i][0].GetEndPoint(1));

                    crvUCurveList.Add(firstCurenL);
                    crvUCurveList.Add(secondCurenL);

                    var crvMidCurveList = new List<Curve>();

                    // Cross legs start at each leg's outer end and run midCurveLength through the
                    // wall against the normal.
                    Curve thirdCurveL = firstCurenL.GetEndPoint(1).GetCurveFromPointByDirection(midCurveLength, _wallNormal.Negate());
                    Curve fourthCurveL = secondCurenL.GetEndPoint(1).GetCurveFromPointByDirection(midCurveLength, _wallNormal.Negate());

                    crvMidCurveList.Add(thirdCurveL);
                    crvMidCurveList.Add(fourthCurveL);

                    // Copies of the two legs on the far face, one stirrup depth away against the
                    // normal.
                    var fifthCurveL = crvUCurveList
                        .OffsetReversedCurvesByDirection(_wallNormal.Negate(),
                            midCurveLength);

                    // The helper assembles the near legs, cross legs and far legs into complete U
                    // loops that are added to the U result.
                    listUCurves.AddRange(crvUCurveList.GetPerimeterOriginalUCurves(crvMidCurveList, fifthCurveL));
                }
                else
                {
                    var crvOCurveList = new List<Curve>();
                    var crvCurveListMid = new List<Curve>();

                    // The O spans the whole line and runs back from its far end to its start, so
                    // end 1 is the line's start point.
                    var o1Curve = Line.CreateBound(
                        mainBarCurves[i][0].GetEndPoint(0).OffsetPoint(mainBarCurves[i][0].Length, wallDirection),
                        mainBarCurves[i][0].GetEndPoint(0));

                    // The copy passed to the helper is lengthened at its start by half the U bar
                    // diameter. Example: a 0.012 bar adds 0.006.
                    var o1CurveCutted = o1Curve.LenthenCurve(uRebarType.BarDiameter / 2, 0);

                    crvOCurveList.Add(o1Curve);
                    crvCurveListMid.Add(o1CurveCutted);

                    var crvMidCurveList = new List<Curve>();

                    // Single cross leg from the O's start point through the wall depth.
                    Curve o2Curve = o1Curve.GetEndPoint(1).GetCurveFromPointByDirection(midCurveLength, _wallNormal.Negate());

                    crvMidCurveList.Add(o2Curve);

                    var crvOCurveListOffseted = crvOCurveList
                        .OffsetReversedCurvesByDirection(_wallNormal.Negate(),
                            midCurveLength);

                    var crvOCurveListFinal = new List<Curve>();

                    for (int j = 0; j < crvOCurveListOffseted.Count; j++)
                    {
                        // Closing segment from the far copy's end back to the near O's start,
                        // lengthened at its end by half the U bar diameter so the loop overlaps.
                        Curve cutedCurve = Line.CreateBound(crvOCurveListOffseted[j].GetEndPoint(1),
                            crvOCurveList[j].GetEndPoint(0)).LenthenCurve(0, uRebarType.BarDiameter / 2);

                        crvOCurveListFinal.Add(cutedCurve);
                    }

                    // The lengthened near curve, cross leg, far copy and closing segments are
                    // combined into O loops.
                    listOCurves.AddRange(crvCurveListMid.GetPerimeterOriginalOCurves(crvMidCurveList,
                        crvOCurveListOffseted, crvOCurveListFinal));
                }
            }

            return Tuple.Create(listUCurves, listOCurves);
        }

        /// <summary>
        /// Compares stirrups of firstList against secondList by their curve at index 1 and by end
        /// points of their curves at index 3. Item1 collects each firstList stirrup that matches
        /// some secondList stirrup, at most once each. Item2 collects firstList stirrups that were
        /// compared with every secondList stirrup without a match.
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>> FilterUOCurvesByEqualValues(List<List<Curve>> firstList, List<List<Curve>> secondList)
        {
            var curvesForDelete = new List<List<Curve>>();
            var correctCurves = new List<List<Curve>>();

            for (int i = 0; i < firstList.Count; i++)
            {
                int counter = 0;

                for (int j = 0; j < secondList.Count; j++)
                {
                    // Stirrups with fewer than two curves are skipped. Such a skip also leaves the
                    // counter behind, which keeps firstList[i] out of Item2.
                    if (firstList[i].Count <= 1 || secondList[j].Count <= 1)
                    {
                        continue;
                    }

                    // A curve at index 1 equal in either direction within 0.0001 counts as the
                    // same stirrup.
                    if (firstList[i][1].IsCurvesEqualAnyDirection(secondList[j][1], 0.0001))
                    {
                        curvesForDelete.Add(firstList[i]);
                        break;
                    }

                    // Curves that meet end to end also count as a match. Here the start of
                    // firstList's curve 3 meets the end of secondList's curve 1.
                    if (firstList[i].Count > 3 && firstList[i][3].GetEndPoint(0).IsTwoPointsEqual(secondList[j][1].GetEndPoint(1)))
                    {
                        curvesForDelete.Add(firstList[i]);
                        break;
                    }

                    if (secondList[j].Count > 3 && firstList[i][1].GetEndPoint(1).IsTwoPointsEqual(secondList[j][3].GetEndPoint(0)))
                    {
                        curvesForDelete.Add(firstList[i]);
                        break;
                    }

                    if(firstList[i].Count > 3)
                    {
                        Curve curve3;

                        if (firstList[i][0].IsHorizontal())
                        {
                            // Curve 3 is moved by the sum of main and U bar diameters before
                            // comparing. Example: 0.016 + 0.010 moves it 0.026. A horizontal first
                            // curve is moved against the vertical direction, otherwise against the
                            // horizontal direction.
                            curve3 = CurveShapeGenerator.OffsetCurveByDirection(firstList[i][3], _wallVerDirection.Negate(), _mainHorRebarType.BarDiameter + _horURebarBarType.BarDiameter);
                        }
                        else
                        {
                            curve3 = CurveShapeGenerator.OffsetCurveByDirection(firstList[i][3], _wallHorDirection.Negate(), _mainVerRebarType.BarDiameter + _verURebarBarType.BarDiameter);
                        }

                        if (curve3.GetEndPoint(0).IsTwoPointsEqual(secondList[j][1].GetEndPoint(1)))
                        {
                            curvesForDelete.Add(firstList[i]);
                            break;
                        }
                    }
                    else if (secondList[j].Count > 3)
                    {
                        // Mirror case: when only secondList's stirrup has a curve 3, that curve is
                        // shifted the same way and compared with firstList's curve 1 end.
                        Curve curve3;

                        if (secondList[j][0].IsHorizontal())
                        {
                            curve3 = CurveShapeGenerator.OffsetCurveByDirection(secondList[j][3], _wallVerDirection.Negate(), _mainHorRebarType.BarDiameter + _horURebarBarType.BarDiameter);
                        }
                        else
                        {
                            curve3 = CurveShapeGenerator.OffsetCurveByDirection(secondList[j][3], _wallHorDirection.Negate(), _mainVerRebarType.BarDiameter + _verURebarBarType.BarDiameter);
                        }

                        if (firstList[i][1].GetEndPoint(1).IsTwoPointsEqual(curve3.GetEndPoint(0)))
                        {
                            curvesForDelete.Add(firstList[i]);
                            break;
                        }
                    }

                    // The counter equals j at the last element only when no earlier comparison was
                    // skipped. An unmatched stirrup reaches Item2 only after a full pass.
                    if (j == secondList.Count - 1 && counter == j)
                    {
                        correctCurves.Add(firstList[i]);
                    }
                    counter++;
                }
            }

            // With an empty first list, Item2 is the second list itself. With an empty second
            // list, no comparisons run, so Item2 is the first list itself and Item1 is empty.
            if (firstList.Count == 0)
            {
                correctCurves = secondList;
            }
            else if (secondList.Count == 0) 
            {
                correctCurves = firstList;
            }

            return Tuple.Create(curvesForDelete, correctCurves);
        }

        /// <summary>
        /// Trims each line's first curve by the given offsets, which are passed to LenthenCurve
        /// negated. Lines too short for the trims are removed from the list itself.
        /// </summary>
        private void GetExtendedCurves(List<List<Curve>> curves, double startOffset, double endOffset)
        {
            // Iterates backward so RemoveAt does not shift items that are still unvisited.
            for (int i = curves.Count - 1; i >= 0; i--)
            {
                // Example: with offsets 0 and 0.03, a line of 0.02 is removed and a line of 1.0
                // becomes 0.97. Negative offsets never trigger removal.
                if (curves[i][0].Length <= (startOffset + endOffset) || curves[i][0].Length <= startOffset
                    || curves[i][0].Length <= endOffset)
                {
                    curves.RemoveAt(i);
                    continue;
                }

                // Only the first curve of each entry is replaced; any further curves in the entry
                // are left as they are.
                curves[i][0] = curves[i][0].LenthenCurve(-startOffset, -endOffset);
            }
        }

        /// <summary>
        /// Keeps only stirrups whose every curve lies fully inside a solid of the wall outline. The
        /// outline is shrunk by the minimum cover and keeps its openings.
        /// </summary>
        private List<List<Curve>> FilterUCurvesByWallSolid(List<List<Curve>> originCurves)
        {
            // This uses the door-including outline variants whatever the door flags are, so door
            // areas are part of the test solid.
            var contourCurves = _elementData
                .GetOffsetInsideWallPerimeterOnPlane(_minCover, _verUOExternalCover, false).ToList();
            var openingCurves = _elementData.GetOffsetOpeningsCurvesOnPlane(_minCover, _verUOExternalCover);

            // The loops are shifted along the normal by twice the external cover, which differs
            // from the single shift used in GetMainBarMultipleCurves.
            contourCurves = contourCurves.GetCurvesOffsetByDirection(2 * _verUOExternalCover, _wallNormal);
            openingCurves = openingCurves.GetCurvesOffsetByDirection(2 * _verUOExternalCover, _wallNormal);
            openingCurves.Add(contourCurves);

            var wallSection =
                SolidUtilities.GetInflatedSolid(openingCurves, _wallNormal.Negate(), _layerWidth, true);

            // If the shrunk outline gives no solid, the unshrunk outline shifted by one external
            // cover is used instead.
            if (wallSection == null)
            {
                var perimeterCurves = _elementData.GetPerimeterProfileOnPlane(_verUOExternalCover, false).ToList();
                var openingsCurves = _elementData.GetOpeningsCurvesOnPlane(_verUOExternalCover);

                perimeterCurves = perimeterCurves.GetCurvesOffsetByDirection(_verUOExternalCover, _wallNormal);
                openingsCurves = openingsCurves.GetCurvesOffsetByDirection(_verUOExternalCover, _wallNormal);
                openingsCurves.Add(perimeterCurves);

                wallSection =
                    SolidUtilities.GetInflatedSolid(openingsCurves, _wallNormal.Negate(), _layerWidth, true);
            }

            var filteredUCurves = new List<List<Curve>>();
            foreach (var uCurve in originCurves)
            {
                var uLocalCurve = new List<Curve>();
                foreach (var crv in uCurve)
                {
                    try
                    {
                        // If the solid is still null or the intersection fails, the exception is
                        // caught and the stirrup's remaining curves are not checked.
                        var cutedCurve = wallSection.IntersectWithCurve(crv, null)
                            .GetConnectedCutCurveOnly();
                        // A curve counts as inside only when its cut length equals its full length
                        // to five decimals.
                        if (Math.Round(cutedCurve.Length, 5) == Math.Round(crv.Length, 5))
                        {
                            uLocalCurve.Add(cutedCurve);
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
                // A stirrup is kept only if none of its curves was dropped. Example: three of four
                // curves inside means the stirrup is discarded.
                if (uCurve.Count == uLocalCurve.Count)
                {
                    filteredUCurves.Add(uLocalCurve);
                }
            }

            return filteredUCurves;
        }
    }
}
