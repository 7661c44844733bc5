// Stand-in for Revit's View3D (RevitAPI stub): a 3D view.
namespace Autodesk.Revit.DB
{
    public class View3D : View
    {
    }
}
