namespace ZalvaNex.Revit.FramingExtensions4D.Frame.Layers
{
    /// <summary>
    /// A wall's link to its reinforcement configuration and the layer it reinforces.
    /// </summary>
    public class HostObjectAttrbutesAndLayerInfo
    {
    }
}
