// Stand-in for Revit's GeometryObject (RevitAPI stub): base of curves and solids.
namespace Autodesk.Revit.DB
{
    public abstract class GeometryObject
    {
    }
}
