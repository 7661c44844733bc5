/*
 * Specializes the generic one-side list editor for additional edge items; adding, removing and
 * moving come from the base class, and this class supplies only the row factory.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Edits one list of AddEdgeItemInConfigs; every item is tagged with the list's owner.
    /// </summary>
    public class OneSideAddEdgeSettingsVM : OneSideSettingsVMBase<AddEdgeItemInConfig, AddEdgeItemInConfigVM>
    {
        public OneSideAddEdgeSettingsVM(SideSettings<AddEdgeItemInConfig> model, OwnerProperty owner) : base(model, owner)
        {
        }

        protected override AddEdgeItemInConfigVM CreateItemVm(AddEdgeItemInConfig item)
        {
            // Each new row gets this list's Owner, the one passed to the constructor.
            return new AddEdgeItemInConfigVM(item, Owner);
        }
    }
}
