// Stand-in for Revit's CompoundStructureLayer (RevitAPI stub): one layer's width and function.
namespace Autodesk.Revit.DB
{
    public class CompoundStructureLayer
    {
        public double Width { get; set; }

        public MaterialFunctionAssignment Function { get; set; } = MaterialFunctionAssignment.Structure;
    }
}
