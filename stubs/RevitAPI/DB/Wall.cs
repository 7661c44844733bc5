// Stand-in for Revit's Wall (RevitAPI stub).
namespace Autodesk.Revit.DB
{
    public class Wall : HostObject
    {
        public WallType WallType => Document?.GetElement(TypeId) as WallType;
    }
}
