/*
 * Binds the generic one-side list editor to additional-bar items: the base class does the adding,
 * removing and reordering, and this class only supplies how one model item becomes its row.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Additional;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Additional
{
    /// <summary>
    /// Edits one list of AdditionalBarItemInConfigs; every item is tagged with the list's owner.
    /// </summary>
    public class OneSideAdditionalBarSettingsVM : OneSideSettingsVMBase<AdditionalBarItemInConfig, AdditionalBarItemInConfigVM>
    {
        public OneSideAdditionalBarSettingsVM(SideSettings<AdditionalBarItemInConfig> model, OwnerProperty owner) : base(model, owner)
        {
        }

        protected override AdditionalBarItemInConfigVM CreateItemVm(AdditionalBarItemInConfig item)
        {
            // Each row gets the list's Owner, so every row in this list reports the same owner.
            return new AdditionalBarItemInConfigVM(item, Owner);
        }
    }
}
