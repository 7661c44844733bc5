// Stand-in for Revit's FabricSheetType (RevitAPI stub): a type of welded fabric sheet.
namespace Autodesk.Revit.DB.Structure
{
    public class FabricSheetType : ElementType
    {
    }
}
