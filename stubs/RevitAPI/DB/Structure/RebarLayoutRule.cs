// Stand-in for Revit's RebarLayoutRule (RevitAPI stub).
namespace Autodesk.Revit.DB.Structure
{
    public enum RebarLayoutRule
    {
        Single,
        FixedNumber,
        MaximumSpacing,
        NumberWithSpacing,
        MinimumClearSpacing
    }
}
