using System.Collections.Generic;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// The definition of a custom connection: its items, each with the type it is made of.
    /// </summary>
    public class CustomJoinDefinition
    {
        public List<CustomJoinItemWithType> Items { get; set; } = new List<CustomJoinItemWithType>();
    }
}
