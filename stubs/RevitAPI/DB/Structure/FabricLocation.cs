// Stand-in for Revit's FabricLocation (RevitAPI stub), under the callers' names: the face of the host the sheets lie at.
namespace Autodesk.Revit.DB.Structure
{
    public enum FabricLocation
    {
        TopOrExterior,
        BottomOrInterior
    }
}
