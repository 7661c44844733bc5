namespace ZalvaNex.Revit.FramingExtensions4D
{
    /// <summary>
    /// The FM types a framing member can be given; FmTypeAndLevels offers them.
    /// </summary>
    public class AvailableFmTypes
    {
    }
}
