// Stand-in for Revit's SolidSolidCutUtils (RevitAPI stub): which elements' solids cut which, kept on the cut element.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static class SolidSolidCutUtils
    {
        /// <summary>Makes cuttingSolid cut solidToBeCut; needs an open transaction.</summary>
        public static void AddCutBetweenSolids(Document document, Element solidToBeCut, Element cuttingSolid)
        {
            Modify(document, solidToBeCut, solidToBeCut.CuttingSolidIds.Where(id => id != cuttingSolid.Id).Append(cuttingSolid.Id));
        }

        /// <summary>Removes the cut of solidToBeCut by cuttingSolid; needs an open transaction.</summary>
        public static void RemoveCutBetweenSolids(Document document, Element solidToBeCut, Element cuttingSolid)
        {
            Modify(document, solidToBeCut, solidToBeCut.CuttingSolidIds.Where(id => id != cuttingSolid.Id));
        }

        /// <summary>Whether one of the two cuts the other; firstCutsSecond tells which.</summary>
        public static bool CutExistsBetweenElements(Element first, Element second, out bool firstCutsSecond)
        {
            firstCutsSecond = second.CuttingSolidIds.Contains(first.Id);
            return firstCutsSecond || first.CuttingSolidIds.Contains(second.Id);
        }

        public static ICollection<ElementId> GetCuttingSolids(Element element) => element.CuttingSolidIds.ToList();

        private static void Modify(Document document, Element element, IEnumerable<ElementId> cuttingSolidIds)
        {
            if (!document.IsModifiable)
            {
                throw new InvalidOperationException("Modifying the document needs an open transaction.");
            }
            element.CuttingSolidIds = cuttingSolidIds.ToList();
        }
    }
}
