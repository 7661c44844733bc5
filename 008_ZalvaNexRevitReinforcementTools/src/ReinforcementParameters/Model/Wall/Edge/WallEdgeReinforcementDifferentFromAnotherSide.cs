using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>Opening edge bars per side; bottom repeats top unless NotAsTop, right repeats left unless NotAsLeft.</summary>
    public class WallEdgeReinforcementDifferentFromAnotherSide
    {
        public bool NotAsTop;
        public bool NotAsLeft;
        public SideSettings<EdgeItemInConfig> TopSettings = new SideSettings<EdgeItemInConfig>();
        public SideSettings<EdgeItemInConfig> BottomSettings = new SideSettings<EdgeItemInConfig>();
        public SideSettings<EdgeItemInConfig> LeftSettings = new SideSettings<EdgeItemInConfig>();
        public SideSettings<EdgeItemInConfig> RightSettings = new SideSettings<EdgeItemInConfig>();
    }
}
