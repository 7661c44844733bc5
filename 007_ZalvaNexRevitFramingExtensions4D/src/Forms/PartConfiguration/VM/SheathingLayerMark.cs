using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// How the sheets of one layer are marked.
    /// </summary>
    public class SheathingLayerMark : UiGroupCaption
    {
    }
}
