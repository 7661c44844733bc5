// Stand-in for Revit's Arc (RevitAPI stub): a bounded arc of a circle, run counter-clockwise about its normal
// (XDirection x YDirection) from its start to its end; its parameter is the angle from XDirection, in radians.
using System;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
    public class Arc : Curve
    {
        private readonly double _startAngle;
        private readonly double _endAngle;

        private Arc(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            Center = center;
            Radius = radius;
            _startAngle = startAngle;
            _endAngle = endAngle;
            XDirection = xAxis.Normalize();
            YDirection = yAxis.Normalize();
        }

        /// <summary>The arc from startAngle to endAngle, in radians from xAxis towards yAxis (normal to each other).</summary>
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            // Only the radius and the length are checked here. Axes of any length are normalized
            // in the constructor, and axes that are not normal to each other pass. Revit's
            // Arc.Create throws on either.
            if (radius <= 0 || (endAngle - startAngle) * radius < Line.ShortCurveTolerance)
            {
                throw new ArgumentsInconsistentException("Curve length is too small for Revit's tolerance.");
            }
            return new Arc(center, radius, startAngle, endAngle, xAxis, yAxis);
        }

        /// <summary>The arc from end0 through pointOnArc to end1.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            XYZ a = end0 - pointOnArc, b = end1 - pointOnArc, n = a.CrossProduct(b);
            if (n.GetLength() < 1e-9)
            {
                throw new ArgumentsInconsistentException("The points lie on a line.");
            }
            XYZ center = pointOnArc + (b * a.DotProduct(a) - a * b.DotProduct(b)).CrossProduct(n) / (2 * n.DotProduct(n));
            XYZ normal = n.Negate().Normalize();
            XYZ xAxis = (end0 - center).Normalize();
            return Create(center, center.DistanceTo(end0), 0, xAxis.AngleOnPlaneTo(end1 - center, normal), xAxis, normal.CrossProduct(xAxis));
        }

        public XYZ Center { get; }

        public double Radius { get; }

        public XYZ XDirection { get; }

        public XYZ YDirection { get; }

        public XYZ Normal => XDirection.CrossProduct(YDirection);

        public double GetEndParameter(int index) => index == 0 ? _startAngle : _endAngle;

        public override XYZ GetEndPoint(int index) => Evaluate(GetEndParameter(index), false);

        public override double Length => Radius * (_endAngle - _startAngle);

        public override Curve CreateReversed() => new Arc(Center, Radius, -_endAngle, -_startAngle, XDirection, YDirection.Negate());

        public override XYZ Evaluate(double parameter, bool normalized)
        {
            double angle = normalized ? _startAngle + (_endAngle - _startAngle) * parameter : parameter;
            return Center + XDirection * (Radius * Math.Cos(angle)) + YDirection * (Radius * Math.Sin(angle));
        }

        public override Curve CreateTransformed(Transform transform) => new Arc(transform.OfPoint(Center), Radius, _startAngle, _endAngle,
            transform.OfVector(XDirection), transform.OfVector(YDirection));

        internal override Curve Offset(double distance, XYZ normal) =>
            new Arc(Center, Radius + distance * Normal.DotProduct(normal.Normalize()), _startAngle, _endAngle, XDirection, YDirection);
    }
}
