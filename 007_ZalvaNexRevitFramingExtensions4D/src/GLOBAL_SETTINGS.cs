using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZalvaNex.Revit.FramingExtensions4D
{
    /// <summary>
    /// Process-wide settings of the framing tools: the document the tools work in, and whether the
    /// settings trees show every node whatever the host kind.
    /// </summary>
    public static class GLOBAL_SETTINGS
    {
        public static bool OPEN_ALL_TREE;

        public static Document DocumentStatic;

        /// <summary>The document's framing member types by material class.</summary>
        public static Dictionary<StructuralMaterialType, List<FamilySymbol>> GlobalBeamsCache;

        /// <summary>The document's detail types by material class.</summary>
        public static Dictionary<StructuralMaterialType, List<FamilySymbol>> GlobalDetailsStatic;
    }
}
