using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    public static class DefaultSettingsUtilities
    {
        /// <summary>
        /// The document's family types by material class: the framing member types (those with a
        /// section height "h") for the beam cache, the other types for the detail cache.
        /// A transparent load shows nothing to the user.
        /// </summary>
        public static Dictionary<StructuralMaterialType, List<FamilySymbol>> InitMaterialClassTypes(Document doc,
            bool transparent, bool isBeamCache)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .Where(s => (s.LookupParameter("h") != null) == isBeamCache)
                .GroupBy(s => s.Family.StructuralMaterialType)
                .ToDictionary(g => g.Key, g => g.ToList());
        }
    }
}
