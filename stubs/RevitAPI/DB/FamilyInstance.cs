// Stand-in for Revit's FamilyInstance (RevitAPI stub): a placed family (door, window, beam, column, ...) as a plain record.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;

        public Element Host => Document?.GetElement(HostId);

        public FamilySymbol Symbol => Document?.GetElement(TypeId) as FamilySymbol;

        public XYZ FacingOrientation { get; set; } = XYZ.BasisY;
    }
}
