namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The L or V connection of walls split into parts: at the outer and at the inner corner.
    /// </summary>
    public class PartCornerConnectionSettings
    {
        public CornerConnectionSettings OuterCorner { get; set; } = new CornerConnectionSettings();

        public CornerConnectionSettings InnerCorner { get; set; } = new CornerConnectionSettings();

        public void InitDisplayAttributes(bool isVConnection)
        {
            OuterCorner.InitDisplayAttributes(isVConnection);
            InnerCorner.InitDisplayAttributes(isVConnection);
        }
    }
}
