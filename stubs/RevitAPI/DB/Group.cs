// Stand-in for Revit's Group (RevitAPI stub): a group element; its members name it by their GroupId.
namespace Autodesk.Revit.DB
{
    public class Group : Element
    {
    }
}
