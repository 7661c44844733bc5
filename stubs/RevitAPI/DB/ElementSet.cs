// Stand-in for Revit's ElementSet (RevitAPI stub): the elements a failing command hands back to the host.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> _elements = new List<Element>();

        public int Size => _elements.Count;

        public bool Insert(Element element)
        {
            _elements.Add(element);
            return true;
        }

        public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
