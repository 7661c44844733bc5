// Stand-in for Revit's BooleanOperationsType (RevitAPI stub).
namespace Autodesk.Revit.DB
{
    public enum BooleanOperationsType
    {
        Union,
        Difference,
        Intersect
    }
}
