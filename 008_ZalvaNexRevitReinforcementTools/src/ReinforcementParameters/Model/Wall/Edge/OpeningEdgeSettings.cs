/*
 * Keeps one ordered list of edge bar rows per opening side, plus the inherited NotAsTop and
 * NotAsLeft flags.
 */
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>
    /// Edge bars of the four sides of an opening.
    /// </summary>
    public class OpeningEdgeSettings : WallEdgeReinforcementDifferentFromAnotherSide
    {
        public SideSettings<EdgeItemInConfig> TopSettings = new SideSettings<EdgeItemInConfig>();
        /// <summary>
        /// The bottom and right lists exist whatever the inherited flags say; this class does not
        /// tie them to the top and left lists.
        /// </summary>
        public SideSettings<EdgeItemInConfig> BottomSettings = new SideSettings<EdgeItemInConfig>();
        public SideSettings<EdgeItemInConfig> LeftSettings = new SideSettings<EdgeItemInConfig>();
        public SideSettings<EdgeItemInConfig> RightSettings = new SideSettings<EdgeItemInConfig>();
    }
}
