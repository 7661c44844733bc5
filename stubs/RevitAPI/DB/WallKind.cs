// Stand-in for Revit's WallKind (RevitAPI stub): the family a wall type belongs to.
namespace Autodesk.Revit.DB
{
    public enum WallKind
    {
        Basic,
        Curtain,
        Stacked
    }
}
