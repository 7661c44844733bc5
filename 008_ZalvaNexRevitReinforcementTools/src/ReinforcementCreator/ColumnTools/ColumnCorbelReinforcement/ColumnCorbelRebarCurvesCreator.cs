/*
 * Builds the centreline curves for one row of reinforcement in a corbel that sticks out of a Revit
 * column, with an option for a second, mirrored corbel on the opposite side of the column. The
 * constructor copies the covers, row settings and corbel geometry into fields.
 * GetMultipleCurvesGrouped, the only public method, calls GetMultiOriginCurves. That method first
 * calls GetOriginCurveByBarType to build one polyline for the selected row type, then copies it
 * along the corbel length, width or height, then regroups the result through CurveShapeGenerator.
 * GetOriginCurveByBarType writes _totalWidth and may shorten _l1, so it has to run before the
 * spreading and adjustment steps read those fields.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.ColumnTools.ColumnCorbelReinforcement
{
    /// <summary>
    /// Each instance handles one row type of one corbel. Because the fields _l1, _count and
    /// _totalWidth change during a call, a second call starts from the values the first call left
    /// behind.
    /// </summary>
    public class ColumnCorbelRebarCurvesCreator
    {
        private readonly CorbelDataCollector _corbelData;
        private readonly ColumnDataCollector _columnData;
        private readonly RebarBarType _rebarType;

        /// <summary>
        /// The constructor adds half the bar diameter to every cover, so these values measure from
        /// a concrete face to the bar axis rather than to the bar surface.
        /// </summary>
        private readonly double _topCover;
        private readonly double _botCover;
        private readonly double _leftCover;
        private readonly double _rightCover;

        /// <summary>
        /// Chooses which of the Bar1 to Bar8 shapes GetOriginCurveByBarType builds, and how
        /// GetMultiOriginCurves repeats that shape.
        /// </summary>
        private readonly RowPosition _barType;
        /// <summary>
        /// Not readonly: the width and height spreads can reset it to 1 before they produce the
        /// copies.
        /// </summary>
        private int _count;
        /// <summary>
        /// The code measures FOffset back from the corbel front face and BOffset from the column
        /// face opposite the corbel. LOffset and ROffset run from the two ends of the corbel length
        /// along _handleDirect, and StartOffset and EndOffset run up from the bottom and down from
        /// the top.
        /// </summary>
        private readonly double _fOffset;
        private readonly double _bOffset;
        private readonly double _lOffset;
        private readonly double _rOffset;
        private readonly double _botOffset;
        private readonly double _topOffset;
        /// <summary>
        /// Not readonly: Bar1 and Bar4 lower it to the room left in the column behind the corbel.
        /// </summary>
        private double _l1;
        private readonly double _l2;

        private SectionShape _sectionType;
        private readonly XYZ _normal;
        private XYZ _facingDirect;
        private XYZ _handleDirect;
        private readonly double _height;
        private readonly double _heightShort;
        private readonly double _width;
        private readonly double _length;
        private readonly PositionName _pos;

        /// <summary>
        /// Corbel projection plus the column size, with the projection counted twice when _parallel
        /// is set. GetOriginCurveByBarType writes it and the later steps read it; until then it is
        /// zero.
        /// </summary>
        private double _totalWidth;
        /// <summary>
        /// When true, bars run across the whole column into a mirrored corbel on its far side, and
        /// many lengths use _totalWidth in place of _width plus an anchorage length.
        /// </summary>
        private bool _parallel;

        /// <summary>
        /// Only copies values. Nothing geometric is computed until GetMultipleCurvesGrouped is
        /// called, and the element argument is not stored.
        /// </summary>
        public ColumnCorbelRebarCurvesCreator(Element element, CorbelDataCollector corbelData, ColumnDataCollector columnData,
            ColumnCorbelItemInConfig rebarConfig, BeamCover covers, RebarBarType rebarType, bool parallel)
        {
            _corbelData = corbelData;
            _columnData = columnData;
            _rebarType = rebarType;

            _topCover = covers.Top + _rebarType.BarDiameter / 2;
            _botCover = covers.Bottom + _rebarType.BarDiameter / 2;
            _leftCover = covers.Left + _rebarType.BarDiameter / 2;
            _rightCover = covers.Right + _rebarType.BarDiameter / 2;

            _barType = rebarConfig.RowPos;
            _count = rebarConfig.Count;
            _fOffset = rebarConfig.FOffset;
            _bOffset = rebarConfig.BOffset;
            _lOffset = rebarConfig.LOffset;
            _rOffset = rebarConfig.ROffset;
            _botOffset = rebarConfig.StartOffset;
            _topOffset = rebarConfig.EndOffset;
            _l1 = rebarConfig.L1;
            _l2 = rebarConfig.L2;

            _sectionType = _corbelData.SectionType;
            _normal = _corbelData.Normal;
            _facingDirect = _corbelData.FacingDirect;
            _handleDirect = _corbelData.HandleDirect;
            _height = _corbelData.Height;
            _heightShort = corbelData.HeightShort;
            _width = _corbelData.Width;
            _length = _corbelData.Length;
            _pos = _corbelData.CorbelPos;

            _parallel = parallel;
        }


        /// <summary> Полечить линии расположения арматуры </summary>
        private List<Curve> GetOriginCurveByBarType()
        {
            // startPoint lies on the corbel face at the column and only supplies the corbel level
            // and the Bar6 origin. pointCenter is the reference for the other row types; every
            // branch offsets it by half the length, height or width to reach a corbel edge.
            var startPoint = _corbelData.GetFaceAtColumnCenterPoint();
            var pointCenter = _corbelData.GetFaceCenterPointByWidthHeightAtParam(0.5);
            var diam = _rebarType.BarDiameter;
            // Both Z values are rounded to five decimals before they are subtracted, so tiny
            // numeric noise does not shift the parameter along the column.
            var cheight = Math.Round(startPoint.Z, 5);
            var lcCol = _columnData.GetLocationCurve();
            var zbot = Math.Round(lcCol.GetEndPoint(0).Z, 5);
            var lenCol = lcCol.Length;
            // Gives how far along the column the corbel sits: a column 3000 long starting at Z 0
            // with the corbel at Z 1500 gives 0.5, and the column size is read at that height.
            var param = (cheight - zbot) / lenCol;

            // Reads the column dimension that lies along the corbel normal, which is its width if
            // the normal matches the column handle direction either way, otherwise its height.
            var size = _normal.IsVectorsEqualAnySide(_columnData.HandleDirect) ?
                _columnData.GetElementInstanceWidthAtParameter(param) :
                _columnData.GetElementInstanceHeightAtParameter(param);
            // With a corbel width of 400 and a column size of 500, this gives 900 for one corbel
            // or 1300 for a mirrored pair.
            _totalWidth = _parallel ? 2 * _width + size : _width + size;

            // Slope angle of a cut bottom: the height lost across the projection divided by the
            // projection. Dividing an offset by Math.Cos(ang) turns a clearance measured square to
            // the slope into the vertical or along-slope distance that gives it.
            var ang = Math.Atan((_height - _heightShort) / _width);

            // The cover on the column face opposite the corbel, chosen from the corbel position.
            // It limits how far an L1 leg can reach into the column.
            double backCov;
           
            if (_pos == PositionName.Top)
            {
                backCov = _botCover;
            }
            else if (_pos == PositionName.Right)
            {
                backCov = _leftCover;
            }
            else if (_pos == PositionName.Bottom)
            {
                backCov = _topCover;
            }
            else
            {
                backCov = _rightCover;
            }

            // The points form one chain in this order: startP1, startP2, endP1, endP2, startP4,
            // endP4. Each branch fills only the points its shape needs, and a segment is built
            // only when both of its ends are set.
            XYZ startP1 = null;
            XYZ startP2 = null;
            XYZ endP1 = null;
            XYZ endP2 = null;
            XYZ startP4 = null;
            XYZ endP4 = null;

            if (_barType == RowPosition.Bar1)
            {
                // True when the L2 anchorage ends inside the column before reaching the BOffset
                // clearance, so the bar can stay straight. Otherwise it runs to the far side and
                // turns down for the rest of the length.
                var isCheckPosL2 = _l2 <= size - _bOffset;
                XYZ startPcutBot = null;
                XYZ endPcutBot = null;

                // Moves to the corbel end at the start of its length. The row copies are later
                // stepped from here along _handleDirect.
                startP1 = pointCenter.OffsetPoint(_length / 2 , _handleDirect.Negate());

                if (_sectionType == SectionShape.Rect)
                {
                    // Example: a column size of 500 and a back cover of 40 limit L1 to 460. The
                    // clamped value is written back into the field.
                    if (_l1 > (size - backCov)) _l1 = size - backCov;
                    // Rect Bar1 is built from the bottom back end of a leg reaching L1 into the
                    // column: it runs forward to the front clearance, then up to the top
                    // clearance.
                    startP1 = startP1.OffsetPoint(_height / 2 - _botOffset - diam / 2, _facingDirect.Negate());
                    startP1 = startP1.OffsetPoint(_width / 2 + _l1, _normal.Negate());
                    startP2 = startP1.OffsetPoint(_width + _l1 - _fOffset - diam / 2, _normal);
                    endP1 = startP2.OffsetPoint(_height - _botOffset - _topOffset - diam, _facingDirect);
                }
                else if (_sectionType == SectionShape.RectCutBot)
                {
                    // startPcutBot is the bottom corner at the corbel front, at the short height,
                    // and endPcutBot is the bottom corner at the column face. normCutBot points
                    // along the sloped bottom toward the column.
                    startPcutBot = startP1.OffsetPoint(_heightShort - _height / 2, _facingDirect.Negate());
                    startPcutBot = startPcutBot.OffsetPoint(_width / 2, _normal);

                    endPcutBot = startP1.OffsetPoint(_height / 2, _facingDirect.Negate());
                    endPcutBot = endPcutBot.OffsetPoint(_width / 2, _normal.Negate());
                    var normCutBot = (endPcutBot - startPcutBot).Normalize();

                    // The L1 leg lies along the slope, so its limit is the horizontal room behind
                    // the corbel divided by cos(ang).
                    var backCovCutBot = (size - backCov) / Math.Cos(ang);
                    if (_l1 > backCovCutBot)
                        _l1 = backCovCutBot;

                    // Moves up by the bottom clearance divided by cos(ang), which keeps the bar
                    // that far from the sloped face measured square to it, and then moves along
                    // the slope by L1 into the column.
                    startP1 = endPcutBot.OffsetPoint((_botOffset + diam / 2) / Math.Cos(ang), _facingDirect);
                    startP1 = startP1.OffsetPoint(_l1, normCutBot);

                    // The lower front point is found from the front corner along the slope, so the
                    // bottom leg runs parallel to the sloped soffit.
                    startP2 = startPcutBot.OffsetPoint((_fOffset + diam / 2) / Math.Cos(ang), normCutBot);
                    startP2 = startP2.OffsetPoint((_botOffset + diam / 2) / Math.Cos(ang), _facingDirect);
                    endP1 = startPcutBot.OffsetPoint((_heightShort - _topOffset - diam / 2), _facingDirect);
                    endP1 = endP1.OffsetPoint(_fOffset + diam / 2, _normal.Negate());
                }

                // For a mirrored pair the top leg crosses the whole width to the far corbel front.
                // The bar then drops and returns along a bottom leg as long as the first one, so
                // the shape is symmetric.
                if (_parallel)
                {
                    endP2 = endP1.OffsetPoint(_totalWidth - 2 * _fOffset - diam, _normal.Negate());
                    startP4 = startP2.OffsetPoint(_totalWidth - 2 * _fOffset - diam, _normal.Negate());

                    if (_sectionType == SectionShape.Rect)
                    {
                        endP4 = startP4.OffsetPoint(startP1.DistanceTo(startP2), _normal);
                    }
                    else if (_sectionType == SectionShape.RectCutBot)
                    {
                        // Reflects the front corner into the far corbel. The far bottom leg
                        // follows that corbel's slope, which rises toward the column from the
                        // opposite side.
                        var startPcutBotReflected = startPcutBot.OffsetPoint(_width * 2, _normal.Negate());
                        var normCutBotReflected = (endPcutBot - startPcutBotReflected).Normalize();
                        endP4 = startP4.OffsetPoint(startP1.DistanceTo(startP2), normCutBotReflected);
                    }
                }
                else
                {
                    if (isCheckPosL2)
                    {
                        // The L2 leg stays straight and is measured from the column face, with the
                        // corbel width added on top of it.
                        endP2 = endP1.OffsetPoint(_width + _l2 - _fOffset - diam / 2, _normal.Negate());
                    }
                    else
                    {
                        // The top leg reaches the far clearance, and the part of L2 left over
                        // turns downward. If that turn is shorter than half the standard bend
                        // diameter it is dropped and the bar ends straight.
                        endP2 = endP1.OffsetPoint(_totalWidth - _fOffset - _bOffset - diam, _normal.Negate());
                        startP4 = endP2.OffsetPoint(_l2 - (size - _bOffset - diam / 2), _facingDirect.Negate());
                        if (endP2.DistanceTo(startP4) < _rebarType.StandardBendDiameter / 2)
                        {
                            startP4 = null;
                        }
                    }
                }
            }
            else if (_barType == RowPosition.Bar2)
            {
                var isCheckPosL2 = _l2 <= size - _bOffset;
                // Checks that a downward leg of length L1 at the front, plus the top clearance and
                // half a bend, fits in the front height. For a cut bottom that height is the short
                // height and the clearance is adjusted for the slope.
                var isFit = _sectionType == SectionShape.Rect ?
                    _height - _l1 - (_topOffset + diam / 2) - _rebarType.StandardBendDiameter / 2 >= 0 :
                    _heightShort - _l1 - (_topOffset + diam / 2) / Math.Cos(ang) - _rebarType.StandardBendDiameter / 2 >= 0;

                startP1 = pointCenter.OffsetPoint(_length / 2 , _handleDirect.Negate());
                // Only a bar with a front leg is pulled back by an extra half diameter from the
                // front clearance.
                startP1 = isFit ?
                    startP1.OffsetPoint(_width / 2 - _fOffset - diam / 2, _normal) :
                    startP1.OffsetPoint(_width / 2 - _fOffset, _normal);

                // With room for it, the bar starts L1 below the top at the front and rises to the
                // top leg.
                if (isFit)
                {
                    startP1 = startP1.OffsetPoint(_height / 2 - _topOffset - diam / 2 - _l1, _facingDirect);

                    startP2 = startP1.OffsetPoint(_l1, _facingDirect);

                    if (_parallel)
                    {
                        endP1 = startP2.OffsetPoint(_totalWidth - 2 * _fOffset - diam, _normal.Negate());
                        endP2 = endP1.OffsetPoint(startP1.DistanceTo(startP2), _facingDirect.Negate());
                    }
                    else
                    {
                        if (isCheckPosL2)
                        {
                            endP1 = startP2.OffsetPoint(_width + _l2 - _fOffset - diam / 2, _normal.Negate());
                        }
                        else
                        {
                            endP1 = startP2.OffsetPoint(_totalWidth - _fOffset - _bOffset - diam, _normal.Negate());
                            endP2 = endP1.OffsetPoint(_l2 - (size - _bOffset - diam / 2), _facingDirect.Negate());
                        }
                    }
                }
                else
                {
                    // Without room for the front leg, Bar2 becomes a plain top bar and is built
                    // like Bar3, including the short downturn that is dropped.
                    startP1 = startP1.OffsetPoint(_height / 2 - _topOffset - diam / 2, _facingDirect);
                    if (_parallel)
                    {
                        startP2 = startP1.OffsetPoint(_totalWidth - 2 * _fOffset, _normal.Negate());
                    }
                    else
                    {
                        if (isCheckPosL2)
                        {
                            startP2 = startP1.OffsetPoint(_width + _l2 - _fOffset, _normal.Negate());
                        }
                        else
                        {
                            startP2 = startP1.OffsetPoint(_totalWidth - _fOffset - _bOffset - diam / 2, _normal.Negate());
                            endP1 = startP2.OffsetPoint(_l2 - (size - _bOffset - diam / 2), _facingDirect.Negate());
                            if (startP2.DistanceTo(endP1) < _rebarType.StandardBendDiameter / 2)
                            {
                                endP1 = null;
                            }
                        }
                    }
                }
            }
            else if (_barType == RowPosition.Bar3)
            {
                // Bar3 is a top bar along the normal. It either ends as a straight L2 anchorage or
                // runs to the far clearance and turns down; no downturn is dropped here.
                var isCheckPosL2 = _l2 <= size - _bOffset;

                startP1 = pointCenter.OffsetPoint(_length / 2 , _handleDirect.Negate());
                startP1 = startP1.OffsetPoint(_height / 2 - _topOffset - diam / 2, _facingDirect);
                startP1 = startP1.OffsetPoint(_width / 2 - _fOffset, _normal);

                if (_parallel)
                {
                    startP2 = startP1.OffsetPoint(_totalWidth - 2 * _fOffset, _normal.Negate());
                }
                else
                {
                    if (isCheckPosL2)
                    {
                        startP2 = startP1.OffsetPoint(_width + _l2 - _fOffset, _normal.Negate());
                    }
                    else
                    {
                        startP2 = startP1.OffsetPoint(_totalWidth - _fOffset - _bOffset - diam / 2 , _normal.Negate());
                        endP1 = startP2.OffsetPoint(_l2 - (size - _bOffset - diam / 2), _facingDirect.Negate());
                    }
                }
            }
            else if (_barType == RowPosition.Bar4)
            {
                // Bar4 starts at the top front and runs down the front and back along the bottom.
                // If the height leaves no room for the down leg and a bend, it is only a bottom
                // leg.
                startP1 = pointCenter.OffsetPoint(_length / 2 , _handleDirect.Negate());
                if (_sectionType == SectionShape.Rect)
                {
                    if (_l1 > (size - backCov))
                        _l1 = size - backCov;

                    // The down leg needs the height less both clearances and half a bend diameter
                    // to be zero or more.
                    if (_height - _topOffset - (_botOffset + diam / 2) - _rebarType.StandardBendDiameter / 2 >= 0)
                    {
                        startP1 = startP1.OffsetPoint(_width / 2 - _fOffset - diam / 2, _normal);
                        startP1 = startP1.OffsetPoint(_height / 2 - _topOffset, _facingDirect);

                        startP2 = startP1.OffsetPoint(_height - _topOffset - _botOffset - diam / 2, _facingDirect.Negate());
                        // A single corbel's bottom leg ends L1 inside the column. With a mirrored
                        // pair it spans the whole width, and endP2 is set so the bar also rises at
                        // the far front.
                        endP1 = _parallel ?
                            startP2.OffsetPoint(_totalWidth - 2 * _fOffset - diam, _normal.Negate()) :
                            startP2.OffsetPoint(_width - _fOffset - diam / 2 + _l1, _normal.Negate());

                        if (_parallel)
                        {
                            endP2 = startP1.OffsetPoint(_totalWidth - 2 * _fOffset - diam, _normal.Negate());
                        }
                    }
                    else
                    {
                        startP1 = startP1.OffsetPoint(_width / 2 - _fOffset, _normal);
                        startP1 = startP1.OffsetPoint(_height / 2 - _botOffset - diam / 2, _facingDirect.Negate());

                        startP2 = _parallel ?
                            startP1.OffsetPoint(_totalWidth - 2 * _fOffset, _normal.Negate()) :
                            startP1.OffsetPoint(_width - _fOffset - diam / 2 + _l1, _normal.Negate());
                    }
                }
                else if (_sectionType == SectionShape.RectCutBot)
                {
                    // Same fit check as above, but against the short front height, with the bottom
                    // clearance adjusted for the slope.
                    var isFit = _heightShort - _topOffset - (_botOffset + diam / 2) / Math.Cos(ang) - _rebarType.StandardBendDiameter / 2 >= 0;

                    var startPcutBot = startP1.OffsetPoint(_heightShort - _height / 2, _facingDirect.Negate());
                    startPcutBot = startPcutBot.OffsetPoint(_width / 2, _normal);

                    var endPcutBot = startP1.OffsetPoint(_height / 2, _facingDirect.Negate());
                    endPcutBot = endPcutBot.OffsetPoint(_width / 2, _normal.Negate());
                    var normCutBot = (endPcutBot - startPcutBot).Normalize();

                    var backCovCutBot = (size - backCov) / Math.Cos(ang);
                    if (_l1 > backCovCutBot)
                        _l1 = backCovCutBot;

                    if (isFit)
                    {
                        // Height of the corbel at the bar position, taken on a straight line
                        // between the two heights. Example: heights 600 and 300, width 400,
                        // FOffset 40, diameter 20 give 600 - 300 × 350 / 400 = 337.5.
                        var heightAtBar = _height - (_height - _heightShort) * (_width - _fOffset - diam / 2) / _width;
                        startP1 = startP1.OffsetPoint(_width / 2 - _fOffset - diam / 2, _normal);
                        startP1 = startP1.OffsetPoint(_height / 2 - _topOffset, _facingDirect);
                        startP2 = startP1.OffsetPoint(heightAtBar - _topOffset - (_botOffset + diam / 2) / Math.Cos(ang), _facingDirect.Negate());
                        if (_parallel)
                        {
                            var startPcutBotReflected = startPcutBot.OffsetPoint(_width * 2, _normal.Negate());
                            var normCutBotReflected = (endPcutBot - startPcutBotReflected).Normalize();
                            // The bottom leg follows the slope: its horizontal run back to the
                            // column face, divided by cos(ang), plus L1.
                            endP1 = startP2.OffsetPoint((_width - _fOffset - diam / 2) / Math.Cos(ang) + _l1, normCutBot);
                            endP2 = startP1.OffsetPoint(_totalWidth - 2 * _fOffset - diam, _normal.Negate());
                            startP4 = startP2.OffsetPoint(_totalWidth - 2 * _fOffset - diam, _normal.Negate());
                            endP4 = startP4.OffsetPoint(startP2.DistanceTo(endP1), normCutBotReflected);
                        }
                        else
                        {
                            endP1 = startP2.OffsetPoint((_width - _fOffset - diam / 2) / Math.Cos(ang) + _l1, normCutBot);
                        }
                    }
                    else
                    {
                        // Without the front leg, the bar begins on the slope near the front corner
                        // and runs along the slope into the column. For a mirrored pair it crosses
                        // at that level and returns down the far slope.
                        startP1 = startPcutBot.OffsetPoint((_botOffset + diam / 2) / Math.Cos(ang), _facingDirect);
                        startP1 = startP1.OffsetPoint(_fOffset / Math.Cos(ang), normCutBot);

                        if (_parallel)
                        {
                            var startPcutBotReflected = startPcutBot.OffsetPoint(_width * 2, _normal.Negate());
                            var normCutBotReflected = (endPcutBot - startPcutBotReflected).Normalize();
                            startP2 = startP1.OffsetPoint(_width - (_fOffset + diam / 2) / Math.Cos(ang) + _l1, normCutBot);
                            endP1 = startP1.OffsetPoint(_totalWidth - 2 * _fOffset - diam, _normal.Negate());
                            endP2 = endP1.OffsetPoint(startP1.DistanceTo(startP2), normCutBotReflected);
                        }
                        else
                        {
                            startP2 = startP1.OffsetPoint(_width - (_fOffset + diam / 2) / Math.Cos(ang) + _l1, normCutBot);
                        }
                    }
                }
            }
            else if (_barType == RowPosition.Bar5)
            {
                // Bar5 is a straight top-front bar along the corbel length, kept LOffset and
                // ROffset from its ends.
                startP1 = pointCenter.OffsetPoint(_length / 2 - _lOffset, _handleDirect.Negate());
                startP1 = startP1.OffsetPoint(_width / 2 - _fOffset - diam / 2, _normal);
                startP1 = startP1.OffsetPoint(_height / 2 - _topOffset - diam / 2, _facingDirect);
                startP2 = startP1.OffsetPoint(_length - _lOffset - _rOffset, _handleDirect);
            }
            else if (_barType == RowPosition.Bar6)
            {
                // The bottom clearance is divided by cos(ang) only when the bottom is sloped.
                var cutBotBackCov = _sectionType == SectionShape.RectCutBot ? (_botOffset + diam / 2) / Math.Cos(ang) : _botOffset + diam / 2;

                // Bar6 is a closed loop standing in the height-by-length plane at the column face.
                // Its four corners sit inside the top, bottom and end clearances.
                startP1 = startPoint.OffsetPoint(_height / 2 - _topOffset - diam / 2, _facingDirect);
                startP1 = startP1.OffsetPoint(_length / 2 - _rOffset - diam / 2, _handleDirect);
                startP2 = startP1.OffsetPoint(_height - _topOffset - cutBotBackCov - diam / 2, _facingDirect.Negate());
                endP1 = startP2.OffsetPoint(_length - _lOffset - _rOffset - diam, _handleDirect.Negate());
                endP2 = startP1.OffsetPoint(_length - _lOffset - _rOffset - diam, _handleDirect.Negate());
            }
            else if (_barType == RowPosition.Bar7 || _barType == RowPosition.Bar8)
            {
                // Distance from the corbel centre back to the BOffset clearance: half the corbel
                // plus the column. For a mirrored pair it also crosses the far corbel, so 1.5 ×
                // width.
                var lenToCol = _parallel ? 1.5 * _width + size - _bOffset - diam / 2 : _width / 2 + size - _bOffset - diam / 2;
                startP1 = pointCenter.OffsetPoint(_height / 2 , _facingDirect.Negate());
                startP1 = startP1.OffsetPoint(_length / 2 - _lOffset - diam / 2, _handleDirect.Negate());
                startP1 = startP1.OffsetPoint(lenToCol, _normal.Negate());
                startP2 = startP1.OffsetPoint(_length - _lOffset - _rOffset - diam, _handleDirect);
                // Bar7 and Bar8 are flat loops at the corbel bottom. They run along the length at
                // the back, forward over the whole width to the front clearance, and back along
                // the length.
                endP1 = startP2.OffsetPoint(_totalWidth - _fOffset - _bOffset - diam, _normal);
                endP2 = startP1.OffsetPoint(_totalWidth - _fOffset - _bOffset - diam, _normal);
            }

            // Filled in chain order, so index 0 is always the first segment that could be built.
            // The closing code below relies on that.
            var origCurves = new List<Curve>();

            // The segment builders can throw, for example when Line.CreateBound is handed two
            // points that are too close together.
            try
            {
                // A null point removes both segments that touch it, so a dropped end hook only
                // shortens the chain.
                var origLine = startP1 != null && startP2 != null
                    ? Line.CreateBound(startP1, startP2)
                    : null;
                Curve cornerLine1 = startP2 != null && endP1 != null
                   ? Line.CreateBound(startP2, endP1)
                   : null;
                Curve cornerLine2 = endP1 != null && endP2 != null
                   ? Line.CreateBound(endP1, endP2)
                   : null;
                var cornerLine3 = endP2 != null && startP4 != null
                   ? Line.CreateBound(endP2, startP4)
                   : null;
                var cornerLine4 = startP4 != null && endP4 != null
                   ? Line.CreateBound(startP4, endP4)
                   : null;

                if (origLine != null) origCurves.Add(origLine);
                if (cornerLine1 != null) origCurves.Add(cornerLine1);
                if (cornerLine2 != null) origCurves.Add(cornerLine2);
                if (cornerLine3 != null) origCurves.Add(cornerLine3);
                if (cornerLine4 != null) origCurves.Add(cornerLine4);

                // Closes the Bar6 or Bar7 loop from endP2 back to startP1. Half a bar diameter
                // goes to CurveUtils.LenthenCurve at the start of the first segment and at the end
                // of the closing one, the two ends that meet at startP1.
                if (_barType == RowPosition.Bar7 || _barType == RowPosition.Bar6)
                {
                    cornerLine1 = Line.CreateBound(endP2, startP1);
                    origCurves[0] = CurveUtils.LenthenCurve(origCurves[0], _rebarType.BarDiameter / 2, 0);
                    cornerLine1 = CurveUtils.LenthenCurve(cornerLine1, 0, _rebarType.BarDiameter / 2);
                    origCurves.Add(cornerLine1);
                }
                else if (_barType == RowPosition.Bar8)
                {
                    // Bar8 closes the same way and then repeats the first segment, so the loop
                    // overlaps along one side and has five segments.
                    cornerLine1 = Line.CreateBound(endP2, startP1);
                    cornerLine2 = Line.CreateBound(startP1, startP2);
                    origCurves[0] = CurveUtils.LenthenCurve(origCurves[0], _rebarType.BarDiameter / 2, 0);
                    cornerLine2 = CurveUtils.LenthenCurve(cornerLine2, 0, _rebarType.BarDiameter / 2);
                    origCurves.Add(cornerLine1);
                    origCurves.Add(cornerLine2);
                }
            }
            catch (Exception)
            {
                // On failure the method returns whatever segments were already added, which may be
                // none.
                return origCurves;
            }

            return origCurves;
        }

        /// <summary> Получить массив массивов линий расположения арматуры по количеству </summary>
        private List<List<List<Curve>>> GetMultiOriginCurves()
        {
            // Each entry in the returned list is one set of bars, and each set holds one curve
            // chain per bar. Most types give one set; a mirrored Bar6 or a mirrored cut-bottom
            // Bar4 gives two.
            var origCurves = GetOriginCurveByBarType();

            var multiOrigCurves = new List<List<Curve>>();
            var multiOrigCurves3D = new List<List<List<Curve>>>();

            if (_barType == RowPosition.Bar1 || _barType == RowPosition.Bar2 || _barType == RowPosition.Bar3 || _barType == RowPosition.Bar4)
            {
                // A mirrored cut-bottom Bar4 is split into two bars. Curves 0 and 1 belong to one
                // corbel and 3 and 4 to the other, and curve 2 across the column is left out. When
                // only three curves are built, curves 0 and 2 are the two bars and curve 1 is left out.
                if (_barType == RowPosition.Bar4 && _sectionType == SectionShape.RectCutBot && _parallel)
                {
                    var isSingleLeg = origCurves.Count == 3;
                    var originCurves1 = isSingleLeg ? new List<Curve> { origCurves[0] } : new List<Curve> { origCurves[0], origCurves[1] };
                    var originCurves2 = isSingleLeg ? new List<Curve> { origCurves[2] } : new List<Curve> { origCurves[3], origCurves[4] };

                    var multiOrigCurvesCb1 = GetOffsetCurves(originCurves1);
                    var multiOrigCurvesCb2 = GetOffsetCurves(originCurves2);

                    multiOrigCurves3D.Add(multiOrigCurvesCb1);
                    multiOrigCurves3D.Add(multiOrigCurvesCb2);
                }
                else
                {
                    // The first copy is moved LOffset in from the corbel end. The rest are stepped
                    // along _handleDirect so the last one lands ROffset from the other end.
                    var lenOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(origCurves, _lOffset, _handleDirect);
                    var centerBarLength = _length - _lOffset - _rOffset;
                    // Example: length 600, LOffset and ROffset 50, count 5 give a run of 500 and a
                    // step of 125, so bars sit at 50, 175, 300, 425 and 550. A count of 0 or 1
                    // gives one bar at 50.
                    var step = _count > 1
                        ? centerBarLength / (_count - 1) : centerBarLength;

                    // A negative run, where the offsets exceed the length, produces no set at all.
                    if (centerBarLength >= 0)
                    {
                        multiOrigCurves.Add(lenOffset);
                        for (var i = 1; i < _count; i++)
                        {
                            lenOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(lenOffset, step, _handleDirect);

                            multiOrigCurves.Add(lenOffset);
                        }
                        multiOrigCurves3D.Add(multiOrigCurves);
                    }
                }
            }
            else if (_barType == RowPosition.Bar5)
            {
                // The mirrored copy moves back across the whole width to the far corbel's front
                // clearance and shares the set with the original.
                multiOrigCurves.Add(origCurves);

                if (_parallel)
                {
                    var origCurves2 = CurveShapeGenerator.GetCurvesOffsetByDirection(origCurves, _totalWidth - 2 * _fOffset - _rebarType.BarDiameter, _normal.Negate());
                    multiOrigCurves.Add(origCurves2);
                }
                multiOrigCurves3D.Add(multiOrigCurves);
            }
            else if (_barType == RowPosition.Bar6)
            {
                // Bar6 loops are spread along the normal, starting BOffset out from the column
                // face and ending FOffset short of the corbel front.
                var cornerOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(origCurves, _bOffset, _normal);

                var spreadWidth = _width - _fOffset - _bOffset;
                var isCheck = spreadWidth >= 0;
                var step = _count > 1 ? spreadWidth / (_count - 1) : spreadWidth;
                if (isCheck)
                {
                    if (spreadWidth < step)
                        _count = 1;

                    // With a sloped bottom every loop is placed fresh from the original at its own
                    // distance, and its bottom is raised to the corbel height at that distance.
                    if (_sectionType == SectionShape.RectCutBot)
                    {
                        if (_count == 1)
                        {
                            multiOrigCurves.Add(cornerOffset);
                            AdjustCurvesByCorbelHeight(multiOrigCurves, _bOffset, 0);
                        }
                        else
                        {
                            for (var i = 0; i < _count; i++)
                            {
                                var offsetDist = step * i + _bOffset;
                                cornerOffset = CurveShapeGenerator.
                                    GetCurvesOffsetByDirection(origCurves, offsetDist, _normal);

                                multiOrigCurves.Add(cornerOffset);
                                AdjustCurvesByCorbelHeight(multiOrigCurves, offsetDist, i);
                            }
                        }
                    }
                    else
                    {
                        // With a flat bottom every loop has the same shape, so each copy is made
                        // by offsetting the previous one by one step.
                        multiOrigCurves.Add(cornerOffset);

                        for (var i = 1; i < _count; i++)
                        {
                            cornerOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(cornerOffset, step, _normal);

                            multiOrigCurves.Add(cornerOffset);
                        }
                    }
                    multiOrigCurves3D.Add(multiOrigCurves);

                    // Mirrors each loop into the far corbel, going from the last copy to the
                    // first. The mirrored list therefore starts with the image of the loop nearest
                    // the front.
                    if (_parallel)
                    {
                        var parallelList = new List<List<Curve>>();
                        for (int i = multiOrigCurves.Count - 1; i >= 0; i--)
                        {
                            // Example: width 400, column 500, FOffset and BOffset 50, count 3 give
                            // _totalWidth 1300 and a step of 150, with loops at 50, 200 and 350.
                            // Loop 350 moves 1200, loop 200 moves 900 and loop 50 moves 600, which
                            // puts them 50, 200 and 350 past the far column face.
                            var forwardId = multiOrigCurves.Count - 1 - i;
                            var lenghtToForward = _totalWidth - 2 * (_fOffset + forwardId * step);
                            var parallelCurves = CurveShapeGenerator.GetCurvesOffsetByDirection(multiOrigCurves[i], lenghtToForward, _normal.Negate());
                            parallelList.Add(parallelCurves);
                        }
                        multiOrigCurves3D.Add(parallelList);
                    }
                }
            }
            else if (_barType == RowPosition.Bar7 || _barType == RowPosition.Bar8)
            {
                // Bar7 and Bar8 loops are stacked upward, from StartOffset above the bottom to
                // EndOffset below the top.
                var heightOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(origCurves, _botOffset,
                    _facingDirect);

                var offsetHeight = _height - _botOffset - _topOffset;
                if (offsetHeight >= 0)
                {
                    var step = _count > 1 ? offsetHeight / (_count - 1) : offsetHeight;
                    if (offsetHeight < step)
                        _count = 1;

                    // A sloped bottom makes the lower loops shorter, so each is placed fresh from
                    // the original and then fitted by AdjustCurvesByCorbelWidth.
                    if (_sectionType == SectionShape.RectCutBot)
                    {
                        if (_count == 1)
                        {
                            multiOrigCurves.Add(heightOffset);
                            AdjustCurvesByCorbelWidth(multiOrigCurves, origCurves, 0);
                        }
                        else
                        {
                            for (int i = 0; i < _count; i++)
                            {
                                heightOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(origCurves, step * i + _botOffset, _facingDirect);

                                multiOrigCurves.Add(heightOffset);
                                AdjustCurvesByCorbelWidth(multiOrigCurves, origCurves, i);
                            }
                        }
                    }
                    else
                    {
                        // With a flat bottom every layer is the same, so each copy is the previous
                        // one moved up by one step.
                        multiOrigCurves.Add(heightOffset);
                        for (var i = 1; i < _count; i++)
                        {
                            heightOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(heightOffset, step, _facingDirect);

                            multiOrigCurves.Add(heightOffset);
                        }
                    }
                    multiOrigCurves3D.Add(multiOrigCurves);
                }
            }

            return multiOrigCurves3D;
        }

        /// <summary> Получить массив массивов линий расположения арматуры по количеству, сгруппированные </summary>
        public List<List<List<Curve>>> GetMultipleCurvesGrouped()
        {
            // The shapes are generated again on every call, and that can change _l1 and _count
            // once more.
            var multiOrigCurves = GetMultiOriginCurves();

            // Bar7 and Bar8 are passed as open shapes to the column grouping helper.
            var isOpenRebar = _barType == RowPosition.Bar7 || _barType == RowPosition.Bar8;

            // A mirrored Bar6 gives two sets of loops and is grouped with the plain length
            // grouping. Every other result goes through the column grouping.
            if (_barType == RowPosition.Bar6 && _parallel)
            {
                return CurveShapeGenerator.GetCurvesGroupByDistance(CurveShapeGenerator.GetCurvesGroupByLength(multiOrigCurves), 0);
            }
            return CurveShapeGenerator.GetCurvesGroupByDistance(CurveShapeGenerator.GetColumnCurvesGroupByLength(multiOrigCurves, isOpenRebar), 0);
        }

        /// <summary>
        /// Fits one Bar7 or Bar8 layer to a sloped corbel. The layer's front leg moves back by the
        /// amount the total width at its height is shorter than at the top, and the side legs are
        /// cut to meet it. Index i must be the layer just added.
        /// </summary>
        private void AdjustCurvesByCorbelWidth(List<List<Curve>> multiOriginCurves, List<Curve> originCurves, int i)
        {
            // The layer's height above the original bottom, taken from Z coordinates and divided
            // by the corbel height, is the parameter used to read the corbel width at that layer.
            var backOffSetZ = originCurves[0].GetEndPoint(0).Z;
            var heightChangeZ = multiOriginCurves[i][0].GetEndPoint(0).Z;
            var param = (heightChangeZ - backOffSetZ) / _height;
            var width = _corbelData.GetCorbelInstanceWidthAtParameter(param);

            var lc = _columnData.GetLocationCurve();
            var zb = lc.GetEndPoint(0).Z;
            var l = lc.Length;
            var p = (heightChangeZ - zb) / l;
            var columnSize = _normal.IsVectorsEqualAnySide(_columnData.HandleDirect) ?
                _columnData.GetElementInstanceWidthAtParameter(p) :
                _columnData.GetElementInstanceHeightAtParameter(p);

            // The column size is read again at this layer's own height, so the offset also allows
            // for a column whose section changes along its length.
            var totalWidthAtRow = _parallel ? 2 * width + columnSize : width + columnSize;
            var widthOffset = _totalWidth - totalWidthAtRow;

            // Rounded to four decimals so a layer that already matches the full width is left as
            // it is.
            if (Math.Round(widthOffset, 4) != 0)
            {
                if (_sectionType == SectionShape.RectCutBot)
                {
                    if (_barType == RowPosition.Bar7 || _barType == RowPosition.Bar8)
                    {
                        // Adds the extra length (FOffset + half diameter) × (1 / sin(ang) − 1) for
                        // each sloped front, which is twice for a mirrored pair.
                        var ang = Math.Atan((_height - _heightShort) / _width);
                        var curveBegin = (_fOffset + _rebarType.BarDiameter / 2) * (1 / Math.Sin(ang) - 1);
                        widthOffset = _parallel ? widthOffset + 2 * curveBegin : widthOffset + curveBegin;
                    }
                }

                // The chain order is back leg [0], side [1], front leg [2] and closing side [3].
                // Bar8 also has [4], which repeats the back leg.
                if (_barType == RowPosition.Bar7)
                {
                    if (_parallel)
                    {
                        // In a mirrored pair both front legs move toward each other by half the
                        // offset, and both sides lose half the offset at each end.
                        multiOriginCurves[i][0] = CurveShapeGenerator.OffsetCurveByDirection(multiOriginCurves[i][0], _normal, widthOffset / 2);
                        multiOriginCurves[i][2] = CurveShapeGenerator.OffsetCurveByDirection(multiOriginCurves[i][2], _normal.Negate(), widthOffset / 2);
                        multiOriginCurves[i][1] = CurveUtils.LenthenCurve(multiOriginCurves[i][1], -widthOffset / 2, -widthOffset / 2);
                        multiOriginCurves[i][3] = CurveUtils.LenthenCurve(multiOriginCurves[i][3], -widthOffset / 2, -widthOffset / 2);
                    }
                    else
                    {
                        // For a single corbel only the front leg [2] moves back, so the sides give
                        // up the offset only at the end that meets it.
                        multiOriginCurves[i][2] = CurveShapeGenerator.OffsetCurveByDirection(multiOriginCurves[i][2], _normal.Negate(), widthOffset);
                        multiOriginCurves[i][1] = CurveUtils.LenthenCurve(multiOriginCurves[i][1], 0, -widthOffset);
                        multiOriginCurves[i][3] = CurveUtils.LenthenCurve(multiOriginCurves[i][3], -widthOffset, 0);
                    }
                }
                else if (_barType == RowPosition.Bar8)
                {
                    if (_parallel)
                    {
                        multiOriginCurves[i][0] = CurveShapeGenerator.OffsetCurveByDirection(multiOriginCurves[i][0], _normal, widthOffset / 2);
                        multiOriginCurves[i][2] = CurveShapeGenerator.OffsetCurveByDirection(multiOriginCurves[i][2], _normal.Negate(), widthOffset / 2);
                        // The repeated back leg [4] has to move with leg [0] so the overlap still
                        // lies on it.
                        multiOriginCurves[i][4] = CurveShapeGenerator.OffsetCurveByDirection(multiOriginCurves[i][4], _normal, widthOffset / 2);
                        multiOriginCurves[i][1] = CurveUtils.LenthenCurve(multiOriginCurves[i][1], -widthOffset / 2, -widthOffset / 2);
                        multiOriginCurves[i][3] = CurveUtils.LenthenCurve(multiOriginCurves[i][3], -widthOffset / 2, -widthOffset / 2);
                    }
                    else
                    {
                        multiOriginCurves[i][2] = CurveShapeGenerator.OffsetCurveByDirection(multiOriginCurves[i][2], _normal.Negate(), widthOffset);
                        multiOriginCurves[i][1] = CurveUtils.LenthenCurve(multiOriginCurves[i][1], 0, -widthOffset);
                        multiOriginCurves[i][3] = CurveUtils.LenthenCurve(multiOriginCurves[i][3], -widthOffset, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Fits one Bar6 loop to a sloped bottom. The bottom leg is raised to the corbel height at
        /// offsetDist from the column face, and the two vertical legs are cut by the same amount.
        /// Index i must be the loop just added.
        /// </summary>
        private void AdjustCurvesByCorbelHeight(List<List<Curve>> multiOriginCurves, double offsetDist, int i)
        {
            // Example: heights 600 and 300, width 400, offsetDist 200 give a height of 450 at the
            // bar, so the bottom leg is raised by 150.
            var corbelChangeOffset = offsetDist / _width;
            var heightAtBar = _height - (_height - _heightShort) * corbelChangeOffset;
            var heightOffset = _height - heightAtBar;
            if (Math.Round(heightOffset, 4) != 0)
            {
                // In the loop order [0] is the front vertical, [1] the bottom, [2] the back
                // vertical and [3] the top. Only the ends touching the bottom are changed.
                multiOriginCurves[i][1] = CurveShapeGenerator.OffsetCurveByDirection(multiOriginCurves[i][1], _facingDirect, heightOffset);
                multiOriginCurves[i][0] = CurveUtils.LenthenCurve(multiOriginCurves[i][0], 0, -heightOffset);
                multiOriginCurves[i][2] = CurveUtils.LenthenCurve(multiOriginCurves[i][2], -heightOffset, 0);
            }
        }


        /// <summary>
        /// Repeats the length spread of the Bar1 to Bar4 branch for one leg set of a mirrored
        /// cut-bottom Bar4. It returns an empty list when the offsets exceed the corbel length.
        /// </summary>
        private List<List<Curve>> GetOffsetCurves(List<Curve> originCurves)
        {
            var multiOrigCurves = new List<List<Curve>>();

            var lenOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(originCurves, _lOffset, _handleDirect);
            var centerBarLength = _length - _lOffset - _rOffset;
            var step = _count > 1
                ? centerBarLength / (_count - 1) : centerBarLength;

            if (centerBarLength >= 0)
            {
                multiOrigCurves.Add(lenOffset);
                for (var i = 1; i < _count; i++)
                {
                    lenOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(lenOffset, step, _handleDirect);

                    multiOrigCurves.Add(lenOffset);
                }
            }
            return multiOrigCurves;
        }
    }
}
