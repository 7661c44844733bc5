// Stand-in for Revit's RebarConstraintsManager (RevitAPI stub): a bar made from curves has a handle for its plane, one
// for each edge (curve), one for its start and one for its end; each has a candidate constraint to its host's cover and
// one to its host's face, and keeps the one set as preferred.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public class RebarConstraintsManager
    {
        private readonly Rebar _rebar;

        private readonly List<RebarConstrainedHandle> _handles;

        private readonly Dictionary<RebarConstrainedHandle, RebarConstraint> _preferred = new Dictionary<RebarConstrainedHandle, RebarConstraint>();

        internal RebarConstraintsManager(Rebar rebar, int edgeCount)
        {
            _rebar = rebar;
            _handles = Enumerable.Range(0, edgeCount).Select(i => new RebarConstrainedHandle(RebarHandleType.Edge, i))
                .Prepend(new RebarConstrainedHandle(RebarHandleType.RebarPlane, -1))
                .Append(new RebarConstrainedHandle(RebarHandleType.StartOfBar, -1))
                .Append(new RebarConstrainedHandle(RebarHandleType.EndOfBar, -1)).ToList();
        }

        public IList<RebarConstrainedHandle> GetAllHandles() => _handles.ToList();

        public IList<RebarConstraint> GetConstraintCandidatesForHandle(RebarConstrainedHandle handle)
        {
            Element host = _rebar.Document.GetElement(_rebar.GetHostId());
            return new List<RebarConstraint>
            {
                new RebarConstraint(RebarConstraintType.ToCover, host), new RebarConstraint(RebarConstraintType.FixedDistanceToHostFace, host)
            };
        }

        public void SetPreferredConstraintForHandle(RebarConstrainedHandle handle, RebarConstraint constraint) => _preferred[handle] = constraint;

        public RebarConstraint GetPreferredConstraintOnHandle(RebarConstrainedHandle handle) =>
            _preferred.TryGetValue(handle, out RebarConstraint constraint) ? constraint : null;
    }
}
