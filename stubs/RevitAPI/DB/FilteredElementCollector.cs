// Stand-in for Revit's FilteredElementCollector (RevitAPI stub): the document's elements, narrowed by filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document)
        {
            _elements = document.Elements;
        }

        /// <summary>Keeps the elements of the class or of a class derived from it.</summary>
        public FilteredElementCollector OfClass(Type type)
        {
            _elements = _elements.Where(type.IsInstanceOfType);
            return this;
        }

        public FilteredElementCollector WhereElementIsElementType()
        {
            _elements = _elements.Where(e => e is ElementType);
            return this;
        }

        public IList<Element> ToElements() => _elements.ToList();

        public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
