namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// How the two sheathing layers are joined at a wall connection.
    /// </summary>
    public class CornerConnectionSettings
    {
        public PartConnectionSettings LConnectionFirstLayerSettings { get; set; } = new PartConnectionSettings();

        public PartConnectionSettings LConnectionSecondLayerSettings { get; set; } = new PartConnectionSettings();

        /// <summary>
        /// Captions are not saved, so they are set after loading. The hover picture of a layer is
        /// "L1"/"L2", or "V1"/"V2" at a V connection.
        /// </summary>
        public void InitDisplayAttributes(bool isVConnection)
        {
            var prefix = isVConnection ? "V" : "L";
            LConnectionFirstLayerSettings.DisplayName = Ac.Mui.Localization.GetString("globalCaptionFirstLayer", "First Layer");
            LConnectionSecondLayerSettings.DisplayName = Ac.Mui.Localization.GetString("globalCaptionSecondLayer", "Second Layer");
            LConnectionFirstLayerSettings.DisplayImage = prefix + "1";
            LConnectionSecondLayerSettings.DisplayImage = prefix + "2";
        }
    }
}
