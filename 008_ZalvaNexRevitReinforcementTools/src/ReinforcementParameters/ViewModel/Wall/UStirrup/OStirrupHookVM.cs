using Autodesk.Revit.DB.Structure;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.UStirrup
{
    /// <summary>
    /// Hook of O-stirrups; its rebar style is the style of the stirrups' bars.
    /// </summary>
    public class OStirrupHookVM : ModelWrapperSimple<OStirrupHook>
    {
        private RebarStyle _rebarStyle;

        public OStirrupHookVM(OStirrupHook model) : base(model)
        {
        }

        public RebarStyle RebarStyle
        {
            get => _rebarStyle;
            set => SetProperty(ref _rebarStyle, value);
        }
    }
}
