using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam
{
    /// <summary>
    /// A saved beam reinforcement configuration: section shape, covers, main bars and stirrups.
    /// </summary>
    public class BeamReinforcementConfig
    {
        public string GUID = "";
        public string ConfigurationName = "";
        public bool IsPedefinedConfig;
        public SectionShape BType = SectionShape.Rect;
        public BeamCover BeamCovers = new BeamCover();
        public BarConfig<MainItemInConfig> MainBarConfig = new BarConfig<MainItemInConfig>();
        public BarConfig<StirrupItemInConfig> StirrupBarConfig = new BarConfig<StirrupItemInConfig>();
    }
}
