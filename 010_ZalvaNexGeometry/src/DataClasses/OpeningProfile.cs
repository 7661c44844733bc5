using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZalvaNex.Geometry.DataClasses
{
    /// <summary>
    /// The closed loop of a rectangular opening, counter-clockwise seen against the wall normal: the bottom
    /// side runs to the right, the right side up, the top side to the left and the left side down.
    /// </summary>
    public class OpeningProfile
    {
        public OpeningProfile(Curve bottom, Curve right, Curve top, Curve left)
        {
            Bottom = bottom;
            Right = right;
            Top = top;
            Left = left;
        }

        public Curve Bottom { get; }

        public Curve Right { get; }

        public Curve Top { get; }

        public Curve Left { get; }

        public IEnumerable<Curve> AllCurves => new[] { Bottom, Right, Top, Left };
    }
}
