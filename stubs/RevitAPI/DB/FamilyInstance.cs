// Stand-in for Revit's FamilyInstance (RevitAPI stub): a placed family (door, window, beam, column, ...) as a plain record.
// Its sizes are its parameters or its type's (Symbol). A door or window hosted in a wall stands at its location point
// on the wall's location line at the wall's base, with its width (FAMILY_WIDTH_PARAM) along the wall, its height
// (FAMILY_HEIGHT_PARAM) and its sill height (INSTANCE_SILL_HEIGHT_PARAM). A column stands on its location point (the
// centre of its base) with its type's section b along the hand orientation and h along the facing orientation, and
// its length (INSTANCE_LENGTH_PARAM) up; a corbel hosted by a column has its location point at the bottom centre of
// its face against the column, faces out of the column, and has its "Width" along the column face, its "Depth" out
// of it and its "Height" up. A beam (OST_StructuralFraming) has a LocationCurve along its axis through the centre of
// its type's rectangular section, b wide and h high.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;

        public Element Host => Document?.GetElement(HostId);

        public FamilySymbol Symbol => Document?.GetElement(TypeId) as FamilySymbol;

        public XYZ FacingOrientation { get; set; } = XYZ.BasisY;

        public XYZ HandOrientation { get; set; } = XYZ.BasisX;

        /// <summary>Left is the reference plane at the start of a member's location line, Right the one at its end.</summary>
        public IList<Reference> GetReferences(FamilyInstanceReferenceType referenceType) =>
            Location is LocationCurve location
                ? new List<Reference> { new Reference(this) { GlobalPoint = location.Curve.GetEndPoint(referenceType == FamilyInstanceReferenceType.Left ? 0 : 1) } }
                : new List<Reference>();
    }
}
