using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using System.Collections.Generic;
using System.Linq;

namespace ZalvaNex.Revit.Extentions.InsertElements.Grouping
{
    public static class RvtGroup
    {
        /// <summary>
        /// The family instances of the group whose UniqueId is groupID that stand (by their insertion point)
        /// inside the space, in the document's order.
        /// </summary>
        public static List<FamilyInstance> GetGroupElementsVG(Space space, string groupID)
        {
            Document doc = space.Document;
            return new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(instance => doc.GetElement(instance.GroupId)?.UniqueId == groupID
                    && instance.Location is LocationPoint location && space.IsPointInSpace(location.Point))
                .ToList();
        }
    }
}
