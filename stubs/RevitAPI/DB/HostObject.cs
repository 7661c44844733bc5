// Stand-in for Revit's HostObject (RevitAPI stub): an element that hosts inserts (doors, windows).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class HostObject : Element
    {
        /// <summary>The ids of the family instances hosted by this element, in id order.</summary>
        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) =>
            Document.Elements.OfType<FamilyInstance>().Where(i => i.HostId == Id).Select(i => i.Id).ToList();
    }
}
