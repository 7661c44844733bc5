/*
 * Wraps the single list of door U-stirrup items of a wall and exposes it as one
 * OneSideUStirrupItemSettingsVM tagged DoorUStirrup.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// Door U-stirrups of a wall.
    /// </summary>
    public class DoorUStirrupSettingsVM : ModelWrapperSimple<SingleSideSettings<UStirrupItemInConfig>>
    {
        /// <summary>
        /// Unlike the sibling view models, this is a plain auto-property with a public setter, so
        /// assigning it raises no change notification and leaves Model untouched.
        /// </summary>
        public OneSideUStirrupItemSettingsVM SideSettings { get; set; }

        public DoorUStirrupSettingsVM(SingleSideSettings<UStirrupItemInConfig> model) : base(model)
        {
            SideSettings = new OneSideUStirrupItemSettingsVM(model.SideSettings, OwnerProperty.DoorUStirrup);
        }
    }
}
