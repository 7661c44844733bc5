// Stand-in for Revit's RebarShapeDrivenAccessor (RevitAPI stub): lays out the bars of a shape-driven rebar.
namespace Autodesk.Revit.DB.Structure
{
    public class RebarShapeDrivenAccessor
    {
        private readonly Rebar _rebar;

        internal RebarShapeDrivenAccessor(Rebar rebar)
        {
            _rebar = rebar;
        }

        public void SetLayoutAsNumberWithSpacing(int numberOfBarPositions, double spacing, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            _rebar.SetLayoutAsNumberWithSpacing(numberOfBarPositions, spacing, barsOnNormalSide);
    }
}
