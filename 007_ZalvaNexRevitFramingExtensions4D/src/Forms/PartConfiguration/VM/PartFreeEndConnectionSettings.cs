namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The ends of walls split into parts: at another wall (both layers), and a free start or end.
    /// </summary>
    public class PartFreeEndConnectionSettings
    {
        public CornerConnectionSettings StartEndConnectionSheatingSettings { get; set; } = new CornerConnectionSettings();

        public PartConnectionSettings FreeEndConnectionSheatingSettings { get; set; } = new PartConnectionSettings();

        public PartConnectionSettings FreeEndEndConnectionSheatingSettings { get; set; } = new PartConnectionSettings();

        public void InitDisplayAttributes()
        {
            StartEndConnectionSheatingSettings.InitDisplayAttributes(false);
            FreeEndConnectionSheatingSettings.DisplayName = Ac.Mui.Localization.GetString("globalCaptionFreeEndStart", "Free End Start");
            FreeEndEndConnectionSheatingSettings.DisplayName = Ac.Mui.Localization.GetString("globalCaptionFreeEndEnd", "Free End End");
        }
    }
}
