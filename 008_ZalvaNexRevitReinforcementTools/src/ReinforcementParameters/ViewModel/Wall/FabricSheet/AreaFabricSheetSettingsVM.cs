/*
 * Presents the wall's fabric areas as one editable list of fabric sheet items, wrapping the
 * model's single side settings once, at construction.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.FabricSheet
{
    /// <summary>
    /// Fabric areas of a wall.
    /// </summary>
    public class AreaFabricSheetSettingsVM : ModelWrapperSimple<SingleSideSettings<FabricSheetItemInConfig>>
    {
        public OneSideFabricSheetSettingsVM SideSettings { get; set; }

        public AreaFabricSheetSettingsVM(SingleSideSettings<FabricSheetItemInConfig> model) : base(model)
        {
            // The owner tag StructuralFabricArea is fixed here when the list editor is created,
            // and the editor is kept in a settable property.
            SideSettings = new OneSideFabricSheetSettingsVM(model.SideSettings, OwnerProperty.StructuralFabricArea);
        }
    }
}
