// Stand-in for Revit's FabricSheetType (RevitAPI stub): a sheet type with the wire types of its two directions.
namespace Autodesk.Revit.DB.Structure
{
    public class FabricSheetType : ElementType
    {
        public ElementId MajorDirectionWireType { get; set; } = ElementId.InvalidElementId;

        public ElementId MinorDirectionWireType { get; set; } = ElementId.InvalidElementId;
    }
}
