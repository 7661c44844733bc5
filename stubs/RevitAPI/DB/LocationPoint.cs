// Stand-in for Revit's LocationPoint (RevitAPI stub): the insertion point of a point-based element.
namespace Autodesk.Revit.DB
{
    public class LocationPoint : Location
    {
        public XYZ Point { get; set; }
    }
}
