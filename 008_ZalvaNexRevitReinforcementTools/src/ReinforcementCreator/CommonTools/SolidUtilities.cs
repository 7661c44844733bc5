using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using ZalvaNex.Geometry;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools
{
    /// <summary>Solids swept from planar loops, and the curves a solid cuts out of a curve.</summary>
    public static class SolidUtilities
    {
        /// <summary>
        /// The loops (an outline and the openings in it, in any order) swept along the direction by the depth;
        /// null when they cannot be swept. The largest loop is the outline, the others are holes in it.
        /// </summary>
        public static Solid GetInflatedSolid(List<List<Curve>> loops, XYZ direction, double depth, bool severalLoops = false)
        {
            try
            {
                var ordered = loops.Where(l => l.Count > 0).OrderByDescending(l => Area(l, direction)).Select(CurveLoop.Create).ToList();
                return GeometryCreationUtilities.CreateExtrusionGeometry(ordered, direction, depth);
            }
            catch (ArgumentsInconsistentException)
            {
                return null;
            }
        }

        public static Solid GetInflatedSolid(List<Curve> loop, XYZ direction, double depth)
        {
            return GetInflatedSolid(new List<List<Curve>> { loop }, direction, depth);
        }

        private static double Area(List<Curve> loop, XYZ normal)
        {
            XYZ sum = XYZ.Zero;
            foreach (Curve curve in loop)
                sum += curve.GetEndPoint(0).CrossProduct(curve.GetEndPoint(1));
            return Math.Abs(sum.DotProduct(normal.Normalize())) / 2;
        }

        /// <summary>The segments inside the solid, those that touch joined into one.</summary>
        public static List<Curve> GetConnectedCutCurves(this SolidCurveIntersection intersection)
        {
            var result = new List<Curve>();
            foreach (Curve segment in intersection)
            {
                if (result.Count > 0 && result[result.Count - 1].GetEndPoint(1).IsTwoPointsEqual(segment.GetEndPoint(0)))
                    result[result.Count - 1] = Line.CreateBound(result[result.Count - 1].GetEndPoint(0), segment.GetEndPoint(1));
                else
                    result.Add(segment);
            }
            return result;
        }

        /// <summary>The one joined segment inside the solid; throws when there is none or more than one.</summary>
        public static Curve GetConnectedCutCurveOnly(this SolidCurveIntersection intersection)
        {
            var curves = intersection.GetConnectedCutCurves();
            if (curves.Count != 1)
                throw new InvalidOperationException("The curve is cut into " + curves.Count + " pieces by the solid.");
            return curves[0];
        }
    }
}
