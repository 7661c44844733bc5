using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column
{
    /// <summary>
    /// A saved column reinforcement configuration: section shape, covers, main bars, stirrups and corbel bars.
    /// </summary>
    public class ColumnReinforcementConfig : IXmlConfiguration, IXmlConfigurationWithPersistance<ColumnReinforcementConfig>
    {
        public string GUID { get; set; } = "";
        public string ConfigurationName { get; set; } = "";
        public bool IsPedefinedConfig;
        public SectionShape BType = SectionShape.Rect;
        public BeamCover ColumnCovers = new BeamCover();
        public BarConfig<MainItemInConfig> MainBarConfig = new BarConfig<MainItemInConfig>();
        public BarConfig<ColumnStirrupItemInConfig> StirrupBarConfig = new BarConfig<ColumnStirrupItemInConfig>();
        public BarConfig<ColumnCorbelItemInConfig> CorbelBarConfig = new BarConfig<ColumnCorbelItemInConfig>();

        /// <summary>
        /// Writes the configuration into the folder given, or into its repository's folder.
        /// </summary>
        public void Persist(string path)
        {
            XmlConfigurationFile.Save(this, string.IsNullOrEmpty(path) ? ColumnReinforcementRepository.GetPathToConfigs() : path, ConfigurationName);
        }

        public ColumnReinforcementConfig Copy()
        {
            return XmlConfigurationFile.Copy(this);
        }
    }
}
