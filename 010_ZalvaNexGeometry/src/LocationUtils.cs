using Autodesk.Revit.DB;

namespace ZalvaNex.Geometry
{
    public static class LocationUtils
    {
        /// <summary>The curve an element is placed along, or null for an element placed otherwise.</summary>
        public static Curve GetLocationCurveCurve(Element element)
        {
            return (element.Location as LocationCurve)?.Curve;
        }

        /// <summary>The unit direction of an element's location line, from its start to its end.</summary>
        public static XYZ GetVectorOfElementLocationLine(Element element)
        {
            Curve curve = GetLocationCurveCurve(element);
            return (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
        }
    }
}
