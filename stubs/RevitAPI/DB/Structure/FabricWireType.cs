// Stand-in for Revit's FabricWireType (RevitAPI stub): a wire of fabric sheets with its diameter (feet).
namespace Autodesk.Revit.DB.Structure
{
    public class FabricWireType : ElementType
    {
        public double WireDiameter { get; set; }
    }
}
