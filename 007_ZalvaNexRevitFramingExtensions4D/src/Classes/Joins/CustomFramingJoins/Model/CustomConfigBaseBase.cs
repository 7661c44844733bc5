using System.Collections;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// A configuration that is a list of items.
    /// </summary>
    public class CustomConfigBaseBase
    {
        public IList Items { get; set; } = new ArrayList();
    }
}
