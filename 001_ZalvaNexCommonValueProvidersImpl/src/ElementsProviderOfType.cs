/*
 * Adapts a type-based element lookup to the value-provider interface: the type is fixed at
 * construction, and each Provide call queries the given Revit document with it.
 */
using System;
using System.Collections.Generic;
using ZalvaNex.Common.ValueProviders.Interfaces;
using Autodesk.Revit.DB;

namespace ZalvaNex.Common.ValueProviders.Implementations.ElementValues
{
    public  class ElementsProviderOfType
        : IValueProvider<Document, List<Element>>
    {
        private Type _type;
        public ElementsProviderOfType(Type type)
        {
            _type = type;
        }

        public List<Element> Provide(Document doc)
        {
            // Queries afresh on every call, since this class caches no result.
            return ElementUtils.CollectorUtils.GetElementsOfCategoryClass(doc, _type);
        }
    }
}
