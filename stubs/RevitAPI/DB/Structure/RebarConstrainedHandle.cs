// Stand-in for Revit's RebarConstrainedHandle (RevitAPI stub): a handle of a bar, its type and, for an edge, its number.
namespace Autodesk.Revit.DB.Structure
{
    public class RebarConstrainedHandle
    {
        private readonly RebarHandleType _handleType;

        private readonly int _edgeNumber;

        internal RebarConstrainedHandle(RebarHandleType handleType, int edgeNumber)
        {
            _handleType = handleType;
            _edgeNumber = edgeNumber;
        }

        public RebarHandleType GetHandleType() => _handleType;

        public int GetEdgeNumber() => _edgeNumber;
    }
}
