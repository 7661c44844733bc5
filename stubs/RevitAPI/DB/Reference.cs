// Stand-in for Revit's Reference (RevitAPI stub): a reference to an element, at a point of it where one is given.
namespace Autodesk.Revit.DB
{
    public class Reference
    {
        public Reference(Element element)
        {
            ElementId = element.Id;
        }

        public ElementId ElementId { get; }

        /// <summary>The referenced point of the element (an end, a face point), or null for the whole element.</summary>
        public XYZ GlobalPoint { get; internal set; }
    }
}
