using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.WorkShop.VM
{
    /// <summary>
    /// An element offered in a drop-down, with its id and the name shown.
    /// </summary>
    public class ElementAndIdAndName
    {
        public ElementAndIdAndName(Element element)
        {
            Element = element;
            Id = element.Id;
            Name = element.Name;
        }

        public Element Element { get; }

        public ElementId Id { get; }

        public string Name { get; }
    }
}
