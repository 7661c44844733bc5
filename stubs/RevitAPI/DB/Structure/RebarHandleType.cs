// Stand-in for Revit's RebarHandleType (RevitAPI stub): the handles of a bar made from curves.
namespace Autodesk.Revit.DB.Structure
{
    public enum RebarHandleType
    {
        RebarPlane,
        StartOfBar,
        EndOfBar,
        Edge
    }
}
