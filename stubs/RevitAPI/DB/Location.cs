// Stand-in for Revit's Location (RevitAPI stub): where an element stands, a point or a curve.
namespace Autodesk.Revit.DB
{
    public abstract class Location
    {
    }
}
