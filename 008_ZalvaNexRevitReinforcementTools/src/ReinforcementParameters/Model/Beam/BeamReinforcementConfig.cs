using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam
{
    /// <summary>
    /// A saved beam reinforcement configuration: section shape, covers, main bars and stirrups.
    /// </summary>
    public class BeamReinforcementConfig : IXmlConfiguration, IXmlConfigurationWithPersistance<BeamReinforcementConfig>
    {
        public string GUID { get; set; } = "";
        public string ConfigurationName { get; set; } = "";
        public bool IsPedefinedConfig;
        public SectionShape BType = SectionShape.Rect;
        public BeamCover BeamCovers = new BeamCover();
        public BarConfig<MainItemInConfig> MainBarConfig = new BarConfig<MainItemInConfig>();
        public BarConfig<StirrupItemInConfig> StirrupBarConfig = new BarConfig<StirrupItemInConfig>();

        /// <summary>
        /// Writes the configuration into the folder given, or into its repository's folder.
        /// </summary>
        public void Persist(string path)
        {
            XmlConfigurationFile.Save(this, string.IsNullOrEmpty(path) ? BeamReinforcementRepository.GetPathToConfigs() : path, ConfigurationName);
        }

        public BeamReinforcementConfig Copy()
        {
            return XmlConfigurationFile.Copy(this);
        }
    }
}
