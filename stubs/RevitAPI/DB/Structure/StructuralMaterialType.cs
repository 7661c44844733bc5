// Stand-in for Revit's StructuralMaterialType (RevitAPI stub): the material class of a structural element.
namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralMaterialType
    {
        Undefined = 0,
        Steel = 1,
        Concrete = 2,
        Wood = 3
    }
}
