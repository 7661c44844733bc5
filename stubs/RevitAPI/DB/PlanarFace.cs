// Stand-in for Revit's PlanarFace (RevitAPI stub): a flat face with its outward normal and its loops.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class PlanarFace : Face
    {
        private readonly IList<CurveLoop> _loops;

        internal PlanarFace(XYZ faceNormal, IList<CurveLoop> loops)
        {
            FaceNormal = faceNormal;
            _loops = loops;
        }

        public XYZ FaceNormal { get; }

        public override IList<CurveLoop> GetEdgesAsCurveLoops() => _loops;
    }
}
