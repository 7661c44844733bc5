using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections
{
    /// <summary>
    /// Reinforcement of the wall's connections to other walls.
    /// </summary>
    public class WallConnectionsConfiguration
    {
        public MultipleLConnectionSettings<LConnectionItemInConfig> LConnectionSettings = new MultipleLConnectionSettings<LConnectionItemInConfig>();
    }
}
