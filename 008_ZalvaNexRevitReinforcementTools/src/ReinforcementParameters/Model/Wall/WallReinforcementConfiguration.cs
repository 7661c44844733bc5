/*
 * Holds one saved wall reinforcement configuration as the root of an object tree: identity, name,
 * shared and door settings, and one object for each group of bars. Every group field is created
 * with its owner, so a new configuration can be walked without null checks. Persist hands the
 * whole tree to XmlConfigurationFile.Save, and Copy returns what XmlConfigurationFile.Copy makes
 * of it.
 */
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Additional;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Diagonal;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall
{
    /// <summary>
    /// A saved wall reinforcement configuration: name, identity and every group of bars.
    /// </summary>
    public class WallReinforcementConfiguration : IXmlConfiguration, IXmlConfigurationWithPersistance<WallReinforcementConfiguration>
    {
        /// <summary>
        /// Starts as an empty string; nothing in this class assigns it, so whoever creates or loads
        /// the configuration must set it.
        /// </summary>
        public string GUID { get; set; } = "";
        public string ConfigurationName { get; set; } = "";
        public bool IsPedefinedConfig;
        public CommonSettings CommonSettings = new CommonSettings();
        public DoorCommonSettings DoorCommonSettings = new DoorCommonSettings();
        public WallMainReinforcementConfiguration WallMainBars = new WallMainReinforcementConfiguration();
        public WallEdgeReinforcementConfiguration WallEdgeBars = new WallEdgeReinforcementConfiguration();
        public WallDiagReinforcementConfiguration WallDiagBars = new WallDiagReinforcementConfiguration();
        public WallUStirrupReinforcementConfiguration WallUStirrups = new WallUStirrupReinforcementConfiguration();
        public WallConnectionsConfiguration WallConnections = new WallConnectionsConfiguration();
        public WallAdditionalReinforcementConfiguration WallAdditionalBars = new WallAdditionalReinforcementConfiguration();
        public WallFabricSheetReinfConfiguration WallFabricSheets = new WallFabricSheetReinfConfiguration();

        /// <summary>
        /// Writes the configuration into the folder given, or into its repository's folder.
        /// </summary>
        public void Persist(string path)
        {
            // A null or empty path falls back to the repository folder, and ConfigurationName is
            // passed as the name to save under; e.g. path "" and name "W1" saves "W1" into
            // GetPathToConfigs().
            XmlConfigurationFile.Save(this, string.IsNullOrEmpty(path) ? WallReinforcementRepository.GetPathToConfigs() : path, ConfigurationName);
        }

        public WallReinforcementConfiguration Copy()
        {
            // The result is typed as this class, so callers get a separate configuration object to
            // edit.
            return XmlConfigurationFile.Copy(this);
        }
    }
}
