using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Utils
{
    public static class BeamOpenClosedFaceUtils
    {
        /// <summary>
        /// The distances from a member's location line to its two side faces, one on each side
        /// along its facing; the location line runs in the middle of the section width (the
        /// type's parameter "b").
        /// </summary>
        public static void GetFaseSideOffset(FamilyInstance element, out double neg, out double pos)
        {
            double b = element.Symbol.LookupParameter("b").AsDouble();
            neg = b / 2;
            pos = b / 2;
        }
    }
}
