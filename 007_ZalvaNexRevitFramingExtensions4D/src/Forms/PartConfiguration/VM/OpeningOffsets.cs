using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// How far the sheathing of one layer stays back from the edges of an opening.
    /// </summary>
    public class OpeningOffsets : UiGroupCaption
    {
        public double Top { get; set; }

        public double Bottom { get; set; }

        public double Left { get; set; }

        public double Right { get; set; }
    }
}
