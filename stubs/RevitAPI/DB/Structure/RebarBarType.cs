// Stand-in for Revit's RebarBarType (RevitAPI stub): a bar type with its diameters (feet).
namespace Autodesk.Revit.DB.Structure
{
    public class RebarBarType : ElementType
    {
        public double BarDiameter { get; set; }

        public double StandardBendDiameter { get; set; }

        public double StirrupTieBendDiameter { get; set; }
    }
}
