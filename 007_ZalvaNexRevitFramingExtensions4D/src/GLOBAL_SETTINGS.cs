using Autodesk.Revit.DB;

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
    }
}
