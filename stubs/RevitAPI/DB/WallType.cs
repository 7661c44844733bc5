// Stand-in for Revit's WallType (RevitAPI stub): a type holding the compound structure of its walls.
namespace Autodesk.Revit.DB
{
    public class WallType : HostObjAttributes
    {
        public WallKind Kind { get; set; }

        public CompoundStructure Structure { get; set; } = new CompoundStructure();

        public double Width => Structure.GetWidth();

        public CompoundStructure GetCompoundStructure() => Structure;
    }
}
