/*
 * Holds the additional bar rows of a wall in one single-sided list.
 */
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Additional
{
    /// <summary>
    /// Additional bars of a wall.
    /// </summary>
    public class WallAdditionalReinforcementConfiguration
    {
        /// <summary>
        /// Rows live in AdditionalBarSettings.SideSettings.Items, in order, and the list is empty
        /// by default.
        /// </summary>
        public SingleSideSettings<AdditionalBarItemInConfig> AdditionalBarSettings = new SingleSideSettings<AdditionalBarItemInConfig>();
    }
}
