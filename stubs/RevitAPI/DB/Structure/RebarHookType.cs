// Stand-in for Revit's RebarHookType (RevitAPI stub): a hook type for standard bars or for stirrups and ties.
namespace Autodesk.Revit.DB.Structure
{
    public class RebarHookType : ElementType
    {
        /// <summary>Whether the hook is for standard bars or for stirrups and ties.</summary>
        public RebarStyle Style { get; set; }
    }
}
