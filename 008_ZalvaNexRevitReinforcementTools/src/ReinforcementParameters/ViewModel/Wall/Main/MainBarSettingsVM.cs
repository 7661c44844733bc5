/*
 * Wraps the settings of one bar direction and exposes its bar type as a RebarBarVM tagged with the
 * owner the caller gives.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Main
{
    /// <summary>
    /// Main bars of one direction of one face.
    /// </summary>
    public class MainBarSettingsVM : ModelWrapperSimple<MainBarSettings>
    {
        public MainBarSettingsVM(MainBarSettings model, OwnerProperty owner) : base(model)
        {
            // Only the bar type of the model's RebarBar is passed on, and model.RebarBar must not
            // be null here or this line throws.
            RebarBar = new RebarBarVM(model.RebarBar.RebarBarType, owner);
        }

        public RebarBarVM RebarBar { get; }
    }
}
