// Stand-in for Revit's Document (RevitAPI stub): a table of elements with stable ids.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private Dictionary<int, Element> _elements = new Dictionary<int, Element>();
        private int _nextId = 1;

        internal Transaction OpenTransaction { get; set; }

        public bool IsModifiable => OpenTransaction != null;

        public Creation.Document Create => new Creation.Document(this);

        public ApplicationServices.Application Application { get; } = new ApplicationServices.Application();

        internal ElementId ActiveViewId { get; set; } = ElementId.InvalidElementId;

        /// <summary>The view set active, else the first view in id order.</summary>
        public View ActiveView => GetElement(ActiveViewId) as View ?? Elements.OfType<View>().FirstOrDefault();

        public Element GetElement(ElementId id) =>
            id != null && _elements.TryGetValue(id.IntegerValue, out Element element) ? element : null;

        /// <summary>The live elements in id order.</summary>
        public IEnumerable<Element> Elements => _elements.Values.OrderBy(e => e.Id.IntegerValue);

        /// <summary>Puts the element into the table; an element without an id gets the next free one.</summary>
        public T AddElement<T>(T element) where T : Element
        {
            if (element.Id.IntegerValue < 0)
            {
                element.Id = new ElementId(_nextId);
            }
            _nextId = System.Math.Max(_nextId, element.Id.IntegerValue + 1);
            element.Document = this;
            Bind(element);
            _elements[element.Id.IntegerValue] = element;
            return element;
        }

        /// <summary>Gives the element the parameters that the model's ParameterElements bind to its category.</summary>
        internal void Bind(Element element)
        {
            foreach (ParameterElement binding in Elements.OfType<ParameterElement>()
                .Where(b => element.Category?.Id.IntegerValue == (int)b.BoundCategory && element.LookupParameter(b.Name) == null))
            {
                element.Parameters.Add(new Parameter { Name = binding.Name });
            }
        }

        /// <summary>The stand-in keeps the model up to date at each change: nothing is left to regenerate.</summary>
        public void Regenerate()
        {
        }

        public ICollection<ElementId> Delete(ElementId id)
        {
            return _elements.Remove(id.IntegerValue) ? new List<ElementId> { id } : new List<ElementId>();
        }

        internal Dictionary<int, Element> Snapshot() => _elements.ToDictionary(p => p.Key, p => p.Value.Copy());

        /// <summary>
        /// Puts the table back as the snapshot holds it. An element that outlives the rollback stays the same object,
        /// as Revit's handles stay valid: it takes back the state saved in the snapshot.
        /// </summary>
        internal void Restore(Dictionary<int, Element> snapshot)
        {
            var restored = new Dictionary<int, Element>();
            foreach (var pair in snapshot)
            {
                if (_elements.TryGetValue(pair.Key, out Element live) && live.GetType() == pair.Value.GetType())
                {
                    for (System.Type type = live.GetType(); type != null; type = type.BaseType)
                    {
                        foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                            | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                        {
                            field.SetValue(live, field.GetValue(pair.Value));
                        }
                    }
                    restored[pair.Key] = live;
                }
                else
                {
                    restored[pair.Key] = pair.Value;
                }
            }
            _elements = restored;
        }
    }
}
