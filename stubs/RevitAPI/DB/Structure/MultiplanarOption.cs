// Stand-in for Revit's MultiplanarOption (RevitAPI stub): which curves of a multiplanar bar are given.
namespace Autodesk.Revit.DB.Structure
{
    public enum MultiplanarOption
    {
        IncludeOnlyPlanarCurves,
        IncludeAllMultiplanarCurves
    }
}
