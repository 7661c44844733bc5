using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column
{
    /// <summary>
    /// A saved column reinforcement configuration: section shape, covers, main bars, stirrups and corbel bars.
    /// </summary>
    public class ColumnReinforcementConfig
    {
        public string GUID = "";
        public string ConfigurationName = "";
        public bool IsPedefinedConfig;
        public SectionShape BType = SectionShape.Rect;
        public BeamCover ColumnCovers = new BeamCover();
        public BarConfig<MainItemInConfig> MainBarConfig = new BarConfig<MainItemInConfig>();
        public BarConfig<ColumnStirrupItemInConfig> StirrupBarConfig = new BarConfig<ColumnStirrupItemInConfig>();
        public BarConfig<ColumnCorbelItemInConfig> CorbelBarConfig = new BarConfig<ColumnCorbelItemInConfig>();
    }
}
