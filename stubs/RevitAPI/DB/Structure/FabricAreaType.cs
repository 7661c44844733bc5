// Stand-in for Revit's FabricAreaType (RevitAPI stub): a type of fabric area.
namespace Autodesk.Revit.DB.Structure
{
    public class FabricAreaType : ElementType
    {
    }
}
