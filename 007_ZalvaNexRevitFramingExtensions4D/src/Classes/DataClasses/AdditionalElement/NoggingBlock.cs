namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    /// <summary>
    /// The settings of a block of noggings.
    /// </summary>
    public class NoggingBlock
    {
    }
}
