using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>Edge bars of a wall: at openings, along the outline, additional ones and at doors.</summary>
    public class WallEdgeReinforcementConfiguration
    {
        public WallEdgeReinforcementDifferentFromAnotherSide OpeningSettings = new WallEdgeReinforcementDifferentFromAnotherSide();
        public SingleSideSettings<EdgeItemInConfig> PerimeterSettings = new SingleSideSettings<EdgeItemInConfig>();
        public SingleSideSettings<AddEdgeItemInConfig> AdditionalSettings = new SingleSideSettings<AddEdgeItemInConfig>();
        public SingleSideSettings<ExtendEdgeItemInConfig> DoorSettings = new SingleSideSettings<ExtendEdgeItemInConfig>();
    }
}
