// Stand-in for Revit's RebarConstraint (RevitAPI stub): a constraint of a bar's handle, its type and the element it keeps to.
namespace Autodesk.Revit.DB.Structure
{
    public class RebarConstraint
    {
        private readonly RebarConstraintType _constraintType;

        private readonly Element _target;

        internal RebarConstraint(RebarConstraintType constraintType, Element target)
        {
            _constraintType = constraintType;
            _target = target;
        }

        public RebarConstraintType GetConstraintType() => _constraintType;

        public Element GetTargetElement() => _target;

        public bool IsToHostFaceOrCover() =>
            _constraintType == RebarConstraintType.FixedDistanceToHostFace || _constraintType == RebarConstraintType.ToCover;
    }
}
