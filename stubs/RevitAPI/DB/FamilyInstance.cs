// Stand-in for Revit's FamilyInstance (RevitAPI stub): a placed family (door, window, beam, column, ...) as a plain record.
// A door or window hosted in a wall stands at its location point on the wall's location line at the wall's base,
// with its width along the wall, its height and its sill height.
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
    }
}
