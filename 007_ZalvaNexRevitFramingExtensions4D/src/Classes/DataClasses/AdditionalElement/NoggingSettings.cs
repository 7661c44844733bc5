namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    public class NoggingSettings
    {
        public NoggingBlock Block { get; set; } = new NoggingBlock();
    }
}
