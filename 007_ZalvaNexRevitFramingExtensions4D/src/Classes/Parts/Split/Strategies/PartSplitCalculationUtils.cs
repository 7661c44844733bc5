using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies
{
    /// <summary>
    /// Helpers of the part split.
    /// </summary>
    public static class PartSplitCalculationUtils
    {
        public const string DivisionProfileFamilyName = "Division Profile";

        /// <summary>
        /// The division profile types of the document, which a sheathing layout may cut its sheets
        /// with.
        /// </summary>
        public static List<ElementType> GetAvailableDivisionProfiles(Document doc)
        {
            return new FilteredElementCollector(doc).WhereElementIsElementType().Cast<ElementType>()
                .Where(x => x.FamilyName == DivisionProfileFamilyName).ToList();
        }
    }
}
