using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Bounding;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.Update.Cut
{
    /// <summary>
    /// Cuts the frame members that the members of a custom connection pass through: each member
    /// of the connection cuts the beams its box is hit by. With useUnCut, the cuts of the other
    /// beams by the connection's members are removed.
    /// </summary>
    public class CustomConnectionCutter
    {
        private readonly CustomConnectionBase _customConnection;
        private readonly List<FamilyInstance> _customConnectionBeams;
        private readonly IEnumerable<FamilyInstance> _beamsToCut;
        private readonly bool _useUnCut;

        public CustomConnectionCutter(CustomConnectionBase customConnection, List<FamilyInstance> customConnectionBeams,
            IEnumerable<FamilyInstance> beamsToCut, bool useUnCut = false)
        {
            _customConnection = customConnection;
            _customConnectionBeams = customConnectionBeams;
            _beamsToCut = beamsToCut;
            _useUnCut = useUnCut;
        }

        /// <summary>Adds the cuts; needs an open transaction.</summary>
        public void Cut()
        {
            var beams = _beamsToCut.Except(_customConnectionBeams).ToList();
            foreach (FamilyInstance cuttingElement in _customConnectionBeams)
            {
                var cut = GetBeamsToCut(beams, cuttingElement).ToList();
                foreach (FamilyInstance beam in cut.Where(b => !SolidSolidCutUtils.CutExistsBetweenElements(cuttingElement, b, out _)))
                {
                    SolidSolidCutUtils.AddCutBetweenSolids(beam.Document, beam, cuttingElement);
                }
                if (_useUnCut)
                {
                    foreach (FamilyInstance beam in beams.Except(cut).Where(b => SolidSolidCutUtils.CutExistsBetweenElements(cuttingElement, b, out bool cuts) && cuts))
                    {
                        SolidSolidCutUtils.RemoveCutBetweenSolids(beam.Document, beam, cuttingElement);
                    }
                }
            }
        }

        /// <summary>The beams whose axis or edges pass through the cutting element's box.</summary>
        protected virtual IEnumerable<FamilyInstance> GetBeamsToCut(IEnumerable<FamilyInstance> beamsToCut, FamilyInstance cuttingElement)
        {
            var box = new OrientedBoundingBoxFromElement(cuttingElement);
            return beamsToCut.Where(b => box.IsIntersecting((Line)LocationUtils.GetLocationCurveCurve(b), b.Symbol, b.FacingOrientation));
        }
    }
}
