namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    /// <summary>
    /// The settings an additional frame element is created from.
    /// </summary>
    public class AdditionalElementCreateData
    {
        public NoggingSettings NoggingSettings { get; set; } = new NoggingSettings();
    }
}
