using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Utils
{
    public static class FramingParameterUtils
    {
        /// <summary>
        /// Sets the element's text parameter of that name; false when the element has none (a
        /// null value is written as empty).
        /// </summary>
        public static bool SetParameterValue(Element element, string name, string value)
        {
            Parameter parameter = element.LookupParameter(name);
            return parameter != null && parameter.Set(value ?? "");
        }
    }
}
