using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.CollectionExtensions;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.WallMainReinforcement
{
    public class MainRebarCurvesCreatorBySide
    {
        private readonly Element _selectedElement;
        private readonly LayerSideName _layerName;
        private readonly MajorRebar _majorBar;
        private readonly DistanceOption _verDistOption;
        private readonly DistanceOption _horDistOption;
        private readonly double _mainCover;
        private readonly double _verBotOffset;
        private readonly double _verTopOffset;
        private readonly double _horStartOffset;
        private readonly double _horEndOffset;
        private double _verDistFromEdge;
        private double _horDistFromEdge;
        private readonly double _verStep;
        private readonly double _horStep;
        private readonly double _minBarLength;
        private readonly double _minDistance;
        private readonly double _minCover;
        private readonly RebarBarType _verRebarType;
        private readonly RebarBarType _horRebarType;
        private readonly WallDataCollector _elementData;
        private readonly XYZ _wallNormal;
        private readonly XYZ _faceNormal;
        private readonly double _layerWidth;
        private List<(WallConnectionInfo wallConnection, LConnectionItemInConfig Lconnection)> _connectionData;

        public MainRebarCurvesCreatorBySide(Element element, WallDataCollector elementData,
            LayerMainBarSettings layerMainRebarSettings, RebarBarType verRebarType,
            RebarBarType horRebarType,
            LayerSideName layerName, CommonSettings commonSettings, 
            List<(WallConnectionInfo wallConnection, LConnectionItemInConfig Lconnection)> connectionData)
        {
            _selectedElement = element;
            _layerName = layerName;
            _majorBar = layerMainRebarSettings.MajorBar;
            _verDistOption = layerMainRebarSettings.VerticalBarSettings.MainBarCover.DistOption;
            _horDistOption = layerMainRebarSettings.HorizontalBarSettings.MainBarCover.DistOption;
            _mainCover = layerMainRebarSettings.Cover;
            _verBotOffset = layerMainRebarSettings.VerticalBarSettings.MainBarCover.EndOffset1;
            _verTopOffset = layerMainRebarSettings.VerticalBarSettings.MainBarCover.EndOffset2;
            _horStartOffset = layerMainRebarSettings.HorizontalBarSettings.MainBarCover.EndOffset1;
            _horEndOffset = layerMainRebarSettings.HorizontalBarSettings.MainBarCover.EndOffset2;
            _verDistFromEdge =
                layerMainRebarSettings.VerticalBarSettings.MainBarCover.DistanceFromEdge;
            _horDistFromEdge =
                layerMainRebarSettings.HorizontalBarSettings.MainBarCover.DistanceFromEdge;
            _verStep = layerMainRebarSettings.VerticalBarSettings.MainBarLength.Step;
            // The step is never allowed below the bar diameter, so bars set side by side never
            // overlap.
            if (_verStep < verRebarType.BarDiameter)
            {
                _verStep = verRebarType.BarDiameter;
            }

            _horStep = layerMainRebarSettings.HorizontalBarSettings.MainBarLength.Step;
            if (_horStep < horRebarType.BarDiameter)
            {
                _horStep = horRebarType.BarDiameter;
            }

            _minBarLength = commonSettings.MinimalRebarLength;
            _minDistance = commonSettings.MinimalDistanceBetweenBars;
            _minCover = commonSettings.MinCover;
            _verRebarType = verRebarType;
            _horRebarType = horRebarType;
            _elementData = elementData;
            _wallNormal = _elementData.WallNormal;
            _faceNormal = _elementData.FaceNormal;
            _layerWidth = _elementData.GetLayerWidth();
            _connectionData = connectionData;
        }

        private Tuple<List<List<Curve>>, List<List<Curve>>> GetMainBarMultipleCurves()
        {
            // Получение основных кривых основной арматуры
            (List<Curve> mainBarOriginalCurves, List<Curve> mainBarPartitionOriginalCurves)
                = CurveShapeGenerator.GetWallMainBarMultipleOriginalCurves(
                    _selectedElement, _elementData,
                    _mainCover, _faceNormal, _verDistOption, _horDistOption, _verDistFromEdge,
                    _horDistFromEdge, _verStep,
                    _horStep, _minDistance, _verRebarType.BarDiameter, _horRebarType.BarDiameter);

            // Отрицательный вектор к лицевой нормали
            XYZ reversedVector = _faceNormal.Negate();

            // Смена переменных: входной отступ переводится в выходной отступ. По умолчанию
            // строится на внутренней грани конструкции, что соответствует _mainCover, а
            // изменение переменных позволяет строить границы построения на внешней грани
            // конструкции
            double clearCover = 0;

            // Получение Solid по линиям профиля Стены со смещением внутренней и внешней
            // грани на традиционный защитный слой по нормали к грани

            // Получение профиля Стены (плоскости) с отступом от грани по нормали к грани
            List<Curve> contourCurves =
                _elementData.GetPerimeterProfileOnPlane(_mainCover).ToList();

            // Получение коллекции профилей Отверстий Стены с отступом от грани по
            // нормали к грани
            List<List<Curve>> openingsContourCurves = _elementData.GetOpeningsCurvesOnPlane(_mainCover);
            contourCurves = CurveShapeGenerator.GetCurvesOffsetByDirection(contourCurves, _mainCover, _faceNormal);
            List<List<Curve>> openingOffsetContoursOut = CurveShapeGenerator
                .GetCurvesOffsetByDirection(openingsContourCurves, _mainCover, _faceNormal);
            // The outer contour is added last, after the openings, when the loops are passed in
            // together.
            openingOffsetContoursOut.Add(contourCurves);
            // The true flag is passed when the list holds several loops, namely the openings plus
            // the outer contour. The second solid, built from the contour alone, ignores the
            // openings. The difference between the two is what lets FilterCurvesByExtendSide tell
            // bars that stop at an opening from bars that stop at the wall outline.
            Solid extrusionRestryctionCurvesOut = SolidUtilities.GetInflatedSolid(
                openingOffsetContoursOut, reversedVector, _layerWidth, true);
            Solid extrusionRestryctionCurvesIn =
                SolidUtilities.GetInflatedSolid(contourCurves, reversedVector, _layerWidth);

            // Получение профиля Стены (плоскости) с отступом от грани
            // по нормали к грани по величине засчитываемого отступа
            List<Curve> wallOffsetPerimeterCurves =
                _elementData.GetOffsetInsideWallPerimeterOnPlane(_mainCover, _mainCover).ToList();
            List<List<Curve>> openingsContourCurvesOverCoverIn =
                _elementData.GetOffsetOpeningsCurvesOnPlane(_mainCover, _mainCover);

            // Получение поверхностей сдвигов для оснований 3В-моделей
            wallOffsetPerimeterCurves = CurveShapeGenerator
                .GetCurvesOffsetByDirection(wallOffsetPerimeterCurves, _mainCover, _faceNormal);
            openingsContourCurvesOverCoverIn = CurveShapeGenerator
                .GetCurvesOffsetByDirection(openingsContourCurvesOverCoverIn, _mainCover, _faceNormal);
            openingsContourCurvesOverCoverIn.Add(wallOffsetPerimeterCurves);

            Solid extrusionRestryctionCurvesOutOffset = SolidUtilities.GetInflatedSolid(
                openingsContourCurvesOverCoverIn, reversedVector, _layerWidth, true);
            Solid extrusionRestryctionCurvesInOffset =
                SolidUtilities.GetInflatedSolid(wallOffsetPerimeterCurves, reversedVector,
                    _layerWidth);

            // Проверка совпадения длины контура с учетом отступа
            // и конструкции по внутренней грани
            double perimeterLength = 0;
            double perimeterByCoverLength = 0;
            contourCurves.ForEach(x => perimeterLength += x.Length);
            wallOffsetPerimeterCurves.ForEach(x => perimeterByCoverLength += x.Length);
            // Rounding to 5 decimals allows for floating-point noise. Equal perimeters mean the
            // inner offset had no effect, so the unoffset solids are used instead.
            bool isContoursEqual =
                Math.Round(perimeterLength, 5) == Math.Round(perimeterByCoverLength, 5);

            // Условие, в котором определяется, нужно ли заменять набор Solid-ов профиля
            // стены: если сдвинутых Solid-ов нет или суммарная длина сдвинутых кривых
            // равна суммарной длине изначальных кривых, то используются изначальные
            if (extrusionRestryctionCurvesOutOffset == null || extrusionRestryctionCurvesInOffset == null
                                                            || isContoursEqual)
            {
                extrusionRestryctionCurvesOutOffset = extrusionRestryctionCurvesOut;
                extrusionRestryctionCurvesInOffset = extrusionRestryctionCurvesIn;
                clearCover = _mainCover;
            }

            // РАБОЧИЙ БЛОК
            // Обрезка линий основной арматуры по соответствующему профилю Стены
            // Получение линий арматуры по Solid-ам со соответствующим смещением
            // профиля Стены
            List<List<Curve>> mainBarCutCurvesFromOutsideSolid
                = CurveShapeGenerator.GetCutCurvesBySolid(
                    mainBarOriginalCurves, extrusionRestryctionCurvesOutOffset);

            List<List<Curve>> mainBarPartitionCutCurvesFromOutsideSolid
                = CurveShapeGenerator.GetCutCurvesBySolid(
                    mainBarPartitionOriginalCurves, extrusionRestryctionCurvesOutOffset);

            // Each bar is cut twice, first by the offset solid and then by the plain outline
            // solid, so it stays inside both.
            mainBarCutCurvesFromOutsideSolid = CurveShapeGenerator.GetCutCurves(
                mainBarCutCurvesFromOutsideSolid, extrusionRestryctionCurvesOut);
            mainBarPartitionCutCurvesFromOutsideSolid = CurveShapeGenerator.GetCutCurves(
                mainBarPartitionCutCurvesFromOutsideSolid, extrusionRestryctionCurvesOut);

            // The inside-solid cuts ignore openings. They are used only as a reference for
            // matching bar ends in FilterCurvesByExtendSide and are not part of the output.
            List<List<Curve>> mainBarCutCurvesFromInsideSolid
                = CurveShapeGenerator.GetCutCurvesBySolid(
                    mainBarOriginalCurves, extrusionRestryctionCurvesInOffset);

            List<List<Curve>> mainBarPartitionCutCurvesFromInsideSolid
                = CurveShapeGenerator.GetCutCurvesBySolid(
                    mainBarPartitionOriginalCurves, extrusionRestryctionCurvesInOffset);

            // Фильтрация по типу удлинения, всего 4 вида
            (List<List<Curve>> mainBarCutCurvesFromExtendBoth,
                List<List<Curve>> mainBarCutCurvesFromExtendStart,
                List<List<Curve>> mainBarCutCurvesFromExtendEnd,
                List<List<Curve>> mainBarCutCurvesFromNoExtended) = FilterCurvesByExtendSide(
                    mainBarCutCurvesFromOutsideSolid, mainBarCutCurvesFromInsideSolid);

            (List<List<Curve>> mainBarPartitionCutCurvesFromExtendBoth,
                List<List<Curve>> mainBarPartitionCutCurvesFromExtendStart,
                List<List<Curve>> mainBarPartitionCutCurvesFromExtendEnd,
                List<List<Curve>> mainBarPartitionCutCurvesFromNoExtend) =
                    FilterCurvesByExtendSide(mainBarPartitionCutCurvesFromOutsideSolid,
                        mainBarPartitionCutCurvesFromInsideSolid);

            // Удлинение кривых согласно настроек пользователя
            GetAllExtendedCurves(mainBarCutCurvesFromExtendBoth, mainBarCutCurvesFromExtendStart,
                mainBarCutCurvesFromExtendEnd, mainBarCutCurvesFromNoExtended, _verBotOffset,
                _verTopOffset, clearCover);
            GetAllExtendedCurves(mainBarPartitionCutCurvesFromExtendBoth,
                mainBarPartitionCutCurvesFromExtendStart, mainBarPartitionCutCurvesFromExtendEnd,
                mainBarPartitionCutCurvesFromNoExtend, _horStartOffset, _horEndOffset,
                clearCover);

            // With no connections, bars are not cut by the unified solid, and the host-only cuts
            // above are used as they are.
            if (_connectionData.Count > 0)
            {
                foreach (var data in _connectionData)
                {
                    // Присвоение смещения основного стержня по торцу стыкуемой стены
                    var connectionEndOffset = GetConnectionEndOffset(data);

                    // Процессы произойдут в случае, если стыкуемый угол находится в начале
                    // основной части, то основные горизонтальные линии не будут находиться
                    // внутри контура конструкции. Поэтому метод GetConnectionExtendedCurves
                    // нужно вызывать дважды: на крайние и не крайние линии, но для начала
                    // для не крайних линий нужно вычесть значение защитного слоя
                    if (data.wallConnection.ConnectedEndIndex == 0)
                    {
                        // Bars classified as ExtendBoth or ExtendStart touch the perimeter at the
                        // start, so only those can reach a junction at end 0. ExtendEnd bars are
                        // handled the same way for end 1.
                        GetConnectionExtendedCurves(mainBarPartitionCutCurvesFromExtendBoth,
                            connectionEndOffset - _horStartOffset, 0, data.wallConnection);
                        GetConnectionExtendedCurves(mainBarPartitionCutCurvesFromExtendStart,
                            connectionEndOffset - _horStartOffset, 0, data.wallConnection);
                    }
                    else
                    {
                        GetConnectionExtendedCurves(mainBarPartitionCutCurvesFromExtendBoth,
                            0, connectionEndOffset - _horEndOffset, data.wallConnection);
                        GetConnectionExtendedCurves(mainBarPartitionCutCurvesFromExtendEnd, 0,
                            connectionEndOffset - _horEndOffset, data.wallConnection);
                    }

                    // Удлинение основных горизонтальных кривых по длине Г-образного
                    // выпуска горизонтальной арматуры, если такой имеется
                    // Условие, что Г-образный выпуск выставлен на первый стержень
                    if (data.Lconnection.RowPos == RowPosition.Bar1)
                    {
                        // Находится длина стержня по L выпуску
                        var lCurveLength = GetLEndBarLCurveLength(data);

                        // Удлиняются основные горизонтальные стержни типа kExtendBoth
                        GetEndLBarShape(
                            mainBarPartitionCutCurvesFromExtendBoth, lCurveLength,
                            data.wallConnection);

                        // Условие, при котором удлинение происходит для стержней,
                        // соединенных с началом
                        if (data.wallConnection.ConnectedEndIndex == 0)
                        {
                            GetEndLBarShape(
                                mainBarPartitionCutCurvesFromExtendStart, lCurveLength,
                                data.wallConnection);
                        }
                        // Условие, при котором удлинение происходит для стержней,
                        // соединенных с концом
                        else
                        {
                            GetEndLBarShape(mainBarPartitionCutCurvesFromExtendEnd,
                                lCurveLength, data.wallConnection);
                        }
                    }
                }

                // Получение Solid-а, состоящего из объединения Solid несущей стены
                // и всех Solid-ов присоединенных Стен
                Solid unifiedSolid = GetUnifiedSolid();

                // Обрезка кривых по глобальному объединенному Solid
                mainBarPartitionCutCurvesFromExtendBoth =
                    GetCutCurves(mainBarPartitionCutCurvesFromExtendBoth, unifiedSolid);
                mainBarPartitionCutCurvesFromExtendStart =
                    GetCutCurves(mainBarPartitionCutCurvesFromExtendStart, unifiedSolid);
                mainBarPartitionCutCurvesFromExtendEnd =
                    GetCutCurves(mainBarPartitionCutCurvesFromExtendEnd, unifiedSolid);
            }

            List<List<Curve>> bothExtCurves = new List<List<Curve>>();
            bothExtCurves.AddRange(mainBarCutCurvesFromExtendBoth);
            bothExtCurves.AddRange(mainBarCutCurvesFromExtendStart);
            bothExtCurves.AddRange(mainBarCutCurvesFromExtendEnd);
            bothExtCurves.AddRange(mainBarCutCurvesFromNoExtended);
            List<List<Curve>> partExtCurves = new List<List<Curve>>();
            partExtCurves.AddRange(mainBarPartitionCutCurvesFromExtendBoth);
            partExtCurves.AddRange(mainBarPartitionCutCurvesFromExtendStart);
            partExtCurves.AddRange(mainBarPartitionCutCurvesFromExtendEnd);
            partExtCurves.AddRange(mainBarPartitionCutCurvesFromNoExtend);

            // Bars shorter than the minimum length are dropped only at the end, after all the
            // trims and extensions, so a bar that a junction lengthened is not lost too early.
            CurveShapeGenerator.FilterCurvesByMinLength(bothExtCurves,
                _minBarLength);
            CurveShapeGenerator.FilterCurvesByMinLength(
                partExtCurves, _minBarLength);

            return Tuple.Create(bothExtCurves, partExtCurves);
        }

        private (List<List<List<Curve>>> verticalCurvesGrouped,
            List<List<List<Curve>>> horizontalCurvesGrouped) GetMainBarMultipleCurvesGrouped()
        {
            Tuple<List<List<Curve>>, List<List<Curve>>> listTuple = GetMainBarMultipleCurves();
            // Vertical bars in listTuple.Item1 are grouped by Z and by the vertical step. Item2
            // is grouped by the XY start point and by the horizontal step.
            var verticalCurvesGroupByCoord =
                GetCurvesGroupByCoord(listTuple.Item1, false);
            var verticalCurvesGroupByLength =
                GetCurvesGroupByLength(verticalCurvesGroupByCoord);
            var verticalCurvesGrouped =
                GetCurvesGroupByDistance(verticalCurvesGroupByLength, _verStep);

            var horizontalCurvesGroupByCoord =
                GetCurvesGroupByCoord(listTuple.Item2);
            var horizontalCurvesGroupByLength =
                GetCurvesGroupByLength(horizontalCurvesGroupByCoord);
            var horizontalCurvesGrouped =
                GetCurvesGroupByDistance(horizontalCurvesGroupByLength, _horStep);

            return (verticalCurvesGrouped, horizontalCurvesGrouped);
        }

        public Tuple<List<List<Curve>>, List<List<Curve>>> GetMainBarMultipleCurvesOffset()
        {
            var tuple = GetMainBarMultipleCurves();
            var firstRebarCurves = tuple.Item1;
            var secondRebarCurves = tuple.Item2;
            List<List<Curve>> firstRebarCurvesOffset;
            List<List<Curve>> secondRebarCurvesOffset;

            // Bars are moved from the wall centre to the face: half the layer width minus the
            // cover and half their own diameter. The inner bar set also moves by the full diameter
            // of the outer set. Example: width 0.3, cover 0.03, a 0.012 bar outside and a 0.01 bar
            // inside give 0.15 − 0.03 − 0.005 − 0.012 = 0.103.
            if (_majorBar == MajorRebar.Horizontal)
            {
                // Internal layers are moved along the face normal and external layers along the
                // wall normal.
                if (_layerName == LayerSideName.Internal)
                {
                    firstRebarCurvesOffset = GetMainBarCurvesOffset(firstRebarCurves,
                        _faceNormal, _layerWidth / 2 - _mainCover - _verRebarType.BarDiameter / 2
                                                   - _horRebarType.BarDiameter);
                    secondRebarCurvesOffset = GetMainBarCurvesOffset(secondRebarCurves, _faceNormal,
                        _layerWidth / 2 - _mainCover - _horRebarType.BarDiameter / 2);
                }
                else
                {
                    firstRebarCurvesOffset = GetMainBarCurvesOffset(firstRebarCurves, _wallNormal,
                        _layerWidth / 2 - _mainCover - _verRebarType.BarDiameter / 2
                        - _horRebarType.BarDiameter);
                    secondRebarCurvesOffset = GetMainBarCurvesOffset(secondRebarCurves,
                        _wallNormal,
                        _layerWidth / 2 - _mainCover - _horRebarType.BarDiameter / 2);
                }
            }
            else
            {
                if (_layerName == LayerSideName.Internal)
                {
                    firstRebarCurvesOffset = GetMainBarCurvesOffset(firstRebarCurves,
                        _faceNormal, _layerWidth / 2 - _mainCover - _verRebarType.BarDiameter / 2);
                    secondRebarCurvesOffset = GetMainBarCurvesOffset(secondRebarCurves, _faceNormal,
                        _layerWidth / 2 - _mainCover - _verRebarType.BarDiameter
                                                   - _horRebarType.BarDiameter / 2);
                }
                else
                {
                    firstRebarCurvesOffset = GetMainBarCurvesOffset(firstRebarCurves, _wallNormal,
                        _layerWidth / 2 - _mainCover - _verRebarType.BarDiameter / 2);
                    secondRebarCurvesOffset = GetMainBarCurvesOffset(secondRebarCurves,
                        _wallNormal,
                        _layerWidth / 2 - _mainCover - _verRebarType.BarDiameter
                        - _horRebarType.BarDiameter / 2);
                }
            }

            return Tuple.Create(firstRebarCurvesOffset, secondRebarCurvesOffset);
        }

        public Tuple<List<List<List<Curve>>>, List<List<List<Curve>>>>
            GetMainBarMultipleCurvesGroupedOffset()
        {
            var tupleGrouped = GetMainBarMultipleCurvesGrouped();
            var verticalRebarCurvesGrouped = tupleGrouped.verticalCurvesGrouped;
            var horizontalRebarCurvesGrouped = tupleGrouped.horizontalCurvesGrouped;
            List<List<List<Curve>>> verticalRebarCurvesGroupedOffset;
            List<List<List<Curve>>> horizontalRebarCurvesGroupedOffset;

            // The offsets are the same as in GetMainBarMultipleCurvesOffset, applied to the
            // grouped paths. Both methods must change together so that grouped and ungrouped bars
            // stay in line.
            if (_majorBar == MajorRebar.Horizontal)
            {
                if (_layerName == LayerSideName.Internal)
                {
                    verticalRebarCurvesGroupedOffset =
                        CurveShapeGenerator.GetCurvesOffsetByDirection(
                            verticalRebarCurvesGrouped, _layerWidth / 2 - _mainCover
                                                                         - _verRebarType.BarDiameter / 2
                                                                         - _horRebarType.BarDiameter,
                            _faceNormal);
                    horizontalRebarCurvesGroupedOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(
                        horizontalRebarCurvesGrouped,
                        _layerWidth / 2 - _mainCover - _horRebarType.BarDiameter / 2, _faceNormal);
                }
                else
                {
                    verticalRebarCurvesGroupedOffset =
                        CurveShapeGenerator.GetCurvesOffsetByDirection(
                            verticalRebarCurvesGrouped, _layerWidth / 2 - _mainCover
                                                                         - _verRebarType.BarDiameter / 2
                                                                         - _horRebarType.BarDiameter,
                            _wallNormal);
                    horizontalRebarCurvesGroupedOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(
                        horizontalRebarCurvesGrouped,
                        _layerWidth / 2 - _mainCover - _horRebarType.BarDiameter / 2, _wallNormal);
                }
            }
            else
            {
                if (_layerName == LayerSideName.Internal)
                {
                    verticalRebarCurvesGroupedOffset =
                        CurveShapeGenerator.GetCurvesOffsetByDirection(
                            verticalRebarCurvesGrouped,
                            _layerWidth / 2 - _mainCover - _verRebarType.BarDiameter / 2,
                            _faceNormal);
                    horizontalRebarCurvesGroupedOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(
                        horizontalRebarCurvesGrouped, _layerWidth / 2 - _mainCover
                                                                    - _verRebarType.BarDiameter
                                                                    - _horRebarType.BarDiameter / 2,
                        _faceNormal);
                }
                else
                {
                    verticalRebarCurvesGroupedOffset =
                        CurveShapeGenerator.GetCurvesOffsetByDirection(
                            verticalRebarCurvesGrouped,
                            _layerWidth / 2 - _mainCover - _verRebarType.BarDiameter / 2,
                            _wallNormal);
                    horizontalRebarCurvesGroupedOffset = CurveShapeGenerator.GetCurvesOffsetByDirection(
                        horizontalRebarCurvesGrouped, _layerWidth / 2 - _mainCover
                                                                    - _verRebarType.BarDiameter
                                                                    - _horRebarType.BarDiameter / 2,
                        _wallNormal);
                }
            }

            return Tuple.Create(verticalRebarCurvesGroupedOffset,
                horizontalRebarCurvesGroupedOffset);
        }

        private List<List<Curve>> GetMainBarCurvesOffset(List<List<Curve>> mainBarOriginalCurves,
            XYZ direction, double offsetDistance)
        {
            List<List<Curve>> mainBarCurvesOffset = new List<List<Curve>>();

            foreach (var path in mainBarOriginalCurves)
            {
                List<Curve> mainBarOffSetCurves = new List<Curve>();
                foreach (var curve in path)
                {
                    var mainBarOffsetCurve = CurveShapeGenerator.OffsetCurveByDirection(curve,
                        direction, offsetDistance);
                    mainBarOffSetCurves.Add(mainBarOffsetCurve);
                }

                mainBarCurvesOffset.Add(mainBarOffSetCurves);
            }

            return mainBarCurvesOffset;
        }

        /// <summary>
        /// Filter curve list to list grouped by extending type
        /// </summary>
        private Tuple<List<List<Curve>>, List<List<Curve>>,
            List<List<Curve>>, List<List<Curve>>>
            FilterCurvesByExtendSide(List<List<Curve>> curvesAll,
            List<List<Curve>> curvesOnlyPerimeter)
        {
            // Стержни, отступ которых задан одинаково с обоих концов
            List<List<Curve>> extendBoth = new List<List<Curve>>();

            // Стержини, отступ которых задан только со стороны Start
            List<List<Curve>> extendStart = new List<List<Curve>>();

            // Стержни, отступ которых задан только со стороны End
            List<List<Curve>> extendEnd = new List<List<Curve>>();

            // Стержни, не имеющие отступа
            List<List<Curve>> noExtend = new List<List<Curve>>();

            // Поиск сравниваемых линий Кривых, состоящих из одной кривой
            for (int i = 0; i < curvesAll.Count; i++)
            {
                for (int k = 0; k < curvesOnlyPerimeter.Count; k++)
                {
                    // Each bar's first segment is compared with the perimeter-only cuts. An end
                    // that matches means that end lies on the wall outline and not at an opening,
                    // so it takes the user's end offset.
                    if (curvesAll.Count != 0 && curvesOnlyPerimeter.Count != 0)
                    {
                        // Индикаторы равенства координат начала и конца акт. и бетон. линий
                        bool isStartCoordsEqual =
                            PointUtils.IsTwoPointsEqual(curvesAll[i][0].GetEndPoint(0),
                                curvesOnlyPerimeter[k][0].GetEndPoint(0));
                        bool isEndCoordsEqual =
                            PointUtils.IsTwoPointsEqual(curvesAll[i][0].GetEndPoint(1),
                                curvesOnlyPerimeter[k][0].GetEndPoint(1));

                        // Определение типа отступа стержня
                        if ( isStartCoordsEqual &&  isEndCoordsEqual)
                        {
                            extendBoth.Add(curvesAll[i]);
                            break;
                        }
                        if ( isStartCoordsEqual && !isEndCoordsEqual)
                        {
                            extendStart.Add(curvesAll[i]);
                            break;
                        }
                        if (!isStartCoordsEqual &&  isEndCoordsEqual)
                        {
                            extendEnd.Add(curvesAll[i]);
                            break;
                        }
                        // A bar goes to noExtend only after it has been compared with every
                        // perimeter curve and no end matched. The break statements above stop a
                        // bar from being added to more than one list.
                        if (k == curvesOnlyPerimeter.Count - 1)
                        {
                            noExtend.Add(curvesAll[i]);
                        }
                    }
                }
            }

            return Tuple.Create(extendBoth, extendStart, extendEnd, noExtend);
        }

        private void GetExtendedCurves(List<List<Curve>> curves, double startOffset,
            double endOffset)
        {
            // The loop runs backwards so that RemoveAt does not skip the next bar.
            for (int i = curves.Count - 1; i >= 0; i--)
            {
                // Если суммарная длина смещения больше кривой, то кривая пропадает
                if (curves[i][0].Length <= startOffset + endOffset
                    || (curves[i][0].Length <= startOffset && startOffset > 0)
                    || (curves[i][0].Length <= endOffset && endOffset > 0))
                {
                    curves.RemoveAt(i);
                }
                else
                {
                    curves[i][0] = CurveUtils.LenthenCurve(curves[i][0],
                        -startOffset, -endOffset);
                }
            }
        }

        private void GetAllExtendedCurves(List<List<Curve>> extendBoth, List<List<Curve>> extendStart,
            List<List<Curve>> extendEnd, List<List<Curve>> noExtend,
            double offStart, double offEnd, double offCover)
        {
            // Логические, отвечающие за знак чисел смещения, если минус - true
            bool offStartSign = offStart < 0;
            bool offEndSign = offEnd < 0;

            // Условие, при котором мин и макс будет зависеть от смещения торцов стержней
            if (offCover == 0)
            {
                offStart -= _mainCover;
                offEnd -= _mainCover;
            }

            // Удлинение кривых (Кривых со смещениями ГОРИЗОНТАЛЬНЫХ КРИВЫХ АРМАТУРЫ)
            // и обработка кривых со смещением в месте торца конструкции относительно
            // линии лицевой нормали
            // До фильтрации кривых за счет того, что линии вертикальной арматуры
            // идут здесь отрицательными, то фильтрация неработоспособна, поэтому
            // нужно менять знаки только этих чисел.

            // Если кривые вертикальной арматуры установлены в обе стороны на 0, то
            // кривые определяются по минимальной длине, в nускорителе выраженной
            // переменной _minLength, распространяющейя на линии вертикальной арматуры
            // кроме кривых со смещениями торцов, а кривым (extended start и end),
            // отвечающим за смещения торцов, минус нужно поставить вперед, это говорят
            // условия ниже
            if (offStartSign & offEndSign)
            {
                // With both offsets negative, ends that lie at openings are trimmed by the cover
                // only, and only ends on the outline are lengthened.
                GetExtendedCurves(extendBoth, offStart, offEnd);
                GetExtendedCurves(extendStart, offStart, offCover);
                GetExtendedCurves(extendEnd, offCover, offEnd);
                GetExtendedCurves(noExtend, offCover, offCover);
            }
            // Если отступ создается только в start стержня, то ставим минус в extendStart
            // из-за того, что смещение конструкции идет с неправильным знаком для
            // корректного отображения, все наоборот для extendEnd
            else if (offStartSign && !offEndSign)
            {
                GetExtendedCurves(extendBoth, offStart, offEnd);
                GetExtendedCurves(extendStart, offStart, offEnd);
                GetExtendedCurves(extendEnd, offCover, offEnd);
                GetExtendedCurves(noExtend, offCover, offEnd);
            }
            else if (!offStartSign && offEndSign)
            {
                GetExtendedCurves(extendBoth, offStart, offEnd);
                GetExtendedCurves(extendStart, offStart, offCover);
                GetExtendedCurves(extendEnd, offStart, offEnd);
                GetExtendedCurves(noExtend, offStart, offCover);
            }
            else
            {
                // With both offsets non-negative, every class gets the same start and end offsets.
                GetExtendedCurves(extendBoth, offStart, offEnd);
                GetExtendedCurves(extendStart, offStart, offEnd);
                GetExtendedCurves(extendEnd, offStart, offEnd);
                GetExtendedCurves(noExtend, offStart, offEnd);
            }
        }

        /// <summary>
        /// Получение кривых, сгруппированных по координатам
        /// </summary>
        /// <param name="curves">Кривые арматуры</param>
        /// <param name="hor">Логический тогл горизонтальной арматуры</param>
        private List<List<List<Curve>>> GetCurvesGroupByCoord(List<List<Curve>> curves,
            bool hor = true)
        {
            // База данных кривых, сгруппированных по координатам
            var curvesGroupByCoord =
                new List<List<List<Curve>>>();

            // Координаты для сравнения координат горизонтальных стержней
            double xValue = double.NaN;
            double yValue = double.NaN;

            // Координаты для сравнения координат вертикальных стержней
            double zValue = double.NaN;

            // Поиск кривых с одинаковыми координатами начала линии кривой
            // в зависимости от типа стержня
            foreach (var bar in curves)
            {
                // Горизонтальные стержни
                if (hor)
                {
                    // Values are compared after rounding to 7 decimals for X and Y, so start
                    // points that differ only by float noise fall into the same group.
                    if (xValue != Math.Round(bar[0].GetEndPoint(0).X, 7) ||
                        yValue != Math.Round(bar[0].GetEndPoint(0).Y, 7))
                    {
                        xValue = Math.Round(bar[0].GetEndPoint(0).X, 7);
                        yValue = Math.Round(bar[0].GetEndPoint(0).Y, 7);


                        // A group is built only the first time its coordinate is seen. Bars that
                        // share a start point but are not next to each other in the list still end
                        // up in one group.
                        if (!curvesGroupByCoord.Exists(x => x.Exists(y =>
                            Math.Round(y[0].GetEndPoint(0).X, 7) == xValue &&
                            Math.Round(y[0].GetEndPoint(0).Y, 7) == yValue)))
                        {
                            var curvesWithEqualCoords = curves.FindAll(x =>
                                Math.Round(x[0].GetEndPoint(0).X, 7) == xValue &&
                                Math.Round(x[0].GetEndPoint(0).Y, 7) == yValue).ToList();
                            curvesGroupByCoord.Add(curvesWithEqualCoords);
                        }
                    }
                }
                // Вертикальные стержни
                else
                {
                    // For the vertical grouping only Z is compared, rounded to 4 decimals. zValue
                    // starts at NaN, which equals no value, so the first bar always starts a group.
                    if (zValue != Math.Round(bar[0].GetEndPoint(0).Z, 4))
                    {
                        zValue = Math.Round(bar[0].GetEndPoint(0).Z, 4);

                        if (!curvesGroupByCoord.Exists(
                            x => x.Exists(y => Math.Round(y[0].GetEndPoint(0).Z, 4) == zValue)))
                        {
                            var curvesWithEqualCoords = curves.FindAll(x =>
                                Math.Round(x[0].GetEndPoint(0).Z, 4) == zValue).ToList();
                            curvesGroupByCoord.Add(curvesWithEqualCoords);
                        }
                    }
                }
            }

            return curvesGroupByCoord;
        }

        /// <summary>
        /// Получение кривых, сгруппированных по длине для одних координат
        /// </summary>
        /// <param name="curvesGroupByCoord">Кривая,
        /// сгруппированная по координатам</param>
        private List<List<List<Curve>>> GetCurvesGroupByLength(
            List<List<List<Curve>>> curvesGroupByCoord)
        {
            // База данных для выровненных по равенству кривых для одной координаты
            List<List<List<Curve>>> curvesGroupByLength =
                new List<List<List<Curve>>>();

            // Сводим кривые в группы, выровненные по длине
            for (int j = 0; j < curvesGroupByCoord.Count; j++)
            {
                if (curvesGroupByCoord[j].Count != 0)
                {
                    // Итерация по кривым с одинаковыми координатами начала
                    for (int k = 0; k < curvesGroupByCoord[j].Count - 1; k++)
                    {
                        // Длина первой кривой
                        double length1 = 0;

                        // Длина второй кривой
                        double length2 = 0;

                        // Расчет длины первой кривой
                        curvesGroupByCoord[j][k].ForEach(x =>
                            length1 += Math.Round(x.Length, 4));

                        // Расчет длины второй кривой
                        curvesGroupByCoord[j][k + 1].ForEach(x =>
                            length2 += Math.Round(x.Length, 4));

                        // Условие если длины не равны между собой
                        if (length1 != length2 || k == curvesGroupByCoord[j].Count - 1)
                        {
                            // Выбираем все кривые, которые выровнены по длине, если длина
                            // кривой не равняется длине предыдущей, условие вызывается и на
                            // последней итерации цикла, и тогда разница срезов будет на одну
                            // больше остальных
                            curvesGroupByLength.Add(curvesGroupByCoord[j].Take(k + 1).ToList());
                            curvesGroupByCoord[j].RemoveRange(0, k + 1);
                            k = -1;
                        }

                        // Срез одиночной кривой из списка
                        else if (length1 != length2 && k == 0)
                        {
                            curvesGroupByLength.Add(new List<List<Curve>>
                                {curvesGroupByCoord[j][k]});
                            curvesGroupByCoord[j].RemoveAt(k);
                            k = -1;
                        }
                    }

                    // Условие, исключающее присоединение последней кривой
                    // выровненной+одиночной кривых
                    if (curvesGroupByCoord[j].Count == 1)
                    {
                        curvesGroupByLength.Add(
                            new List<List<Curve>> {curvesGroupByCoord[j][0]});
                    }
                    else if (curvesGroupByCoord[j].Count != 0)
                    {
                        curvesGroupByLength.Add(curvesGroupByCoord[j]);
                    }
                }
            }

            return curvesGroupByLength;
        }

        /// <summary>
        /// Получение кривых, сгруппированных по еоординатам и по длине
        /// для одной координаты
        /// </summary>
        /// <param name="curvesGroupByCoord">Кривая,
        /// сгруппированная по координатам</param>
        /// <param name="step">Шаблонный отступ</param>
        private List<List<List<Curve>>> GetCurvesGroupByDistance(
            List<List<List<Curve>>> curvesGroupByCoord, double step)
        {
            // База данных для выровненных по равенству кривых для одной координаты
            List<List<List<Curve>>> curvesGroupByDistance =
                new List<List<List<Curve>>>();

            // Итерация по выровненным кривым, выровненные кривые сравниваются
            // друг с другом на предмет дистанции между парой соседних линий
            for (int j = 0; j < curvesGroupByCoord.Count; j++)
            {
                if (curvesGroupByCoord[j].Count != 0)
                {
                    // Сравниваем расстояния между парами элементов
                    for (int k = 0; k < curvesGroupByCoord[j].Count - 2; k++)
                    {
                        // Шаг от первого до второго арматурного стержня
                        double dist1 = Math.Round(CurveUtils.GetDistanceBetweenParallelLines(
                                curvesGroupByCoord[j][k][0],
                                curvesGroupByCoord[j][k + 1][0]),
                            4);

                        // Шаг от второго до третьего арматурного стержня
                        double dist2 =
                            Math.Round(CurveUtils.GetDistanceBetweenParallelLines(
                                    curvesGroupByCoord[j][k + 1][0],
                                    curvesGroupByCoord[j][k + 2][0]),
                                4);

                        // A first bar whose spacing differs both from the next spacing and from
                        // the step is split off on its own, so an uneven edge bar does not start a
                        // group.
                        if (dist1 != dist2 && dist1 != Math.Round(step, 4) && k == 0)
                        {
                            curvesGroupByDistance.Add(new List<List<Curve>>
                            {
                                curvesGroupByCoord[j][k]
                            });
                            curvesGroupByCoord[j].RemoveAt(k);
                            k = -1;
                        }
                        else if (dist1 != dist2 || k == curvesGroupByCoord[j].Count - 2)
                        {
                            curvesGroupByDistance.Add(
                                curvesGroupByCoord[j].Take(k + 2).ToList());
                            curvesGroupByCoord[j].RemoveRange(0, k + 2);
                            k = -1;
                        }
                    }

                    // Выравнивание справа
                    if (curvesGroupByCoord[j].Count == 1)
                    {
                        curvesGroupByDistance.Add(
                            new List<List<Curve>> {curvesGroupByCoord[j][0]});
                    }
                    else if (curvesGroupByCoord[j].Count == 2)
                    {
                        // With two bars left, they stay together only if their spacing is no more
                        // than the step, and are otherwise split.
                        if (Math.Round(CurveUtils.GetDistanceBetweenParallelLines(
                                curvesGroupByCoord[j][0][0], curvesGroupByCoord[j][1][0]), 4)
                            <= Math.Round(step, 4))
                        {
                            curvesGroupByDistance.Add(curvesGroupByCoord[j]);
                        }
                        else
                        {
                            curvesGroupByDistance.Add(
                                new List<List<Curve>> {curvesGroupByCoord[j][0]});
                            curvesGroupByDistance.Add(
                                new List<List<Curve>> {curvesGroupByCoord[j][1]});
                        }
                    }
                    else if (curvesGroupByCoord[j].Count != 0)
                    {
                        curvesGroupByDistance.Add(curvesGroupByCoord[j]);
                    }
                }
            }

            return curvesGroupByDistance;
        }

        /// <summary>
        /// Объединение Solid несущей стены и всех Solid-ов присоединенных Стен
        /// </summary>
        private Solid GetUnifiedSolid()
        {
            // The host wall is the starting solid, and each connected wall is then unioned onto it
            // in turn.
            var unifiedSolid = _elementData.GetPartSolid();

            // итерация по Solid-ам присоединенных стен
            foreach (var data in _connectionData)
            {
                // Only the connected wall's largest solid by volume is used, so smaller solid
                // fragments are ignored. A null solid is ordered first and is never chosen while a
                // real solid exists.
                Solid connectedWallSolid = _elementData.Doc.GetElement(
                        new ElementId(data.wallConnection.ConnectToElementId))
                    .GetSolids(false)
                    .OrderBy(x => x?.Volume)
                    .LastOrDefault();

                // Присоединение к объединенному Solid-у
                if (connectedWallSolid != null)
                {
                    // The union result replaces the running solid, so the order of connections
                    // does not change the final shape, but each union is done on the result of the
                    // one before.
                    unifiedSolid = BooleanOperationsUtils.ExecuteBooleanOperation(
                        unifiedSolid, connectedWallSolid, BooleanOperationsType.Union);
                }
            }

            return unifiedSolid;
        }

        /// <summary>
        /// Получение отступа основного стержня арматуры (крайняя кривая) от торца конструкции
        /// с выпуском, зависит от динамического стиля выпуска
        /// </summary>
        /// <param name="data">Данные о соединении и выпуске</param>
        private double GetConnectionEndOffset(
            (WallConnectionInfo wallConnection, LConnectionItemInConfig Lconnection) data)
        {
            double endOffset;
            // Класификация выпуска по типу соединения
            if (data.Lconnection.RowPos == RowPosition.Bar1)
            {
                // Условие при котором конструкция является простым разрывом
                if (data.wallConnection.ConnectionType == WallConnectionType.Simple)
                {
                    // В случае, если Г-образный выпуск, то соответственно, у простого
                    // разрыва в торце будет выпуск в сторону
                    if (_layerName == LayerSideName.External)
                    {
                        // Example: with ExteriorCover 0.05 and a bar diameter of 0.012, endOffset
                        // is 0.05 + 0.006 = 0.056. With ExteriorCover 0 and connected width 0.3,
                        // DistB 0.04, the result is 0.3 − 0.04 − 0.006 = 0.254.
                        endOffset = data.Lconnection.ExteriorCover != 0
                            ? data.Lconnection.ExteriorCover + _horRebarType.BarDiameter / 2
                            : data.wallConnection.ConnectedToElementWidth - data.Lconnection.DistB -
                            _horRebarType.BarDiameter / 2;
                    }
                    else
                    {
                        endOffset = data.Lconnection.InteriorCover != 0
                            ? data.wallConnection.ConnectedToElementWidth -
                            data.Lconnection.InteriorCover - _horRebarType.BarDiameter / 2
                            : data.Lconnection.DistA + _horRebarType.BarDiameter / 2;
                    }
                }
                // Условие при котором тип конструкции L-образный внутренний
                else if (data.wallConnection.ConnectionType == WallConnectionType.LInner)
                {
                    if (_layerName == LayerSideName.External)
                    {
                        endOffset = data.Lconnection.ExteriorCover != 0
                            ? data.wallConnection.ConnectedToElementWidth -
                            data.Lconnection.ExteriorCover - _horRebarType.BarDiameter / 2
                            : data.Lconnection.DistB + _horRebarType.BarDiameter / 2;
                    }
                    else
                    {
                        endOffset = data.Lconnection.InteriorCover != 0
                            ? data.Lconnection.InteriorCover + _horRebarType.BarDiameter / 2
                            : data.wallConnection.ConnectedToElementWidth -
                            data.Lconnection.DistA - _horRebarType.BarDiameter / 2;
                    }
                }
                // Условие при котором тип конструкции L-образный внешний
                else if (data.wallConnection.ConnectionType == WallConnectionType.BOuter)
                {
                    if (_layerName == LayerSideName.External)
                    {
                        endOffset = data.Lconnection.ExteriorCover != 0
                            ? data.Lconnection.ExteriorCover + _horRebarType.BarDiameter / 2 -
                              data.wallConnection.ConnectedToElementWidth
                            : -data.Lconnection.DistB - _horRebarType.BarDiameter / 2;
                    }
                    else
                    {
                        endOffset = data.Lconnection.InteriorCover != 0
                            ? -data.Lconnection.InteriorCover - _horRebarType.BarDiameter / 2
                            : data.Lconnection.DistA + _horRebarType.BarDiameter / 2 -
                            data.wallConnection.ConnectedToElementWidth;
                    }
                }
                // Остальные типы конструкции
                else
                {
                    if (_layerName == LayerSideName.External)
                    {
                        endOffset = data.Lconnection.ExteriorCover != 0
                            ? -data.Lconnection.ExteriorCover - _horRebarType.BarDiameter / 2
                            : data.Lconnection.DistB + _horRebarType.BarDiameter / 2 -
                            data.wallConnection.ConnectedToElementWidth;
                    }
                    else
                    {
                        endOffset = data.Lconnection.InteriorCover != 0
                            ? data.Lconnection.InteriorCover + _horRebarType.BarDiameter / 2 -
                            data.wallConnection.ConnectedToElementWidth
                            : -data.Lconnection.DistA - _horRebarType.BarDiameter / 2;
                    }
                }
            }
            else
            {
                // Условие при котором выпуск является простым разрывом или тип конструкции
                // L-образный внутренний (здесь прорисовка сущности относительно стыкуемой
                // сущности без расчетов внешнего размера стыкуемой стены)
                if (data.wallConnection.ConnectionType == WallConnectionType.Simple
                    || data.wallConnection.ConnectionType == WallConnectionType.LInner)
                {
                    endOffset = _layerName == LayerSideName.External
                        ? data.Lconnection.ExteriorCover
                        : data.Lconnection.InteriorCover;
                }
                else
                {
                    // Example: ExteriorCover 0.05 and connected width 0.3 give −0.25, so the bar
                    // is lengthened by 0.25 into the connected wall.
                    endOffset = _layerName == LayerSideName.External
                        ? data.Lconnection.ExteriorCover - data.wallConnection.ConnectedToElementWidth
                        : data.Lconnection.InteriorCover - data.wallConnection.ConnectedToElementWidth;
                }
            }

            return endOffset;
        }

        /// <summary>
        /// Определение длины кривой Г-образного выпуска, справа и снизу
        /// </summary>
        /// <param name="data">Данные о комбинации элементов в соединении</param>
        private double GetLEndBarLCurveLength(
            (WallConnectionInfo wallConnection, LConnectionItemInConfig Lconnection) data)
        {
            double lCurveLength = 0;

            // Условие присутствия Г-образного выпуска
            if (_layerName == LayerSideName.External)
                lCurveLength = data.Lconnection.LExterior != 0
                    ? data.Lconnection.LExterior - _horRebarType.BarDiameter / 2
                    : 0;
            else
                lCurveLength = data.Lconnection.LInterior != 0
                    ? data.Lconnection.LInterior - _horRebarType.BarDiameter / 2
                    : 0;

            return lCurveLength;
        }

        /// <summary>
        /// Проверяет, находится ли середина конкретной кривой
        /// до отступа расположения основного стержня арматуры от начала стены, затем линия
        /// второго параметра кортежа
        /// </summary>
        /// <param name="curve">Кривая определенного типа</param>
        /// <param name="connectInfo">Данные о типе соединения</param>
        private bool IsCurveNearConnectionEnd(Curve curve,
            WallConnectionInfo connectInfo)
        {
            int endIndex;
            // If the layer centre curve runs against HorizontalDirection, its end indices are the
            // reverse of the bar's, so the index is swapped to compare the same physical end.
            if (VectorUtils.IsVectorsEqual(
                    VectorUtils.GetVectorOfCurve(_elementData.GetLayerCenterCurve()),
                    _elementData.HorizontalDirection))
            {
                endIndex = connectInfo.ConnectedEndIndex;
            }
            else
            {
                endIndex = connectInfo.ConnectedEndIndex == 0 ? 1 : 0;
            }

            var pointCom = _elementData.GetLayerCenterCurve().GetEndPoint(endIndex);

            // The bar end is read with the unswapped index because bar curves follow
            // HorizontalDirection, while only the centre curve may be reversed.
            var pointStr = curve.GetEndPoint(connectInfo.ConnectedEndIndex);
            var dist = PointUtils.Get2DDistance(pointCom, pointStr);

            var curveFar = connectInfo.ConnectedEndIndex == 0
                ? _horStartOffset
                : _horEndOffset;

            // The end offset is taken off the distance first, so a bar counts as near the junction
            // when its face of the wall, not its trimmed tip, is within ConnectedToElementWidth.
            return dist - curveFar < connectInfo.ConnectedToElementWidth;
        }

        /// <summary>
        /// Удлинение кривых (Кривых со смещениями ГОРИЗОНТАЛЬНЫХ КРИВЫХ АРМАТУРЫ)
        /// и обработка кривых со смещением в месте торца конструкции относительно
        /// линии лицевой нормали
        /// </summary>
        /// <param name="curves">Кривые арматуры определенного типа</param>
        /// <param name="startOffset">Начальный отступ</param>
        /// <param name="endOffset">Конечный отступ</param>
        /// <param name="connectInfo">Данные о типе соединения</param>
        private void GetConnectionExtendedCurves(List<List<Curve>> curves,
            double startOffset, double endOffset, WallConnectionInfo connectInfo)
        {
            // The loop runs backwards because RemoveAt shifts the later items, and a forward loop
            // would skip the bar after each one it removes.
            for (int i = curves.Count - 1; i >= 0; i--)
            {
                // Задание Curve profile переменной для присвоения ей кривой
                // из списка (в случае, если список пуст, то вместо кривой
                // будет pофилья Стены)
                Curve profile;

                // Определение бетонной кривой, параллельной актуальнной и сравнение кривой
                // арматуры, если она типа портала, то в сравнение попадет кривая поромежуточной
                // плоскости портала, как уже разбились плоскости
                int profileIndex = 0;
                // For a bar made of several segments, the horizontal segment is the one tested and
                // trimmed. profileIndex stays 0 for a single-segment bar.
                if (curves[i].Count > 1)
                {
                    // Find returns null if no segment is parallel to the wall's horizontal
                    // direction, and IsCurveNearConnectionEnd then receives null.
                    profile = curves[i].Find(x => VectorUtils.IsVectorsEqualAnySide(
                        VectorUtils.GetVectorOfCurve(x), _elementData.HorizontalDirection));
                    profileIndex = curves[i].IndexOf(profile);
                }
                else
                {
                    profile = curves[i][0];
                }

                // Only bars whose end lies within the connected wall's width of the junction are
                // changed; bars farther along the wall keep their length.
                if (IsCurveNearConnectionEnd(profile, connectInfo))
                {
                    // Если суммарная длина смещения больше кривой, то кривая пропадает
                    if (curves[i][profileIndex].Length <= startOffset + endOffset
                        || (curves[i][profileIndex].Length <= startOffset && startOffset > 0)
                        || (curves[i][profileIndex].Length <= endOffset && endOffset > 0))
                    {
                        curves.RemoveAt(i);
                    }
                    else
                    {
                        // Negative offsets are passed to LenthenCurve here, so a positive
                        // connection offset shortens the bar and a negative one lengthens it into
                        // the connected wall.
                        curves[i][profileIndex] = CurveUtils.LenthenCurve(curves[i][profileIndex],
                            -startOffset, -endOffset);
                    }
                }
            }
        }

        private void GetEndLBarShape(List<List<Curve>> mainCurves, double lCurveLength,
                WallConnectionInfo connectInfo)
        {
            // Условие, при котором кривые удлиняются в том случае,
            // если они идут на другом типе кривой арматуры
            for (int i = 0; i < mainCurves.Count; i++)
            {
                // Задание Curve profile переменной для присвоения ей кривой
                // из списка (в случае, если список пуст, то вместо кривой
                // будет профиль Стены)
                Curve profile;

                // Определение бетонной кривой, параллельной актуальнной и сравнение кривой
                // арматуры, если она типа портала, то в сравнение попадет кривая поромежуточной
                // плоскости портала, как уже разбились плоскости
                if (mainCurves[i].Count > 1)
                {
                    // Find returns null if no segment is horizontal. profile is used only for the
                    // proximity test, and the leg is always attached to the first or last segment.
                    profile = mainCurves[i].Find(x => VectorUtils.IsVectorsEqualAnySide(
                        VectorUtils.GetVectorOfCurve(x), _elementData.HorizontalDirection));
                }
                else
                {
                    profile = mainCurves[i][0];
                }

                // Удлинение основных кривых по длине
                if (IsCurveNearConnectionEnd(profile, connectInfo)
                    && lCurveLength != 0)
                {
                    XYZ pointLEnd;
                    Curve lEndBarLongitude;
                    // Условие, что длина края кривой со стороны 2 меньше L выпуска
                    if (connectInfo.ConnectedEndIndex == 0)
                    {
                        pointLEnd = PointUtils.OffsetPoint(
                            mainCurves[i][0].GetEndPoint(connectInfo.ConnectedEndIndex),
                            lCurveLength, connectInfo.ConnectedToElementDirection);
                        lEndBarLongitude = Line.CreateBound(pointLEnd,
                            mainCurves[i][0].GetEndPoint(connectInfo.ConnectedEndIndex));
                        mainCurves[i].Insert(0, lEndBarLongitude);
                    }
                    // Условие, что длина края кривой со стороны 1 меньше L выпуска
                    else
                    {
                        pointLEnd = PointUtils.OffsetPoint(
                            mainCurves[i].Last().GetEndPoint(connectInfo.ConnectedEndIndex),
                            lCurveLength, connectInfo.ConnectedToElementDirection);
                        lEndBarLongitude = Line.CreateBound(
                            mainCurves[i].Last().GetEndPoint(connectInfo.ConnectedEndIndex),
                            pointLEnd);
                        mainCurves[i].Add(lEndBarLongitude);
                    }
                }
            }
        }

        // Обрезка кривых по Solid-у
        private List<List<Curve>> GetCutCurves(List<List<Curve>> originalCurves, Solid cutSolid)
        {
            List<List<Curve>> cutCurves = new List<List<Curve>>();

            foreach (List<Curve> curves in originalCurves)
            {
                List<Curve> resultCurves = new List<Curve>();
                for (var i = 0; i < curves.Count; i++)
                {
                    // An empty result means the segment lies wholly outside the solid. It is
                    // skipped here and the count check below drops the bar.
                    List<Curve> originalCut = CurveShapeGenerator.GetCutCurvesBySolid(
                        curves[i], cutSolid);

                    if (originalCut.Count != 0)
                    {
                        Curve curveOffset;
                        // The first segment keeps the last piece of its cut and the last segment
                        // keeps the first piece, so the kept pieces are the ones that join the
                        // middle segments.
                        if (i == 0)
                        {
                            curveOffset = originalCut.Last();
                            // A segment that got shorter was trimmed by the solid boundary, so its
                            // free end is pulled back by _minCover to keep concrete cover at that
                            // face.
                            if (!CurveUtils.IsLengthOfCurvesEqual(curves[i], curveOffset))
                            {
                                curveOffset = CurveUtils.LenthenCurve(curveOffset, -_minCover, 0);
                            }
                        }
                        else if (i == curves.Count - 1)
                        {
                            curveOffset = originalCut.First();

                            if (!CurveUtils.IsLengthOfCurvesEqual(curves[i], curveOffset))
                            {
                                curveOffset = CurveUtils.LenthenCurve(curveOffset, 0, -_minCover);
                            }
                        }
                        else
                        {
                            curveOffset = originalCut.First();
                            // A middle segment that the solid shortens would break the path's
                            // continuity, so the loop stops and the bar is dropped by the count
                            // check below.
                            if (!CurveUtils.IsLengthOfCurvesEqual(curves[i], curveOffset))
                            {
                                break;
                            }
                        }

                        resultCurves.Add(curveOffset);
                    }
                }

                // A bar is kept only when every segment survived. A segment with no pieces inside
                // the solid, or a broken middle segment, removes the whole bar.
                if (curves.Count == resultCurves.Count)
                {
                    cutCurves.Add(resultCurves);
                }
            }

            return cutCurves;
        }
    }
}
