// Stand-in for Revit's RebarStyle (RevitAPI stub).
namespace Autodesk.Revit.DB.Structure
{
    public enum RebarStyle
    {
        Standard = 0,
        StirrupTie = 1
    }
}
