// Stand-in for Revit's MEP Space (RevitAPI stub): a space bounded by a box from Min to Max.
namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : Element
    {
        public XYZ Min { get; set; }

        public XYZ Max { get; set; }

        /// <summary>True when the point lies in the space's box, its faces included.</summary>
        public bool IsPointInSpace(XYZ point) =>
            point.X >= Min.X && point.X <= Max.X && point.Y >= Min.Y && point.Y <= Max.Y && point.Z >= Min.Z && point.Z <= Max.Z;
    }
}
