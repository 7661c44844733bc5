// Stand-in for Revit's FamilyInstance (RevitAPI stub): a placed family (door, window, beam, column, ...) as a plain record.
// Its sizes are its parameters or its type's (Symbol). A door or window hosted in a wall stands at its location point
// on the wall's location line at the wall's base, with its width (FAMILY_WIDTH_PARAM) along the wall, its height
// (FAMILY_HEIGHT_PARAM) and its sill height (INSTANCE_SILL_HEIGHT_PARAM); it has no solid. A beam, column or corbel
// has a solid (get_Geometry, in a GeometryInstance): its type's Profile, a closed loop of lines and arcs whose points are
// given as (x, y, 0) in a local frame, swept; without a Profile, a rectangle of its sizes:
// - a beam (OST_StructuralFraming) has a LocationCurve along its axis. Frame: origin at the line's start, x across
//   the beam to the left seen from its start (level), y up (square to the line); swept along the line. No Profile:
//   its type's b wide (x) and h high (y), centred on the line.
// - a column (no host) stands on its location point. Frame: origin at the point, x along its hand orientation, y
//   along its facing orientation; swept up its length (INSTANCE_LENGTH_PARAM). No Profile: b along x, h along y,
//   centred on the point.
// - a corbel hosted by a column has its location point at the bottom centre of its face against the column and
//   faces out of the column. Its Profile is its side view. Frame: origin at the point, x out of the column (facing
//   orientation), y up; swept across its "Width" along the column face (hand orientation), centred on the point.
//   No Profile: its "Depth" along x and its "Height" along y.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;

        public Element Host => Document?.GetElement(HostId);

        public FamilySymbol Symbol => Document?.GetElement(TypeId) as FamilySymbol;

        public XYZ FacingOrientation { get; set; } = XYZ.BasisY;

        public XYZ HandOrientation { get; set; } = XYZ.BasisX;

        /// <summary>Left is the reference plane at the start of a member's location line, Right the one at its end.</summary>
        public IList<Reference> GetReferences(FamilyInstanceReferenceType referenceType) =>
            Location is LocationCurve location
                ? new List<Reference> { new Reference(this) { GlobalPoint = location.Curve.GetEndPoint(referenceType == FamilyInstanceReferenceType.Left ? 0 : 1) } }
                : new List<Reference>();

        /// <summary>The solid of a beam, column or corbel (see the header) in a GeometryInstance; null for a door or window.</summary>
        internal override GeometryElement Geometry()
        {
            double Size(Element element, string name) => element.LookupParameter(name).AsDouble();
            var frame = Transform.Identity;
            double depth;
            if (Location is LocationCurve line)
            {
                frame.Origin = line.Curve.GetEndPoint(0);
                frame.BasisZ = (line.Curve.GetEndPoint(1) - frame.Origin).Normalize();
                frame.BasisY = (XYZ.BasisZ - frame.BasisZ * frame.BasisZ.Z).Normalize();
                frame.BasisX = frame.BasisY.CrossProduct(frame.BasisZ);
                depth = line.Curve.Length;
            }
            else if (Host is FamilyInstance)
            {
                depth = Size(this, "Width");
                frame = new Transform { Origin = ((LocationPoint)Location).Point - HandOrientation * (depth / 2), BasisX = FacingOrientation,
                    BasisY = XYZ.BasisZ, BasisZ = HandOrientation };
            }
            else if (Host == null && Location is LocationPoint point)
            {
                frame = new Transform { Origin = point.Point, BasisX = HandOrientation, BasisY = FacingOrientation, BasisZ = XYZ.BasisZ };
                depth = get_Parameter(BuiltInParameter.INSTANCE_LENGTH_PARAM).AsDouble();
            }
            else
            {
                return null;
            }
            List<Curve> profile = Symbol?.Profile.Count > 0 ? Symbol.Profile
                : Host is FamilyInstance ? Rectangle(0, 0, Size(this, "Depth"), Size(this, "Height"))
                : Rectangle(-Size(Symbol, "b") / 2, -Size(Symbol, "h") / 2, Size(Symbol, "b") / 2, Size(Symbol, "h") / 2);
            var loop = CurveLoop.Create(profile.Select(c => c.CreateTransformed(frame)).ToList());
            Solid solid = GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, frame.BasisZ, depth);
            return new GeometryElement(new GeometryObject[] { new GeometryInstance(new GeometryElement(new GeometryObject[] { solid })) });
        }

        private static List<Curve> Rectangle(double x0, double y0, double x1, double y1)
        {
            var corners = new[] { new XYZ(x0, y0, 0), new XYZ(x1, y0, 0), new XYZ(x1, y1, 0), new XYZ(x0, y1, 0) };
            return corners.Select((c, i) => (Curve)Line.CreateBound(c, corners[(i + 1) % 4])).ToList();
        }
    }
}
