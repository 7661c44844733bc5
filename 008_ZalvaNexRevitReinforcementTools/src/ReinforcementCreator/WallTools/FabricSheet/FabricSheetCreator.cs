/*
 * Computes the placement of one wall fabric area from a configured sheet item, a fabric sheet type
 * and wall data. The constructor only copies settings and wall geometry.
 * GetPerimeterCurvesAndStartPt must be called before any public property is read, because it fills
 * all of them. It first derives the sheet direction, the alignment rules and the fabric side. It
 * then builds the perimeter and opening loops on an offset plane, picks an origin point on the
 * perimeter, and finally computes the extra cover offset from that origin to the chosen wall face.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet;
using ZalvaNex.Utilities;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.WallTools.FabricSheet
{
    public class FabricSheetCreator
    {
        #region -   Private fields    -

        private readonly MajorRebar _majorBar;
        private readonly FabricLapSplicePosition _lapSplicePosition;
        private readonly double _exteriorCover;
        private readonly double _interiorCover;
        private readonly double _majorLapSpliceLength;
        private readonly double _minorLapSpliceLength;
        /// <summary>
        /// Layout axis from the config, reusing the MajorRebar enum. Horizontal selects the wall's
        /// horizontal direction, and any other value selects the vertical direction.
        /// </summary>
        private readonly MajorRebar _sheetLayoutDirection;
        private readonly FabricSheetAlignment _horLayoutRule;
        private readonly FabricSheetAlignment _verLayoutRule;
        private readonly bool _useModelCovers;
        private readonly PersistModel _modelExteriorCover;
        private readonly PersistModel _modelInteriorCover;
        private readonly PersistModel _modelOtherCover;
        
        private readonly FabricSheetType _sheetType;
        private readonly WallDataCollector _elementData;
        private readonly XYZ _wallNormal;
        private readonly XYZ _faceNormal;
        private readonly XYZ _horDirection;
        private readonly XYZ _verDirection;
        private readonly double _layerWidth;
        private readonly double _wallWidth;

        /// <summary>
        /// Depth of the layout plane inside the wall, set when the loops are built and then passed
        /// to every curve query.
        /// </summary>
        private double _planeDist;

        #endregion

        #region -   Public properties    -

        /// <summary>
        /// The first loop is the offset wall perimeter, and each later loop is one opening, in the
        /// order the collector returns them.
        /// </summary>
        public List<CurveLoop> LayoutLoops { get; private set; }
        public XYZ OriginPt { get; private set; }
        public XYZ SheetDirection { get; private set; }
        public FabricLocation SheetLocation { get; private set; }
        /// <summary>
        /// Distance from the origin point to the chosen face after subtracting the model cover, and
        /// also both wire diameters when the sheet sits on the opposite face.
        /// </summary>
        public double AdditionalOffset { get; private set; }
        public FabricSheetAlignment HorLayoutRule { get; private set; }
        public FabricSheetAlignment VerLayoutRule { get; private set; }

        #endregion

        public FabricSheetCreator(WallDataCollector elementData, FabricSheetItemInConfig config, FabricSheetType sheetType, 
            CommonSettings commonSettings)
        {
            _majorBar = config.MajorBar;
            _lapSplicePosition = config.LapSplicePosition;
            _exteriorCover = config.ExteriorCover;
            _interiorCover = config.InteriorCover;
            _majorLapSpliceLength = config.MajorLapSpliceLength;
            _minorLapSpliceLength = config.MinorLapSpliceLength;
            _sheetLayoutDirection = config.SheetLayoutDirection;
            _horLayoutRule = config.HorLayoutRule;
            _verLayoutRule = config.VerLayoutRule;
            _useModelCovers = commonSettings.UseModelCovers;
            _modelExteriorCover = commonSettings.ExteriorCover;
            _modelInteriorCover = commonSettings.InteriorCover;
            _modelOtherCover = commonSettings.OtherCover;

            _sheetType = sheetType;
            _elementData = elementData;
            _wallNormal = _elementData.WallNormal;
            _faceNormal = _elementData.FaceNormal;
            _horDirection = _elementData.HorizontalDirection;
            _verDirection = _elementData.VerticalDirection;
            _layerWidth = _elementData.GetLayerWidth();
            _wallWidth = _elementData.GetAllWidth();
        }


        /// <summary>
        /// Fills every public property in a fixed order. Direction and alignment rules come first,
        /// then SheetLocation, then loops, then OriginPt. The offset comes last because it reads
        /// SheetLocation and OriginPt.
        /// </summary>
        public void GetPerimeterCurvesAndStartPt()
        {
            #region -   Set direction of layout   -

            if (_sheetLayoutDirection == MajorRebar.Horizontal)
            {
                // For a horizontal layout, Center and CenterOfGrid are swapped on the horizontal
                // rule, and the vertical rule is copied unchanged.
                SheetDirection = _horDirection;
                if (_horLayoutRule == FabricSheetAlignment.Center)
                {
                    HorLayoutRule = FabricSheetAlignment.CenterOfGrid;
                }
                else if (_horLayoutRule == FabricSheetAlignment.CenterOfGrid)
                {
                    HorLayoutRule = FabricSheetAlignment.Center;
                }
                else
                {
                    HorLayoutRule = _horLayoutRule;
                }

                VerLayoutRule = _verLayoutRule;
            }
            else
            {
                // For a vertical layout, the configured horizontal rule becomes VerLayoutRule and
                // the configured vertical rule becomes HorLayoutRule. Each one still has Center
                // and CenterOfGrid exchanged, so a configured horizontal Center gives
                // VerLayoutRule CenterOfGrid.
                SheetDirection = _verDirection;

                if (_horLayoutRule == FabricSheetAlignment.Center)
                {
                    VerLayoutRule = FabricSheetAlignment.CenterOfGrid;
                }
                else if (_horLayoutRule == FabricSheetAlignment.CenterOfGrid)
                {
                    VerLayoutRule = FabricSheetAlignment.Center;
                }
                else
                {
                    VerLayoutRule = _horLayoutRule;
                }

                if (_verLayoutRule == FabricSheetAlignment.Center)
                {
                    HorLayoutRule = FabricSheetAlignment.CenterOfGrid;
                }
                else if (_verLayoutRule == FabricSheetAlignment.CenterOfGrid)
                {
                    HorLayoutRule = FabricSheetAlignment.Center;
                }
                else
                {
                    HorLayoutRule = _verLayoutRule;
                }
            }

            // A non-zero exterior cover marks the sheet as placed from the exterior side. The
            // result then depends only on the layout direction: Horizontal gives TopOrExterior and
            // Vertical gives BottomOrInterior. A zero exterior cover reverses that mapping. Both
            // _majorBar branches assign the same value.
            if (!DoubleUtilities.IsZero(_exteriorCover))
            {
                if (_majorBar == MajorRebar.Horizontal)
                {
                    SheetLocation = _sheetLayoutDirection == MajorRebar.Horizontal
                        ? FabricLocation.TopOrExterior
                        : FabricLocation.BottomOrInterior;
                }
                else
                {
                    SheetLocation = _sheetLayoutDirection == MajorRebar.Horizontal
                        ? FabricLocation.TopOrExterior
                        : FabricLocation.BottomOrInterior;
                }
            }
            else
            {
                if (_majorBar == MajorRebar.Horizontal)
                {
                    SheetLocation = _sheetLayoutDirection == MajorRebar.Horizontal
                        ? FabricLocation.BottomOrInterior
                        : FabricLocation.TopOrExterior;
                }
                else
                {
                    SheetLocation = _sheetLayoutDirection == MajorRebar.Horizontal
                        ? FabricLocation.BottomOrInterior
                        : FabricLocation.TopOrExterior;
                }
            }
            #endregion

            #region -   Get Loops and start point for FabricArea   -

            Document document = _elementData.Doc;
            double wallExtCover = _elementData.ModelExteriorCover;
            double wallIntCover = _elementData.ModelInteriorCover;
            double wallOthCover = _elementData.ModelOtherCover;
            List<CurveLoop> layoutLoops = new List<CurveLoop>();

            #region -   curve loops    -

            // The interior cover wins unless it is zero. With interior 0 and exterior 0.05, the
            // plane lies 0.05 from the face.
            _planeDist = DoubleUtilities.IsZero(_interiorCover) ? _exteriorCover : _interiorCover;

            // Perimeter and opening curves are both offset by the model's other cover, so the
            // openings shrink the area consistently with the outer edge.
            CurveLoop perimeter = _elementData.GetOffsetInsideWallPerimeterOnPlane(wallOthCover, _planeDist, false);
            layoutLoops.Add(perimeter);

            List<List<Curve>> openingsCurves = _elementData.GetOffsetOpeningsCurvesOnPlane(wallOthCover, _planeDist);

            foreach (var curves in openingsCurves)
            {
                CurveLoop originLoop = new CurveLoop();
                // Each opening's curves are appended in the order returned, so they must already
                // form a continuous closed chain for CurveLoop.Append to accept them.
                curves.ForEach(x => originLoop.Append(x));
                layoutLoops.Add(originLoop);
            }

            LayoutLoops = layoutLoops;
            #endregion

            #region -   OriginPoint   -

            // The origin is taken from the first perimeter curve mapped onto the location line. If
            // that curve already runs along HorizontalDirection its start point is used, otherwise
            // its end point. Either way the origin lies at the same geometric end.
            Curve perimCurve = _elementData.GetLocationCurveOnPlane(perimeter.First());
            if (VectorUtils.IsVectorsEqual(VectorUtils.GetVectorOfCurve(perimCurve), _elementData.HorizontalDirection))
            {
                OriginPt = perimCurve.GetEndPoint(0);
            }
            else
            {
                OriginPt = perimCurve.GetEndPoint(1);
            }
            #endregion

            #region -   Additional offset   -

            // The sheet type's wire type ids are resolved to read the diameters. Both diameters
            // are subtracted when the sheet is laid against the face opposite its cover side.
            double majorDiameter = (document.GetElement(_sheetType.MajorDirectionWireType) as FabricWireType).WireDiameter;
            double minorDiameter = (document.GetElement(_sheetType.MinorDirectionWireType) as FabricWireType).WireDiameter;

            Curve extFace = _elementData.GetWallExteriorLine();
            Curve intFace = _elementData.GetWallInteriorLine();

            // Example: the origin lies 0.12 from the exterior face and wallExtCover is 0.05, so a
            // TopOrExterior sheet gets an offset of 0.07. Measured to the interior face instead,
            // wires of 0.01 and 0.008 would also be subtracted.
            if (!DoubleUtilities.IsZero(_exteriorCover))
            {
                if (SheetLocation == FabricLocation.TopOrExterior)
                {
                    XYZ onLinepointExtFace = ProjectionUtils.GetPointProjected(extFace, OriginPt);
                    AdditionalOffset = PointUtils.Get2DDistance(OriginPt, onLinepointExtFace) - wallExtCover;
                }
                else
                {
                    XYZ onLinepointIntFace = ProjectionUtils.GetPointProjected(intFace, OriginPt);
                    AdditionalOffset = PointUtils.Get2DDistance(OriginPt, onLinepointIntFace) - wallIntCover - majorDiameter - minorDiameter;
                }
            }
            else
            {
                if (SheetLocation == FabricLocation.BottomOrInterior)
                {
                    XYZ onLinepointIntFace = ProjectionUtils.GetPointProjected(intFace, OriginPt);
                    AdditionalOffset = PointUtils.Get2DDistance(OriginPt, onLinepointIntFace) - wallIntCover;
                }
                else
                {
                    XYZ onLinepointExtFace = ProjectionUtils.GetPointProjected(extFace, OriginPt);
                    AdditionalOffset = PointUtils.Get2DDistance(OriginPt, onLinepointExtFace) - wallExtCover - majorDiameter - minorDiameter;
                }
            }
            #endregion

            #endregion
        }
    }
}
