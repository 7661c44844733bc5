/*
 * Builds the view models of a wall's main mesh, one LayerMainBarSettingsVM per face. It also fixes
 * the owner tags of the four bar groups: external vertical, external horizontal, internal vertical
 * and internal horizontal.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Main
{
    /// <summary>
    /// Main mesh of a wall, external and internal face.
    /// </summary>
    public class WallMainReinforcementConfigurationVM : ModelWrapperSimple<WallMainReinforcementConfiguration>
    {
        public WallMainReinforcementConfigurationVM(WallMainReinforcementConfiguration model) : base(model)
        {
            // The owners are given in vertical, horizontal order to match the
            // LayerMainBarSettingsVM constructor, and swapping them would tag the vertical bars as
            // horizontal.
            ExternalLayerMainBarSettings = new LayerMainBarSettingsVM(model.ExternalLayerMainBarSettings,
                OwnerProperty.ExternalLayerVerticalBar, OwnerProperty.ExternalLayerHorizontalBar);
            // Same order for the internal face, with its own pair of owners.
            InternalLayerMainBarSettings = new LayerMainBarSettingsVM(model.InternalLayerMainBarSettings,
                OwnerProperty.InternalLayerVerticalBar, OwnerProperty.InternalLayerHorizontalBar);
        }

        public LayerMainBarSettingsVM ExternalLayerMainBarSettings { get; }

        public LayerMainBarSettingsVM InternalLayerMainBarSettings { get; }
    }
}
