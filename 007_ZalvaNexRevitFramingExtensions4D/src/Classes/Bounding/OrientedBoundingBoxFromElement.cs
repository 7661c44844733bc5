/*
 * Builds an oriented box around a framing family instance from its location curve, face side
 * offsets and height, then tests candidate beam lines against that box or draws it. The
 * constructor calculates the box once and stores it, and GetBox, IsIntersecting and Draw all read
 * that stored value. Errors are swallowed, so callers get a null box, false, or nothing drawn.
 */
using Autodesk.Revit.DB;

using ZalvaNex.Geometry;
using ZalvaNex.Revit.Extentions.Calculate.Intersections;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Bounding
{
    public class OrientedBoundingBoxFromElement
    {
        #region Fields

        /// <summary>
        /// Set only by the constructor, and stays null if CalculateBox failed.
        /// </summary>
        private OrientedXYZBox _box;

        public FamilyInstance Element;

        #endregion Fields

        #region Constructors

        public OrientedBoundingBoxFromElement(FamilyInstance element, bool isNotVerticalElement = false)
        {
            Element = element;
            _box = CalculateBox(element, isNotVerticalElement);
        }
        #endregion Constructors

        #region Methods
        public OrientedXYZBox GetBox()
        {
            return _box;
        }

        public OrientedXYZBox CalculateBox(FamilyInstance element, bool isNotVerticalElement = false)
        {
            OrientedXYZBox result = null;
            try
            {
                XYZ origin0 = CurveUtils.GetEndPoint(LocationUtils.GetLocationCurveCurve(element), 0);

                XYZ origin1 = CurveUtils.GetEndPoint(LocationUtils.GetLocationCurveCurve(element), 1);

                Classes.Utils.BeamOpenClosedFaceUtils.GetFaseSideOffset(element, out double neg2, out double pos2);

                double h = Classes.Utils.FramingBeamUtils.GetH(element);

                XYZ locationVector = LocationUtils.GetVectorOfElementLocationLine(element);

                // Crossing the location direction with the facing orientation gives a vector
                // perpendicular to both, used as the box's height axis.
                XYZ vectorPerpendicularToBeamFace = locationVector.CrossProduct(element.FacingOrientation);                             

                // Start-end corners are offset along the facing orientation by neg2 and by -pos2,
                // and end-end corners are offset by plus and minus half the height; for example, h
                // = 0.4 places them 0.2 either side of origin1.
                result = new OrientedXYZBox
                    (
                         origin0 + element.FacingOrientation * neg2,
                         origin0 + element.FacingOrientation.Negate() * pos2,
                         origin1 + vectorPerpendicularToBeamFace * h / 2,
                         origin1 + vectorPerpendicularToBeamFace.Negate() * h / 2,
                         element.FacingOrientation,
                         vectorPerpendicularToBeamFace, isNotVerticalElement
                    );

            }
            catch
            {
            }

            return result;
        }

        public bool IsIntersecting(Line line, FamilySymbol fs, XYZ desiredFacingOrienatation, bool includeIntersectionsOnEdge = true)
        {
            try
            {
                // Derives the four face lines a beam of type fs would have if placed along line
                // with the desired facing.
                OrientedXyzBoxUtils.GetBeamLines
                    (
                        line,
                        fs,
                        desiredFacingOrienatation,
                        out Line lineBottomOutwardFace,
                        out Line lineTopOutwardFace,
                        out Line lineBottomInnerFace,
                        out Line lineTopInnerFace
                    );

                return OrientedXyzBoxUtils.IsIntersectingBox
                    (
                        _box,
                        line,
                        lineBottomOutwardFace,
                        lineTopOutwardFace,
                        lineBottomInnerFace,
                        lineTopInnerFace,
                        includeIntersectionsOnEdge
                    );
            }
            catch
            {
            }
            // Reached when an exception is thrown, so an error counts as no intersection.
            return false;
        }

        public void Draw(Document doc)
        {
            try
            {
                // If _box is null, the exception is caught and nothing is drawn.
                _box.DrawBox(doc);
            }
            catch
            {
            }
        }

        #endregion Methods
    }

}
