/*
 * Specializes the generic one-side list editor for extend-edge items; list editing comes from the
 * base class, and this class only turns a model item into its row.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Edits one list of ExtendEdgeItemInConfigs; every item is tagged with the list's owner.
    /// </summary>
    public class OneSideExtendEdgeSettingsVM : OneSideSettingsVMBase<ExtendEdgeItemInConfig, ExtendEdgeItemInConfigVM>
    {
        public OneSideExtendEdgeSettingsVM(SideSettings<ExtendEdgeItemInConfig> model, OwnerProperty owner) : base(model, owner)
        {
        }

        protected override ExtendEdgeItemInConfigVM CreateItemVm(ExtendEdgeItemInConfig item)
        {
            // Each row carries the list's Owner, which is DoorEdge when ExtendEdgeSettingsVM
            // builds the list.
            return new ExtendEdgeItemInConfigVM(item, Owner);
        }
    }
}
