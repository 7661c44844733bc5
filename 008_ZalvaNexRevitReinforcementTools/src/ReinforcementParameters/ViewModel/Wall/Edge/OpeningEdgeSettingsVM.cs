/*
 * Builds four separate edge-bar list editors for an opening, one for each side, on top of a base
 * view model that is given the same opening settings model.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Edge bars of the four sides of an opening, each list tagged with its side's owner.
    /// </summary>
    public class OpeningEdgeSettingsVM : WallEdgeReinforcementDifferentFromAnotherSideVM
    {
        public OneSideEdgeSettingsVM TopSettings { get; set; }
        public OneSideEdgeSettingsVM BottomSettings { get; set; }
        public OneSideEdgeSettingsVM LeftSettings { get; set; }
        public OneSideEdgeSettingsVM RightSettings { get; set; }

        public OpeningEdgeSettingsVM(OpeningEdgeSettings model) : base(model)
        {
            // Each side has its own owner tag, so rows from the top list can be told apart from
            // rows of the other three even when their fields match.
            TopSettings = new OneSideEdgeSettingsVM(model.TopSettings, OwnerProperty.OpeningTopEdgeBar);
            BottomSettings = new OneSideEdgeSettingsVM(model.BottomSettings, OwnerProperty.OpeningBottomEdgeBar);
            LeftSettings = new OneSideEdgeSettingsVM(model.LeftSettings, OwnerProperty.OpeningLeftEdgeBar);
            RightSettings = new OneSideEdgeSettingsVM(model.RightSettings, OwnerProperty.OpeningRightEdgeBar);
        }
    }
}
