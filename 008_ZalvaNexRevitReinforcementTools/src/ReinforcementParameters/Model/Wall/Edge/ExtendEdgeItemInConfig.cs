using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>A door edge bar: the door sides it follows, how far it extends, the door width range.</summary>
    public class ExtendEdgeItemInConfig : EdgeItemInConfig
    {
        public ExtensionName Extension;
        public PositionName WallEdge;
        public double MinSearchDist;
        public double MaxSearchDist;
    }
}
