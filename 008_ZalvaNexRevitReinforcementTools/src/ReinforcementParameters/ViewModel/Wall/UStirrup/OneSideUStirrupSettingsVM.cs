/*
 * Wraps the stirrup settings of one side as two child view models: the bar type, which is always
 * in stirrup/tie style, and the hook of the O-stirrups.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// U/O-stirrups of one side: their bar and the O-stirrups' hook.
    /// </summary>
    public class OneSideUStirrupSettingsVM : ModelWrapperSimple<OneSideUStirrupSettings>
    {
        public OneSideUStirrupSettingsVM(OneSideUStirrupSettings model, OwnerProperty owner) : base(model)
        {
            // Only the bar type is passed on, tagged with the caller's owner, and model.RebarBar
            // must be set.
            RebarBar = new UStirrupBarVM(model.RebarBar.RebarBarType, owner);
            // The hook view model gets no owner, and its RebarStyle keeps the enum's default value
            // until something assigns it.
            OStirrupHook = new OStirrupHookVM(model.OStirrupHook);
        }

        public UStirrupBarVM RebarBar { get; }

        public OStirrupHookVM OStirrupHook { get; }
    }
}
