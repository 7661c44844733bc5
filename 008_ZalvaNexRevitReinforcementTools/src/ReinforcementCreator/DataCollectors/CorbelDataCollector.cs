using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// A corbel on a column face: Normal points out of the column, FacingDirect up, HandleDirect along the face;
    /// Height is its height at the column, Width how far it stands out, Length its size along the face (its
    /// parameters "Height", "Depth" and "Width").
    /// </summary>
    public class CorbelDataCollector
    {
        private readonly FamilyInstance _corbel;

        public CorbelDataCollector(Element corbel)
        {
            _corbel = (FamilyInstance)corbel;
            Normal = _corbel.FacingOrientation.Normalize();
            FacingDirect = XYZ.BasisZ;
            HandleDirect = _corbel.HandOrientation.Normalize();
            Height = _corbel.LookupParameter("Height").AsDouble();
            HeightShort = Height;
            Width = _corbel.LookupParameter("Depth").AsDouble();
            Length = _corbel.LookupParameter("Width").AsDouble();
            var column = (FamilyInstance)_corbel.Host;
            var sides = new[]
            {
                (column.FacingOrientation, PositionName.Top), (column.FacingOrientation.Negate(), PositionName.Bottom),
                (column.HandOrientation, PositionName.Right), (column.HandOrientation.Negate(), PositionName.Left)
            };
            CorbelPos = sides.FirstOrDefault(s => VectorUtils.IsVectorsEqual(s.Item1, Normal)).Item2;
        }

        /// <summary>The stand-in's corbels are rectangular boxes (no cut bottom).</summary>
        public SectionShape SectionType { get; } = SectionShape.Rect;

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
            return ((LocationPoint)_corbel.Location).Point.OffsetPoint(Height / 2, FacingDirect);
        }

        /// <summary>The centre of the corbel's vertical section at the parameter of its width (0 at the column).</summary>
        public XYZ GetFaceCenterPointByWidthHeightAtParam(double param)
        {
            return GetFaceAtColumnCenterPoint().OffsetPoint(Width * param, Normal);
        }

        /// <summary>How far the corbel stands out at the parameter of its height (0 at the bottom): a box's width.</summary>
        public double GetCorbelInstanceWidthAtParameter(double param)
        {
            return Width;
        }
    }
}
