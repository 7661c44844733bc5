/*
 * Wraps the door-wide wall settings model for binding; it adds no members of its own, so the view
 * reaches the settings through the wrapped model.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common
{
    /// <summary>
    /// Whether doors get their own reinforcement.
    /// </summary>
    public class DoorCommonSettingsVM : ModelWrapperSimple<DoorCommonSettings>
    {
        public DoorCommonSettingsVM(DoorCommonSettings model) : base(model)
        {
        }
    }
}
