using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// Geometry of a beam for its bars: the location curve, the directions of its section, the section sizes and
    /// shape, and its concrete solid. The section is seen looking from the start of the beam towards its end:
    /// Normal points up, FacingDirect to the left, HandleDirect along the beam.
    /// </summary>
    public class BeamDataCollector
    {
        private readonly Curve _locationCurve;
        private Solid _instanceSolid;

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

            Width = instance.Symbol.LookupParameter("b")?.AsDouble() ?? 0;
            Height = instance.Symbol.LookupParameter("h")?.AsDouble() ?? 0;
            WebWidth = Width;
            WebHeight = Height;
            WebHeight2 = Height;
            bool isBeam = instance.Category?.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralFraming && _locationCurve is Line;
            BeamType = isBeam && Width > 0 && Height > 0 ? SectionShape.Rect : SectionShape.NonBeam;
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
            (Height, Width, FlangeHeight, FlangeHeight2) = (columnData.Height, columnData.Width, columnData.FlangeHeight, columnData.FlangeHeight2);
            (FlangeWidth, FlangeWidth2, WebWidth) = (columnData.FlangeWidth, columnData.FlangeWidth2, columnData.WebWidth);
            (WebHeight, WebHeight2) = (columnData.WebHeight, columnData.WebHeight2);
        }

        public Element Beam { get; }

        /// <summary>The section's shape; NonBeam for an element that is no straight beam with a section.</summary>
        public SectionShape BeamType { get; } = SectionShape.NonBeam;

        /// <summary>Up in the section.</summary>
        public XYZ Normal { get; }

        /// <summary>Across the section, to the left seen from the beam's start.</summary>
        public XYZ FacingDirect { get; }

        /// <summary>Along the beam, from its start to its end.</summary>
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

        /// <summary>The concrete of the beam: its section swept along the location line.</summary>
        public Solid InstanceSolid => GetInstanceSolid();

        public Curve GetLocationCurve()
        {
            return _locationCurve;
        }

        /// <summary>The centre of the width by height section at the start of the beam.</summary>
        public XYZ GetFaceCenterPointByWidthHeight()
        {
            return _locationCurve.GetEndPoint(0);
        }

        public Solid GetInstanceSolid()
        {
            if (_instanceSolid != null)
            {
                return _instanceSolid;
            }

            XYZ center = GetFaceCenterPointByWidthHeight();
            XYZ topLeft = center.OffsetPoint(Height / 2, Normal).OffsetPoint(Width / 2, FacingDirect);
            XYZ bottomLeft = topLeft.OffsetPoint(Height, Normal.Negate());
            XYZ bottomRight = bottomLeft.OffsetPoint(Width, FacingDirect.Negate());
            XYZ topRight = bottomRight.OffsetPoint(Height, Normal);
            var section = CurveLoop.Create(new List<Curve>
            {
                Line.CreateBound(topLeft, bottomLeft), Line.CreateBound(bottomLeft, bottomRight),
                Line.CreateBound(bottomRight, topRight), Line.CreateBound(topRight, topLeft)
            });
            return _instanceSolid = GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { section }, HandleDirect,
                _locationCurve.Length);
        }
    }
}
