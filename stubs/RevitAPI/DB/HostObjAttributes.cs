// Stand-in for Revit's HostObjAttributes (RevitAPI stub): the type of a host object.
namespace Autodesk.Revit.DB
{
    public class HostObjAttributes : ElementType
    {
    }
}
