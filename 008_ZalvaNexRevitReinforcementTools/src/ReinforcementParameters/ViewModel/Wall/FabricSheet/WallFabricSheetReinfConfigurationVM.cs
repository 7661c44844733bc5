/*
 * Wraps a wall's fabric sheet configuration for the settings window. It exposes the area fabric
 * sheet settings as one child view model, built once from the same model.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.FabricSheet
{
    /// <summary>
    /// Fabric areas of a wall.
    /// </summary>
    public class WallFabricSheetReinfConfigurationVM : ModelWrapperSimple<WallFabricSheetReinfConfiguration>
    {
        public WallFabricSheetReinfConfigurationVM(WallFabricSheetReinfConfiguration model) : base(model)
        {
            // Built only here, and the property has no setter, so the child stays bound to the
            // settings object the model held at construction.
            AreaFabricSheetSettings = new AreaFabricSheetSettingsVM(model.AreaFabricSheetSettings);
        }

        public AreaFabricSheetSettingsVM AreaFabricSheetSettings { get; }
    }
}
