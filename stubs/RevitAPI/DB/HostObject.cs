// Stand-in for Revit's HostObject (RevitAPI stub): an element that hosts others (walls, floors).
namespace Autodesk.Revit.DB
{
    public class HostObject : Element
    {
    }
}
