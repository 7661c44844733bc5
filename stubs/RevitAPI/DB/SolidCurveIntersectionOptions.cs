// Stand-in for Revit's SolidCurveIntersectionOptions (RevitAPI stub): callers pass null; the result is the inside segments.
namespace Autodesk.Revit.DB
{
    public class SolidCurveIntersectionOptions
    {
    }
}
