// Stand-in for Revit's Wall (RevitAPI stub): a straight wall on its location line (the wall's centre line at
// its base), with a height and a type whose compound layers run from the exterior face to the interior face.
namespace Autodesk.Revit.DB
{
    public class Wall : HostObject
    {
        public WallType WallType => Document?.GetElement(TypeId) as WallType;

        /// <summary>Centre line of the wall at its base elevation.</summary>
        public Curve LocationLine { get; set; }

        public double Height { get; set; }

        public double Width => WallType.Width;

        /// <summary>Unit normal of the exterior face: to the left of the location line seen from above.</summary>
        public XYZ Orientation => XYZ.BasisZ.CrossProduct(LocationLine.GetEndPoint(1) - LocationLine.GetEndPoint(0)).Normalize();
    }
}
