// Stand-in for Revit's RebarCoverType (RevitAPI stub): a named concrete cover with its distance (feet).
namespace Autodesk.Revit.DB.Structure
{
    public class RebarCoverType : ElementType
    {
        public double CoverDistance { get; set; }
    }
}
