/*
 * Presents the wall's door edge bars as one editable list; the model's single side settings are
 * wrapped once, at construction.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Door edge bars of a wall.
    /// </summary>
    public class ExtendEdgeSettingsVM : ModelWrapperSimple<SingleSideSettings<ExtendEdgeItemInConfig>>
    {
        public OneSideExtendEdgeSettingsVM SideSettings { get; set; }

        public ExtendEdgeSettingsVM(SingleSideSettings<ExtendEdgeItemInConfig> model) : base(model)
        {
            // The list is tagged DoorEdge, and each extend-edge row it creates carries that tag.
            SideSettings = new OneSideExtendEdgeSettingsVM(model.SideSettings, OwnerProperty.DoorEdge);
        }
    }
}
