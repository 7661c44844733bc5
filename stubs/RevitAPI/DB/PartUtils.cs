// Stand-in for Revit's PartUtils (RevitAPI stub): divides walls into one part per compound layer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static class PartUtils
    {
        public static void CreateParts(Document document, ICollection<ElementId> hostIds)
        {
            if (!document.IsModifiable)
            {
                throw new InvalidOperationException("Parts are created inside a transaction.");
            }
            foreach (ElementId id in hostIds.Where(id => !GetAssociatedParts(document, id, false, false).Any()))
            {
                var wall = (Wall)document.GetElement(id);
                for (int i = 0; i < wall.WallType.GetCompoundStructure().GetLayers().Count; i++)
                {
                    document.AddElement(new Part { SourceElementId = id, Name = wall.Name + " layer " + i, Parameters =
                        { new Parameter { BuiltInParameter = BuiltInParameter.DPART_LAYER_INDEX, StringValue = (i + 1).ToString() } } });
                }
            }
        }

        /// <summary>
        /// Both flags are ignored here, unlike Revit, which uses them to include parts that were
        /// divided further and all descendant parts.
        /// </summary>
        public static ICollection<ElementId> GetAssociatedParts(Document document, ElementId elementId, bool includePartsWithAssociatedParts, bool includeAllChildren) =>
            document.Elements.OfType<Part>().Where(p => p.SourceElementId == elementId).Select(p => p.Id).ToList();
    }
}
