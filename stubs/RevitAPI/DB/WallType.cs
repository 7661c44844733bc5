// Stand-in for Revit's WallType (RevitAPI stub).
namespace Autodesk.Revit.DB
{
    public class WallType : HostObjAttributes
    {
        public WallKind Kind { get; set; }
    }
}
