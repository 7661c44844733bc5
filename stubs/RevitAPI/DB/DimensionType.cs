// Stand-in for Revit's DimensionType (RevitAPI stub): the style a dimension is drawn with.
namespace Autodesk.Revit.DB
{
    public class DimensionType : ElementType
    {
    }
}
