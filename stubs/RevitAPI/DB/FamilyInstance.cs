// Stand-in for Revit's FamilyInstance (RevitAPI stub): a placed family type, possibly hosted. A door or window
// in a wall has its point on the wall's location line at the wall's base, its width along the wall, its
// height and its sill height.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;

        public Element Host => Document?.GetElement(HostId);

        public BuiltInCategory Category { get; set; }

        public XYZ Point { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double SillHeight { get; set; }
    }
}
