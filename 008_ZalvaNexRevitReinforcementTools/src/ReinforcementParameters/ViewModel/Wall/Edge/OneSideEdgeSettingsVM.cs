/*
 * Specializes the generic one-side list editor for edge bar items, as used for each side of an
 * opening; the base class does the list editing and this class builds the rows.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Edits one list of EdgeItemInConfigs; every item is tagged with the list's owner.
    /// </summary>
    public class OneSideEdgeSettingsVM : OneSideSettingsVMBase<EdgeItemInConfig, EdgeItemInConfigVM>
    {
        public OneSideEdgeSettingsVM(SideSettings<EdgeItemInConfig> model, OwnerProperty owner) : base(model, owner)
        {
        }

        protected override EdgeItemInConfigVM CreateItemVm(EdgeItemInConfig item)
        {
            // Rows carry the Owner of their list, e.g. OpeningTopEdgeBar for the top side.
            return new EdgeItemInConfigVM(item, Owner);
        }
    }
}
