// Stand-in for Revit's Part (RevitAPI stub): one compound layer of a wall, made by PartUtils.CreateParts; its
// DPART_LAYER_INDEX is the layer's index from 1 (the exterior layer), as text.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Part : Element
    {
        public ElementId SourceElementId { get; set; } = ElementId.InvalidElementId;

        public ICollection<LinkElementId> GetSourceElementIds() => new List<LinkElementId> { new LinkElementId(SourceElementId) };
    }
}
