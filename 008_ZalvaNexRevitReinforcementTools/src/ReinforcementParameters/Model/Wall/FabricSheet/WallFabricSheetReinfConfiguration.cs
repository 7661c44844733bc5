/*
 * Holds the fabric area rows of a wall in one single-sided list.
 */
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet
{
    /// <summary>
    /// Fabric areas of a wall.
    /// </summary>
    public class WallFabricSheetReinfConfiguration
    {
        /// <summary>
        /// Rows live in AreaFabricSheetSettings.SideSettings.Items, which is empty by default.
        /// </summary>
        public SingleSideSettings<FabricSheetItemInConfig> AreaFabricSheetSettings = new SingleSideSettings<FabricSheetItemInConfig>();
    }
}
