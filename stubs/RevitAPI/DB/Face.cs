// Stand-in for Revit's Face (RevitAPI stub): a bounded face of a solid.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract class Face : GeometryObject
    {
        /// <summary>The face's boundary loops, the outer one first, counter-clockwise about the face's normal.</summary>
        public abstract IList<CurveLoop> GetEdgesAsCurveLoops();
    }
}
