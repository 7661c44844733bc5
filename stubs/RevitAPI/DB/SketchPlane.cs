// Stand-in for Revit's SketchPlane (RevitAPI stub): a work plane element that model curves are drawn on.
using System;

namespace Autodesk.Revit.DB
{
    public class SketchPlane : Element
    {
        public Plane Plane { get; private set; }

        public Plane GetPlane() => Plane;

        /// <summary>A new sketch plane in the document; needs an open transaction.</summary>
        public static SketchPlane Create(Document document, Plane plane)
        {
            if (!document.IsModifiable)
            {
                throw new InvalidOperationException("Modifying the document needs an open transaction.");
            }
            return document.AddElement(new SketchPlane { Plane = plane });
        }
    }
}
