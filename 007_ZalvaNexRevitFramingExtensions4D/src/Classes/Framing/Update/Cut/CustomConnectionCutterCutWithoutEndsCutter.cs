/*
 * Chooses which beams a custom connection cuts by taking the base cutter's selection and removing
 * the beams that a second cutter, built from the same connection and beams, returns for the same
 * cutting element.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.Update.Cut
{
    public class CustomConnectionCutterCutWithoutEndsCutter : CustomConnectionCutter
    {
        private readonly CustomConnectionCutWithEndsCutter _endCutter;

        public CustomConnectionCutterCutWithoutEndsCutter(CustomConnectionBase customConnection,
            List<FamilyInstance> customConnectionBeams, IEnumerable<FamilyInstance> beamsToCut, bool useUnCut = false) :
            base(customConnection, customConnectionBeams, beamsToCut, useUnCut)
        {
            // Built with the same arguments so both cutters work from the same connection, beams
            // and uncut flag.
            _endCutter = new CustomConnectionCutWithEndsCutter(customConnection, customConnectionBeams, beamsToCut,
                useUnCut);
        }

        protected override IEnumerable<FamilyInstance> GetBeamsToCut(IEnumerable<FamilyInstance> beamsToCut,
            FamilyInstance cuttingElement)
        {
            // Materialized once because the list goes to the end cutter and is then read again by
            // Except.
            var intersectedBeams = base.GetBeamsToCut(beamsToCut, cuttingElement).ToList();
            var endCutBeams = _endCutter.GetBeamsToCutPublic(intersectedBeams, cuttingElement);
            // Except also drops duplicate beams and compares by Equals, and the result is
            // evaluated lazily.
            return intersectedBeams.Except(endCutBeams);
        }
    }
}
