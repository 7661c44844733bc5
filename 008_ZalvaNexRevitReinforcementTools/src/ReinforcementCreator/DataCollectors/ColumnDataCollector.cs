using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// A column's axis, directions, solid and section sizes. Height is the section size along FacingDirect,
    /// Width the size along HandleDirect; the sizes are those of the section at a parameter of the axis
    /// (0 at the base, 1 at the top), measured across the column's solid. The solid is the type's section, b along
    /// HandleDirect and h along FacingDirect, swept up the column's length.
    /// </summary>
    public class ColumnDataCollector
    {
        private readonly FamilyInstance _column;
        private readonly double _length;
        private readonly double _b;
        private readonly double _h;

        /// <param name="element">the column</param>
        /// <param name="param">where along the axis the section is measured</param>
        /// <param name="withSolid">false leaves out the solid for a collector that only gives sizes</param>
        public ColumnDataCollector(Element element, double param, bool withSolid)
        {
            _column = (FamilyInstance)element;
            _length = _column.get_Parameter(BuiltInParameter.INSTANCE_LENGTH_PARAM).AsDouble();
            _b = _column.Symbol.LookupParameter("b").AsDouble();
            _h = _column.Symbol.LookupParameter("h").AsDouble();
            Normal = XYZ.BasisZ;
            FacingDirect = _column.FacingOrientation.Normalize();
            HandleDirect = _column.HandOrientation.Normalize();
            var section = GetElementCrossSectionAtParam(0);
            Solid solid = GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { section }, Normal, _length);
            Width = GetSizeAtParameter(solid, param, HandleDirect);
            Height = GetSizeAtParameter(solid, param, FacingDirect);
            WebWidth = Width;
            WebHeight = Height;
            WebHeight2 = Height;
            InstanceSolid = withSolid ? solid : null;
        }

        /// <summary>The stand-in's columns are extruded rectangles.</summary>
        public SectionShape SectionType { get; } = SectionShape.Rect;

        /// <summary>The axis, from the base up.</summary>
        public XYZ Normal { get; }
        public XYZ FacingDirect { get; }
        public XYZ HandleDirect { get; }
        public double Height { get; }
        public double Width { get; }
        public double FlangeHeight { get; }
        public double FlangeHeight2 { get; }
        public double FlangeWidth { get; }
        public double FlangeWidth2 { get; }
        public double WebHeight { get; }
        public double WebHeight2 { get; }
        public double WebWidth { get; }
        public Solid InstanceSolid { get; }

        private XYZ BasePoint => ((LocationPoint)_column.Location).Point;

        /// <summary>The axis from the centre of the base to the centre of the top.</summary>
        public Curve GetLocationCurve()
        {
            return Line.CreateBound(BasePoint, BasePoint.OffsetPoint(_length, Normal));
        }

        /// <summary>The centre of the section at mid-height.</summary>
        public XYZ GetFaceCenterPointByWidthHeight()
        {
            return GetFaceCenterPointByWidthHeightAtParam(0.5);
        }

        public XYZ GetFaceCenterPointByWidthHeightAtParam(double param)
        {
            return GetLocationCurve().Evaluate(param, true);
        }

        /// <summary>The outline of the section at the parameter, counter-clockwise about the axis.</summary>
        public CurveLoop GetElementCrossSectionAtParam(double param)
        {
            XYZ center = GetFaceCenterPointByWidthHeightAtParam(param);
            double halfWidth = _b / 2;
            double halfDepth = _h / 2;
            var corners = new[] { new[] { 1, 1 }, new[] { -1, 1 }, new[] { -1, -1 }, new[] { 1, -1 } }
                .Select(c => center.OffsetPoint(c[0] * halfWidth, HandleDirect).OffsetPoint(c[1] * halfDepth, FacingDirect)).ToList();
            if (HandleDirect.CrossProduct(FacingDirect).DotProduct(Normal) < 0)
            {
                corners.Reverse();
            }
            return CurveLoop.Create(corners.Select((c, i) => (Curve)Line.CreateBound(c, corners[(i + 1) % 4])).ToList());
        }

        public double GetElementInstanceWidthAtParameter(double param)
        {
            return GetSizeAtParameter(InstanceSolid, param, HandleDirect);
        }

        public double GetElementInstanceHeightAtParameter(double param)
        {
            return GetSizeAtParameter(InstanceSolid, param, FacingDirect);
        }

        /// <summary>The length of the solid across the axis at the parameter, along the direction.</summary>
        private double GetSizeAtParameter(Solid solid, double param, XYZ direction)
        {
            XYZ center = GetFaceCenterPointByWidthHeightAtParam(param);
            double reach = _b + _h;
            Curve line = Line.CreateBound(center.OffsetPoint(reach, direction.Negate()), center.OffsetPoint(reach, direction));
            return solid.IntersectWithCurve(line, null).Sum(c => c.Length);
        }
    }
}
