using Autodesk.Revit.DB;

namespace ZalvaNex.ElementExtentions.StorageClasses
{
    /// <summary>
    /// One pair: the element that a placed element belongs to, and the placed element.
    /// </summary>
    public class InsertedElementDataItem
    {
        public Element RelatedElement { get; set; }

        public Element InsertedElement { get; set; }
    }
}
