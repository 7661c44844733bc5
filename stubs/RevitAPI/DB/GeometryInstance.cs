// Stand-in for Revit's GeometryInstance (RevitAPI stub): a family instance's geometry; the stand-in keeps it in
// model coordinates.
namespace Autodesk.Revit.DB
{
    public class GeometryInstance : GeometryObject
    {
        private readonly GeometryElement _geometry;

        internal GeometryInstance(GeometryElement geometry)
        {
            _geometry = geometry;
        }

        /// <summary>The instance's geometry in model coordinates.</summary>
        public GeometryElement GetInstanceGeometry() => _geometry;
    }
}
