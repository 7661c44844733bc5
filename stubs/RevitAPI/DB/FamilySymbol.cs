// Stand-in for Revit's FamilySymbol (RevitAPI stub): a family type; its sizes are parameters, and it may give its
// section outline (Profile) as a closed loop of lines and arcs in the local frame that FamilyInstance's header describes.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilySymbol : ElementType
    {
        public Family Family { get; set; }

        /// <summary>The section outline of the type's beams and columns, the side profile of its corbels (model file only).</summary>
        public List<Curve> Profile { get; set; } = new List<Curve>();
    }
}
