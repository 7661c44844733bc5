using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Actions
{
    public static class FrameActionUtils
    {
        /// <summary>
        /// Called when a host's frame structure changed: the frame members built for the old
        /// structure (the structural framing instances hosted by it) are removed, so the next
        /// framing run builds the frame of the new configuration.
        /// </summary>
        public static void FrameHostStructureChanged(Element host, TotalFrame frame)
        {
            Document doc = host.Document;
            var members = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(m => m.Host?.Id == host.Id && m.Category?.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralFraming)
                .Select(m => m.Id).ToList();
            foreach (ElementId id in members)
            {
                doc.Delete(id);
            }
        }
    }
}
