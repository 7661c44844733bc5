// Stand-in for Revit's ElementTransformUtils (RevitAPI stub): moves elements; the stand-in moves bars only.
using System;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public static class ElementTransformUtils
    {
        public static void MoveElement(Document document, ElementId elementId, XYZ translation)
        {
            if (!(document.GetElement(elementId) is Rebar rebar))
            {
                throw new ArgumentException("The stand-in moves bars only.");
            }
            rebar.Move(translation);
        }
    }
}
