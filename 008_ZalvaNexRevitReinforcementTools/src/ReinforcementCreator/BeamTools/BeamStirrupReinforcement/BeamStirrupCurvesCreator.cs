/*
 * Builds the centreline curves of beam stirrups at the start of the stirrup zone and works out
 * where groups of copies go along the beam. GetStirrupCurvesLayoutData is the public entry point.
 * It picks a shape builder from the bar shape and the row reference, and each builder gets its
 * start point from GetBeamStartCenterPoint, which also stores the usable beam length in
 * _beamLengthShort. The spacing arithmetic reads that field afterwards, so a builder has to run
 * before it. The result is curves per layer and group plus parallel lists of counts, spacings and
 * side flags; a builder that returns null makes all four lists empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry;         // PointUtils, LineUtils, CurveUtils
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Utilities;        // DoubleUtilities

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.BeamTools.BeamStirrupReinforcement
{
    /// <summary>
    /// Класс для создания криволинейного представления хомутов
    /// </summary>
    public class BeamStirrupCurvesCreator
    { 
        /// <summary>
        /// Данные элемента
        /// </summary>
        private readonly BeamDataCollector _elementData;

        /// <summary>
        /// Типоразмер хомута
        /// </summary>
        private readonly RebarBarType _rebarType;

        /// <summary>
        /// Максимальный типоразмер хомута
        /// </summary>
        private readonly RebarBarType _rebarTypeMax;

        /// <summary>
        /// Тип крюка у начала хомута
        /// </summary>
        private readonly string _rebarStartHook;

        /// <summary>
        /// Тип крюка в конце хомута
        /// </summary>
        private readonly string _rebarEndHook;

        /// <summary>
        /// Тип установки хомута
        /// </summary>
        private readonly BarLayoutType _layoutType;

        /// <summary>
        /// Тип хомута по форме контура
        /// </summary>
        private readonly BarShape _barShape;

        /// <summary>
        /// Позиция ряда основной арматуры относительно хомута
        /// </summary>
        private readonly RowPosition _refBars;

        /// <summary>
        /// Защитный слой верхний
        /// </summary>
        private readonly double _topCover;

        /// <summary>
        /// Защитный слой нижний
        /// </summary>
        private readonly double _botCover;

        /// <summary>
        /// Защитный слой левый
        /// </summary>
        private readonly double _leftCover;

        /// <summary>
        /// Защитный слой правый
        /// </summary>
        private readonly double _rightCover;

        /// <summary>
        /// Выпуск хомута вверх
        /// </summary>
        private readonly double _topExtension;

        /// <summary>
        /// Длина верхней полки по вертикали
        /// </summary>
        private readonly double _uShapeLength;

        /// <summary>
        /// Доля расстояния на первом шаге хомута
        /// </summary>
        private readonly double _l1;

        /// <summary>
        /// Доля расстояния на втором шаге хомута
        /// </summary>
        private readonly double _l2;

        /// <summary>
        /// Доля расстояния на третьем шаге хомута
        /// </summary>
        private readonly double _l3;

        /// <summary>
        /// Шаг хомутов на первой доле
        /// </summary>
        private readonly double _step1;

        /// <summary>
        /// Шаг хомутов на второй доле
        /// </summary>
        private readonly double _step2;

        /// <summary>
        /// Шаг хомутов на третьей доле
        /// </summary>
        private readonly double _step3;

        /// <summary>
        /// Смещение у начала балки
        /// </summary>
        private readonly double _startOffset;

        /// <summary>
        /// Смещение у конца балки
        /// </summary>
        private readonly double _endOffset;

        /// <summary>
        /// Центрированные хомуты
        /// </summary>
        private readonly bool _centered;

        /// <summary>
        /// Первый стержень в перечне основной арматуры
        /// </summary>
        private readonly int _firstBar;

        /// <summary>
        /// Второй стержень в перечне основной арматуры
        /// </summary>
        private int _sndBar;

        /// <summary>
        /// Список смещений основных стержней относительно нулевой точки
        /// </summary>
        private readonly List<double> _distFromCenter;

        /// <summary>
        /// Вертикальное смещение первого ряда от ориентира
        /// </summary>
        private readonly double _verDist;

        /// <summary>
        /// Диаметр основных стержней
        /// </summary>
        private readonly double _mainBarDiam;

        /// <summary>
        /// Тип сечения
        /// </summary>
        private readonly SectionShape _beamType;

        /// <summary>
        /// Направление нормали
        /// </summary>
        private readonly XYZ _normal;

        /// <summary>
        /// Направление торца
        /// </summary>
        private readonly XYZ _facingDirect;

        /// <summary>
        /// Направление ручки
        /// </summary>
        private readonly XYZ _handleDirect;

        /// <summary>
        /// Высота
        /// </summary>
        private readonly double _height;

        /// <summary>
        /// Ширина
        /// </summary>
        private readonly double _width;

        /// <summary>
        /// Высота полки
        /// </summary>
        private readonly double _flangeHeight;

        /// <summary>
        /// Ширина полки
        /// </summary>
        private readonly double _flangeWidth;

        /// <summary>
        /// Ширина стенки
        /// </summary>
        private readonly double _webWidth;

        /// <summary>
        /// Фактическая длина стержня
        /// </summary>
        private double _beamLengthShort;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="elementData">Данные элемента</param>
        /// <param name="rebarConfig">Настройки конфигурации хомута</param>
        /// <param name="covers">Защитные слои</param>
        /// <param name="rebarType">Типоразмер хомута</param>
        /// <param name="rebarTypeMax">Максимальный типоразмер хомута</param>
        /// <param name="mainBarData">Данные основной арматуры</param>
        public BeamStirrupCurvesCreator(BeamDataCollector elementData, StirrupItemInConfig rebarConfig, BeamCover covers, 
            RebarBarType rebarType, RebarBarType rebarTypeMax, (List<double>, double, double) mainBarData)
        {
            // Copies configuration, covers and main bar data into fields; no geometry is built
            // here, all of it is computed when GetStirrupCurvesLayoutData runs.
            _elementData = elementData;
            _rebarType = rebarType;
            _rebarTypeMax = rebarTypeMax;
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
            _centered = rebarConfig.Centered;
            // Item1 holds main bar offsets from the section centre along the facing direction,
            // Item2 the vertical offset used in the leg heights and Item3 the main bar diameter;
            // GetStirrupCornerPoints reads all three.
            _distFromCenter = mainBarData.Item1;
            _verDist = mainBarData.Item2;
            _mainBarDiam = mainBarData.Item3;

            // Bar numbers are 1-based, since GetStirrupCornerPoints reads _distFromCenter[n - 1];
            // a number above the list length falls back to bar 1, so with four offsets a FirstBar
            // of 6 becomes 1 while 4 is kept.
            _firstBar = rebarConfig.FirstBar > _distFromCenter.Count ? 1 : rebarConfig.FirstBar;
            _sndBar = rebarConfig.SecondBar > _distFromCenter.Count ? 1 : rebarConfig.SecondBar;
            // Section shape, directions and dimensions are cached from the element data;
            // _handleDirect is the axis along which the beam runs and stirrup copies are spread,
            // while _normal and _facingDirect span the section plane.
            _beamType = _elementData.BeamType;
            _normal = _elementData.Normal;
            _facingDirect = _elementData.FacingDirect;
            _handleDirect = _elementData.HandleDirect;
            _height = _elementData.Height;
            _width = _elementData.Width;
            _flangeHeight = _elementData.FlangeHeight;
            _flangeWidth = _elementData.FlangeWidth;
            _webWidth = _elementData.WebWidth;
        }

        /// <summary>
        /// Вычисление координаты центральной точки у начала хомута
        /// </summary>
        /// <returns>Координата центральной точки у начала хомута</returns>
        private XYZ GetBeamStartCenterPoint()
        {
            // Finds the point on the axis through the face centre where the stirrup zone starts
            // and, as a side effect, stores the zone length in _beamLengthShort; it probes the
            // beam solid with two lines along the axis, one under the top cover and one above the
            // bottom cover, and keeps the shorter clipped one.
            Curve hostLine = _elementData.GetLocationCurve();
            XYZ startFace = _elementData.GetFaceCenterPointByWidthHeight();
            // Each end goes a full host-curve length from the face point, so the probe, twice the
            // host length, overshoots the solid whichever end of the beam the face point lies at.
            XYZ negSide = PointUtils.OffsetPoint(startFace, hostLine.Length, _handleDirect.Negate());
            XYZ posSide = PointUtils.OffsetPoint(startFace, hostLine.Length, _handleDirect);

            Line axisLine = LineUtils.NewLineBound(negSide, posSide);
            // Offsets that put the probes on the inner faces of the top and bottom covers,
            // measured from the axis; they are reused below to bring the found start back to axis
            // level.
            double lengthByNormal = _height / 2 - _topCover;
            double negLenByNormal = _height / 2 - _botCover;
            Curve posLine = CurveShapeGenerator.OffsetCurveByDirection(axisLine, _normal, lengthByNormal);
            Curve negLine = CurveShapeGenerator.OffsetCurveByDirection(axisLine, _normal.Negate(), negLenByNormal);

            Solid beamSolid = _elementData.InstanceSolid;

            try
            {
                // Интерсект для линий по грани элемента по вертикали и создание новой линии по экстремальным точкам
                SolidCurveIntersection posIntersects = beamSolid.IntersectWithCurve(posLine, null);
                // Intersection segments are collected so the probe can be replaced by one line
                // from the start of the first segment to the end of the last, spanning any gaps
                // between them.
                var posPieces = new List<Curve>();
                foreach(Curve crv in posIntersects)
                {
                    posPieces.Add(crv);
                }

                // With no segments the probe keeps its full overshooting length.
                if(posPieces.Count != 0)
                {
                    posLine = LineUtils.NewLineBound(posPieces.First().GetEndPoint(0), posPieces.Last().GetEndPoint(1));
                }

                // The bottom probe is clipped in the same way as the top one.
                SolidCurveIntersection negIntersects = beamSolid.IntersectWithCurve(negLine, null);
                var negPieces = new List<Curve>();
                foreach (Curve crv in negIntersects)
                {
                    negPieces.Add(crv);
                }

                if (negPieces.Count != 0)
                {
                    negLine = LineUtils.NewLineBound(negPieces.First().GetEndPoint(0), negPieces.Last().GetEndPoint(1));
                }
            }
            catch (Exception) { }

            // An exception during intersection is swallowed, leaving the probes unclipped. The
            // shorter probe wins: if the top probe spans 6.0 inside the solid and the bottom one
            // 6.2, the top one gives the start point and a length of 6.0.
            if(posLine.Length <= negLine.Length)
            {
                // Moving the probe start back by its own offset returns the point to axis level,
                // so callers get a point on the axis at the start of the clipped span.
                startFace = PointUtils.OffsetPoint(posLine.GetEndPoint(0), lengthByNormal, _normal.Negate());
                // Field read later by GetStirrupCurvesLayoutData; every curve builder reaches this
                // method, so the value is refreshed whenever a shape is built.
                _beamLengthShort = posLine.Length;
            }
            else
            {
                startFace = PointUtils.OffsetPoint(negLine.GetEndPoint(0), negLenByNormal, _normal);
                _beamLengthShort = negLine.Length;
            }

            return startFace;
        }

        /// <summary>
        /// Получить совокупность линий П-образной формы в начале по контуру сечения
        /// </summary>
        /// <returns>Совокупность линий</returns>
        private List<List<Curve>> GetOShapeCurvesAtStartByPerimeter()
        {
            // Builds closed loops that follow the section outline inset by the covers: one loop
            // for Rect, a web loop followed by a flange loop for LRight, LLeft and TInvertSym, and
            // an empty list for any other section shape.
            var startFaceAlignedPt = GetBeamStartCenterPoint();
            var outputPolyLine = new List<List<Curve>>();

            if(_beamType == SectionShape.Rect)
            {
                // Starts at the face point, moves half the width against the facing direction and
                // half the height up to an outer corner, then back by the right cover plus half a
                // bar so the point lies on the bar centre line.
                var startRightPoint = PointUtils.OffsetPoint(PointUtils.OffsetPoint(PointUtils.OffsetPoint(
                    startFaceAlignedPt, _width / 2, _facingDirect.Negate()), _height / 2, _normal), _rightCover + _rebarType.BarDiameter / 2, _facingDirect);

                // Vertical correction for the top leg: with a top extension e > 0 the leg rises e
                // - d/2 above the top face, otherwise it drops topCover + d/2 - e. For topCover
                // 0.03, d 0.01 and e 0 the drop is 0.035.
                double normalsProj = _topExtension > 0 ? -(_topExtension - _rebarType.BarDiameter / 2) : _topCover + _rebarType.BarDiameter / 2 - _topExtension;
                startRightPoint = PointUtils.OffsetPoint(startRightPoint, normalsProj, _normal.Negate());

                // Leg length chosen so the bottom leg centre always sits botCover + d/2 above the
                // bottom face: from a top leg at top + e - d/2 the distance is height - botCover -
                // d + e, and the other branch also subtracts topCover to match its lower start.
                double vertOffset = _topExtension > 0 ? _height - _botCover - _rebarType.BarDiameter + _topExtension :
                    _height - _topCover - _botCover - _rebarType.BarDiameter + _topExtension;
                var secondFacingPt = PointUtils.OffsetPoint(startRightPoint, vertOffset, _normal.Negate());
                // Centre-to-centre width of the loop is the width minus both covers and one bar
                // diameter, which leaves half a bar inside each cover.
                var thirdFacingPt = PointUtils.OffsetPoint(secondFacingPt, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _facingDirect);
                var fourthFacingPt = PointUtils.OffsetPoint(startRightPoint, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _facingDirect);

                // Loop order is down the first leg, across the bottom, up the second leg and back
                // along the top to the start point, giving a closed chain.
                var vertLine = LineUtils.NewLineBound(startRightPoint, secondFacingPt);
                var horLine = LineUtils.NewLineBound(secondFacingPt, thirdFacingPt);
                var vertLine2 = LineUtils.NewLineBound(thirdFacingPt, fourthFacingPt);
                var horLine2 = LineUtils.NewLineBound(fourthFacingPt, startRightPoint);

                // LenthenCurve gets half a bar diameter as its second argument for the first leg
                // and as its third for the closing leg, both at the shared start corner.
                vertLine = CurveUtils.LenthenCurve(vertLine, _rebarType.BarDiameter / 2, 0);
                horLine2 = CurveUtils.LenthenCurve(horLine2, 0, _rebarType.BarDiameter / 2);

                var lineLayout = new List<Curve> { vertLine, horLine, vertLine2, horLine2 };
                outputPolyLine.Add(lineLayout);
            }

            if (_beamType == SectionShape.LRight || _beamType == SectionShape.LLeft || _beamType == SectionShape.TInvertSym)
            {
                // For LLeft the outer corner is half the width from the face point; for LRight and
                // TInvertSym it is half the width less the flange width.
                var startRightPoint = PointUtils.OffsetPoint(PointUtils.OffsetPoint(
                    _beamType == SectionShape.LLeft ? PointUtils.OffsetPoint(startFaceAlignedPt, _width / 2, _facingDirect.Negate()) : 
                    PointUtils.OffsetPoint(startFaceAlignedPt, _width / 2 - _flangeWidth, _facingDirect.Negate()), _height / 2, _normal), 
                    _rightCover + _rebarType.BarDiameter / 2, _facingDirect);

                double normalsProj = _topExtension > 0 ? -(_topExtension - _rebarType.BarDiameter / 2) : _topCover + _rebarType.BarDiameter / 2 - _topExtension;
                startRightPoint = PointUtils.OffsetPoint(startRightPoint, normalsProj, _normal.Negate());

                double vertOffset = _topExtension > 0 ? _height - _botCover - _rebarType.BarDiameter + _topExtension :
                    _height - _topCover - _botCover - _rebarType.BarDiameter + _topExtension;
                var secondFacingPt = PointUtils.OffsetPoint(startRightPoint, vertOffset, _normal.Negate());
                // The web loop repeats the rectangle arithmetic with _webWidth in place of the
                // full width.
                var thirdFacingPt = PointUtils.OffsetPoint(secondFacingPt, _webWidth - _leftCover - _rightCover - _rebarType.BarDiameter, _facingDirect);
                var fourthFacingPt = PointUtils.OffsetPoint(startRightPoint, _webWidth - _leftCover - _rightCover -
                    _rebarType.BarDiameter, _facingDirect);
                // The flange loop's first corner is the web loop's bottom far corner for LRight,
                // and that corner moved one flange width further along the facing direction for
                // the other two shapes.
                var fifthFacingPt = _beamType == SectionShape.LRight ? thirdFacingPt : PointUtils.OffsetPoint(thirdFacingPt, _flangeWidth, _facingDirect);
                // The flange loop height is the flange height minus both covers and a bar
                // diameter, measured up from the bottom leg level.
                var sixthFacingPt = PointUtils.OffsetPoint(fifthFacingPt, _flangeHeight - _topCover - _botCover - _rebarType.BarDiameter, _normal);
                var seventhFacingPt = PointUtils.OffsetPoint(sixthFacingPt, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _facingDirect.Negate());
                // The lower and upper flange points run back by the full width less covers and a
                // bar, so the flange loop spans the whole section width.
                var eighthFacingPt = PointUtils.OffsetPoint(fifthFacingPt, _width - _leftCover - _rightCover - _rebarType.BarDiameter, _facingDirect.Negate());

                // All four flange loop corners move two bar diameters along the beam axis, so the
                // flange loop does not lie in the same plane as the web loop.
                seventhFacingPt = PointUtils.OffsetPoint(seventhFacingPt, 2 * _rebarType.BarDiameter, _handleDirect);
                eighthFacingPt = PointUtils.OffsetPoint(eighthFacingPt, 2 * _rebarType.BarDiameter, _handleDirect);
                fifthFacingPt = PointUtils.OffsetPoint(fifthFacingPt, 2 * _rebarType.BarDiameter, _handleDirect);
                sixthFacingPt = PointUtils.OffsetPoint(sixthFacingPt, 2 * _rebarType.BarDiameter, _handleDirect);

                var vertLine = LineUtils.NewLineBound(startRightPoint, secondFacingPt);
                var horLine = LineUtils.NewLineBound(secondFacingPt, thirdFacingPt);
                var vertLine2 = LineUtils.NewLineBound(thirdFacingPt, fourthFacingPt);
                var horLine2 = LineUtils.NewLineBound(fourthFacingPt, startRightPoint);

                // Flange loop order: down from the upper back corner, along the bottom, up the far
                // side and back along the top.
                var vertLine3 = LineUtils.NewLineBound(seventhFacingPt, eighthFacingPt);
                var horLine3 = LineUtils.NewLineBound(eighthFacingPt, fifthFacingPt);
                var vertLine4 = LineUtils.NewLineBound(fifthFacingPt, sixthFacingPt);
                var horLine4 = LineUtils.NewLineBound(sixthFacingPt, seventhFacingPt);

                vertLine = CurveUtils.LenthenCurve(vertLine, _rebarType.BarDiameter / 2, 0);
                horLine2 = CurveUtils.LenthenCurve(horLine2, 0, _rebarType.BarDiameter / 2);
                vertLine3 = CurveUtils.LenthenCurve(vertLine3, _rebarType.BarDiameter / 2, 0);
                horLine4 = CurveUtils.LenthenCurve(horLine4, 0, _rebarType.BarDiameter / 2);
                // The web loop is added before the flange loop; later code uses the layer count,
                // subtracting layer count times bar diameter from end offsets.
                var lineLayout = new List<Curve> { vertLine, horLine, vertLine2, horLine2 };
                var flangeLoop = new List<Curve> { vertLine3, horLine3, vertLine4, horLine4 };
                outputPolyLine.Add(lineLayout);
                outputPolyLine.Add(flangeLoop);
            }
            return outputPolyLine;
        }

        /// <summary>
        /// Найти контрольные точки для представления хомута
        /// </summary>
        /// <returns>Контрольные точки для представления хомута</returns>
        private (XYZ, XYZ, XYZ, XYZ) GetStirrupCornerPoints()
        {
            // Computes the four corners of a stirrup fitted around two chosen main bars; calling
            // GetBeamStartCenterPoint again refreshes _beamLengthShort. The returned order is top
            // of the negative leg, its bottom, bottom of the positive leg, its top.
            XYZ startFaceAlignedPt = GetBeamStartCenterPoint();
            double barDiam = _rebarType.BarDiameter;
            double bendRad = _rebarType.StirrupTieBendDiameter / 2;
            double height = _height;

            // The two bar numbers are sorted so the smaller number's offset feeds the
            // positive-side leg and the larger number's offset feeds the negative-side leg.
            var firstRowBar = _firstBar <= _sndBar ? _firstBar : _sndBar;
            var secondRowBar = _firstBar <= _sndBar ? _sndBar : _firstBar;

            double distByFirstBar = _distFromCenter[firstRowBar - 1];
            double distBySecondBar = _distFromCenter[secondRowBar - 1];

            // For L and inverted T sections this may swap the height for the flange height and
            // move the centre point.
            var stirrupParams = CheckStirrupPtPosByBeamType(barDiam, bendRad, distByFirstBar, distBySecondBar, height, startFaceAlignedPt);
            height = stirrupParams.Item1;
            startFaceAlignedPt = stirrupParams.Item2;

            double highOffset, lowOffset;
            XYZ startNeg, endNeg, startPos, endPos;

            // highOffset is the distance from the centre point up to the leg tops and lowOffset
            // the leg length down from there; the branches split on the sign of _verDist, on
            // whether the row is a top or seat-top row, and on UShapeInverted.
            if (_verDist < 0)
            {
                if(_refBars == RowPosition.Top1 || _refBars == RowPosition.Top2 || _refBars == RowPosition.Top3 || 
                    _refBars == RowPosition.SeatTop1 || _refBars == RowPosition.SeatTop2 || _refBars == RowPosition.SeatTop3)
                {
                    // Top row with negative _verDist: the leg tops sit -_verDist + (d + main
                    // diameter)/2 above the top face, and lowOffset makes the bottom leg end
                    // botCover + d/2 above the bottom face; height 0.6, botCover 0.03 and d 0.01
                    // give a bottom at -0.265 from the centre.
                    highOffset = height / 2 - _verDist + barDiam / 2 + _mainBarDiam / 2;
                    lowOffset = height - _botCover - _verDist + _mainBarDiam / 2;

                    if(_barShape == BarShape.UShapeInverted)
                    {
                        // For UShapeInverted the legs are _uShapeLength long plus the same row and
                        // bar allowances instead of reaching the bottom.
                        lowOffset = _uShapeLength - _verDist + barDiam / 2 + _mainBarDiam / 2;
                    }
                }
                else
                {
                    // Other rows with negative _verDist: the top leg stays topCover + d/2 below
                    // the top face and the bottom leg goes -_verDist + (d + main diameter)/2 below
                    // the bottom face, mirroring the branch above.
                    highOffset = height / 2 - _topCover - barDiam / 2;
                    lowOffset = height - _topCover - _verDist + _mainBarDiam / 2;

                    if(_barShape == BarShape.UShapeInverted)
                    {
                        // For UShapeInverted the top leg is placed _verDist + (d + main
                        // diameter)/2 from the bottom face and the legs are _uShapeLength long.
                        highOffset = -height / 2 + _verDist + barDiam / 2 + _mainBarDiam / 2;
                        lowOffset = _uShapeLength;
                    }
                }
            }
            else
            {
                if (_refBars == RowPosition.Top1 || _refBars == RowPosition.Top2 || _refBars == RowPosition.Top3 || 
                    _refBars == RowPosition.SeatTop1 || _refBars == RowPosition.SeatTop2 || _refBars == RowPosition.SeatTop3)
                {
                    // Top rows with non-negative _verDist: a positive top extension lifts the leg
                    // tops e - d/2 above the top face and keeps the bottom at botCover + d/2;
                    // otherwise both values lose _verDist, so only the tops move down.
                    highOffset = _topExtension > 0 ? height / 2 + _topExtension - barDiam / 2 : height / 2 - (_topCover + barDiam / 2) - _verDist;
                    lowOffset = _topExtension > 0 ? height - _botCover - barDiam + _topExtension : height - _topCover - _botCover - barDiam - _verDist;

                    if(_barShape == BarShape.UShapeInverted)
                    {
                        // UShapeInverted here uses _uShapeLength, lengthened by e - d/2 when there
                        // is a top extension.
                        lowOffset = _topExtension > 0 ? _uShapeLength + _topExtension - barDiam / 2 : _uShapeLength;
                    }
                }
                else
                {
                    // Other rows with non-negative _verDist: without extension the leg tops sit
                    // topCover + d/2 below the top face and the leg length loses _verDist, raising
                    // the bottom to botCover + d/2 + _verDist above the bottom face.
                    highOffset = _topExtension > 0 ? height / 2 + _topExtension - barDiam / 2 : height / 2 - (_topCover + barDiam / 2);
                    lowOffset = _topExtension > 0 ? height - _botCover - barDiam + _topExtension : height - _topCover - _botCover - barDiam - _verDist;

                    if(_barShape == BarShape.UShapeInverted)
                    {
                        // Without extension the inverted U's top leg sits botCover + 1.5 d +
                        // _verDist + main diameter above the bottom face.
                        highOffset = _topExtension > 0 ? height / 2 + _topExtension - barDiam / 2 : -height / 2 + _botCover + barDiam * 1.5 + _verDist + _mainBarDiam;
                        lowOffset = _topExtension > 0 ? _uShapeLength + _topExtension - barDiam / 2 : _uShapeLength;
                    }
                }
            }

            // Legs are placed half a bar plus the bend radius beyond each main bar offset; offsets
            // 0.10 and -0.10 with d 0.01 and bend radius 0.02 put them at 0.125 and -0.125 along
            // the facing direction.
            double rightHalfWidth = distByFirstBar + barDiam / 2 + bendRad;
            double leftHalfWidth = distBySecondBar - barDiam / 2 - bendRad;

            // Both tops start highOffset above the centre point and both bottoms lie lowOffset
            // below them, so the legs run parallel to the normal.
            startNeg = PointUtils.OffsetPoint(startFaceAlignedPt, highOffset, _normal);
            startNeg = PointUtils.OffsetPoint(startNeg, leftHalfWidth, _facingDirect);
            endNeg = PointUtils.OffsetPoint(startNeg, lowOffset, _normal.Negate());

            startPos = PointUtils.OffsetPoint(startFaceAlignedPt, highOffset, _normal);
            startPos = PointUtils.OffsetPoint(startPos, rightHalfWidth, _facingDirect);
            endPos = PointUtils.OffsetPoint(startPos, lowOffset, _normal.Negate());

            // When the largest bar type is thicker than this one, the legs may be moved to the
            // cover lines.
            if(_rebarTypeMax.BarDiameter > _rebarType.BarDiameter)
            {
                (startNeg, endNeg, endPos, startPos) = AdjustStirrupWidthByCover(startNeg, endNeg, endPos, startPos, height);
            }

            // The returned order walks the loop: down the negative leg, across to the positive leg
            // bottom, up to its top.
            return (startNeg, endNeg, endPos, startPos);
        }

        /// <summary>
        /// Получить совокупность линий П-образной формы в начале по расположению стержней
        /// </summary>
        /// <returns>Совокупность линий</returns>
        private List<Curve> GetOShapeCurveAtStartByBarPos()
        {
            (XYZ, XYZ, XYZ, XYZ) cornerPoints = GetStirrupCornerPoints();
            // Closed four-line stirrup around the chosen bars.
            Curve negLine, bottomLine, posLine, topLine;

            try
            {
                // Any exception while building the lines makes the method return null, which the
                // caller turns into empty results.
                negLine = LineUtils.NewLineBound(cornerPoints.Item1, cornerPoints.Item2);
                bottomLine = LineUtils.NewLineBound(cornerPoints.Item2, cornerPoints.Item3);
                posLine = LineUtils.NewLineBound(cornerPoints.Item3, cornerPoints.Item4);
                topLine = LineUtils.NewLineBound(cornerPoints.Item4, cornerPoints.Item1);

            }
            catch (Exception) 
            {
                return null; 
            }

            // As in the perimeter loop, half a bar diameter is passed for the first leg and for
            // the closing top line at their shared corner.
            negLine = CurveUtils.LenthenCurve(negLine, _rebarType.BarDiameter / 2, 0);
            topLine = CurveUtils.LenthenCurve(topLine, 0, _rebarType.BarDiameter / 2);
            return new List<Curve> { negLine, bottomLine, posLine, topLine };
        }

        /// <summary>
        /// Получить совокупность линий П-образной формы с полками
        /// вверх в начале по расположению стержней
        /// </summary>
        /// <returns>Совокупность линий</returns>
        private List<Curve> GetUShapeVerCurveAtStartByBarPos()
        {
            (XYZ, XYZ, XYZ, XYZ) cornerPoints = GetStirrupCornerPoints();
            // Open U with the gap at the top: negative leg down, bottom, positive leg up.
            Curve negLine, bottomLine, posLine;

            try
            {
                negLine = LineUtils.NewLineBound(cornerPoints.Item1, cornerPoints.Item2);
                bottomLine = LineUtils.NewLineBound(cornerPoints.Item2, cornerPoints.Item3);
                posLine = LineUtils.NewLineBound(cornerPoints.Item3, cornerPoints.Item4);
            }
            catch (Exception)
            {
                return null;
            }

            if (_rebarStartHook != "-1")
            {
                negLine = CurveUtils.LenthenCurve(negLine, _rebarType.BarDiameter / 2, 0);
            }

            if (_rebarEndHook != "-1")
            { 
                posLine = CurveUtils.LenthenCurve(posLine, 0, _rebarType.BarDiameter / 2);
            }

            return new List<Curve> { negLine, bottomLine, posLine }; 
        }

        /// <summary>
        /// Получить совокупность линий П-образной формы с полками
        /// вниз в начале по расположению стержней
        /// </summary>
        /// <returns>Совокупность линий</returns>
        private List<Curve> GetUShapeVerInverseCurveAtStartByBarPos()
        {
            (XYZ, XYZ, XYZ, XYZ) cornerPoints = GetStirrupCornerPoints();
            // Inverted U with the gap at the bottom: up the positive leg, along the top back to
            // the negative side, then down the negative leg.
            Curve negLine, bottomLine, posLine;

            try
            {
                negLine = LineUtils.NewLineBound(cornerPoints.Item3, cornerPoints.Item4);
                bottomLine = LineUtils.NewLineBound(cornerPoints.Item4, cornerPoints.Item1);
                posLine = LineUtils.NewLineBound(cornerPoints.Item1, cornerPoints.Item2);
            }
            catch (Exception)
            {
                return null;
            }

            if (_rebarStartHook != "-1")
            {
                negLine = CurveUtils.LenthenCurve(negLine, _rebarType.BarDiameter / 2, 0);
            }

            if (_rebarEndHook != "-1")
            {
                posLine = CurveUtils.LenthenCurve(posLine, 0, _rebarType.BarDiameter / 2);
            }

            return new List<Curve> { negLine, bottomLine, posLine };
        }

        /// <summary>
        /// Получить совокупность линий I-образной формы в начале по расположению стержней
        /// </summary>
        /// <returns>Совокупность линий</returns>
        private Curve GetIShapeCurveAtStartByBarPos()
        {
            (XYZ, XYZ, XYZ, XYZ) cornerPoints = GetStirrupCornerPoints();
            Curve mainLine;

            try
            {
                // A single straight line along the positive leg from its bottom to its top; the
                // hook ids decide whether each end is lengthened by half a bar.
                mainLine = LineUtils.NewLineBound(cornerPoints.Item3, cornerPoints.Item4);
            }
            catch (Exception)
            {
                return null;
            }

            if (_rebarStartHook != "-1")
            {
                mainLine = CurveUtils.LenthenCurve(mainLine, _rebarType.BarDiameter / 2, 0);
            }

            if (_rebarEndHook != "-1")
            {
                mainLine = CurveUtils.LenthenCurve(mainLine, 0, _rebarType.BarDiameter / 2);
            }

            return mainLine;
        }

        /// <summary>
        /// Получить совокупность линий хомутов с параметрами установки
        /// </summary>
        /// <returns>Совокупность линий хомутов с параметрами установки</returns>
        public (List<List<List<Curve>>>, List<int>, List<double>, List<bool>) GetStirrupCurvesLayoutData()
        {
            // Builds the start shape, then applies one of three spacing schemes, and finally
            // copies the shape to each group's start offset. The output is curves per layer, group
            // and segment, plus per-group count, spacing and side flag.
            var curveByShape = new List<List<Curve>>();

            // OShape uses the outline loops for Perimeter and the bar-fitted loop otherwise;
            // UShape, UShapeInverted and IShape build only for non-Perimeter rows, so for
            // Perimeter and for other shapes the list stays empty and the output has no curves.
            switch (_barShape)
            {
                case BarShape.OShape:
                    if(_refBars == RowPosition.Perimeter)
                    {
                        curveByShape = GetOShapeCurvesAtStartByPerimeter();
                    }
                    else
                    {
                        curveByShape = new List<List<Curve>> { GetOShapeCurveAtStartByBarPos() };
                    }
                    break;
                case BarShape.UShape:
                    if(_refBars != RowPosition.Perimeter)
                    {
                        curveByShape = new List<List<Curve>> { GetUShapeVerCurveAtStartByBarPos() };
                    }
                    break;
                case BarShape.UShapeInverted:
                    if (_refBars != RowPosition.Perimeter)
                    {
                        curveByShape = new List<List<Curve>> { GetUShapeVerInverseCurveAtStartByBarPos() };
                    }
                    break;
                case BarShape.IShape:
                    if (_refBars != RowPosition.Perimeter)
                    {
                        var iShapeCurve = GetIShapeCurveAtStartByBarPos();
                        // A null I-line is wrapped as a null layer so the check below catches it.
                        curveByShape = new List<List<Curve>> { iShapeCurve != null ? new List<Curve> { iShapeCurve } : null };
                    }
                    break;
                default:
                    break;
            }

            // A null layer from any builder returns four empty lists.
            if(curveByShape.Exists(x => x == null))
            {
                return (new List<List<List<Curve>>>(), new List<int>(), new List<double>(), new List<bool>());
            }

            // The lists are parallel: entry i of each describes group i, namely its offset along
            // the axis, count, spacing and side.
            var stirrupLayouts = new List<double>();
            var stirrupCounts = new List<int>();
            var distBetween = new List<double>();
            var barsOnNormalSide = new List<bool>();
            // Groups are offset along the handle direction by default; the single-bar branch may
            // flip it.
            var offsetVector = _handleDirect;

            if(_layoutType == BarLayoutType.OneBar)
            {
                double limitDist;
                double stirrupCount;
                // OneBar with _l1 equal to 1 puts one group at the start offset; otherwise the
                // shape is moved to the far end and the group is measured back from there.
                if (DoubleUtilities.IsDoublesEqual(_l1, 1))
                {
                    stirrupLayouts.Add(_startOffset);
                    barsOnNormalSide.Add(true);
                }
                else
                {
                    foreach (var crvLayer in curveByShape)
                    {
                        if(curveByShape.Count > 1)
                        {
                            for (int i = 0; i < crvLayer.Count; i++)
                            {
                                // With several layers the move is shortened by layer count times
                                // bar diameter, 2d for a web and flange pair, so the flange loop,
                                // already 2d ahead, lands at the full length.
                                crvLayer[i] = CurveShapeGenerator.OffsetCurveByDirection(crvLayer[i], offsetVector, _beamLengthShort - curveByShape.Count * _rebarType.BarDiameter);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < crvLayer.Count; i++)
                            {
                                crvLayer[i] = CurveShapeGenerator.OffsetCurveByDirection(crvLayer[i], offsetVector, _beamLengthShort);
                            }
                        }
                    }

                    // The end offset is then applied against the axis direction, and the group is
                    // flagged as not on the normal side.
                    stirrupLayouts.Add(_endOffset);
                    offsetVector = _handleDirect.Negate();
                    barsOnNormalSide.Add(false);
                }

                // Count over the free length: length 6.0, offsets 0.05 each and step 0.2 give 5.9
                // / 0.2 = 29.5, rounded up to 30; a zero step gives 1. No spacing entry is added
                // for this scheme.
                limitDist = _beamLengthShort - _startOffset - _endOffset;
                stirrupCount = !DoubleUtilities.IsZero(_step2) ? Math.Ceiling(limitDist / _step2) : 1;
                stirrupCounts.Add(ConvertDoubleToInt32(stirrupCount));
            }

            else if(_layoutType == BarLayoutType.ThreeSteps)
            {
                // Nominal block lengths are fractions of the zone length, with the first and third
                // net of their end offsets.
                double layoutLenthWithoutOffsets = _beamLengthShort - _startOffset - _endOffset;
                double distForFirstBlock = _beamLengthShort * _l1 - _startOffset;
                double distForSecondBlock = _beamLengthShort * _l2;
                double distForThirdBlock = _beamLengthShort * _l3 - _endOffset;

                // All three fractions non-zero: the end blocks are sized first and the middle
                // block gets what is left.
                if (!DoubleUtilities.IsZero(_l1) && !DoubleUtilities.IsZero(_l2) && !DoubleUtilities.IsZero(_l3))
                {
                    // Rounding to four decimals before Math.Ceiling keeps floating noise such as
                    // 14.00000001 from adding a stirrup.
                    double stirrCountFirst = Math.Ceiling(Math.Round(distForFirstBlock / _step1, 4));
                    double stirrCountThird = Math.Ceiling(Math.Round(distForThirdBlock / _step3, 4));

                    // Actual end block lengths are whole steps, so they equal or exceed the
                    // nominal ones; a zero step keeps the nominal length.
                    double firstBlockLenActual = !DoubleUtilities.IsZero(_step1) ? _step1 * stirrCountFirst : distForFirstBlock;
                    double thirdBlockLenActual = !DoubleUtilities.IsZero(_step3) ? _step3 * stirrCountThird : distForThirdBlock;
                    double distForSecondBlockActual = _beamLengthShort - 
                        (!DoubleUtilities.IsZero(_step1) ? firstBlockLenActual + _startOffset : firstBlockLenActual) - 
                        (!DoubleUtilities.IsZero(_step3) ? thirdBlockLenActual + _endOffset : thirdBlockLenActual);

                    double stirrCountSecond = Math.Round(distForSecondBlockActual / _step2, 4);
                    // An end block with n steps holds n + 1 stirrups.
                    int firstBlockCount = !DoubleUtilities.IsZero(_step1) ? ConvertDoubleToInt32(stirrCountFirst) + 1 : 1;
                    // A whole count of k steps gives k - 1 stirrups; a fraction goes through
                    // Convert.ToInt32, which rounds to nearest with ties to even, so 14.5 gives 14
                    // and 14.7 gives 15. Worked case: length 6.0, fractions 0.25/0.5/0.25, offsets
                    // 0.05, steps 0.1/0.2/0.1 give end blocks of 15 steps, 16 stirrups and 1.5
                    // length, and a middle of 2.9 length, 14.5 steps, 14 stirrups.
                    int secondBlockCount = !DoubleUtilities.IsZero(_step2) ? ConvertDoubleToInt32(Math.Ceiling(stirrCountSecond)) == stirrCountSecond ? 
                        ConvertDoubleToInt32(stirrCountSecond) - 1 : ConvertDoubleToInt32(stirrCountSecond) : 1;
                    int thirdBlockCount = !DoubleUtilities.IsZero(_step3) ? ConvertDoubleToInt32(stirrCountThird) + 1 : 1;

                    // The middle span covered by its stirrups is (count - 1) steps, and the
                    // remainder becomes gaps at both sides; in the example 13 × 0.2 = 2.6, leaving
                    // 0.3.
                    double distForSecondBlockGeom = !DoubleUtilities.IsZero(_step2) ? _step2 * (secondBlockCount - 1) : distForSecondBlockActual;
                    double remainedLength = distForSecondBlockActual - distForSecondBlockGeom;

                    // If half the remainder is shorter than an end step and the remainder fits
                    // within one middle step, one middle stirrup is dropped to widen the gaps; in
                    // the example 0.15 is not below 0.1, so nothing changes.
                    if(remainedLength / 2 < _step1 || remainedLength / 2 < _step3)
                    {
                        if(remainedLength <= _step2)
                        {
                            secondBlockCount--;
                            distForSecondBlockGeom = _step2 * (secondBlockCount - 1);
                        }               
                    }

                    double firstOffset = _startOffset;
                    // The middle group starts after the start offset, the first block and half the
                    // remainder: 0.05 + 1.5 + 0.15 = 1.7, so it ends at 4.3.
                    double sndOffset = _startOffset + firstBlockLenActual + (distForSecondBlockActual - distForSecondBlockGeom) / 2;
                    if (curveByShape.Count > 1)
                    {
                        // With several layers it moves back by (count / 2) bar diameters using
                        // integer division, one diameter for two layers.
                        sndOffset = _startOffset + firstBlockLenActual + (distForSecondBlockActual - distForSecondBlockGeom) / 2 - curveByShape.Count / 2 * _rebarType.BarDiameter;
                    }
                    // The third group's offset is measured from the start along the same
                    // direction, 6.0 - 0.05 = 5.95 in the example, and its side flag is false.
                    double thirdOffset = curveByShape.Count == 1 ? _beamLengthShort - _endOffset : _beamLengthShort - _endOffset - curveByShape.Count * _rebarType.BarDiameter;

                    // Groups with no stirrups are left out of every list, so the parallel lists
                    // stay aligned.
                    if(firstBlockCount > 0)
                    {
                        stirrupCounts.Add(firstBlockCount);
                        stirrupLayouts.Add(firstOffset);
                        barsOnNormalSide.Add(true);
                        distBetween.Add(_step1);
                    }

                    if(secondBlockCount > 0)
                    {
                        stirrupCounts.Add(secondBlockCount);
                        stirrupLayouts.Add(sndOffset);
                        barsOnNormalSide.Add(true);
                        distBetween.Add(_step2);
                    }

                    if(thirdBlockCount > 0)
                    {
                        stirrupCounts.Add(thirdBlockCount);
                        stirrupLayouts.Add(thirdOffset);
                        barsOnNormalSide.Add(false);
                        distBetween.Add(_step3);
                    }

                }
                else if (DoubleUtilities.IsDoublesEqual(_l1, 1))
                {
                    // Only the first fraction is 1: with several layers the length becomes the
                    // zone minus both offsets, less layer count times bar diameter.
                    if (curveByShape.Count != 1)
                    {
                        distForFirstBlock = (layoutLenthWithoutOffsets - curveByShape.Count * _rebarType.BarDiameter) * _l1;
                    }

                    // If the steps are not whole, ceil(steps) stirrups start at the start offset
                    // and one extra stirrup with zero spacing sits at the far end; 5.95 / 0.2 =
                    // 29.75 gives 30 plus one.
                    if(Math.Ceiling(Math.Round(distForFirstBlock / _step1, 4)) != Math.Round(distForFirstBlock / _step1, 4))
                    {
                        double stirrCountFirst = Math.Ceiling(Math.Round(distForFirstBlock / _step1, 4));
                        int firstBlockCount = !DoubleUtilities.IsZero(_step1) ? ConvertDoubleToInt32(stirrCountFirst) : 1;
                        int sndBlockCount = 1;

                        double firstOffset = _startOffset;
                        double sndOffset = curveByShape.Count == 1 ? _beamLengthShort - _endOffset : _beamLengthShort - _endOffset - curveByShape.Count * _rebarType.BarDiameter;

                        stirrupCounts.Add(firstBlockCount);
                        stirrupCounts.Add(sndBlockCount);
                        stirrupLayouts.Add(firstOffset);
                        stirrupLayouts.Add(sndOffset);
                        barsOnNormalSide.Add(true);
                        barsOnNormalSide.Add(false);
                        distBetween.Add(_step1);
                        distBetween.Add(0);
                    }
                    else
                    {
                        // Whole steps: n steps give n + 1 stirrups from the start offset and no
                        // extra group.
                        double stirrCountFirst = Math.Ceiling(Math.Round(distForFirstBlock / _step1, 4));
                        int firstBlockCount = !DoubleUtilities.IsZero(_step1) ? ConvertDoubleToInt32(stirrCountFirst) + 1 : 1;

                        double firstOffset = _startOffset;
                        stirrupCounts.Add(firstBlockCount);
                        stirrupLayouts.Add(firstOffset);
                        barsOnNormalSide.Add(true);
                        distBetween.Add(_step1);
                    }
                }
                else if (DoubleUtilities.IsDoublesEqual(_l2, 1))
                {
                    // Same scheme as the branch above, with the second fraction and step.
                    if (curveByShape.Count != 1)
                    {
                        distForSecondBlock = (layoutLenthWithoutOffsets - curveByShape.Count * _rebarType.BarDiameter) * _l2;
                    }

                    if (Math.Ceiling(Math.Round(distForSecondBlock / _step2, 4)) != Math.Round(distForSecondBlock / _step2, 4))
                    {
                        double stirrCountFirst = Math.Ceiling(Math.Round(distForSecondBlock / _step2, 4));
                        int firstBlockCount = !DoubleUtilities.IsZero(_step2) ? ConvertDoubleToInt32(stirrCountFirst) : 1;
                        int sndBlockCount = 1;

                        double firstOffset = _startOffset;
                        double sndOffset = curveByShape.Count == 1 ? _beamLengthShort - _endOffset : _beamLengthShort - _endOffset - curveByShape.Count * _rebarType.BarDiameter;

                        stirrupCounts.Add(firstBlockCount);
                        stirrupCounts.Add(sndBlockCount);
                        stirrupLayouts.Add(firstOffset);
                        stirrupLayouts.Add(sndOffset);
                        barsOnNormalSide.Add(true);
                        barsOnNormalSide.Add(false);
                        distBetween.Add(_step2);
                        distBetween.Add(0);
                    }
                    else
                    {
                        double stirrCountFirst = Math.Ceiling(Math.Round(distForSecondBlock / _step2, 4));
                        int firstBlockCount = !DoubleUtilities.IsZero(_step2) ? ConvertDoubleToInt32(stirrCountFirst) + 1 : 1;

                        double firstOffset = _startOffset;
                        stirrupCounts.Add(firstBlockCount);
                        stirrupLayouts.Add(firstOffset);
                        barsOnNormalSide.Add(true);
                        distBetween.Add(_step2);
                    }
                }
                else if (DoubleUtilities.IsDoublesEqual(_l3, 1))
                {
                    // Same scheme again, with the third fraction and step.
                    if (curveByShape.Count != 1)
                    {
                        distForThirdBlock = (layoutLenthWithoutOffsets - curveByShape.Count * _rebarType.BarDiameter) * _l3;
                    }

                    if (Math.Ceiling(Math.Round(distForThirdBlock / _step3, 4)) != Math.Round(distForThirdBlock / _step3, 4))
                    {
                        double stirrCountFirst = Math.Ceiling(Math.Round(distForThirdBlock / _step3, 4));
                        int firstBlockCount = !DoubleUtilities.IsZero(_step3) ? ConvertDoubleToInt32(stirrCountFirst) : 1;
                        int sndBlockCount = 1;

                        double firstOffset = _startOffset;
                        double sndOffset = curveByShape.Count == 1 ? _beamLengthShort - _endOffset : _beamLengthShort - _endOffset - curveByShape.Count * _rebarType.BarDiameter;

                        stirrupCounts.Add(firstBlockCount);
                        stirrupCounts.Add(sndBlockCount);
                        stirrupLayouts.Add(firstOffset);
                        stirrupLayouts.Add(sndOffset);
                        barsOnNormalSide.Add(true);
                        barsOnNormalSide.Add(false);
                        distBetween.Add(_step3);
                        distBetween.Add(0);
                    }
                    else
                    {
                        double stirrCountFirst = Math.Ceiling(Math.Round(distForThirdBlock / _step3, 4));
                        int firstBlockCount = !DoubleUtilities.IsZero(_step3) ? ConvertDoubleToInt32(stirrCountFirst) + 1 : 1;

                        double firstOffset = _startOffset;
                        stirrupCounts.Add(firstBlockCount);
                        stirrupLayouts.Add(firstOffset);
                        barsOnNormalSide.Add(true);
                        distBetween.Add(_step3);
                    }
                }
                else if (DoubleUtilities.IsZero(_l1))
                {
                    // First fraction zero: the second block runs from the start and the third from
                    // the far end, each rounded up to a whole number of steps.
                    double stirrCountExactSecond = Math.Ceiling(Math.Round((distForSecondBlock - _startOffset) / _step2, 4));
                    double distForSecondBlockActual = !DoubleUtilities.IsZero(_step2) ? _step2 * stirrCountExactSecond : distForSecondBlock;

                    double stirrCountExactThird = Math.Ceiling(Math.Round((_beamLengthShort - distForSecondBlockActual - _endOffset) / _step3, 4));

                    // The extra +1 stirrup goes to the block with the finer step. With length 6.0,
                    // half fractions, 0.05 offsets and steps 0.2 and 0.1, the second block gets 15
                    // stirrups and the third ceil(29.5) + 1 = 31.
                    int firstBlockCount = !DoubleUtilities.IsZero(_step2) ? _step2 >= _step3 ? ConvertDoubleToInt32(stirrCountExactSecond) : ConvertDoubleToInt32(stirrCountExactSecond) + 1 : 1;
                    int sndBlockCount = !DoubleUtilities.IsZero(_step3) ? _step2 >= _step3 ? ConvertDoubleToInt32(stirrCountExactThird) + 1 : ConvertDoubleToInt32(stirrCountExactThird) : 1;

                    double firstOffset = _startOffset;
                    double sndOffset = curveByShape.Count == 1 ? _beamLengthShort - _endOffset : _beamLengthShort - _endOffset - curveByShape.Count * _rebarType.BarDiameter;

                    stirrupCounts.Add(firstBlockCount);
                    stirrupCounts.Add(sndBlockCount);
                    stirrupLayouts.Add(firstOffset);
                    stirrupLayouts.Add(sndOffset);
                    barsOnNormalSide.Add(true);
                    barsOnNormalSide.Add(false);
                    distBetween.Add(_step2);
                    distBetween.Add(_step3);
                }
                else if (DoubleUtilities.IsZero(_l2))
                {
                    // Second fraction zero: the same two-block scheme using the first and third
                    // steps.
                    double stirrCountExactFirst = Math.Ceiling(Math.Round(distForFirstBlock / _step1, 4));
                    double distForFirstBlockActual = !DoubleUtilities.IsZero(_step1) ? _step1 * stirrCountExactFirst : distForFirstBlock;

                    double stirrCountExactThird = Math.Ceiling(Math.Round((_beamLengthShort - distForFirstBlockActual - _endOffset) / _step3, 4));

                    int firstBlockCount = !DoubleUtilities.IsZero(_step1) ? _step1 >= _step3 ? ConvertDoubleToInt32(stirrCountExactFirst) : ConvertDoubleToInt32(stirrCountExactFirst) + 1 : 1;
                    int sndBlockCount = !DoubleUtilities.IsZero(_step3) ? _step1 >= _step3 ? ConvertDoubleToInt32(stirrCountExactThird) + 1 : ConvertDoubleToInt32(stirrCountExactThird) : 1;

                    double firstOffset = _startOffset;
                    double sndOffset = curveByShape.Count == 1 ? _beamLengthShort - _endOffset : _beamLengthShort - _endOffset - curveByShape.Count * _rebarType.BarDiameter;

                    stirrupCounts.Add(firstBlockCount);
                    stirrupCounts.Add(sndBlockCount);
                    stirrupLayouts.Add(firstOffset);
                    stirrupLayouts.Add(sndOffset);
                    barsOnNormalSide.Add(true);
                    barsOnNormalSide.Add(false);
                    distBetween.Add(_step1);
                    distBetween.Add(_step3);
                }
                else
                {
                    // Reached only when no fraction is 1 and the first two are non-zero, so the
                    // third fraction is zero; the second step then fills the rest from the far
                    // end.
                    double stirrCountExactFirst = Math.Ceiling(Math.Round(distForFirstBlock / _step1, 4));
                    double distForFirstBlockActual = !DoubleUtilities.IsZero(_step1) ? _step1 * stirrCountExactFirst : distForFirstBlock;

                    double stirrCountExactThird = Math.Ceiling(Math.Round((_beamLengthShort - distForFirstBlockActual - _endOffset) / _step2, 4));

                    int firstBlockCount = !DoubleUtilities.IsZero(_step1) ? _step1 >= _step2 ? ConvertDoubleToInt32(stirrCountExactFirst) : ConvertDoubleToInt32(stirrCountExactFirst) + 1 : 1;
                    int sndBlockCount = !DoubleUtilities.IsZero(_step2) ? _step1 >= _step2 ? ConvertDoubleToInt32(stirrCountExactThird) + 1 : ConvertDoubleToInt32(stirrCountExactThird) : 1;

                    double firstOffset = _startOffset;
                    double sndOffset = curveByShape.Count == 1 ? _beamLengthShort - _endOffset : _beamLengthShort - _endOffset - curveByShape.Count * _rebarType.BarDiameter;

                    stirrupCounts.Add(firstBlockCount);
                    stirrupCounts.Add(sndBlockCount);
                    stirrupLayouts.Add(firstOffset);
                    stirrupLayouts.Add(sndOffset);
                    barsOnNormalSide.Add(true);
                    barsOnNormalSide.Add(false);
                    distBetween.Add(_step1);
                    distBetween.Add(_step2);
                }
            }
            else
            {
                // Other layout types: each end zone is the larger of its offset and its fraction
                // of the length, and stirrups at the second step fill the gap between them.
                double offsetFirstRow = _startOffset >= _beamLengthShort * _l1 ? _startOffset : _beamLengthShort * _l1;
                double offsetSecondRow = _endOffset >= _beamLengthShort * _l3 ? _endOffset : _beamLengthShort * _l3;
                double distBetweenFactual = _beamLengthShort - offsetFirstRow - offsetSecondRow;
                double stirrCountByDist = Math.Ceiling(Math.Round(distBetweenFactual / _step2, 4));

                // A non-whole step count either centres the group or adds one end stirrup.
                if (Math.Ceiling(Math.Round(distBetweenFactual / _step2, 4)) != Math.Round(distBetweenFactual / _step2, 4))
                {
                    if (_centered)
                    {
                        // Centred: ceil(steps) stirrups span (count - 1) steps and the leftover is
                        // split evenly; a gap of 5.0 with step 0.3 gives 17 stirrups spanning 4.8,
                        // starting 0.1 after the first zone.
                        int firstRowStirrCount = ConvertDoubleToInt32(stirrCountByDist);
                        double distBetweenGeom = (stirrCountByDist - 1) * _step2;
                        double firstOffset = offsetFirstRow + (distBetweenFactual - distBetweenGeom) / 2;
                        stirrupLayouts.Add(firstOffset);
                        stirrupCounts.Add(firstRowStirrCount);
                        barsOnNormalSide.Add(true);
                        distBetween.Add(_step2);
                    }
                    else
                    {
                        // Not centred: ceil(steps) stirrups from the first zone plus one stirrup
                        // with zero spacing at the far end; with several layers that end stirrup
                        // is placed from _endOffset less layer count times bar diameter.
                        int firstRowStirrCount = ConvertDoubleToInt32(stirrCountByDist);
                        int sndRowStirrCount = 1;
                        double firstOffset = offsetFirstRow;
                        double sndOffset = curveByShape.Count == 1 ? _beamLengthShort - offsetSecondRow : _beamLengthShort - _endOffset - curveByShape.Count * _rebarType.BarDiameter;
                        stirrupCounts.Add(firstRowStirrCount);
                        stirrupCounts.Add(sndRowStirrCount);
                        stirrupLayouts.Add(firstOffset);
                        stirrupLayouts.Add(sndOffset);
                        barsOnNormalSide.Add(true);
                        barsOnNormalSide.Add(false);
                        distBetween.Add(_step2);
                        distBetween.Add(0);
                    }
                }
                else
                {
                    // Here the step count is whole, so the group gets one stirrup more than steps,
                    // one at each end of the gap.
                    double stirrCountByDistActual = Math.Ceiling(Math.Round(distBetweenFactual / _step2, 4));
                    int firstRowStirrCount = stirrCountByDistActual == Math.Round(distBetweenFactual / _step2, 4) ? ConvertDoubleToInt32(stirrCountByDistActual) + 1 : ConvertDoubleToInt32(stirrCountByDistActual);
                    double firstOffset = offsetFirstRow;
                    stirrupLayouts.Add(firstOffset);
                    stirrupCounts.Add(firstRowStirrCount);
                    barsOnNormalSide.Add(true);
                    distBetween.Add(_step2);
                }
            }

            // Each layer is copied once per group by moving its curves by the group offset along
            // offsetVector.
            List<List<List<Curve>>> outputArray = new List<List<List<Curve>>>();
            foreach(var curveLayer in curveByShape)
            {
                var completeLayerSet = new List<List<Curve>>();
                for(int i = 0; i < stirrupLayouts.Count; i++)
                {
                    var layerSet = new List<Curve>();
                    for (int j = 0; j < curveLayer.Count; j++)
                    {
                        var movedLine = CurveShapeGenerator.OffsetCurveByDirection(curveLayer[j], offsetVector, stirrupLayouts[i]);
                        layerSet.Add(movedLine);
                    }

                    // A group is kept when its count is positive, or for OneBar when _l2 is
                    // non-zero.
                    if((stirrupCounts.Count != 0 && stirrupCounts[i] > 0) || 
                        _layoutType == BarLayoutType.OneBar && !DoubleUtilities.IsZero(_l2))
                    {
                        completeLayerSet.Add(layerSet);
                    }
                }
                outputArray.Add(completeLayerSet);
            }

            return (outputArray, stirrupCounts, distBetween, barsOnNormalSide);
        }

        /// <summary>
        /// Метод конвертирующий данные типа double в int с учетом исключения о переполнении
        /// </summary>
        /// <param name="val">Значение на вход</param>
        /// <returns>Значение на выход</returns>
        private int ConvertDoubleToInt32(double val)
        {
            try
            {
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes
                // 2 and 3.5 becomes 4.
                return Convert.ToInt32(val);
            }
            catch (OverflowException)
            {
                // Overflow, including infinity or NaN from dividing by a zero step, yields 0.
                return 0;
            }
        }

        /// <summary>
        /// Проверить положение резатней у начала в соответствии с расположением стержней
        /// по типу сечения
        /// </summary>
        /// <param name="barDiam">Диаметр стержня хомутов</param>
        /// <param name="bendRad">Радиус по хомуту</param>
        /// <param name="distByFirstBar">Расстояние от нуля до первого стержня</param>
        /// <param name="distBySecondBar">Расстояние от нуля до второго стержня</param>
        /// <param name="height">Высота сечения</param>
        /// <param name="centerPt">Центральная точка</param>
        private (double, XYZ) CheckStirrupPtPosByBeamType(double barDiam, double bendRad, 
            double distByFirstBar, double distBySecondBar, double height, XYZ centerPt)
        {
            // Decides for L and inverted T sections whether the stirrup stays at full depth or
            // drops to the flange depth; LRight tests negative bar offsets against a web limit and
            // also shifts the centre sideways.
            if(_beamType == SectionShape.LRight)
            {
                double sideOffset = (_width - _webWidth) / 2;
                // For web width 0.3, cover 0.03, d 0.01 and bend radius 0.02 the limit is 0.15 -
                // 0.06 = 0.09, so a bar at -0.12 exceeds it.
                double maxLeftDist = Math.Round(_webWidth / 2 - _rightCover - barDiam - bendRad, 4);

                if( (distByFirstBar < 0 && Math.Abs(Math.Round(distByFirstBar, 4)) > maxLeftDist)||
                    (distBySecondBar < 0 && Math.Abs(Math.Round(distBySecondBar, 4)) > maxLeftDist) ||
                    _refBars is RowPosition.SeatTop1 or RowPosition.SeatTop2 or RowPosition.SeatTop3)
                {
                    // The height becomes the flange height, and the centre drops by half the
                    // height difference to flange mid-depth above the bottom face; seat-top rows
                    // always take this path.
                    height = _flangeHeight;
                    centerPt = PointUtils.OffsetPoint(centerPt, _height / 2 - _flangeHeight / 2, _normal.Negate());
                }
                // For LRight the centre is shifted by half the width difference along the facing
                // direction in every case; LLeft mirrors this.
                centerPt = PointUtils.OffsetPoint(centerPt, sideOffset, _facingDirect);
            }
            else if(_beamType == SectionShape.LLeft)
            {
                double sideOffset = (_width - _webWidth) / 2;
                double maxRightDist = Math.Round(_webWidth / 2 - _leftCover - barDiam - bendRad, 4);

                if ((distByFirstBar > 0 && Math.Abs(Math.Round(distByFirstBar, 4)) > maxRightDist) ||
                    (distBySecondBar > 0 && Math.Abs(Math.Round(distBySecondBar, 4)) > maxRightDist) ||
                    _refBars is RowPosition.SeatTop1 or RowPosition.SeatTop2 or RowPosition.SeatTop3)
                {
                    height = _flangeHeight;
                    centerPt = PointUtils.OffsetPoint(centerPt, _height / 2 - _flangeHeight / 2, _normal.Negate());
                }

                centerPt = PointUtils.OffsetPoint(centerPt, sideOffset, _facingDirect.Negate());
            }
            else if(_beamType == SectionShape.TInvertSym)
            {
                // TInvertSym checks both sides, non-negative offsets against the left-cover limit
                // and negative ones against the right-cover limit, with no sideways shift.
                double maxLeftDist = Math.Round(_webWidth / 2 - _leftCover - barDiam - bendRad, 4);
                double maxRightDist = Math.Round(_webWidth / 2 - _rightCover - barDiam - bendRad, 4);

                var firstRowPosCheck = distByFirstBar >= 0 ? Math.Abs(Math.Round(distByFirstBar, 4)) > maxLeftDist : 
                    Math.Abs(Math.Round(distByFirstBar, 4)) > maxRightDist;

                var secondRowPosCheck = distBySecondBar >= 0 ? Math.Abs(Math.Round(distBySecondBar, 4)) > maxLeftDist :
                    Math.Abs(Math.Round(distBySecondBar, 4)) > maxRightDist;

                if (firstRowPosCheck || secondRowPosCheck || _refBars is RowPosition.SeatTop1 or 
                    RowPosition.SeatTop2 or RowPosition.SeatTop3)
                {
                    height = _flangeHeight;
                    centerPt = PointUtils.OffsetPoint(centerPt, _height / 2 - _flangeHeight / 2, _normal.Negate());
                }
            }

            // Other section types return the height and centre unchanged.
            return (height, centerPt);
        }

        /// <summary>
        /// Скорректировать ширину положения стержня по меньшему максимальному защитному слою
        /// </summary>
        /// <param name="pt1">Контрольная точка 1</param>
        /// <param name="pt2">Контрольная точка 2</param>
        /// <param name="pt3">Контрольная точка 3</param>
        /// <param name="pt4">Контрольная точка 4</param>
        /// <param name="height">Высота сечения</param>
        /// <returns>Новое расположение точек и хомута</returns>
        private (XYZ, XYZ, XYZ, XYZ) AdjustStirrupWidthByCover(XYZ pt1, XYZ pt2, XYZ pt3, XYZ pt4, double height)
        {
            // Moves the legs to the cover lines when the spare width per side is within what a
            // thicker bar type would take; curDist is the current outer width, leg-to-leg distance
            // plus one bar diameter.
            double curDist = Math.Round(PointUtils.GetDistance(pt1, pt4, 0) + _rebarType.BarDiameter, 4);
            // Available width is the web width less covers when the height is still the full
            // section height on a non-rectangular section, otherwise the full width less covers;
            // actualDist is half the spare.
            double actualDist = (((height == _height && _beamType != SectionShape.Rect) ? Math.Round(_webWidth - _leftCover - _rightCover, 4) :
                Math.Round(_width - _leftCover - _rightCover, 4)) - curDist) / 2;
            // Tolerance per side is half the bend diameter difference plus the bar diameter
            // difference between the largest and the current bar type.
            double maxDist = (_rebarTypeMax.StirrupTieBendDiameter - _rebarType.StirrupTieBendDiameter) / 2 + (_rebarTypeMax.BarDiameter - _rebarType.BarDiameter);

            // Width 0.3 and covers 0.03 give 0.24; an outer width of 0.22 leaves 0.01 per side;
            // bar types 0.012 and 0.008 with bends 0.05 and 0.032 allow 0.013, so each leg moves
            // out 0.01. A negative spare is also within the tolerance and moves the legs inward.
            if (actualDist <= maxDist)
            {
                pt1 = PointUtils.OffsetPoint(pt1, actualDist, _facingDirect.Negate());
                pt2 = PointUtils.OffsetPoint(pt2, actualDist, _facingDirect.Negate());
                pt3 = PointUtils.OffsetPoint(pt3, actualDist, _facingDirect);
                pt4 = PointUtils.OffsetPoint(pt4, actualDist, _facingDirect);
            }

            return (pt1, pt2, pt3, pt4);
        }
    }
}
