/*
 * Builds one OneSideUStirrupSettingsVM for each side of an opening: top, bottom, left and right.
 * Each is built from its own part of the model and tagged with its own owner, so the bar type of
 * each side is kept and tagged separately.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// U/O-stirrups of the four sides of an opening.
    /// </summary>
    public class OpeningUStirrupSettingsVM : ModelWrapperSimple<OpeningUStirrupSettings>
    {
        public OpeningUStirrupSettingsVM(OpeningUStirrupSettings model) : base(model)
        {
            // Each side pairs its model part with the owner of the same name, and mixing them up
            // would tag one side's bar with another side's owner.
            TopOpeningUStirrupSettings = new OneSideUStirrupSettingsVM(model.TopOpeningUStirrupSettings, OwnerProperty.TopOpeningUStirrup);
            BottomOpeningUStirrupSettings = new OneSideUStirrupSettingsVM(model.BottomOpeningUStirrupSettings, OwnerProperty.BottomOpeningUStirrup);
            LeftOpeningUStirrupSettings = new OneSideUStirrupSettingsVM(model.LeftOpeningUStirrupSettings, OwnerProperty.LeftOpeningUStirrup);
            RightOpeningUStirrupSettings = new OneSideUStirrupSettingsVM(model.RightOpeningUStirrupSettings, OwnerProperty.RightOpeningUStirrup);
        }

        /// <summary>
        /// All four side view models are read-only and created once, so bindings keep the same
        /// objects for as long as this view model lives.
        /// </summary>
        public OneSideUStirrupSettingsVM TopOpeningUStirrupSettings { get; }
        public OneSideUStirrupSettingsVM BottomOpeningUStirrupSettings { get; }
        public OneSideUStirrupSettingsVM LeftOpeningUStirrupSettings { get; }
        public OneSideUStirrupSettingsVM RightOpeningUStirrupSettings { get; }
    }
}
