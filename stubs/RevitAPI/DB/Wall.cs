// Stand-in for Revit's Wall (RevitAPI stub): a straight wall on its location curve (the wall's centre line at its
// base), with a height (WALL_USER_HEIGHT_PARAM) and a type whose compound layers run from the exterior face to the
// interior face.
namespace Autodesk.Revit.DB
{
    public class Wall : HostObject
    {
        public WallType WallType => Document?.GetElement(TypeId) as WallType;

        public double Width => WallType.Width;

        /// <summary>Unit normal of the exterior face: to the left of the location curve seen from above.</summary>
        public XYZ Orientation
        {
            get
            {
                Curve curve = ((LocationCurve)Location).Curve;
                return XYZ.BasisZ.CrossProduct(curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
            }
        }
    }
}
