/*
 * Specializes the generic one-side list editor for L-connection bar items; the base class owns
 * adding, removing and reordering, and this class supplies only the row factory.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Connections;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Connections
{
    /// <summary>
    /// Edits one list of LConnectionItemInConfigs; every item is tagged with the list's owner.
    /// </summary>
    public class OneSideLConnectionSettingsVM : OneSideSettingsVMBase<LConnectionItemInConfig, LConnectionItemInConfigVM>
    {
        public OneSideLConnectionSettingsVM(SideSettings<LConnectionItemInConfig> model, OwnerProperty owner) : base(model, owner)
        {
        }

        protected override LConnectionItemInConfigVM CreateItemVm(LConnectionItemInConfig item)
        {
            // Every row created here gets this list's Owner tag, the one passed to the
            // constructor.
            return new LConnectionItemInConfigVM(item, Owner);
        }
    }
}
