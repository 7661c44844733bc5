using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZalvaNex.CollectionExtensions
{
    /// <summary>The solids of an element's geometry.</summary>
    public static class ElementSolidExtensions
    {
        /// <summary>
        /// The element's solids: a wall is its footprint (the location line widened by the wall's width) swept up
        /// by its height. Solids of no volume come only when includeEmpty is set.
        /// </summary>
        public static IEnumerable<Solid> GetSolids(this Element element, bool includeEmpty)
        {
            var solids = new List<Solid>();
            double height = element.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM)?.AsDouble() ?? 0;
            if (element is Wall wall && wall.Location is LocationCurve location && height > 0)
            {
                XYZ start = location.Curve.GetEndPoint(0);
                XYZ end = location.Curve.GetEndPoint(1);
                XYZ side = wall.Orientation * (wall.Width / 2);
                var corners = new List<XYZ> { start - side, end - side, end + side, start + side };
                var loop = new CurveLoop();
                for (int i = 0; i < corners.Count; i++)
                    loop.Append(Line.CreateBound(corners[i], corners[(i + 1) % corners.Count]));
                solids.Add(GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, XYZ.BasisZ, height));
            }
            return solids.Where(s => includeEmpty || s.Volume > 0);
        }
    }
}
