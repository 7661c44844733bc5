using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZalvaNex.ElementUtils
{
    public static class CollectorUtils
    {
        /// <summary>
        /// The document's elements of the given Revit class (or a class derived from it), in the document's order.
        /// </summary>
        public static List<Element> GetElementsOfCategoryClass(Document doc, Type type)
        {
            return new FilteredElementCollector(doc).OfClass(type).ToElements().ToList();
        }
    }
}
