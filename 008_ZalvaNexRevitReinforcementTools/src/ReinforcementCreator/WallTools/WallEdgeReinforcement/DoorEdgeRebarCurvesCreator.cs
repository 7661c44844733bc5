/*
 * Builds rebar centre-line curves along door edges of one wall layer, trims them to the wall body
 * and returns them as single-curve lists. The constructor copies settings, fixes the plane
 * distance and then builds two wall solids, so it must finish before any curve query.
 * GetDoorCurves drives the pipeline: per-door curves are collected and filtered by side, shifted
 * by the edge cover, lengthened by the extension mode, and then cut against a solid with end and
 * side covers applied. Most steps change the RebarCurve objects in place and hand back the same
 * lists.
 */
using System.Collections.Generic;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.Linq;



namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallEdgeReinforcement
{
    public class DoorEdgeRebarCurvesCreator
    {
        /// <summary>
        /// These flags choose whether door curves come from the wall perimeter, from openings, or
        /// both. With both false, no curves are produced.
        /// </summary>
        private readonly bool _createPerimeterDoor;
        private readonly bool _createOpeningDoor;

        /// <summary>
        /// These are the bounds handed to the door width filter in GetDoorOriginalCurvesBySide.
        /// </summary>
        private readonly double _maxSearchDist;
        private readonly double _minSearchDist;

        private readonly RebarBarType _rebarBarType;


        

        /// <summary>
        /// This length is added to curve ends in the Extension mode, and to the anchored end in the
        /// one-sided modes.
        /// </summary>
        private readonly double _ancLength;

        /// <summary>
        /// Covers that have half the bar diameter added are measured to the bar axis. _endCover and
        /// _minBarLength are used as given.
        /// </summary>
        private readonly double _edgeCover,
            _endCover,
            _exteriorCover,
            _interiorCover,
            _planeDist,
            _minBarLength;

        /// <summary>
        /// Not readonly, but only assigned in the constructor. It both sizes the cover solid and
        /// sets the end or side trim in GetCutCurves.
        /// </summary>
        private double _minCover;

        /// <summary>
        /// _layerPosition comes from the wall data and _itemPosition from the config. config.Count
        /// decides which of them sets _planeDist.
        /// </summary>
        private readonly LayerSideName _layerPosition;
        private readonly LayerSideName _itemPosition;

        /// <summary>
        /// Selects which door sides are kept. TopAndBottom and LeftAndRight each keep two sides;
        /// any other value keeps only the side equal to it.
        /// </summary>
        private readonly PositionName _wallEdge;
        /// <summary>
        /// Chooses the branch in GetExtendedDoorCurves. A value not listed there gives an empty
        /// result.
        /// </summary>
        private readonly ExtensionName _extension;

        private readonly WallDataCollector _elementData;

        /// <summary>
        /// Both solids are inflated opposite this normal, through the full layer width.
        /// </summary>
        private readonly XYZ _faceNormal;
        private readonly double _wallLayerWidth;
        private readonly double _wallLength;
        /// <summary>
        /// The wall length and height serve as extension lengths long enough for the cut solid, not
        /// the extension, to fix where a bar stops.
        /// </summary>
        private readonly double _wallHeight;

        /// <summary>
        /// Built once by GetWallSolids, called from the constructor. The cover solid is preferred
        /// for cutting whenever it is not null.
        /// </summary>
        private Solid _wallSolid;
        private Solid _wallSolidByCover;

        /// <summary>
        /// Settings are copied to fields first because GetWallSolids, called last, reads
        /// _planeDist, _minCover, _faceNormal and _wallLayerWidth.
        /// </summary>
        public DoorEdgeRebarCurvesCreator(WallDataCollector elementData, 
            ExtendEdgeItemInConfig config,
            RebarBarType rebarBarType,
            CommonSettings commonSettings,
            DoorCommonSettings doorSettings)
        {
            _createPerimeterDoor = doorSettings.CreatePerimeterDoorRebar;
            _createOpeningDoor = doorSettings.CreateOpeningDoorRebar;

            _maxSearchDist = config.MaxSearchDist;
            _minSearchDist = config.MinSearchDist;

            _rebarBarType = rebarBarType;
            _wallEdge = config.WallEdge;
            _extension = config.Extension;
            _itemPosition = config.LayerSide;
            _ancLength = config.AnchorageLength;
            // Adding half the bar diameter moves the cover from the concrete surface to the bar
            // axis. For example, a cover of 0.1 with a diameter of 0.04 gives 0.12.
            _edgeCover = config.EdgeCover + _rebarBarType.BarDiameter / 2;
            // An edge cover below this threshold is replaced by a fixed value slightly above it,
            // so the offset distance is never zero or negative.
            if (_edgeCover < 0.000328084)
            {
                _edgeCover = 0.0003608924;
            }
            _exteriorCover = config.ExteriorCover + _rebarBarType.BarDiameter / 2;
            _interiorCover = config.InteriorCover + _rebarBarType.BarDiameter / 2;
            _endCover = config.EndCover;
            _minBarLength = commonSettings.MinimalRebarLength;
            _minCover = commonSettings.MinCover;

            _elementData = elementData;
            _faceNormal = _elementData.FaceNormal;
            _wallLength = _elementData.GetLayerLength();
            _wallHeight = _elementData.GetLayerMaxHeight();
            _wallLayerWidth = _elementData.GetLayerWidth();


        
            _layerPosition = _elementData.LayerSideName;
            // When config.Count is 1, the item side picks the plane: Center puts the bars at
            // mid-width, Internal uses the interior cover and anything else the exterior cover.
            // Otherwise the layer's own side chooses only between interior and exterior cover.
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
                if (_layerPosition == LayerSideName.Internal)
                {
                    _planeDist = _interiorCover;
                }
                else
                {
                    _planeDist = _exteriorCover;
                }
            }

            // This call must stay last, because the solids are built on the plane chosen above.
            GetWallSolids();
        }

        /// <summary>
        /// Returns one list per door, holding only the edge curves on the requested sides. Doors
        /// with no such curve are dropped, so the result may be shorter than the collected list.
        /// </summary>
        private List<List<RebarCurve>> GetDoorOriginalCurvesBySide()
        {
            var curvesList = new List<List<RebarCurve>>();
            if (_createPerimeterDoor)
            {
                // Both sources add per-door lists at the same plane distance, so perimeter doors
                // come before opening doors.
                curvesList.AddRange(_elementData.GetPerimeterDoorCurves(_planeDist));
            }

            if (_createOpeningDoor)
            {
                curvesList.AddRange(_elementData.GetOpeningsDoorCurves(_planeDist));
            }

            // The return value is not used, so any filtering has to act on curvesList itself.
            CurveShapeGenerator.FilterDoorCurvesByDoorWidth(curvesList, _minSearchDist, _maxSearchDist);

            var doorsList = new List<List<RebarCurve>>();

            foreach (var curvesByDoor in curvesList)
            {
                List<RebarCurve> cutCurves;

                // Each RebarCurve carries its Side, so one door can contribute several curves
                // here, for example both Left and Right.
                if (_wallEdge == PositionName.TopAndBottom)
                {
                    cutCurves = curvesByDoor.FindAll(x => x.Side == PositionName.Bottom || x.Side == PositionName.Top);
                }
                else if (_wallEdge == PositionName.LeftAndRight)
                {
                    cutCurves = curvesByDoor.FindAll(x => x.Side == PositionName.Left || x.Side == PositionName.Right);
                }
                else
                {
                    cutCurves = curvesByDoor.FindAll(x => x.Side == _wallEdge);

                }

                // An empty selection means the door has no edge on the requested side.
                if (cutCurves.Any())
                {
                    doorsList.Add(cutCurves);
                }
            }



            return doorsList;
        }

        /// <summary>
        /// Curves are shifted by the edge cover before being lengthened, so the extensions start
        /// from the final bar line.
        /// </summary>
        private List<List<RebarCurve>> GetExtendedDoorCurves()
        {
            var curvesList = GetDoorOriginalCurvesBySide();
            curvesList = GetOffsetRebarCurvesByEdgeCover(curvesList);

            var doorsList = new List<List<RebarCurve>>();

            switch (_extension)
            {
                case ExtensionName.Extension:
                    // Every kept side gets the anchorage length at both ends, subject to the angle
                    // checks in GetExtendedRebarCurves.
                    doorsList = GetExtendedRebarCurves(curvesList, _ancLength, _ancLength);
                    break;

                // Only vertical sides change here; top and bottom sides stay as they are. One end
                // gets the anchorage and the other the full wall height. A Left side takes the
                // long extension at its end, a Right side at its start, and ToTop swaps these.
                // GetCutCurves later trims the long end where it leaves the solid.
                case ExtensionName.ToBottom:
                    foreach (var curvesByDoor in curvesList)
                    {
                        for (var i = 0; i < curvesByDoor.Count; i++)
                        {
                            if (curvesByDoor[i].Side == PositionName.Left)
                            {
                                curvesByDoor[i] = GetExtendedRebarCurve(curvesByDoor[i], _ancLength, _wallHeight);
                            }
                            else if (curvesByDoor[i].Side == PositionName.Right)
                            {
                                curvesByDoor[i] = GetExtendedRebarCurve(curvesByDoor[i], _wallHeight, _ancLength);
                            }
                        }
                    }
                    doorsList = curvesList;
                    break;
                case ExtensionName.ToTop:
                    foreach (var curvesByDoor in curvesList)
                    {
                        for (var i = 0; i < curvesByDoor.Count; i++)
                        {
                            if (curvesByDoor[i].Side == PositionName.Left)
                            {
                                curvesByDoor[i] = GetExtendedRebarCurve(curvesByDoor[i], _wallHeight, _ancLength);
                            }
                            else if (curvesByDoor[i].Side == PositionName.Right)
                            {
                                curvesByDoor[i] = GetExtendedRebarCurve(curvesByDoor[i], _ancLength, _wallHeight);
                            }
                        }
                    }
                    doorsList = curvesList;
                    break;
                // The same pattern applies to horizontal sides. In ToLeft, a Bottom side gets the
                // wall length at its start and a Top side at its end; ToRight swaps them.
                case ExtensionName.ToLeft:
                    foreach (var curvesByDoor in curvesList)
                    {
                        for (var i = 0; i < curvesByDoor.Count; i++)
                        {
                            if (curvesByDoor[i].Side == PositionName.Bottom)
                            {
                                curvesByDoor[i] = GetExtendedRebarCurve(curvesByDoor[i], _wallLength, _ancLength);
                            }
                            else if (curvesByDoor[i].Side == PositionName.Top)
                            {
                                curvesByDoor[i] = GetExtendedRebarCurve(curvesByDoor[i], _ancLength, _wallLength);
                            }
                        }
                    }
                    doorsList = curvesList;
                    break;
                case ExtensionName.ToRight:
                    foreach (var curvesByDoor in curvesList)
                    {
                        for (var i = 0; i < curvesByDoor.Count; i++)
                        {
                            if (curvesByDoor[i].Side == PositionName.Bottom)
                            {
                                curvesByDoor[i] = GetExtendedRebarCurve(curvesByDoor[i], _ancLength, _wallLength);
                            }
                            else if (curvesByDoor[i].Side == PositionName.Top)
                            {
                                curvesByDoor[i] = GetExtendedRebarCurve(curvesByDoor[i], _wallLength, _ancLength);
                            }
                        }
                    }
                    doorsList = curvesList;
                    break;
                // Both ends run the full wall height or length, leaving the solid to set both
                // ends.
                case ExtensionName.TopToBottom:
                    doorsList = GetExtendedRebarCurves(curvesList, _wallHeight, _wallHeight);
                    break;
                case ExtensionName.LeftToRight:
                    doorsList = GetExtendedRebarCurves(curvesList, _wallLength, _wallLength);
                    break;
            }

            return doorsList;
        }

        /// <summary>
        /// The public entry point. Each call runs the whole pipeline again from the wall data, and
        /// the result is a flat list where every inner list holds one curve.
        /// </summary>
        public List<List<Curve>> GetDoorCurves()
        {
            var originalCurves = GetExtendedDoorCurves();
            List<List<Curve>> cutCurves;
            // The uncovered solid is used only when the cover solid is null. GetCutCurves makes
            // the same test to pick its covers.
            if(_wallSolidByCover != default(Solid))
            {
                 cutCurves = GetCutCurves(originalCurves, _wallSolidByCover);
            }
            else
            {
                cutCurves = GetCutCurves(originalCurves, _wallSolid);
            }


            return cutCurves;
        }

        private void GetWallSolids()
        {
            // Both solids are built the same way: loops are taken on the plane and shifted by
            // _planeDist along the face normal. The outer profile is appended after the openings,
            // and the whole set is inflated through the layer width.
            if (_wallSolid == default(Solid))
            {
                var profile = _elementData.GetPerimeterProfileOnPlane(_planeDist).ToList();
                var openings = _elementData.GetOpeningsCurvesOnPlane(_planeDist);


                profile = CurveShapeGenerator.GetCurvesOffsetByDirection(profile, _planeDist, _faceNormal);
                openings = CurveShapeGenerator.GetCurvesOffsetByDirection(openings, _planeDist, _faceNormal);

                openings.Add(profile);

                // The opening loops and the profile go in together as one list, so the openings
                // are part of the same inflation call as the outline.
                _wallSolid = SolidUtilities.GetInflatedSolid(openings, _faceNormal.Negate(), _wallLayerWidth);
            }


            // This solid is built from loops offset by _minCover. That is why GetCutCurves drops
            // the side trim whenever it exists.
            if (_wallSolidByCover == default(Solid))
            {
                

                var profile = _elementData.GetOffsetInsideWallPerimeterOnPlane(_minCover, _planeDist).ToList();
                var openings = _elementData.GetOffsetOpeningsCurvesOnPlane(_minCover, _planeDist);


                profile = CurveShapeGenerator.GetCurvesOffsetByDirection(profile, _planeDist, _faceNormal);
                openings = CurveShapeGenerator.GetCurvesOffsetByDirection(openings, _planeDist, _faceNormal);

                openings.Add(profile);

                _wallSolidByCover = SolidUtilities.GetInflatedSolid(openings, _faceNormal.Negate(), _wallLayerWidth);
            }
       
        }


        /// <summary>
        /// Moves each curve sideways by _edgeCover along its own CrossVector, replacing Curve on
        /// the same RebarCurve objects. The list returned is the one passed in.
        /// </summary>
        private List<List<RebarCurve>> GetOffsetRebarCurvesByEdgeCover(List<List<RebarCurve>> curvesList)
        {
            foreach (var curvesByDoor in curvesList)
            {
                if (curvesByDoor.Count > 0)
                {
                    for (var i = 0; i < curvesByDoor.Count; i++)
                    {
                        // Each curve uses its own CrossVector, so every side of a door moves in
                        // its own direction.
                        curvesByDoor[i].Curve = CurveShapeGenerator.OffsetCurveByDirection(
                            curvesByDoor[i].Curve,
                            curvesByDoor[i].CrossVector, _edgeCover);
                    }
                }
            }

            return curvesList;
        }
        /// <summary>
        /// Обрезает с учетом замообного защитного слоя.
        /// </summary>
        private List<List<Curve>> GetCutCurves(List<List<RebarCurve>> originalCurves, Solid cutSolid)
        {
            // With the cover solid, ends that lie inside the body are pulled back towards
            // _endCover counted beyond _minCover, and ends created by a cut get no extra trim.
            // Without it, end covers count in full and ends at cuts are pulled back by _minCover.
            double wallSidesCover;
            double endSidesCover;
            if (_wallSolidByCover != default(Solid))
            {
                endSidesCover = _minCover;
                wallSidesCover = 0;
            }
            else
            {
                endSidesCover = 0;
                wallSidesCover = _minCover;
            }

            var cutCurvesList = new List<List<Curve>>();
            foreach (var rebarCurvesByOneDoor in originalCurves)
            {
                foreach (var rebarCurve in rebarCurvesByOneDoor)
                {
                    // Cutting may give zero, one or several pieces. Zero pieces simply add
                    // nothing.
                    var cutCurves = CurveShapeGenerator.GetCutCurvesBySolid(rebarCurve.Curve, cutSolid);

                    // Single piece: startUncut/endUncut are true where the piece still ends at the
                    // uncut original point, meaning the end lies inside the body rather than on a
                    // solid face.
                    if (cutCurves.Count == 1)
                    {
                        bool startUncut = PointUtils.IsTwoPointsEqual(rebarCurve.Curve.GetEndPoint(0), cutCurves[0].GetEndPoint(0));
                        bool endUncut = PointUtils.IsTwoPointsEqual(rebarCurve.Curve.GetEndPoint(1), cutCurves[0].GetEndPoint(1));
                        // Let d = _endCover - endSidesCover. When d ≤ 0 the piece is kept
                        // unchanged. When d > 0 it is kept only if it is at least 2d long, enough
                        // to lose d at each end; otherwise it is cleared.
                        if (endSidesCover - _endCover >= 0 || cutCurves[0].Length >= System.Math.Abs(2 * (endSidesCover - _endCover)))
                        {
                            if (_endCover - endSidesCover > 0)
                            {
                                // Both ends lie inside the body. The curve is lengthened by d, cut
                                // again, and each lengthened end is measured for how far it sticks
                                // out. For example, an end 0.06 from a face with d = 0.1 sticks
                                // out 0.04, is shortened by 0.04 and ends up 0.1 from the face. An
                                // end more than d from any face sticks out 0 and stays.
                                if (startUncut && endUncut)
                                {
                                    var toCutCurve = cutCurves[0]
                                        .LenthenCurve(_endCover - endSidesCover, _endCover - endSidesCover);
                                    var curves = CurveShapeGenerator.GetCutCurvesBySolid(toCutCurve, cutSolid);
                                    // The distances use the first piece of the second cut, whose
                                    // ends match the lengthened curve's ends wherever nothing was
                                    // cut off.
                                    var lenghtStart = System.Math.Abs(toCutCurve.GetEndPoint(0).DistanceTo(curves[0].GetEndPoint(0)));
                                    var lenghtEnd = System.Math.Abs(toCutCurve.GetEndPoint(1).DistanceTo(curves[0].GetEndPoint(1)));
                                    if (lenghtStart != 0 && lenghtEnd != 0)
                                    {
                                        cutCurves[0] = cutCurves[0].LenthenCurve(-lenghtStart, -lenghtEnd);
                                    }
                                    else if (lenghtStart != 0)
                                    {
                                        cutCurves[0] = cutCurves[0].LenthenCurve(-lenghtStart, 0);
                                    }
                                    else if (lenghtEnd != 0)
                                    {
                                        cutCurves[0] = cutCurves[0].LenthenCurve(0, -lenghtEnd);
                                    }
                                }
                                else if (startUncut && !endUncut)
                                {
                                    // Only the start lies inside the body. It gets the same
                                    // measured pull-back, while the end, which lies on a face, is
                                    // shortened by d outright.
                                    var toCutCurve = cutCurves[0].LenthenCurve(_endCover - endSidesCover, 0);
                                    var curves = CurveShapeGenerator.GetCutCurvesBySolid(toCutCurve, cutSolid);
                                    var lenghtStart = System.Math.Abs(toCutCurve.GetEndPoint(0).DistanceTo(curves[0].GetEndPoint(0)));
                                    if (lenghtStart != 0)
                                    {
                                        cutCurves[0] = cutCurves[0].LenthenCurve(-lenghtStart, endSidesCover - _endCover);
                                    }
                                    else
                                    {
                                        cutCurves[0] = cutCurves[0].LenthenCurve(0, endSidesCover - _endCover);
                                    }
                                }
                                else if (!startUncut && endUncut)
                                {
                                    // This mirrors the previous case: the end gets the measured
                                    // pull-back and the start is shortened by d.
                                    var toCutCurve = cutCurves[0].LenthenCurve(0, _endCover - endSidesCover);
                                    var curves = CurveShapeGenerator.GetCutCurvesBySolid(toCutCurve, cutSolid);
                                    var lenghtEnd = System.Math.Abs(toCutCurve.GetEndPoint(1).DistanceTo(curves[0].GetEndPoint(1)));
                                    if (lenghtEnd != 0)
                                    {
                                        cutCurves[0] = cutCurves[0].LenthenCurve(endSidesCover - _endCover, -lenghtEnd);
                                    }
                                    else
                                    {
                                        cutCurves[0] = cutCurves[0].LenthenCurve(endSidesCover - _endCover, 0);
                                    }
                                    
                                }
                                else
                                {
                                    // Both ends lie on faces, so each is shortened by d.
                                    cutCurves[0] = cutCurves[0].LenthenCurve(endSidesCover - _endCover, endSidesCover - _endCover);
                                }
                            }
                        }
                        else
                        {
                            // The piece is too short to take the end cover at both ends.
                            cutCurves.Clear();
                        }

                    }
                    else if (cutCurves.Count > 1)
                    {
                        // The loop runs backwards so RemoveAt does not shift pieces not yet
                        // visited. Index 0 owns the original start and the current last index owns
                        // the original end; other pieces lie between cuts.
                        for (var i = cutCurves.Count - 1; i >= 0; i--)
                        {
                            if (i == 0)
                            {
                                bool startUncut = PointUtils.IsTwoPointsEqual(rebarCurve.Curve.GetEndPoint(0), cutCurves[i].GetEndPoint(0));
                                // For the first piece, its start follows the single-piece rules.
                                // Only when d > 0 is its far end trimmed by wallSidesCover. When
                                // the start is uncut and the measured overshoot is 0, the piece is
                                // left exactly as cut.
                                if (endSidesCover - _endCover >= 0 || cutCurves[i].Length >= System.Math.Abs(2 * (endSidesCover - _endCover)))
                                {
                                    if (_endCover - endSidesCover > 0)
                                    {
                                        if (startUncut)
                                        {
                                            var toCutCurve = cutCurves[i].LenthenCurve(_endCover - endSidesCover, 0);
                                            var curves = CurveShapeGenerator.GetCutCurvesBySolid(toCutCurve, cutSolid);
                                            var lenghtStart = System.Math.Abs(toCutCurve.GetEndPoint(0).DistanceTo(curves[0].GetEndPoint(0)));
                                            if (lenghtStart != 0)
                                            {
                                                cutCurves[i] = cutCurves[i].LenthenCurve(-lenghtStart, -wallSidesCover);
                                            }
                                        }
                                        else
                                        {
                                            cutCurves[i] = cutCurves[i].LenthenCurve(endSidesCover - _endCover, -wallSidesCover);
                                        }
                                    }
                                }
                                else
                                {
                                    cutCurves.RemoveAt(i);
                                }

                            }
                            else if (i == (cutCurves.Count - 1))
                            {
                                // For the last piece, the same rules apply mirrored: its end
                                // follows the single-piece logic, and its start, which lies on a
                                // cut, takes wallSidesCover.
                                bool endUncut = PointUtils.IsTwoPointsEqual(rebarCurve.Curve.GetEndPoint(1), cutCurves[i].GetEndPoint(1));
                                if (endSidesCover - _endCover >= 0 || cutCurves[i].Length >= System.Math.Abs(2 * (endSidesCover - _endCover)))
                                {
                                    if (_endCover - endSidesCover > 0)
                                    {
                                        if (endUncut)
                                        {
                                            var toCutCurve = cutCurves[i].LenthenCurve(0,_endCover - endSidesCover);
                                            var curves = CurveShapeGenerator.GetCutCurvesBySolid(toCutCurve, cutSolid);
                                            var lenghtEnd = System.Math.Abs(toCutCurve.GetEndPoint(1).DistanceTo(curves[0].GetEndPoint(1)));
                                            if (lenghtEnd != 0)
                                            {
                                                cutCurves[i] = cutCurves[i].LenthenCurve(-wallSidesCover, -lenghtEnd);
                                            }
                                        }
                                        else
                                        {
                                            cutCurves[i] = cutCurves[i].LenthenCurve(-wallSidesCover, endSidesCover - _endCover);
                                        }
                                    }
                                }
                                else
                                {
                                    cutCurves.RemoveAt(i);
                                }
                            }
                            else
                            {
                                // Pieces between cuts are trimmed by wallSidesCover at both ends.
                                // With the cover solid, wallSidesCover is 0 and they stay as cut.
                                if (wallSidesCover != 0)
                                {
                                    if (cutCurves[i].Length >= System.Math.Abs(2 * wallSidesCover))
                                    {
                                        cutCurves[i] = cutCurves[i].LenthenCurve(-wallSidesCover, -wallSidesCover);
                                    }
                                    else
                                    {
                                        // A piece shorter than twice the side cover would be
                                        // inverted by the trim, so it is removed.
                                        cutCurves.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }

                    // Pieces shorter than _minBarLength are discarded. Each survivor becomes its
                    // own list, so door grouping is not carried into the result.
                    foreach (var cutCurve in cutCurves)
                    {
                        if (cutCurve.Length>= _minBarLength)
                        {
                            cutCurvesList.Add(new List<Curve>{cutCurve});
                        }

                    }



                }

            }

            return cutCurvesList;
        }

        /// <summary>
        /// Applies the GetExtendedRebarCurve rule in place to every curve of every door.
        /// </summary>
        private List<List<RebarCurve>> GetExtendedRebarCurves(List<List<RebarCurve>> curvesList, double startExtension, double endExtension)
        {
            foreach (var curvesByDoor in curvesList)
            {
                for (int i = 0; i < curvesByDoor.Count(); i++)
                {
                    // The start is extended only when PrevAngle < π, and the end only when
                    // NextAngle < π.
                    if (curvesByDoor[i].PrevAngle < System.Math.PI && curvesByDoor[i].NextAngle < System.Math.PI)
                    {
                        curvesByDoor[i].Curve = curvesByDoor[i].Curve.LenthenCurve(startExtension, endExtension);
                    }
                    else if (curvesByDoor[i].PrevAngle < System.Math.PI)
                    {
                        curvesByDoor[i].Curve = curvesByDoor[i].Curve.LenthenCurve(startExtension, 0);
                    }
                    else if (curvesByDoor[i].NextAngle < System.Math.PI)
                    {
                        curvesByDoor[i].Curve = curvesByDoor[i].Curve.LenthenCurve(0, endExtension);
                    }
                }
            }

            return curvesList;
        }

        /// <summary>
        /// An end is lengthened only when its angle is below π (PrevAngle for the start, NextAngle
        /// for the end); ends at π or more stay. For example, PrevAngle π/2 with NextAngle 3π/2
        /// lengthens only the start. The same object is changed and returned.
        /// </summary>
        private RebarCurve GetExtendedRebarCurve(RebarCurve rebCurve, double startExtension, double endExtension)
        {
     
                if (rebCurve.PrevAngle < System.Math.PI && rebCurve.NextAngle < System.Math.PI)
                {
                    rebCurve.Curve = rebCurve.Curve.LenthenCurve(startExtension, endExtension);
                }
                else if (rebCurve.PrevAngle < System.Math.PI)
                {
                    rebCurve.Curve = rebCurve.Curve.LenthenCurve(startExtension, 0);
                }
                else if (rebCurve.NextAngle < System.Math.PI)
                {
                    rebCurve.Curve = rebCurve.Curve.LenthenCurve(0, endExtension);
                }

            

           return rebCurve;

            
        }
    }
}
