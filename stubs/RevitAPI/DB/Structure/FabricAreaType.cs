// Stand-in for Revit's FabricAreaType (RevitAPI stub).
namespace Autodesk.Revit.DB.Structure
{
    public class FabricAreaType : ElementType
    {
    }
}
