// Stand-in for Revit's View (RevitAPI stub): a view element; the document's active view is one.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
    }
}
