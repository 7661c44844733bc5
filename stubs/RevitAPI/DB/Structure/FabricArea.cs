// Stand-in for Revit's FabricArea (RevitAPI stub): a record of the area's loops, major direction, origin, host and
// types, and of the location, cover offset, alignments and laps set on it.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB.Structure
{
    public class FabricArea : Element
    {
        public ElementId HostId { get; private set; }

        public IList<CurveLoop> Loops { get; private set; }

        public XYZ MajorDirection { get; private set; }

        public XYZ Origin { get; private set; }

        public ElementId FabricSheetTypeId { get; private set; }

        public FabricLocation FabricLocation { get; set; }

        public FabricLapSplicePosition LapSplicePosition { get; set; }

        public double CoverOffset { get; set; }

        public FabricSheetAlignment MajorSheetAlignment { get; set; }

        public FabricSheetAlignment MinorSheetAlignment { get; set; }

        public double MajorLapSpliceLength { get; set; }

        public double MinorLapSpliceLength { get; set; }

        /// <summary>The first loop bounds the area, the others are holes in it; sheets are laid from the origin along the major direction.</summary>
        public static FabricArea Create(Document document, Element hostElement, IList<CurveLoop> curveLoops, XYZ majorDirection,
            XYZ majorSheetAlignmentPoint, ElementId fabricAreaTypeId, ElementId fabricSheetTypeId)
        {
            if (hostElement == null || curveLoops == null || curveLoops.Count == 0 || curveLoops.Any(l => l.NumberOfCurves() == 0)
                || majorDirection == null || majorDirection.IsZeroLength() || majorSheetAlignmentPoint == null)
            {
                throw new ArgumentsInconsistentException("A fabric area needs a host, loops, a major direction and an origin.");
            }
            return document.AddElement(new FabricArea
            {
                HostId = hostElement.Id,
                Loops = curveLoops.ToList(),
                MajorDirection = majorDirection.Normalize(),
                Origin = majorSheetAlignmentPoint,
                TypeId = fabricAreaTypeId,
                FabricSheetTypeId = fabricSheetTypeId,
                Name = "Fabric Area"
            });
        }

        /// <summary>The sheets must stay inside the host: the offset from the face is at least zero and less than the host's width.</summary>
        public bool IsCoverOffsetValid(double coverOffset) =>
            coverOffset >= 0 && (!(Document.GetElement(HostId) is Wall wall) || coverOffset < wall.Width);

        public bool IsValidMajorLapSplice(double lapSpliceLength) => lapSpliceLength >= 0;

        public bool IsValidMinorLapSplice(double lapSpliceLength) => lapSpliceLength >= 0;
    }
}
