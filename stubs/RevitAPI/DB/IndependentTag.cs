// Stand-in for Revit's IndependentTag (RevitAPI stub): a tag element, named by the code only as a type.
namespace Autodesk.Revit.DB
{
    public class IndependentTag : Element
    {
    }
}
