// Stand-in for Revit's Location (RevitAPI stub): where an element is placed.
namespace Autodesk.Revit.DB
{
    public class Location
    {
    }
}
