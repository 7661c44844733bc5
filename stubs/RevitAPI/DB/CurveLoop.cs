// Stand-in for Revit's CurveLoop (RevitAPI stub): an ordered chain of curves.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves = new List<Curve>();

        public static CurveLoop Create(IList<Curve> curves)
        {
            var loop = new CurveLoop();
            foreach (Curve curve in curves)
            {
                loop.Append(curve);
            }
            return loop;
        }

        /// <summary>A copy of the loop moved by the transform.</summary>
        public static CurveLoop CreateViaTransform(CurveLoop loop, Transform transform) =>
            Create(loop.Select(c => c.CreateTransformed(transform)).ToList());

        public void Append(Curve curve) => _curves.Add(curve);

        public int NumberOfCurves() => _curves.Count;

        public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
