namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The special layout of a part configuration: the split settings of its parts.
    /// </summary>
    public class PartSplitSettings
    {
        public ZalvaNex.SplitExtentions.SplitSettings SplitS { get; set; }
    }
}
