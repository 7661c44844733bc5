/*
 * Presents the wall's additional edge bars as one editable list, wrapping the model's single side
 * settings once, at construction.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Additional edge bars of a wall.
    /// </summary>
    public class AddEdgeSettingsVM : ModelWrapperSimple<SingleSideSettings<AddEdgeItemInConfig>>
    {
        public OneSideAddEdgeSettingsVM SideSettings { get; set; }

        public AddEdgeSettingsVM(SingleSideSettings<AddEdgeItemInConfig> model) : base(model)
        {
            // The list is tagged AdditionalEdge, and each row it creates carries that tag.
            SideSettings = new OneSideAddEdgeSettingsVM(model.SideSettings, OwnerProperty.AdditionalEdge);
        }
    }
}
