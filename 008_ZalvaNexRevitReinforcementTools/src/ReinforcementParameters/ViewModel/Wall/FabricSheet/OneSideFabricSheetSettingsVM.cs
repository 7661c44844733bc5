/*
 * Edits one side's list of fabric sheet items. The base class receives the side model and its
 * owner, and CreateItemVm is the hook through which it gets a view model for a single item.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.FabricSheet;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.FabricSheet
{
    /// <summary>
    /// Edits one list of FabricSheetItemInConfigs; every item is tagged with the list's owner.
    /// </summary>
    public class OneSideFabricSheetSettingsVM : OneSideSettingsVMBase<FabricSheetItemInConfig, FabricSheetItemInConfigVM>
    {
        public OneSideFabricSheetSettingsVM(SideSettings<FabricSheetItemInConfig> model, OwnerProperty owner) : base(model, owner)
        {
        }

        /// <summary>
        /// Each item view model is built with this list's Owner, so all items in one list share the
        /// owner tag passed to the constructor.
        /// </summary>
        protected override FabricSheetItemInConfigVM CreateItemVm(FabricSheetItemInConfig item)
        {
            return new FabricSheetItemInConfigVM(item, Owner);
        }
    }
}
