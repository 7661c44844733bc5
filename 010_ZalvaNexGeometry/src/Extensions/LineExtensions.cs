using Autodesk.Revit.DB;

namespace ZalvaNex.Geometry.Extensions
{
    public static class LineExtensions
    {
        /// <summary>
        /// A copy of the line moved so that it starts at the point; its direction and length stay.
        /// </summary>
        public static Line MoveTo(this Line line, XYZ point)
        {
            return (Line)line.CreateTransformed(Transform.CreateTranslation(point - line.GetEndPoint(0)));
        }
    }
}
