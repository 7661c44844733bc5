/*
 * Edits one list of U-stirrup items. The base class receives the list and its owner, and
 * CreateItemVm supplies the view model for each item.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// Edits one list of UStirrupItemInConfigs; every item is tagged with the list's owner.
    /// </summary>
    public class OneSideUStirrupItemSettingsVM : OneSideSettingsVMBase<UStirrupItemInConfig, UStirrupItemInConfigVM>
    {
        public OneSideUStirrupItemSettingsVM(SideSettings<UStirrupItemInConfig> model, OwnerProperty owner) : base(model, owner)
        {
        }

        /// <summary>
        /// The item is wrapped in a UStirrupItemInConfigVM, whose Spacing, WallEdge and BarShape
        /// write straight into that item. It carries this list's Owner.
        /// </summary>
        protected override UStirrupItemInConfigVM CreateItemVm(UStirrupItemInConfig item)
        {
            return new UStirrupItemInConfigVM(item, Owner);
        }
    }
}
