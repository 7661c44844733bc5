// Stand-in for Revit's Creation.Document (RevitAPI stub): creates annotation elements in a document's table.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public class Document
    {
        private readonly DB.Document _document;

        internal Document(DB.Document document)
        {
            _document = document;
        }

        /// <summary>A linear dimension in the view, along the line, between the references; needs an open transaction.</summary>
        public Dimension NewDimension(View view, Line line, ReferenceArray references, DimensionType dimensionType)
        {
            if (!_document.IsModifiable)
            {
                throw new InvalidOperationException("Modifying the document needs an open transaction.");
            }
            return _document.AddElement(new Dimension { OwnerViewId = view.Id, Curve = line, References = references, DimensionType = dimensionType });
        }

        /// <summary>A model line on the sketch plane; the curve must lie in the plane; needs an open transaction.</summary>
        public ModelCurve NewModelCurve(Curve curve, SketchPlane sketchPlane)
        {
            if (!_document.IsModifiable)
            {
                throw new InvalidOperationException("Modifying the document needs an open transaction.");
            }
            Plane plane = sketchPlane.GetPlane();
            for (int i = 0; i < 2; i++)
            {
                if (System.Math.Abs((curve.GetEndPoint(i) - plane.Origin).DotProduct(plane.Normal)) > 1e-9)
                {
                    throw new ArgumentException("The curve does not lie in the sketch plane.");
                }
            }
            return _document.AddElement(new ModelCurve { GeometryCurve = curve, SketchPlane = sketchPlane });
        }
    }
}
