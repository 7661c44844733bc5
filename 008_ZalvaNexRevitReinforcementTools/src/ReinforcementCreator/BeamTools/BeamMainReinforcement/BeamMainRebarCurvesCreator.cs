/*
 * Builds the Revit curve chains for one row of a beam's longitudinal main bars from a layout
 * configuration, the beam's section data and its cover values. GetMainCurvesLayoutData drives the
 * work. It takes a single line from GetMainOriginalCurveOffsetByCover: a line through the face
 * centre, moved to a section edge or the centre by GetOriginalCurveByBeamType, inset by cover,
 * stirrup and bar sizes, and clipped to the beam solid. That line is trimmed by the start and end
 * offsets and copied across the row once per bar, and each copy gets end legs from
 * GetBarShapeCurves and GetBarShapeCurvesAtBarEnd. IsPosWeb decides whether the row lies in the
 * web band, which switches several offsets and the row width to the web's. All state is read in
 * the constructor and is not reassigned afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Utilities;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.BeamTools.BeamMainReinforcement
{
    public class BeamMainRebarCurvesCreator
    {
        private readonly RebarBarType _mainRebarType;
        private readonly int _count;
        private readonly HorizontalPosition _horPos;
        private readonly double _horDist;
        private readonly VerticalPosition _verPos;
        private readonly double _verDist;
        private readonly double _startOffset;
        private readonly double _endOffset;
        private readonly BarShape _barShape;
        private readonly LayoutDirection _layoutDirection;
        /// <summary>
        /// _L1, _C1, _L2 and _C2 feed only the leg geometry in GetBarShapeCurvesAtBarEnd, where a
        /// zero _L1, _L2 or _C1 selects a different branch.
        /// </summary>
        private readonly double _L1;
        private readonly double _C1;
        private readonly double _L2;
        private readonly double _C2;
        /// <summary>
        /// Each inset adds a cover to the stirrup diameter and to half the bar diameter or half the
        /// stirrup bend diameter.
        /// </summary>
        private readonly double _topCover;
        private readonly double _botCover;
        private readonly double _leftCover;
        private readonly double _rightCover;

        /// <summary>
        /// After construction only the location curve and the face centre point are read from it.
        /// </summary>
        private readonly BeamDataCollector _elementData;
        private readonly SectionShape _beamType;
        private readonly XYZ _normal;
        private readonly XYZ _facingDirect;
        private readonly XYZ _handleDirect;
        private readonly double _height;
        private readonly double _width;
        /// <summary>
        /// The "2" values serve the non-symmetric T shapes: IsPosWeb takes the smaller height of
        /// each pair, and horizontal placement uses _flangeWidth2 on one side.
        /// </summary>
        private readonly double _flangeHeight;
        private readonly double _flangeHeight2;
        private readonly double _flangeWidth;
        private readonly double _flangeWidth2;
        private readonly double _webHeight;
        private readonly double _webHeight2;
        private readonly double _webWidth;
        private readonly double _stirrupDiam;
        private readonly double _stirrupBendDiam;
        /// <summary>
        /// Every intersection and cut in this class runs against this solid, including the cutSolid
        /// passed to the leg builders.
        /// </summary>
        private Solid _originalSolid;
        /// <summary>
        /// Copies every setting into fields, so the geometry methods read nothing external except
        /// _elementData. mainRebarType is dereferenced for BarDiameter without a null check, so it
        /// must be non-null. A null stirrupRebarType only zeroes the two stirrup sizes.
        /// </summary>
        public BeamMainRebarCurvesCreator(
            BeamDataCollector elementData,
            MainItemInConfig rebarConfig,
            BeamCover covers,
            RebarBarType mainRebarType,
            RebarBarType stirrupRebarType)

        {
            _mainRebarType = mainRebarType;
            _count = rebarConfig.Count;
            _horPos = rebarConfig.HorPos;
            _horDist = rebarConfig.HorDist;
            _verPos = rebarConfig.VerPos;
            _verDist = rebarConfig.VerDist;
            _startOffset = rebarConfig.StartOffset;
            _endOffset = rebarConfig.EndOffset;
            _barShape = rebarConfig.BarShape;
            _layoutDirection = rebarConfig.LayoutDirection;

            _L1 = rebarConfig.L1;
            _C1 = rebarConfig.C1;
            _L2 = rebarConfig.L2;
            _C2 = rebarConfig.C2;
            _topCover = covers.Top;
            _botCover = covers.Bottom;
            _leftCover = covers.Left;
            _rightCover = covers.Right;

            _elementData = elementData;
            _beamType = _elementData.BeamType;
            _normal = _elementData.Normal;
            _facingDirect = _elementData.FacingDirect;
            _handleDirect = _elementData.HandleDirect;
            _height = _elementData.Height;
            _width = _elementData.Width;
            _flangeHeight = _elementData.FlangeHeight;
            _flangeHeight2 = _elementData.FlangeHeight2;
            _flangeWidth = _elementData.FlangeWidth;
            _flangeWidth2 = _elementData.FlangeWidth2;
            _webHeight = _elementData.WebHeight;
            _webHeight2 = _elementData.WebHeight2;
            _webWidth = _elementData.WebWidth;

            // With no stirrup type both sizes are 0, so the stirrup terms drop out of every cover
            // sum and width deduction.
            _stirrupDiam = stirrupRebarType?.BarDiameter ?? 0;
            _stirrupBendDiam = stirrupRebarType?.StirrupTieBendDiameter ?? 0;

            _originalSolid = _elementData.GetInstanceSolid();
        }

        /// <summary>
        /// Builds a straight line through the face centre along _handleDirect that extends the
        /// location-curve length to each side. A 6.0 location curve therefore gives a 12.0 line,
        /// which overhangs both beam ends until the solid clip later in the chain. Any exception
        /// returns null.
        /// </summary>
        private Curve GetMainOriginalCurve()
        {
            try
            {
                var lenght = _elementData.GetLocationCurve()?.Length ?? 0;
                var pt = _elementData.GetFaceCenterPointByWidthHeight();
                // The line runs from the -_handleDirect side to the +_handleDirect side.
                var p1 = pt.OffsetPoint(lenght, _handleDirect.Negate());
                var p2 = pt.OffsetPoint(lenght, _handleDirect);

                return p1.NewLine(p2);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Moves the face-centre line to the reference edge or the centre of the section. It shifts
        /// first across the width along ±_facingDirect and then up or down along ±_normal. Covers
        /// are applied afterwards by GetMainOriginalCurveOffsetByCover. A _horPos or _verPos
        /// outside the handled values leaves that axis unshifted.
        /// </summary>
        private Curve GetOriginalCurveByBeamType()
        {
            var curve = GetMainOriginalCurve();
            var offsetDir = _facingDirect;
            var offsetNormal = _normal;
            double dx;
            double dy;
            // When the row lies in the web band, the reference edge becomes the web's edge instead
            // of the outer face for shapes with a flange on that side.
            var isPos = IsPosWeb();

            // __@ Horizontal
            if (_horPos == HorizontalPosition.FromLeft)
            {
                if (isPos)
                {
                    if (_beamType == SectionShape.LLeft
                        || _beamType == SectionShape.TInvertSym
                        || _beamType == SectionShape.TInvertNonSym
                        || _beamType == SectionShape.LRight180
                        || _beamType == SectionShape.TSym)
                    {
                        // Stops _flangeWidth short of the outer face. With width 0.6 and
                        // flangeWidth 0.2, dx is 0.1, so the curve sits 0.2 inside the
                        // +_facingDirect face.
                        dx = _width / 2 - _flangeWidth;
                    }
                    else if (_beamType == SectionShape.TNonSym)
                    {
                        // TNonSym takes its flange offset from the second flange width on this
                        // side.
                        dx = _width / 2 - _flangeWidth2;
                    }
                    else
                    {
                        dx = _width / 2.0;
                    }
                }
                else
                {
                    // Outside the web band the outer face is the reference for every shape.
                    dx = _width / 2.0;
                }

                curve = curve.OffsetCurveByDirection(offsetDir, dx);
            }
            else if (_horPos == HorizontalPosition.FromCenter)
            {
                if (isPos)
                {
                    if (_beamType == SectionShape.LLeft || _beamType == SectionShape.LRight180)
                    {
                        // For these L shapes the shift goes toward -_facingDirect. Width 0.6 and
                        // webWidth 0.3 give dx 0.15, which leaves the curve webWidth/2 from that
                        // side's face.
                        offsetDir = _facingDirect.Negate();
                        dx = (_width - _webWidth) / 2;
                    }
                    else if (_beamType == SectionShape.LRight || _beamType == SectionShape.LLeft180)
                    {
                        dx = (_width - _webWidth) / 2;
                    }
                    else if (_beamType == SectionShape.TInvertNonSym)
                    {
                        // Places the curve _flangeWidth + webWidth/2 in from the +_facingDirect
                        // face. For example, width 0.8, flangeWidth 0.2 and webWidth 0.3 give dx
                        // 0.05.
                        dx = _width / 2 - (_flangeWidth + _webWidth / 2);
                    }
                    else if (_beamType == SectionShape.TNonSym)
                    {
                        dx = _width / 2 - (_flangeWidth2 + _webWidth / 2);
                    }
                    else
                    {
                        // Any shape not listed keeps the section centre.
                        dx = 0;
                    }
                }
                else
                {
                    dx = 0;
                }

                curve = curve.OffsetCurveByDirection(offsetDir, dx);
            }
            else if (_horPos == HorizontalPosition.FromRight)
            {
                // FromRight mirrors FromLeft: the reference side is -_facingDirect, and the shapes
                // that use _flangeWidth or _flangeWidth2 swap.
                offsetDir = _facingDirect.Negate();
                if (isPos)
                {
                    if (_beamType == SectionShape.LRight
                        || _beamType == SectionShape.TInvertSym
                        || _beamType == SectionShape.TNonSym
                        || _beamType == SectionShape.LLeft180
                        || _beamType == SectionShape.TSym)
                    {
                        dx = _width / 2 - _flangeWidth;
                    }
                    else if (_beamType == SectionShape.TInvertNonSym)
                    {
                        dx = _width / 2 - _flangeWidth2;
                    }
                    else
                    {
                        dx = _width / 2.0;
                    }
                }
                else
                {
                    dx = _width / 2.0;
                }

                curve = curve.OffsetCurveByDirection(offsetDir, dx);
            }
            else if (_horPos == HorizontalPosition.FromLeftByTop)
            {
                // FromLeftByTop applies the flange rule without asking IsPosWeb, which matches
                // FromLeft with isPos true.
                if (_beamType == SectionShape.LLeft || _beamType == SectionShape.TInvertSym
                                                    || _beamType == SectionShape.TInvertNonSym || _beamType == SectionShape.LRight180 || _beamType == SectionShape.TSym)
                {
                    dx = _width / 2 - _flangeWidth;
                }
                else if (_beamType == SectionShape.TNonSym)
                {
                    dx = _width / 2 - _flangeWidth2;
                }
                else
                {
                    dx = _width / 2.0;
                }

                curve = curve.OffsetCurveByDirection(offsetDir, dx);
            }

            // __@ Vertical
            if (_verPos == VerticalPosition.TopCover || _verPos == VerticalPosition.TopStirrup)
            {
                // Top positions start at the face height/2 along +_normal; covers are subtracted
                // later.
                dy = _height / 2;
                curve = curve.OffsetCurveByDirection(offsetNormal, dy);
            }
            else if (_verPos == VerticalPosition.Center)
            {
                dy = 0;
                curve = curve.OffsetCurveByDirection(offsetNormal, dy);
            }
            else if (_verPos == VerticalPosition.BottomCover || _verPos == VerticalPosition.BottomStirrup)
            {
                offsetNormal = _normal.Negate();
                dy = _height / 2;
                curve = curve.OffsetCurveByDirection(offsetNormal, dy);
            }
            else if (_verPos == VerticalPosition.SeatTopCover || _verPos == VerticalPosition.SeatTopStirrup)
            {
                // For these three shapes the shift goes toward -_normal; for the others it goes
                // toward +_normal. Height 0.6 and flangeHeight 0.2 give 0.1 either way.
                if (_beamType == SectionShape.LRight || _beamType == SectionShape.LLeft || _beamType == SectionShape.TInvertSym)
                {
                    offsetNormal = _normal.Negate();
                }
                dy = _height / 2 - _flangeHeight;
                curve = curve.OffsetCurveByDirection(offsetNormal, dy);
            }

            return curve;
        }
        
        /// <summary>
        /// Insets the reference line by cover, stirrup and bar sizes, then clips it to the solid so
        /// it is no longer than the clipped reference line. testCurve keeps the un-inset line so
        /// that its span inside the solid can bound the final length.
        /// </summary>
        private Curve GetMainOriginalCurveOffsetByCover()
        {
            var curve = GetOriginalCurveByBeamType();
            var testCurve = curve;
            // For stirrup positions the bar axis is inset by half the stirrup bend diameter
            // instead of half the bar diameter.
            var dr = _stirrupBendDiam / 2;
            var offsetDir = _facingDirect;
            double dx;
            double dy;

            if (_horPos == HorizontalPosition.FromLeft || _horPos == HorizontalPosition.FromLeftByTop)
            {
                // From the left reference, moving inward means going back along -_facingDirect.
                offsetDir = _facingDirect.Negate();
                if (_verPos == VerticalPosition.TopStirrup || _verPos == VerticalPosition.BottomStirrup
                                                           || _verPos == VerticalPosition.SeatTopStirrup)
                {
                    // For example, leftCover 0.03, stirrupDiam 0.01 and bend diameter 0.04 give dx
                    // 0.03 + 0.01 + 0.02 = 0.06.
                    dx = _leftCover + _stirrupDiam + dr;
                }
                else
                {
                    dx = _leftCover + _mainRebarType.BarDiameter / 2 + _stirrupDiam;
                }

                curve = curve.OffsetCurveByDirection(offsetDir, dx);
            }
            else if (_horPos == HorizontalPosition.FromRight)
            {
                if (_verPos == VerticalPosition.TopStirrup || _verPos == VerticalPosition.BottomStirrup
                                                           || _verPos == VerticalPosition.SeatTopStirrup)
                {
                    dx = _rightCover + _stirrupDiam + dr;
                }
                else
                {
                    dx = _rightCover + _mainRebarType.BarDiameter / 2 + _stirrupDiam;
                }

                // Any other _horPos, FromCenter included, gets no horizontal inset here.
                // FromCenter is spread out later by GetMainCurvesLayoutData.
                curve = curve.OffsetCurveByDirection(offsetDir, dx);
            }

            // __@ Vertical
            offsetDir = _normal;
            if (_verPos == VerticalPosition.TopCover || _verPos == VerticalPosition.SeatTopCover)
            {
                offsetDir = _normal.Negate();
                // A negative _verDist replaces the whole sum, so the line moves |_verDist| toward
                // +_normal. Otherwise, topCover 0.03, verDist 0 and bar 0.02 give 0.04 toward
                // -_normal.
                dy = _verDist < 0 ? _verDist : _topCover + _verDist + _mainRebarType.BarDiameter / 2;
            }
            else if (_verPos == VerticalPosition.TopStirrup || _verPos == VerticalPosition.SeatTopStirrup)
            {
                offsetDir = _normal.Negate();
                dy = _verDist < 0
                    ? _verDist
                    : _topCover + _verDist + _mainRebarType.BarDiameter / 2 + _stirrupDiam;
            }
            else if (_verPos == VerticalPosition.BottomCover)
            {
                // Bottom positions are inset toward +_normal, away from the -height/2 start.
                dy = _verDist < 0 ? _verDist : _botCover + _verDist + _mainRebarType.BarDiameter / 2;
            }
            else if (_verPos == VerticalPosition.BottomStirrup)
            {
                dy = _verDist < 0
                    ? _verDist
                    : _botCover + _verDist + _mainRebarType.BarDiameter / 2 + _stirrupDiam;
            }
            else
            {
                // Center and any other _verPos use _verDist directly along +_normal.
                dy = _verDist;
            }

            curve = curve.OffsetCurveByDirection(offsetDir, dy);
            // workaround for multilayered
            try
            {
                // Joining the start of the first intersection segment to the end of the last
                // bridges any gaps where the line leaves the solid and re-enters it.
                var intersect = _originalSolid.IntersectWithCurve(testCurve, null);
                var intersectCurves = new List<Curve>();
                foreach (Curve it in intersect)
                {
                    intersectCurves.Add(it);
                }

                if (intersectCurves.Count != 0)
                {
                    testCurve = intersectCurves.First().GetEndPoint(0)
                        .NewLine(intersectCurves.Last().GetEndPoint(1));
                }

                // The inset line is clipped in the same way, so both lengths are measured inside
                // the solid.
                var subOrigin = _originalSolid.IntersectWithCurve(curve, null);
                var subCurves = new List<Curve>();
                foreach (Curve it in subOrigin)
                {
                    subCurves.Add(it);
                }

                if (subCurves.Count != 0)
                {
                    curve = subCurves.First().GetEndPoint(0).NewLine(subCurves.Last().GetEndPoint(1));
                }
            }
            catch (Exception)
            {
                // If intersection throws, the inset line is returned as it stood when the
                // exception occurred, and the length match below is skipped.
                return curve;
            }

            // Keeps the bar within the reference span. An inset curve of 6.2 against a testCurve
            // of 6.0 gives lengDif 0.2, and negative 0.1 amounts are passed for each end.
            if (curve.Length > testCurve.Length)
            {
                var lengDif = curve.Length - testCurve.Length;
                curve = curve.LenthenCurve(-lengDif / 2, -lengDif / 2);
            }

            return curve;
        }

        /// <summary>
        /// Produces the bars for this row and the data callers need to place them. It returns the
        /// grouped curve chains, the width the row spans, whether bars step toward +_facingDirect,
        /// the IsPosWeb result and the horizontal position. Each bar is the inset line offset by
        /// one step from RangeByCount and then given its end legs.
        /// </summary>
        public (List<List<List<Curve>>> curves, double curvesWidth, bool isRevert, bool isWeb, HorizontalPosition horPos) GetMainCurvesLayoutData()
        {
            var curve = GetMainOriginalCurveOffsetByCover();
            // The start and end offsets are passed negated, one for each end of the bar.
            curve = curve.LenthenCurve(-_startOffset, -_endOffset);

            double effectiveWidth;
            var isPos = IsPosWeb();
            var isRevert = false;
            // __@ Horizontal offset

            if (isPos || _horPos == HorizontalPosition.FromLeftByTop)
            {
                // Check case Top Stirrup
                if (_verPos == VerticalPosition.TopStirrup || _verPos == VerticalPosition.BottomStirrup
                                                           || _verPos == VerticalPosition.SeatTopStirrup)
                {
                    // Matches the per-side inset of cover + stirrupDiam + half the bend diameter.
                    // With webWidth 0.3, covers 0.03 each, stirrup 0.01 and bend 0.04, the result
                    // is 0.3 - 0.06 - 0.02 - 0.04 = 0.18.
                    effectiveWidth = _webWidth - _leftCover - _rightCover - 2 * _stirrupDiam - _stirrupBendDiam;
                }
                else
                {
                    // Equals the width minus both per-side insets of cover + half bar + stirrup
                    // diameter.
                    effectiveWidth = _webWidth - _leftCover - _rightCover - _mainRebarType.BarDiameter - 2 * _stirrupDiam;
                }
            }
            else
            {
                // Check case Top Stirrup
                if (_verPos == VerticalPosition.TopStirrup || _verPos == VerticalPosition.BottomStirrup
                                                           || _verPos == VerticalPosition.SeatTopStirrup)
                {
                    // Outside the web band the full section width takes the same deductions.
                    effectiveWidth = _width - _leftCover - _rightCover - 2 * _stirrupDiam - _stirrupBendDiam;
                }
                else
                {
                    effectiveWidth = _width - _leftCover - _rightCover - _mainRebarType.BarDiameter - 2 * _stirrupDiam;
                }
            }

            if (_horPos == HorizontalPosition.FromRight)
            {
                // From the right reference, bars step toward +_facingDirect, back across the
                // section.
                isRevert = true;
            }
            else if (_horPos == HorizontalPosition.FromCenter)
            {
                // FromCenter ignores covers. The row spans _horDist per gap, and the line shifts
                // half that toward +_facingDirect so that the row centres on it. For 4 bars at 0.1
                // the width is 0.3 and the shift 0.15. With two bars or fewer the width is a
                // single _horDist.
                effectiveWidth = _count > 2
                    ? _horDist * (_count-1)
                    : _horDist;
                var estep = _count > 2
                    ? _horDist * (_count - 1) / 2
                    : _horDist / 2;
                curve = curve.OffsetCurveByDirection(_facingDirect, estep);
            }
            
            var mainCurves = new List<Curve>();
            var finalCurves = new List<List<Curve>>();

            // RangeByCount turns the width and bar count into each bar's offset from the inset
            // line.
            IEnumerable<double> steps = CurveShapeGenerator.RangeByCount(effectiveWidth, _count);

            // Bars step away from the reference side: toward -_facingDirect from a left or centre
            // start, and toward +_facingDirect from the right.
            var dir = isRevert
                ? _facingDirect
                : _facingDirect.Negate();

            foreach (var step in steps)
            {
                var currentCurve = CurveShapeGenerator.OffsetCurveByDirection(curve, dir, step);
                mainCurves.Add(currentCurve);
            }

            foreach (var mainCurve in mainCurves)
            {
                // Every bar's legs are cut against the same beam solid.
                var barShapeCurves = GetBarShapeCurves(mainCurve, _originalSolid);
                finalCurves.Add(barShapeCurves);
            }


            // The chains are wrapped in one outer list so that the grouping helpers receive three
            // levels of nesting.
            return (CurveShapeGenerator.GetCurvesGroupByDistance(CurveShapeGenerator.GetColumnCurvesGroupByLength(new List<List<List<Curve>>>() { finalCurves }, false), 0), 
                effectiveWidth, isRevert, isPos, _horPos);
        }

        // Проверка размещения сеток на оси стенок
        private bool IsPosWeb()
        {
            // Decides from _verPos, _verDist and the section shape whether the bar row falls in
            // the web band. When true, callers use web edges and _webWidth instead of the outer
            // width. Shapes and vertical positions not listed stay false.
            var isPos = false;

            if (_verPos == VerticalPosition.TopCover || _verPos == VerticalPosition.TopStirrup)
            {
                if (_beamType == SectionShape.LLeft || _beamType == SectionShape.LRight ||
                    _beamType == SectionShape.TInvertSym)
                {
                    // Measured from the top, depths up to _webHeight count. With webHeight 0.4, a
                    // depth of 0.3 qualifies and 0.5 does not.
                    isPos = _verDist <= _webHeight;
                }
                else if (_beamType == SectionShape.LLeft180 || _beamType == SectionShape.LRight180 ||
                         _beamType == SectionShape.TSym)
                {
                    // For these shapes only depths from _flangeHeight downward count.
                    isPos = _verDist >= _flangeHeight;
                }
                else if (_beamType == SectionShape.TInvertNonSym)
                {
                    // Takes the lower of the two web heights, so the row must fit both sides.
                    var minH = _webHeight <= _webHeight2 ? _webHeight : _webHeight2;
                    isPos = _verDist <= minH;
                }
                else if (_beamType == SectionShape.TNonSym)
                {
                    var minHf = _flangeHeight <= _flangeHeight2 ? _flangeHeight : _flangeHeight2;
                    isPos = _verDist >= minHf;
                }
            }
            else if (_verPos == VerticalPosition.Center)
            {
                if (_beamType == SectionShape.LLeft || _beamType == SectionShape.LRight ||
                    _beamType == SectionShape.TInvertSym)
                {
                    // Center measures from mid-height: height 0.6 and verDist 0.05 give 0.35,
                    // which is compared with _flangeHeight.
                    isPos = _height / 2 + _verDist >= _flangeHeight;
                }
                else if (_beamType == SectionShape.LLeft180 || _beamType == SectionShape.LRight180 ||
                         _beamType == SectionShape.TSym)
                {
                    isPos = _height / 2 + _verDist <= _webHeight;
                }
                else if (_beamType == SectionShape.TInvertNonSym)
                {
                    var minHf = _flangeHeight <= _flangeHeight2 ? _flangeHeight : _flangeHeight2;
                    isPos = _height / 2 + _verDist >= minHf;
                }
                else if (_beamType == SectionShape.TNonSym)
                {
                    var minH = _webHeight <= _webHeight2 ? _webHeight : _webHeight2;
                    isPos = _height / 2 + _verDist <= minH;
                }
            }
            else if (_verPos == VerticalPosition.BottomCover || _verPos == VerticalPosition.BottomStirrup)
            {
                if (_beamType == SectionShape.LLeft || _beamType == SectionShape.LRight ||
                    _beamType == SectionShape.TInvertSym)
                {
                    // The comparison is strict, so a _verDist exactly equal to _flangeHeight stays
                    // outside the web band.
                    isPos = _verDist > _flangeHeight;
                }
                else if (_beamType == SectionShape.LLeft180 || _beamType == SectionShape.LRight180 ||
                         _beamType == SectionShape.TSym)
                {
                    isPos = _verDist <= _webHeight;
                }
                else if (_beamType == SectionShape.TInvertNonSym)
                {
                    var minHf = _flangeHeight <= _flangeHeight2 ? _flangeHeight : _flangeHeight2;
                    isPos = _verDist >= minHf;
                }
                else if (_beamType == SectionShape.TNonSym)
                {
                    var minH = _webHeight <= _webHeight2 ? _webHeight : _webHeight2;
                    isPos = _verDist <= minH;
                }
            }
            else if (_verPos == VerticalPosition.SeatTopCover)
            {
                if (_beamType == SectionShape.LLeft || _beamType == SectionShape.LRight ||
                    _beamType == SectionShape.TInvertSym)
                {
                    // For seat positions only a negative _verDist counts, and only for these three
                    // shapes.
                    isPos = _verDist < 0;
                }
            }
            else if (_verPos == VerticalPosition.SeatTopStirrup)
            {
                if (_beamType == SectionShape.LLeft || _beamType == SectionShape.LRight ||
                    _beamType == SectionShape.TInvertSym)
                {
                    isPos = _verDist < 0;
                }
            }

            // FromLeftByTop forces web placement for these shapes whatever the vertical result.
            if (_horPos == HorizontalPosition.FromLeftByTop)
            {
                if (_beamType == SectionShape.LLeft
                    || _beamType == SectionShape.LRight
                    || _beamType == SectionShape.TInvertSym)
                {
                    isPos = true;
                }
            }

            return isPos;
        }

        /// <summary>
        /// Returns one ordered chain per bar: start legs, the straight span, then end legs, with
        /// each piece meeting the next. Straight bars return the line unchanged. Other shapes get
        /// legs at the start, the end or both, according to _layoutDirection.
        /// </summary>
        private List<Curve> GetBarShapeCurves(Curve mainCurve, Solid cutSolid)
        {
            var curveList = new List<Curve>();
            var half = _mainRebarType.BarDiameter / 2.0;

            if (_barShape == BarShape.Straight)
            {
                curveList.Add(mainCurve);
            }
            else if (_layoutDirection == LayoutDirection.OnlyAtStart)
            {
                var startBeamEndCurves = GetBarShapeCurvesAtBarEnd(mainCurve, cutSolid, CurvePartName.Start);
                curveList.AddRange(startBeamEndCurves);

                // Type2 rebuilds the span from the legs' join point pt2 to the line's end. Other
                // shapes trim half a bar diameter at the start, the same trim
                // GetBarShapeCurvesAtBarEnd applies before picking pt1, so the span meets the leg.
                mainCurve = _barShape == BarShape.Type2
                    ? startBeamEndCurves.Last().GetEndPoint(1)
                        .NewLine(mainCurve.GetEndPoint(1))
                    : mainCurve.LenthenCurve(-half, 0);

                curveList.Add(mainCurve);
            }
            else if (_layoutDirection == LayoutDirection.OnlyAtEnd)
            {
                var endBeamEndCurves = GetBarShapeCurvesAtBarEnd(mainCurve, cutSolid, CurvePartName.End);

                // Mirrors the start case: Type2 runs from the line's start to the end legs' pt2,
                // and other shapes trim half a diameter at the end.
                mainCurve = _barShape == BarShape.Type2
                    ? mainCurve.GetEndPoint(0)
                        .NewLine(endBeamEndCurves.First().GetEndPoint(0))
                    : mainCurve.LenthenCurve(0, -half);

                curveList.Add(mainCurve);
                curveList.AddRange(endBeamEndCurves);
            }
            else
            {
                // Any other layout direction gets legs at both ends, with the span rebuilt or
                // trimmed on both sides.
                var startBeamEndCurves = GetBarShapeCurvesAtBarEnd(mainCurve, cutSolid, CurvePartName.Start);
                curveList.AddRange(startBeamEndCurves);

                var endBeamEndCurves = GetBarShapeCurvesAtBarEnd(mainCurve, cutSolid, CurvePartName.End);

                mainCurve = _barShape == BarShape.Type2
                    ? startBeamEndCurves.Last().GetEndPoint(1)
                        .NewLine(endBeamEndCurves.First().GetEndPoint(0))
                    : mainCurve.LenthenCurve(-half, -half);

                curveList.Add(mainCurve);
                curveList.AddRange(endBeamEndCurves);
            }


            return curveList;
        }

        /// <summary>
        /// Builds the legs for one end of a bar. pt1 is the line's end pulled in half a diameter,
        /// pt2 is where the legs rejoin the span, and pt5, pt4 and pt3 lie further along the legs.
        /// Only pairs of set points become segments. Type1 runs along normal from pt1 to pt5, with
        /// an optional _L2 return along extDir. Type2 ends in a diagonal from pt5 to pt2, preceded
        /// by a leg along normal and an optional _L2 run.
        /// </summary>
        private List<Curve> GetBarShapeCurvesAtBarEnd(Curve mainCurve, Solid cutSolid, CurvePartName side)
        {
            var curveList = new List<Curve>();
            var halfDiam = _mainRebarType.BarDiameter / 2;
            // c1 grows by half a diameter only when an _L2 leg follows; C1 0.05 with bar 0.02
            // gives 0.06.
            var c1 = _L2.IsZero() ? _C1 : _C1 + halfDiam;
            var barEndOffset = side == CurvePartName.Start ? _startOffset : _endOffset;

            XYZ extDir;
            XYZ normal;
            double normalLen;
            // Bottom rows, and Center rows at or below mid-height, bend toward +_normal. Because
            // && binds tighter than ||, the _verDist test applies only to Center.
            if (_verPos == VerticalPosition.BottomCover ||
                _verPos == VerticalPosition.BottomStirrup ||
                _verPos == VerticalPosition.Center && _verDist <= 0)
            {
                normal = _normal;
                // normalLen is the cover on the row's own side, plus the stirrup diameter for
                // stirrup positions. The arithmetic branches subtract it from _height.
                normalLen = _botCover;
                if (_verPos == VerticalPosition.BottomStirrup)
                {
                    normalLen = _botCover + _stirrupDiam;
                }
            }
            else  
            {
                // Top, seat and Center rows above mid-height bend toward -_normal.
                normal = _normal.Negate();
                normalLen = _topCover;
                if (_verPos == VerticalPosition.TopStirrup || _verPos == VerticalPosition.SeatTopStirrup)
                {
                    normalLen = _topCover + _stirrupDiam;
                }
            }

            Curve checkCurve;
            XYZ pt1;
            XYZ diag;

            if (side == CurvePartName.Start)
            {
                extDir = _handleDirect;
                // diag comes from GetRotatedDirection with 45, or with -45 and reversed at the
                // end. Only Type2's diagonal to pt2 uses it.
                diag = _facingDirect.GetRotatedDirection(mainCurve, 45);
                // Trimming half a diameter gives pt1; GetBarShapeCurves applies the same trim, so
                // Type1 spans meet pt1.
                mainCurve = mainCurve.LenthenCurve(-halfDiam, 0);
                pt1 = mainCurve.GetEndPoint(0);
            }
            else
            {
                extDir = _handleDirect.Negate();
                diag = _facingDirect.GetRotatedDirection(mainCurve, -45).Negate();
                mainCurve = mainCurve.LenthenCurve(0, -halfDiam);
                pt1 = mainCurve.GetEndPoint(1);
            }

            XYZ pt2 = null;
            XYZ pt3 = null;
            XYZ pt4 = null;
            XYZ pt5 = null;

            if (_barShape == BarShape.Type1)
            {
                // Type1's legs rejoin the span exactly at pt1.
                pt2 = pt1;
                if (!_L2.IsZero())
                {
                    // With a non-negative offset and a nonzero _C1, the leg is measured against
                    // the solid. A _height-long line from pt1 along normal is cut, and its first
                    // piece is shortened by c1 at the far end, so pt5 sits c1 short of where that
                    // piece ends.
                    if (barEndOffset >= 0
                        && !_C1.IsZero()
                        )
                    {
                        pt5 = CurveShapeGenerator.GetCutCurvesBySolid(pt1.GetCurveFromPointByDirection(_height, normal), cutSolid)
                            .First()
                            .LenthenCurve(0, -c1)
                            .GetEndPoint(1);
                        checkCurve = pt5.GetCurveFromPointByDirection(_L2 - halfDiam, extDir);
                        // The return is cut by the solid too, so pt4 is the end of the first piece
                        // inside it.
                        checkCurve = CurveShapeGenerator.GetCutCurvesBySolid(checkCurve, cutSolid).First();
                        pt4 = checkCurve.GetEndPoint(1);
                    }
                    else if (_L1.IsZero())
                    {
                        // Without the solid check the leg length is derived: height 0.6, normalLen
                        // 0.03, c1 0.06 and halfDiam 0.01 give 0.5.
                        pt5 = pt1.OffsetPoint(_height - normalLen - c1 - halfDiam, normal);
                        pt4 = pt5.OffsetPoint(_L2 - halfDiam, extDir);
                    }
                    else
                    {
                        // An explicit _L1 sets the leg directly, less a full diameter here and
                        // less half a diameter when there is no _L2 return.
                        pt5 = pt1.OffsetPoint(_L1 - 2 * halfDiam, normal);
                        pt4 = pt5.OffsetPoint(_L2 - halfDiam, extDir);
                    }
                }
                else
                {
                    if (barEndOffset >= 0 && !_C1.IsZero())
                    {
                        pt5 = CurveShapeGenerator.GetCutCurvesBySolid(pt1.GetCurveFromPointByDirection(_height, normal), cutSolid)
                            .First()
                            .LenthenCurve(0, -c1)
                            .GetEndPoint(1);
                    }
                    else if (_L1.IsZero())
                    {
                        pt5 = pt1.OffsetPoint(_height - normalLen - c1 - halfDiam, normal);
                    }
                    else
                    {
                        pt5 = pt1.OffsetPoint(_L1 - halfDiam, normal);
                    }
                }
            }
            else if (_barShape == BarShape.Type2)
            {
                if (!_L2.IsZero())
                {
                    if (!_C1.IsZero())
                    {
                        if (barEndOffset >= 0)
                        {
                            // The 2×height line centred on pt1 reaches _height to both sides, so
                            // it crosses the full depth. Its last solid piece is trimmed by _C1 at
                            // the start and by _C2 + halfDiam at the end, which gives pt3 and pt4.
                            checkCurve = pt1.GetCurveFromMidPointByDirection(2 * _height, normal);
                            checkCurve = CurveShapeGenerator.GetCutCurvesBySolid(checkCurve, cutSolid).Last();
                            checkCurve = checkCurve.LenthenCurve(-_C1, -_C2 - halfDiam);
                            pt4 = checkCurve.GetEndPoint(1);
                            pt3 = checkCurve.GetEndPoint(0);
                        }
                        else
                        {
                            // Negative offsets use arithmetic. With height 0.6, C1 0.05, C2 0.04,
                            // normalLen 0.03 and halfDiam 0.01, pt3 is 0.01 from pt1 and pt4 0.5
                            // beyond it. So when pt1 sits 0.04 from its face, pt3 is _C1 from that
                            // face and pt4 is _C2 + halfDiam from the other.
                            pt3 = pt1.OffsetPoint(_C1 - normalLen - halfDiam, normal);
                            pt4 = pt3.OffsetPoint(_height - _C1 - _C2 - halfDiam, normal);
                        }

                        // pt2 is where a line from pt5 along diag, mainCurve.Length long, crosses
                        // the span.
                        pt5 = pt4.OffsetPoint(_L2, extDir);
                        var bend = pt5.GetCurveFromPointByDirection(mainCurve.Length, diag);
                        pt2 = mainCurve.GetCurvesIntersectionPoint(bend);

                    }
                    else if (_L1.IsZero())
                    {
                        // With neither _C1 nor _L1, the leg is derived from _C2 alone, and pt4
                        // steps half a diameter against extDir before the _L2 return.
                        pt4 = pt1.OffsetPoint(_height - _C2 - normalLen - halfDiam, normal);
                        pt4 = pt4.OffsetPoint(halfDiam, extDir.Negate());
                        pt5 = pt4.OffsetPoint(_L2, extDir);
                        var bend = pt5.GetCurveFromPointByDirection(mainCurve.Length, diag);

                        pt2 = mainCurve.GetCurvesIntersectionPoint(bend);
                    }
                    else
                    {
                        if (barEndOffset >= 0)
                        {
                            // The cut line is trimmed by _C2 + halfDiam at the far end. An _L1 -
                            // halfDiam line is then drawn from that point along -normal and
                            // reversed so that it ends there, and its last solid piece is kept.
                            checkCurve = pt1.GetCurveFromMidPointByDirection(2 * _height, normal);
                            checkCurve = CurveShapeGenerator.GetCutCurvesBySolid(checkCurve, cutSolid).Last();
                            checkCurve = checkCurve.LenthenCurve(0, -_C2 - halfDiam);
                            checkCurve = checkCurve
                                .GetEndPoint(1)
                                .GetCurveFromPointByDirection(_L1 - halfDiam, normal.Negate()).CreateReversed();
                            checkCurve = CurveShapeGenerator.GetCutCurvesBySolid(checkCurve, cutSolid).Last();

                            // When the solid shortened that piece, it is extended at its start by
                            // normalLen.
                            if ( !checkCurve.Length.IsDoublesEqual(_L1 - halfDiam))
                            {
                                checkCurve = checkCurve.LenthenCurve(normalLen, 0);
                            }

                            pt4 = checkCurve.GetEndPoint(1);
                            pt3 = checkCurve.GetEndPoint(0);
                        }
                        else
                        {
                            // For example, height 0.6, C2 0.04, L1 0.2, normalLen 0.03 and
                            // halfDiam 0.01 put pt3 0.31 from pt1 and pt4 0.19 further on.
                            pt3 = pt1.OffsetPoint(_height - _C2 - _L1 - normalLen - 2 * halfDiam, normal);
                            pt4 = pt3.OffsetPoint(_L1 - halfDiam, normal);
                        }

                        // The _L2 return here is shortened by half a diameter, unlike the _C1
                        // branch above.
                        pt5 = pt4.OffsetPoint(_L2 - halfDiam, extDir);
                        var bend = pt5.GetCurveFromPointByDirection(mainCurve.Length, diag);
                        pt2 = mainCurve.GetCurvesIntersectionPoint(bend);
                    }
                }
                else
                {
                    // Without an _L2 return the same cases shift one name down: pt4 and pt5 form
                    // the leg along normal, and the diagonal starts at pt5.
                    if (!_C1.IsZero())
                    {
                        if (barEndOffset >= 0)
                        {
                            checkCurve = pt1.GetCurveFromMidPointByDirection(2 * _height, normal);
                            checkCurve = CurveShapeGenerator.GetCutCurvesBySolid(checkCurve, cutSolid).Last();
                            checkCurve = checkCurve.LenthenCurve(-_C1, -_C2 - halfDiam);
                            pt5 = checkCurve.GetEndPoint(1);
                            pt4 = checkCurve.GetEndPoint(0);
                        }
                        else
                        {
                            pt4 = pt1.OffsetPoint(_C1 - normalLen - halfDiam, normal);
                            pt5 = pt4.OffsetPoint(_height - _C1 - _C2 - halfDiam, normal);
                        }

                        var bend = pt5.GetCurveFromPointByDirection(mainCurve.Length, diag);
                        pt2 = mainCurve.GetCurvesIntersectionPoint(bend);
                    }
                    else if (_L1.IsZero())
                    {
                        pt5 = pt1.OffsetPoint(_height - _C2 - normalLen - halfDiam, normal);
                        var bend = pt5.GetCurveFromPointByDirection(mainCurve.Length, diag);

                        pt2 = mainCurve.GetCurvesIntersectionPoint(bend);
                    }
                    else
                    {
                        if (barEndOffset >= 0)
                        {
                            checkCurve = pt1.GetCurveFromMidPointByDirection(2 * _height, normal);
                            checkCurve = CurveShapeGenerator.GetCutCurvesBySolid(checkCurve, cutSolid).Last();
                            checkCurve = checkCurve.LenthenCurve(0, -_C2 - halfDiam);
                            checkCurve = checkCurve
                                .GetEndPoint(1)
                                .GetCurveFromPointByDirection(_L1 - halfDiam, normal.Negate()).CreateReversed();
                            checkCurve = CurveShapeGenerator.GetCutCurvesBySolid(checkCurve, cutSolid).Last();

                            if (!checkCurve.Length.IsDoublesEqual(_L1 - halfDiam))
                            {
                                checkCurve = checkCurve.LenthenCurve(normalLen, 0);
                            }

                            pt5 = checkCurve.GetEndPoint(1);
                            pt4 = checkCurve.GetEndPoint(0);
                        }
                        else
                        {
                            pt4 = pt1.OffsetPoint(_height - _C2 - _L1 - normalLen - 2 * halfDiam, normal);
                            pt5 = pt4.OffsetPoint(_L1 - halfDiam, normal);
                        }

                        var bend = pt5.GetCurveFromPointByDirection(mainCurve.Length, diag);
                        pt2 = mainCurve.GetCurvesIntersectionPoint(bend);
                    }
                }
            }

            // Segments run from the outermost point toward pt2 at the start and from pt2 outward
            // at the end, so GetBarShapeCurves can chain start legs, span and end legs.
            Curve line1 = null;
            Curve line3 = null;
            Curve line4 = null;

            if (side == CurvePartName.Start)
            {
                if (pt3 != null && pt4 != null)
                {
                    line4 = pt3.NewLine(pt4);
                }

                if (pt4 != null && pt5 != null)
                {
                    line3 = pt4.NewLine(pt5);
                }

                if (pt5 != null && pt2 != null)
                {
                    line1 = pt5.NewLine(pt2);
                }
            }
            else
            {
                if (pt2 != null && pt5 != null)
                {
                    line4 = pt2.NewLine(pt5);
                }

                if (pt5 != null && pt4 != null)
                {
                    line3 = pt5.NewLine(pt4);
                }

                if (pt4 != null && pt3 != null)
                {
                    line1 = pt4.NewLine(pt3);
                }
            }

            // Segments are added in line4, line3, line1 order, and an unset point drops its
            // segment, so Type1 without _L2 yields a single segment.
            if (line4 != null)
            {
                curveList.Add(line4);
            }

            if (line3 != null)
            {
                curveList.Add(line3);
            }

            if (line1 != null)
            {
                curveList.Add(line1);
            }

            return curveList;
        }
    }
}
