// Stand-in for Revit's LocationCurve (RevitAPI stub): the location line of a wall, beam or other curve-driven element.
namespace Autodesk.Revit.DB
{
    public class LocationCurve : Location
    {
        public Curve Curve { get; set; }
    }
}
