// Stand-in for Revit's RebarHookType (RevitAPI stub): a hook type with its angle (radians).
namespace Autodesk.Revit.DB.Structure
{
    public class RebarHookType : ElementType
    {
        public double HookAngle { get; set; }

        /// <summary>Whether the hook is for standard bars or for stirrups and ties.</summary>
        public RebarStyle Style { get; set; }
    }
}
