using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using System.Collections.Generic;

namespace ZalvaNex.Revit.Extentions.InsertElements.VirtualGrid.Grouping
{
    /// <summary>
    /// Finds the members of a group.
    /// </summary>
    public interface IGroupingManager
    {
        List<FamilyInstance> GetGroupElementsVG(Space space, string groupID);
    }
}
