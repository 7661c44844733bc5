namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The sheathing and the part (paneling) configuration that one wall instance was made with.
    /// </summary>
    public class PartOrSheathingConfiguration
    {
        public SheathingConfigurationVM SheathingConfiguration { get; set; }

        public PartConfigurationVM PanelingConfiguration { get; set; }
    }
}
