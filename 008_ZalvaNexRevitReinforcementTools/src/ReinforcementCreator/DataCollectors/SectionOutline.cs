using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Utilities;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// A section outline of a beam or column as its solid gives it, seen with a "left" and an "up" direction (its
    /// collector says which): its bounding rectangle, Width across and Height up, and its shape with the sizes the bar
    /// creators read. The flange is the part as wide as the rectangle, the web the narrower part standing on it.
    /// Flange at the bottom: LLeft (it stands out to the left of the web), LRight (to the right), TInvertSym (to both
    /// sides alike), TInvertNonSym (unlike). Flange at the top: LLeft180 (to the right: LLeft turned half round),
    /// LRight180 (to the left), TSym, TNonSym. FlangeWidth is how far the flange stands out beyond the web, FlangeHeight
    /// its thickness there and WebHeight the height less that; the "2" sizes are those of a T's other side (the first
    /// side is the left one of a bottom flange, the right one of a top flange; an L's flange is the first). A rectangle
    /// has no flange: WebWidth is its width and WebHeight and WebHeight2 its height.
    /// </summary>
    public class SectionOutline
    {
        public SectionOutline(CurveLoop outline, XYZ origin, XYZ left, XYZ up)
        {
            var points = outline.Select(c => c.GetEndPoint(0) - origin).Select(p => (l: p.DotProduct(left), u: p.DotProduct(up))).ToList();
            double minL = points.Min(p => p.l), maxL = points.Max(p => p.l), minU = points.Min(p => p.u), maxU = points.Max(p => p.u);
            Width = maxL - minL;
            Height = maxU - minU;
            Offset = left * ((minL + maxL) / 2) + up * ((minU + maxU) / 2);
            var top = points.Where(p => p.u.IsDoublesEqual(maxU)).Select(p => p.l).ToList();
            var bottom = points.Where(p => p.u.IsDoublesEqual(minU)).Select(p => p.l).ToList();
            bool flangeAtTop = (top.Max() - top.Min()).IsDoublesEqual(Width) && !(bottom.Max() - bottom.Min()).IsDoublesEqual(Width);
            var web = flangeAtTop ? bottom : top;
            WebWidth = web.Max() - web.Min();
            double leftOut = maxL - web.Max(), rightOut = web.Min() - minL;
            double Thickness(double side, double standOut) => standOut.IsZero() ? 0
                : points.Where(p => p.l.IsDoublesEqual(side)).Max(p => p.u) - points.Where(p => p.l.IsDoublesEqual(side)).Min(p => p.u);
            bool firstLeft = flangeAtTop ? rightOut.IsZero() : !leftOut.IsZero();
            FlangeWidth = firstLeft ? leftOut : rightOut;
            FlangeWidth2 = firstLeft ? rightOut : leftOut;
            FlangeHeight = firstLeft ? Thickness(maxL, leftOut) : Thickness(minL, rightOut);
            FlangeHeight2 = firstLeft ? Thickness(minL, rightOut) : Thickness(maxL, leftOut);
            WebHeight = Height - FlangeHeight;
            WebHeight2 = Height - FlangeHeight2;
            bool symmetric = FlangeWidth.IsDoublesEqual(FlangeWidth2) && FlangeHeight.IsDoublesEqual(FlangeHeight2);
            Shape = leftOut.IsZero() && rightOut.IsZero() ? SectionShape.Rect
                : !leftOut.IsZero() && !rightOut.IsZero()
                    ? (flangeAtTop ? (symmetric ? SectionShape.TSym : SectionShape.TNonSym) : (symmetric ? SectionShape.TInvertSym : SectionShape.TInvertNonSym))
                    : flangeAtTop ? (leftOut.IsZero() ? SectionShape.LLeft180 : SectionShape.LRight180) : (leftOut.IsZero() ? SectionShape.LRight : SectionShape.LLeft);
        }

        public SectionShape Shape { get; }

        /// <summary>From the origin to the centre of the bounding rectangle, in the section's plane.</summary>
        public XYZ Offset { get; }

        public double Width { get; }
        public double Height { get; }
        public double FlangeHeight { get; }
        public double FlangeHeight2 { get; }
        public double FlangeWidth { get; }
        public double FlangeWidth2 { get; }
        public double WebHeight { get; }
        public double WebHeight2 { get; }
        public double WebWidth { get; }

        /// <summary>The first arc of an outline of arcs about one centre (Revit gives a whole circle as two arcs), else null.</summary>
        public static Arc GetCircle(CurveLoop outline)
        {
            return outline.All(c => c is Arc arc && arc.Center.IsAlmostEqualTo(((Arc)outline.First()).Center)) ? (Arc)outline.First() : null;
        }

        /// <summary>The element's solid: the first one with a volume in its geometry or its family instance's.</summary>
        public static Solid GetSolid(Element element)
        {
            return element.get_Geometry(new Options())
                .SelectMany(g => g is GeometryInstance instance ? instance.GetInstanceGeometry() : (IEnumerable<GeometryObject>)new[] { g })
                .OfType<Solid>().First(s => s.Volume > 0);
        }

        /// <summary>
        /// The outer loop of the solid's flat face that faces along the normal and lies nearest to the point on its side
        /// ahead (through the point or beyond it).
        /// </summary>
        public static CurveLoop GetFaceLoop(Solid solid, XYZ normal, XYZ point)
        {
            return solid.Faces.OfType<PlanarFace>().Where(f => f.FaceNormal.IsAlmostEqualTo(normal))
                .Select(f => f.GetEdgesAsCurveLoops()[0])
                .Where(l => (l.First().GetEndPoint(0) - point).DotProduct(normal) > -DoubleUtilities.Tolerance)
                .OrderBy(l => (l.First().GetEndPoint(0) - point).DotProduct(normal)).First();
        }
    }
}
