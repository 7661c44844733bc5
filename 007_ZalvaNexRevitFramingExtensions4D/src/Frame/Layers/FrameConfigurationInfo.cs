namespace ZalvaNex.Revit.FramingExtensions4D.Frame.Layers
{
    /// <summary>
    /// A framing configuration of a layer type.
    /// </summary>
    public class FrameConfigurationInfo
    {
    }
}
