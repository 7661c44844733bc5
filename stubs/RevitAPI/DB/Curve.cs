// Stand-in for Revit's Curve (RevitAPI stub): a bounded curve between two end points (a line or an arc).
namespace Autodesk.Revit.DB
{
    public abstract class Curve : GeometryObject
    {
        public abstract XYZ GetEndPoint(int index);

        public abstract double Length { get; }

        public abstract Curve CreateReversed();

        /// <summary>Point at a normalized parameter from 0 (start) to 1 (end).</summary>
        public abstract XYZ Evaluate(double parameter, bool normalized);

        public abstract Curve CreateTransformed(Transform transform);

        /// <summary>The curve moved in its plane by the distance along its tangent crossed with the normal.</summary>
        internal abstract Curve Offset(double distance, XYZ normal);
    }
}
