namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The L or V connection of sheathed walls: inner and outer sheathing at the outer and the
    /// inner corner.
    /// </summary>
    public class SheathingCornerConnectionSettings
    {
        public CornerConnectionSettings OuterCornerInnerSheatingSettings { get; set; } = new CornerConnectionSettings();

        public CornerConnectionSettings OuterCornerOuterSheatingSettings { get; set; } = new CornerConnectionSettings();

        public CornerConnectionSettings InnerCornerOuterSheatingSettings { get; set; } = new CornerConnectionSettings();

        public CornerConnectionSettings InnerCornerInnerSheatingSettings { get; set; } = new CornerConnectionSettings();

        public void InitDisplayAttributes(bool isVConnection)
        {
            OuterCornerInnerSheatingSettings.InitDisplayAttributes(isVConnection);
            OuterCornerOuterSheatingSettings.InitDisplayAttributes(isVConnection);
            InnerCornerOuterSheatingSettings.InitDisplayAttributes(isVConnection);
            InnerCornerInnerSheatingSettings.InitDisplayAttributes(isVConnection);
        }
    }
}
