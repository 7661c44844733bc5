using System;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// Geometry of a beam for its bars: the location curve, the directions of its section, the section sizes and
    /// shape, and its concrete solid, read from the beam's geometry. The section is seen looking from the start of the
    /// beam towards its end: Normal points up, FacingDirect to the left, HandleDirect along the beam; it is the outline
    /// of the solid's face at the start, its shape and sizes as SectionOutline gives them with left FacingDirect and up
    /// Normal: LLeft has its flange at the bottom standing out towards FacingDirect, LRight at the bottom towards
    /// -FacingDirect, LLeft180 at the top towards -FacingDirect, LRight180 at the top towards FacingDirect; TSym,
    /// TNonSym have it at the top, TInvertSym, TInvertNonSym at the bottom, standing out to both sides. An outline of arcs
    /// about one centre is Round, its diameter its Width and its Height.
    /// </summary>
    public class BeamDataCollector
    {
        private readonly Curve _locationCurve;
        private readonly Solid _instanceSolid;
        private readonly SectionOutline _section;
        private readonly Arc _circle;

        public BeamDataCollector(Element beam)
        {
            Beam = beam;
            _locationCurve = (beam.Location as LocationCurve)?.Curve;
            var instance = beam as FamilyInstance;
            if (_locationCurve == null || instance == null)
            {
                return;
            }

            HandleDirect = _locationCurve.GetVectorOfCurve();
            XYZ up = Math.Abs(HandleDirect.DotProduct(XYZ.BasisZ)) > 0.999 ? XYZ.BasisX : XYZ.BasisZ;
            Normal = (up - HandleDirect * up.DotProduct(HandleDirect)).Normalize();
            FacingDirect = Normal.CrossProduct(HandleDirect);

            bool isBeam = instance.Category?.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralFraming && _locationCurve is Line;
            if (!isBeam)
            {
                return;
            }
            _instanceSolid = SectionOutline.GetSolid(beam);
            XYZ start = _locationCurve.GetEndPoint(0);
            CurveLoop outline = SectionOutline.GetFaceLoop(_instanceSolid, HandleDirect.Negate(), start);
            _section = new SectionOutline(outline, start, FacingDirect, Normal);
            _circle = SectionOutline.GetCircle(outline);
            BeamType = _circle == null ? _section.Shape : SectionShape.Round;
        }

        /// <summary>
        /// A column seen as a beam along its axis from the base up, for its main bars: up in the section is the column's
        /// FacingDirect (its Height), to the left its HandleDirect negated (its Width): the column's ties take the bars'
        /// offsets to the left negated, along HandleDirect.
        /// </summary>
        public BeamDataCollector(Element column, ColumnDataCollector columnData)
        {
            Beam = column;
            _locationCurve = columnData.GetLocationCurve();
            _instanceSolid = columnData.InstanceSolid;
            Normal = columnData.FacingDirect;
            FacingDirect = columnData.HandleDirect.Negate();
            HandleDirect = columnData.Normal;
            BeamType = columnData.SectionType;
            CurveLoop outline = columnData.GetElementCrossSectionAtParam(0.5);
            _section = new SectionOutline(outline, columnData.GetFaceCenterPointByWidthHeight(), FacingDirect, Normal);
            _circle = SectionOutline.GetCircle(outline);
        }

        public Element Beam { get; }

        /// <summary>The section's shape; NonBeam for an element that is no straight beam.</summary>
        public SectionShape BeamType { get; } = SectionShape.NonBeam;

        /// <summary>Up in the section.</summary>
        public XYZ Normal { get; }

        /// <summary>Across the section, to the left seen from the beam's start.</summary>
        public XYZ FacingDirect { get; }

        /// <summary>Along the beam, from its start to its end.</summary>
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

        /// <summary>The concrete of the beam.</summary>
        public Solid InstanceSolid => GetInstanceSolid();

        public Curve GetLocationCurve()
        {
            return _locationCurve;
        }

        /// <summary>The centre of the width by height section at the start of the beam.</summary>
        public XYZ GetFaceCenterPointByWidthHeight()
        {
            return _locationCurve.GetEndPoint(0) + _section.Offset;
        }

        public Solid GetInstanceSolid()
        {
            return _instanceSolid;
        }
    }
}
