// Stand-in for Revit's RebarConstraintType (RevitAPI stub): the constraints to the host that a bar's handles have.
namespace Autodesk.Revit.DB.Structure
{
    public enum RebarConstraintType
    {
        FixedDistanceToHostFace,
        ToCover
    }
}
