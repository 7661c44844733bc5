/*
 * Holds a wall's edge bar settings in four groups, each created at construction so that a fresh
 * configuration has no null group.
 */
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>
    /// Edge bars of a wall: openings, perimeter, additional edge bars and doors.
    /// </summary>
    public class WallEdgeReinforcementConfiguration
    {
        public OpeningEdgeSettings OpeningSettings = new OpeningEdgeSettings();
        public SingleSideSettings<EdgeItemInConfig> PerimeterSettings = new SingleSideSettings<EdgeItemInConfig>();
        /// <summary>
        /// Additional and door items each name their own wall edge and search band; perimeter items
        /// do not.
        /// </summary>
        public SingleSideSettings<AddEdgeItemInConfig> AdditionalSettings = new SingleSideSettings<AddEdgeItemInConfig>();
        public SingleSideSettings<ExtendEdgeItemInConfig> DoorSettings = new SingleSideSettings<ExtendEdgeItemInConfig>();
    }
}
