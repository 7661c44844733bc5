using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Utils
{
    public static class FramingBeamUtils
    {
        /// <summary>The height of a member's section: its type's parameter "h".</summary>
        public static double GetH(FamilyInstance element)
        {
            return element.Symbol.LookupParameter("h").AsDouble();
        }
    }
}
