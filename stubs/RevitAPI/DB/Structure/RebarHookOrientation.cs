// Stand-in for Revit's RebarHookOrientation (RevitAPI stub).
namespace Autodesk.Revit.DB.Structure
{
    public enum RebarHookOrientation
    {
        Right = -1,
        Left = 1
    }
}
