using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// One item of a custom join: its definition and the type it is made of.
    /// </summary>
    public class CustomJoinItemWithType
    {
        public SerializedTypeByDepth TypeDefinition { get; set; } = new SerializedTypeByDepth();

        public object JoinItemDefinition { get; set; }
    }
}
