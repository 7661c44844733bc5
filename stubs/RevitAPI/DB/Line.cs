// Stand-in for Revit's Line (RevitAPI stub): a straight bounded segment.
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
    public class Line : Curve
    {
        /// <summary>Shortest line Revit accepts (in feet).</summary>
        internal const double ShortCurveTolerance = 0.00256026455729167;

        private readonly XYZ _start;
        private readonly XYZ _end;

        private Line(XYZ start, XYZ end)
        {
            _start = start;
            _end = end;
        }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            if (endpoint1.DistanceTo(endpoint2) < ShortCurveTolerance)
            {
                throw new ArgumentsInconsistentException("Curve length is too small for Revit's tolerance.");
            }
            return new Line(endpoint1, endpoint2);
        }

        public XYZ Direction => (_end - _start).Normalize();

        public XYZ Origin => _start;

        public override XYZ GetEndPoint(int index) => index == 0 ? _start : _end;

        public override double Length => _start.DistanceTo(_end);

        public override Curve CreateReversed() => new Line(_end, _start);

        public override XYZ Evaluate(double parameter, bool normalized) =>
            _start + (_end - _start) * (normalized ? parameter : parameter / Length);

        public override Curve CreateTransformed(Transform transform) =>
            new Line(transform.OfPoint(_start), transform.OfPoint(_end));

        /// <summary>
        /// Revit's Line has no such member (Curve.CreateOffset plays that part); this internal
        /// helper shifts the line by distance along Direction × normal.
        /// </summary>
        internal override Curve Offset(double distance, XYZ normal) =>
            CreateTransformed(Transform.CreateTranslation(Direction.CrossProduct(normal.Normalize()) * distance));
    }
}
