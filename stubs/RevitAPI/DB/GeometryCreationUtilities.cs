// Stand-in for Revit's GeometryCreationUtilities (RevitAPI stub): extrusion of planar loops into a prism solid.
using System.Collections.Generic;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
    public static class GeometryCreationUtilities
    {
        /// <summary>The first loop is the outer boundary, the others its holes; the sweep runs along the direction.</summary>
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist)
        {
            if (profileLoops.Count == 0 || extrusionDist <= 0 || extrusionDir.IsZeroLength())
            {
                throw new ArgumentsInconsistentException("The loops cannot be extruded.");
            }
            return new Solid(new[] { new Solid.Prism(profileLoops, extrusionDir, extrusionDist) });
        }
    }
}
