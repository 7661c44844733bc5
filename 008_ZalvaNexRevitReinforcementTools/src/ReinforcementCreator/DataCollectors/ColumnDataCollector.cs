using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// A column's axis, directions, solid and section, read from its geometry. The section at a parameter of the axis
    /// (0 at the base, 1 at the top) is the outline of the solid's nearest upward face at or above that height (the top
    /// face of a column of one section). Height is its size along FacingDirect, Width along HandleDirect; its shape and
    /// sizes are SectionOutline's with up FacingDirect and left -HandleDirect, as the stirrup creator draws them:
    /// LLeft has its flange on the -FacingDirect side standing out towards -HandleDirect, LRight on that side towards
    /// HandleDirect, LLeft180 on the FacingDirect side towards HandleDirect, LRight180 on that side towards
    /// -HandleDirect; TSym has it on the FacingDirect side, TInvertSym on the -FacingDirect side, standing out to both.
    /// An outline of arcs about one centre (Revit gives a whole circle as two arcs) is Round, its diameter its Width and
    /// its Height.
    /// </summary>
    public class ColumnDataCollector
    {
        private readonly FamilyInstance _column;
        private readonly double _length;
        private readonly Solid _solid;
        private readonly SectionOutline _section;
        private readonly Arc _circle;

        /// <param name="element">the column</param>
        /// <param name="param">where along the axis the section is read</param>
        /// <param name="withSolid">false leaves out the solid for a collector that only gives sizes</param>
        public ColumnDataCollector(Element element, double param, bool withSolid)
        {
            _column = (FamilyInstance)element;
            _length = _column.get_Parameter(BuiltInParameter.INSTANCE_LENGTH_PARAM).AsDouble();
            Normal = XYZ.BasisZ;
            FacingDirect = _column.FacingOrientation.Normalize();
            HandleDirect = _column.HandOrientation.Normalize();
            _solid = SectionOutline.GetSolid(element);
            var section = SectionOutline.GetFaceLoop(_solid, Normal, BasePoint.OffsetPoint(param * _length, Normal));
            _section = new SectionOutline(section, BasePoint, HandleDirect.Negate(), FacingDirect);
            _circle = SectionOutline.GetCircle(section);
            InstanceSolid = withSolid ? _solid : null;
        }

        public SectionShape SectionType => _circle == null ? _section.Shape : SectionShape.Round;

        /// <summary>The axis, from the base up.</summary>
        public XYZ Normal { get; }
        public XYZ FacingDirect { get; }
        public XYZ HandleDirect { get; }
        public double Height => _circle?.Radius * 2 ?? _section.Height;
        public double Width => _circle?.Radius * 2 ?? _section.Width;
        public double FlangeHeight => _section.FlangeHeight;
        public double FlangeHeight2 => _section.FlangeHeight2;
        public double FlangeWidth => _section.FlangeWidth;
        public double FlangeWidth2 => _section.FlangeWidth2;
        public double WebHeight => _section.WebHeight;
        public double WebHeight2 => _section.WebHeight2;
        public double WebWidth => _section.WebWidth;
        public Solid InstanceSolid { get; }

        private XYZ BasePoint => ((LocationPoint)_column.Location).Point;

        /// <summary>The axis from the centre of the base to the centre of the top.</summary>
        public Curve GetLocationCurve()
        {
            return Line.CreateBound(BasePoint + _section.Offset, (BasePoint + _section.Offset).OffsetPoint(_length, Normal));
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
            CurveLoop outline = SectionOutline.GetFaceLoop(_solid, Normal, center);
            return CurveLoop.CreateViaTransform(outline, Transform.CreateTranslation(Normal * (center - outline.First().GetEndPoint(0)).DotProduct(Normal)));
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
            double reach = Width + Height;
            Curve line = Line.CreateBound(center.OffsetPoint(reach, direction.Negate()), center.OffsetPoint(reach, direction));
            return solid.IntersectWithCurve(line, null).Sum(c => c.Length);
        }
    }
}
