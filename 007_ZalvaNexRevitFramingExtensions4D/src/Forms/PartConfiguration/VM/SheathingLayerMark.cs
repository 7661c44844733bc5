using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// How the sheets of one layer are marked: a prefix and the first number.
    /// </summary>
    public class SheathingLayerMark : UiGroupCaption
    {
        public string Prefix { get; set; } = "";

        public int StartNumber { get; set; } = 1;
    }
}
