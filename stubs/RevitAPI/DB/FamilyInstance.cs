// Stand-in for Revit's FamilyInstance (RevitAPI stub): a placed family (door, window, beam, column, ...) as a plain record.
// A door or window hosted in a wall stands at its location point on the wall's location line at the wall's base,
// with its width along the wall, its height and its sill height. A column stands on its location point (the
// centre of its base) with its width along the hand orientation, its depth along the facing orientation and its
// height up; a corbel hosted by a column has its location point at the bottom centre of its face against the
// column, faces out of the column, and has its width along the column face, its depth out of it and its height up.
// A beam (OST_StructuralFraming) has a LocationCurve along its axis through the centre of its rectangular section,
// whose width and height are Width and Height.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;

        public Element Host => Document?.GetElement(HostId);

        public FamilySymbol Symbol => Document?.GetElement(TypeId) as FamilySymbol;

        public XYZ FacingOrientation { get; set; } = XYZ.BasisY;

        public BuiltInCategory Category { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double SillHeight { get; set; }

        public XYZ HandOrientation { get; set; } = XYZ.BasisX;

        public double Depth { get; set; }
    }
}
