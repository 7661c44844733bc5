// Stand-in for Revit's FabricSheetAlignment (RevitAPI stub), under the callers' names: where the sheets of an area
// are aligned to its origin.
namespace Autodesk.Revit.DB.Structure
{
    public enum FabricSheetAlignment
    {
        Center,
        CenterOfGrid
    }
}
