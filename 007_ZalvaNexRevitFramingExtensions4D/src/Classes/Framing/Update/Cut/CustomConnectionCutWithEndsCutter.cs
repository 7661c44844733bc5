using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Bounding;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.Update.Cut
{
    /// <summary>
    /// Cuts only the beams that end inside a member of the custom connection.
    /// </summary>
    public class CustomConnectionCutWithEndsCutter : CustomConnectionCutter
    {
        public CustomConnectionCutWithEndsCutter(CustomConnectionBase customConnection, List<FamilyInstance> customConnectionBeams,
            IEnumerable<FamilyInstance> beamsToCut, bool useUnCut = false) :
            base(customConnection, customConnectionBeams, beamsToCut, useUnCut)
        {
        }

        public IEnumerable<FamilyInstance> GetBeamsToCutPublic(IEnumerable<FamilyInstance> beamsToCut, FamilyInstance cuttingElement)
        {
            return GetBeamsToCut(beamsToCut, cuttingElement);
        }

        /// <summary>Of the beams the cutting element's box is hit by, those with an end point in the box.</summary>
        protected override IEnumerable<FamilyInstance> GetBeamsToCut(IEnumerable<FamilyInstance> beamsToCut, FamilyInstance cuttingElement)
        {
            var box = new OrientedBoundingBoxFromElement(cuttingElement).GetBox();
            return base.GetBeamsToCut(beamsToCut, cuttingElement).Where(b =>
            {
                Curve axis = LocationUtils.GetLocationCurveCurve(b);
                return box.Contains(axis.GetEndPoint(0)) || box.Contains(axis.GetEndPoint(1));
            });
        }
    }
}
