/*
 * Fulfils the grouping-manager contract by forwarding each request for a space's grouped family
 * instances to a static helper.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using ZalvaNex.Revit.Extentions.InsertElements.VirtualGrid.Grouping;
using System.Collections.Generic;

namespace ZalvaNex.Revit.Extentions.InsertElements.VirtualGrid
{
    public class VirtualGridGroupingManager : IGroupingManager
    {
        public List<FamilyInstance> GetGroupElementsVG(Space space, string groupID)
        {
            // Both arguments pass through unchanged, and the helper's list is returned as is.
            return ZalvaNex.Revit.Extentions.InsertElements.Grouping.RvtGroup.GetGroupElementsVG(space, groupID);
        }
    }
}
