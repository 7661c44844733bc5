using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Diagonal
{
    /// <summary>
    /// Diagonal bars of a wall at opening corners, re-entrant perimeter corners and door corners.
    /// </summary>
    public class WallDiagReinforcementConfiguration
    {
        public SingleSideSettings<DiagItemInConfig> OpeningSettings = new SingleSideSettings<DiagItemInConfig>();
        public SingleSideSettings<DiagItemInConfig> PerimeterSettings = new SingleSideSettings<DiagItemInConfig>();
        public SingleSideSettings<DiagItemInConfig> DoorSettings = new SingleSideSettings<DiagItemInConfig>();
    }
}
