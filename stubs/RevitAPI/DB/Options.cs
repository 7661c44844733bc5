// Stand-in for Revit's Options (RevitAPI stub): how an element's geometry is asked for; the stand-in gives the same
// geometry whatever is asked.
namespace Autodesk.Revit.DB
{
    public class Options
    {
    }
}
