// Stand-in for Revit's Transform (RevitAPI stub): an origin and three basis vectors.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// OfPoint adds Origin to the mapped point, and OfVector applies only the three bases.
    /// </summary>
    public class Transform
    {
        public static Transform Identity => new Transform { Origin = XYZ.Zero, BasisX = XYZ.BasisX, BasisY = XYZ.BasisY, BasisZ = XYZ.BasisZ };

        public static Transform CreateTranslation(XYZ vector)
        {
            Transform transform = Identity;
            transform.Origin = vector;
            return transform;
        }

        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }

        public XYZ OfPoint(XYZ point) => Origin + OfVector(point);

        public XYZ OfVector(XYZ vector) => BasisX * vector.X + BasisY * vector.Y + BasisZ * vector.Z;
    }
}
