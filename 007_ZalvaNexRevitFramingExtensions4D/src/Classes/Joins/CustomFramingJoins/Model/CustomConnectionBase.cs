namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// Settings of a custom connection between framing members.
    /// </summary>
    public class CustomConnectionBase
    {
        /// <summary>The members the connection is made of.</summary>
        public CustomJoinDefinition Definition { get; set; } = new CustomJoinDefinition();
    }
}
