using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.ColumnTools.ColumnStirrupReinforcement
{
    /// <summary>
    /// One instance serves one element and one stirrup configuration. The section fields and
    /// _cutStirrup are never reset after clipping changes them, so a second call on the same
    /// instance starts from whatever the previous run left there.
    /// </summary>
    public class ColumnStirrupCurvesCreator
    {
        #region Properties
        //Element data
        private readonly Element _element;
        /// <summary>
        /// Supplies the section type, directions, sizes, solid and location curve at construction.
        /// Its parameter-based methods are called again later to get the face centre and the
        /// section at other heights.
        /// </summary>
        private readonly ColumnDataCollector _elementData;
        /// <summary>
        /// _rebarType provides every diameter and bend diameter used in the point offsets. When
        /// _rebarTypeMax is thicker, SetStirrupCornerPoints corrects the corners by the difference
        /// in diameters.
        /// </summary>
        private readonly RebarBarType _rebarType, _rebarTypeMax;
        /// <summary>
        /// Hook type ids. In the open-shape and single-line builders, an end whose id is not "-1"
        /// is lengthened by half a bar diameter.
        /// </summary>
        private readonly string _rebarStartHook;
        private readonly string _rebarEndHook;
        /// <summary>
        /// _layoutType picks the zone scheme, _barShape picks the builder, and _refBars picks the
        /// main-bar row the stirrup is placed against. RowPosition.Every gives base loops only for
        /// the O shape, where the loops follow the section perimeter.
        /// </summary>
        private readonly BarLayoutType _layoutType;
        private readonly BarShape _barShape;
        private readonly RowPosition _refBars;
        private readonly double _topCover;
        private readonly double _botCover;
        private readonly double _leftCover;
        private readonly double _rightCover;
        private readonly double _topExtension;
        private readonly double _uShapeLength;
        /// <summary>
        /// Each layout reads these differently. ThreeSteps multiplies them by _columnLengthLong as
        /// zone fractions and tests them for 0 and 1. The default layout multiplies _l1 and _l3 and
        /// tests _l2 == 1. OneBar tests _l1 == 1 and _l3 == 1 as switches and uses _l2 as a bar
        /// count.
        /// </summary>
        private readonly double _l1, _l2, _l3;
        /// <summary>
        /// Spacing of the zones along _normal. Where the code tests for a zero step it falls back
        /// to a count of 1. Elsewhere, dividing by a zero step gives infinity or NaN, which
        /// ConvertDoubleToInt32 turns into 0.
        /// </summary>
        private readonly double _step1, _step2, _step3;
        /// <summary>
        /// _startOffset and _endOffset are distances from the two ends of the stirrup run. A
        /// positive _offset enlarges the corner rectangle on every side, and a non-zero _offset can
        /// switch the bend radius to the minimum-diameter value.
        /// </summary>
        private readonly double _startOffset, _endOffset, _offset;
        /// <summary>
        /// 1-based indices into _distFromCenter, later read at index minus one. Values above the
        /// list count fall back to 1 in the constructor.
        /// </summary>
        private readonly int _firstBar;
        private int _sndBar;
        /// <summary>
        /// Main-bar positions used as offsets along _handleDirect from the centre point. Their
        /// signs are flipped by ReverseDistsList.
        /// </summary>
        private readonly List<double> _distFromCenter;
        /// <summary>
        /// Enters p1X and p1Y in SetStirrupCornerPoints. For shapes other than IShape90, its sign
        /// selects between two sets of formulas.
        /// </summary>
        private readonly double _verDist;
        private readonly double _mainBarDiam;
        /// <summary>
        /// Section shape the main-bar distances refer to. When it is not one of the four L shapes,
        /// CheckStirrupPtPosBySectionType shifts the distances by half the flange overhang.
        /// </summary>
        private readonly SectionShape _mainBarSection;
        /// <summary>
        /// When the stirrup diameter equals this type's diameter and _offset is non-zero, the bend
        /// radius comes from _minBendDiamByType instead of the bar type's StirrupTieBendDiameter.
        /// </summary>
        private readonly RebarBarType _barTypeByMinDiam;
        private readonly double _minBendDiamByType;

        /// <summary>
        /// Not readonly, because GetMultipleStirrupCurvesBySolid overwrites the section type,
        /// height, width, flange and web sizes with those of the section at a cut stirrup's height.
        /// </summary>
        private SectionShape _sectionType;
        /// <summary>
        /// _normal is the direction in which stirrups are copied. In the point formulas, heights
        /// are measured along _facingDirect and widths along _handleDirect.
        /// </summary>
        private readonly XYZ _normal, _facingDirect, _handleDirect;
        /// <summary>
        /// _columnLengthLong starts at 0 and is set by GetColumnStartCenterPoint, either from the
        /// solid extent or from the location-curve length. The zone layout and
        /// GetRoundOShapeStirrup read it.
        /// </summary>
        private double _height, _width, _flangeHeight, _flangeHeight2, _flangeWidth, _flangeWidth2, _webHeight, _webHeight2, _webWidth, _columnLengthLong;
        /// <summary>
        /// Used to measure the real extent of the column and to clip each stirrup loop to the
        /// concrete.
        /// </summary>
        private readonly Solid _instanceSolid;
        private readonly Curve _locCurve;
        /// <summary>
        /// True after the latest clipped loop lost length, and false after one that kept its
        /// length. While true, CheckStirrupPtPosBySectionType skips its shift to the web centre.
        /// </summary>
        private bool _cutStirrup;
        /// <summary>
        /// Corners of a bar-position stirrup. _pt1 and _pt4 share the p1X position along
        /// _facingDirect, and _pt2 and _pt3 lie p1Y further along −_facingDirect. _pt1 and _pt2 are
        /// on the p3X side, _pt4 and _pt3 on the p2X side.
        /// </summary>
        private XYZ _pt1, _pt2, _pt3, _pt4;
        #endregion

        #region Constructor
        /// <summary>
        /// Copies the configuration and section data into fields. mainBarData is read as bar
        /// distances, _verDist, main-bar diameter and their section shape; minDiamByType is read as
        /// a bar type and a bend diameter.
        /// </summary>
        public ColumnStirrupCurvesCreator(
            Element element,
            ColumnDataCollector elementData,
            ColumnStirrupItemInConfig rebarConfig,
            BeamCover covers,
            RebarBarType rebarType,
            RebarBarType rebarTypeMax,
            (List<double>, double, double, SectionShape) mainBarData,
            (RebarBarType, double) minDiamByType
            )
        {
            _element = element;
            _elementData = elementData;
            _rebarType = rebarType;
            _rebarTypeMax = rebarTypeMax;
            // Only the hook type ids are kept; the builders compare them with "-1".
            _rebarStartHook = rebarConfig.StartHookType.Id;
            _rebarEndHook = rebarConfig.EndHookType.Id;
            _layoutType = rebarConfig.LayoutType;
            _barShape = rebarConfig.BarShape;
            _refBars = rebarConfig.RowPos;
            _topCover = covers.Top;
            _botCover = covers.Bottom;
            _leftCover = covers.Left;
            _rightCover = covers.Right;
            _topExtension = rebarConfig.TopExtension;
            _uShapeLength = rebarConfig.UShapeLength;
            _l1 = rebarConfig.L1;
            _l2 = rebarConfig.L2;
            _l3 = rebarConfig.L3;
            _step1 = rebarConfig.StepL1;
            _step2 = rebarConfig.StepL2;
            _step3 = rebarConfig.StepL3;
            _startOffset = rebarConfig.StartOffset;
            _endOffset = rebarConfig.EndOffset;
            _offset = rebarConfig.Offset;
            // ReverseDistsList negates the caller's list in place and returns that same instance,
            // so the list inside the caller's mainBarData ends up negated too.
            _distFromCenter = ReverseDistsList(mainBarData.Item1);
            _verDist = mainBarData.Item2;
            _mainBarDiam = mainBarData.Item3;
            // A bar number above the list count becomes 1; for example, FirstBar 5 with 4
            // distances gives 1. Other values are kept as they are.
            _firstBar = rebarConfig.FirstBar > _distFromCenter.Count ? 1 : rebarConfig.FirstBar;
            _sndBar = rebarConfig.SecondBar > _distFromCenter.Count ? 1 : rebarConfig.SecondBar;
            _mainBarSection = mainBarData.Item4;
            _barTypeByMinDiam = minDiamByType.Item1;
            _minBendDiamByType = minDiamByType.Item2;

            _sectionType = _elementData.SectionType;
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
            _instanceSolid = _elementData.InstanceSolid;
            // Read once here. The solid, the directions and this curve stay those of the
            // construction-time data even after the section sizes are overwritten.
            _locCurve = _elementData.GetLocationCurve();
        }
        #endregion

        #region Utility

        /// <summary>
        /// Returns the point on the column axis where the solid starts along _normal, and stores
        /// the longest solid extent found there in _columnLengthLong. It runs lines half a height
        /// to each side of the face centre along _facingDirect, clips them against the solid and
        /// keeps the longer one.
        /// </summary>
        private XYZ GetColumnStartCenterPoint()
        {
            XYZ originPoint = _elementData.GetFaceCenterPointByWidthHeight();
            // The test line reaches one location-curve length each way from the face centre along
            // _normal, so after clipping it can extend either way.
            XYZ start = PointUtils.OffsetPoint(originPoint, _locCurve.Length, _normal.Negate());
            XYZ end = PointUtils.OffsetPoint(originPoint, _locCurve.Length, _normal);
            Line locCurve = Line.CreateBound(start, end);

            Curve curveFront = CurveShapeGenerator.OffsetCurveByDirection(locCurve, _facingDirect, _height / 2);
            Curve curveBack = CurveShapeGenerator.OffsetCurveByDirection(locCurve, _facingDirect.Negate(), _height / 2);
            // If any intersection throws, at least one line stays unclipped at twice the location
            // length, and the length check below then falls back to the location curve.
            try
            {
                // With null options, Revit returns the segments of the curve that lie inside the
                // solid, possibly as several pieces.
                SolidCurveIntersection intersectionFront = _instanceSolid.IntersectWithCurve(curveFront, null);
                List<Curve> edgesFront = new List<Curve>();
                foreach (Curve item in intersectionFront)
                {
                    edgesFront.Add(item);
                }

                if (edgesFront.Count != 0)
                {
                    // A single line from the first piece's start to the last piece's end spans any
                    // gaps between the pieces.
                    curveFront = Line.CreateBound(edgesFront.First().GetEndPoint(0), edgesFront.Last().GetEndPoint(1));
                }
                SolidCurveIntersection intersectionBack = _instanceSolid.IntersectWithCurve(curveBack, null);
                List<Curve> edgesBack = new List<Curve>();

                foreach (Curve item in intersectionBack)
                {
                    edgesBack.Add(item);
                }

                if (edgesBack.Count != 0)
                {
                    curveBack = Line.CreateBound(edgesBack.First().GetEndPoint(0), edgesBack.Last().GetEndPoint(1));
                }
            }
            catch (Exception)
            {
            }
            // The longer side line wins, and its start is moved half a height back toward the
            // axis. For example, a front line of 3000 and a back line of 2800 give the front start
            // and _columnLengthLong = 3000.
            if (curveFront.Length >= curveBack.Length)
            {
                originPoint = PointUtils.OffsetPoint(curveFront.GetEndPoint(0), _height / 2, _facingDirect.Negate());
                _columnLengthLong = curveFront.Length;
            }
            else
            {
                originPoint = PointUtils.OffsetPoint(curveBack.GetEndPoint(0), _height / 2, _facingDirect);
                _columnLengthLong = curveBack.Length;
            }
            // An extent longer than the location curve means clipping did not shorten the lines.
            // For example, an unclipped 6000 against a 3000 curve falls back to the face centre
            // moved 1500 against _normal, with a length of 3000.
            if (_columnLengthLong > _locCurve.Length)
            {
                originPoint = _elementData.GetFaceCenterPointByWidthHeight();
                originPoint = PointUtils.OffsetPoint(originPoint, _locCurve.Length / 2, _normal.Negate());
                _columnLengthLong = _locCurve.Length;
            }
            return originPoint;
        }
        /// <summary>
        /// Returns closed rings at cover depth following the section outline: one for a rectangle,
        /// two for L and T shapes, one from GetRoundOShapeStirrup for a round section, and none for
        /// any other type. A param of −1 uses GetColumnStartCenterPoint; any other value is a
        /// location parameter for the face centre.
        /// </summary>
        private List<List<Curve>> GetOShapeCurvesAtStartByPerimeter(double param = -1)
        {
            XYZ pt = param != -1 ? _elementData.GetFaceCenterPointByWidthHeightAtParam(param) : GetColumnStartCenterPoint();
            XYZ p1 = null, p2 = null, p3 = null, p4 = null, p5 = null, p6 = null, p7 = null, p8 = null;
            Curve c1 = null, c2 = null, c3 = null, c4 = null, c12 = null, c22 = null, c32 = null, c42 = null;
            List<List<Curve>> mainReinfWay = new List<List<Curve>>();

            #region Курсор в левом верхнем углу
            // The first corner is the +handle, +facing corner, inset by cover plus half a bar so
            // the bar axis runs on the cover line. For example, with height 500, covers 25 and bar
            // 10, p1 is 220 along _facingDirect, and p2, 440 lower, is at −220.
            if (_sectionType == SectionShape.Rect)
            {
                // 1
                p1 = PointUtils.OffsetPoint(pt, _width / 2, _handleDirect);
                p1 = PointUtils.OffsetPoint(p1, _height / 2, _facingDirect);
                p1 = PointUtils.OffsetPoint(p1, _rightCover + _rebarType.BarDiameter / 2, _handleDirect.Negate());
                p1 = PointUtils.OffsetPoint(p1, _topCover + _rebarType.BarDiameter / 2, _facingDirect.Negate());
                // 2
                p2 = PointUtils.OffsetPoint(p1, _height - _topCover - _botCover - _rebarType.BarDiameter, _facingDirect.Negate());
                // 3
                p3 = PointUtils.OffsetPoint(p2, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
                // 4
                p4 = PointUtils.OffsetPoint(p1, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
            }
            else if (_sectionType == SectionShape.LRight || _sectionType == SectionShape.LLeft || _sectionType == SectionShape.TInvertSym)
            {
                // 1
                p1 = _sectionType == SectionShape.LLeft ? PointUtils.OffsetPoint(pt, _width / 2, _handleDirect) :
                                                          PointUtils.OffsetPoint(pt, _width / 2 - _flangeWidth, _handleDirect);
                p1 = PointUtils.OffsetPoint(p1, _height / 2, _facingDirect);
                p1 = PointUtils.OffsetPoint(p1, _rightCover + _rebarType.BarDiameter / 2, _handleDirect.Negate());
                p1 = PointUtils.OffsetPoint(p1, _topCover + _rebarType.BarDiameter / 2, _facingDirect.Negate());
                // 2
                p2 = PointUtils.OffsetPoint(p1, _height - _topCover - _botCover - _rebarType.BarDiameter, _facingDirect.Negate());
                // 3
                p3 = PointUtils.OffsetPoint(p2, _webWidth - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
                // 4
                p4 = PointUtils.OffsetPoint(p1, _webWidth - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
                // 7
                p7 = _sectionType == SectionShape.LRight ? p3 : PointUtils.OffsetPoint(p3, _flangeWidth, _handleDirect.Negate());
                // 8
                p8 = PointUtils.OffsetPoint(p7, _flangeHeight - _topCover - _botCover - _rebarType.BarDiameter, _facingDirect);
                // 5
                p5 = PointUtils.OffsetPoint(p8, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect);
                // 6
                p6 = PointUtils.OffsetPoint(p7, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect);

                // Puts the second ring two bar diameters further along _normal than the first, so
                // the two rings are not in one plane.
                p5 = PointUtils.OffsetPoint(p5, 2 * _rebarType.BarDiameter, _normal);
                p6 = PointUtils.OffsetPoint(p6, 2 * _rebarType.BarDiameter, _normal);
                p7 = PointUtils.OffsetPoint(p7, 2 * _rebarType.BarDiameter, _normal);
                p8 = PointUtils.OffsetPoint(p8, 2 * _rebarType.BarDiameter, _normal);
            }
            else if (_sectionType == SectionShape.LLeft180 || _sectionType == SectionShape.LRight180 || _sectionType == SectionShape.TSym)
            {
                // 1
                p1 = _sectionType == SectionShape.LRight180 ? PointUtils.OffsetPoint(pt, _width / 2, _handleDirect) :
                                                              PointUtils.OffsetPoint(pt, _width / 2 - _flangeWidth, _handleDirect);
                p1 = PointUtils.OffsetPoint(p1, _height / 2, _facingDirect);
                p1 = PointUtils.OffsetPoint(p1, _rightCover + _rebarType.BarDiameter / 2, _handleDirect.Negate());
                p1 = PointUtils.OffsetPoint(p1, _topCover + _rebarType.BarDiameter / 2, _facingDirect.Negate());
                // 2
                p2 = PointUtils.OffsetPoint(p1, _height - _topCover - _botCover - _rebarType.BarDiameter, _facingDirect.Negate());
                // 3
                p3 = PointUtils.OffsetPoint(p2, _webWidth - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
                // 4
                p4 = PointUtils.OffsetPoint(p1, _webWidth - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
                // 5
                p5 = _sectionType == SectionShape.LRight180 ? p1 : PointUtils.OffsetPoint(p1, _flangeWidth, _handleDirect);
                // 6
                p6 = PointUtils.OffsetPoint(p5, _flangeHeight - _topCover - _botCover - _rebarType.BarDiameter, _facingDirect.Negate());
                // 7
                p7 = PointUtils.OffsetPoint(p6, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
                // 8
                p8 = PointUtils.OffsetPoint(p5, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());

                p5 = PointUtils.OffsetPoint(p5, 2 * _rebarType.BarDiameter, _normal);
                p6 = PointUtils.OffsetPoint(p6, 2 * _rebarType.BarDiameter, _normal);
                p7 = PointUtils.OffsetPoint(p7, 2 * _rebarType.BarDiameter, _normal);
                p8 = PointUtils.OffsetPoint(p8, 2 * _rebarType.BarDiameter, _normal);
            }
            else if (_sectionType == SectionShape.Round)
            {
                List<Curve> roundOShapeOuter = GetRoundOShapeStirrup();
                mainReinfWay.Add(roundOShapeOuter);
            }
            #endregion

            // Line.CreateBound throws when two points are too close together, and that exception
            // is not caught in this method.
            if (p1 != null && p2 != null && p3 != null && p4 != null)
            {
                c1 = Line.CreateBound(p1, p2);
                c2 = Line.CreateBound(p2, p3);
                c3 = Line.CreateBound(p3, p4);
                c4 = Line.CreateBound(p4, p1);
            }
            if (p5 != null && p6 != null && p7 != null && p8 != null)
            {
                c12 = Line.CreateBound(p5, p6);
                c22 = Line.CreateBound(p6, p7);
                c32 = Line.CreateBound(p7, p8);
                c42 = Line.CreateBound(p8, p5);
            }
            if (c1 != null && c2 != null && c3 != null && c4 != null)
            {
                // c1 starts at p1 and c4 ends there; lengthening those two ends by half a bar
                // diameter lets the ring's two ends run past the closing corner.
                c1 = CurveUtils.LenthenCurve(c1, _rebarType.BarDiameter / 2, 0);
                c4 = CurveUtils.LenthenCurve(c4, 0, _rebarType.BarDiameter / 2);
                var outerCurves = new List<Curve> { c1, c2, c3, c4 };
                mainReinfWay.Add(outerCurves);
            }
            if (c12 != null && c22 != null && c32 != null && c42 != null)
            {
                c12 = CurveUtils.LenthenCurve(c12, _rebarType.BarDiameter / 2, 0);
                c42 = CurveUtils.LenthenCurve(c42, 0, _rebarType.BarDiameter / 2);
                var innerCurves = new List<Curve> { c12, c22, c32, c42 };
                mainReinfWay.Add(innerCurves);
            }
            return mainReinfWay;
        }
        /// <summary>
        /// Computes _pt1 to _pt4 for one stirrup around two chosen main bars. p1X is the offset of
        /// the +facing edge from the centre, p1Y is the distance down to the opposite edge, and p2X
        /// and p3X place the legs along _handleDirect just outside the bars. Corrections for a
        /// thicker bar type and for _offset come last, and param works as in
        /// GetOShapeCurvesAtStartByPerimeter.
        /// </summary>
        private void SetStirrupCornerPoints(double param = -1)
        {
            XYZ pt = param != -1 ? _elementData.GetFaceCenterPointByWidthHeightAtParam(param) : GetColumnStartCenterPoint();
            double barDiam = _rebarType.BarDiameter;
            // For example, a bar type whose diameter equals _barTypeByMinDiam's, with _offset 15,
            // uses _minBendDiamByType / 2; with _offset 0, it uses its own StirrupTieBendDiameter
            // / 2.
            double bendRad = _rebarType.BarDiameter == _barTypeByMinDiam.BarDiameter && _offset != 0 ? _minBendDiamByType / 2 : _rebarType.StirrupTieBendDiameter / 2;
            double height = _height;
            // The two bar numbers are ordered so firstBar ≤ sndBar; for example, FirstBar 4 and
            // SecondBar 2 become 2 and 4.
            int firstBar = _firstBar <= _sndBar ? _firstBar : _sndBar;
            int sndBar = _firstBar <= _sndBar ? _sndBar : _firstBar;
            // IShape90 ignores the bar numbers and spans from the first to the last listed
            // distance.
            double distByFirstBar = _barShape != BarShape.IShape90 ? _distFromCenter[firstBar - 1] : _distFromCenter.First();
            double distBySecondBar = _barShape != BarShape.IShape90 ? _distFromCenter[sndBar - 1] : _distFromCenter.Last();
            (height, pt) = CheckStirrupPtPosBySectionType(barDiam, bendRad, distByFirstBar, distBySecondBar, height, pt);

            // height may now be _flangeHeight and pt may have moved, as returned by
            // CheckStirrupPtPosBySectionType. The distance shifts made inside that method do not
            // reach p2X and p3X.
            double p1X, p1Y;
            // IShape90 yields a straight bar: p1Y is 0 in every branch, so _pt2 equals _pt1, _pt3
            // equals _pt4, and only a line across _handleDirect remains. p1X puts it near the top
            // cover for top and seat rows, near the bottom cover for bottom rows, and at _verDist
            // plus half a bar plus the bend radius otherwise.
            if (_barShape == BarShape.IShape90)
            {
                if (_refBars == RowPosition.Top2 || _refBars == RowPosition.Top3 || _refBars == RowPosition.SeatTop1 || _refBars == RowPosition.SeatTop2 || _refBars == RowPosition.SeatTop3)
                {
                    p1X = height / 2 - _topCover - _verDist - _mainBarDiam / 2 - barDiam / 2 + bendRad;
                    p1Y = 0;
                }
                else if (_refBars == RowPosition.Top1)
                {
                    p1X = height / 2 - _topCover - barDiam / 2 - _verDist;
                    p1Y = 0;
                }
                else if (_refBars == RowPosition.Bot2 || _refBars == RowPosition.Bot3)
                {
                    p1X = -height / 2 + _botCover + _verDist + _mainBarDiam / 2 + 1.5 * barDiam + bendRad;
                    p1Y = 0;
                }
                else if (_refBars == RowPosition.Bot1)
                {
                    p1X = -height / 2 + _botCover + barDiam / 2 + _verDist;
                    p1Y = 0;
                }
                else
                {
                    p1X = _verDist + barDiam / 2 + bendRad;
                    p1Y = 0;
                }
            }
            else
            {
                // A negative _verDist selects this first set of formulas. Top and seat rows differ
                // from the rest, and UShapeInverted replaces p1Y (and, on the lower rows, also
                // p1X) with values based on _uShapeLength.
                if (_verDist < 0)
                {
                    if (_refBars == RowPosition.Top1 || _refBars == RowPosition.Top2 || _refBars == RowPosition.Top3 || _refBars == RowPosition.SeatTop1 || _refBars == RowPosition.SeatTop2 || _refBars == RowPosition.SeatTop3)
                    {
                        p1X = height / 2 - _verDist + barDiam / 2 + _mainBarDiam / 2;
                        p1Y = height - _botCover - _verDist + _mainBarDiam / 2;
                        if (_barShape == BarShape.UShapeInverted)
                        {
                            p1Y = _uShapeLength - _verDist + barDiam / 2 + _mainBarDiam / 2;
                        }
                    }
                    else
                    {
                        p1X = height / 2 - _topCover - barDiam / 2;
                        p1Y = height - _topCover - _verDist + _mainBarDiam / 2;
                        if (_barShape == BarShape.UShapeInverted)
                        {
                            p1X = -height / 2 + _verDist + barDiam / 2 + _mainBarDiam / 2;
                            p1Y = _uShapeLength;
                        }
                    }
                }
                else
                {
                    // A positive _topExtension raises the top edge above the section but keeps the
                    // bottom edge. For example, with height 500, covers 25, bar 10 and _verDist 0:
                    // without extension p1X = 220 and p1Y = 440, giving a bottom at −220; with
                    // extension 50, p1X = 295 and p1Y = 515, and the bottom is still at −220.
                    if (_refBars == RowPosition.Top1 || _refBars == RowPosition.Top2 || _refBars == RowPosition.Top3 || _refBars == RowPosition.SeatTop1 || _refBars == RowPosition.SeatTop2 || _refBars == RowPosition.SeatTop3)
                    {
                        p1X = _topExtension > 0 ? height / 2 + _topExtension - barDiam / 2 : height / 2 - (_topCover + barDiam / 2) - _verDist;
                        p1Y = _topExtension > 0 ? height - _botCover - barDiam + _topExtension : height - (_topCover + _botCover + barDiam) - _verDist;
                        if (_barShape == BarShape.UShapeInverted)
                        {
                            p1Y = _topExtension > 0 ? _uShapeLength + _topExtension - barDiam / 2 : _uShapeLength;
                        }
                    }
                    else
                    {
                        p1X = _topExtension > 0 ? height / 2 + _topExtension - barDiam / 2 : height / 2 - (_topCover + barDiam / 2);
                        p1Y = _topExtension > 0 ? height - _botCover - barDiam + _topExtension : height - (_topCover + _botCover + barDiam) - _verDist;
                        // An inverted U on a lower row without extension has its top edge measured
                        // up from the bottom: −height/2 + bottom cover + 1.5 stirrup diameters +
                        // _verDist + one main-bar diameter.
                        if (_barShape == BarShape.UShapeInverted)
                        {
                            p1X = _topExtension > 0 ? height / 2 + _topExtension - barDiam / 2 : -height / 2 + _botCover + barDiam * 1.5 + _verDist + _mainBarDiam;
                            p1Y = _topExtension > 0 ? _uShapeLength + _topExtension - barDiam / 2 : _uShapeLength;
                        }
                    }
                }
            }

            // Each leg sits half a stirrup diameter plus the bend radius outside its bar. For
            // example, distances −100 and 100 with bar 10 and bend radius 20 give p2X = −125 and
            // p3X = 125, so the legs are 250 apart axis to axis.
            double p2X = distByFirstBar - (barDiam / 2 + bendRad);
            double p3X = distBySecondBar + (barDiam / 2 + bendRad);
            // IShape90 on rows other than Top1 and Bot1 uses one stirrup diameter plus half a
            // main-bar diameter instead.
            if (_barShape == BarShape.IShape90 && _refBars != RowPosition.Top1 && _refBars != RowPosition.Bot1)
            {
                p2X = distByFirstBar - (barDiam + _mainBarDiam / 2);
                p3X = distBySecondBar + (barDiam + _mainBarDiam / 2);
            }
            _pt1 = PointUtils.OffsetPoint(pt, p1X, _facingDirect);
            _pt1 = PointUtils.OffsetPoint(_pt1, p3X, _handleDirect);
            _pt2 = PointUtils.OffsetPoint(_pt1, p1Y, _facingDirect.Negate());

            _pt4 = PointUtils.OffsetPoint(pt, p1X, _facingDirect);
            _pt4 = PointUtils.OffsetPoint(_pt4, p2X, _handleDirect);
            _pt3 = PointUtils.OffsetPoint(_pt4, p1Y, _facingDirect.Negate());
            // The corners are corrected only when the maximum bar type is thicker. Centre rows of
            // IShape90 are left out, and the width correction runs only for shapes other than
            // IShape and IShape90.
            if (_rebarTypeMax.BarDiameter > _rebarType.BarDiameter)
            {
                if (_barShape != BarShape.IShape90 || _barShape == BarShape.IShape90 &&
                    _refBars != RowPosition.Center && _refBars != RowPosition.Center2 &&
                    _refBars != RowPosition.Center3 && _refBars != RowPosition.Center4)
                {
                    if (_barShape != BarShape.IShape90 && _barShape != BarShape.IShape)
                    {
                        AdjustStirrupWidthByCover(height);
                    }
                    AdjustStirrupHeightByCover();
                }
            }
            // The offset is applied after the thickness corrections, so it enlarges the already
            // corrected rectangle.
            if (_offset > 0)
            {
                AdjustStirrupByOffset();
            }
        }
        /// <summary>
        /// Builds a closed loop _pt1→_pt2→_pt3→_pt4→_pt1 around the chosen bars. It returns null
        /// when a corner pair is too close for Line.CreateBound, and GetMultipleStirrupCurves turns
        /// a null into an empty result.
        /// </summary>
        private List<Curve> GetOShapeCurveAtStartByBarPos(double param = -1)
        {
            SetStirrupCornerPoints(param);

            Curve c1, c2, c3, c4;
            try
            {
                c1 = Line.CreateBound(_pt1, _pt2);
                c2 = Line.CreateBound(_pt2, _pt3);
                c3 = Line.CreateBound(_pt3, _pt4);
                c4 = Line.CreateBound(_pt4, _pt1);
            }
            catch (Exception)
            {
                return null;
            }
            // The first leg starts and the last leg ends at _pt1, so the loop's two ends overlap
            // there by half a diameter each.
            c1 = CurveUtils.LenthenCurve(c1, _rebarType.BarDiameter / 2, 0);
            c4 = CurveUtils.LenthenCurve(c4, 0, _rebarType.BarDiameter / 2);
            return new List<Curve>() { c1, c2, c3, c4 };
        }
        /// <summary>
        /// Builds three legs _pt1→_pt2→_pt3→_pt4, leaving the side from _pt4 to _pt1 open. Each
        /// free end is lengthened by half a diameter only when its hook id is not "-1".
        /// </summary>
        private List<Curve> GetUShapeVerCurveAtStartByBarPos(double param = -1)
        {
            SetStirrupCornerPoints(param);

            Curve c1, c2, c3;
            try
            {
                c1 = Line.CreateBound(_pt1, _pt2);
                c2 = Line.CreateBound(_pt2, _pt3);
                c3 = Line.CreateBound(_pt3, _pt4);
            }
            catch (Exception)
            {
                return null;
            }
            if (_rebarStartHook != "-1")
            {
                c1 = CurveUtils.LenthenCurve(c1, _rebarType.BarDiameter / 2, 0);
            }
            if (_rebarEndHook != "-1")
            {
                c3 = CurveUtils.LenthenCurve(c3, 0, _rebarType.BarDiameter / 2);
            }
            return new List<Curve>() { c1, c2, c3 };
        }
        /// <summary>
        /// Builds legs _pt3→_pt4→_pt1→_pt2, leaving the side between _pt2 and _pt3 open. It takes
        /// no param and always starts from GetColumnStartCenterPoint; rebuilding at other heights
        /// only calls the O-shape builders.
        /// </summary>
        private List<Curve> GetUShapeVerInverseCurveAtStartByBarPos()
        {
            SetStirrupCornerPoints();

            Curve c1, c2, c3;
            try
            {
                c1 = Line.CreateBound(_pt3, _pt4);
                c2 = Line.CreateBound(_pt4, _pt1);
                c3 = Line.CreateBound(_pt1, _pt2);
            }
            catch (Exception)
            {
                return null;
            }
            if (_rebarStartHook != "-1")
            {
                c1 = CurveUtils.LenthenCurve(c1, _rebarType.BarDiameter / 2, 0);
            }
            if (_rebarEndHook != "-1")
            {
                c3 = CurveUtils.LenthenCurve(c3, 0, _rebarType.BarDiameter / 2);
            }
            return new List<Curve>() { c1, c2, c3 };
        }
        /// <summary>
        /// Returns one straight leg: the _pt2→_pt1 side when the configured _firstBar (not the
        /// sorted number) is the last bar in the list, and the _pt3→_pt4 side otherwise.
        /// </summary>
        private Curve GetIShapeCurveAtStartByBarPos(double param = -1)
        {
            SetStirrupCornerPoints(param);

            Curve curve;
            try
            {
                if (_firstBar == _distFromCenter.Count)
                {
                    curve = Line.CreateBound(_pt2, _pt1);
                }
                else
                {
                    curve = Line.CreateBound(_pt3, _pt4);
                }
            }
            catch (Exception)
            {
                return null;
            }
            if (_rebarStartHook != "-1")
            {
                curve = CurveUtils.LenthenCurve(curve, _rebarType.BarDiameter / 2, 0);
            }
            if (_rebarEndHook != "-1")
            {
                curve = CurveUtils.LenthenCurve(curve, 0, _rebarType.BarDiameter / 2);
            }
            return curve;
        }
        /// <summary>
        /// Returns a straight bar across _handleDirect: _pt3→_pt2 for bottom rows and _pt4→_pt1
        /// otherwise. Because p1Y is 0, the two pairs coincide; the hook-end lengthening applies
        /// only to Top1 and Bot1.
        /// </summary>
        private Curve GetIShape90Curve(double param = -1)
        {
            SetStirrupCornerPoints(param);

            Curve c1;
            try
            {
                if (_refBars == RowPosition.Bot1 || _refBars == RowPosition.Bot2 || _refBars == RowPosition.Bot3)
                {
                    c1 = Line.CreateBound(_pt3, _pt2);
                }
                else
                {
                    c1 = Line.CreateBound(_pt4, _pt1);
                }
            }
            catch (Exception)
            {
                return null;
            }

            if (_refBars == RowPosition.Top1 || _refBars == RowPosition.Bot1)
            {
                if (_rebarStartHook != "-1")
                {
                    c1 = CurveUtils.LenthenCurve(c1, _rebarType.BarDiameter / 2, 0);
                }
                if (_rebarEndHook != "-1")
                {
                    c1 = CurveUtils.LenthenCurve(c1, 0, _rebarType.BarDiameter / 2);
                }
            }
            return c1;
        }
        /// <summary>
        /// Takes the cross section at parameter 0.5, offsets it by minus (left cover plus half a
        /// bar) about _normal, and moves it half of _columnLengthLong against _normal. The first
        /// curve is lengthened at its start and the last at its end by the bend diameter, and the
        /// lengthened last curve is written to index 1. It relies on _columnLengthLong having been
        /// set by the GetColumnStartCenterPoint call that GetOShapeCurvesAtStartByPerimeter makes
        /// before its branches.
        /// </summary>
        private List<Curve> GetRoundOShapeStirrup()
        {
            var section = _elementData.GetElementCrossSectionAtParam(0.5);
            double offset = _leftCover + (_rebarType.BarDiameter / 2);
            var outerCurve = CurveUtils.GetCurveLoopOffset(section, -offset, _normal).ToList();
            outerCurve = CurveShapeGenerator.GetCurvesOffsetByDirection(outerCurve, _columnLengthLong / 2, _normal.Negate());
            outerCurve[0] = CurveUtils.LenthenCurveArc(outerCurve.First(), _rebarType.StirrupTieBendDiameter, 0);
            outerCurve[1] = CurveUtils.LenthenCurveArc(outerCurve.Last(), 0, _rebarType.StirrupTieBendDiameter);
            return outerCurve;
        }
        /// <summary>
        /// Builds the base loops at the start, then describes each spacing zone with four parallel
        /// lists: start distance along _normal, bar count, step and direction flag. Each base loop
        /// is placed at each kept zone start and repeated count − 1 times by the step. The result
        /// holds one list of loops per base loop and zone, with the flags returned alongside.
        /// </summary>
        private (List<List<List<Curve>>>, List<bool>) GetMultipleStirrupCurves()
        {
            List<List<Curve>> origCurves = new List<List<Curve>>();
            // Shapes other than the O shape give no base loops for RowPosition.Every, which leaves
            // origCurves empty and the whole result empty.
            switch (_barShape)
            {
                case BarShape.OShape:
                    if (_refBars == RowPosition.Every)
                    {
                        origCurves = GetOShapeCurvesAtStartByPerimeter();
                    }
                    else
                    {
                        origCurves = new List<List<Curve>>() { GetOShapeCurveAtStartByBarPos() };
                    }
                    break;
                case BarShape.UShape:
                    if (_refBars != RowPosition.Every)
                    {
                        origCurves = new List<List<Curve>>() { GetUShapeVerCurveAtStartByBarPos() };
                    }
                    break;
                case BarShape.UShapeInverted:
                    if (_refBars != RowPosition.Every)
                    {
                        origCurves = new List<List<Curve>>() { GetUShapeVerInverseCurveAtStartByBarPos() };
                    }
                    break;
                case BarShape.IShape:
                    if (_refBars != RowPosition.Every)
                    {
                        var iShapeCurve = GetIShapeCurveAtStartByBarPos();
                        // A null curve is wrapped as a null list so that the check below catches
                        // it.
                        origCurves = new List<List<Curve>>() { iShapeCurve != null ? new List<Curve>() { iShapeCurve } : null };
                    }
                    break;
                case BarShape.IShape90:
                    if (_refBars != RowPosition.Every)
                    {
                        var iShape90Curve = GetIShape90Curve();
                        origCurves = new List<List<Curve>>() { iShape90Curve != null ? new List<Curve>() { iShape90Curve } : null };
                    }
                    break;
                default:
                    break;
            }
            // A single failed builder discards the whole set, and both lists come back empty.
            if (origCurves.Exists(x => x == null))
            {
                return (new List<List<List<Curve>>>(), new List<bool>());
            }
            var zoneStarts = new List<double>();
            var zoneCounts = new List<int>();
            var zoneSteps = new List<double>();
            var positiveDirections = new List<bool>();
            var currentDirect = _normal;
            // With _l1 == 1, OneBar runs forward from the start offset. Otherwise the base loops
            // are first moved toward the far end by _columnLengthLong (less the loop count times a
            // bar diameter when there are two rings), and the run starts at _endOffset with a
            // backward flag. The count is _l2 (1 if zero) capped by the _step2 steps that fit: for
            // example, 3000 with offsets 50 gives ceil(2900 / 200) = 15, so _l2 = 3 gives 3 bars.
            if (_layoutType == BarLayoutType.OneBar)
            {
                if (_l1 == 1)
                {
                    zoneStarts.Add(_startOffset);
                    positiveDirections.Add(true);
                }
                else
                {
                    foreach (var curves in origCurves)
                    {
                        // Если полка
                        if (origCurves.Count > 1)
                        {
                            // Writing into curves[j] changes the base loops themselves, so the
                            // placement below starts from the moved loops.
                            for (int j = 0; j < curves.Count; j++)
                            {
                                curves[j] = CurveShapeGenerator.OffsetCurveByDirection(curves[j], currentDirect, _columnLengthLong - origCurves.Count * _rebarType.BarDiameter);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < curves.Count; j++)
                            {
                                curves[j] = CurveShapeGenerator.OffsetCurveByDirection(curves[j], currentDirect, _columnLengthLong);
                            }
                        }
                    }
                    zoneStarts.Add(_endOffset);
                    positiveDirections.Add(false);
                }
                var lenght = _columnLengthLong - _startOffset - _endOffset;
                var double_nr_of_elem_step = _step2 != 0 ? Math.Ceiling(lenght / _step2) : 1;
                var double_nr_of_elem_l2 = _l2 != 0 ? _l2 : 1;
                double_nr_of_elem_l2 = double_nr_of_elem_l2 <= double_nr_of_elem_step ? double_nr_of_elem_l2 : double_nr_of_elem_step;
                zoneCounts.Add(ConvertDoubleToInt32(double_nr_of_elem_l2));
                zoneSteps.Add(_step2);
            }
            else if (_layoutType == BarLayoutType.ThreeSteps)
            {
                // ThreeSteps zone lengths are _columnLengthLong times _l1, _l2 and _l3, with the
                // start and end offsets taken off the first and last zones.
                double length = _columnLengthLong - _startOffset - _endOffset;
                double length_l1 = _columnLengthLong * _l1 - _startOffset;
                double length_l2 = _columnLengthLong * _l2;
                double length_l3 = _columnLengthLong * _l3 - _endOffset;
                // With all three fractions set, zones 1 and 3 are rounded up to whole steps and
                // zone 2 fills the rest. For example, length 3000, offsets 50, fractions
                // 0.25/0.5/0.25 and steps 100/200/100 make zones 1 and 3 each 700, or 7 steps,
                // leaving curr_length = 3000 − 750 − 750 = 1500.
                if (_l1 != 0 && _l2 != 0 && _l3 != 0)
                {
                    // Rounding to four places before Math.Ceiling keeps a tiny floating error,
                    // such as 7.0000000001, from adding a whole step.
                    double step_1_rep_number = Math.Ceiling(Math.Round(length_l1 / _step1, 4));
                    double step_3_rep_number = Math.Ceiling(Math.Round(length_l3 / _step3, 4));
                    double calc_length_l1 = _step1 != 0 ? _step1 * step_1_rep_number : length_l1;
                    double calc_length_l3 = _step3 != 0 ? _step3 * step_3_rep_number : length_l3;
                    double curr_length = _columnLengthLong - (_step1 != 0 ? calc_length_l1 + _startOffset : calc_length_l1) -
                                            (_step3 != 0 ? calc_length_l3 + _endOffset : calc_length_l3);
                    double step_2_rep_number = Math.Round(curr_length / _step2, 4);
                    // Zones 1 and 3 get their step count + 1 bars, which is 8 each in the example.
                    int step_1_repeat_number = _step1 != 0 ? ConvertDoubleToInt32(step_1_rep_number) + 1 : 1;
                    // A whole middle quotient gives quotient − 1 bars. Otherwise Convert.ToInt32
                    // rounds, halves to even, so 1500 / 200 = 7.5 gives 8.
                    int step_2_repeat_number = _step2 != 0 ? Math.Ceiling(step_2_rep_number) == step_2_rep_number ? ConvertDoubleToInt32(step_2_rep_number) - 1 : ConvertDoubleToInt32(step_2_rep_number) : 1;
                    int step_3_repeat_number = _step3 != 0 ? ConvertDoubleToInt32(step_3_rep_number) + 1 : 1;
                    // The middle bars span step2 × (count − 1) = 1400 of the 1500, leaving 100.
                    double double_step_2_repeat_number = _step2 != 0 ? _step2 * (step_2_repeat_number - 1) : curr_length;
                    double double_step_3_length = curr_length - double_step_2_repeat_number;
                    // Too small a leftover removes one middle bar: 100 / 2 = 50 is below step1
                    // (100) and 100 ≤ step2 (200), so the count drops to 7 and the span to 1200.
                    if ((double_step_3_length / 2 < _step1 || double_step_3_length / 2 < _step3) && double_step_3_length <= _step2)
                    {
                        step_2_repeat_number--;
                        double_step_2_repeat_number = _step2 * (step_2_repeat_number - 1);
                    }
                    // The middle zone is centred in its gap: l2_pos = 50 + 700 + (1500 − 1200) / 2
                    // = 900. Bars run 50…750, 900…2100, and back from 2950 to 2250, with 150
                    // between zones. With two rings, the middle start moves back one bar diameter
                    // and the end start two.
                    double l1_pos = _startOffset;
                    double l2_pos = _startOffset + calc_length_l1 + (curr_length - double_step_2_repeat_number) / 2;
                    if (origCurves.Count > 1)
                    {
                        l2_pos = _startOffset + calc_length_l1 + (curr_length - double_step_2_repeat_number) / 2 - (origCurves.Count / 2 * _rebarType.BarDiameter);
                    }
                    double l3_pos = origCurves.Count == 1 ? _columnLengthLong - _endOffset : _columnLengthLong - _endOffset - (origCurves.Count * _rebarType.BarDiameter);
                    // Zones with a count of 0 are skipped. Zone 3 is flagged false, so its copies
                    // run back toward the start.
                    if (step_1_repeat_number > 0)
                    {
                        zoneCounts.Add(step_1_repeat_number);
                        zoneStarts.Add(l1_pos);
                        positiveDirections.Add(true);
                        zoneSteps.Add(_step1);
                    }
                    if (step_2_repeat_number > 0)
                    {
                        zoneCounts.Add(step_2_repeat_number);
                        zoneStarts.Add(l2_pos);
                        positiveDirections.Add(true);
                        zoneSteps.Add(_step2);
                    }
                    if (step_3_repeat_number > 0)
                    {
                        zoneCounts.Add(step_3_repeat_number);
                        zoneStarts.Add(l3_pos);
                        positiveDirections.Add(false);
                        zoneSteps.Add(_step3);
                    }
                }
                else
                {
                    // One fraction equal to 1 fills the whole run with one step. For a fractional
                    // quotient, the count is the rounded-up quotient plus one step-0 bar at the
                    // end offset; for example, 3000 with start 50 and step 200 gives 2950 / 200 =
                    // 14.75, so 15 bars from 50 to 2850 plus one at 2950. A whole quotient gives
                    // quotient + 1 bars.
                    if (_l1 == 1)
                    {
                        // With two rings, the length loses both offsets and one bar diameter per
                        // ring before the division.
                        if (origCurves.Count != 1)
                        {
                            length_l1 = (length - (origCurves.Count * _rebarType.BarDiameter)) * _l1;
                        }
                        if (Math.Ceiling(Math.Round(length_l1 / _step1, 4)) != Math.Round(length_l1 / _step1, 4))
                        {
                            double double_l1 = Math.Ceiling(Math.Round(length_l1 / _step1, 4));
                            int nr_l1 = _step1 != 0 ? ConvertDoubleToInt32(double_l1) : 1;
                            int nr_l2 = 1;
                            double l1_pos = _startOffset;
                            double l2_pos = origCurves.Count == 1 ? _columnLengthLong - _endOffset : _columnLengthLong - _endOffset - (origCurves.Count * _rebarType.BarDiameter);
                            zoneCounts.Add(nr_l1);
                            zoneCounts.Add(nr_l2);
                            zoneStarts.Add(l1_pos);
                            zoneStarts.Add(l2_pos);
                            positiveDirections.Add(true);
                            positiveDirections.Add(false);
                            zoneSteps.Add(_step1);
                            zoneSteps.Add(0);
                        }
                        else
                        {
                            double double_l1 = Math.Ceiling(Math.Round(length_l1 / _step1, 4));
                            int nr_l1 = _step1 != 0 ? ConvertDoubleToInt32(double_l1) + 1 : 1;
                            double l1_pos = _startOffset;
                            zoneCounts.Add(nr_l1);
                            zoneStarts.Add(l1_pos);
                            positiveDirections.Add(true);
                            zoneSteps.Add(_step1);
                        }
                    }
                    else if (_l2 == 1)
                    {
                        if (origCurves.Count != 1)
                        {
                            length_l2 = (length - (origCurves.Count * _rebarType.BarDiameter)) * _l2;
                        }
                        if (Math.Ceiling(Math.Round(length_l2 / _step2, 4)) != Math.Round(length_l2 / _step2, 4))
                        {
                            double double_l2 = Math.Ceiling(Math.Round(length_l2 / _step2, 4));
                            int nr_l1 = _step2 != 0 ? ConvertDoubleToInt32(double_l2) : 1;
                            int nr_l2 = 1;
                            double l1_pos = _startOffset;
                            double l2_pos = origCurves.Count == 1 ? _columnLengthLong - _endOffset : _columnLengthLong - _endOffset - (origCurves.Count * _rebarType.BarDiameter);
                            zoneCounts.Add(nr_l1);
                            zoneCounts.Add(nr_l2);
                            zoneStarts.Add(l1_pos);
                            zoneStarts.Add(l2_pos);
                            positiveDirections.Add(true);
                            positiveDirections.Add(false);
                            zoneSteps.Add(_step2);
                            zoneSteps.Add(0);
                        }
                        else
                        {
                            double double_l2 = Math.Ceiling(Math.Round(length_l2 / _step2, 4));
                            int nr_l1 = _step2 != 0 ? ConvertDoubleToInt32(double_l2) + 1 : 1;
                            double l1_pos = _startOffset;
                            zoneCounts.Add(nr_l1);
                            zoneStarts.Add(l1_pos);
                            positiveDirections.Add(true);
                            zoneSteps.Add(_step2);
                        }
                    }
                    else if (_l3 == 1)
                    {
                        if (origCurves.Count != 1)
                        {
                            length_l3 = (length - (origCurves.Count * _rebarType.BarDiameter)) * _l3;
                        }
                        if (Math.Ceiling(Math.Round(length_l3 / _step3, 4)) != Math.Round(length_l3 / _step3, 4))
                        {
                            double double_l3 = Math.Ceiling(Math.Round(length_l3 / _step3, 4));
                            int nr_l1 = _step3 != 0 ? ConvertDoubleToInt32(double_l3) : 1;
                            int nr_l2 = 1;
                            double l1_pos = _startOffset;
                            double l2_pos = origCurves.Count == 1 ? _columnLengthLong - _endOffset : _columnLengthLong - _endOffset - (origCurves.Count * _rebarType.BarDiameter);
                            zoneCounts.Add(nr_l1);
                            zoneCounts.Add(nr_l2);
                            zoneStarts.Add(l1_pos);
                            zoneStarts.Add(l2_pos);
                            positiveDirections.Add(true);
                            positiveDirections.Add(false);
                            zoneSteps.Add(_step3);
                            zoneSteps.Add(0);
                        }
                        else
                        {
                            double double_l3 = Math.Ceiling(Math.Round(length_l3 / _step3, 4));
                            int nr_l1 = _step3 != 0 ? ConvertDoubleToInt32(double_l3) + 1 : 1;
                            double l1_pos = _startOffset;

                            zoneCounts.Add(nr_l1);
                            zoneStarts.Add(l1_pos);
                            positiveDirections.Add(true);
                            zoneSteps.Add(_step3);
                        }
                    }
                    else if (_l1 == 0)
                    {
                        double double_l2 = Math.Ceiling(Math.Round((length_l2 - _startOffset) / _step2, 4));
                        double calc_length_l2 = _step2 != 0 ? _step2 * double_l2 : length_l2;
                        double double_l3 = Math.Ceiling(Math.Round((_columnLengthLong - calc_length_l2 - _endOffset) / _step3, 4));
                        // The extra closing bar goes to the zone with the smaller step. In the
                        // example, step2 ≥ step3 gives 8 bars from 50 to 1450 and 15 bars back
                        // from 2950 to 1550.
                        int nr_l2 = _step2 != 0 ? _step2 >= _step3 ? ConvertDoubleToInt32(double_l2) : ConvertDoubleToInt32(double_l2) + 1 : 1;
                        int nr_l3 = _step3 != 0 ? _step2 >= _step3 ? ConvertDoubleToInt32(double_l3) + 1 : ConvertDoubleToInt32(double_l3) : 1;
                        double l2_pos = _startOffset;
                        double l3_pos = origCurves.Count == 1 ? _columnLengthLong - _endOffset : _columnLengthLong - _endOffset - (origCurves.Count * _rebarType.BarDiameter);
                        zoneCounts.Add(nr_l2);
                        zoneCounts.Add(nr_l3);
                        zoneStarts.Add(l2_pos);
                        zoneStarts.Add(l3_pos);
                        positiveDirections.Add(true);
                        positiveDirections.Add(false);
                        zoneSteps.Add(_step2);
                        zoneSteps.Add(_step3);
                    }
                    else if (_l2 == 0)
                    {
                        double double_l1 = Math.Ceiling(Math.Round(length_l1 / _step1, 4));
                        double calc_length_l1 = _step1 != 0 ? _step1 * double_l1 : length_l1;
                        double double_l3 = Math.Ceiling(Math.Round((_columnLengthLong - calc_length_l1 - _endOffset) / _step3, 4));
                        int nr_l1 = _step1 != 0 ? _step1 >= _step3 ? ConvertDoubleToInt32(double_l1) : ConvertDoubleToInt32(double_l1) + 1 : 1;
                        int nr_l3 = _step3 != 0 ? _step1 >= _step3 ? ConvertDoubleToInt32(double_l3) + 1 : ConvertDoubleToInt32(double_l3) : 1;
                        double l1_pos = _startOffset;
                        double l3_pos = origCurves.Count == 1 ? _columnLengthLong - _endOffset : _columnLengthLong - _endOffset - (origCurves.Count * _rebarType.BarDiameter);
                        zoneCounts.Add(nr_l1);
                        zoneCounts.Add(nr_l3);
                        zoneStarts.Add(l1_pos);
                        zoneStarts.Add(l3_pos);
                        positiveDirections.Add(true);
                        positiveDirections.Add(false);
                        zoneSteps.Add(_step1);
                        zoneSteps.Add(_step3);
                    }
                    else
                    {
                        double double_l1 = Math.Ceiling(Math.Round(length_l1 / _step1, 4));
                        double calc_length_l1 = _step1 != 0 ? _step1 * double_l1 : length_l1;
                        double double_l2 = Math.Ceiling(Math.Round((_columnLengthLong - calc_length_l1 - _endOffset) / _step2, 4));
                        int nr_l1 = _step1 != 0 ? _step1 >= _step2 ? ConvertDoubleToInt32(double_l1) : ConvertDoubleToInt32(double_l1) + 1 : 1;
                        int nr_l2 = _step2 != 0 ? _step1 >= _step2 ? ConvertDoubleToInt32(double_l2) + 1 : ConvertDoubleToInt32(double_l2) : 1;
                        double l1_pos = _startOffset;
                        double l2_pos = origCurves.Count == 1 ? _columnLengthLong - _endOffset : _columnLengthLong - _endOffset - (origCurves.Count * _rebarType.BarDiameter);
                        zoneCounts.Add(nr_l1);
                        zoneCounts.Add(nr_l2);
                        zoneStarts.Add(l1_pos);
                        zoneStarts.Add(l2_pos);
                        positiveDirections.Add(true);
                        positiveDirections.Add(false);
                        zoneSteps.Add(_step1);
                        zoneSteps.Add(_step2);
                    }
                }
            }
            else
            {
                // In other layouts, each end takes the larger of its offset and its fraction of
                // _columnLengthLong, and one stepped zone fills the middle. For example, 3000 with
                // _l1 = _l3 = 0.1 and offsets 50 gives ends of 300, a middle of 2400 and, with
                // step 200, a whole 12, so 13 bars from 300 to 2700.
                var startOffsetByFirstSignificance = _startOffset >= _columnLengthLong * _l1 ? _startOffset : _columnLengthLong * _l1;
                var endOffsetByThirdSignificance = _endOffset >= _columnLengthLong * _l3 ? _endOffset : _columnLengthLong * _l3;
                var lengthWithoutMainSteps = _columnLengthLong - startOffsetByFirstSignificance - endOffsetByThirdSignificance;
                // With _l2 == 1 and a fractional quotient, the rounded-up count is followed by a
                // single step-0 bar at the far end.
                if (_l2 == 1 && Math.Ceiling(Math.Round(lengthWithoutMainSteps / _step2, 4)) != Math.Round(lengthWithoutMainSteps / _step2, 4))
                {
                    double double_l2 = Math.Ceiling(Math.Round(lengthWithoutMainSteps / _step2, 4));
                    int nr_l1 = ConvertDoubleToInt32(double_l2);
                    int nr_l2 = 1;
                    double l1_pos = startOffsetByFirstSignificance;
                    double l2_pos = origCurves.Count == 1 ? _columnLengthLong - endOffsetByThirdSignificance : _columnLengthLong - _endOffset - (origCurves.Count * _rebarType.BarDiameter);
                    zoneCounts.Add(nr_l1);
                    zoneCounts.Add(nr_l2);
                    zoneStarts.Add(l1_pos);
                    zoneStarts.Add(l2_pos);
                    positiveDirections.Add(true);
                    positiveDirections.Add(false);
                    zoneSteps.Add(_step2);
                    zoneSteps.Add(0);
                }
                else
                {
                    double double_l2 = Math.Ceiling(Math.Round(lengthWithoutMainSteps / _step2, 4));
                    int nr_l1 = double_l2 == Math.Round(lengthWithoutMainSteps / _step2, 4) ? ConvertDoubleToInt32(double_l2) + 1 : ConvertDoubleToInt32(double_l2);
                    zoneStarts.Add(startOffsetByFirstSignificance);
                    zoneCounts.Add(nr_l1);
                    positiveDirections.Add(true);
                    zoneSteps.Add(_step2);
                }
            }
            var refinedCurves = new List<List<List<Curve>>>();
            var multipleStirrupCurves = new List<List<List<Curve>>>();
            foreach (var item in origCurves)
            {
                // currentDirect is reset for each base loop because the repetition loop below
                // flips it per zone.
                currentDirect = _normal;
                var newCurves = new List<List<Curve>>();

                // Each zone start is an offset along _normal from the base loop. OneBar with _l3
                // == 1 offsets against _normal instead, measuring back from the far end where the
                // loops were moved.
                for (int j = 0; j < zoneStarts.Count; j++)
                {
                    var stirrupWay = new List<Curve>();
                    for (int k = 0; k < item.Count; k++)
                    {
                        Curve newCurve;
                        if (_layoutType == BarLayoutType.OneBar && _l3 == 1)
                        {
                            newCurve = CurveShapeGenerator.OffsetCurveByDirection(item[k], currentDirect.Negate(), zoneStarts[j]);
                        }
                        else
                        {
                            newCurve = CurveShapeGenerator.OffsetCurveByDirection(item[k], currentDirect, zoneStarts[j]);
                        }
                        stirrupWay.Add(newCurve);
                    }
                    // A zone is kept when its count is positive, and in OneBar whenever _l2 is
                    // non-zero.
                    if ((zoneCounts.Count != 0 && zoneCounts[j] > 0) || (_layoutType == BarLayoutType.OneBar && _l2 != 0))
                    {
                        newCurves.Add(stirrupWay);
                    }
                }
                refinedCurves.Add(newCurves);

                for (int j = 0; j < newCurves.Count; j++)
                {
                    List<List<Curve>> stirrupCurvesFromOrigin = new List<List<Curve>>();
                    List<Curve> currCrvLst = newCurves[j];
                    stirrupCurvesFromOrigin.Add(currCrvLst);
                    // A false flag negates the running direction, not _normal, so the direction
                    // carries over from one zone to the next.
                    currentDirect = positiveDirections[j] ? currentDirect : currentDirect.Negate();
                    // count − 1 copies follow the first, each one step from the previous one; a
                    // step of 0 adds none.
                    for (int k = 0; k < zoneCounts[j] - 1; k++)
                    {
                        if (zoneSteps[j] != 0)
                        {
                            currCrvLst = CurveShapeGenerator.GetCurvesOffsetByDirection(currCrvLst, zoneSteps[j], currentDirect);
                            stirrupCurvesFromOrigin.Add(currCrvLst);
                        }
                    }
                    multipleStirrupCurves.Add(stirrupCurvesFromOrigin);
                }
            }
            return (multipleStirrupCurves, positiveDirections);
        }
        /// <summary>
        /// Clips each stirrup loop of a non-round section against the column solid. A loop with an
        /// unchanged rounded total length is kept as its clipped pieces. A loop with a total of 0
        /// is kept unclipped, except for IShape90, which is dropped. A loop that lost length is
        /// replaced by rebuilt loops only for O shapes of non-rectangular sections, and is dropped
        /// otherwise.
        /// </summary>
        private (List<List<List<Curve>>>, List<bool>) GetMultipleStirrupCurvesBySolid()
        {
            (List<List<List<Curve>>> multipleCurves, List<bool> positiveDirection) = GetMultipleStirrupCurves();
            // Round loops are returned as built, without clipping.
            if (_sectionType == SectionShape.Round)
            {
                return (multipleCurves, positiveDirection);
            }
            var prMultipleCurves = new List<List<List<Curve>>>();
            foreach (var repCurveVariant in multipleCurves)
            {
                var prRepCurveVariant = new List<List<Curve>>();
                for (int item = 0; item < repCurveVariant.Count; item++)
                {
                    var curveList = new List<Curve>();
                    foreach (Curve curve in repCurveVariant[item])
                    {
                        try
                        {
                            var intersection = _instanceSolid.IntersectWithCurve(curve, null);
                            foreach (Curve edge in intersection)
                            {
                                curveList.Add(edge);
                            }
                        }
                        catch (Exception)
                        {
                            curveList.Add(curve);
                        }
                    }
                    // Lengths are summed after rounding to four places, so small floating
                    // differences from clipping do not count as a cut.
                    double oldTotalLength = 0;
                    double newTotalLength = 0;
                    repCurveVariant[item].ForEach(x => oldTotalLength += Math.Round(x.Length, 4));
                    if (curveList.Count != 0)
                    {
                        curveList.ForEach(x => newTotalLength += Math.Round(x.Length, 4));
                    }
                    if (newTotalLength == 0)
                    {
                        if (_barShape != BarShape.IShape90)
                        {
                            prRepCurveVariant.Add(repCurveVariant[item]);
                        }
                        continue;
                    }
                    else if (oldTotalLength == newTotalLength)
                    {
                        _cutStirrup = false;
                        prRepCurveVariant.Add(curveList);
                        continue;
                    }
                    else
                    {
                        _cutStirrup = true;
                        // The cut height becomes a location parameter from Z alone: |Z of the
                        // first clipped piece − Z of the curve start| / curve length, rounded to
                        // seven places. For example, 1500 above the start of a 3000 curve gives
                        // 0.5.
                        var newShapePointZ = curveList[0].GetEndPoint(0).Z;
                        var locCurveZPoint = _locCurve.GetEndPoint(0).Z;
                        var locCurveLength = _locCurve.Length;
                        var paramOfShape = Math.Round(Math.Abs((newShapePointZ - locCurveZPoint) / locCurveLength), 7);
                        // The section data at that parameter overwrites the shared section fields,
                        // and later rebuilds and point checks use these sizes.
                        var colDataCollectorAtParam = new ColumnDataCollector(_element, paramOfShape, false);
                        _sectionType = colDataCollectorAtParam.SectionType;
                        _height = colDataCollectorAtParam.Height;
                        _width = colDataCollectorAtParam.Width;
                        _flangeHeight = colDataCollectorAtParam.FlangeHeight;
                        _flangeHeight2 = colDataCollectorAtParam.FlangeHeight2;
                        _flangeWidth = colDataCollectorAtParam.FlangeWidth;
                        _flangeWidth2 = colDataCollectorAtParam.FlangeWidth2;
                        _webHeight = colDataCollectorAtParam.WebHeight;
                        _webHeight2 = colDataCollectorAtParam.WebHeight2;
                        _webWidth = colDataCollectorAtParam.WebWidth;
                        // Rebuilding passes the parameter, so the builders take the face centre
                        // there and leave _columnLengthLong alone. _cutStirrup, already true,
                        // makes CheckStirrupPtPosBySectionType skip its web-centre shift.
                        if (_sectionType != SectionShape.Rect && _barShape == BarShape.OShape)
                        {
                            if (_refBars == RowPosition.Every)
                            {
                                prRepCurveVariant.AddRange(GetOShapeCurvesAtStartByPerimeter(paramOfShape));
                            }
                            else
                            {
                                var curvesAtParam = GetOShapeCurveAtStartByBarPos(paramOfShape);
                                prRepCurveVariant.Add(curvesAtParam);
                                // L and T sections get one more loop across the web width with the
                                // top extension applied, lifted two bar diameters along _normal.
                                if (_sectionType == SectionShape.LLeft || _sectionType == SectionShape.LRight ||
                                    _sectionType == SectionShape.LLeft180 || _sectionType == SectionShape.LRight180 ||
                                    _sectionType == SectionShape.TInvertSym || _sectionType == SectionShape.TSym)
                                {
                                    XYZ pt = _elementData.GetFaceCenterPointByWidthHeightAtParam(paramOfShape);

                                    XYZ p5;
                                    if (_sectionType == SectionShape.LLeft || _sectionType == SectionShape.LRight180)
                                    {
                                        p5 = PointUtils.OffsetPoint(pt, _width / 2, _handleDirect);
                                    }
                                    else
                                    {
                                        p5 = PointUtils.OffsetPoint(pt, _width / 2 - _flangeWidth, _handleDirect);
                                    }
                                    p5 = PointUtils.OffsetPoint(p5, _height / 2, _facingDirect);

                                    XYZ p1 = PointUtils.OffsetPoint(p5, _rightCover + _rebarType.BarDiameter / 2, _handleDirect.Negate());
                                    // With a positive extension, the top corner sits above the
                                    // section face by the extension less half a bar; otherwise it
                                    // sits below the face by the top cover plus half a bar less
                                    // the extension.
                                    double p1X = _topExtension > 0 ? -(_topExtension - _rebarType.BarDiameter / 2) : _topCover + _rebarType.BarDiameter / 2 - _topExtension;
                                    p1 = PointUtils.OffsetPoint(p1, p1X, _facingDirect.Negate());

                                    // Either way p2 lands on the bottom cover line. For example,
                                    // height 500, covers 25, bar 10 and extension 50 put p1 45
                                    // above the face and p2 515 below p1, which is 470 = 500 − 25
                                    // − 5 below the face.
                                    double p2X = _topExtension > 0 ? _height - _botCover - _rebarType.BarDiameter + _topExtension :
                                                                        _height - _topCover - _botCover - _rebarType.BarDiameter + _topExtension;
                                    XYZ p2 = PointUtils.OffsetPoint(p1, p2X, _facingDirect.Negate());
                                    XYZ p3 = PointUtils.OffsetPoint(p2, _webWidth - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
                                    XYZ p4 = PointUtils.OffsetPoint(p1, _webWidth - _leftCover - _rightCover - _rebarType.BarDiameter, _handleDirect.Negate());
                                    p1 = PointUtils.OffsetPoint(p1, 2 * _rebarType.BarDiameter, _normal);
                                    p2 = PointUtils.OffsetPoint(p2, 2 * _rebarType.BarDiameter, _normal);
                                    p3 = PointUtils.OffsetPoint(p3, 2 * _rebarType.BarDiameter, _normal);
                                    p4 = PointUtils.OffsetPoint(p4, 2 * _rebarType.BarDiameter, _normal);

                                    Curve c1 = Line.CreateBound(p1, p2);
                                    Curve c2 = Line.CreateBound(p2, p3);
                                    Curve c3 = Line.CreateBound(p3, p4);
                                    Curve c4 = Line.CreateBound(p4, p1);
                                    c1 = CurveUtils.LenthenCurve(c1, _rebarType.BarDiameter / 2, 0);
                                    c4 = CurveUtils.LenthenCurve(c4, 0, _rebarType.BarDiameter / 2);
                                    var checkList = new List<Curve>() { c1, c2, c3, c4 };
                                    var checkCurveList = new List<Curve>();
                                    // This loop is checked against the solid like the others, but
                                    // a failed intersection discards the pieces collected so far.
                                    foreach (var checkCurve in checkList)
                                    {
                                        try
                                        {
                                            var intersection = _instanceSolid.IntersectWithCurve(checkCurve, null);
                                            foreach (Curve edge in intersection)
                                            {
                                                checkCurveList.Add(edge);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            checkCurveList = new List<Curve>();
                                        }
                                    }
                                    double oldCheckLength = 0;
                                    double newCheckLength = 0;
                                    checkList.ForEach(x => oldCheckLength += Math.Round(x.Length, 4));
                                    if (checkCurveList.Count != 0)
                                    {
                                        checkCurveList.ForEach(x => newCheckLength += Math.Round(x.Length, 4));
                                    }
                                    // A loop lying fully inside the solid is kept; otherwise it is
                                    // moved four bar diameters against _normal and added without a
                                    // further check.
                                    if (oldCheckLength == newCheckLength)
                                    {
                                        prRepCurveVariant.Add(checkList);
                                    }
                                    else
                                    {
                                        var offsetList = CurveShapeGenerator.GetCurvesOffsetByDirection(checkList, 4 * _rebarType.BarDiameter, _normal.Negate());
                                        prRepCurveVariant.Add(offsetList);
                                    }
                                }
                            }
                        }
                    }
                }
                // The rebuilt list replaces the zone's list, so cut loops that were not rebuilt
                // drop out of the result.
                prMultipleCurves.Add(prRepCurveVariant);
            }
            return (prMultipleCurves, positiveDirection);
        }
        /// <summary>
        /// Returns only the curve lists and drops the direction flags. Each call reruns the whole
        /// build on the instance's current field values.
        /// </summary>
        public List<List<List<Curve>>> GetStirrupMultipleCurvesGrouped()
        {
            return CurveShapeGenerator.GetCurvesGroupByDistance(CurveShapeGenerator
                .GetColumnCurvesGroupByLength(GetMultipleStirrupCurvesBySolid().Item1, true), 0);
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with halves to even (7.5 → 8, 6.5 → 6). It
        /// throws OverflowException for NaN, infinity or values outside the Int32 range, which this
        /// method returns as 0.
        /// </summary>
        private int ConvertDoubleToInt32(double nr)
        {
            try
            {
                return Convert.ToInt32(nr);
            }
            catch (OverflowException)
            {
                return 0;
            }
        }
        /// <summary>
        /// For L and inverted-T sections, decides whether the stirrup must fit the flange height
        /// instead of the full height. That happens when a chosen bar lies beyond the web reach
        /// (web half-width minus cover, stirrup diameter and bend radius) or the row is a seat-top
        /// row; the centre then moves to the middle of that height. For L shapes the centre also
        /// moves to the web centre unless the stirrup was cut, and only the height and centre are
        /// returned.
        /// </summary>
        private (double, XYZ) CheckStirrupPtPosBySectionType(double barDiam, double bendRad, double distByFirstBar, double distBySecondBar, double height, XYZ centerPt)
        {
            if (_sectionType == SectionShape.LRight || _sectionType == SectionShape.LLeft180)
            {
                // For example, width 600, web 300, right cover 25, bar 10 and bend radius 20 give
                // offsetByFlangeWid = 150 and maxWebDist = 150 − 25 − 10 − 20 = 95. A bar 120 out
                // on the positive side then switches to the flange height.
                var offsetByFlangeWid = (_width - _webWidth) / 2;
                var maxWebDist = Math.Round(_webWidth / 2 - _rightCover - barDiam - bendRad, 4);
                var currentFacingDirect = _sectionType == SectionShape.LRight ? _facingDirect.Negate() : _facingDirect;
                var currentHandleDirect = _handleDirect.Negate();
                // Main bars of a section other than L are measured from the section centre: their
                // distances shift by half the difference between full width and web width, so the
                // flange and web checks measure from the web centre.
                if (_mainBarSection != SectionShape.LLeft && _mainBarSection != SectionShape.LLeft180 &&
                    _mainBarSection != SectionShape.LRight && _mainBarSection != SectionShape.LRight180)
                {
                    distByFirstBar += offsetByFlangeWid;
                    distBySecondBar += offsetByFlangeWid;
                }
                if ((distByFirstBar > 0 && Math.Abs(Math.Round(distByFirstBar, 4)) > maxWebDist) ||
                    (distBySecondBar > 0 && Math.Abs(Math.Round(distBySecondBar, 4)) > maxWebDist) ||
                    _refBars == RowPosition.SeatTop1 || _refBars == RowPosition.SeatTop2 || _refBars == RowPosition.SeatTop3)
                {
                    height = _flangeHeight; // По высоте уменьшается
                    // The centre moves half the height difference along currentFacingDirect; for
                    // example, height 800 and flange height 500 give a move of 150.
                    centerPt = PointUtils.OffsetPoint(centerPt, _height / 2 - _flangeHeight / 2, currentFacingDirect);
                }
                // This shift to the web centre is skipped for cut stirrups, whose centre was taken
                // at the cut's parameter.
                centerPt = _cutStirrup ? centerPt : PointUtils.OffsetPoint(centerPt, offsetByFlangeWid, currentHandleDirect);
            }
            else if (_sectionType == SectionShape.LLeft || _sectionType == SectionShape.LRight180)
            {
                // Mirror of the case above: the distances shift the other way, bars beyond the web
                // reach on the negative side trigger the flange height, and the web-centre shift
                // runs along +_handleDirect.
                var offsetByFlangeWid = (_width - _webWidth) / 2;
                var maxWebDist = Math.Round(_webWidth / 2 - _leftCover - barDiam - bendRad, 4);
                var currentFacingDirect = _sectionType == SectionShape.LLeft ? _facingDirect.Negate() : _facingDirect;
                var currentHandleDirect = _handleDirect;
                if (_mainBarSection != SectionShape.LLeft && _mainBarSection != SectionShape.LLeft180 &&
                    _mainBarSection != SectionShape.LRight && _mainBarSection != SectionShape.LRight180)
                {
                    distByFirstBar -= offsetByFlangeWid;
                    distBySecondBar -= offsetByFlangeWid;
                }
                if ((distByFirstBar < 0 && Math.Abs(Math.Round(distByFirstBar, 4)) > maxWebDist) ||
                    (distBySecondBar < 0 && Math.Abs(Math.Round(distBySecondBar, 4)) > maxWebDist) ||
                    _refBars == RowPosition.SeatTop1 || _refBars == RowPosition.SeatTop2 || _refBars == RowPosition.SeatTop3)
                {
                    height = _flangeHeight; // По высоте уменьшается
                    centerPt = PointUtils.OffsetPoint(centerPt, _height / 2 - _flangeHeight / 2, currentFacingDirect);
                }
                centerPt = _cutStirrup ? centerPt : PointUtils.OffsetPoint(centerPt, offsetByFlangeWid, currentHandleDirect);
            }
            else if (_sectionType == SectionShape.TInvertSym)
            {
                // A non-negative distance is checked against the left-cover limit and a negative
                // one against the right-cover limit. No shift along _handleDirect is made for this
                // shape.
                var maxLeftDist = Math.Round(_webWidth / 2 - _leftCover - barDiam - bendRad, 4);
                var maxRightDist = Math.Round(_webWidth / 2 - _rightCover - barDiam - bendRad, 4);
                var firstBarCondition = distByFirstBar >= 0 ? Math.Abs(Math.Round(distByFirstBar, 4)) > maxLeftDist : Math.Abs(Math.Round(distByFirstBar, 4)) > maxRightDist;
                var sndBarCondition = distBySecondBar >= 0 ? Math.Abs(Math.Round(distBySecondBar, 4)) > maxLeftDist : Math.Abs(Math.Round(distBySecondBar, 4)) > maxRightDist;
                if (firstBarCondition || sndBarCondition ||
                    _refBars == RowPosition.SeatTop1 || _refBars == RowPosition.SeatTop2 || _refBars == RowPosition.SeatTop3)
                {
                    height = _flangeHeight; // По высоте уменьшается
                    centerPt = PointUtils.OffsetPoint(centerPt, _height / 2 - _flangeHeight / 2, _facingDirect.Negate());
                }
            }
            return (height, centerPt);
        }
        /// <summary>
        /// Moves the legs so that the stirrup's outer width becomes the width between the side
        /// covers less twice the extra thickness of _rebarTypeMax. The web width is used when
        /// height is still _height and the section is not a rectangle. For example, with _pt1 on
        /// the +handle side, 450 available, an outer width of 250 + 10 = 260 and diameters 20 and
        /// 10, each side moves (450 − 260) / 2 − 10 = 85, giving 430.
        /// </summary>
        private void AdjustStirrupWidthByCover(double height)
        {
            double pt1Pt4DistWithoutCover = Math.Round(PointUtils.GetDistance(_pt1, _pt4, 0) + _rebarType.BarDiameter, 4);
            double height_with_covers = height == _height && _sectionType != SectionShape.Rect ? Math.Round(_webWidth - _leftCover - _rightCover, 4) : Math.Round(_width - _leftCover - _rightCover, 4);
            // Exact equality after rounding to four places leaves the corners where they are.
            var testCondition = height_with_covers - pt1Pt4DistWithoutCover == 0;
            double p5p1Diff = (height_with_covers - pt1Pt4DistWithoutCover) / 2 - (_rebarTypeMax.BarDiameter - _rebarType.BarDiameter);
            if (!testCondition)
            {
                _pt1 = PointUtils.OffsetPoint(_pt1, p5p1Diff, _handleDirect);
                _pt2 = PointUtils.OffsetPoint(_pt2, p5p1Diff, _handleDirect);
                _pt3 = PointUtils.OffsetPoint(_pt3, p5p1Diff, _handleDirect.Negate());
                _pt4 = PointUtils.OffsetPoint(_pt4, p5p1Diff, _handleDirect.Negate());
            }
        }
        /// <summary>
        /// Moves _pt1 and _pt4 toward −_facingDirect and _pt2 and _pt3 toward +_facingDirect by the
        /// diameter difference. For example, diameters 20 and 10 shorten a 440 stirrup to 420.
        /// </summary>
        private void AdjustStirrupHeightByCover()
        {
            var testCondition = _rebarTypeMax.BarDiameter != _rebarType.BarDiameter;
            double diffBetwHght = _rebarTypeMax.BarDiameter - _rebarType.BarDiameter;
            if (testCondition)
            {
                _pt1 = PointUtils.OffsetPoint(_pt1, diffBetwHght, _facingDirect.Negate());
                _pt2 = PointUtils.OffsetPoint(_pt2, diffBetwHght, _facingDirect);
                _pt3 = PointUtils.OffsetPoint(_pt3, diffBetwHght, _facingDirect);
                _pt4 = PointUtils.OffsetPoint(_pt4, diffBetwHght, _facingDirect.Negate());
            }
        }
        /// <summary>
        /// Moves each corner _offset outward along both section directions, with _pt1 as the
        /// +facing, +handle corner. For example, _offset 15 turns a 250 × 440 rectangle into 280 ×
        /// 470.
        /// </summary>
        private void AdjustStirrupByOffset()
        {
            _pt1 = PointUtils.OffsetPoint(_pt1, _offset, _facingDirect);
            _pt1 = PointUtils.OffsetPoint(_pt1, _offset, _handleDirect);
            _pt2 = PointUtils.OffsetPoint(_pt2, _offset, _facingDirect.Negate());
            _pt2 = PointUtils.OffsetPoint(_pt2, _offset, _handleDirect);
            _pt3 = PointUtils.OffsetPoint(_pt3, _offset, _facingDirect.Negate());
            _pt3 = PointUtils.OffsetPoint(_pt3, _offset, _handleDirect.Negate());
            _pt4 = PointUtils.OffsetPoint(_pt4, _offset, _facingDirect);
            _pt4 = PointUtils.OffsetPoint(_pt4, _offset, _handleDirect.Negate());
        }
        // Метод для переворачивания знака в списке
        private List<double> ReverseDistsList(List<double> list)
        {
            // Works on the given list in place and returns the same object; for example, [−100,
            // 40] becomes [100, −40].
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = list[i] * -1;
            }
            return list;
        }
        #endregion
    }
}
