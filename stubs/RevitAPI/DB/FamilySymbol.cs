// Stand-in for Revit's FamilySymbol (RevitAPI stub): a family type; its section sizes are parameters.
namespace Autodesk.Revit.DB
{
    public class FamilySymbol : ElementType
    {
        public Family Family { get; set; }
    }
}
