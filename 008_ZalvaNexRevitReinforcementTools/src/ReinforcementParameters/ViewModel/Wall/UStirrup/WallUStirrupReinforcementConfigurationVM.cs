/*
 * Wraps a wall's U-stirrup configuration as three child view models: the four opening sides, the
 * perimeter ends and the door list. Each child sets the owner tags of its own bars, so no owner is
 * passed from here.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// U/O-stirrups of a wall: openings, perimeter and doors.
    /// </summary>
    public class WallUStirrupReinforcementConfigurationVM : ModelWrapperSimple<WallUStirrupReinforcementConfiguration>
    {
        public WallUStirrupReinforcementConfigurationVM(WallUStirrupReinforcementConfiguration model) : base(model)
        {
            OpeningUStirrupSettings = new OpeningUStirrupSettingsVM(model.OpeningUStirrupSettings);
            PerimeterUStirrupSettings = new PerimeterUStirrupSettingsVM(model.PerimeterUStirrupSettings);
            // Unlike the other two children, the door settings wrap a single list of items rather
            // than per-side bar types.
            DoorSettings = new DoorUStirrupSettingsVM(model.DoorSettings);
        }

        public OpeningUStirrupSettingsVM OpeningUStirrupSettings { get; }

        public PerimeterUStirrupSettingsVM PerimeterUStirrupSettings { get; }

        public DoorUStirrupSettingsVM DoorSettings { get; }
    }
}
