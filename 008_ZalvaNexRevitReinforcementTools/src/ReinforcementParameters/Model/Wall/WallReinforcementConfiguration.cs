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
    public class WallReinforcementConfiguration
    {
        public string GUID = "";
        public string ConfigurationName = "";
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
    }
}
