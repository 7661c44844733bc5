// Stand-in for Revit's Family (RevitAPI stub): a loaded family with its structural material class.
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public class Family : Element
    {
        public StructuralMaterialType StructuralMaterialType { get; set; }
    }
}
