namespace ZalvaNex.Revit.FramingExtensions4D.Frame.Layers
{
    /// <summary>
    /// Kind of a framed layer.
    /// </summary>
    public enum FrameLayerType
    {
    }
}
