// Stand-in for Revit's ModelCurve (RevitAPI stub): a model line drawn on a sketch plane.
namespace Autodesk.Revit.DB
{
    public class ModelCurve : Element
    {
        public Curve GeometryCurve { get; set; }

        public SketchPlane SketchPlane { get; set; }
    }
}
