// Stand-in for Revit's FabricLapSplicePosition (RevitAPI stub): how the laps of neighbouring sheets line up.
namespace Autodesk.Revit.DB.Structure
{
    public enum FabricLapSplicePosition
    {
        Aligned
    }
}
