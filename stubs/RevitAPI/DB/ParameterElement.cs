// Stand-in for Revit's ParameterElement (RevitAPI stub): a project parameter of the model, bound to one category
// (BoundCategory, the stand-in's record of the binding): every element of that category has it, new ones too.
namespace Autodesk.Revit.DB
{
    public class ParameterElement : Element
    {
        public BuiltInCategory BoundCategory { get; set; }
    }
}
