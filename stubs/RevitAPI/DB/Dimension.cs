// Stand-in for Revit's Dimension (RevitAPI stub): a record of the view, line, references and type it was created with.
namespace Autodesk.Revit.DB
{
    public class Dimension : Element
    {
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;

        public Curve Curve { get; set; }

        public ReferenceArray References { get; set; } = new ReferenceArray();

        public DimensionType DimensionType { get; set; }

        /// <summary>
        /// The distance between the two referenced points along the dimension line; null unless the dimension has
        /// exactly two references with points.
        /// </summary>
        public double? Value
        {
            get
            {
                if (References.Size != 2 || References.get_Item(0).GlobalPoint == null || References.get_Item(1).GlobalPoint == null)
                {
                    return null;
                }
                XYZ direction = ((Line)Curve).Direction;
                return System.Math.Abs((References.get_Item(1).GlobalPoint - References.get_Item(0).GlobalPoint).DotProduct(direction));
            }
        }
    }
}
