// Stand-in for Revit's FamilySymbol (RevitAPI stub): a family type; its section sizes are parameters.
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public class FamilySymbol : ElementType
    {
        public StructuralMaterialType StructuralMaterialType { get; set; }
    }
}
