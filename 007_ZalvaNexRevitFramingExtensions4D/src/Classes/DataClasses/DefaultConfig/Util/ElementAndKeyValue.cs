using ZalvaNex.ElementExtentions.StorageClasses;
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    /// <summary>
    ///     Class that holds a relation between element and
    ///     KeyValue object
    /// </summary>
    public class ElementAndKeyValue
    {
        /// <summary>
        ///     Autodesk.Revit.DB.Element field
        /// </summary>
        public Element Element;

        /// <summary>
        ///     ElementExtentions.StorageClasses.KeyValue object
        /// </summary>
        public KeyValue KeyValue;

        /// <summary>
        /// Stores both references as given, without null checks or copying, so either field may be
        /// null and changes to the passed objects show through this pair.
        /// </summary>
        public ElementAndKeyValue(Element element, KeyValue keyValue)
        {
            Element = element;
            KeyValue = keyValue;
        }
    }
}
