using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Utilities;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// A corbel on a column face: Normal points out of the column, FacingDirect up, HandleDirect along the face;
    /// Length is its size along the face (its parameter "Width"). Its side profile is the outline of its solid's face
    /// at its -HandleDirect end: Height is its height at the column, HeightShort at its front, Width how far it stands
    /// out. A front lower than the back is a bottom cut at a slope (RectCutBot: the top is level, the bottom rises
    /// from the column's face to the front), else it is Rect.
    /// </summary>
    public class CorbelDataCollector
    {
        private readonly FamilyInstance _corbel;
        private readonly Solid _solid;
        private readonly XYZ _faceCenter;

        public CorbelDataCollector(Element corbel)
        {
            _corbel = (FamilyInstance)corbel;
            Normal = _corbel.FacingOrientation.Normalize();
            FacingDirect = XYZ.BasisZ;
            HandleDirect = _corbel.HandOrientation.Normalize();
            Length = _corbel.LookupParameter("Width").AsDouble();
            _solid = SectionOutline.GetSolid(corbel);
            var profile = SectionOutline.GetFaceLoop(_solid, HandleDirect.Negate(), ((LocationPoint)_corbel.Location).Point)
                .Select(c => c.GetEndPoint(0)).ToList();
            double back = profile.Min(p => p.DotProduct(Normal)), front = profile.Max(p => p.DotProduct(Normal));
            var atBack = profile.Where(p => p.DotProduct(Normal).IsDoublesEqual(back)).Select(p => p.DotProduct(FacingDirect)).ToList();
            var atFront = profile.Where(p => p.DotProduct(Normal).IsDoublesEqual(front)).Select(p => p.DotProduct(FacingDirect)).ToList();
            Width = front - back;
            Height = atBack.Max() - atBack.Min();
            HeightShort = atFront.Max() - atFront.Min();
            SectionType = HeightShort.IsDoublesEqual(Height) ? SectionShape.Rect : SectionShape.RectCutBot;
            XYZ corner = profile[0];
            _faceCenter = corner.OffsetPoint(back - corner.DotProduct(Normal), Normal)
                .OffsetPoint((atBack.Max() + atBack.Min()) / 2 - corner.DotProduct(FacingDirect), FacingDirect).OffsetPoint(Length / 2, HandleDirect);
            var column = (FamilyInstance)_corbel.Host;
            var sides = new[]
            {
                (column.FacingOrientation, PositionName.Top), (column.FacingOrientation.Negate(), PositionName.Bottom),
                (column.HandOrientation, PositionName.Right), (column.HandOrientation.Negate(), PositionName.Left)
            };
            CorbelPos = sides.FirstOrDefault(s => VectorUtils.IsVectorsEqual(s.Item1, Normal)).Item2;
        }

        public SectionShape SectionType { get; }

        public XYZ Normal { get; }
        public XYZ FacingDirect { get; }
        public XYZ HandleDirect { get; }
        public double Height { get; }
        public double HeightShort { get; }
        public double Width { get; }
        public double Length { get; }

        /// <summary>The side of the column the corbel stands on (the column's facing side is Top).</summary>
        public PositionName CorbelPos { get; }

        /// <summary>The centre of the corbel's face against the column.</summary>
        public XYZ GetFaceAtColumnCenterPoint()
        {
            return _faceCenter;
        }

        /// <summary>The centre of the corbel's vertical section at the parameter of its width (0 at the column).</summary>
        public XYZ GetFaceCenterPointByWidthHeightAtParam(double param)
        {
            return GetFaceAtColumnCenterPoint().OffsetPoint(Width * param, Normal);
        }

        /// <summary>How far the corbel stands out at the parameter of its height at the column (0 at the bottom).</summary>
        public double GetCorbelInstanceWidthAtParameter(double param)
        {
            XYZ point = GetFaceAtColumnCenterPoint().OffsetPoint((param - 0.5) * Height, FacingDirect);
            Curve line = Line.CreateBound(point.OffsetPoint(Width, Normal.Negate()), point.OffsetPoint(2 * Width, Normal));
            return _solid.IntersectWithCurve(line, null).Sum(c => c.Length);
        }
    }
}
