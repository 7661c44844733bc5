/*
 * Wraps the wall's additional-reinforcement model and builds its one child view model at
 * construction.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Additional;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Additional
{
    /// <summary>
    /// Additional bars of a wall.
    /// </summary>
    public class WallAdditionalReinforcementConfigurationVM : ModelWrapperSimple<WallAdditionalReinforcementConfiguration>
    {
        public WallAdditionalReinforcementConfigurationVM(WallAdditionalReinforcementConfiguration model) : base(model)
        {
            // Built once from the model's settings object; the property below is getter-only, so
            // this child stays fixed for the wrapper's lifetime.
            AdditionalBarSettings = new AdditionalBarSettingsVM(model.AdditionalBarSettings);
        }

        public AdditionalBarSettingsVM AdditionalBarSettings { get; }
    }
}
