/*
 * Builds U-shaped and closed O-shaped stirrup curves along the sides of door openings in one wall
 * layer. GetDoorUOCurves is the public entry: it calls GetMultipleUOriginCurves, which calls
 * GetUOriginCurves, which calls GetDoorOriginalCurvesBySide. That last call fills _doorRebCurves,
 * and every later step reads that field by the same [door][side] indices as the curve lists it
 * builds. Each base U is shifted to its first position, copied along the door side at the spacing,
 * and cut against curves on both wall faces. Copies that get too short are dropped, and the rest
 * are grouped by length before they are returned as U or O shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;
using ZalvaNex.Revit.ReinforcementTools.Enums;


namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallUOStirrupsReinforcement
{
    /// <summary>
    /// Each instance holds one stirrup configuration for one wall. The public method must be called
    /// before anything reads _doorRebCurves or _midUCurveLength.
    /// </summary>
    public class DoorUOStirrupCurvesCreator
    {
        private readonly bool _createPerimeterDoor;

        private readonly bool _createOpeningDoor;
        /// <summary>
        /// Both search distances are passed to CurveShapeGenerator.FilterDoorCurvesByDoorWidth as
        /// its minimum and maximum bounds.
        /// </summary>
        private readonly double _maxSearchDist;
        private readonly double _minSearchDist;
        /// <summary>
        /// Chooses which door sides get stirrups: a single side, Top with Bottom, or Left with
        /// Right.
        /// </summary>
        private readonly PositionName _wallEdge;
        private readonly BarShape _barShape;
        private readonly RebarBarType _rebarBarType;
        /// <summary>
        /// After a leg is cut, a copy whose cut leg is shorter than this value is removed.
        /// _minBarLength is a separate limit, applied later by FilterCurvesByMinLength.
        /// </summary>
        private readonly double _minLength;
        private readonly double _barLength;
        private readonly double _edgeCover;
        private readonly double _interiorCover;
        private readonly double _exteriorCover;
        private readonly double _spacing;
        private readonly bool _equalOffsets;
        private readonly double _startOffset;
        private readonly double _endOffset;
        private readonly bool _createOShape;
        /// <summary>
        /// When positive, and wide enough compared with the leg length, trimming checks a
        /// lengthened leg so that cutting curves beyond the leg's own end are still found.
        /// </summary>
        private readonly double _widthForOShape;
        /// <summary>
        /// Same value as the exterior cover. It is the depth of the plane on which door, perimeter
        /// and cutting curves are taken.
        /// </summary>
        private readonly double _planeDist;
        private readonly double _minBarLength;
        private readonly double _minCover;
        private readonly double _minDistance;

        private readonly WallDataCollector _elementData;
        private readonly XYZ _wallNormal;
        private readonly XYZ _faceNormal;
        private readonly double _wallLayerWidth;
        private Solid _wallSolid;
        private Solid _wallSolidByCover;
        /// <summary>
        /// Door sides that survived filtering, one inner list per door. Later arrays are indexed to
        /// match it.
        /// </summary>
        private List<List<RebarCurve>> _doorRebCurves;

        /// <summary>
        /// Straight length of the U across the layer thickness. It is set in GetUOriginCurves and
        /// reused in GetDoorUOCurves to place the internal cutting plane.
        /// </summary>
        private  double _midUCurveLength;

        public DoorUOStirrupCurvesCreator(
            WallDataCollector elementData,
            UStirrupItemInConfig config,
            RebarBarType rebarBarType,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings
            )
        {
            _createPerimeterDoor = doorSettings.CreatePerimeterDoorRebar;
            _createOpeningDoor = doorSettings.CreateOpeningDoorRebar;
            _maxSearchDist = config.MaxSearchDist;
            _minSearchDist = config.MinSearchDist;
            _wallEdge = config.WallEdge;
            _barShape = config.BarShape;
            _rebarBarType = rebarBarType;
            _minLength = config.MinLength;
            _barLength = config.BarLength;
            // Covers are measured to the bar axis, so half the bar diameter is added to each one.
            _edgeCover = config.EdgeCover + rebarBarType.BarDiameter / 2;
            // An edge cover below this small threshold, including a negative one, is replaced by a
            // fixed small minimum.
            if (_edgeCover < 0.000328084)
            {
                _edgeCover = 0.0003608924;
            }
            _interiorCover = config.InteriorCover + rebarBarType.BarDiameter / 2;
            _exteriorCover = config.ExteriorCover + rebarBarType.BarDiameter / 2;
            // Spacing is never below the minimal distance between bars. For example, a config
            // spacing of 0.1 with a minimum of 0.15 gives 0.15.
            _spacing = commonSettings.MinimalDistanceBetweenBars > config.Spacing ? commonSettings.MinimalDistanceBetweenBars : config.Spacing;
            _equalOffsets = config.EqualOffsets;
            _startOffset = config.StartOffset;
            _endOffset = config.EndOffset;
            _createOShape = config.CreateOShape;
            _widthForOShape = config.WidthForOShape;
            _planeDist = _exteriorCover;
            _minBarLength = commonSettings.MinimalRebarLength;
            _minCover = commonSettings.MinCover;
            _minDistance = commonSettings.MinimalDistanceBetweenBars;
            _elementData = elementData;
            _wallNormal = _elementData.WallNormal;
            _faceNormal = _elementData.FaceNormal;
            _wallLayerWidth = _elementData.GetLayerWidth();
        }
        
        /// <summary>
        /// Get rebar curves of each wall side by type
        /// </summary>
        /// <returns>List of rebar curves
        /// in direction: top - right - bottom - left</returns>
        private List<List<RebarCurve>> GetDoorOriginalCurvesBySide()
        {
            // The result holds perimeter door curves first and then opening door curves, in the
            // top, right, bottom, left order of each side list.
            var doorCurves = new List<List<RebarCurve>>();
            if (_createPerimeterDoor)
            {
                doorCurves.AddRange(_elementData.GetPerimeterDoorCurves(_planeDist, 0));  
            }
            if (_createOpeningDoor)
            {
                doorCurves.AddRange(_elementData.GetOpeningsDoorCurves(_planeDist));   
            }

            // Filters the list in place by door width before the sides are selected.
            CurveShapeGenerator.FilterDoorCurvesByDoorWidth(doorCurves, _minSearchDist, _maxSearchDist);
            

            // Reset on each call, so repeated calls do not add to an earlier result.
            _doorRebCurves = new List<List<RebarCurve>>();

            doorCurves.ForEach(doorCurve =>
            {
                var selectionCurve = new List<RebarCurve>();
                // A combined edge setting keeps both opposite sides. Any other value keeps only
                // the sides equal to it.
                if (_wallEdge == PositionName.TopAndBottom)
                {
                    selectionCurve = doorCurve.FindAll(x =>
                        x.Side == PositionName.Bottom || x.Side == PositionName.Top);
                }
                else if (_wallEdge == PositionName.LeftAndRight)
                {
                    selectionCurve = doorCurve.FindAll(x =>
                        x.Side == PositionName.Left ||
                        x.Side == PositionName.Right);
                }
                else
                {
                    selectionCurve = doorCurve.FindAll(x => x.Side == _wallEdge);
                }


                // A door with no matching side is skipped entirely. Indices in _doorRebCurves
                // therefore count only the doors that were kept.
                if (selectionCurve.Any())
                {
                    _doorRebCurves.Add(selectionCurve);
                }
            });

            return _doorRebCurves;
        }
        
        /// <summary>
        /// Return coordinates of U translates
        /// with the edge cover included.
        /// </summary>
        /// <returns>Components of list by order: 
        /// - group of curves [0],[1],[2]
        /// 
        /// [0] - left line or bottom line
        ///
        /// [1] - midle line parallel to edge
        ///
        /// [2] - right line or top line</returns>
        private List<List<List<Curve>>> GetUOriginCurves()
        {
            _doorRebCurves = GetDoorOriginalCurvesBySide();
            
            // For example, a layer width of 0.66 with covers of 0.10 and 0.08 gives a cross length
            // of 0.48.
            _midUCurveLength = _elementData.GetLayerWidth() - _exteriorCover - _interiorCover;

            // Each leg is built at bar length minus this radius.
            var radius = _rebarBarType.BarDiameter / 2;
            var uCurves = new List<List<List<Curve>>>();

            foreach (var rbList in _doorRebCurves)
            {
                var uList = new List<List<Curve>>();
                foreach (var rbCurve in rbList)
                {
                    Curve line1;
                    Curve line2;
                    Curve line3;

                    // All three lines chain end to start: the end of line1 is the start of line2,
                    // and the end of line2 is the start of line3. For Bottom and Right sides,
                    // line1 lies on the exterior plane and line3 lies on the internal side.
                    if (rbCurve.Side == PositionName.Bottom || rbCurve.Side == PositionName.Right)
                    {
                        // Start point 0 of the door side is moved inward by the edge cover along
                        // the side's cross vector.
                        var p0 = rbCurve.Curve.GetEndPoint(0).OffsetPoint(_edgeCover, rbCurve.CrossVector);
                        // line1 runs from its free end back to p0, so p0, its end point 1, is the
                        // bend.
                        line1 = Line.CreateBound(
                            p0.OffsetPoint(_barLength - radius, rbCurve.CrossVector), p0);
                        // line2 crosses the layer from the exterior plane toward the inside,
                        // against the wall normal.
                        line2 = CurveUtils.GetCurveFromPointByDirection(p0, _midUCurveLength,
                            _wallNormal.Negate());

                        line3 = CurveUtils.GetCurveFromPointByDirection(line2.GetEndPoint(1),
                            _barLength - radius, rbCurve.CrossVector);
                    }
                    else
                    {
                        // For Top and Left sides, end point 1 of the door side is used and the
                        // roles flip. line3 lies on the exterior plane and line1 lies on the
                        // internal side.
                        var p0 = rbCurve.Curve.GetEndPoint(1).OffsetPoint(_edgeCover, rbCurve.CrossVector);
                        line3 = CurveUtils.GetCurveFromPointByDirection(p0, _barLength - radius, rbCurve.CrossVector);

                        // line1 starts opposite line3's free end and runs back, so its end point 1
                        // sits opposite p0 on the internal side.
                        line1 = CurveUtils.GetCurveFromPointByDirection(
                            line3.GetEndPoint(1).OffsetPoint(_midUCurveLength, _wallNormal.Negate()),
                            _barLength - radius, rbCurve.CrossVector.Negate());
                        
                        // line2 closes the chain from the internal bend to p0, keeping the same
                        // line1, line2, line3 order.
                        line2 = Line.CreateBound(line1.GetEndPoint(1), p0);
                    }

                    // Legs are always at index 0 and 2 and the cross piece at index 1. Later steps
                    // rely on this order.
                    var uLines = new List<Curve>
                    {
                        line1, 
                        line2,
                        line3
                    }; 
                    uList.Add(uLines);
                }

                uCurves.Add(uList);
            }

            return uCurves;
        }
        
        /// <summary>
        /// Returns, for each door and side, the list of U copies spaced along that side.
        /// </summary>
        private List<List<List<List<Curve>>>> GetMultipleUOriginCurves()
        {
            var uCurves = GetUOriginCurves();

            // Must run after GetUOriginCurves, because it reads the _doorRebCurves that the call
            // refreshes.
            var copyRange = GetUStirrupCopyRange(_doorRebCurves);

            var directionVectors = new List<List<XYZ>>();
            for (var index1 = 0; index1 < uCurves.Count; index1++)
            {
                var directionVectorList = new List<XYZ>();
                for (var index2 = 0; index2 < uCurves[index1].Count; index2++)
                {
                    // The cross product of the cross-piece direction and the leg direction points
                    // along the door side. Copies are shifted in this direction.
                    var directionVector = uCurves[index1][index2][1].GetVectorOfCurve()
                        .CrossProduct(uCurves[index1][index2][0].GetVectorOfCurve());
                    directionVectorList.Add(directionVector);

                    double offset;
                    var newRange = _doorRebCurves[index1][index2].Curve.Length - 2 * _startOffset;
                    // With equal offsets, a span that is not a whole number of spacings is
                    // centred. For example, length 3.0, start 0.2 and spacing 0.5 give a span of
                    // 2.6, which floors to 2.5, so the first offset is (3.0 − 2.5) / 2 = 0.25.
                    if (_equalOffsets && newRange % _spacing != 0)
                    {
                        var length = Math.Floor(newRange / _spacing) * _spacing;
                        offset = (_doorRebCurves[index1][index2].Curve.Length - length) / 2;
                    }
                    else
                    {
                        offset = _startOffset;
                    }

                    // The base U is replaced by its shifted copy. All copies below are measured
                    // from this first position.
                    uCurves[index1][index2] = uCurves[index1][index2]
                        .GetCurvesOffsetByDirection(offset, directionVector);
                }
                directionVectors.Add(directionVectorList);
            }

            var uResult = new List<List<List<List<Curve>>>>();

            for (var index1 = 0; index1 < uCurves.Count; index1++)
            {
                var groupList = new List<List<List<Curve>>>();
                for (var index2 = 0; index2 < uCurves[index1].Count; index2++)
                {
                    var stirrupGroup = new List<List<Curve>>();
                    // Each value from the copy range places one copy, so the number of copies
                    // equals the number of offsets produced by CurveShapeGenerator.Range.
                    foreach (var offset in copyRange[index1][index2])
                    {
                        var uList = CurveShapeGenerator.GetCurvesOffsetByDirection(
                            uCurves[index1][index2], offset,
                            directionVectors[index1][index2]);

                        stirrupGroup.Add(uList);
                    }
                    groupList.Add(stirrupGroup);
                }
                uResult.Add(groupList);
            }

            return uResult;
        }
        
        /// <summary>
        /// Returns the U-shape groups as Item1 and the O-shape groups as Item2. The list that a
        /// setting does not use is empty.
        /// </summary>
        public Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>> GetDoorUOCurves()
        {
            var multiUCurves = GetMultipleUOriginCurves();

            for (var index1 = 0; index1 < multiUCurves.Count; index1++)
            {
                for (var index2 = 0; index2 < multiUCurves[index1].Count; index2++)
                {
                    // External cutting curves are taken on the exterior plane at the midpoint of
                    // the door side.
                    var cuttingCurvesExternal = _elementData.GetAllCuttingCurvesForDiagonalOrUBar(
                        _edgeCover, _planeDist, _doorRebCurves[index1][index2].OriginMidPoint);
                    // Internal cutting curves are taken one cross length deeper, at the midpoint
                    // moved against the wall normal.
                    var cuttingCurvesInternal = _elementData.GetAllCuttingCurvesForDiagonalOrUBar(
                        _edgeCover, _planeDist + _midUCurveLength, 
                        _doorRebCurves[index1][index2].OriginMidPoint.OffsetPoint
                            (_midUCurveLength, _wallNormal.Negate()));
                    
                    // The external and internal passes each trim the leg lying on that face. A
                    // copy removed by the first pass is not seen by the second.
                    GetCutUCurvesFilteredByMinLength(multiUCurves[index1][index2], cuttingCurvesExternal,
                        LayerSideName.External, _doorRebCurves[index1][index2].Side);

                    GetCutUCurvesFilteredByMinLength(multiUCurves[index1][index2], cuttingCurvesInternal,
                        LayerSideName.Internal, _doorRebCurves[index1][index2].Side);

                    // The bar minimum length filter runs last, after both cutting passes.
                    CurveShapeGenerator.FilterCurvesByMinLength(multiUCurves[index1][index2], _minBarLength);
                }
            }

            // Groups are flattened so that each entry is a run of copies from one door side.
            var filteredMultiUCurves =
                CurveShapeGenerator.GetCurvesGroupByDistance(GetUCurvesGroupByLength(multiUCurves), 0);

            if (_barShape == BarShape.UShape)
            {
                // Plain U output: cut legs are extended slightly toward the edge cover, and no O
                // list is produced.
                if (!_createOShape)
                {
                    AdjustCutUShapeCurvesToEdgeCover(filteredMultiUCurves);
                    return Tuple.Create(filteredMultiUCurves, new List<List<List<Curve>>>());
                }
                
                var uCurves = new List<List<List<Curve>>>();
                var emptyCurves = new List<List<List<Curve>>>();
                
                foreach (var offsetList in filteredMultiUCurves)
                {
                    // A group stays U when its first copy's first leg still has full length, which
                    // means it was not cut. Each group is judged by its first copy alone.
                    if (Math.Round(offsetList[0][0].Length,5) == 
                        Math.Round(_barLength-_rebarBarType.BarDiameter/2, 5))
                    {
                        uCurves.Add(offsetList);
                    }
                    else
                    {
                        emptyCurves.Add(offsetList);
                    }
                }

                // Groups with a cut first leg are closed into O shapes and returned in Item2.
                emptyCurves = GetOShapeCurves(emptyCurves);
                return Tuple.Create(uCurves, emptyCurves);
            }

            // Any bar shape other than UShape turns every group into an O shape.
            var oCurves = GetOShapeCurves(filteredMultiUCurves);

            return Tuple.Create(new List<List<List<Curve>>>(), oCurves);
        }

        /// <summary>
        /// Lazily builds two cached solids: one from the wall profile and one from the profile
        /// inset by the minimum cover. A solid that is already set is not rebuilt.
        /// </summary>
        private void GetWallSolids()
        {
            if (_wallSolid == null)
            {
                var wallCurves = _elementData.GetPerimeterProfileOnPlane(_planeDist).ToList();
                var voidCurves = _elementData.GetOpeningsCurvesOnPlane(_planeDist);

                // Profile curves are taken at the plane depth and moved back along the face normal
                // by the same distance.
                wallCurves = wallCurves.GetCurvesOffsetByDirection(_planeDist, _faceNormal);
                voidCurves = voidCurves.GetCurvesOffsetByDirection(_planeDist, _faceNormal);

                // The outer profile is appended after the opening loops before extrusion.
                voidCurves.Add(wallCurves);
                
                // The loops are extruded along the reversed face normal through the full layer
                // width.
                _wallSolid = SolidUtilities.GetInflatedSolid(voidCurves, _faceNormal.Negate(), _wallLayerWidth);
            }

            if (_wallSolidByCover == null)
            {
                var wallCurves = _elementData.GetOffsetInsideWallPerimeterOnPlane(_minCover, _planeDist).ToList();
                var voidCurves = _elementData.GetOffsetOpeningsCurvesOnPlane(_minCover, _planeDist);

                wallCurves = wallCurves.GetCurvesOffsetByDirection(_planeDist, _faceNormal);
                voidCurves = voidCurves.GetCurvesOffsetByDirection(_planeDist, _faceNormal);
                
                voidCurves.Add(wallCurves);
                
                _wallSolidByCover = SolidUtilities.GetInflatedSolid(voidCurves, _faceNormal.Negate(), _wallLayerWidth);
            }
        }
        
        /// <summary>
        /// Uses the same span rule as GetMultipleUOriginCurves, so each range matches that side's
        /// first offset. The result is indexed like the edgeCurves argument.
        /// </summary>
        private List<List<IEnumerable<double>>> GetUStirrupCopyRange(List<List<RebarCurve>> edgeCurves)
        {
            var result = new List<List<IEnumerable<double>>> ();
            foreach (var eCurve in edgeCurves)
            {
                var resultList = new List<IEnumerable<double>>();
                foreach (var rebCurve in eCurve)
                {
                    IEnumerable<double> range;
                    if (_equalOffsets)
                    {
                        var newRange = rebCurve.Curve.Length - 2 * _startOffset;
                        if (newRange % _spacing != 0)
                        {
                            var length = Math.Floor(newRange / _spacing) * _spacing;
                            var offset = (rebCurve.Curve.Length - length) / 2;
                            // The length minus twice the centring offset equals the floored span.
                            // In the 3.0, 0.2, 0.5 example this is 2.5.
                            range = CurveShapeGenerator.Range(rebCurve.Curve.Length - 2 * offset, _spacing, _minDistance);
                        }
                        else
                        {
                            range =
                                CurveShapeGenerator.Range(rebCurve.Curve.Length - 2 * _startOffset, _spacing, _minDistance);
                        }
                    }
                    else
                    {
                        // Without equal offsets, the start and end offsets are subtracted
                        // separately.
                        range = CurveShapeGenerator.Range(rebCurve.Curve.Length - _startOffset - _endOffset,
                                _spacing, _minDistance);
                    }
                    
                    resultList.Add(range);
                }
                result.Add(resultList);
            }

            return result;
        }
        
        /// <summary>
        /// Cut u-shape curves and remove those that
        /// become shorter than the minimum length.
        /// </summary>
        /// <param name="originalCurves">Original curves without 
        /// interferences</param>
        /// <param name="cuttingCurves">Curves used to cut
        /// original non-interfered curves</param>
        private void GetCutUCurvesFilteredByMinLength(List<List<Curve>> originalCurves, List<Curve> cuttingCurves, LayerSideName layerSide, PositionName side)
        {
            // Copies are walked backwards, so removing one does not shift copies that have not
            // been visited yet.
            for (var index1 = originalCurves.Count-1; index1 >= 0; index1--)
            {
                foreach (var cutCurve in cuttingCurves)
                {
                    // Selects the leg on the face being cut. The external face uses index 0 for
                    // Bottom and Right sides, and the internal face uses index 0 for Top and Left.
                    // This mirrors how GetUOriginCurves placed line1.
                    var comparisonIsExternal = 
                        (layerSide == LayerSideName.External &&
                         (side == PositionName.Bottom || side == PositionName.Right))
                        || (layerSide != LayerSideName.External &&
                            (side == PositionName.Top || side == PositionName.Left));
                    
                    // The leg is read again for each cutting curve, so later cutting curves test
                    // the already trimmed leg.
                    var originalCurve = comparisonIsExternal ? 
                        originalCurves[index1][0] : 
                        originalCurves[index1][2];

                    // When O shapes are wanted and the opening width minus both edge covers is at
                    // least the leg length, the leg is lengthened for the intersection test.
                    if (_createOShape && _widthForOShape > 0 && _widthForOShape-2*_edgeCover >= _barLength-_rebarBarType.BarDiameter)
                    {
                        // For example, width 1.0, edge cover 0.1, bar length 0.5 and diameter 0.04
                        // give 0.8 − 0.48 = 0.32.
                        var sizeOfOverlap = _widthForOShape-2*_edgeCover - (_barLength-_rebarBarType.BarDiameter/2);

                        // Only the free end is lengthened: the start of leg 0 or the end of leg 2.
                        // The bend stays where it is.
                        originalCurve = comparisonIsExternal
                            ? originalCurves[index1][0].LenthenCurve(sizeOfOverlap, 0)
                            : originalCurves[index1][2].LenthenCurve(0, sizeOfOverlap);
                    }
                    
                    // Only the first intersection found is used.
                    var point = originalCurve.GetIntersectPointFirst(cutCurve);
                    if (point != null)
                    {
                        if (comparisonIsExternal)
                        {
                            // The leg is kept from the intersection up to its bend end. If the
                            // point coincides with the bend, the line cannot be created and the
                            // copy is dropped.
                            try
                            {
                                originalCurves[index1][0] = Line.CreateBound(point, 
                                    originalCurves[index1][0].GetEndPoint(1));
                            }
                            catch (Autodesk.Revit.Exceptions.ArgumentsInconsistentException)
                            {
                                originalCurves.RemoveAt(index1);
                                break;
                            }

                            // A long enough leg goes on to the next cutting curve. A short one
                            // removes the whole copy, and the loop breaks because this index is no
                            // longer valid.
                            if (!(originalCurves[index1][0].Length < _minLength)) continue;
                            originalCurves.RemoveAt(index1);
                            break;
                        }
            
                        try
                        {
                            // For leg 2, the bend is at the start, so the part from the start to
                            // the intersection is kept.
                            originalCurves[index1][2] = Line.CreateBound(
                                originalCurves[index1][2].GetEndPoint(0), point);
                        }
                        catch (Autodesk.Revit.Exceptions.ArgumentsInconsistentException)
                        {
                            originalCurves.RemoveAt(index1);
                            break;
                        }

                        if (!(originalCurves[index1][2].Length < _minLength)) continue;
                        originalCurves.RemoveAt(index1);
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Splits each side's copies into runs of consecutive copies whose summed rounded curve
        /// lengths are equal.
        /// </summary>
        private List<List<List<Curve>>> GetUCurvesGroupByLength(List<List<List<List<Curve>>>> originalUCurves)
        {
            var newCurves = new List<List<List<Curve>>>();
            for (var index1 = 0; index1 < originalUCurves.Count; index1++)
            {
                for (var index2 = 0; index2 < originalUCurves[index1].Count; index2++)
                {
                    // Sides left with no copies after cutting and filtering add no group.
                    if (originalUCurves[index1][index2].Count == 0) continue;
                    for (var i = 0; i < originalUCurves[index1][index2].Count - 1; i++)
                    {
                        double length1 = 0;
                        double length2 = 0;

                        // Lengths are rounded to four places before summing, so tiny numeric
                        // differences do not split a run.
                        originalUCurves[index1][index2][i].ForEach(x =>
                        {
                            length1 += Math.Round(x.Length, 4);
                        });
                        originalUCurves[index1][index2][i+1].ForEach(x =>
                        {
                            length2 += Math.Round(x.Length, 4);
                        });
                        // At the first change, copies up to i are emitted and removed, and the
                        // loop restarts. For example, totals a, a, b, b, b give the runs [a, a]
                        // and then [b, b, b].
                        if (length1 != length2 || i == originalUCurves[index1][index2].Count-1)
                        {
                            newCurves.Add(originalUCurves[index1][index2].Take(i+1).ToList());
                            originalUCurves[index1][index2].RemoveRange(0,i+1);
                            // Set to −1 so that the increment restarts the scan at index 0 of the
                            // shortened list.
                            i = -1;
                        }
                    }

                    // Whatever remains after the last split is added as the final run.
                    if (originalUCurves[index1][index2].Count == 1)
                    {
                        newCurves.Add(new List<List<Curve>>{originalUCurves[index1][index2][0]});
                    }
                    else if(originalUCurves[index1][index2].Count != 0)
                    {
                        newCurves.Add(originalUCurves[index1][index2]);
                    }
                }
            }
            return newCurves;
        }

        /// <summary>
        /// Adds a fourth closing curve to each copy in place and returns the same list, which lets
        /// the caller reassign it.
        /// </summary>
        private List<List<List<Curve>>> GetOShapeCurves(List<List<List<Curve>>> uCurves)
        {
            foreach (var lOffset in uCurves)
            {
                for (var i = 0; i < lOffset.Count; i++)
                {
                    // Leg lengths are rounded to five places, so legs built alike compare as
                    // equal.
                    var len0 = Math.Round(lOffset[i][0].Length, 5);
                    var len2 = Math.Round(lOffset[i][2].Length, 5);

                    if (len0 == len2)
                    {
                        // Both legs at full length: the closing line joins the free end of leg 2
                        // to the free end of leg 0.
                        if (len0 == Math.Round(_barLength-_rebarBarType.BarDiameter/2, 5))
                        {
                            Curve line2 = Line.CreateBound(lOffset[i][2].GetEndPoint(1), lOffset[i][0].GetEndPoint(0));

                            // The closing line is shifted by half a diameter along leg 0's
                            // direction, and leg 2 is shortened by the same amount so that the
                            // bars overlap at the corner.
                            line2 = CurveShapeGenerator.OffsetCurveByDirection(line2, lOffset[i][0].GetVectorOfCurve(),
                                _rebarBarType.BarDiameter / 2);

                            lOffset[i][2] = lOffset[i][2].LenthenCurve(0, -_rebarBarType.BarDiameter / 2);

                            line2 = line2.LenthenCurve(0, _rebarBarType.BarDiameter / 2);
                            lOffset[i].Add(line2);
                        }
                        else
                        {
                            // Both legs were cut by the same amount. The closing line joins their
                            // free ends, and leg 0 is extended half a diameter past it.
                            Curve line2 = Line.CreateBound(lOffset[i][2].GetEndPoint(1), lOffset[i][0].GetEndPoint(0));
                            lOffset[i][0] = lOffset[i][0].LenthenCurve(_rebarBarType.BarDiameter / 2, 0);

                            line2 = line2.LenthenCurve(0, _rebarBarType.BarDiameter / 2);
                            lOffset[i].Add(line2);
                        }
                    }
                    else
                    {
                        Curve longerCurve;
                        // Unequal legs: the longer leg is rebuilt to the shorter leg's length so
                        // that both free ends line up across the thickness.
                        if (len0 < len2)
                        {
                            // p is leg 0's free end moved by the cross piece, so leg 2 becomes as
                            // long as leg 0.
                            var p = lOffset[i][0].GetEndPoint(0).OffsetPoint(lOffset[i][1].Length, lOffset[i][1].GetVectorOfCurve());
                            lOffset[i][2] = Line.CreateBound(lOffset[i][1].GetEndPoint(1), p);
                            longerCurve = Line.CreateBound(lOffset[i][2].GetEndPoint(1), lOffset[i][0].GetEndPoint(0));
                        }
                        else
                        {
                            // This is the mirror case: p is leg 2's free end moved back by the
                            // cross piece, so leg 0 becomes as long as leg 2.
                            var p = lOffset[i][2].GetEndPoint(1).OffsetPoint(lOffset[i][1].Length, lOffset[i][1].GetVectorOfCurve().Negate());
                            lOffset[i][0] = Line.CreateBound(p, lOffset[i][1].GetEndPoint(0));
                            longerCurve = Line.CreateBound(lOffset[i][2].GetEndPoint(1), lOffset[i][0].GetEndPoint(0));
                        }

                        // Leg 0 is lengthened at its free end and the closing line at its end,
                        // each by half a diameter, so the closing line overlaps leg 0.
                        lOffset[i][0] = lOffset[i][0].LenthenCurve(_rebarBarType.BarDiameter/2, 0);
                        longerCurve = longerCurve.LenthenCurve(0, _rebarBarType.BarDiameter/2);
                        lOffset[i].Add(longerCurve);
                    }

                }
            }

            return uCurves;
        }

        /// <summary>
        /// Extends U legs that were cut short back toward full length, in place.
        /// </summary>
        private void AdjustCutUShapeCurvesToEdgeCover(
            List<List<List<Curve>>> uCurves)
        {
            foreach (var lOffset in uCurves)
            {
                for (var i = 0; i < lOffset.Count; i++)
                {
                    var len0 = Math.Round(lOffset[i][0].Length, 5);
                    var len2 = Math.Round(lOffset[i][2].Length, 5);
                    // Full leg length is bar length minus the bar radius, rounded like the leg
                    // lengths.
                    var barLength = Math.Round(_barLength-_rebarBarType.BarDiameter/2, 5);
                    if (len0 < barLength)
                    {
                        // The extension is the shortfall, capped at half a diameter. With bar
                        // length 0.5 and diameter 0.04 the full length is 0.48, so a leg of 0.47
                        // grows by 0.01 and a leg of 0.30 grows by 0.02.
                        var sizeOfExtension = barLength - len0 < _rebarBarType.BarDiameter/2 ?
                            barLength - len0 :
                            _rebarBarType.BarDiameter / 2;

                        // Leg 0 is lengthened at its start and leg 2 at its end, which are their
                        // free ends.
                        lOffset[i][0] = lOffset[i][0].LenthenCurve(sizeOfExtension, 0);
                    }
                    
                    if (len2 < barLength)
                    {
                        var sizeOfExtension = barLength - len2 < _rebarBarType.BarDiameter/2 ?
                            barLength - len2 :
                            _rebarBarType.BarDiameter / 2;
                        
                        lOffset[i][2] = lOffset[i][2].LenthenCurve(0, sizeOfExtension);
                    }
                }
            }
        }
    }
}
