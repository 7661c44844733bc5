// Stand-in for Revit's Part (RevitAPI stub): one compound layer of a wall, made by PartUtils.CreateParts.
namespace Autodesk.Revit.DB
{
    public class Part : Element
    {
        public ElementId SourceElementId { get; set; } = ElementId.InvalidElementId;

        /// <summary>Index of the source wall's compound layer (0 = exterior layer).</summary>
        public int LayerIndex { get; set; }
    }
}
